// From 021_EVTADORRevolutionrevcounterpart/src/Communications/CommPortCollection.cs, namespace renamed; it holds the 820's ports (#1 to #4, and #7 and #8 of the dual serial card that the 820 code names) and is created once, as the 820 Indicator creates its sections.
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;

using EVTADOR.Revolution.rev820.v314.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev820.v314.Communications
{
    /// <summary>
    /// Holds the ports keyed by "#1" to "#4", "#7" and "#8" and fans every load, save, upload,
    /// download, dirty check and default reload out to them.
    /// </summary>
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults, IDisposable
    {
        //================================================================================

        private Hashtable m_commPorts;

        private static CommPortCollection m_singletonInstance;

        //================================================================================

        public const int MAX_COMM_PORTS = 6;


        // COMM 1
        // ------
        public const string COMM_1_PORT_SUFFIX = "#1";

        // COMM 2
        // ------
        public const string COMM_2_PORT_SUFFIX = "#2";

        // COMM 3
        // ------
        public const string COMM_3_PORT_SUFFIX = "#3";

        public const string COMM_4_PORT_SUFFIX = "#4";

        public const string COMM_7_PORT_SUFFIX = "#7";

        public const string COMM_8_PORT_SUFFIX = "#8";

        //================================================================================

        public CommPortCollection(System.Xml.XmlDocument xmlDoc, Indicator indicator) 
            : base(xmlDoc, "", indicator, 4)
        {
            // The hashtable is filled here and never changed afterwards, so every other member may
            // assume all the ports exist.
            CreateChildren(xmlDoc, indicator);
        }

        protected override void LoadImpl(ListDictionary dicConfig)
        {
            // Hashtable iteration order is not guaranteed, so ports may be loaded, sent, uploaded
            // and printed in any order, not necessarily #1, #2, #3.
            foreach (CommPort arg in m_commPorts.Values)
            {
                arg.Load(dicConfig);
            }
        }

        /// <summary>
        /// The config text is the ports' data joined with no separator, in hashtable order.
        /// </summary>
        protected internal override string GetConfigData()
        {

            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxDataLength);

            foreach (CommPort arg in m_commPorts.Values)
            {
                sb.Append(arg.GetConfigData());
            }

            return sb.ToString();
        }

        /// <summary>
        /// With ignoreUploadErrors false the first failing port ends the upload and returns false,
        /// leaving later ports unread; with it true every port is tried and the method always
        /// returns true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort currPort in m_commPorts.Values)
            {
                if (!ignoreUploadErrors)
                {
                    if (!currPort.GetFromIndicator(IndicatorComm))
                    {
                        return false;
                    }
                }
                else
                {
                    // ignore upload errors but will still attempt to pull the value from the indicator..
                    currPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }
            return true;
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // The first port that fails stops the download and returns false; ports already sent
            // keep their new settings.
            foreach (object o in m_commPorts.Values)
            {
                if (!( (CommPort)o ).SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (object o in m_commPorts.Values)
            {
                ((CommPort)o).MarkAsNotDirty();
            }
        }
                

        private void CreateChildren(System.Xml.XmlDocument xmlDoc, Indicator indicator)
        {
            m_commPorts = new Hashtable();

            m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX));
            m_commPorts.Add(COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX));
            m_commPorts.Add(COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX));
            m_commPorts.Add(COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX));
            m_commPorts.Add(COMM_7_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_7_PORT_SUFFIX));
            m_commPorts.Add(COMM_8_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_8_PORT_SUFFIX));
        }

        /// <summary>
        /// Only the first call builds the collection; later calls return it until Dispose clears it.
        /// </summary>
        public static CommPortCollection Create(System.Xml.XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new CommPortCollection(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            sb.Append(pc.SectionToken + "Comm Port Configuration\r\n");

            foreach (CommPort o in m_commPorts.Values)
            {
                sb.Append( ((IChildPrint)o).GetPrintData(pc) );
            }

            return sb.ToString();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Yields the CommPort objects themselves, not the suffix keys.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_commPorts.Values.GetEnumerator();
        }
        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach (CommPort arg in m_commPorts.Values)
            {
                ((IReloadDefaults)arg).ReloadDefaults();
            }
        }

        #endregion

        public CommPort GetCommPort(string commandSuffix)
        {
            // An unknown suffix, including one in a different case than "#1".."#8", gives null
            // rather than an exception, so callers must check the result.
            if (m_commPorts.Contains(commandSuffix))
            {
                return m_commPorts[commandSuffix] as CommPort;
            }
            else
            {
                return null;
            }
        }

        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;

                foreach (CommPort arg in m_commPorts.Values)
                {
                    // Once isDirty is true the short-circuit skips the remaining ports' IsDirty
                    // getters, so the result is true if any single port has changes.
                    isDirty = isDirty || arg.IsDirty;
                }
                return isDirty;
            }
        }
    }
}
