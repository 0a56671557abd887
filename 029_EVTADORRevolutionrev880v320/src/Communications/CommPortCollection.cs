/*
 * Groups the indicator's four serial comm ports, keyed by the suffixes #1, #2, #5 and #6, and
 * passes every base-class operation on to each CommPort in turn. The constructor builds all four
 * ports from the same XML document and indicator. After that, building config, uploading, loading,
 * sending, clearing the dirty flag, reloading defaults and printing each loop over the dictionary
 * values. Upload and send stop at the first port that reports failure unless upload errors are
 * ignored, and the collection counts as dirty when any port is.
 */
using System.Collections;
using System.Collections.Generic;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;
using System.Xml;
using System.Text;
using System;

namespace EVTADOR.Revolution.rev880.v302.Communications
{
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable<CommPort>, IReloadDefaults
    {
        #region Constants

        public const string COMM_1_PORT_SUFFIX = "#1";
        public const string COMM_2_PORT_SUFFIX = "#2";
        public const string COMM_5_PORT_SUFFIX = "#5";
        public const string COMM_6_PORT_SUFFIX = "#6";

        /// <summary>
        /// Passed to the base constructor here and reused by StreamFormatCollection; it equals the
        /// number of ports CreateChildren adds.
        /// </summary>
        public const int MAX_COMM_PORTS = 4;

        #endregion

        #region Member Variables

        /// <summary>
        /// Keyed by the COMM_*_PORT_SUFFIX constants and filled once in the constructor, so later
        /// lookups and loops all see the same four ports.
        /// </summary>
        private Dictionary<string, CommPort> m_commPorts;
        private System.Collections.Hashtable m_streamFormats;

        #endregion

        #region Constructors
        public CommPortCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, String.Empty, indicator, MAX_COMM_PORTS)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #endregion

        #region Protected/Internal Methods

        protected internal override string GetConfigData()
        {
            // Each port's config string is appended with no separator, so the result is the four
            // port strings back to back in dictionary enumeration order.
            StringBuilder data = new StringBuilder(MaxDataLength);
            foreach (CommPort commPort in m_commPorts.Values)
            {
                data.Append(commPort.GetConfigData());
            }

            return data.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                // With ignoreUploadErrors set, every port is asked to upload, its result is
                // discarded and the method ends up returning true. Otherwise the first port
                // returning false ends the loop, and the ports after it are not read.
                if (ignoreUploadErrors)
                {
                    commPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                    continue;
                }

                if (!commPort.GetFromIndicator(IndicatorComm))
                {
                    return false;
                }
            }

            return true;
        }

        protected override void LoadImpl(System.Collections.Specialized.ListDictionary dicConfig)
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

        /// <summary>
        /// Ports are sent one after another. If port #2 fails, #1 has already been sent, #5 and #6
        /// are skipped, and false goes back to the caller.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                if (!commPort.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Private Methods

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_commPorts = new Dictionary<string, CommPort>()
            {
                { COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX) },
                { COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX) },
                { COMM_5_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_5_PORT_SUFFIX) },
                { COMM_6_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_6_PORT_SUFFIX) },
            };
        }

        #endregion
        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder data = new StringBuilder(MaxPrintLength);

            data.Append(pc.SectionToken + "Comm Port Configuration\r\n");

            foreach (CommPort commPort in m_commPorts.Values)
            {
                // The cast is needed because CommPort's print text is reached through its explicit
                // IChildPrint implementation.
                data.Append(((IChildPrint)commPort).GetPrintData(pc));
            }

            return data.ToString();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// An unknown suffix such as "#3" gives null rather than an exception, while a null suffix
        /// makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public CommPort GetCommPort(string commandSuffix)
        {
            if (!m_commPorts.ContainsKey(commandSuffix))
            {
                return null;
            }

            return m_commPorts[commandSuffix];
        }
        #endregion

        #region IEnumerable<CommPort> Members

        /// <summary>
        /// Both enumerators walk the same dictionary values. Because this public one is
        /// non-generic, foreach over the collection binds to it and yields object, which the loop
        /// variable's type then casts.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_commPorts.Values.GetEnumerator();
        }

        IEnumerator<CommPort> IEnumerable<CommPort>.GetEnumerator()
        {
            return m_commPorts.Values.GetEnumerator();
        }

        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                ((IReloadDefaults)commPort).ReloadDefaults();
            }
        }

        #endregion

        #region Properties

        public override bool IsDirty
        {
            get
            {
                bool dirty = false;
                
                foreach (CommPort commPort in m_commPorts.Values)
                {
                    // The || short-circuits: once one port is dirty, the remaining ports' IsDirty
                    // getters are not evaluated, and the result stays true.
                    dirty = dirty || commPort.IsDirty;
                }

                return dirty;
            }          
        }

        #endregion
    }
}
