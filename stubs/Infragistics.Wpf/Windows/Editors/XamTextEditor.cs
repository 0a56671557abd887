// Stand-in for Infragistics.Windows.Editors.XamTextEditor (Infragistics WPF, not served): a plain
// TextBox. See AssemblyInfo.cs.
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
	public class XamTextEditor : TextBox
	{
	}
}
