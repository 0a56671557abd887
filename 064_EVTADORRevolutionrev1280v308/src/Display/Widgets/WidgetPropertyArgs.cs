/*
 * Carries the property-grid item that changed; it is set in the constructor and read-only
 * afterwards.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets {
	using System.Windows.Forms;
	using System.Xml.Serialization;

	public class WidgetPropertyArgs
	{
		public WidgetPropertyArgs(System.Windows.Forms.GridItem changedItem)
		{
			this.ChangedItem = changedItem;
		}

		public GridItem ChangedItem { get; }
	}
}
