/*
 * Groups the indicator's stream formats under the keys "#1" to "#N", where N is
 * MAX_STREAM_FORMATS, which is currently 1. Loading, sending, config output and printing are each
 * passed on to every format. Create keeps a single static instance, and Dispose clears it so the
 * next Create builds a new one.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using EVTADOR.Revolution.revtracerav2.v1.Properties;

#endregion

namespace EVTADOR.Revolution.revtracerav2.v1.Stream
{
	public sealed class StreamFormatCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<StreamFormat>
	{
		private const int MAX_STREAM_FORMATS = 1;
		private static StreamFormatCollection m_singletonInstance;
		private Dictionary<string, StreamFormat> m_streamFormats;

		private StreamFormatCollection(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, "", indicator, 4)
		{
			CreateChildren(xmlDoc, indicator);
		}

		#region IChildPrint Members

		public string GetPrintData(IPrintController pc)
		{
			var sb = new StringBuilder(MaxPrintLength);
			sb.AppendFormat(Resources.StreamFormatCollection_GetPrintData_Comm_Port_Configuration, pc.SectionToken,
				Environment.NewLine);
			foreach (var streamFormat in m_streamFormats.Values)
			{
				sb.Append(streamFormat.GetPrintData(pc));
			}

			return sb.ToString();
		}

		#endregion

		public static StreamFormatCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
			// Only the first call builds the instance, and later calls return it and ignore their
			// arguments.
			return m_singletonInstance ?? (m_singletonInstance = new StreamFormatCollection(xmlDoc, indicator));
		}

		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			m_streamFormats = new Dictionary<string, StreamFormat>();

			for (int i = 0; i < MAX_STREAM_FORMATS; ++i)
			{
				// The keys are 1-based, so i = 0 gives "#1", the suffix StreamControl selects by
				// default.
				m_streamFormats.Add(string.Format("#{0}", i + 1),
					new StreamFormat(xmlDoc, indicator, string.Format("#{0}", i + 1)));
			}
		}

		protected override void LoadImpl(Dictionary<string, string> dicConfig)
		{
			foreach (var streamFormat in m_streamFormats.Values)
			{
				streamFormat.Load(dicConfig);
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
		{
			// All stops at the first format that fails, so later formats are not sent, and it
			// returns true when there are no formats.
			return m_streamFormats.Values.All(s => s.SendToIndicator(indicatorComm, callbackFunc));
		}

		protected internal override string GetConfigData()
		{
			var sb = new StringBuilder(MaxDataLength);

			foreach (var streamFormat in m_streamFormats.Values)
			{
				sb.Append(streamFormat.GetConfigData());
			}
			return sb.ToString();
		}

		#region IEnumerable Members

		/// <summary>
		/// A foreach over the collection binds to this public non-generic enumerator, so each item
		/// is cast from object to the declared loop type.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_streamFormats.Values.GetEnumerator();
		}

		IEnumerator<StreamFormat> IEnumerable<StreamFormat>.GetEnumerator()
		{
			return m_streamFormats.Values.GetEnumerator();
		}

		#endregion

		public void Dispose()
		{
			m_singletonInstance = null;
		}

		public StreamFormat GetStreamFormat(string commandSuffix)
		{
			// Returns null for an unknown suffix instead of throwing, and callers must check for
			// it.
			return !m_streamFormats.ContainsKey(commandSuffix) ? null : m_streamFormats[commandSuffix];
		}
	}
}
