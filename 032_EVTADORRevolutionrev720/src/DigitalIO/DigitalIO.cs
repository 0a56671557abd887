// From 021_EVTADORRevolutionrevcounterpart/src/DigitalIO/DigitalIO.cs, namespace renamed; made once through Create as the 720 Indicator makes it.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.DigitalIO
{
	/// <summary>
	/// Holds the four onboard digital I/O settings as serial command parameters, sends them to the
	/// indicator and formats them for printing. Create keeps one shared instance, and Dispose
	/// clears it so the next Create builds a new one. Parameters are keyed by each command's
	/// EDPCommand, and the send and print code look them up by the "DIO#n" keys.
	/// </summary>
	public class DigitalIO: IndicatorChildBase, IChildPrint, IDisposable
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

		#region public declarations
		public const int MAX_ONBOARD_IO = 4;
		public const string DIO_BASE_COMMAND = "DIO";			//onboard
		public const string ONBOARD_DIGIO_COMMAND = "DIO#{0}";	//onboard
		#endregion public declarations

		/// <summary>
		/// Set by the first Create call, and set back to null by Dispose.
		/// </summary>
		private static DigitalIO m_singletonInstance;

		#region constructors
		public DigitalIO(XmlDocument xmlDoc, Indicator indicator) 
			: base(xmlDoc, XPATH, indicator, 32)
		{
		}

		public static DigitalIO Create(XmlDocument xmlDoc, Indicator indicator)
		{
			// Once an instance exists, later calls return it and ignore their arguments.
			return m_singletonInstance ?? (m_singletonInstance = new DigitalIO(xmlDoc, indicator));
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion constructors

		#region protected methods
		/// <summary>
		/// initialize the variables for the configuration object
		/// </summary>
		protected override void LoadXMLParameters()
		{
			// create parameters
			for (int index = 0; index < MAX_ONBOARD_IO; index++)
			{
				SerialCommandList aParameter = new SerialCommandList(DIO_BASE_COMMAND, String.Format("#{0}", index+1), ConfigDoc, XPATH, Indicator);
				// The send and print code find these entries by "DIO#1" to "DIO#4", so EDPCommand
				// must take that form for each index.
				Parameters.Add(aParameter.EDPCommand, aParameter);
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < MAX_ONBOARD_IO; i++)
			{
				// Built by key so the four commands go out in order 1 to 4; a missing key would
				// add null and the cast loop below would fail on it.
				arrayList.Add(Parameters[String.Format(ONBOARD_DIGIO_COMMAND, i+1)]);
			}

			foreach (SerialCommandBase command in arrayList)
			{
				if (command.SendToIndicator(IndicatorComm, callbackFunc) == false)
					return false;
			}
			return true;
		}
		#endregion protected methods

		#region public methods
		/// <summary>
		/// generates a print string for DigitalIO
		/// </summary>
		/// <param name="pc"></param>
		/// <returns>print string</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Digital I/O" + "\r\n");

			for (int index = 0; index < MAX_ONBOARD_IO; index++)
			{
				string commaneNumber = (index + 1).ToString(CultureInfo.CurrentCulture);
				// For index 0 the line reads "Onboard Digital I/O #1 : " followed by the text of
				// the DIO#1 parameter.
				sb.Append(String.Format("Onboard Digital I/O #{0} : {1}{2}", commaneNumber, Parameters[String.Format(ONBOARD_DIGIO_COMMAND, commaneNumber)].ToString(), Environment.NewLine)); 
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		#endregion public methods
	}
}
