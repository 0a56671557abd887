/*
 * Groups the six serial ports, keyed "#1" to "#6", into one configuration node. The base
 * constructor is given an empty XPath, so it loads no parameters of its own. CreateChildren then
 * builds each CommPort, and every load, upload, send, print and dirty check is forwarded to those
 * ports. The ports are held in a Hashtable rather than the base Children list, so the order they
 * are visited in is whatever the Hashtable enumerates, not suffix order.
 */
namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Communications {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Xml;
	using Base;
	using Interfaces;

	public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults {
		#region Fields
		/// <summary>
		/// Set only by CreateChildren; the members below assume it is filled, so it must stay
		/// assigned from the constructor.
		/// </summary>
		Hashtable m_commPorts;
		#endregion // Fields

		#region Constants

		/// <summary>
		/// Communications port command suffix 1
		/// </summary>
		public const string COMM_1_PORT_SUFFIX = "#1";

		/// <summary>
		/// Communications port command suffix 2
		/// </summary>
		public const string COMM_2_PORT_SUFFIX = "#2";

		/// <summary>
		/// Communications port command suffix 3 
		/// </summary>
		public const string COMM_3_PORT_SUFFIX = "#3";

		/// <summary>
		/// Communications port command suffix 4 
		/// </summary>
		public const string COMM_4_PORT_SUFFIX = "#4";

		/// <summary>
		/// Communications port command suffix 5 
		/// </summary>
		public const string COMM_5_PORT_SUFFIX = "#5";

		/// <summary>
		/// Communications port command suffix 6 
		/// </summary>
		public const string COMM_6_PORT_SUFFIX = "#6";

		/// <summary>
		/// MaxCommPorts is the maximum number of Communications Port possible
		/// </summary>
		public const int MAX_COMM_PORTS = 6;
		#endregion // Constnts

		#region Constructors
		/// <summary>
		/// The capacity of 4 only sizes the base parameter dictionary, which stays empty because
		/// the XPath is empty.
		/// </summary>
		public CommPortCollection(System.Xml.XmlDocument xmlDoc, Indicator indicator)
			:base(xmlDoc, string.Empty, indicator, 4) {
			CreateChildren(xmlDoc, indicator);
		}
		#endregion // Constructors

		#region Methods - Public
		/// <summary>
		/// True as soon as any port reports a change; once current is true, the short-circuit skips
		/// the remaining ports' checks.
		/// </summary>
		public override bool IsDirty {
			get {
				return m_commPorts.Values.Cast<CommPort>().Aggregate(false, (current, port) => current || port.IsDirty);
			}
		}

		/// <summary>
		/// Gets the indicator data in printer format
		/// </summary>
		/// <param name="pc">Print Controller object</param>
		/// <returns>String representation of the configuration data</returns>
		string IChildPrint.GetPrintData(IPrintController pc) {
			StringBuilder configData = new StringBuilder(MaxPrintLength);
			configData.Append(string.Concat(pc.SectionToken, "Comm Port Configuration\r\n"));
			foreach (CommPort commPort in m_commPorts.Values) {
				configData.Append((commPort as IChildPrint).GetPrintData(pc));
			}
			return configData.ToString();
		}

		/// <summary>
		/// Yields the CommPort values from the Hashtable, not key/value pairs.
		/// </summary>
		public IEnumerator GetEnumerator() {
			return m_commPorts.Values.GetEnumerator();
		}

		/// <summary>
		/// Because the class lists IReloadDefaults again, this public method replaces the base's
		/// explicit implementation for calls through the interface.
		/// </summary>
		public void ReloadDefaults() {
			foreach (CommPort serialCommand in m_commPorts.Values) {
				((IReloadDefaults)serialCommand).ReloadDefaults();
			}
		}
		#endregion // Methods - Public

		#region Methods - Public Other
		/// <summary>
		/// Gets the CommPort by the "#1" - "#6" suffix string
		/// </summary>
		/// <param name="commandSuffix">The suffix string</param>
		/// <returns>The corresponding comm port</returns>
		public CommPort GetCommPort(string commandSuffix) {
			// An unknown suffix such as "#7" returns null rather than throwing.
			if (m_commPorts.Contains(commandSuffix)) {
				return m_commPorts[commandSuffix] as Communications.CommPort;
			}
			return null;
		}

		#endregion // Methods - Public Other

		#region Methods - Protected

		protected internal override string GetConfigData() {
			StringBuilder configData = new StringBuilder(MaxDataLength);
			foreach (CommPort value in m_commPorts.Values) {
				configData.Append(value.GetConfigData());
			}
			return configData.ToString();
		}

		/// <summary>
		/// When errors are not ignored, the first port that fails stops the upload and returns
		/// false. Otherwise every port is tried and the result is always true.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors) {
			foreach (CommPort result in m_commPorts.Values) {
				if (!ignoreUploadErrors) {
					if (result.GetFromIndicator(indicatorComm))
						continue;
					return false;
				}
				else {
					result.GetFromIndicator(indicatorComm, ignoreUploadErrors);
				}
			}
			return true;
		}

		/// <summary>
		/// Each port's own load skips a null dictionary and clears its dirty flags, so nothing is
		/// cleared here.
		/// </summary>
		protected override void LoadImpl(Dictionary<string, string> dicConfig) {
			foreach (CommPort commPort in m_commPorts.Values) {
				commPort.Load(dicConfig);
			}
		}

		protected override void MarkAsNotDirtyImpl() {
			foreach (CommPort commPort in m_commPorts.Values) {
				commPort.MarkAsNotDirty();
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc) {
			// All stops at the first port whose send returns false, so later ports are not sent.
			return m_commPorts.Values.Cast<CommPort>().All(port => port.SendToIndicator(indicatorComm, callbackFunc));
		}

		#endregion // Methods - Protected

		#region Methods - Private
		private void CreateChildren(System.Xml.XmlDocument xmlDoc, Indicator indicator) {
			m_commPorts = new Hashtable {
				{ COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX) },
				{ COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX) },
				{ COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX) },
				{ COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX) },
				{ COMM_5_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_5_PORT_SUFFIX) },
				{ COMM_6_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_6_PORT_SUFFIX) }
			};
		} 
		#endregion // Methods - Private
	} // class
} // namespace
