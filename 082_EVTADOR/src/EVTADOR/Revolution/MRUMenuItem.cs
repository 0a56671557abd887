/*
 * A menu item that shows a caption and also keeps the path saved with it, so a click can report
 * which MRU entry was chosen.
 */
using log4net;
using System.Reflection;
using System.Windows.Forms;

namespace EVTADOR.Revolution
{
    public class MRUMenuItem : MenuItem
    {
		private string m_FilePath;

		//used for trace logging
		private static readonly ILog m_logger = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		/// <summary>
		/// MRUList passes the numbered caption here as FileName and the matching MRUTAG setting as
		/// FilePath.
		/// </summary>
		public MRUMenuItem(string FileName, string FilePath) : base(FileName)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				m_FilePath = FilePath;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		public string FilePath
		{
			get { return m_FilePath; }
		}
    }
}
