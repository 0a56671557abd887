using System.Reflection;
using System.Drawing;
using log4net;
using Infragistics.Win.UltraWinExplorerBar;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Navigation item shown in an explorer bar.
	/// </summary>
	public class ExplorerBarNavigationItem : UltraExplorerBarItem, INavigationItem
	{

		/// <summary>
		/// Kept alongside the appearance image so the getter returns exactly what was assigned,
		/// whatever the appearance holds later.
		/// </summary>
		private Image m_icon;
		private int m_id;

		//used for trace logging
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Create a new instance.
		/// </summary>
		public ExplorerBarNavigationItem() :
			base()
		{
		}

		#region Member Functions

		/// <summary>
		/// Overrides the base OnDispose method. Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Logging is wrapped in try/finally so the exit message is written even if base
			// disposal throws.
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering OnDispose");
			try
			{
				base.OnDispose();
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting OnDispose");
			}
		}

		#endregion

		#region INavigationItem Members

		/// <summary>
		/// Specifies the icon to be associated with an INavigationItem
		/// </summary>
		/// <remarks>
		/// Specified as Image here to avoid drawing dependency in the abstract interface
		/// Concrete Icons will be Icon objects.
		/// </remarks>
		public System.Drawing.Image Icon
		{
			get { return m_icon; }
			set
			{
				m_icon = value;
				// Only the large appearance is updated, so the icon shows when the bar uses large
				// images.
				Settings.AppearancesLarge.Appearance.Image = m_icon;
			}
		}

		#endregion

		/// <summary>
		/// Specifies the text associated with the item.
		/// </summary>
		public string Text
		{
			// Redeclared to expose the base text through INavigationItem; reads and writes go
			// straight to the base item.
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// Specifies the ID associated with the item.
		/// </summary>
		/// <remarks>
		/// UltraExplorerBarItem does not have an ID associated with it. In order
		/// to keep track of the current item, we need to assign an ID whenever
		/// the item is created.
		/// </remarks>
		public int ID
		{
			get { return m_id; }
			// Not checked for uniqueness; whoever creates the item must assign distinct IDs.
			set { m_id = value; }
		}
	}
}
