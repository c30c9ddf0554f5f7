/*
 * Hosts an ActiveX axis control inside a Windows Forms AxHost so that managed code can place it on
 * forms and drive it. AttachInterfaces casts the hosted object to IAxis and caches it in ocx.
 * Every later property and method forwards through that field. While ocx is null, most members
 * throw InvalidActiveXStateException; Font, ForeColor and BackColor instead fall back to the
 * host's own values. CreateSink connects an event multicaster to the control's event connection
 * point, DetachSink closes that connection again, and RaiseOnScaleSwitched is the internal entry
 * that hands a ScaleSwitched event to subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using stdole;
using Font = System.Drawing.Font;

namespace AxControlsLib
{
    /// <summary>
    /// The Clsid attribute and the string passed to the base constructor name the same COM class,
    /// so change them together. DefaultEvent makes ScaleSwitched the event a designer wires up by
    /// default.
    /// </summary>
    [DesignTimeVisible(true)]
    [DefaultEvent("ScaleSwitched")]
    [AxHost.Clsid("{d36aad18-9b13-40a2-9637-2e56cee8f47e}")]
    public class AxAxis : AxHost
    {
        /// <summary>
        /// Typed interface to the hosted control, assigned in AttachInterfaces. It stays null until
        /// then, or for good if the cast there fails, and that null is the condition every
        /// forwarding member checks.
        /// </summary>
        private ControlsLib.IAxis ocx;
        /// <summary>
        /// Kept in a field so the sink object stays referenced for as long as its connection is
        /// open.
        /// </summary>
        private AxAxisEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle on the connection made in CreateSink; DetachSink uses it to disconnect.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for ScaleSwitched; null while there are no subscribers.
        /// </summary>
        private EventHandler scaleSwitchedHandler = null;

        public event EventHandler ScaleSwitched
        {
            // MethodImplOptions.Synchronized locks on this instance, so concurrent add and remove
            // calls can't interleave and lose each other's delegates when combining into
            // scaleSwitchedHandler.
            [MethodImpl(MethodImplOptions.Synchronized)]add
            {
                scaleSwitchedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove
            {
                scaleSwitchedHandler -= value;
            }
        }

        /// <summary>
        /// Only hands the class id to AxHost, which creates the ActiveX object from it; ocx is
        /// filled in later, by AttachInterfaces, not here.
        /// </summary>
        public AxAxis(): base("d36aad18-9b13-40a2-9637-2e56cee8f47e")
        {
        }

        [DispId(-512)]
        [Bindable(BindableSupport.Yes)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [ComAliasName("stdole.IFontDisp")]
        public override Font Font
        {
            // Reads through to the control only when it is attached and PropsValid reports its
            // properties usable; otherwise, for example before the control exists, the host's own
            // Font is returned.
            get
            {
                return ocx != null && PropsValid() ? GetFontFromIFont(ocx.Font) : base.Font;
            }
            set
            {
                // The host's Font is set first and unconditionally, so a value assigned before the
                // control is attached is kept and returned by the getter's fallback.
                base.Font = value;
                if (ocx != null)
                {
                    // GetIFontFromFont turns the managed font into an OLE font object; the cast to
                    // IFontDisp matches the type the control's Font property takes.
                    ocx.Font = (IFontDisp)GetIFontFromFont(value);
                }
            }
        }

        [DispId(-513)]
        [Bindable(BindableSupport.Yes)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public override Color ForeColor
        {
            get
            {
                // The control holds colors as OLE color values (uint, hence the ComAliasName);
                // GetColorFromOleColor converts them back to Color.
                return ocx != null && PropsValid() ? GetColorFromOleColor(ocx.ForeColor) : base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (ocx != null)
                {
                    // OLE colors keep red in the low byte, so Color.FromArgb(255, 0, 0) reaches
                    // the control as 0x0000FF.
                    ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }

        [ComAliasName("System.UInt32")]
        [DispId(-501)]
        [Bindable(BindableSupport.Yes)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return ocx != null && PropsValid() ? GetColorFromOleColor(ocx.BackColor) : base.BackColor;
            }
            set
            {
                // As with ForeColor, the host value is stored even with no control attached, so
                // the color survives until the control exists.
                base.BackColor = value;
                if (ocx != null)
                {
                    ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        /// <summary>
        /// From here on, properties have no fallback: with no control, both get and set throw
        /// InvalidActiveXStateException, naming the member and whether it was a get or a set.
        /// DesignerSerializationVisibility.Hidden keeps the designer from writing these values into
        /// form code.
        /// </summary>
        [DispId(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Transparent
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Transparent", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.Transparent;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Transparent", ActiveXInvokeKind.PropertySet);
                }

                ocx.Transparent = value;
            }
        }

        [DispId(2)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MirrorAxis
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("MirrorAxis", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.MirrorAxis;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("MirrorAxis", ActiveXInvokeKind.PropertySet);
                }

                ocx.MirrorAxis = value;
            }
        }

        [DispId(3)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Label
        {
            // The string goes straight to the control; this side checks neither null nor empty.
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Label", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.Label;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Label", ActiveXInvokeKind.PropertySet);
                }

                ocx.Label = value;
            }
        }

        [DispId(4)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int OffsetBegin
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("OffsetBegin", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.OffsetBegin;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("OffsetBegin", ActiveXInvokeKind.PropertySet);
                }

                ocx.OffsetBegin = value;
            }
        }

        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int OffsetEnd
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("OffsetEnd", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.OffsetEnd;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("OffsetEnd", ActiveXInvokeKind.PropertySet);
                }

                ocx.OffsetEnd = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual int BeginValue
        {
            // BeginValue and EndValue are each set with their own call to the control, and this
            // side does no check on how the two compare.
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BeginValue", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.BeginValue;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("BeginValue", ActiveXInvokeKind.PropertySet);
                }

                ocx.BeginValue = value;
            }
        }

        [DispId(7)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int EndValue
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("EndValue", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.EndValue;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("EndValue", ActiveXInvokeKind.PropertySet);
                }

                ocx.EndValue = value;
            }
        }

        [DispId(8)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HideBeginValue
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("HideBeginValue", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.HideBeginValue;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("HideBeginValue", ActiveXInvokeKind.PropertySet);
                }

                ocx.HideBeginValue = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(9)]
        public virtual bool HideEndValue
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("HideEndValue", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.HideEndValue;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("HideEndValue", ActiveXInvokeKind.PropertySet);
                }

                ocx.HideEndValue = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(10)]
        public virtual bool dBScale
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("dBScale", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.dBScale;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("dBScale", ActiveXInvokeKind.PropertySet);
                }

                ocx.dBScale = value;
            }
        }

        [DispId(11)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AllowScaleSwitch
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("AllowScaleSwitch", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.AllowScaleSwitch;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("AllowScaleSwitch", ActiveXInvokeKind.PropertySet);
                }

                ocx.AllowScaleSwitch = value;
            }
        }

        /// <summary>
        /// Sends both bounds to the control in one call, where setting BeginValue and then EndValue
        /// makes two separate calls.
        /// </summary>
        public virtual void SetRange(int nBegin, int nEnd)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetRange", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.SetRange(nBegin, nEnd);
        }

        /// <summary>
        /// Connects eventMulticaster to the control's _IAxisEvents connection point. It passes ocx,
        /// so it depends on AttachInterfaces having run first. Any exception is swallowed, which
        /// leaves cookie unset and no connection made.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxAxisEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(ControlsLib._IAxisEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes the event connection. The catch also covers the case where CreateSink never set
        /// cookie, because the null dereference is swallowed like any other failure.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// GetOcx returns the hosted COM object. If the cast to IAxis throws, the exception is
        /// swallowed, ocx stays null, and the members above report InvalidActiveXStateException
        /// instead.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (ControlsLib.IAxis)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal entry for delivering ScaleSwitched. The ?. reads the delegate once, so a
        /// concurrent remove can't null it between the check and the call, and with no subscribers
        /// nothing happens. The sender is passed on as given, not replaced by this wrapper.
        /// </summary>
        internal void RaiseOnScaleSwitched(object sender, EventArgs e)
        {
            scaleSwitchedHandler?.Invoke(sender, e);
        }
    }
}
