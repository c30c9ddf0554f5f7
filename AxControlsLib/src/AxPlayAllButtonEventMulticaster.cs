/*
 * Receives the button-pressed call of the play-all event interface and raises it on the owning
 * AxPlayAllButton, with that button as the sender and an empty EventArgs.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles the events for the Play All button.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPlayAllButtonEventMulticaster : ControlsLib._IPlayAllButtonEvents
    {
        private AxPlayAllButton parent;

        /// <summary>
        /// The parent is kept for this sink's lifetime and must be non-null by the first call.
        /// </summary>
        public AxPlayAllButtonEventMulticaster(AxPlayAllButton parent)
        {
            this.parent = parent;
        }

        public virtual void ButtonPressed()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(parent, e);
        }
    }
}
