/*
 * Exercises each control wrapper the same way: attach a native object with ComHost.Attach, drive
 * properties and methods through the wrapper, then check the native object's own fields or read
 * the values back through the wrapper. Events are checked by building the wrapper's event
 * multicaster and calling its methods. Each call must reach the handlers with the wrapper as
 * sender and the call's arguments in the event args. The last test covers the state before
 * attaching, where members throw InvalidActiveXStateException naming the member and the kind of
 * access.
 */
using System;
using System.Windows.Forms;
using AxControlsLib;
using ControlsLib;
using Xunit;

namespace AxControlsLib.Tests
{
    public class WrapperTests
    {
        [Fact]
        public void EffectChainAndEvents()
        {
            AxEffect effect = new AxEffect();
            EffectClass native = new EffectClass();
            ComHost.Attach(effect, native);
            effect.AddEffect("Echo");
            effect.AddEffect("Chorus");
            effect.Selection = 1;
            // Holding the native object lets the test see that AddEffect appends in call order,
            // which reading through the wrapper alone could not tell apart from storage kept in
            // the wrapper.
            Assert.Equal(new[] { "Echo", "Chorus" }, native.Chain);
            Assert.Equal(1, effect.Selection);
            // ResetChain is checked against the native list, which must end up empty.
            effect.ResetChain();
            Assert.Empty(native.Chain);

            object sender = null;
            string seen = "";
            // All three handlers append to one string, so the final assertion also checks the
            // order the events fire in: menu, then sel, then order.
            effect.ContextMenuEvent += (s, e) => { sender = s; seen += "menu" + e.niSelection; };
            effect.SelectionChanged += (s, e) => seen += " sel" + e.niSelection;
            effect.OrderChanged += (s, e) => seen += " order" + e.nFrom + e.nTo;
            AxEffectEventMulticaster sink = new AxEffectEventMulticaster(effect);
            sink.ContextMenu(2);
            sink.SelectionChanged(4);
            // OrderChanged(1, 3) arrives as nFrom 1 and nTo 3. Both are appended as numbers with
            // no separator, which gives order13.
            sink.OrderChanged(1, 3);
            Assert.Same(effect, sender);
            Assert.Equal("menu2 sel4 order13", seen);
        }

        [Fact]
        public void FreeCurvePoints()
        {
            AxFreeCurveEdit curve = new AxFreeCurveEdit();
            ComHost.Attach(curve, new FreeCurveEditClass());
            curve.ShowBkgCircle = true;
            curve.SmoothCurve = true;
            // Both flags are read back only after these point edits, so the assertion below also
            // shows that the point calls leave them set.
            curve.AddPoint(1f, 2f);
            curve.AddPoint(3f, 4f);
            float x, y;
            // GetPoint takes a zero-based index, so index 1 is the second point added, (3, 4).
            curve.GetPoint(1, out x, out y);
            Assert.True(curve.ShowBkgCircle && curve.SmoothCurve);
            Assert.Equal(2, curve.GetNumberOfPoints());
            Assert.Equal(new[] { 3f, 4f }, new[] { x, y });
            // RemoveAllPoints and ResetCurve must each bring the count to zero. One point is added
            // in between so that ResetCurve has something to clear.
            curve.RemoveAllPoints();
            Assert.Equal(0, curve.GetNumberOfPoints());
            curve.AddPoint(1f, 1f);
            curve.ResetCurve();
            Assert.Equal(0, curve.GetNumberOfPoints());

            int changes = 0;
            // CurveChanged carries no arguments, so the handler only counts, and exactly one call
            // must give exactly one raise.
            curve.CurveChanged += (s, e) => changes++;
            new AxFreeCurveEditEventMulticaster(curve).CurveChanged();
            Assert.Equal(1, changes);
        }

