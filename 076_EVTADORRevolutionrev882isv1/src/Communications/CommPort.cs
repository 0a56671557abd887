/*
 * Models the serial communication-port settings of a parent indicator. CommPortCollection holds
 * four CommPort children in a Hashtable keyed by the suffixes "#1" to "#4". It passes load,
 * upload, send, dirty tracking, default reload and printing on to each port. Each CommPort keeps
 * its settings in the inherited Parameters dictionary, keyed by command names such as EDP.BAUD,
 * and the command suffix tells the ports apart. Sends stop at the first parameter or port that
 * fails, and configuration text is the joined config data of each parameter. Ports are visited in
 * Hashtable order, which is not their insertion order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;
using EVTADOR.Revolution.Library;



namespace EVTADOR.Revolution.rev882is.v2.Communications
{
    /// <summary>
    /// A CommPort object.
    /// </summary>
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
        #region member variables

        /// <summary>
        /// XPath of the CommPort dataset in the configuration document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

        /// <summary>
        /// These command names are the keys into Parameters; printing, sending and GetConfigData
        /// all look settings up by them.
        /// </summary>
        public const string BAUD_RATE_COMMAND   = "EDP.BAUD";
        /// <summary>
        /// Treated as global rather than per port: GetConfigData skips it, and this class neither
        /// prints nor sends it.
        /// </summary>
        public const string PORT3_BAUD_RATE_COMMAND   = "EDP.PORT3BAUD";
        public const string DATA_BITS_COMMAND   = "EDP.BITS";
        public const string ECHO_COMMAND        = "EDP.ECHO";
        public const string EOL_DELAY_COMMAND   = "EDP.EOLDLY";
        public const string STOP_BITS_COMMAND   = "EDP.STOPBITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string TRIGGER_COMMAND     = "EDP.TRIGGER";
        /// <summary>
        /// Global like PORT3_BAUD_RATE_COMMAND, so GetConfigData skips it and it is never printed
        /// or sent per port.
        /// </summary>
        public const string NOTPORT2_TRIGGER_COMMAND     = "EDP.PORTS34TRIGGER";
        public const string TYPE_COMMAND        = "EDP.TYPE";
        public const string PRINT_MESSAGE_COMMAND = "EDP.PRNMSG";
        public const string RESPONSE_COMMAND = "EDP.RESPONSE";
        public const string SFMT_COMMAND = "EDP.SFMT";
        #endregion

        #region properties

        #endregion

        #region class methods

        /// <summary>
        /// Constructs an instance of the CommPort class as a copy of another one.
        /// </summary>
        /// <param name="xmlDoc">Parent XML document for this element</param>
        /// <param name="indicator">The parent Indicator object</param>
        /// <param name="commandSuffix">Suffix to append to each command string</param>
        /// <param name="commPort">The CommPort to copy</param>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) : base (xmlDoc, "//Revolution/Indicator/Dataset[@type='CommPort']", commPort, indicator, commandSuffix)
        {
        }

        /// <summary>
        /// Constructs an instance of the CommPort class.
        /// </summary>
        /// <param name="xmlDoc">Parent XML document for this element</param>
        /// <param name="indicator">The parent Indicator object</param>
        /// <param name="commandSuffix">Suffix to append to each command string</param>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, "//Revolution/Indicator/Dataset[@type='CommPort']", indicator, 20, commandSuffix)
        {
        }

        #endregion


        #region IChildPrint Members
        /// <summary>
        /// Builds one text block per port. The header includes the suffix, so port "#2" gets
        /// SectionToken + "Comm (Port#2)". Then comes one "Label: value" line per setting, and each
        /// value is formatted by string.Format through its ToString.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string result = null;
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Comm (Port" + this.CommandSuffix + ")" + Environment.NewLine);

            sb.Append(string.Format("Type: {0}{1}", this.Parameters[TYPE_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Baud Rate: {0}{1}", this.Parameters[BAUD_RATE_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Data Bits: {0}{1}", this.Parameters[DATA_BITS_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Stop Bits: {0}{1}", this.Parameters[STOP_BITS_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Termination: {0}{1}", this.Parameters[TERMINATION_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Echo: {0}{1}", this.Parameters[ECHO_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Response: {0}{1}", this.Parameters[RESPONSE_COMMAND], Environment.NewLine));
            sb.Append(string.Format("End of Line Delay: {0}{1}", this.Parameters[EOL_DELAY_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Trigger: {0}{1}", this.Parameters[TRIGGER_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Print Message: {0}{1}", this.Parameters[PRINT_MESSAGE_COMMAND], Environment.NewLine));
            sb.Append(string.Format("Stream Format: {0}{1}", this.Parameters[SFMT_COMMAND], Environment.NewLine));
            // The extra blank line keeps this port's block apart from whatever the caller appends
            // next.
            sb.Append(Environment.NewLine); // this just sets up an airbag between us and whoevers going to print

            // Set and return the print data
            result = sb.ToString();
            return result;
        }
        #endregion


        /// <summary>
        /// Sends eleven per-port parameters in a fixed order, with baud rate first. The first
        /// parameter that reports failure makes this return false, and the parameters after it are
        /// not sent. The two global commands are not part of this list.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            if (!Parameters[BAUD_RATE_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[DATA_BITS_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[ECHO_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[EOL_DELAY_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[STOP_BITS_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[TERMINATION_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[TRIGGER_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[TYPE_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[PRINT_MESSAGE_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[RESPONSE_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            if (!Parameters[SFMT_COMMAND].SendToIndicator(indicatorComm, callbackFunc)) return false;
            return true;
        }

        /// <summary>
        /// Joins the config data of every parameter except the two global ones, then appends any
        /// children's data after it.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(INITIAL_CONFIG_DATA_LEN);

            foreach (var kvp in this.Parameters)
            {
                // Skip things we know are global
                if (kvp.Key == PORT3_BAUD_RATE_COMMAND || kvp.Key == NOTPORT2_TRIGGER_COMMAND)
                    continue;

                // Only writes to the trace listeners; it has no effect on the returned text.
                Trace.WriteLine(string.Format("{0} | {1}", kvp.Key, kvp.Value));
                sb.Append(kvp.Value.GetConfigData());
            }

            // Add the children's data
            if (Children != null)
            {
                foreach (IndicatorChildBase child in Children)
                {
                    sb.Append(child.GetConfigData());
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// A collection of CommPort objects.
    /// </summary>
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region member variables
        /// <summary>
        /// Each suffix is both the Hashtable key and the command suffix given to that port, so
        /// GetCommPort("#1") returns the port built with "#1".
        /// </summary>
        public const string COMM_1_PORT_SUFFIX = "#1";
        public const string COMM_2_PORT_SUFFIX = "#2";
        public const string COMM_3_PORT_SUFFIX = "#3";
        public const string COMM_4_PORT_SUFFIX = "#4";
        /// <summary>
        /// Passed to the base constructor; CreateChildren adds exactly this many ports.
        /// </summary>
        public const int MAX_COMM_PORTS = 4;
        /// <summary>
        /// Maps suffix strings to CommPort instances. Enumerating Values gives the ports in
        /// Hashtable order, not #1 to #4.
        /// </summary>
        private Hashtable m_commPorts;
        #endregion

        #region class methods
        /// <summary>
        /// Constructs an instance of the CommPortCollection class
        /// </summary>
        /// <param name="xmlDoc">Parent XML doc for this element</param>
        /// <param name="indicator">The parent Indicator object</param>
        public CommPortCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, string.Empty, indicator, MAX_COMM_PORTS)
        {
            // Must run in the constructor, because every other member dereferences m_commPorts.
            CreateChildren(xmlDoc, indicator);
        }
        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Prints a collection header followed by each non-null port's block, in Hashtable order.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string result = null;

            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Comm Port Configuration" + "\r\n");

            foreach (CommPort commPort in m_commPorts.Values)
            {
                if (commPort != null)
                {
                    sb.Append(((IChildPrint)commPort).GetPrintData(pc));
                }
            }
            // Set and return the print data
            result = sb.ToString();
            return result;
        }
        #endregion


        /// <summary>
        /// Gets an enumerator for this collection
        /// </summary>
        /// <returns>The enumerator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields CommPort values rather than key/value entries, so callers can cast each item
            // straight to CommPort.
            return m_commPorts.Values.GetEnumerator();
        }

        public void ReloadDefaults()
        {
            // Each value is cast to CommPort and then to IReloadDefaults, so every port restores
            // its own defaults.
            foreach (var port in m_commPorts.Values) ((IReloadDefaults)(CommPort)port).ReloadDefaults();
        }

        /// <summary>
        /// Returns CommPort with the given suffix. Possible suffixes are #1, #2, #3 and #4
        /// </summary>
        /// <param name="commandSuffix">suffix of the requested port</param>
        /// <returns>Configured CommPort</returns>
        public CommPort GetCommPort(string commandSuffix)
        {
            // The lookup is an exact, case-sensitive string match. "#5" or "1" returns null, and a
            // null key makes Hashtable.Contains throw ArgumentNullException.
            return m_commPorts.Contains(commandSuffix) ? (m_commPorts[commandSuffix] as CommPort) : null;
        }

        protected internal override string GetConfigData()
        {
            // MaxDataLength is only the starting capacity; the builder grows if the joined port
            // data is longer.
            StringBuilder sb = new StringBuilder(MaxDataLength);
            foreach (CommPort commPort in m_commPorts.Values)
            {
                sb.Append(commPort.GetConfigData());
            }
            return sb.ToString();
        }

        /// <summary>
        /// With ignoreUploadErrors false, the first port that fails to upload returns false and the
        /// later ports are skipped. With it true, every port is read with the flag passed on, and
        /// the result is always true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                if (!ignoreUploadErrors) 
                { 
                    if (!commPort.GetFromIndicator(indicatorComm)) return false;
                } else commPort.GetFromIndicator(indicatorComm, ignoreUploadErrors);
            }
            return true;
        }

        /// <summary>
        /// Every port receives the same dictionary.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach(CommPort commPort in m_commPorts.Values)
                    commPort.Load(dicConfig);
        }

        /// <summary>
        /// Clears each port's dirty state. IsDirty for the collection is computed from the ports,
        /// so this is what makes it report false afterwards.
        /// </summary>
        protected override void MarkAsNotDirtyImpl()
        {
            foreach (CommPort commPort in m_commPorts.Values)
                commPort.MarkAsNotDirty();
        }

        /// <summary>
        /// Sends the ports one after another. The first port that returns false ends the loop, and
        /// the ports after it are not sent.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                if (!commPort.SendToIndicator(indicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }

        #region private methods

        /// <summary>
        /// Populates the CommPort child collection
        /// </summary>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // A fresh Hashtable replaces any earlier one, so calling this again would discard the
            // existing ports and their settings.
            m_commPorts = new Hashtable();
            m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX));
            m_commPorts.Add(COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX));
            m_commPorts.Add(COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX));
            m_commPorts.Add(COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX));
        }

        public override bool IsDirty
        {
            get
            {
                // ORs the dirty flags of all ports. For example, clean, clean, dirty, clean gives
                // true. Once current is true, || skips reading IsDirty on the remaining ports.
                return m_commPorts.Values.Cast<CommPort>().Aggregate(false, (bool current, CommPort port) => current || port.IsDirty);
            }
        }
        #endregion
    }
}
