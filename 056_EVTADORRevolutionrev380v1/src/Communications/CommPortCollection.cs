/*
 * Groups the indicator's two communication ports: RS-232 under "#1" and USB under "#4". Both are
 * built once in the constructor and stored in a Hashtable keyed by suffix. Each collection-level
 * operation is passed on to every port in turn: config export, upload, load, send, dirty tracking,
 * printing and default reload. Hashtable does not keep insertion order, so the order in which
 * ports are visited does not follow the order they were added.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Collections.Generic;

using EVTADOR.Revolution.rev380.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev380.v1.Communications
{
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        public const string COMM_1_PORT_SUFFIX = "#1";
        public const string COMM_4_PORT_SUFFIX = "#4";

        /// <summary>
        /// Filled only by CreateChildren during construction; every other member walks its Values
        /// and assumes it has been set.
        /// </summary>
        private Hashtable m_commPorts;
        private Hashtable m_streamFormats;

        public CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }
        
        /// <summary>
        /// Joins each port's config data one after another, with no separator added here.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder configData = new StringBuilder(MaxDataLength);
            foreach (CommPort port in m_commPorts.Values)
            {
                configData.Append(port.GetConfigData());
            }
            return configData.ToString();
        }

        /// <summary>
        /// In strict mode, the first port that fails stops the loop and returns false, so the
        /// remaining ports are not read. With ignoreUploadErrors set, every port is asked and the
        /// method always returns true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort port in m_commPorts.Values)
            {
                if (ignoreUploadErrors == false)
                {
                    if (port.GetFromIndicator(IndicatorComm) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    port.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }
            return true;
        }

        protected override void LoadImpl(Dictionary<string,string> dicConfig)
        {
            foreach (CommPort port in m_commPorts.Values)
            {
                port.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (CommPort port in m_commPorts.Values)
            {
                port.MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Stops at the first port whose send fails, so ports after it are not sent. Returns true
        /// only when every port succeeds.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (CommPort port in m_commPorts.Values)
            {
                if (port.SendToIndicator(IndicatorComm, callbackFunc) == false)
                {
                    return false;
                }
            }
            return true;
        }

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            this.m_commPorts = new Hashtable();
            // The suffixes are also the Hashtable keys, so GetCommPort("#4") returns the USB port.
            this.m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX ));
            this.m_commPorts.Add(COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX ));
        }
    
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder printData = new StringBuilder(MaxPrintLength);

            // One collection header, followed by each port's own section with its header and
            // trailing blank line.
            printData.Append(pc.SectionToken + "Comm Port Configuration\r\n" );
            foreach (CommPort commPort in m_commPorts.Values)
            {
                printData.Append( (commPort as IChildPrint).GetPrintData(pc) );
            }

            return printData.ToString();
        }

        /// <summary>
        /// Returns null for any suffix other than the two registered ones.
        /// </summary>
        public CommPort GetCommPort(string commandSuffix)
        {
            if (m_commPorts.Contains(commandSuffix))
            {
                return m_commPorts[commandSuffix] as CommPort;
            }
            return null;
        }

        /// <summary>
        /// Enumerates the CommPort objects themselves, not key/value entries.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.m_commPorts.Values.GetEnumerator();
        }

        public void ReloadDefaults()
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                ((IReloadDefaults)commPort).ReloadDefaults();
            }
        }

        /// <summary>
        /// True if any port is dirty. The || short-circuits, so once one port reports dirty the
        /// remaining ports are not checked.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool bRet = false;
                foreach (CommPort commPort in m_commPorts.Values)
                {
                    bRet = bRet || commPort.IsDirty;
                }
                return bRet;
            }
        }
    }
}
