/*
 * Keeps the analog output channels that the indicator's option cards provide, in a dictionary
 * keyed by suffix such as "#1". Create hands out one shared instance, and Dispose clears it so the
 * next Create builds a fresh one. LoadImpl first runs LoadChildren to add or drop channels
 * according to the card types, then loads each remaining channel from the config dictionary.
 * Printing, import text, config data and sending each loop over the dictionary and hand the work
 * to every AnalogOut.
 */
using System;
using System.Collections.Generic;
using System.Text;

using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Analog
{
	public sealed class AnalogOutCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<AnalogOut>, System.Collections.IEnumerable, IIRiteImport
	{
		#region Fields

		/// <summary>
		/// Shared by all calls to Create until Dispose sets it back to null.
		/// </summary>
		private static AnalogOutCollection m_singletonInstance;

		/// <summary>
		/// Keys equal each channel's CommandSuffix, such as "#3".
		/// </summary>
		private readonly Dictionary<string, AnalogOut> m_analogOuts;

		private readonly Indicator m_indicator;
		/// <summary>
		/// Kept so LoadChildren can build new AnalogOut objects from the same document.
		/// </summary>
		private readonly System.Xml.XmlDocument m_xmlDoc;

		#endregion

		#region Constructors

		/// <summary>
		/// The constructor is private, so instances come only from Create.
		/// </summary>
		private AnalogOutCollection(System.Xml.XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, string.Empty, indicator, 32)
		{
			this.m_analogOuts = new Dictionary<string, AnalogOut>();
			this.m_xmlDoc = xmlDoc;
			this.m_indicator = indicator;
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// A header line comes first, then each channel's block through its explicit IChildPrint
		/// member.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			var sb = new StringBuilder(MaxPrintLength);

			sb.AppendFormat(Resources.AnalogOutCollection_GetPrintData_Analog_Out_Configuration, pc.SectionToken, Environment.NewLine);

			foreach (var analogOut in this.m_analogOuts.Values)
			{
				sb.Append(((IChildPrint)analogOut).GetPrintData(pc));
			}

			return sb.ToString();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Only the static reference is cleared; the channels in this instance are left as they
		/// are.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.m_analogOuts.Values.GetEnumerator();
		}

		System.Collections.Generic.IEnumerator<AnalogOut> System.Collections.Generic.IEnumerable<AnalogOut>.GetEnumerator()
		{
			return this.m_analogOuts.Values.GetEnumerator();
		}

		#endregion

		#region IIRiteImport Members

		/// <summary>
		/// Each channel becomes a constant declaration of its alias, equal to its channel number.
		/// The alias is left-aligned in ten characters, so alias "AlgOut3" with suffix "#3" gives
		/// "AlgOut3   : constant integer := 3;".
		/// </summary>
		public string GetImportConfig()
		{
			var builder = new StringBuilder(MaxDataLength);

			builder.AppendFormat(Resources.AnalogOutCollection_GetImportConfig____Analog_Output_Aliases, Environment.NewLine);
			foreach (AnalogOut analogOut in m_analogOuts.Values)
			{
				builder.Append(string.Format("{0, -10}", analogOut[AnalogOut.ANALOG_ALIAS_COMMAND]));
				builder.Append(": constant integer := ");
				builder.Append(string.Format("{0};", analogOut.CommandSuffix.TrimStart('#')));
				builder.Append(Environment.NewLine);
			}
			builder.Append(Environment.NewLine);
			return builder.ToString();
		}

		#endregion

		#region Public Methods

		#region Singleton Setup
		/// <summary>
		/// If an instance already exists it is returned and the new arguments are ignored.
		/// </summary>
		public static AnalogOutCollection Create(System.Xml.XmlDocument xmlDoc, Indicator indicator)
		{
			return m_singletonInstance ?? (m_singletonInstance = new AnalogOutCollection(xmlDoc, indicator));
		}
		#endregion

		#endregion

		#region Base Overrides

		/// <summary>
		/// LoadChildren runs first so that only channels backed by a current card get loaded.
		/// </summary>
		protected override void LoadImpl(Dictionary<string, string> dicConfig)
		{
			//this function automatically add the AnalogOut object according to the definition in HardwareCollection.
			this.LoadChildren();

			foreach (AnalogOut analogOut in this.m_analogOuts.Values)
			{
				analogOut.Load(dicConfig);
			}
		}

		/// <summary>
		/// Slot i holds channels 2i+1 and 2i+2. A single card keeps the first and drops the second,
		/// a dual card keeps both, and any other card drops both. Existing AnalogOut objects are
		/// reused, not rebuilt. Removing a key that is absent does nothing. For example, a dual
		/// card in slot "#1" yields "#3" and "#4".
		/// </summary>
		public void LoadChildren()
		{
			for (int i = 0; i < this.m_indicator.HardwareCards.OptionCards.Count; i++)
			{
				var AnalogOut1 = i + 1 + i;         //eg. 1, 3, 5, 7
				var AnalogOut2 = AnalogOut1 + 1;    //eg. 2, 4, 6, 8
				// Slot keys count from zero, while channel keys count from one.
				var currentSlot = string.Format("#{0}", i);

				if (this.m_indicator.HardwareCards.OptionCards[currentSlot] == HardwareCollection.OptionCard.SingleAnalogOut)
				{
					if (this.m_analogOuts.ContainsKey(string.Format("#{0}", AnalogOut1)) == false)
					{
						this.m_analogOuts.Add(string.Format("#{0}", AnalogOut1), new AnalogOut(m_xmlDoc, m_indicator, string.Format("#{0}", AnalogOut1)));
					}

					if (this.m_analogOuts.ContainsKey(string.Format("#{0}", AnalogOut2)) == true)
					{
						this.m_analogOuts.Remove(string.Format("#{0}", AnalogOut2));
					}
				}
				else if (this.m_indicator.HardwareCards.OptionCards[currentSlot] == HardwareCollection.OptionCard.DualAnalogOut)
				{
					if (this.m_analogOuts.ContainsKey(string.Format("#{0}", AnalogOut1)) == false)
					{
						this.m_analogOuts.Add(string.Format("#{0}", AnalogOut1), new AnalogOut(m_xmlDoc, m_indicator, string.Format("#{0}", AnalogOut1)));
					}
					if (this.m_analogOuts.ContainsKey(string.Format("#{0}", AnalogOut2)) == false)
					{
						this.m_analogOuts.Add(string.Format("#{0}", AnalogOut2), new AnalogOut(m_xmlDoc, m_indicator, string.Format("#{0}", AnalogOut2)));
					}
				}
				else
				{
					this.m_analogOuts.Remove(string.Format("#{0}", AnalogOut1));
					this.m_analogOuts.Remove(string.Format("#{0}", AnalogOut2));
				}
			}
		}

		/// <summary>
		/// Each channel is sent even if an earlier one fails, because per-channel results are
		/// ignored; this method always returns true.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			foreach (AnalogOut analogOut in this.m_analogOuts.Values)
			{
				analogOut.SendToIndicator(indicatorComm, callbackFunc);
			}

			return true;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The channels' config strings are joined in dictionary order with no separator.
		/// </summary>
		protected internal override string GetConfigData()
		{
			var config = new StringBuilder(MaxDataLength);

			foreach (AnalogOut analogOut in this.m_analogOuts.Values)
			{
				config.Append(analogOut.GetConfigData());
			}

			return config.ToString();
		}

		/// <summary>
		/// An unknown suffix returns null instead of throwing.
		/// </summary>
		public AnalogOut GetAnalogOut(string commandSuffix)
		{
			if (m_analogOuts.ContainsKey(commandSuffix) == false)
			{
				return null;
			}

			return m_analogOuts[commandSuffix];
		}

		/// <summary>
		/// This returns the live dictionary, so a caller's changes alter the collection itself.
		/// </summary>
		public Dictionary<string, AnalogOut> GetAnalogOutputs()
		{
			return this.m_analogOuts;
		}

		#endregion
	}
}
