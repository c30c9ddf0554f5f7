/*
 * Receives the context-menu, selection and order calls of the ControlsLib effects event interface
 * and turns each into an event on the owning AxEffect. The short arguments are packed into a
 * matching event-args object, and the parent is passed as the sender.
 */
namespace AxControlsLib
{
    /// <summary>
    /// Handles the events for the Effects control.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxEffectEventMulticaster : ControlsLib._IEffectEvents
    {
        private AxEffect parent;

        /// <summary>
        /// The parent must be non-null before any event arrives, because each handler dereferences
        /// it.
        /// </summary>
        public AxEffectEventMulticaster(AxEffect parent)
        {
            this.parent = parent;
        }

        public virtual void ContextMenu(short niSelection)
        {
            _IEffectEvents_ContextMenuEvent e = new _IEffectEvents_ContextMenuEvent(niSelection);
            this.parent.RaiseOnContextMenuEvent(parent, e);
        }

        public virtual void SelectionChanged(short niSelection)
        {
            _IEffectEvents_SelectionChangedEvent e = new _IEffectEvents_SelectionChangedEvent(niSelection);
            this.parent.RaiseOnSelectionChanged(parent, e);
        }

        public virtual void OrderChanged(short nFrom, short nTo)
        {
            // Both indices are passed on unchanged, with no range or order check here; for
            // example, OrderChanged(2, 0) yields an event holding 2 and 0.
            _IEffectEvents_OrderChangedEvent e = new _IEffectEvents_OrderChangedEvent(nFrom, nTo);
            this.parent.RaiseOnOrderChanged(parent, e);
        }
    }
}
