/*
 * Three COM event sinks that turn callbacks from the ControlsLib event interfaces into .NET events
 * on the matching wrapper control. Each sink keeps the wrapper given to its constructor, builds an
 * event-args object from the callback's arguments, and calls the wrapper's matching Raise method
 * with the wrapper itself as sender. Callbacks without arguments pass a fresh EventArgs.
 */
namespace AxControlsLib
{
    using System;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With no class interface generated, COM sees this sink only through the event interface it
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxAxisEventMulticaster : ControlsLib._IAxisEvents
    {

        /// <summary>
        /// Set once by the constructor; callbacks dereference it, so it must not be null.
        /// </summary>
        private AxAxis parent;

        public AxAxisEventMulticaster(AxAxis parent)
        {
            this.parent = parent;
        }

        public virtual void ScaleSwitched()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnScaleSwitched(this.parent, e);
        }
    }
    [ClassInterface(ClassInterfaceType.None)]
    public class AxCurveEditEventMulticaster : ControlsLib._ICurveEditEvents
    {

        private AxCurveEdit parent;

        public AxCurveEditEventMulticaster(AxCurveEdit parent)
        {
            this.parent = parent;
        }

        public virtual void CaptureReleased()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnCaptureReleased(this.parent, e);
        }

        public virtual void CurveChanged()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnCurveChanged(this.parent, e);
        }

        public virtual void MasterPointChanged(short nMasterPoint)
        {
            // The short point index is carried through to handlers unchanged.
            _ICurveEditEvents_MasterPointChangedEvent e = new _ICurveEditEvents_MasterPointChangedEvent(nMasterPoint);
            this.parent.RaiseOnMasterPointChanged(this.parent, e);
        }
    }
    [ClassInterface(ClassInterfaceType.None)]
    public class AxDropSelectEventMulticaster : ControlsLib._IDropSelectEvents
    {

        private AxDropSelect parent;

        public AxDropSelectEventMulticaster(AxDropSelect parent)
        {
            this.parent = parent;
        }

        public virtual void SelectionChanged(short nPosition, bool bStatus)
        {
            // Position and status are stored in the order the callback received them.
            _IDropSelectEvents_SelectionChangedEvent e = new _IDropSelectEvents_SelectionChangedEvent(nPosition, bStatus);
            this.parent.RaiseOnSelectionChanged(this.parent, e);
        }
    }
}
