/*
 * Holds the General dataset of indicator settings, such as regulatory mode, consecutive numbering,
 * unit ID and time and date formats, as one shared instance created by Create. The string
 * constants are the keys used to index Parameters. The print section lists eight of these settings
 * and then appends the output of every child that implements IChildPrint. CreateChildren adds no
 * children, and Dispose clears the shared instance so that a later Create builds a new one.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev480.v311.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev480.v311.General
{
	public sealed class GeneralData : IndicatorChildBase, IChildPrint, IDisposable
	{
		#region command keys
		// r480 commands
		public const string CONFIGURATION_PASSWORD = "CFGPWD";
		public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
		public const string CONSECUTIVE_NUMBER = "CONSNUM";
		public const string DATE_FORMAT = "DATEFMT";
		public const string DATE_SEPARATOR = "DATESEP";
		public const string REGULATORY_MODE = "REGULAT";
		public const string TIME_FORMAT = "TIMEFMT";
		public const string TIME_SEPARATOR = "TIMESEP";
		
		public const string DEVICE_MODE = "EDP.DEVMOD";
		public const string STREAM_UPDATE_RATE = "EDP.STRUR#2";
		public const string UNIT_ID = "UID";

		// r480 commands
		public const string BATCHING_MODE = "SP.BATCHG";
		public const string POWERUP_MODE = "PWRUPMD";
		public const string ACCUM = "ACCUM";
		public const string ACCUM_RTZGRADS = "ACCUM.RTZGRADS";
		public const string POWER_SWITCH_MODE = "POWER";
		#endregion

		#region fields
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		#endregion

		#region Static Factory Method
		private static GeneralData m_singletonInstance;
		#endregion

		#region Constructor(s)
		/// <summary>
		/// The constructor is private, so Create is the only way to obtain an instance.
		/// </summary>
		private GeneralData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 35)
		{
			this.CreateChildren();
		}

		private void CreateChildren()
		{
			// There are no children of GeneralData yet. This is reserved for future expansion.
		}
		#endregion

		#region Interface Handlers

		#region public string GetPrintData(IPrintController printController)
		/// <summary>
		/// Gets all of the Print data
		/// </summary>
		/// <returns>A string containing dataset information</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity; the builder grows if the text is
			// longer.
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Features\r\n");
			sb.Append("Regulatory Mode: " + Parameters[REGULATORY_MODE].ToString() + "\r\n");
			sb.Append("Consecutive Number Start: " + Parameters[CONSECUTIVE_NUMBER_START].ToString() + "\r\n");
			sb.Append("Consecutive Number: " + Parameters[CONSECUTIVE_NUMBER].ToString() + "\r\n");
			sb.Append("Unit ID: " + Parameters[UNIT_ID].ToString() + "\r\n");
			sb.Append("Time Seperator: " + Parameters[TIME_SEPARATOR].ToString() + "\r\n");
			sb.Append("Time Format: " + Parameters[TIME_FORMAT].ToString() + "\r\n");
			sb.Append("Date Seperator: " + Parameters[DATE_SEPARATOR].ToString() + "\r\n");
			sb.Append("Date Format: " + Parameters[DATE_FORMAT].ToString() + "\r\n");
			sb.Append("\r\n");

			// Children are printed after the blank line that ends this section, each through its
			// own GetPrintData, and children without IChildPrint are skipped.
			foreach(IndicatorChildBase child in this.Children)
			{
				IChildPrint iChildPrint = child as IChildPrint;
				if(iChildPrint != null)
				{
					sb.Append(iChildPrint.GetPrintData(pc));
				}
			}

			return sb.ToString();
		}
		#endregion public string GetPrintData(IPrintController printController)

		#endregion Interface Handlers

		#region public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
		/// <summary>
		/// After the first call, the arguments are ignored and the existing instance is returned.
		/// </summary>
		public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if(m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		#endregion public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)

		#region Dispose()

		/// <summary>
		/// This only clears the shared instance; because the class lists IDisposable itself, calls
		/// through that interface also land here, and the base Dispose is not called.
		/// </summary>
		public new void Dispose()
		{
			m_singletonInstance = null;
		}

		#endregion
	}
}
