// Stand-in for Infragistics.Windows.DockManager.Events.PaneClosingEventArgs (Infragistics WPF, not
// served): passed to ContentPane.Closing; setting Cancel keeps the pane open. See AssemblyInfo.cs.
using System.ComponentModel;

namespace Infragistics.Windows.DockManager.Events
{
	public class PaneClosingEventArgs : CancelEventArgs
	{
	}
}
