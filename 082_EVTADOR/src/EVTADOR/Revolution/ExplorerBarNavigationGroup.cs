/*
 * An explorer-bar group that also implements INavigationGroup. It adds an Icon image and an
 * integer ID kept in plain fields, and re-exposes Text over the base group's Text. OnDispose only
 * wraps the base disposal in entry and exit log lines.
 */
using System.Drawing;
using System.Reflection;
using Infragistics.Win.UltraWinExplorerBar;
using log4net;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution
{
    public class ExplorerBarNavigationGroup : UltraExplorerBarGroup, INavigationGroup
    {
        static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Image m_icon;

        private int m_id;

        public ExplorerBarNavigationGroup() : base()
        {
        }

        protected override void OnDispose()
        {
            if (m_logger.IsInfoEnabled)
            {
                m_logger.Info("Entering OnDispose");
            }

            try
            {
                base.OnDispose();
            }
            finally
            {
                if (m_logger.IsInfoEnabled)
                {
                    m_logger.Info("Exiting OnDispose");
                }
            }
        }

        public Image Icon
        {
            get
            {
                return m_icon;
            }

            set
            {
                m_icon = value;
            }
        }

        /// <summary>
        /// Declared with new, but reads and writes base.Text, so the value is the same whether it
        /// is reached through this class or through the base group.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        public int ID
        {
            get
            {
                return m_id;
            }

            set
            {
                m_id = value;
            }
        }
    }
}
