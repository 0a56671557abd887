/*
 * Holds the indicator's two serial ports in a Hashtable keyed by port suffix and fans each
 * configuration operation out to them: building config text, loading, clearing dirty state,
 * uploading, downloading, printing and reloading defaults. A single instance is shared through the
 * static Create method, which constructs it on the first call and returns the cached object
 * afterwards. Dispose drops that cached reference, so a later Create builds a fresh one. Because
 * Hashtable does not guarantee enumeration order, the loops here may visit port #2 before port #1.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev482ag.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev482ag.Communications
{
	public class CommPortCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable, IReloadDefaults
	{
		#region --------     Constants and Enumerations     --------
		public const string COMM_1_PORT_SUFFIX = "#1";
		public const string COMM_2_PORT_SUFFIX = "#2";
		public const int MAX_COMM_PORTS = 2;
		#endregion

		#region -------- Member Variables ------------
		/// <summary>
		/// Maps COMM_1_PORT_SUFFIX and COMM_2_PORT_SUFFIX to their CommPort; it is filled once in
		/// CreateChildren and not changed afterwards in this class.
		/// </summary>
		Hashtable m_commPorts;
		static CommPortCollection m_singletonInstance = null;		// Singleton
		#endregion

		#region Constructors
		/// <summary>
		/// Protected so that callers go through Create; the children are built here, after the base
		/// constructor has run.
		/// </summary>
		protected CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, MAX_COMM_PORTS)
		{
			CreateChildren(xmlDoc, indicator);
		}
		#endregion

		#region Overrides of IndicatorChildBase
		/// <summary>
		/// Gets the data to be written to the config file in the indicator
		/// </summary>
		/// <returns>String of config data</returns>
		protected internal override String GetConfigData()
		{
			// Concatenates each port's config text in enumeration order, with no separator added
			// between ports.
			StringBuilder dataString = new StringBuilder(MaxDataLength);
            foreach (CommPort commPort in m_commPorts.Values)
            {
                dataString.Append(commPort.GetConfigData());
            }
            return dataString.ToString();		
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                // In strict mode the first port that fails to upload aborts the loop and returns
                // false, leaving any later ports unread.
                if (!ignoreUploadErrors)
                {
                    if (!commPort.GetFromIndicator(IndicatorComm))
                    {
                        return false;
                    }
                }
                else
                {
                    // We ignore everything
                    commPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }
            // In strict mode this is reached only when every port succeeded; in ignore mode it is
            // always reached, because the per-port results are discarded.
            return true;
		}

		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach (CommPort commPort in m_commPorts.Values)
			{
				commPort.Load(dicConfig);
			}
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach (CommPort commPort in m_commPorts.Values)
			{
				commPort.MarkAsNotDirty();
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			foreach (CommPort commPort in m_commPorts.Values)
			{
				// Stops at the first failed download, so ports not yet visited are not sent.
				if (!commPort.SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Private methods
		private void CreateChildren(System.Xml.XmlDocument xmlDoc, Indicator indicator)
		{
			m_commPorts = new Hashtable();
			m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, CommPortCollection.COMM_1_PORT_SUFFIX));
			m_commPorts.Add(COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, CommPortCollection.COMM_2_PORT_SUFFIX));
		}
		#endregion

		#region Public methods
		#region  IChildPrint members
		String IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder builder = new StringBuilder(MaxPrintLength);

			builder.Append(pc.SectionToken + "Comm Port Configuration\r\n");

			foreach (CommPort commPort in m_commPorts.Values)
			{
				builder.Append(((IChildPrint)commPort).GetPrintData(pc));
			}
			return builder.ToString();
		}
		#endregion

		/// <summary>
		/// The arguments are used only on the first call; later calls return the cached instance
		/// even when given a different document or indicator.
		/// </summary>
		public static CommPortCollection Create(System.Xml.XmlDocument xmlDoc, Indicator indicator)
		{
			if(m_singletonInstance == null)
			{
				m_singletonInstance = new CommPortCollection (xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
	
		public void Dispose()
		{
			// Only clears the static reference; the ports are left untouched, and existing holders
			// of this instance can keep using it.
			m_singletonInstance = null;
		}

		public CommPort GetCommPort(String commandSuffix)
		{
			// Any suffix other than #1 or #2 returns null rather than throwing.
			if (m_commPorts.Contains(commandSuffix))
			{
				return m_commPorts[commandSuffix] as CommPort;
			}
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			// Yields CommPort objects, not key/value pairs.
			return m_commPorts.Values.GetEnumerator();
		}
        #endregion

        #region properties
        public override bool IsDirty
        {
            get
            {
                bool commPortsDirty = false;
                foreach (CommPort commPort in m_commPorts.Values)
                {
                    // Once a dirty port is found, the || short-circuits, so later ports' IsDirty
                    // getters are not called, although the loop still runs to the end.
                    commPortsDirty = commPortsDirty || commPort.IsDirty;
                }
                return commPortsDirty;
            }
        }
        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            // Delegates to each port's own default reload; the collection keeps no defaults of its
            // own.
            foreach (CommPort commPort in m_commPorts.Values)
            {
                ((IReloadDefaults)commPort).ReloadDefaults();
            }
        }

        #endregion
    }
}
