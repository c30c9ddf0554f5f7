/*
 * Wraps a set of ActiveX controls as Windows Forms controls, with one AxHost subclass per control,
 * plus the argument classes and delegates their events use. Each host passes its CLSID string to
 * the AxHost constructor. AxHost then calls the AttachInterfaces override, which casts GetOcx() to
 * the typed interface kept in ocx, and the CreateSink override, which pairs a per-class
 * multicaster with a ConnectionPointCookie on that control; DetachSink disconnects it again.
 * Public properties and methods test ocx and forward to it, throwing InvalidActiveXStateException
 * while it is null. Events keep their subscribers in private delegate fields, and internal Raise
 * methods invoke those fields.
 */
namespace AxControlsLib{


    /// <summary>
    /// Hosts the effect-chain ActiveX control. The CLSID in this attribute and the string passed to
    /// the base constructor name the same class and must change together.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)][System.Windows.Forms.AxHost.ClsidAttribute("{501fd918-5362-42d1-9238-cb0d602d42f6}")][System.ComponentModel.DefaultEvent("ContextMenuEvent")]public  class AxEffect : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Stays null until AttachInterfaces casts the created control. Every member below checks
        /// it, so a call made before then throws InvalidActiveXStateException rather than a
        /// NullReferenceException.
        /// </summary>
        private ControlsLib.IEffect ocx;
        
        /// <summary>
        /// Held here so the managed sink stays referenced for as long as the connection made in
        /// CreateSink exists.
        /// </summary>
        private AxEffectEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Set by CreateSink and used by DetachSink to break the event connection.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The constructor creates nothing itself. The control appears later, during AxHost's own
        /// creation, and ocx becomes non-null only after AttachInterfaces runs. A member called on
        /// an AxEffect that has been constructed but not yet created therefore throws
        /// InvalidActiveXStateException.
        /// </summary>
        public AxEffect() : 
                base("501fd918-5362-42d1-9238-cb0d602d42f6") {
        }

        /// <summary>
        /// DispId 3 must match the member id in the control's type library, or late-bound access
        /// reaches the wrong member. Hidden keeps the forms designer from writing this value into
        /// generated code, where the getter would throw whenever no control exists yet.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]public virtual short Selection {
            // No copy of Selection is cached in this host, so two reads in a row can return
            // different values if the control changed its selection in between.
            get {
                if ((this.ocx == null)) {
                    // The invoke kind tells the exception which access failed, so getter and
                    // setter report PropertyGet and PropertySet separately.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Selection", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Selection;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Selection", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // As a short, the value spans -32768 to 32767, and a caller holding an int must
                // cast explicitly. Which values the control accepts, negative ones included, is
                // decided on the control's side.
                this.ocx.Selection = value;
            }
        }
        
