/*
 * Wraps the MRU menu item that was clicked, so MenuItemClicked handlers get both the item and its
 * stored path; MRUList builds one in its click handler, and the internal constructor keeps
 * construction inside this assembly.
 */
using log4net;
using System.Reflection;
using System.Windows.Forms;

namespace EVTADOR.Revolution
{
	public class MRUListMenuItemClickEventArgs
	{
		private MRUMenuItem m_menuItem;

		//used for trace logging
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		internal MRUListMenuItemClickEventArgs(MRUMenuItem ClickedMenu)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				m_menuItem = ClickedMenu;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		public string FilePath
		{
			// Reads through to the wrapped item, so the value is whatever path MRUList stored when
			// it built that entry.
			get { return m_menuItem.FilePath; }
		}

		public MRUMenuItem Menu
		{
			get { return m_menuItem; }
		}
	}
}
