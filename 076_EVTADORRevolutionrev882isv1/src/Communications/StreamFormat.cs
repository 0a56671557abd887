using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;
using EVTADOR.Revolution.Library;



namespace EVTADOR.Revolution.rev882is.v2.Communications
{
    /// <summary>
    /// A StreamFormat object.
    /// </summary>
    [Serializable]
    public class StreamFormat : IndicatorChildBase, IChildPrint
    {
        #region member variables


        /// <summary>
        /// The constructors repeat this XPath as a literal. It names the server SFMT command for
        /// both the client and the server instance.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']/EDPCommand[@name='ETH.SERVER.SFMT']";
        
        public const string ETH_CLIENT_COMMAND = "ETH.CLIENT.SFMT";
        public const string ETH_SERVER_COMMAND = "ETH.SERVER.SFMT";

        #endregion

        #region properties

        #endregion

        #region class methods

        /// <summary>
        /// Constructs an instance of the StreamFormat class as a copy of another one.
        /// </summary>
        /// <param name="xmlDoc">Parent XML document for this element</param>
        /// <param name="indicator">The parent Indicator object</param>
        /// <param name="commandSuffix">Suffix to append to each command string</param>
        /// <param name="StreamFormat">The StreamFormat to copy</param>
        public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, StreamFormat StreamFormat)
            : base(xmlDoc, "//Revolution/Indicator/Dataset[@type='Ethernet']/EDPCommand[@name='ETH.SERVER.SFMT']", StreamFormat, indicator, commandSuffix)
        {
        }

        /// <summary>
        /// Constructs an instance of the StreamFormat class.
        /// </summary>
        /// <param name="xmlDoc">Parent XML document for this element</param>
        /// <param name="indicator">The parent Indicator object</param>
        /// <param name="commandSuffix">Suffix to append to each command string</param>
        public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, "//Revolution/Indicator/Dataset[@type='Ethernet']/EDPCommand[@name='ETH.SERVER.SFMT']", indicator, 20, commandSuffix)
        {
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// The suffix chooses the section: "SFMT1" prints the client stream format, "SFMT2" prints the
        /// server one, and any other suffix prints only a "Comm Port" header with no format line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string strRetVal = null;
            StringBuilder sb = new StringBuilder(MaxPrintLength);


            if (this.CommandSuffix == "SFMT1")
            {
                sb.Append(string.Format("{0}{1}{2}\r\n", pc.SectionToken, "Ethernet Client", this.CommandSuffix));
                sb.Append("Stream Format: " + this.Indicator.EthernetTCP[ETH_CLIENT_COMMAND].ToString() + "\r\n");
            }
            else if (this.CommandSuffix == "SFMT2")
            {
                sb.Append(string.Format("{0}{1}{2}\r\n", pc.SectionToken, "Ethernet Server", this.CommandSuffix));
                sb.Append("Stream Format: " + this.Indicator.EthernetTCP[ETH_SERVER_COMMAND].ToString() + "\r\n");
            }
            else
                sb.Append(string.Format("{0}{1} {2}\r\n", pc.SectionToken, "Comm Port", this.CommandSuffix));
            // The blank line separates this block from the next printed section.
            sb.Append("\r\n");

            // Set and return the print data
            strRetVal = sb.ToString();
            return strRetVal;
        }
        #endregion

    }

    /// <summary>
    /// A collection of StreamFormat objects.
    /// </summary>
    public class StreamFormatCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region class methods
        /// <summary>
        /// Constructs an instance of the StreamFormatCollection class
        /// </summary>
        /// <param name="xmlDoc">Parent XML doc for this element</param>
        /// <param name="indicator">The parent Indicator object</param>
        public StreamFormatCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }
        #endregion

        #region member variables

        /// <summary>
        /// Keys are "SFMT1" and "SFMT2", the same strings given to each instance as its command
        /// suffix. Hashtable order is undefined, so the two are visited in no fixed order.
        /// </summary>
        private Hashtable m_streamFormats; // just the ethernet streamformats SFMT1 and SFMT2

        #endregion

        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            foreach (StreamFormat sFrmt in m_streamFormats.Values)
            {
                sb.Append(sFrmt.GetConfigData());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Works like the comm port collection: strict mode returns false on the first failure and
        /// skips the rest, while ignore mode reads both formats and always returns true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (StreamFormat sFrmt in m_streamFormats.Values)
            {
                if (!ignoreUploadErrors)
                {
                        if (!sFrmt.GetFromIndicator(IndicatorComm)) return false;
                }
                else
                    sFrmt.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
            }
            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (StreamFormat sFrmt in m_streamFormats.Values)
            {
                sFrmt.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (StreamFormat sFrmt in m_streamFormats.Values)
            {
                sFrmt.MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Stops at the first format that fails to send, so the other format may not be sent.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (StreamFormat sFrmt in m_streamFormats.Values)
            {
                if (!sFrmt.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_streamFormats = new Hashtable();
            // These suffixes are also the keys for GetStreamFormat. Adding a duplicate key makes
            // Hashtable.Add throw.
            m_streamFormats.Add("SFMT1", new StreamFormat(xmlDoc, indicator, "SFMT1"));
            m_streamFormats.Add("SFMT2", new StreamFormat(xmlDoc, indicator, "SFMT2"));
        }
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string strRetVal = null;
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Stream Format Configuration" + "\r\n");
            foreach (StreamFormat sf in m_streamFormats.Values)
            {
                if (sf != null)
                {
                    sb.Append(((IChildPrint)sf).GetPrintData(pc));
                }
            }
            // Set and return the print data
            strRetVal = sb.ToString();
            return strRetVal;
        }
        /// <summary>
        /// Returns StreamFormat with the given suffix. Possible suffixes are SFMT1 and SFMT2
        /// </summary>
        /// <param name="commandSuffix">suffix of the requested stream format</param>
        /// <returns>Configured StreamFormat</returns>
        public StreamFormat GetStreamFormat(string commandSuffix)
        {
            // A suffix that is not in the table returns null. A null suffix makes
            // Hashtable.Contains throw ArgumentNullException.
            return m_streamFormats.Contains(commandSuffix) ? (m_streamFormats[commandSuffix] as StreamFormat) : null;
        }


        /// <summary>
        /// Gets an enumerator for this collection
        /// </summary>
        /// <returns>The enumerator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_streamFormats.Values.GetEnumerator();
        }

        public void ReloadDefaults()
        {
            // Each stored value is cast to StreamFormat and then to IReloadDefaults before its
            // defaults are reloaded.
            foreach (var fmt in m_streamFormats.Values) ((IReloadDefaults)(StreamFormat)fmt).ReloadDefaults();
        }

        /// <summary>
        /// Returns true if either format is dirty. After the first dirty one, || skips reading
        /// IsDirty on the rest.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool result = false;
                foreach (StreamFormat format in m_streamFormats.Values)
                {
                    result = result || format.IsDirty;
                }
                return result;
            }
        }
    }
}
