// After 064_EVTADORRevolutionrev1280v308/src/Analog/AnalogOutCollection.cs, namespace renamed: the 820's analog outputs, #2 (single or dual card) and #4 (dual card), the suffixes AnalogOut serves.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Analog
{
	/// <summary>
	/// Holds the indicator's analog outputs, keyed by command suffix, in suffix order.
	/// </summary>
	public sealed class AnalogCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable
	{
		/// <summary>
		/// Shared by every caller of Create until Dispose clears it.
		/// </summary>
		private static AnalogCollection m_singletonInstance;

		/// <summary>
		/// ListDictionary keeps insertion order, so "#2" is always printed, saved, uploaded and
		/// sent before "#4".
		/// </summary>
		private readonly ListDictionary m_analogOuts = new ListDictionary();

		/// <summary>
		/// The empty XPath makes the base skip LoadXMLParameters, so the collection has no settings
		/// of its own; all its work goes to the two outputs.
		/// </summary>
		private AnalogCollection(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, string.Empty, indicator, 0)
		{
			foreach (string suffix in new[] { "#2", "#4" })
			{
				m_analogOuts.Add(suffix, new AnalogOut(xmlDoc, indicator, suffix));
			}
		}

		public static AnalogCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
			// A later call with another document or indicator gets the first instance back, built
			// with the first call's arguments.
			return m_singletonInstance ?? (m_singletonInstance = new AnalogCollection(xmlDoc, indicator));
		}

		public void Dispose()
		{
			// Only forgets the shared instance, so the next Create builds a new collection with
			// new outputs.
			m_singletonInstance = null;
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			var sb = new StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Analog Output Configuration\r\n");
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				sb.Append(((IChildPrint)analogOut).GetPrintData(pc));
			}
			return sb.ToString();
		}

		public IEnumerator GetEnumerator()
		{
			return m_analogOuts.Values.GetEnumerator();
		}

		/// <summary>
		/// The output of that suffix ("#2"), or null.
		/// </summary>
		public AnalogOut GetAnalogOut(string commandSuffix)
		{
			// ListDictionary returns null for an unknown key, and casting null gives null rather
			// than an exception.
			return (AnalogOut)m_analogOuts[commandSuffix];
		}

		public override bool IsDirty
		{
			get
			{
				// Only the outputs are checked, because the collection holds no settings and no
				// children of its own.
				foreach (AnalogOut analogOut in m_analogOuts.Values)
				{
					if (analogOut.IsDirty)
					{
						return true;
					}
				}
				return false;
			}
		}

		public override void ReloadDefaults()
		{
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				analogOut.ReloadDefaults();
			}
		}

		protected internal override string GetConfigData()
		{
			var config = new StringBuilder(MaxDataLength);
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				config.Append(analogOut.GetConfigData());
			}
			return config.ToString();
		}

		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				// Every output gets the whole dump.
				analogOut.Load(dicConfig);
			}
		}

		/// <summary>
		/// With ignoreUploadErrors true, a failed output is passed over and the rest still upload,
		/// so the result is true; otherwise the first failure returns false and "#4" is not read.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
		{
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				if (!analogOut.GetFromIndicator(indicatorComm, ignoreUploadErrors) && !ignoreUploadErrors)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Each output sends only when its card is fitted (see AnalogOut); the first failure stops.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				if (!analogOut.SendToIndicator(indicatorComm, callbackFunc))
				{
					return false;
				}
			}
			return true;
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				analogOut.MarkAsNotDirty();
			}
		}
	}
}
