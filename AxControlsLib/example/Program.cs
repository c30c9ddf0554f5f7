/*
 * Drives several control wrappers end to end. Each wrapper is attached to a native object before
 * its members are used, and its methods and properties then forward to that object. Events are
 * raised by building an event multicaster on the wrapper and calling the matching method, and the
 * handlers print to the console. The cube is never attached because only its event is used, while
 * the axis shows what happens when a property is touched before attaching.
 */
using System;
using AxControlsLib;
using System.Windows.Forms;
using ControlsLib;

namespace AxControlsExample
{
    /// <summary>
    /// Places a few wrappers on stand-ins of their native controls, uses their members and events,
    /// and prints what comes back.
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main()
        {
            AxEffect effect = new AxEffect();
            ComHost.Attach(effect, new EffectClass());
            effect.AddEffect("Echo");
            effect.AddEffect("Reverb");
            effect.Selection = 1;
            effect.OrderChanged += (s, e) => Console.WriteLine("Effect order changed: " + e.nFrom + " -> " + e.nTo);
            // The multicaster hands its two arguments on as e.nFrom and e.nTo, so the handler
            // above prints 1 -> 0. A handler only sees this call if it was added before it.
            new AxEffectEventMulticaster(effect).OrderChanged(1, 0);
            Console.WriteLine("Effect selection: " + effect.Selection);

            AxCurveEdit curves = new AxCurveEdit();
            ComHost.Attach(curves, new CurveEditClass());
            short count = 0;
            // AddCurve reports the new curve count through the ref argument, so count ends at 1
            // and the curve just added is index 0. The point and evaluation calls below address it
            // by that index.
            curves.AddCurve(ref count);
            curves.AddPoint(0f, 0f, 0);
            curves.AddPoint(10f, 5f, 0);
            float y;
            curves.EvaluateAt(4f, 0, out y);
            Console.WriteLine("Curves: " + curves.GetNumberOfCurves() + ", points: " + curves.GetNumberOfPoints(0) + ", value at 4: " + y);

            AxDropSelect drop = new AxDropSelect();
            ComHost.Attach(drop, new DropSelectClass());
            drop.Title = "Channels";
            drop.AddOption("Left");
            drop.AddOption("Right");
            drop.SelectionChanged += (s, e) => Console.WriteLine("Option " + e.nPosition + " checked: " + e.bStatus);
            new AxDropSelectEventMulticaster(drop).SelectionChanged(1, true);
            Console.WriteLine("Drop title: " + drop.Title);

            AxRecordButton record = new AxRecordButton();
            ComHost.Attach(record, new ButtonClass());
            record.Pressed = true;
            record.ButtonPressed += (s, e) => Console.WriteLine("Record pressed: " + ((AxRecordButton)s).Pressed);
            new AxRecordButtonEventMulticaster(record).ButtonPressed();

            AxCube cube = new AxCube();
            cube.DimensionsChanged += (s, e) => Console.WriteLine("Cube: " + e.fWidth + " x " + e.fDepth + " x " + e.fHeight);
            new AxCubeEventMulticaster(cube).DimensionsChanged(2f, 3f, 4f);

            AxAxis axis = new AxAxis();
            // The axis is never attached, so setting Label throws
            // AxHost.InvalidActiveXStateException; the catch prints the exception instead of
            // letting it end the program.
            try
            {
                axis.Label = "dB";
            }
            catch (AxHost.InvalidActiveXStateException ex)
            {
                Console.WriteLine("Before attaching: " + ex);
            }
        }
    }
}
