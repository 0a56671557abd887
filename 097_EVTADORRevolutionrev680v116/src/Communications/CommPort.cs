/*
 * Models the serial and USB communication ports of an indicator and moves their settings between
 * an XML configuration, printed reports and the device. Each CommPort takes its parameter set from
 * the CommPort dataset in the XML and then prunes it by suffix: "#4" keeps only USB.* keys, and
 * "#1" to "#3" keep EDP.* keys, with address and duplex kept only on "#3". CommPortCollection
 * creates the four ports once, keyed by suffix in a Hashtable, and passes every load, upload,
 * download, dirty check, print and reload on to them. It visits them in Hashtable enumeration
 * order, which is not necessarily "#1" to "#4".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v116.Base;

namespace EVTADOR.Revolution.rev680.v116.Communications
{
    #region "CommPort"
    /// <summary>
    /// Configures a single indicator to remote, repeater operations.
    /// </summary>
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
        #region Protected Constants
        /// <summary>
        /// These command names are the keys into Parameters. The EDP.* names belong to ports "#1"
        /// to "#3", and the USB.* names belong only to port "#4", as the pruning in
        /// LoadXmlParameters enforces.
        /// </summary>
        public const string TYPE_COMMAND = "EDP.TRIGGER";
        public const string BAUD_RATE_COMMAND = "EDP.BAUD";
        public const string DATA_BITS_COMMAND = "EDP.BITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
        public const string ECHO_COMMAND = "EDP.ECHO";
        public const string RESPONSE_COMMAND = "EDP.RESPONSE";
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
        public const string ADDRESS_COMMAND = "EDP.ADDRESS";
        public const string USB_TYPE_COMMAND = "USB.TRIGGER";
        public const string USB_TERMINATION_COMMAND = "USB.LINETERM";
        public const string USB_ECHO_COMMAND = "USB.ECHO";
        public const string USB_RESPONSE_COMMAND = "USB.RESPONSE";
        public const string USB_EOL_DELAY_COMMAND = "USB.EOLDLY";
        #endregion

        #region Private Constants
        /// <summary>
        /// Selects the CommPort dataset node that the base constructor reads parameters from. All
        /// four ports share it and are told apart only by their command suffix.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        /// <summary>
        /// Duplex and address survive pruning only on port "#3".
        /// </summary>
        public const string DUPLEX_COMMAND = "EDP.DUPLEX";

        #endregion

        #region Constructors
        /// <summary>
        /// Configuration for remote, repeater
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <param name="commandSuffix">Valid Values: "#1", "#2", "#3", "#4"</param>
        /// <param name="commPort"></param>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
            : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
        {
        }

        /// <summary>
        /// The collection uses this constructor for each of its four ports.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
            // this constructor uses command suffix at specific rather than generic level, 
            // in order to share pocket indicator xml with desktop indicator xml
        }
        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Builds one port's block for a printed report: a section header, one "Label: value" line
        /// per kept parameter, then a blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The header depends on the suffix. For example, "#3" gives "RS-485 (Port#3)", with no
            // space before the suffix. "#1" and "#2" both print as RS-232, and any other suffix
            // falls back to "Comm Port " followed by the suffix.
            if (CommandSuffix == "#1")
                sb.Append(pc.SectionToken + "RS-232 (Port" + CommandSuffix + ")\r\n");
            else if (CommandSuffix == "#2")
                sb.Append(pc.SectionToken + "RS-232 (Port" + CommandSuffix + ")\r\n");
            else if (CommandSuffix == "#3")
                sb.Append(pc.SectionToken + "RS-485 (Port" + CommandSuffix + ")\r\n");
            else if (CommandSuffix == "#4")
                sb.Append(pc.SectionToken + "USBCOM (Port" + CommandSuffix + ")\r\n");
            else
                sb.Append(pc.SectionToken + "Comm Port " + CommandSuffix + "\r\n");

            // Port "#4" prints only the USB keys, because LoadXmlParameters removed its EDP keys.
            // The other ports print the EDP keys in a fixed report order.
            if (CommandSuffix == "#4")
            {
                sb.Append(string.Format("Type{0}{1}\r\n", ": ", Parameters[USB_TYPE_COMMAND]));
                sb.Append(string.Format("Termination{0}{1}\r\n", ": ", Parameters[USB_TERMINATION_COMMAND]));
                sb.Append(string.Format("Echo{0}{1}\r\n", ": ", Parameters[USB_ECHO_COMMAND]));
                sb.Append(string.Format("Response{0}{1}\r\n", ": ", Parameters[USB_RESPONSE_COMMAND]));
                sb.Append(string.Format("End of Line Delay{0}{1}\r\n", ": ", Parameters[USB_EOL_DELAY_COMMAND]));
            }
            else
            {
                sb.Append(string.Format("Baud Rate{0}{1}\r\n", ": ", Parameters[BAUD_RATE_COMMAND]));
                sb.Append(string.Format("Data Bits{0}{1}\r\n", ": ", Parameters[DATA_BITS_COMMAND]));
                sb.Append(string.Format("Type{0}{1}\r\n", ": ", Parameters[TYPE_COMMAND]));
                sb.Append(string.Format("Stop Bits{0}{1}\r\n", ": ", Parameters[STOP_BITS_COMMAND]));
                sb.Append(string.Format("Termination{0}{1}\r\n", ": ", Parameters[TERMINATION_COMMAND]));
                sb.Append(string.Format("End of Line Delay{0}{1}\r\n", ": ", Parameters[EOL_DELAY_COMMAND]));
                sb.Append(string.Format("Echo{0}{1}\r\n", ": ", Parameters[ECHO_COMMAND]));
                sb.Append(string.Format("Response{0}{1}\r\n", ": ", Parameters[RESPONSE_COMMAND]));

                // These two lines match the pruning rule that keeps address and duplex only on the
                // RS-485 port.
                if(CommandSuffix == "#3")
                {
                    sb.Append(string.Format("RS-485 Address{0}{1}\r\n", ": ", Parameters[ADDRESS_COMMAND]));
                    sb.Append(string.Format("RS-485 Duplex{0}{1}\r\n", ": ", Parameters[DUPLEX_COMMAND]));
                }
            }

            // The trailing blank line separates this port's block from the next port's block in
            // the collection's report.
            sb.Append("\r\n");
            return sb.ToString();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Strips the leading '#' from the suffix, so "#2" becomes "PORT2".
        /// </summary>
        public string MachineValue
        {
            get { return string.Format("PORT{0}", CommandSuffix.TrimStart('#')); }
        }
        #endregion 

        #region Protected Methods

        /// <summary>
        /// Sends every kept parameter, then any children, and returns false at the first failure.
        /// If the port's trigger type contains "REMOTE", the echo parameter of the matching group
        /// is skipped; otherwise all parameters are sent. Because Any stops at the first false,
        /// parameters after a failed one are not sent.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            try
            {
                // The test is case-insensitive through ToUpper and matches on a substring. For
                // example, a value of "Remote" becomes "REMOTE" and takes this branch. This branch
                // reads TYPE_COMMAND, which exists only on non-USB ports, so the suffix check must
                // come first.
                if(CommandSuffix != "#4" && Parameters[TYPE_COMMAND].Value.ToString().ToUpper().Contains("REMOTE"))
                {
                    if (Parameters.Where(parm => parm.Key != ECHO_COMMAND).Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                        return false;
                }
                else if (CommandSuffix == "#4" && Parameters[USB_TYPE_COMMAND].Value.ToString().ToUpper().Contains("REMOTE"))
                {
                    if (Parameters.Where(parm => parm.Key != USB_ECHO_COMMAND).Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                        return false;
                }
                else if (Parameters.Any(parm => !parm.Value.SendToIndicator(indicatorComm, callbackFunc)))
                    return false;

                // A null Children skips this step, and an empty Children passes because All
                // returns true on an empty sequence.
                if (Children != null && !Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc)))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
                // Any exception while sending is traced, reported to the user in a message box,
                // and turned into a false result instead of being rethrown.
                System.Windows.Forms.MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", System.Windows.Forms.Application.ProductName);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Runs the base load first, then removes the keys that do not apply to this port. That way
        /// printing and sending on "#4" see only USB.* keys, and on other ports only EDP.* keys.
        /// Each removal is guarded by ContainsKey, so keys missing from the XML are skipped.
        /// </summary>
        protected override void LoadXmlParameters()
        {
            base.LoadXmlParameters();

            if (CommandSuffix == "#4")
            {
                if (Parameters.ContainsKey(TYPE_COMMAND))
                    Parameters.Remove(TYPE_COMMAND);
                if (Parameters.ContainsKey(BAUD_RATE_COMMAND))
                    Parameters.Remove(BAUD_RATE_COMMAND);
                if (Parameters.ContainsKey(DATA_BITS_COMMAND))
                    Parameters.Remove(DATA_BITS_COMMAND);
                if (Parameters.ContainsKey(TERMINATION_COMMAND))
                    Parameters.Remove(TERMINATION_COMMAND);
                if (Parameters.ContainsKey(STOP_BITS_COMMAND))
                    Parameters.Remove(STOP_BITS_COMMAND);
                if (Parameters.ContainsKey(ECHO_COMMAND))
                    Parameters.Remove(ECHO_COMMAND);
                if (Parameters.ContainsKey(RESPONSE_COMMAND))
                    Parameters.Remove(RESPONSE_COMMAND);
                if (Parameters.ContainsKey(EOL_DELAY_COMMAND))
                    Parameters.Remove(EOL_DELAY_COMMAND);
                if (Parameters.ContainsKey(ADDRESS_COMMAND))
                    Parameters.Remove(ADDRESS_COMMAND);
                if (Parameters.ContainsKey(DUPLEX_COMMAND))
                    Parameters.Remove(DUPLEX_COMMAND);
                if (Parameters.ContainsKey(ADDRESS_COMMAND))
                    Parameters.Remove(ADDRESS_COMMAND);
            }
            else
            {
                if (Parameters.ContainsKey(USB_TYPE_COMMAND))
                    Parameters.Remove(USB_TYPE_COMMAND);
                if (Parameters.ContainsKey(USB_TERMINATION_COMMAND))
                    Parameters.Remove(USB_TERMINATION_COMMAND);
                if (Parameters.ContainsKey(USB_ECHO_COMMAND))
                    Parameters.Remove(USB_ECHO_COMMAND);
                if (Parameters.ContainsKey(USB_RESPONSE_COMMAND))
                    Parameters.Remove(USB_RESPONSE_COMMAND);
                if (Parameters.ContainsKey(USB_EOL_DELAY_COMMAND))
                    Parameters.Remove(USB_EOL_DELAY_COMMAND);

                // Ports "#1" and "#2" drop the RS-485-only address and duplex keys, while "#3"
                // keeps them.
                if (CommandSuffix != "#3")
                {
                    if (Parameters.ContainsKey(DUPLEX_COMMAND))
                        Parameters.Remove(DUPLEX_COMMAND);
                    if (Parameters.ContainsKey(ADDRESS_COMMAND))
                        Parameters.Remove(ADDRESS_COMMAND);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Defines collection of Comm Ports for configuration
    /// </summary>
    public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region Public Constants

        /// <summary>
        /// The suffixes serve both as Hashtable keys for the ports and as the suffix passed to each
        /// CommPort.
        /// </summary>
        public const string COMM_1_PORT_SUFFIX = "#1";
        public const string COMM_2_PORT_SUFFIX = "#2";
        public const string COMM_3_PORT_SUFFIX = "#3";
        public const string COMM_4_PORT_SUFFIX = "#4";

        /// <summary>
        /// Equals the number of ports that CreateChildren builds.
        /// </summary>
        public const int MAX_COMM_PORTS = 4;

        #endregion

        #region Private Fields
        /// <summary>
        /// Maps each suffix string to its CommPort. It is filled once in the constructor and read
        /// by every other member.
        /// </summary>
        private Hashtable m_commPorts;
        private Hashtable m_streamFormats;
        #endregion

        #region Constructors
        /// <summary>
        /// CreateChildren runs in the constructor so that m_commPorts is filled before any member
        /// enumerates it.
        /// </summary>
        public CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #endregion

        #region IndicatorChildBase Members

        /// <summary>
        /// Joins each port's configuration text in Hashtable enumeration order.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (CommPort cp in m_commPorts.Values)
                sb.Append(cp.GetConfigData());

            return sb.ToString();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// When errors are not ignored, stops and returns false at the first port that fails. When
        /// they are ignored, reads every port, discards each result, and always returns true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort cp in m_commPorts.Values)
                if (!ignoreUploadErrors)
                {
                    if (!cp.GetFromIndicator(IndicatorComm))
                        return false;
                }
                else
                    cp.GetFromIndicator(IndicatorComm, ignoreUploadErrors);

            return true;
        }

        /// <summary>
        /// Each port receives the same dictionary and takes its own values from it.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (CommPort cp in m_commPorts.Values)
                cp.Load(dicConfig);
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (CommPort cp in m_commPorts.Values)
                cp.MarkAsNotDirty();
        }

        /// <summary>
        /// Stops at the first port that fails, so later ports are not sent, and reports false.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (CommPort cp in m_commPorts.Values)
                if (!cp.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;

            return true;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds exactly four ports, one for each suffix constant.
        /// </summary>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_commPorts = new Hashtable()
            {
                {COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX)},
                {COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX)},
                {COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX)},
                {COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX)}
            };
        }
        #endregion

        #region IChildPrint Members
        
        /// <summary>
        /// Writes one collection header and then appends each port's own block, each ending with
        /// its blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Comm Port Configuration\r\n");

            foreach (CommPort cp in m_commPorts.Values)
                sb.Append(((IChildPrint)cp).GetPrintData(pc));

            return sb.ToString();
        }
        #endregion

        #region Properties
        /// <summary>
        /// True if any port is dirty. Because of the || short-circuit, ports after the first dirty
        /// one are not queried.
        /// </summary>
        public override bool IsDirty
        {
            get 
            {
                bool _isDirty = false;

                foreach (CommPort cp in m_commPorts.Values)
                    _isDirty = _isDirty || cp.IsDirty;

                return _isDirty;
            }
        }

        /// <summary>
        /// Returns null for a suffix that is not a key. For example, "#5" and "1" (missing its '#')
        /// both return null.
        /// </summary>
        public CommPort GetCommPort(string commandSuffix)
        {
            if (m_commPorts.Contains(commandSuffix))
                return m_commPorts[commandSuffix] as CommPort;
            else
                return null;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerates the CommPort objects themselves, not key/value entries.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_commPorts.Values.GetEnumerator();
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Passes the reload on to each port through its IReloadDefaults implementation.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (CommPort cp in m_commPorts.Values)
                ((IReloadDefaults)cp).ReloadDefaults();
        }

        #endregion
    }
}
