/*
 * Adapts event callbacks from the ControlsLib event interfaces into calls on wrapper objects, one
 * sink class per control type. Each sink keeps a reference to its wrapper from construction and,
 * when the interface method is called, builds an event-argument object and passes it to the
 * wrapper's Raise method with the wrapper as sender. The five button sinks send an empty
 * EventArgs, while the cube sink packs its three dimensions into an argument object.
 * ClassInterfaceType.None keeps a class interface from being generated for COM, so callers reach
 * these classes only through the event interfaces they implement.
 */
namespace AxControlsLib {
    using System;
    
    
    /// <summary>
    /// Handles events from the Redo button control object
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxRedoButtonEventMulticaster : ControlsLib._IRedoButtonEvents {
        /// <summary>
        /// Set once by the constructor and never changed; if a null wrapper is passed, the first
        /// callback throws NullReferenceException.
        /// </summary>
        private AxRedoButton parent;
        
        public AxRedoButtonEventMulticaster(AxRedoButton parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Reached through _IRedoButtonEvents. A new EventArgs is created on every call, and the
        /// wrapper rather than this sink is passed as sender.
        /// </summary>
        public virtual void ButtonPressed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(this.parent, e);
        }
    }
    
    /// <summary>
    /// Handles events from the Pause button control object
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPauseButtonEventMulticaster : ControlsLib._IPauseButtonEvents {
        private AxPauseButton parent;
        
        public AxPauseButtonEventMulticaster(AxPauseButton parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Same forwarding as the Redo sink, targeting the Pause wrapper.
        /// </summary>
        public virtual void ButtonPressed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(this.parent, e);
        }
    }
    
    /// <summary>
    /// Handles events from the Delete button control object
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxDeleteButtonEventMulticaster : ControlsLib._IDeleteButtonEvents {
        private AxDeleteButton parent;
        
        public AxDeleteButtonEventMulticaster(AxDeleteButton parent) {
            this.parent = parent;
        }
        
        public virtual void ButtonPressed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(this.parent, e);
        }
    }
    
    /// <summary>
    /// Handles events from the Browse button control object
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxBrowseButtonEventMulticaster : ControlsLib._IBrowseButtonEvents {
        private AxBrowseButton parent;
        
        public AxBrowseButtonEventMulticaster(AxBrowseButton parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Same forwarding as the Redo sink, targeting the Browse wrapper.
        /// </summary>
        public virtual void ButtonPressed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(this.parent, e);
        }
    }
    
    /// <summary>
    /// Handles events from the Save button control object
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxSaveButtonEventMulticaster : ControlsLib._ISaveButtonEvents {
        private AxSaveButton parent;
        
        public AxSaveButtonEventMulticaster(AxSaveButton parent) {
            this.parent = parent;
        }
        
        public virtual void ButtonPressed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnButtonPressed(this.parent, e);
        }
    }
    
    /// <summary>
    /// Handles events from the Cube control object
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxCubeEventMulticaster : ControlsLib._ICubeEvents {
        private AxCube parent;
        
        public AxCubeEventMulticaster(AxCube parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// The values go to the event object in the order width, depth, height, matching this
        /// method's parameters, so reordering either side would hand handlers swapped dimensions.
        /// </summary>
        public virtual void DimensionsChanged(float fWidth, float fDepth, float fHeight) {
            _ICubeEvents_DimensionsChangedEvent e = new _ICubeEvents_DimensionsChangedEvent(fWidth, fDepth, fHeight);
            this.parent.RaiseOnDimensionsChanged(this.parent, e);
        }
    }
}
