/*
 * A list view row that also carries an IndicatorType, so a selected row can be traced back to the
 * indicator model it shows.
 */
using System.Windows.Forms;

namespace EVTADOR.Revolution {
	public class IndicatorListViewItem : ListViewItem {

		#region Constructors

		public IndicatorListViewItem() {
		}

		public IndicatorListViewItem(string text)
			:base (text){
		}
		#endregion

		#region Properties

		private IndicatorType _IndicatorMetaType;
		public IndicatorType IndicatorMetaType {
			get { return _IndicatorMetaType; }
			set { _IndicatorMetaType = value; }
		}
		#endregion

	}
}
