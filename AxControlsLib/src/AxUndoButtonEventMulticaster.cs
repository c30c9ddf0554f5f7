/*
 * Receives the button-pressed call of the undo event interface and raises it on the owning
 * AxUndoButton, with that button as the sender.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles the events for the Undo Button.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxUndoButtonEventMulticaster : ControlsLib._IUndoButtonEvents
    {
        private AxUndoButton parent;

        /// <summary>
        /// The parent must be non-null before any call, since ButtonPressed dereferences it.
        /// </summary>
        public AxUndoButtonEventMulticaster(AxUndoButton parent)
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
