/*
 * Hosts an ActiveX curve-editing control through AxHost and exposes its properties, its per-curve
 * point operations and its master-point operations as managed members. Each one forwards to the
 * ICurveEdit interface cached in ocx by AttachInterfaces, and throws InvalidActiveXStateException
 * while that field is null. CreateSink connects a multicaster to the control's event connection
 * point. The three internal RaiseOn methods hand CaptureReleased, CurveChanged and
 * MasterPointChanged to their subscribers. MasterPointChanged carries an index in a small argument
 * class declared at the end.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using stdole;

namespace AxControlsLib
{
    /// <summary>
    /// The class id here and the one given to the base constructor name the same COM class and must
    /// change together; CaptureReleased is the event a designer wires up by default.
    /// </summary>
    [DesignTimeVisible(true)]
    [DefaultEvent("CaptureReleased")]
    [AxHost.Clsid("{d649a2a3-69ae-4b9d-8e1a-8ee4efdea488}")]
    public class AxCurveEdit : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds; every member below checks it before forwarding.
        /// </summary>
        private ControlsLib.ICurveEdit ocx;
        private AxCurveEditEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;
        /// <summary>
        /// One backing delegate per event, each null until it gets its first subscriber.
        /// </summary>
        private EventHandler captureReleasedHandler = null;
        private EventHandler curveChangedHandler = null;
        private _ICurveEditEvents_MasterPointChangedEventHandler masterPointChangedHandler = null;

        public event EventHandler CaptureReleased
        {
            // Synchronized accessors lock on this instance, so concurrent subscriptions to any of
            // the three events are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]add
            {
                captureReleasedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove
            {
                captureReleasedHandler -= value;
            }
        }

        public event EventHandler CurveChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]add
            {
                curveChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove
            {
                curveChangedHandler -= value;
            }
        }

        /// <summary>
        /// Uses its own delegate type so that handlers receive the point index in a typed argument
        /// rather than plain EventArgs.
        /// </summary>
        public event _ICurveEditEvents_MasterPointChangedEventHandler MasterPointChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]add
            {
                masterPointChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove
            {
                masterPointChangedHandler -= value;
            }
        }

        /// <summary>
        /// Only passes the class id to AxHost; the interface is attached later.
        /// </summary>
        public AxCurveEdit(): base("d649a2a3-69ae-4b9d-8e1a-8ee4efdea488")
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual short HorizontalLines
        {
            // Line counts are short on this side, so values outside -32768 to 32767 can't be
            // passed.
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("HorizontalLines", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.HorizontalLines;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("HorizontalLines", ActiveXInvokeKind.PropertySet);
                }

                ocx.HorizontalLines = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual short VerticalLines
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("VerticalLines", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.VerticalLines;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("VerticalLines", ActiveXInvokeKind.PropertySet);
                }

                ocx.VerticalLines = value;
            }
        }

        [DispId(13)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Master
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Master", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.Master;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Master", ActiveXInvokeKind.PropertySet);
                }

                ocx.Master = value;
            }
        }

        /// <summary>
        /// nCurveCount is passed by ref, so the control can read it and also write a value back
        /// into the caller's variable.
        /// </summary>
        public virtual void AddCurve(ref short nCurveCount)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("AddCurve", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.AddCurve(ref nCurveCount);
        }

        /// <summary>
        /// nCurve picks the target curve by index; the index goes to the control unchecked.
        /// </summary>
        public virtual void AddPoint(float fX, float fY, short nCurve)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("AddPoint", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.AddPoint(fX, fY, nCurve);
        }

        public virtual void DeleteCurve(short nCurve)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("DeleteCurve", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.DeleteCurve(nCurve);
        }

        /// <summary>
        /// The value comes back through the out parameter fResult, not as a return value.
        /// </summary>
        public virtual void EvaluateAt(float fX, short nCurve, out float fResult)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("EvaluateAt", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.EvaluateAt(fX, nCurve, out fResult);
        }

        /// <summary>
        /// Counts are returned as short, matching the short indexes that the other methods take.
        /// </summary>
        public virtual short GetNumberOfCurves()
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetNumberOfCurves", ActiveXInvokeKind.MethodInvoke);
            }

            return ocx.GetNumberOfCurves();
        }

        public virtual short GetNumberOfPoints(short nCurve)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetNumberOfPoints", ActiveXInvokeKind.MethodInvoke);
            }

            return ocx.GetNumberOfPoints(nCurve);
        }

        /// <summary>
        /// The argument order is the point index, the two outputs, then the curve; the coordinates
        /// come back through fX and fY.
        /// </summary>
        public virtual void GetPoint(short nIndex, out float fX, out float fY, short nCurve)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetPoint", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.GetPoint(nIndex, out fX, out fY, nCurve);
        }

        public virtual void Reset(short nCurve)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("Reset", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.Reset(nCurve);
        }

        /// <summary>
        /// colorCurve is a raw uint that is passed through as is; unlike the Color-typed properties
        /// of AxHost, nothing on this side converts from System.Drawing.Color.
        /// </summary>
        public virtual void SetCurveColor(uint colorCurve, short nCurve)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetCurveColor", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.SetCurveColor(colorCurve, nCurve);
        }

        public virtual void SetStaticState(bool bStatic, short nCurve)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetStaticState", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.SetStaticState(bStatic, nCurve);
        }

        /// <summary>
        /// Master points take no curve index; they are added, counted, read and moved through their
        /// own index.
        /// </summary>
        public virtual void AddMasterPoint(float fX, float fY)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("AddMasterPoint", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.AddMasterPoint(fX, fY);
        }

        /// <summary>
        /// Unlike GetNumberOfPoints, this count comes back through an out parameter instead of the
        /// return value.
        /// </summary>
        public virtual void GetNumberOfMasterPoints(out short nNumberOfPoints)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetNumberOfMasterPoints", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.GetNumberOfMasterPoints(out nNumberOfPoints);
        }

        public virtual void GetMasterPoint(short nIndex, out float fX, out float fY)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("GetMasterPoint", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.GetMasterPoint(nIndex, out fX, out fY);
        }

        public virtual void MoveMasterPoint(short nIndex, float fX, float fY)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("MoveMasterPoint", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.MoveMasterPoint(nIndex, fX, fY);
        }

        /// <summary>
        /// Connects eventMulticaster to the control's _ICurveEditEvents connection point using ocx,
        /// so AttachInterfaces must have run first. Failures are swallowed, and then none of the
        /// three events is connected.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxCurveEditEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(ControlsLib._ICurveEditEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A cookie left unset by a failed CreateSink makes Disconnect throw; that exception is
        /// swallowed too.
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
        /// A failed cast to ICurveEdit is swallowed, which leaves ocx null for the members above.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (ControlsLib.ICurveEdit)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each RaiseOn method passes the sender through unchanged, and the ?. turns it into a
        /// no-op when its delegate has no subscribers.
        /// </summary>
        internal void RaiseOnCaptureReleased(object sender, EventArgs e)
        {
            captureReleasedHandler?.Invoke(sender, e);
        }

        internal void RaiseOnCurveChanged(object sender, EventArgs e)
        {
            curveChangedHandler?.Invoke(sender, e);
        }

        internal void RaiseOnMasterPointChanged(object sender, _ICurveEditEvents_MasterPointChangedEvent e)
        {
            masterPointChangedHandler?.Invoke(sender, e);
        }
    }
    /// <summary>
    /// Argument for MasterPointChanged. It is a plain class with a public mutable field, not an
    /// EventArgs subclass. Every handler in one invocation gets the same object, so a change to
    /// nMasterPoint made by one handler is seen by the handlers after it.
    /// </summary>
    public class _ICurveEditEvents_MasterPointChangedEvent
    {
        public short nMasterPoint;

        public _ICurveEditEvents_MasterPointChangedEvent(short nMasterPoint)
        {
            this.nMasterPoint = nMasterPoint;
        }
    }

    /// <summary>
    /// Matches the sender-plus-argument shape of EventHandler, but with the typed argument above.
    /// </summary>
    public delegate void _ICurveEditEvents_MasterPointChangedEventHandler(object sender, _ICurveEditEvents_MasterPointChangedEvent e);
}