        /// <summary>
        /// Null while nobody subscribes, which is why each Raise method tests it before invoking.
        /// </summary>
        private _IEffectEvents_ContextMenuEventHandler contextMenuEventHandler;
        /// <summary>
        /// The COM connection made in CreateSink exists whether or not anyone subscribes here.
        /// Subscribing changes only contextMenuEventHandler and does not talk to the control.
        /// </summary>
        public event _IEffectEvents_ContextMenuEventHandler ContextMenuEvent {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot drop
            // a handler while the delegate is recombined.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate combination builds a new delegate, so adding the same handler twice
                // puts it in the invocation list twice, and it then runs twice for one event.
                this.contextMenuEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removal takes off the last occurrence of a matching handler. Removing one that
                // was never added leaves the field as it was, and removing the sole subscriber
                // sets the field back to null.
                this.contextMenuEventHandler -= value;
            }
        }
        
        /// <summary>
        /// A separate field per event keeps the subscribers apart, so RaiseOnSelectionChanged
        /// invokes these handlers and none of the context-menu or order handlers.
        /// </summary>
        private _IEffectEvents_SelectionChangedEventHandler selectionChangedHandler;
        /// <summary>
        /// Handlers get the new index in e.niSelection, so they need no extra call to the Selection
        /// getter to learn it.
        /// </summary>
        public event _IEffectEvents_SelectionChangedEventHandler SelectionChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.selectionChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.selectionChangedHandler -= value;
            }
        }
        
        /// <summary>
        /// Holds the OrderChanged subscribers. Like the other handler fields, it is null while the
        /// list is empty.
        /// </summary>
        private _IEffectEvents_OrderChangedEventHandler orderChangedHandler;
        /// <summary>
        /// Both positions of one reorder arrive in a single argument object, so a handler reads
        /// e.nFrom and e.nTo from the same call.
        /// </summary>
        public event _IEffectEvents_OrderChangedEventHandler OrderChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.orderChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.orderChangedHandler -= value;
            }
        }
        
        /// <summary>
        /// The name is passed straight to the control, so any check on it happens there.
        /// </summary>
        public virtual void AddEffect(string bstrName) {
            // The guard runs before the argument is used, so a call with a null name and no
            // control reports InvalidActiveXStateException rather than an argument error.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddEffect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddEffect(bstrName);
        }
        
        /// <summary>
        /// ResetChain returns nothing, so code that needs the resulting Selection must read the
        /// property afterwards.
        /// </summary>
        public virtual void ResetChain() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetChain", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResetChain();
        }
        
        /// <summary>
        /// Needs ocx from AttachInterfaces, because the cookie looks up the control's
        /// _IEffectEvents connection point on it. Any failure is discarded. In that case ocx can
        /// still be usable, but none of the three events will reach their handlers.
        /// </summary>
        protected override void CreateSink() {
            try {
                // A new multicaster is built on each CreateSink call and replaces the previous
                // one; it takes this host as its only constructor argument. It is assigned before
                // the cookie is made. If the cookie constructor throws, the new multicaster stays
                // in the field while cookie keeps its earlier value, which is null on the first
                // call.
                this.eventMulticaster = new AxEffectEventMulticaster(this);
                // The interface type selects the connection point, and the sink passed in must
                // implement it. Otherwise the constructor throws and the catch below absorbs it.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IEffectEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// After Disconnect succeeds, cookie and eventMulticaster still hold their objects. Nothing
        /// in this class sets either field back to null.
        /// </summary>
        protected override void DetachSink() {
            try {
                // If CreateSink failed before assigning cookie, this call throws on null. The
                // catch absorbs that, so detaching never propagates an exception.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// This is the sole assignment of ocx in AxEffect, so Selection, AddEffect, ResetChain and
        /// CreateSink all depend on this cast succeeding.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // If the created object does not implement IEffect, the cast throws and the
                // exception is discarded. ocx then stays null and every later call raises
                // InvalidActiveXStateException.
                this.ocx = ((ControlsLib.IEffect)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can fire the event; consumers subscribe through
        /// ContextMenuEvent.
        /// </summary>
        internal void RaiseOnContextMenuEvent(object sender, _IEffectEvents_ContextMenuEvent e) {
            // Handlers run synchronously in subscription order. If one throws, the handlers after
            // it do not run, and the exception propagates out of this method to its caller.
            if ((this.contextMenuEventHandler != null)) {
                // sender is forwarded as received and is not replaced with this, so handlers see
                // whatever object the caller passed in.
                this.contextMenuEventHandler(sender, e);
            }
        }
        
        /// <summary>
        /// With no subscribers the call does nothing, and the argument object is simply dropped.
        /// </summary>
        internal void RaiseOnSelectionChanged(object sender, _IEffectEvents_SelectionChangedEvent e) {
            if ((this.selectionChangedHandler != null)) {
                this.selectionChangedHandler(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern as the other two Raise methods: a null test on the field, then one
        /// synchronous call through the whole invocation list.
        /// </summary>
        internal void RaiseOnOrderChanged(object sender, _IEffectEvents_OrderChangedEvent e) {
            if ((this.orderChangedHandler != null)) {
                this.orderChangedHandler(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Carries the selection index reported with a context-menu request. It is a short, the same
    /// type as Selection.
    /// </summary>
    public class _IEffectEvents_ContextMenuEvent {
        
        /// <summary>
        /// This is a public mutable field, and all handlers in one invocation share the same
        /// object. A value written by an earlier handler is therefore what later handlers read.
        /// </summary>
        public short niSelection;
        /// <summary>
        /// Stores the index as given with no range check, so any short, negative values included,
        /// passes through unchanged.
        /// </summary>
        public _IEffectEvents_ContextMenuEvent(short niSelection) {
            this.niSelection = niSelection;
        }
    }
    
    /// <summary>
    /// Carries the newly reported selection index, again as a short.
    /// </summary>
    public class _IEffectEvents_SelectionChangedEvent {
        
        /// <summary>
        /// Same field name and type as the context-menu argument, but a distinct class, and the two
        /// handler delegates differ too. A handler written for one event therefore cannot be
        /// attached to the other.
        /// </summary>
        public short niSelection;
        public _IEffectEvents_SelectionChangedEvent(short niSelection) {
            this.niSelection = niSelection;
        }
    }
    
    /// <summary>
    /// nFrom and nTo are the two positions reported for one reorder. Both are short, so no position
    /// above 32767 can be expressed.
    /// </summary>
    public class _IEffectEvents_OrderChangedEvent {
        
        /// <summary>
        /// Like niSelection, these are writable fields rather than read-only properties, so a
        /// handler can overwrite them before later handlers run.
        /// </summary>
        public short nFrom;
        
        public short nTo;
        /// <summary>
        /// Arguments go in from-then-to order: new _IEffectEvents_OrderChangedEvent(2, 5) yields
        /// nFrom 2 and nTo 5. Nothing relates the two values, so a report with equal positions is
        /// stored as given.
        /// </summary>
        public _IEffectEvents_OrderChangedEvent(short nFrom, short nTo) {
            this.nFrom = nFrom;
            this.nTo = nTo;
        }
    }
    
    /// <summary>
    /// The argument type is a plain class, not a System.EventArgs subclass, so handlers must match
    /// this exact signature; a general System.EventHandler cannot be subscribed to
    /// ContextMenuEvent.
    /// </summary>
    public delegate void _IEffectEvents_ContextMenuEventHandler(object sender, _IEffectEvents_ContextMenuEvent e);
    
    /// <summary>
    /// This is a distinct delegate type even though its shape resembles the context-menu one, so
    /// the compiler rejects a handler declared for the other argument class.
    /// </summary>
    public delegate void _IEffectEvents_SelectionChangedEventHandler(object sender, _IEffectEvents_SelectionChangedEvent e);
    
    /// <summary>
    /// Handlers read both positions from e, the object built from the constructor's (nFrom, nTo)
    /// pair.
    /// </summary>
    public delegate void _IEffectEvents_OrderChangedEventHandler(object sender, _IEffectEvents_OrderChangedEvent e);


    /// <summary>
    /// Hosts the free-form curve editor and follows the same pattern as AxEffect: CLSID pairing,
    /// ocx guard and sink wiring.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{7748a458-8d8b-4626-bbfe-7f5027dc254a}")][System.ComponentModel.DefaultEvent("CurveChanged")][System.ComponentModel.DesignTimeVisible(true)]public  class AxFreeCurveEdit : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed view of the curve editor, null until AttachInterfaces casts it. ShowBkgCircle,
        /// SmoothCurve, Picture and the five public methods test it before each use.
        /// </summary>
        private ControlsLib.IFreeCurveEdit ocx;

        /// <summary>
        /// Replaced on every CreateSink call, as in AxEffect, and not cleared afterwards anywhere
        /// in this class.
        /// </summary>
        private AxFreeCurveEditEventMulticaster eventMulticaster;

        /// <summary>
        /// Read by DetachSink alone. It stays null if CreateSink failed before assigning it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// As with every host in this namespace, the constructor does nothing but pass the CLSID
        /// string to AxHost.
        /// </summary>
        public AxFreeCurveEdit() : 
                base("7748a458-8d8b-4626-bbfe-7f5027dc254a") {
        }
        
        /// <summary>
        /// DispId 2, Hidden for the same reason as AxEffect.Selection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]public virtual bool ShowBkgCircle {
            // The value is read from the control on each access; no field in this host holds it.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowBkgCircle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowBkgCircle;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowBkgCircle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // There is no local backing field, so setting ShowBkgCircle before the control
                // exists throws instead of storing the value for later. Code that configures the
                // control must wait until it has been created.
                this.ocx.ShowBkgCircle = value;
            }
        }
        
        /// <summary>
        /// This DispId 3 belongs to the curve editor's own type library. It has the same number as
        /// AxEffect.Selection but names a different member of a different control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]public virtual bool SmoothCurve {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SmoothCurve", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Same read-through pattern as ShowBkgCircle, with the value held by the control
                // and not by this host.
                return this.ocx.SmoothCurve;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SmoothCurve", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Like the other setters, this sends the flag to the control at once, and this
                // host keeps no copy to reapply later.
                this.ocx.SmoothCurve = value;
            }
        }
        
        /// <summary>
        /// ComAliasName records that the control exposes stdole.IPictureDisp, while .NET callers
        /// see System.Drawing.Image.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)][System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]public virtual System.Drawing.Image Picture {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Picture", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The control's OLE picture is converted to a managed Image on every read.
                return System.Windows.Forms.AxHost.GetPictureFromIPicture(this.ocx.Picture);
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Picture", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The conversion runs the other way here, so the control receives an OLE picture
                // and never the managed Image itself.
                this.ocx.Picture = ((stdole.IPictureDisp)(System.Windows.Forms.AxHost.GetIPictureFromPicture(value)));
            }
        }
        
        /// <summary>
        /// Plain EventHandler with EventArgs, so the curve event carries no data. Handlers must
        /// read GetNumberOfPoints and GetPoint to see the new curve.
        /// </summary>
        private System.EventHandler curveChangedHandler;

        /// <summary>
        /// The argument type is plain EventArgs, so any method matching System.EventHandler can be
        /// subscribed here.
        /// </summary>
        public event System.EventHandler CurveChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.curveChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.curveChangedHandler -= value;
            }
        }
        
        /// <summary>
        /// ResetCurve and RemoveAllPoints both take no arguments and return nothing. How they
        /// differ is defined by the control, and GetNumberOfPoints afterwards shows the resulting
        /// count.
        /// </summary>
        public virtual void ResetCurve() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetCurve", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResetCurve();
        }
        
        /// <summary>
        /// The count is a short, so at most 32767 points can be reported, the same range as the
        /// short index GetPoint takes.
        /// </summary>
        public virtual short GetNumberOfPoints() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNumberOfPoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetNumberOfPoints();
        }
        
        /// <summary>
        /// Both coordinates come back through out parameters as floats, the same pair AddPoint
        /// accepts.
        /// </summary>
        public virtual void GetPoint(short nPoint, out float fX, out float fY) {
            // If the guard throws, fX and fY are not assigned. C# accepts that because the method
            // leaves by exception, and the caller's variables keep whatever they held.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // nPoint goes to the control without a range check. Which indices are valid, and what
            // happens outside them, is decided there.
            this.ocx.GetPoint(nPoint, out fX, out fY);
        }
        
        /// <summary>
        /// No ordering or duplicate check happens here: adding (0.5, 0.5) twice sends two identical
        /// calls to the control.
        /// </summary>
        public virtual void AddPoint(float fX, float fY) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddPoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddPoint(fX, fY);
        }
        
        /// <summary>
        /// The old points are not returned. A caller that needs them must read them with GetPoint
        /// before calling this.
        /// </summary>
        public virtual void RemoveAllPoints() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveAllPoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveAllPoints();
        }
        
        /// <summary>
        /// Same wiring as AxEffect.CreateSink, against _IFreeCurveEditEvents. The type here and the
        /// interface the multicaster implements must agree.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster is made first and the cookie second, as in AxEffect.CreateSink,
                // so a throw from the cookie constructor leaves the new multicaster in
                // eventMulticaster.
                this.eventMulticaster = new AxFreeCurveEditEventMulticaster(this);
                // If the cookie cannot be made, the catch leaves CurveChanged silent, while the
                // properties and methods still reach the control through ocx.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IFreeCurveEditEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // Disconnect undoes the connection made by the cookie constructor in CreateSink.
                // After that, the control's events stop reaching eventMulticaster.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// A failed cast leaves ocx null, exactly as in AxEffect.AttachInterfaces.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // This is the sole assignment of ocx in AxFreeCurveEdit, so a failed cast makes
                // every property and method of this class throw InvalidActiveXStateException.
                this.ocx = ((ControlsLib.IFreeCurveEdit)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// e is passed through as given, so the caller decides whether handlers receive
        /// EventArgs.Empty or a new instance.
        /// </summary>
        internal void RaiseOnCurveChanged(object sender, System.EventArgs e) {
            if ((this.curveChangedHandler != null)) {
                this.curveChangedHandler(sender, e);
            }
        }
    }


    /// <summary>
    /// Play-section button. It exposes no properties, only Enable, Disable and ButtonPressed.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{4b9ec776-e8cc-461e-b24a-f70027429cbf}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxPlaySectionButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Read by Enable, Disable and CreateSink; the class exposes no property that uses it.
        /// </summary>
        private ControlsLib.IPlaySectionButton ocx;
        
        /// <summary>
        /// Replaced on each CreateSink call and left in place after DetachSink.
        /// </summary>
        private AxPlaySectionButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        public AxPlaySectionButton() : 
                base("4b9ec776-e8cc-461e-b24a-f70027429cbf") {
        }
        
        /// <summary>
        /// Each button class keeps its own buttonPressedHandler field, so subscribing on one button
        /// instance never attaches a handler to another.
        /// </summary>
        private System.EventHandler buttonPressedHandler;

        /// <summary>
        /// Declared with System.EventHandler, so the event carries nothing beyond the sender and an
        /// EventArgs.
        /// </summary>
        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        /// <summary>
        /// Enable and Disable are separate calls, and no getter here reads the current state back.
        /// </summary>
        public virtual void Enable() {
            // Calling Enable twice sends two calls to the control, since this host does not track
            // whether the control is already enabled.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Enable();
        }
        
        public virtual void Disable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This reaches the control through ocx alone. The Enabled property that AxHost
            // inherits from Control is a separate setting, and this method does not change it.
            this.ocx.Disable();
        }
        
        /// <summary>
        /// Same wiring as AxEffect.CreateSink, against _IPlaySectionButtonEvents. A failure means
        /// ButtonPressed never fires.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxPlaySectionButtonEventMulticaster(this);
                // ButtonPressed depends on this connection. If the cookie constructor throws, the
                // catch hides it, and the button still accepts Enable and Disable.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IPlaySectionButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// DetachSink leaves ocx set, so the guards in Enable and Disable still pass after the sink
        /// has been detached.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // This is the sole assignment of ocx in this class. A failed cast leaves Enable
                // and Disable throwing InvalidActiveXStateException.
                this.ocx = ((ControlsLib.IPlaySectionButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Handlers run synchronously inside this call, in subscription order. An exception from
        /// one stops the rest and reaches the caller.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }


    /// <summary>
    /// Play-all button, with the same shape as AxPlaySectionButton.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{5bf61304-9ed6-4704-b64f-28acdc4792d6}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxPlayAllButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Same role as in AxPlaySectionButton: null until AttachInterfaces runs, and tested by
        /// Enable and Disable.
        /// </summary>
        private ControlsLib.IPlayAllButton ocx;
        
        private AxPlayAllButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The constructor only passes the CLSID string to AxHost. Creating the control and filling
        /// ocx happen later.
        /// </summary>
        public AxPlayAllButton() : 
                base("5bf61304-9ed6-4704-b64f-28acdc4792d6") {
        }
        
        /// <summary>
        /// Starts out null. The add and remove accessors below are the code in this class that
        /// change it.
        /// </summary>
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        /// <summary>
        /// Like every forwarding member of this class, Enable checks ocx first and reports a null
        /// one as a MethodInvoke failure named "Enable".
        /// </summary>
        public virtual void Enable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Enable();
        }
        
        /// <summary>
        /// Disable has no return value, so its effect shows only in the control's own behaviour.
        /// </summary>
        public virtual void Disable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disable();
        }
        
        /// <summary>
        /// Same wiring as AxEffect.CreateSink, against _IPlayAllButtonEvents.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxPlayAllButtonEventMulticaster(this);
                // Builds the connection against _IPlayAllButtonEvents. The multicaster type and
                // this interface type must agree, or the connection fails and the catch hides the
                // failure.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IPlayAllButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // Cast to IPlayAllButton. If GetOcx returns an object without that interface, ocx
                // stays null.
                this.ocx = ((ControlsLib.IPlayAllButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// sender and e reach handlers unchanged; nothing here substitutes this host as the sender.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }


    /// <summary>
    /// Looped-play button. Unlike the plain play buttons, it also exposes Pressed through DispId 3.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{b7ab3762-3bb3-4360-b7f1-255a1d1ccc6a}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxPlayLoopedButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Also read by Pressed, unlike the ocx field of the plain play buttons.
        /// </summary>
        private ControlsLib.IPlayLoopedButton ocx;
        
        private AxPlayLoopedButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxPlayLoopedButton() : 
                base("b7ab3762-3bb3-4360-b7f1-255a1d1ccc6a") {
        }
        
        /// <summary>
        /// Both readable and writable, so code can set the pressed state as well as read it. It
        /// shares the ocx guard of every other member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]public virtual bool Pressed {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pressed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The pressed state is read from the control each time; no field here mirrors it.
                return this.ocx.Pressed;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pressed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // This host raises ButtonPressed only from RaiseOnButtonPressed. Whether setting
                // Pressed also produces that event depends on what the control reports through the
                // sink.
                this.ocx.Pressed = value;
            }
        }
        
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        /// <summary>
        /// In this wrapper, Enable and Disable are independent of Pressed; neither reads nor
        /// changes it.
        /// </summary>
        public virtual void Enable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Enable();
        }
        
        public virtual void Disable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disable();
        }
        
        /// <summary>
        /// Same wiring as AxEffect.CreateSink, against _IPlayLoopedButtonEvents.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxPlayLoopedButtonEventMulticaster(this);
                // If the connection fails, ButtonPressed stays silent, while Pressed, Enable and
                // Disable keep working through ocx.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IPlayLoopedButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // A failed cast here makes Pressed throw as well as Enable and Disable, with
                // PropertyGet or PropertySet as the reported kind.
                this.ocx = ((ControlsLib.IPlayLoopedButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// With no subscribers the call does nothing; otherwise each handler runs before this
        /// returns.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }


    /// <summary>
    /// Stop button, with the same shape as AxPlaySectionButton.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{6b3c2bb9-ccde-409e-bc4d-a6b925eb1e43}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxStopButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Null until AttachInterfaces runs. Enable, Disable and CreateSink are the members that
        /// read it.
        /// </summary>
        private ControlsLib.IStopButton ocx;
        
        private AxStopButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Nothing runs here beyond the base constructor, so no handler or interface field is set
        /// at construction.
        /// </summary>
        public AxStopButton() : 
                base("6b3c2bb9-ccde-409e-bc4d-a6b925eb1e43") {
        }
        
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        /// <summary>
        /// The guard names the failing call "Enable" with the MethodInvoke kind, and that is the
        /// text and kind the exception reports.
        /// </summary>
        public virtual void Enable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Enable();
        }
        
        public virtual void Disable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Forwards without reading any state, so Disable on an already disabled control still
            // makes the call.
            this.ocx.Disable();
        }
        
        /// <summary>
        /// Same wiring as AxEffect.CreateSink, against _IStopButtonEvents.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxStopButtonEventMulticaster(this);
                // Connects against _IStopButtonEvents. The multicaster built on the previous line
                // is the sink that the connection registers.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IStopButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // If CreateSink never assigned cookie, the failure here is absorbed and teardown
                // carries on.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // This is the only line in AxStopButton that sets ocx.
                this.ocx = ((ControlsLib.IStopButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Subscribers added after this call starts are not part of the invocation, because the
        /// delegate is read when the call is made.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }


    /// <summary>
    /// Record button, with the same shape as AxPlayLoopedButton, including Pressed.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{aa32d578-ce76-4b42-b5d2-18c478cbdcb1}")][System.ComponentModel.DesignTimeVisible(true)][System.ComponentModel.DefaultEvent("ButtonPressed")]public  class AxRecordButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Read by Pressed as well as by Enable, Disable and CreateSink.
        /// </summary>
        private ControlsLib.IRecordButton ocx;
        
        private AxRecordButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxRecordButton() : 
                base("aa32d578-ce76-4b42-b5d2-18c478cbdcb1") {
        }
        
        /// <summary>
        /// DispId 3 matches the looped button's Pressed. Each value still has to match this
        /// control's own type library.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]public virtual bool Pressed {
            // Reads go through to the control, so the result reflects the control's state at the
            // moment of the call.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pressed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Pressed;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pressed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Assigns the control's state directly. Nothing here compares the value with the
                // current one, so setting true twice sends two calls.
                this.ocx.Pressed = value;
            }
        }
        
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        /// <summary>
        /// Enable forwards without touching Pressed, so the pressed state survives Enable and
        /// Disable as far as this host is concerned.
        /// </summary>
        public virtual void Enable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Enable();
        }
        
        public virtual void Disable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disable();
        }
        
        /// <summary>
        /// Same wiring as AxEffect.CreateSink, against _IRecordButtonEvents.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxRecordButtonEventMulticaster(this);
                // Connects against _IRecordButtonEvents. A failure leaves ButtonPressed silent
                // while Pressed stays usable.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IRecordButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // Cast to IRecordButton. An object lacking that interface leaves ocx null, and
                // Pressed then throws on read and on write.
                this.ocx = ((ControlsLib.IRecordButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// The ButtonPressed subscribers run here, synchronously, with sender and e as given.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }


    /// <summary>
    /// Undo button, with the same shape as AxPlaySectionButton.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{8a833b7c-5df8-490a-be41-9a852550fa4a}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxUndoButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Null until AttachInterfaces runs; Enable, Disable and CreateSink read it.
        /// </summary>
        private ControlsLib.IUndoButton ocx;
        
        private AxUndoButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Only passes the CLSID string to AxHost; everything else is set up later by AxHost's
        /// calls into the overrides.
        /// </summary>
        public AxUndoButton() : 
                base("8a833b7c-5df8-490a-be41-9a852550fa4a") {
        }
        
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        /// <summary>
        /// Enable and Disable are the two forwarding members here, and both test ocx before the
        /// call.
        /// </summary>
        public virtual void Enable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Enable();
        }
        
        public virtual void Disable() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Disable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Sends the call at once; this host keeps no record that the button was disabled.
            this.ocx.Disable();
        }
        
        /// <summary>
        /// Same wiring as AxEffect.CreateSink, against _IUndoButtonEvents.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxUndoButtonEventMulticaster(this);
                // Connects against _IUndoButtonEvents. If that fails, ButtonPressed never fires,
                // while Enable and Disable still work.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IUndoButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // DetachSink does not null cookie, so a later call would disconnect the same
                // cookie object again.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // This is the only assignment of ocx in AxUndoButton.
                this.ocx = ((ControlsLib.IUndoButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// An exception from a handler stops the remaining handlers and propagates out of this
        /// method.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }

    /// <summary>
    /// Redo button. Its class id is not known: this one is new, made for this wrapper.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{46a8c972-fe07-4b9b-9d8b-dc1d3ae0788c}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxRedoButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// In this class ocx is read by CreateSink alone, since AxRedoButton exposes no property or
        /// method that forwards to the control.
        /// </summary>
        private ControlsLib.IRedoButton ocx;
        
        private AxRedoButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// As in the other hosts, the base constructor receives the CLSID string, and the control
        /// is created later.
        /// </summary>
        public AxRedoButton() : 
                base("46a8c972-fe07-4b9b-9d8b-dc1d3ae0788c") {
        }
        
        /// <summary>
        /// Null until something subscribes through ButtonPressed below.
        /// </summary>
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        /// <summary>
        /// There are no forwarding members, so a failed AttachInterfaces shows up here only as
        /// ButtonPressed not firing. No member of this class can raise
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxRedoButtonEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IRedoButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // Disconnecting stops ButtonPressed; this class offers nothing else that talks to
                // the control.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // The cast result matters to CreateSink alone, which passes ocx to the cookie.
                this.ocx = ((ControlsLib.IRedoButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// sender and e reach the handlers exactly as given.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }

    /// <summary>
    /// Pause button. Its class id is not known: this one is new, made for this wrapper.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{b0d99494-f8a8-4dd6-a5c7-85652babe1b7}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxPauseButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Like AxRedoButton, this class has no Enable or Disable, so ocx serves CreateSink alone.
        /// </summary>
        private ControlsLib.IPauseButton ocx;
        
        private AxPauseButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The constructor passes the CLSID string to AxHost and does nothing else.
        /// </summary>
        public AxPauseButton() : 
                base("b0d99494-f8a8-4dd6-a5c7-85652babe1b7") {
        }
        
        /// <summary>
        /// Holds ButtonPressed subscribers; the accessors below are what change it.
        /// </summary>
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxPauseButtonEventMulticaster(this);
                // The interface type named here selects which connection point on the control the
                // cookie uses, and the multicaster must implement that same interface.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IPauseButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // A swallowed failure here means teardown continues even when no connection was
                // made.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // A failed cast leaves ocx null, and the connection attempt in CreateSink then
                // fails quietly as well.
                this.ocx = ((ControlsLib.IPauseButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Handlers run synchronously, in subscription order, before this returns.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }

    /// <summary>
    /// Delete button. Its class id is not known: this one is new, made for this wrapper.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{da230f54-0199-4730-b9cc-448f34ab8073}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxDeleteButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Read by CreateSink alone; AxDeleteButton forwards no calls to the control.
        /// </summary>
        private ControlsLib.IDeleteButton ocx;
        
        private AxDeleteButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Only the CLSID string is handled here; the control is created afterwards by AxHost.
        /// </summary>
        public AxDeleteButton() : 
                base("da230f54-0199-4730-b9cc-448f34ab8073") {
        }
        
        /// <summary>
        /// Null while ButtonPressed has no subscribers.
        /// </summary>
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxDeleteButtonEventMulticaster(this);
                // Connects against _IDeleteButtonEvents. Without this connection, ButtonPressed
                // has no way to fire, because nothing else in the class calls the control.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IDeleteButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // If cookie is still null because CreateSink failed, the exception from this call
                // is absorbed.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // This cast is the only assignment of ocx in AxDeleteButton.
                this.ocx = ((ControlsLib.IDeleteButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// With no subscribers the call returns without doing anything.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }

    /// <summary>
    /// Browse button. Its class id is not known: this one is new, made for this wrapper.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{c3f1d412-0c6c-4896-87df-9b4ec735295f}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxBrowseButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Read by CreateSink alone; AxBrowseButton exposes only its ButtonPressed event.
        /// </summary>
        private ControlsLib.IBrowseButton ocx;
        
        private AxBrowseButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Passes the CLSID string to AxHost; creation and attachment happen later.
        /// </summary>
        public AxBrowseButton() : 
                base("c3f1d412-0c6c-4896-87df-9b4ec735295f") {
        }
        
        /// <summary>
        /// Starts null and is changed only by the add and remove accessors below.
        /// </summary>
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxBrowseButtonEventMulticaster(this);
                // Connects against _IBrowseButtonEvents. A failure is swallowed, so nothing here
                // signals that ButtonPressed will stay silent.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._IBrowseButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // Breaks the connection made in CreateSink and leaves the cookie object in place.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // A cast failure leaves ocx null, and the class then has no working route to the
                // control.
                this.ocx = ((ControlsLib.IBrowseButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Handlers see the sender and the EventArgs object exactly as the caller passed them.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }

    /// <summary>
    /// Save button. Its class id is not known: this one is new, made for this wrapper.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{c50a42c3-325a-4f1b-b148-ffe5da98a477}")][System.ComponentModel.DefaultEvent("ButtonPressed")][System.ComponentModel.DesignTimeVisible(true)]public  class AxSaveButton : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Read by CreateSink alone; AxSaveButton has no forwarding members.
        /// </summary>
        private ControlsLib.ISaveButton ocx;
        
        private AxSaveButtonEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Passes the CLSID string to AxHost; nothing else is initialised here.
        /// </summary>
        public AxSaveButton() : 
                base("c50a42c3-325a-4f1b-b148-ffe5da98a477") {
        }
        
        /// <summary>
        /// Holds the ButtonPressed subscribers, and it is null while there are none.
        /// </summary>
        private System.EventHandler buttonPressedHandler;

        public event System.EventHandler ButtonPressed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.buttonPressedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.buttonPressedHandler -= value;
            }
        }
        
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxSaveButtonEventMulticaster(this);
                // Connects against _ISaveButtonEvents, with the multicaster from the previous line
                // as the sink.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._ISaveButtonEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // Absorbs any failure so that detaching does not throw, even if no connection
                // exists.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // The only assignment of ocx in AxSaveButton.
                this.ocx = ((ControlsLib.ISaveButton)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// An exception thrown by a handler propagates to the caller of this method and skips later
        /// handlers.
        /// </summary>
        internal void RaiseOnButtonPressed(object sender, System.EventArgs e) {
            if ((this.buttonPressedHandler != null)) {
                this.buttonPressedHandler(sender, e);
            }
        }
    }


    /// <summary>
    /// Cube control. Its class id is not known: this one is new, made for this wrapper.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{7b396f52-9fac-479b-a723-413b71c49cc3}")][System.ComponentModel.DefaultEvent("DimensionsChanged")][System.ComponentModel.DesignTimeVisible(true)]public  class AxCube : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// ICube is used for the cast and the connection alone. AxCube exposes DimensionsChanged
        /// and no forwarding members.
        /// </summary>
        private ControlsLib.ICube ocx;
        
        private AxCubeEventMulticaster eventMulticaster;
        
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The base constructor gets the CLSID string; the cube control itself is created later.
        /// </summary>
        public AxCube() : 
                base("7b396f52-9fac-479b-a723-413b71c49cc3") {
        }
        
        /// <summary>
        /// Holds the DimensionsChanged subscribers. The add and remove accessors below are the code
        /// that changes it.
        /// </summary>
        private _ICubeEvents_DimensionsChangedEventHandler dimensionsChangedHandler;

        /// <summary>
        /// The DefaultEvent attribute on AxCube names this event, so the two names must stay
        /// identical for the forms designer to pick it.
        /// </summary>
        public event _ICubeEvents_DimensionsChangedEventHandler DimensionsChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.dimensionsChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.dimensionsChangedHandler -= value;
            }
        }
        
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxCubeEventMulticaster(this);
                // Connects against _ICubeEvents. The dimensions reach handlers only through this
                // connection, because AxCube offers no getter for them.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ControlsLib._ICubeEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                // After disconnecting, DimensionsChanged stops firing, and AxCube has no other
                // channel to the control's values.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void AttachInterfaces() {
            try {
                // A failed cast leaves ocx null, so CreateSink then cannot connect and
                // DimensionsChanged stays silent.
                this.ocx = ((ControlsLib.ICube)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Handlers receive the three dimensions in e. With no subscribers, the argument object is
        /// dropped.
        /// </summary>
        internal void RaiseOnDimensionsChanged(object sender, _ICubeEvents_DimensionsChangedEvent e) {
            if ((this.dimensionsChangedHandler != null)) {
                this.dimensionsChangedHandler(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Carries the three float values reported with one DimensionsChanged event.
    /// </summary>
    public class _ICubeEvents_DimensionsChangedEvent {
        
        /// <summary>
        /// Public writable fields that all handlers of one invocation share, so a change made by
        /// one handler is seen by the next.
        /// </summary>
        public float fWidth;
        
        public float fDepth;
        
        public float fHeight;
        /// <summary>
        /// The constructor takes width, depth and height in that order, not width, height, depth:
        /// new _ICubeEvents_DimensionsChangedEvent(2, 3, 4) sets fDepth to 3 and fHeight to 4.
        /// </summary>
        public _ICubeEvents_DimensionsChangedEvent(float fWidth, float fDepth, float fHeight) {
            this.fWidth = fWidth;
            this.fDepth = fDepth;
            this.fHeight = fHeight;
        }
    }
    
    /// <summary>
    /// Handlers read fWidth, fDepth and fHeight from e. Nothing here checks that the values are
    /// positive or finite, so NaN or negative floats pass through as given.
    /// </summary>
    public delegate void _ICubeEvents_DimensionsChangedEventHandler(object sender, _ICubeEvents_DimensionsChangedEvent e);
}
