/*
 * Receives the curve-changed call of the ControlsLib free-curve event interface and raises it on
 * the owning AxFreeCurveEdit, with that control as the sender.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles events for the Free Curve control.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxFreeCurveEditEventMulticaster : ControlsLib._IFreeCurveEditEvents
    {
        private AxFreeCurveEdit parent;

        public AxFreeCurveEditEventMulticaster(AxFreeCurveEdit parent)
        {
            this.parent = parent;
        }

        public virtual void CurveChanged()
        {
            // The call carries no data, so a fresh plain EventArgs is used.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnCurveChanged(parent, e);
        }
    }
}
