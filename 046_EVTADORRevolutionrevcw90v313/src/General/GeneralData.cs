/*
 * GeneralData reads the General dataset of an indicator configuration and builds a printable
 * summary of it. The constructor hands the XML document, XPath and indicator to
 * IndicatorChildBase, then creates an IndustrialModeData child on the same document and registers
 * it with AddChild. GetPrintData writes a Features section from selected General parameters, then
 * appends the print output of each child that implements IChildPrint.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcw90.v313.Base;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revcw90.v313.General
{
	/// <summary>
	/// Summary description for GeneralData.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IChildPrint
	{
		#region Constructor
		/// <summary>
		/// The leading "//" lets the XPath find the General Dataset element at any depth of the
		/// document, not only directly under the root.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		
		public GeneralData(XmlDocument xmlDoc, Indicator indicator)
			:base(xmlDoc, XPATH, indicator, 35)
		{
			// Runs after the base constructor, so the child is built from the ConfigDoc and
			// Indicator held by the base.
			CreateChildren();
		}
		#endregion	

		#region Private Methods
		private void CreateChildren()
		{	
			// The child reads its own IndustrialMode dataset from the same document, and AddChild
			// puts it in Children so the print loop reaches it.
			m_industMode = new IndustrialModeData(ConfigDoc, Indicator);
			AddChild(m_industMode);
		}		
		#endregion

		#region Private Members
		private IndustrialModeData m_industMode;
		#endregion

		#region GeneralData keys
		/// <summary>
		/// These keys index Parameters. Only some are printed below; the passwords, key locks,
		/// standby and display brightness are left out of the printout.
		/// </summary>
		public const string REGULATORY_WORDING		= "REGWORD";
		public const string REGULATORY_MODE			= "REGULAT";
		public const string CONSECUTIVE_NUMBER_START= "CONSTUP";
		public const string CONSECUTIVE_NUMBER		= "CONSNUM";
		public const string CONFIGURATION_PASSWORD	= "CFGPWD";			
		public const string UNIT_ID					= "UID";	
		public const string DECIMAL_FORMAT			= "DECFMT";
		public const string TIME_SEPARATOR			= "TIMESEP";
		public const string TIME_FORMAT				= "TIMEFMT";
		public const string DATE_SEPARATOR			= "DATESEP";
		public const string DATE_FORMAT				= "DATEFMT";
		public const string DSPRATE					= "DSPRATE";
		public const string STANDBY					= "STNDBY";
		public const string CALIBRATION_PASSWORD	= "CALPWD";
		public const string TEST_PASSWORD			= "TSTPWD";
		public const string TIMEDATE_PASSWORD		= "TDPWD";
		public const string ID_PASSWORD				= "IDPWD";
		public const string ACCUM_PASSWORD			= "ACCPWD";
		public const string RECALL					= "RECALL";
		public const string MODE					= "MODE";
		public const string VALSET					= "VALSET";
		public const string NEGCKW					= "NEGCKW";
		public const string IDMODE					= "ID";
		public const string DATATYPE				= "DATATYPE";
		public const string DATAPORT				= "DATAPORT";
		public const string LIGHTS					= "LIGHTS";
		public const string KEYLOCK_OVER			= "KEYLCK.OVER";
		public const string KEYLOCK_UNDER			= "KEYLCK.UNDER";
		public const string KEYLOCK_ZERO			= "KEYLCK.ZERO";
		public const string KEYLOCK_UNITS			= "KEYLCK.UNITS";
		public const string KEYLOCK_PRINT			= "KEYLCK.PRINT";
		public const string KEYLOCK_TARE			= "KEYLCK.TARE";
		public const string KEYLOCK_ID				= "KEYLCK.ID";
		public const string KEYLOCK_TARGET			= "KEYLCK.TARGET";
		public const string KEYLOCK_NUMERIC			= "KEYLCK.NUMBER";
		public const string DISPLAY_BRIGHTNESS		= "DSPBRIGHT";
		#endregion

		#region IChildPrint interface methods
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity; the builder grows if the text is
			// longer.
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

			// The section header starts with the print controller's SectionToken.
			sb.Append(pc.SectionToken + "Features\r\n");
			sb.Append("Regulatory Wording: " + Parameters[REGULATORY_WORDING].ToString() + "\r\n");
			sb.Append("Regulatory Mode: " + Parameters[REGULATORY_MODE].ToString() + "\r\n");
			sb.Append("Consecutive Number Start: " + Parameters[CONSECUTIVE_NUMBER_START].ToString() + "\r\n");
			sb.Append("Consecutive Number: " + Parameters[CONSECUTIVE_NUMBER].ToString() + "\r\n");
			sb.Append("Unit ID: " + Parameters[UNIT_ID].ToString() + "\r\n");
			sb.Append("Decimal Format: " + Parameters[DECIMAL_FORMAT].ToString() + "\r\n");
			sb.Append("Time Seperator: " + Parameters[TIME_SEPARATOR].ToString() + "\r\n");
			sb.Append("Time Format: " + Parameters[TIME_FORMAT].ToString() + "\r\n");
			sb.Append("Date Seperator: " + Parameters[DATE_SEPARATOR].ToString() + "\r\n");
			sb.Append("Date Format: " + Parameters[DATE_FORMAT].ToString() + "\r\n");
			sb.Append("Display Rate: " + Parameters[DSPRATE].ToString() + "\r\n");
			sb.Append("Data Type: " + Parameters[DATATYPE].ToString() + "\r\n");
			sb.Append("Data Port: " + Parameters[DATAPORT].ToString() + "\r\n");
			
			// A blank line separates this section from the child sections that follow.
			sb.Append("\r\n");
			
			// Children print in the order they were added. A child that does not implement
			// IChildPrint gives null from the as-cast and is skipped.
			foreach(IndicatorChildBase child in Children )
			{
				IChildPrint c = child as IChildPrint;
				if(c != null)
				{
					sb.Append(c.GetPrintData(pc));
				}
			}
			
			return sb.ToString();
		}
		#endregion
		/// <summary>
		/// Returns the child created in the constructor, the same object that prints after the
		/// Features section.
		/// </summary>
		public IndustrialModeData IndustrialModeSettings
		{
			get
			{
				return m_industMode;
			}
		}
	}
}
