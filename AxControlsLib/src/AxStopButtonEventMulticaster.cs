/*
 * Turns the stop interface's button-pressed call into the owning AxStopButton's event. COM sees
 * only that interface, since no class interface is generated.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles the events for the Stop button.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxStopButtonEventMulticaster : ControlsLib._IStopButtonEvents
    {
        private AxStopButton parent;

        public AxStopButtonEventMulticaster(AxStopButton parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Each press builds empty EventArgs and sends it with the parent.
        /// </summary>
        public virtual void ButtonPressed()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(parent, e);
        }
    }
}
