using System;
using System.Runtime.InteropServices;
using stdole;

namespace AxControlsLib
{
	/// <summary>
	/// Turns native curve editor events into managed events on the owning AxCurveEdit.
	/// </summary>
	[ComVisible(false)]
	internal class AxCurveEditEventMulticaster : ControlsLib._ICurveEditEvents
	{
		private AxCurveEdit parent = null;

		public AxCurveEditEventMulticaster(AxCurveEdit parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Dispatch ids 1 to 3 must match the native _ICurveEditEvents interface, or events will
		/// reach the wrong handler.
		/// </summary>
		[DispId(1)]
		public virtual void CaptureReleased()
		{
			parent.RaiseOnCaptureReleased(parent, EventArgs.Empty);
		}

		[DispId(2)]
		public virtual void CurveChanged()
		{
			parent.RaiseOnCurveChanged(parent, EventArgs.Empty);
		}

		[DispId(3)]
		public virtual void MasterPointChanged(short nMasterPoint)
		{
			// A new event object is made for each call, and the host is passed as sender.
			parent.RaiseOnMasterPointChanged(parent, new _ICurveEditEvents_MasterPointChangedEvent(nMasterPoint));
		}
	}
}
