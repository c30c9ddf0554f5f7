using System.Runtime.InteropServices;
using stdole;

namespace AxControlsLib
{
	/// <summary>
	/// Turns the native SelectionChanged event into the managed event on the owning AxDropSelect.
	/// </summary>
	[ComVisible(false)]
	internal class AxDropSelectEventMulticaster : ControlsLib._IDropSelectEvents
	{
		private AxDropSelect parent = null;

		public AxDropSelectEventMulticaster(AxDropSelect parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Dispatch id 1 must match SelectionChanged in the native event interface.
		/// </summary>
		[DispId(1)]
		public virtual void SelectionChanged(short nPosition, bool bStatus)
		{
			// Wraps both native arguments in one event object and passes the host control as
			// sender.
			parent.RaiseOnSelectionChanged(parent, new _IDropSelectEvents_SelectionChangedEvent(nPosition, bStatus));
		}
	}
}
