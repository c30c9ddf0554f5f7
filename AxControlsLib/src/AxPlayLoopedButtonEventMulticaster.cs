/*
 * Turns the play-looped interface's button-pressed call into the owning AxPlayLoopedButton's
 * event. ClassInterfaceType.None means only the implemented interface is exposed to COM.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles the events for the Play Looped button.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPlayLoopedButtonEventMulticaster : ControlsLib._IPlayLoopedButtonEvents
    {
        private AxPlayLoopedButton parent;

        public AxPlayLoopedButtonEventMulticaster(AxPlayLoopedButton parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// There are no arguments, so an empty EventArgs goes out with the parent as the sender.
        /// </summary>
        public virtual void ButtonPressed()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(parent, e);
        }
    }
}
