/*
 * Groups the indicator's communication ports and fans each operation out to them. Construction
 * builds ports #1, #2 and #4 into a Hashtable keyed by suffix. Loading, uploading, sending, dirty
 * tracking, default reload, config data and printing then loop over those ports. Config text is
 * only the concatenation of the ports' text, and print text adds one heading before it. Iteration
 * uses Hashtable.Values, whose order is not guaranteed to match the order the ports were added.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revtracerav2.v1.Base;

#endregion

namespace EVTADOR.Revolution.revtracerav2.v1.Communications
{
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region Data Members

        /// <summary>
        /// These suffixes serve both as Hashtable keys and as the values CommPort tests to pick its
        /// parameter family; no #3 port is created.
        /// </summary>
        public const string COMM_1_PORT_SUFFIX = "#1";
        public const string COMM_2_PORT_SUFFIX = "#2";
        public const string COMM_4_PORT_SUFFIX = "#4";
        /// <summary>
        /// Matches the three ports CreateChildren adds.
        /// </summary>
        public const int MAX_COMM_PORTS = 3;

        /// <summary>
        /// Maps suffix string to CommPort; it is filled once, from the constructor.
        /// </summary>
        private Hashtable m_commPorts;                

        #endregion

        #region Constructors

        /// <summary>
        /// The base receives an empty XPath and the value 4; the ports are created after the base
        /// constructor has run.
        /// </summary>
        public CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #endregion

        #region IChildData

        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (CommPort commPort in m_commPorts.Values)
            {
                    sb.Append(commPort.GetConfigData());
            }

            return sb.ToString();
        }

        #endregion

        #region Indicator Comm

        /// <summary>
        /// When errors matter, the first port that fails to upload stops the loop and returns
        /// false, leaving later ports unread; when ignoring errors, every port is called with the
        /// flag, its result is discarded, and the method returns true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort commPort in this.m_commPorts.Values)
            {
                if (false == ignoreUploadErrors)
                {
                    if (!commPort.GetFromIndicator(IndicatorComm))
                        return false;
                }
                else
                    commPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
            }
            return true;
        }

        /// <summary>
        /// Stops at the first port whose send returns false, so the ports after it in Hashtable
        /// order are not sent; it returns true only when every port succeeds.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (CommPort commPort in this.m_commPorts.Values)
            {
                if (false == commPort.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }

        #endregion

        #region Member Functions

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (CommPort commPort in m_commPorts.Values)
                commPort.Load(dicConfig);
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (CommPort commPort in m_commPorts.Values)
                commPort.MarkAsNotDirty();
        }

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_commPorts = new Hashtable();

            m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX));
            m_commPorts.Add(COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX));
            m_commPorts.Add(COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX));
        }

        #endregion

        #region IChildPrint

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Comm Port Configuration\r\n");

            foreach (CommPort commPort in m_commPorts.Values)
            {
                sb.Append(((IChildPrint)commPort).GetPrintData(pc));
            }

            return sb.ToString();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null for a suffix that was never added, e.g. '#3'.
        /// </summary>
        public CommPort GetCommPort(string commandSuffix)
        {
            if (m_commPorts.Contains(commandSuffix))
            {
                return m_commPorts[commandSuffix] as CommPort;
            }

            return null;
        }

        #endregion

        #region IEnumerable implementation

        public IEnumerator GetEnumerator()
        {
            return m_commPorts.Values.GetEnumerator();
        }

        #endregion

        #region IChildBase Members

        public override bool IsDirty
        {
            get
            {
                bool retVal = false;

                foreach (CommPort commPort in m_commPorts.Values)
                {
                    // Short-circuit OR: once one port reports dirty, the IsDirty of the remaining
                    // ports is not read.
                    retVal = retVal || commPort.IsDirty;
                }

                return retVal;
            }
        }

        #endregion
        #region IReloadDefaults Members

        /// <summary>
        /// Each port is cast to IReloadDefaults and reloads its own defaults.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (CommPort commPort in m_commPorts.Values)
                ((IReloadDefaults)commPort).ReloadDefaults();
        }

        #endregion
    }
}
