/*
 * Owns the four CommPort objects, keyed by suffix "#1" to "#4", and passes each collection-level
 * operation on to them. Those operations are config text, upload and send, loading, clearing dirty
 * state, printing and reloading defaults. The constructor creates the ports once, and every other
 * member relies on m_commPorts being filled. Ports live in a Hashtable, whose enumeration order is
 * not tied to insertion order, so the loops visit, send and print ports in no fixed sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev680.v1.Communications
{
    /// <summary>
    /// Represents the device's comm ports configuration. There will be four comm ports there.
	/// </summary>
	public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{
		#region Constants

		/// <summary>
		/// The suffixes serve as Hashtable keys and as the values CommPort compares against to
		/// choose its parameter set and print heading.
		/// </summary>
		public const string COMM_1_PORT_SUFFIX	= "#1";		// rs-232
        public const string COMM_2_PORT_SUFFIX	= "#2";
		public const string COMM_3_PORT_SUFFIX	= "#3";		// rs-485
		public const string COMM_4_PORT_SUFFIX	= "#4";		// USB COM

		public const int MAX_COMM_PORTS = 4;

		#endregion

		#region Fields

		/// <summary>
		/// Maps each suffix to its CommPort; CreateChildren fills it and every loop below reads it.
		/// </summary>
		private Hashtable m_commPorts;
		private Hashtable m_streamFormats;

		#endregion

		#region Constructor

		/// <summary>
		/// Passes an empty XPath to the base class, then builds all four ports from the same
		/// document.
		/// </summary>
		public CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, MAX_COMM_PORTS)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #endregion


        #region Abstract Methods

        /// <summary>
        /// Concatenates each port's config text with no separator between ports.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            foreach (CommPort commPort in m_commPorts.Values)
            {
                sb.Append(commPort.GetConfigData());
            }
            return sb.ToString();
        }

        /// <summary>
        /// When ignoreUploadErrors is set, every port is attempted and the result is always true.
        /// Otherwise the first port that fails stops the loop and returns false, and later ports
        /// are not fetched.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                if (ignoreUploadErrors)
                {
                    commPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
                else if (!commPort.GetFromIndicator(IndicatorComm))
                {
                    return false;
                }
            }

            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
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
        /// Stops at the first port whose send returns false; ports visited before it have already
        /// been sent, and the rest are not.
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

        #region IChildPrint

        /// <summary>
        /// Writes one section heading, then appends each port's own section.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(string.Format("{0}Comm Port Configuration\r\n", pc.SectionToken));
            
            foreach (CommPort commPort in m_commPorts.Values)
            {
                sb.Append(((IChildPrint)commPort).GetPrintData(pc));
            }

            return sb.ToString();
        }

        #endregion

		#region IndicatorModel Children

        // Add comm port objects.
		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			m_commPorts = new Hashtable();

			m_commPorts.Add(COMM_1_PORT_SUFFIX,		new CommPort(xmlDoc,	indicator,	COMM_1_PORT_SUFFIX));
			m_commPorts.Add(COMM_2_PORT_SUFFIX,		new CommPort(xmlDoc,	indicator,	COMM_2_PORT_SUFFIX));
            m_commPorts.Add(COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX));
            m_commPorts.Add(COMM_4_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_4_PORT_SUFFIX));
		}

		#endregion


        #region Public Methods

        /// <summary>
        /// Returns null for a key not in the map, such as "#5" or "3" without the "#".
        /// </summary>
        public CommPort GetCommPort(string commandSuffix)
        {
            if (m_commPorts.Contains(commandSuffix))
                return m_commPorts[commandSuffix] as CommPort;
            return null;
        }

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_commPorts.Values.GetEnumerator();
		}

		#endregion

        #region IReloadDefaults

        /// <summary>
        /// Each port reloads its own defaults through its IReloadDefaults implementation.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (CommPort commPort in m_commPorts.Values)
            {
                ((IReloadDefaults)commPort).ReloadDefaults();
            }
        }
        #endregion

        #endregion


        #region Private/Protected

        /// <summary>
        /// True if any port is dirty. Once one dirty port is found, the || stops reading IsDirty on
        /// the remaining ports, and with no ports the result is false.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool returnValue = false;
                foreach (CommPort commPort in m_commPorts.Values)
                {
                    returnValue = returnValue || commPort.IsDirty;
                }
                return returnValue;
            }
        }

        #endregion
    }
}
