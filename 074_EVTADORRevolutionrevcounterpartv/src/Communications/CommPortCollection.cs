/*
 * Holds the indicator's three serial ports in a table keyed by port suffix and forwards each load,
 * upload, download, dirty check, reset and print request to every port. The ports are created once
 * in the constructor, and every other member walks the table's values. Because Hashtable
 * enumeration order is not defined by insertion, ports may be visited in any order rather than #1,
 * #2, #3.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Specialized;
using System.Text;

using EVTADOR.Revolution.revcounterpart.v202.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.v202.Communications
{
	/// <summary>
	/// A CommPortCollection object holds all CommPorts on the indicator.
	/// </summary>
	public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{
		#region Globals and Constants
		
		/// <summary>
		/// These suffixes are both the table keys and the values CommPort compares against to
		/// choose its serial-input list.
		/// </summary>
		public const string COMM_1_PORT_SUFFIX = "#1";
		public const string COMM_2_PORT_SUFFIX = "#2";
		public const string COMM_3_PORT_SUFFIX = "#3";
		/// <summary>
		/// Matches the three ports created in CreateChildren.
		/// </summary>
		public const int MAX_COMM_PORTS = 3;

		//holds the parameters contained within this object.		
		private Hashtable m_commPorts;

		#endregion

		/// <summary>A single constructor for the CommPortCollection object.</summary>
		public CommPortCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, 4)
		{
            // The table must exist before any other member runs, since they all enumerate it
            // without a null check.
            CreateChildren(xmlDoc, indicator);
		}

		#region IndicatorChildBase implementation

		/// <summary>
		/// Joins each port's configuration text with no separator, in table order.
		/// </summary>
		protected internal override string GetConfigData()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxDataLength);

			foreach (CommPort port in m_commPorts.Values)
			{
				sb.Append(port.GetConfigData());
			}

			return sb.ToString();
		}

		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			foreach(CommPort port in m_commPorts.Values)
			{
                // In ignore mode every port is read and each result is discarded, so the method
                // returns true.
                if (ignoreUploadErrors)
                {
                    port.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
                else
                {
                    // Otherwise the first port that fails stops the upload, leaving the remaining
                    // ports unread.
                    if (!port.GetFromIndicator(IndicatorComm))
                    {
                        return false;
                    }
                }
            }
			return true;
		}

		protected override void LoadImpl(System.Collections.Specialized.ListDictionary dicConfig)
		{
			foreach (CommPort port in m_commPorts.Values)
			{
				port.Load(dicConfig);
			}
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach(CommPort port in m_commPorts.Values) 
			{
				port.MarkAsNotDirty();
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Stops at the first port whose download returns false, so later ports are not sent.
			foreach (CommPort port in m_commPorts.Values)
			{
				if(!port.SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			// One port per suffix; a second Add with the same key would throw.
			m_commPorts = new Hashtable();
            m_commPorts.Add(CommPortCollection.COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, CommPortCollection.COMM_1_PORT_SUFFIX));
            m_commPorts.Add(CommPortCollection.COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, CommPortCollection.COMM_2_PORT_SUFFIX));
            m_commPorts.Add(CommPortCollection.COMM_3_PORT_SUFFIX, new CommPort(xmlDoc, indicator, CommPortCollection.COMM_3_PORT_SUFFIX));

		}

		#region IChildPrint implementation
		/// <summary>IPrint implementation</summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Comm Port Configuration\r\n");

			foreach (CommPort port in m_commPorts.Values)
			{
				sb.Append(((IChildPrint) port).GetPrintData(pc));
			}

			return sb.ToString();
		}
		#endregion

		#region custom/public methods

        /// <summary>
        /// Returns null for an unknown suffix, so callers must check before use.
        /// </summary>
        public CommPort GetCommPort(string commandSuffix)
        {
            if (m_commPorts.Contains(commandSuffix))
            {
                return (m_commPorts[commandSuffix] as CommPort);
            }
            return null;
        }


		/// <summary>
		/// Enumerates CommPort objects, not suffix keys.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_commPorts.Values.GetEnumerator();
		}

		public void ReloadDefaults()
		{
			foreach(CommPort port in m_commPorts.Values)
			{
				((IReloadDefaults) port).ReloadDefaults();
			}
		}
		#endregion

		public override bool IsDirty
		{
			get 
			{
				bool isdirty = false;
				foreach (CommPort port in m_commPorts.Values)
				{
					// Short-circuit OR: once a dirty port is found, the remaining ports' IsDirty
					// is not read.
					isdirty = isdirty || port.IsDirty;
				}
				return isdirty;
			}
		}
	}
}
