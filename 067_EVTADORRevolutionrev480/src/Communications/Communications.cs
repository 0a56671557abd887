/*
 * Holds the serial settings of an indicator's two communication ports, each read from the CommPort
 * dataset of the XML configuration. CommPort builds its parameter set from the XML, then adds or
 * replaces the trigger and echo parameters, whose choices and defaults differ between port #1 and
 * port #2. CommPortCollection is one shared instance, created through Create, that builds both
 * ports and passes every load, upload, download, dirty check, print and default reload on to each
 * of them. Dispose clears the shared instance so that the next Create builds a fresh collection.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.rev480.v311.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev480.v311.Communications
{
	[ Serializable ]
	public class CommPort : IndicatorChildBase, IChildPrint 
	{
		#region Constants
        /// <summary>
        /// Every port reads the same dataset; the suffix passed to the constructor is what
        /// separates port #1 from port #2.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        public const string BAUD_RATE_COMMAND = "EDP.BAUD";
        public const string DATA_BITS_COMMAND = "EDP.BITS";
        public const string STOP_BITS_COMMAND = "EDP.SBITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string COMMAND_ECHO_COMMAND = "EDP.ECHO";
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
        public const string PRINT_MESSAGE_COMMAND = "EDP.PRNMSG";
        public const string TRIGGER_COMMAND = "EDP.TRIGER";
        #endregion

		#region Constructors
        /// <summary>
        /// Used by CommPortCollection.CreateChildren with either COMM_1_PORT_SUFFIX or
        /// COMM_2_PORT_SUFFIX.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
		{ }

        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
		{ }

		#endregion

		#region Overrides of IndicatorChildBase Class
        protected override void LoadXMLParameters()
        {
            // The base load runs first so that the generic echo parameter exists before the
            // port-specific version below replaces it.
            base.LoadXMLParameters();

            //need to handle things a little differently for port 1 and port 2
            TextList list = null;
            // A suffix other than #1 or #2 gets neither the trigger parameter nor a replaced echo
            // parameter.
            if (CommandSuffix == CommPortCollection.COMM_1_PORT_SUFFIX)
            {
                //serial command list for the trigger and echo command for port 1 is a little different than it is for port 2
                list = new TextList("Command,Demand,Print,None", "COMAND,DEMAND,PRN,NONE");
                SerialCommandList pParam = new SerialCommandList(TRIGGER_COMMAND, CommandSuffix, list, ConfigDoc, XPATH, Indicator);
                // Port #1 triggers on demand by default.
                pParam.InternallySetDefaultValue = "DEMAND";
                Parameters.Add(TRIGGER_COMMAND, pParam);
                
                //replace the Command Echo parameter with the one for port 1
                Parameters.Remove(COMMAND_ECHO_COMMAND);
                
                list = new TextList("On,Off", "ON,OFF");
                SerialCommandList pParam2 = new SerialCommandList(COMMAND_ECHO_COMMAND, CommandSuffix, list, ConfigDoc, XPATH, Indicator);
                // Echo defaults to on for port #1, but to off for port #2 below.
                pParam2.InternallySetDefaultValue = "ON";
                Parameters.Add(COMMAND_ECHO_COMMAND, pParam2);
            }
            else if (CommandSuffix == CommPortCollection.COMM_2_PORT_SUFFIX)
            {
                // Port #2 drops Command and Demand and offers the four stream formats STR-1 to
                // STR-4 instead.
                list = new TextList("Print,None,Condec,Toledo 8142,Cardinal 738,Weigh-Tronix WI-120", "PRN,NONE,STR-1,STR-2,STR-3,STR-4");
                SerialCommandList pParam = new SerialCommandList(TRIGGER_COMMAND, CommandSuffix, list, ConfigDoc, XPATH, Indicator);
                // Port #2 has no trigger by default.
                pParam.InternallySetDefaultValue = "NONE";
                Parameters.Add(TRIGGER_COMMAND, pParam);

                //replace the Command Echo parameter with the one for port 2
                Parameters.Remove(COMMAND_ECHO_COMMAND);
                
                list = new TextList("On,Off", "ON,OFF");
                SerialCommandList pParam2 = new SerialCommandList(COMMAND_ECHO_COMMAND, CommandSuffix, list, ConfigDoc, XPATH, Indicator);
                pParam2.InternallySetDefaultValue = "OFF";
                Parameters.Add(COMMAND_ECHO_COMMAND, pParam2);
            }
        }
		#endregion

		#region IChildPrint Members
		/// <summary>
		/// Writes a header line made from the section token and the port suffix, then one "label:
		/// value" line per parameter, and ends with a blank line that separates this port from the
		/// next one. The echo and trigger lookups depend on the entries added in LoadXMLParameters.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc) 
		{
			// MaxPrintLength only sets the starting capacity, so longer text still fits.
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Comm Port " + CommandSuffix + "\r\n");
			sb.Append("Baud Rate: " + this.Parameters[BAUD_RATE_COMMAND].ToString() + "\r\n");
			sb.Append("Data Bits: " + this.Parameters[DATA_BITS_COMMAND].ToString() + "\r\n");
			sb.Append("Stop Bits: " + this.Parameters[STOP_BITS_COMMAND].ToString() + "\r\n");
			sb.Append("Termination: " + this.Parameters[TERMINATION_COMMAND].ToString() + "\r\n");
			sb.Append("Echo: " + this.Parameters[COMMAND_ECHO_COMMAND].ToString() + "\r\n");
			sb.Append("End of Line Delay: " + this.Parameters[EOL_DELAY_COMMAND].ToString() + "\r\n");
			sb.Append("Display Print Message: " + this.Parameters[PRINT_MESSAGE_COMMAND].ToString() + "\r\n");
			sb.Append("Trigger: " + this.Parameters[TRIGGER_COMMAND].ToString() + "\r\n");

			sb.Append("\r\n");

			return sb.ToString();
		}
		#endregion
    }

    public class CommPortCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable, IReloadDefaults
    {
        #region Constants
        public const string COMM_1_PORT_SUFFIX = "#1";
        public const string COMM_2_PORT_SUFFIX = "#2";
        public const int MAX_COMM_PORTS = 2;
        #endregion

        #region Private Members
        /// <summary>
        /// Keyed by port suffix; CreateChildren fills it with exactly two ports.
        /// </summary>
        private Hashtable m_commPorts;
        /// <summary>
        /// Shared by the whole process; set by Create and cleared by Dispose.
        /// </summary>
        private static CommPortCollection m_singletonInstance;
        #endregion

        #region Constructors
        /// <summary>
        /// Protected, so callers go through Create. The empty XPath means the collection reads no
        /// dataset of its own; each port reads its own.
        /// </summary>
        protected CommPortCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, MAX_COMM_PORTS)
		{
			CreateChildren(xmlDoc, indicator);
		}
        #endregion

        #region Overrides of IndicatorChildBase Class
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Hashtable does not keep insertion order, so port #2's text may come before port
            // #1's.
            foreach (CommPort commPort in m_commPorts.Values)
                sb.Append(commPort.GetConfigData());

            return sb.ToString();
        }

        /// <summary>
        /// In strict mode the loop stops at the first port that fails and returns false. In ignore
        /// mode every port is uploaded and the result is always true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort commPort in m_commPorts.Values)
			{
                if (!ignoreUploadErrors)
                {
                    if (!commPort.GetFromIndicator(IndicatorComm))
                        return false;
                }
                else
                    commPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
			}

            return true;
        }

        protected override void LoadImpl(ListDictionary dicConfig)
        {
            foreach (CommPort commPort in m_commPorts.Values)
                commPort.Load(dicConfig);
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (CommPort commPort in m_commPorts.Values)
                commPort.MarkAsNotDirty();
        }

        /// <summary>
        /// The first port that fails to send stops the loop, so the remaining port is not sent.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                if (!commPort.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }

            return true;
        }
        #endregion

        #region Private Methods
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            this.m_commPorts = new Hashtable();
            this.m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX));
            this.m_commPorts.Add(COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX));   
        }
        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Comm Port Configuration\r\n");

            foreach (CommPort commPort in m_commPorts.Values)
                sb.Append(((IChildPrint)commPort).GetPrintData(pc));

            return sb.ToString();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// After the first call, the same instance is returned and the arguments of later calls are
        /// ignored until Dispose clears it.
        /// </summary>
        public static CommPortCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
                m_singletonInstance = new CommPortCollection(xmlDoc, indicator);

            return m_singletonInstance;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only drops the shared reference. The ports themselves are left as they are.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion

        #region Public Properties
        public override bool IsDirty 
        {
            get
            {
                // True as soon as any port is dirty; because || short-circuits, the remaining
                // ports' IsDirty is not read after that.
                bool dirty = false;

                foreach (CommPort commPort in m_commPorts.Values)
                    dirty = dirty || commPort.IsDirty;

                return dirty; 
            }
        }
        #endregion

        # region public methods

        public CommPort GetCommPort(string commandSuffix)
        {
            // An unknown suffix such as "#3" returns null rather than throwing.
            if (m_commPorts.Contains(commandSuffix))
                return m_commPorts[commandSuffix] as CommPort;
            else
                return null;
        }
        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates the CommPort objects themselves, in the Hashtable's order.
            return this.m_commPorts.Values.GetEnumerator();
        }

        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            // Each port restores its own defaults, including the port-specific trigger and echo
            // defaults.
            foreach (CommPort commPort in m_commPorts.Values)
                ((IReloadDefaults)commPort).ReloadDefaults();
        }

        #endregion
    }
}
