/*
 * Receives the button-pressed call of the play-section event interface and raises the matching
 * event on the owning AxPlaySectionButton.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles the events for the Play Section button.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPlaySectionButtonEventMulticaster : ControlsLib._IPlaySectionButtonEvents
    {
        private AxPlaySectionButton parent;

        /// <summary>
        /// The parent is stored once and never replaced, so every later call reaches the same
        /// control.
        /// </summary>
        public AxPlaySectionButtonEventMulticaster(AxPlaySectionButton parent)
        {
            this.parent = parent;
        }

        public virtual void ButtonPressed()
        {
            // The call has no arguments, so the event gets empty EventArgs.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(parent, e);
        }
    }
}