        [Fact]
        public void CurvesAndMasterPoints()
        {
            AxCurveEdit edit = new AxCurveEdit();
            CurveEditClass native = new CurveEditClass();
            ComHost.Attach(edit, native);
            edit.HorizontalLines = 4;
            edit.VerticalLines = 5;
            edit.Master = true;
            short count = 0;
            // Starting from 0, two AddCurve calls leave count at 2, so the two curves are indexed
            // 0 and 1.
            edit.AddCurve(ref count);
            edit.AddCurve(ref count);
            Assert.Equal(2, count);
            edit.AddPoint(0f, 0f, 1);
            edit.AddPoint(10f, 20f, 1);
            float value, x, y;
            // Curve 1 runs from (0,0) to (10,20). An x of 2.5 is a quarter of the way along, and
            // the expected 5 is a quarter of 20, which matches a straight line between the two
            // points.
            edit.EvaluateAt(2.5f, 1, out value);
            edit.GetPoint(1, out x, out y, 1);
            Assert.Equal(5f, value);
            Assert.Equal(new[] { 10f, 20f }, new[] { x, y });
            Assert.Equal(2, edit.GetNumberOfPoints(1));
            // Color and static state are checked on the native curve record at index 1, so the
            // index argument must select the same curve the points went to.
            edit.SetCurveColor(0xff00, 1);
            edit.SetStaticState(true, 1);
            Assert.Equal(0xff00u, native.Curves[1].Color);
            Assert.True(native.Curves[1].Static);
            // Reset(1) must leave curve 1 with no points, and DeleteCurve(0) must then leave one
            // curve. The grid line counts and Master set earlier must still read back unchanged.
            edit.Reset(1);
            Assert.Equal(0, edit.GetNumberOfPoints(1));
            edit.DeleteCurve(0);
            Assert.Equal(1, edit.GetNumberOfCurves());
            Assert.Equal(new short[] { 4, 5 }, new[] { edit.HorizontalLines, edit.VerticalLines });
            Assert.True(edit.Master);

            // Master points have a count and indices of their own. One point is added, moved by
            // index 0 and read back with the moved coordinates, and the count stays at 1.
            edit.AddMasterPoint(1f, 1f);
            edit.MoveMasterPoint(0, 7f, 8f);
            short masters;
            edit.GetNumberOfMasterPoints(out masters);
            edit.GetMasterPoint(0, out x, out y);
            Assert.Equal(1, masters);
            Assert.Equal(new[] { 7f, 8f }, new[] { x, y });

            string seen = "";
            edit.CaptureReleased += (s, e) => seen += "capture ";
            edit.CurveChanged += (s, e) => seen += "curve ";
            edit.MasterPointChanged += (s, e) => seen += "master" + e.nMasterPoint;
            AxCurveEditEventMulticaster sink = new AxCurveEditEventMulticaster(edit);
            sink.CaptureReleased();
            sink.CurveChanged();
            // MasterPointChanged(3) reaches the handler as e.nMasterPoint 3. The two argumentless
            // events fire first, which gives capture curve master3.
            sink.MasterPointChanged(3);
            Assert.Equal("capture curve master3", seen);
        }

        [Fact]
        public void AxisPropertiesAndFallbacks()
        {
            AxAxis axis = new AxAxis();
            // Colors and Font are used before any attach and must not throw, unlike the members in
            // MembersBeforeAttachThrow. The colors must be kept and Font must have a value.
            axis.ForeColor = System.Drawing.Color.Red;
            axis.BackColor = System.Drawing.Color.Blue;
            Assert.Equal(System.Drawing.Color.Red, axis.ForeColor);
            Assert.Equal(System.Drawing.Color.Blue, axis.BackColor);
            Assert.NotNull(axis.Font);

            ComHost.Attach(axis, new AxisClass());
            axis.Transparent = true;
            axis.MirrorAxis = true;
            axis.Label = "dB";
            axis.OffsetBegin = 3;
            axis.OffsetEnd = 4;
            // SetRange sets both ends in one call, which read back as -60 and 6 through BeginValue
            // and EndValue. EndValue can then be set on its own.
            axis.SetRange(-60, 6);
            axis.HideBeginValue = true;
            axis.HideEndValue = true;
            axis.dBScale = true;
            axis.AllowScaleSwitch = true;
            Assert.Equal("dB", axis.Label);
            Assert.Equal(new[] { 3, 4, -60, 6 }, new[] { axis.OffsetBegin, axis.OffsetEnd, axis.BeginValue, axis.EndValue });
            axis.EndValue = 12;
            Assert.Equal(12, axis.EndValue);
            Assert.True(axis.Transparent && axis.MirrorAxis && axis.HideBeginValue && axis.HideEndValue && axis.dBScale && axis.AllowScaleSwitch);

            object sender = null;
            axis.ScaleSwitched += (s, e) => sender = s;
            new AxAxisEventMulticaster(axis).ScaleSwitched();
            Assert.Same(axis, sender);
        }

        [Fact]
        public void DropSelectOptions()
        {
            AxDropSelect drop = new AxDropSelect();
            DropSelectClass native = new DropSelectClass();
            ComHost.Attach(drop, native);
            drop.Title = "Inputs";
            drop.StringForActiveSelection = "on";
            drop.StringForInactiveSelection = "off";
            drop.AddOption("A");
            drop.AddOption("B");
            drop.AddOption("C");
            // SetOptionCheck uses a zero-based position, so 1 marks B. After RemoveLastOption
            // drops C, the native checks read false, true.
            drop.SetOptionCheck(1, true);
            drop.RemoveLastOption();
            // The argument of NumberOfEnabledOptions must end up on the native object as
            // EnabledOptions.
            drop.NumberOfEnabledOptions(2);
            Assert.Equal(new[] { "Inputs", "on", "off" }, new[] { drop.Title, drop.StringForActiveSelection, drop.StringForInactiveSelection });
            Assert.Equal(new[] { "A", "B" }, native.Options);
            Assert.Equal(new[] { false, true }, native.Checks);
            Assert.Equal(2, native.EnabledOptions);

            _IDropSelectEvents_SelectionChangedEvent args = null;
            drop.SelectionChanged += (s, e) => args = e;
            // The multicaster's two arguments come through as nPosition and bStatus on the one
            // args object the handler captures.
            new AxDropSelectEventMulticaster(drop).SelectionChanged(1, true);
            Assert.Equal(1, args.nPosition);
            Assert.True(args.bStatus);
        }

