using System;
using System.Runtime.InteropServices;
using stdole;

namespace AxControlsLib
{
	/// <summary>
	/// Receives native axis events and turns each one into a managed event on the owning AxAxis.
	/// </summary>
	[ComVisible(false)]
	internal class AxAxisEventMulticaster : ControlsLib._IAxisEvents
	{
		private AxAxis parent = null;

		public AxAxisEventMulticaster(AxAxis parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Dispatch id 1 must match ScaleSwitched in the native event interface.
		/// </summary>
		[DispId(1)]
		public virtual void ScaleSwitched()
		{
			// The host control is passed as sender so that handlers see the AxAxis, not the sink.
			parent.RaiseOnScaleSwitched(parent, EventArgs.Empty);
		}
	}
}
