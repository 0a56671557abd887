// From 021_EVTADORRevolutionrevcounterpart/src/Communications/CommPortCollection.cs, namespace renamed; the 720's ports (#1 to #4 and the dual comm card's #7 and #8, the ports its CommPort and the 820's scale and download code name), made once through Create as the 720 Indicator makes it.
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;

using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.Communications
{
    /// <summary>
    /// Holds the ports keyed by their suffixes ("#1" ...) and fans every load, save, upload,
    /// download, dirty check and default reload out to them.
    /// </summary>
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults, IDisposable
    {
        //================================================================================

        private Hashtable m_commPorts;

        //================================================================================

        public static readonly string[] PORT_SUFFIXES = { "#1", "#2", "#3", "#4", "#7", "#8" };

        private static CommPortCollection m_singletonInstance;

        //================================================================================

        public CommPortCollection(System.Xml.XmlDocument xmlDoc, Indicator indicator) 
            : base(xmlDoc, "", indicator, 4)
        {
            // The hashtable is filled here and never changed afterwards, so every other member may
            // assume all ports exist.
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

            foreach (string suffix in PORT_SUFFIXES)
            {
                m_commPorts.Add(suffix, new CommPort(xmlDoc, indicator, suffix));
            }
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

        public static CommPortCollection Create(System.Xml.XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new CommPortCollection(xmlDoc, indicator));
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public CommPort GetCommPort(string commandSuffix)
        {
            // An unknown suffix gives null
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
