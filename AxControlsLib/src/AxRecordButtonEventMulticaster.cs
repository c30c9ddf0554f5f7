/*
 * Receives the button-pressed call of the record event interface and raises it on the owning
 * AxRecordButton, passing that button as the sender.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles the events for the Record button.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxRecordButtonEventMulticaster : ControlsLib._IRecordButtonEvents
    {
        private AxRecordButton parent;

        public AxRecordButtonEventMulticaster(AxRecordButton parent)
        {
            this.parent = parent;
        }

        public virtual void ButtonPressed()
        {
            // No data comes with the call, so a new empty EventArgs is created for each press.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(parent, e);
        }
    }
}
