/*
 * Hosts an ActiveX option-selection control through AxHost. Its text properties and option methods
 * forward to the IDropSelect interface cached in ocx by AttachInterfaces, and they throw
 * InvalidActiveXStateException while that field is null. CreateSink connects a multicaster to the
 * control's event connection point. RaiseOnSelectionChanged passes each SelectionChanged event to
 * subscribers, with a position and a status flag.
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
    /// The class id here and the one given to the base constructor must name the same COM class.
    /// </summary>
    [DesignTimeVisible(true)]
    [DefaultEvent("SelectionChanged")]
    [AxHost.Clsid("{365d13e2-93ee-4135-a94c-b10352c07dd7}")]
    public class AxDropSelect : AxHost
    {
        /// <summary>
        /// Null until AttachInterfaces succeeds, and checked by every member before it forwards.
        /// </summary>
        private ControlsLib.IDropSelect ocx;
        private AxDropSelectEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for SelectionChanged; null until the first subscriber is added.
        /// </summary>
        private _IDropSelectEvents_SelectionChangedEventHandler selectionChangedHandler = null;

        public event _IDropSelectEvents_SelectionChangedEventHandler SelectionChanged
        {
            // The Synchronized accessors lock on this instance while combining or removing
            // handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]add
            {
                selectionChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove
            {
                selectionChangedHandler -= value;
            }
        }

        public AxDropSelect(): base("365d13e2-93ee-4135-a94c-b10352c07dd7")
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual string Title
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Title", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.Title;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("Title", ActiveXInvokeKind.PropertySet);
                }

                ocx.Title = value;
            }
        }

        /// <summary>
        /// These two strings go to the control as they are; this side checks neither null nor
        /// empty.
        /// </summary>
        [DispId(6)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string StringForActiveSelection
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("StringForActiveSelection", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.StringForActiveSelection;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("StringForActiveSelection", ActiveXInvokeKind.PropertySet);
                }

                ocx.StringForActiveSelection = value;
            }
        }

        [DispId(7)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string StringForInactiveSelection
        {
            get
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("StringForInactiveSelection", ActiveXInvokeKind.PropertyGet);
                }

                return ocx.StringForInactiveSelection;
            }
            set
            {
                if (ocx == null)
                {
                    throw new InvalidActiveXStateException("StringForInactiveSelection", ActiveXInvokeKind.PropertySet);
                }

                ocx.StringForInactiveSelection = value;
            }
        }

        /// <summary>
        /// nPosition and bStatus form the same pair that SelectionChanged's argument carries; the
        /// position is passed unchecked.
        /// </summary>
        public virtual void SetOptionCheck(short nPosition, bool bStatus)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("SetOptionCheck", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.SetOptionCheck(nPosition, bStatus);
        }

        /// <summary>
        /// Options are added by label. RemoveLastOption is the only removal this wrapper offers,
        /// and it takes options off the end.
        /// </summary>
        public virtual void AddOption(string bstrLabel)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("AddOption", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.AddOption(bstrLabel);
        }

        public virtual void RemoveLastOption()
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("RemoveLastOption", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.RemoveLastOption();
        }

        /// <summary>
        /// Despite its name, this is a void call that sends a count to the control and returns
        /// nothing.
        /// </summary>
        public virtual void NumberOfEnabledOptions(short nNumEnabOptions)
        {
            if (ocx == null)
            {
                throw new InvalidActiveXStateException("NumberOfEnabledOptions", ActiveXInvokeKind.MethodInvoke);
            }

            ocx.NumberOfEnabledOptions(nNumEnabOptions);
        }

        /// <summary>
        /// Connects eventMulticaster to the _IDropSelectEvents connection point using ocx. Any
        /// failure is swallowed, which leaves cookie unset and SelectionChanged unconnected.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxDropSelectEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(ControlsLib._IDropSelectEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Also swallows the failure of disconnecting when CreateSink never set cookie.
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
        /// A failed cast to IDropSelect is swallowed, so ocx stays null and members throw
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (ControlsLib.IDropSelect)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the sender through unchanged; with no subscribers the ?. skips the call.
        /// </summary>
        internal void RaiseOnSelectionChanged(object sender, _IDropSelectEvents_SelectionChangedEvent e)
        {
            selectionChangedHandler?.Invoke(sender, e);
        }
    }
    /// <summary>
    /// Event argument with public mutable fields. Every handler in one invocation receives the same
    /// instance, so changes made by one handler are visible to the next.
    /// </summary>
    public class _IDropSelectEvents_SelectionChangedEvent
    {
        public short nPosition;
        public bool bStatus;

        public _IDropSelectEvents_SelectionChangedEvent(short nPosition, bool bStatus)
        {
            this.nPosition = nPosition;
            this.bStatus = bStatus;
        }
    }

    public delegate void _IDropSelectEvents_SelectionChangedEventHandler(object sender, _IDropSelectEvents_SelectionChangedEvent e);
}