        [Fact]
        public void ButtonsStateAndPresses()
        {
            // Looped and undo keep their native objects so that Enable and Disable can be checked
            // on the native Enabled flag. Disable followed by Enable must leave looped enabled,
            // while undo stays disabled.
            ButtonClass loopedNative = new ButtonClass(), undoNative = new ButtonClass();
            AxPlayLoopedButton looped = new AxPlayLoopedButton();
            AxRecordButton record = new AxRecordButton();
            AxUndoButton undo = new AxUndoButton();
            ComHost.Attach(looped, loopedNative);
            ComHost.Attach(record, new ButtonClass());
            ComHost.Attach(undo, undoNative);
            looped.Pressed = true;
            record.Pressed = true;
            undo.Disable();
            looped.Disable();
            looped.Enable();
            Assert.True(looped.Pressed && record.Pressed && loopedNative.Enabled);
            Assert.False(undoNative.Enabled);

            int presses = 0;
            // One shared handler counts every press. Most of the wrappers below are never
            // attached, which shows that raising events through a multicaster does not need an
            // attached native object.
            EventHandler count = (s, e) => presses++;
            AxPlaySectionButton section = new AxPlaySectionButton(); section.ButtonPressed += count;
            AxPlayAllButton all = new AxPlayAllButton(); all.ButtonPressed += count;
            AxStopButton stop = new AxStopButton(); stop.ButtonPressed += count;
            AxRedoButton redo = new AxRedoButton(); redo.ButtonPressed += count;
            AxPauseButton pause = new AxPauseButton(); pause.ButtonPressed += count;
            AxDeleteButton delete = new AxDeleteButton(); delete.ButtonPressed += count;
            AxBrowseButton browse = new AxBrowseButton(); browse.ButtonPressed += count;
            AxSaveButton save = new AxSaveButton(); save.ButtonPressed += count;
            looped.ButtonPressed += count; record.ButtonPressed += count; undo.ButtonPressed += count;
            new AxPlaySectionButtonEventMulticaster(section).ButtonPressed();
            new AxPlayAllButtonEventMulticaster(all).ButtonPressed();
            new AxPlayLoopedButtonEventMulticaster(looped).ButtonPressed();
            new AxStopButtonEventMulticaster(stop).ButtonPressed();
            new AxRecordButtonEventMulticaster(record).ButtonPressed();
            new AxUndoButtonEventMulticaster(undo).ButtonPressed();
            new AxRedoButtonEventMulticaster(redo).ButtonPressed();
            new AxPauseButtonEventMulticaster(pause).ButtonPressed();
            new AxDeleteButtonEventMulticaster(delete).ButtonPressed();
            new AxBrowseButtonEventMulticaster(browse).ButtonPressed();
            new AxSaveButtonEventMulticaster(save).ButtonPressed();
            // Each of the eleven wrappers gets one press, so any event that fails to reach the
            // shared handler leaves the count below 11.
            Assert.Equal(11, presses);
        }

        [Fact]
        public void CubeDimensionsInOrder()
        {
            AxCube cube = new AxCube();
            object sender = null;
            _ICubeEvents_DimensionsChangedEvent args = null;
            cube.DimensionsChanged += (s, e) => { sender = s; args = e; };
            // The arguments go in as width, depth, height, and each must land in the matching
            // field, so a swap between any two of them fails.
            new AxCubeEventMulticaster(cube).DimensionsChanged(1f, 2f, 3f);
            Assert.Same(cube, sender);
            Assert.Equal(new[] { 1f, 2f, 3f }, new[] { args.fWidth, args.fDepth, args.fHeight });
        }

        [Fact]
        public void MembersBeforeAttachThrow()
        {
            AxEffect effect = new AxEffect();
            // A property get, a property set and a method call on unattached wrappers each throw.
            // The message must name the access kind (PropertyGet, PropertySet, or Invoke for
            // methods) and the member.
            AxHost.InvalidActiveXStateException get = Assert.Throws<AxHost.InvalidActiveXStateException>(() => effect.Selection);
            AxHost.InvalidActiveXStateException set = Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxAxis().Label = "x");
            AxHost.InvalidActiveXStateException call = Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxCurveEdit().GetNumberOfCurves());
            Assert.Contains(AxHost.ActiveXInvokeKind.PropertyGet.ToString(), get.ToString());
            Assert.Contains("Selection", get.ToString());
            Assert.Contains(AxHost.ActiveXInvokeKind.PropertySet.ToString(), set.ToString());
            Assert.Contains("Label", set.ToString());
            Assert.Contains("Invoke", call.ToString());
            Assert.Contains("GetNumberOfCurves", call.ToString());
            // The remaining wrapper kinds are checked only for the throw, not for the message.
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxDropSelect().AddOption("x"));
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxFreeCurveEdit().ResetCurve());
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => new AxStopButton().Enable());
        }
    }
}
