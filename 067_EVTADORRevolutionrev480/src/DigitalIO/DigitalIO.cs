/*
 * Holds the onboard digital input commands "DIGIN1" to "DIGIN4", built from the DigitalIO dataset
 * of the configuration XML, and sends and prints them. Create returns one shared instance, and
 * Dispose clears it. LoadXMLParameters keys each SerialCommandList by its EDPCommand, while the
 * send and print code look commands up by "DIGIN{n}"; the two must produce the same strings.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using EVTADOR.Revolution.rev480.v311.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev480.v311.DigitalIO
{
	public class DigitalIO : IndicatorChildBase, IChildPrint, IDisposable
	{
		#region Constants
		public const string DIO_BASE_COMMAND = "DIGIN";
		/// <summary>
		/// This count drives the loops here and the rows built by DigIOControl.
		/// </summary>
		public const int MAX_ONBOARD_IO = 4;

		// "DIGIN{0}" onboard Digital I/O commands
		public const string ONBOARD_DIGIO_COMMAND = "DIGIN{0}";
		#endregion

		#region fields
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
		#endregion

		#region Static Factory Method
		private static DigitalIO m_singletonInstance;
		#endregion

		#region protected Constructors / Initialization

		protected DigitalIO(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 32)
		{
		}

		// Load commands here
		protected override void LoadXMLParameters()
		{
			for(int i=0;i<MAX_ONBOARD_IO;i++)
			{
				// The base "DIGIN" and the suffixes "1" to "4" form each command.
				SerialCommandList scl = new SerialCommandList(DIO_BASE_COMMAND, string.Format("{0}",i+1), ConfigDoc, XPATH, this.Indicator);
				this.Parameters.Add(scl.EDPCommand, scl);
			}
		}
		#endregion

		#region IndicatorChildBase overrides

		#region protected override bool SendToIndicatorImpl()
		/// <summary>
		/// Commands are sent in order from 1 to 4; the first failure returns false, and the
		/// commands after it are not sent.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			System.Collections.ArrayList myOverridenList = new System.Collections.ArrayList();

			// Add any commands to send manually
			for(int i=0;i<MAX_ONBOARD_IO;i++)
			{
				myOverridenList.Add(Parameters[string.Format(ONBOARD_DIGIO_COMMAND,i+1)]);
			}

			foreach(object item in myOverridenList)
			{
				if(!((SerialCommandBase)item).SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}

			return true;
		}
		#endregion
		#endregion

		#region Interface Handlers

		#region public string GetPrintData()
		/// <summary>
		/// Gets all of the Print data
		/// </summary>
		/// <returns>A string containing dataset information</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			
			sb.Append(pc.SectionToken + "Digital I/O\r\n");

			for(int i=0;i<MAX_ONBOARD_IO;i++)
			{
				// The number is formatted as text here, so string.Format still gives "DIGIN1" for
				// i = 0.
				string data = (i+1).ToString(System.Globalization.CultureInfo.CurrentCulture);
				sb.Append("I/O #" + data + ": " +
					Parameters[string.Format(ONBOARD_DIGIO_COMMAND, data)].ToString() + 
					"\r\n");
			
			}

			sb.Append("\r\n");

			return sb.ToString();
		}
		#endregion
		#endregion

		#region public static DigitalIO Create(XmlDocument xmlDoc, Indicator indicator)
		/// <summary>
		/// After the first call, the arguments are ignored and the existing instance is returned.
		/// </summary>
		public static DigitalIO Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if(m_singletonInstance == null)
			{
				m_singletonInstance = new DigitalIO(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		#endregion public static DigitalIO Create(XmlDocument xmlDoc, Indicator indicator)

		#region Dispose()
		/// <summary>
		/// This only clears the shared instance so that the next Create builds a new one. Because
		/// the class lists IDisposable itself, calls through that interface also land here, and the
		/// base Dispose is not called.
		/// </summary>
		public new void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion
	}
}
