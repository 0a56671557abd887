using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v114.General
{
	/// <summary>
	/// Collects the indicator's general settings from three datasets. The base constructor loads
	/// the FEATURES dataset, and this class then adds the GENERAL and TRUCK datasets. It also owns
	/// two child objects, the industrial regulatory settings and the soft keys, and prints them
	/// after its own section.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IChildPrint
	{
		#region Constants
		/// <summary>
		/// Public keys into the loaded parameters. Other classes read some of them too:
		/// IndustrialModeData looks up REGULATORY_MODE through Indicator.GeneralFeatures.
		/// GetPrintData prints only some of these keys; for example, the keyboard lock, language
		/// and truck keys are not printed.
		/// </summary>
		public const String UNIT_ID                 = "UID";
		public const String CONSECUTIVE_NUMBER_START = "CONSTUP";
		public const String CONSECUTIVE_NUMBER      = "CONSNUM";
		public const String KEYBOARD_LOCK           = "KYBDLK";
		public const String ZERO_KEYBOARD_LOCK      = "ZERONLY";
		public const String KHOLDINTERVAL			= "KHOLDINTERVAL";
		public const String KHOLDTIME				= "KHOLDTIME";
		public const String REMOTE_PRINTDESTINATION = "REMOTE.PRINTDESTINATION";
		public const String PERSISTENTTARE = "PERSISTENTTARE";
		public const String LANGUAGE = "LANGUAGE";
		public const String DATE_FORMAT = "DATEFMT";
		public const String DATE_SEPARATOR  = "DATESEP";
		public const String TIME_FORMAT = "TIMEFMT";
		public const String TIME_SEPARATOR  = "TIMESEP";
		public const String GRAVITY_ADJUST  = "LOCALE";
		public const String LAT_LOC         = "LAT.LOC";
		public const String ELEV_LOC        = "ELEV.LOC";
		public const String DEST_LAT_LOC    = "DEST.LAT.LOC";
		public const String DEST_ELEV_LOC   = "DEST.ELEV.LOC";
		public const String DEST_GRAV_LOC   = "DEST.GRAV.LOC";
		public const String GRAV_LOC        = "GRAV.LOC";
		public const String TRUCK_IDOVERWRITE = "TRUCK.IDOVRWRT";
		public const String TRUCK_MODE = "TRUCK.MODE";
		public const String ALIBI           = "ALIBI.ENABLED";
		public const String REGULATORY_MODE = "REGULAT";
		#endregion
		#region Private Constants
		private const String FEATURES_XPATH = "//Revolution/Indicator/Dataset[@type='FEATURES']";
		private const String GENERAL_XPATH  = "//Revolution/Indicator/Dataset[@type='GENERAL']";
		private const String TRUCK_XPATH    = "//Revolution/Indicator/Dataset[@type='TRUCK']";
		#endregion
		#region Private Fields
		private IndustrialModeData m_industMode;
		private SoftKeyCollection m_softKeys;
		#endregion
		#region Constructors
		/// <summary>
		/// The steps run in a fixed order. The base loads FEATURES, then GENERAL and TRUCK are
		/// loaded, and the children are created last, using the configuration document and
		/// indicator held by the base.
		/// </summary>
		public GeneralData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc,"//Revolution/Indicator/Dataset[@type='FEATURES']", indicator, 35)
		{
			this.LoadXmlParameters("//Revolution/Indicator/Dataset[@type='GENERAL']");
			this.LoadXmlParameters("//Revolution/Indicator/Dataset[@type='TRUCK']");
			this.CreateChildren();
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// The industrial settings are built with a constructor, while the soft keys come from the
		/// SoftKeyCollection.Create factory. Both are registered with AddChild. The order they are
		/// added fixes the order their print sections follow the Features section.
		/// </summary>
		private void CreateChildren()
		{
			m_industMode = new IndustrialModeData(this.ConfigDoc, this.Indicator);
			m_softKeys = SoftKeyCollection.Create(this.ConfigDoc, this.Indicator);
			this.AddChild(m_industMode);
			this.AddChild(m_softKeys);
		}
		#endregion
		#region IChildPrint Members
		/// <summary>
		/// Because this is an explicit interface implementation, it can only be called through an
		/// IChildPrint reference. It builds one text block. The block starts with the controller's
		/// section token and a "Features" heading, followed by one "Label: value" line per chosen
		/// parameter with CRLF endings. For example, a unit ID value of 5 gives "Unit ID: 5\r\n". A
		/// blank line closes the section, and then the children's own sections are appended.
		/// </summary>
		string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength is only the starting capacity, so the builder still grows if the
			// children's text makes the result longer.
			StringBuilder data = new StringBuilder(IndicatorChildBase.MaxPrintLength);

			data.Append(pc.SectionToken + "Features\r\n");
			data.Append(String.Format("Consecutive Number Start{0}{1}\r\n", ": ", this.Parameters[CONSECUTIVE_NUMBER_START]));
			data.Append(String.Format("Consecutive Number{0}{1}\r\n", ": ", this.Parameters[CONSECUTIVE_NUMBER]));
			data.Append(String.Format("Unit ID{0}{1}\r\n", ": ", this.Parameters[UNIT_ID]));
			data.Append(String.Format("Time Separator{0}{1}\r\n", ": ", this.Parameters[TIME_SEPARATOR]));
			data.Append(String.Format("Time Format{0}{1}\r\n", ": ", this.Parameters[TIME_FORMAT]));
			data.Append(String.Format("Date Separator{0}{1}\r\n", ": ", this.Parameters[DATE_SEPARATOR]));
			data.Append(String.Format("Date Format{0}{1}\r\n", ": ", this.Parameters[DATE_FORMAT]));
			data.Append(String.Format("Gravity Adjustment{0}{1}\r\n", ": ", this.Parameters[GRAVITY_ADJUST]));
			data.Append(String.Format("Elevation{0}{1}\r\n", ": ", this.Parameters[ELEV_LOC]));
			data.Append(String.Format("Latitude{0}{1}\r\n", ": ", this.Parameters[LAT_LOC]));
			data.Append(String.Format("Destination Gravity Factor{0}{1}\r\n", ": ", this.Parameters[DEST_GRAV_LOC]));
			data.Append(String.Format("Origin Gravity Factor{0}{1}\r\n", ": ", this.Parameters[GRAV_LOC]));
			data.Append(String.Format("Key Press Interval{0}{1}\r\n", ": ", this.Parameters[KHOLDINTERVAL]));
			data.Append(String.Format("Key Press Time{0}{1}\r\n", ": ", this.Parameters[KHOLDTIME]));
			data.Append(String.Format("Regulatory Mode{0}{1}\r\n", ": ", this.Parameters[REGULATORY_MODE]));
			data.Append("\r\n");
			// Children are visited in the order CreateChildren added them, so the industrial
			// section comes before any soft key section.
			foreach (IndicatorChildBase child in this.Children)
			{
				// A child that does not implement IChildPrint gives null from the as-cast and is
				// skipped without adding any text.
				IChildPrint childPrint = child as IChildPrint;
				if (childPrint != null)
				{
					data.Append(childPrint.GetPrintData(pc));
				}
			}
			return data.ToString();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Returns the same instance that was registered as a child in CreateChildren. It is not a
		/// copy.
		/// </summary>
		public IndustrialModeData IndustrialModeSettings
		{
			get { return m_industMode; }
		}
		public SoftKeyCollection SoftKeys
		{
			get { return m_softKeys; }
		}
		#endregion
	}
	#region Industrial Mode
	/// <summary>
	/// Holds the settings from the REGULATORY dataset. They are sent to the indicator only while
	/// the general regulatory mode is industrial, and they can be printed as their own section.
	/// </summary>
	public class IndustrialModeData : IndicatorChildBase, IChildPrint
	{
		#region Constants
		/// <summary>
		/// Keys into the REGULATORY dataset. The last six (NEGTOTAL, AZTNET, MANUALCLEARTARE,
		/// TAREINMOTION, ZEROINMOTION, UNDERLOAD) are not printed by GetPrintData.
		/// </summary>
		public const String AGENCY                                      = "AUDAGNCY";
		public const String SNAPSHOT                                    = "REG.SNPSHOT";
		public const String ZTARE                                       = "REG.ZTARE";
		public const String KTARE                                       = "REG.KTARE";
		public const String MTARE                                       = "REG.MTARE";
		public const String NTARE                                       = "REG.NTARE";
		public const String CTARE                                       = "REG.CTARE";
		public const String NEGTOTAL                                    = "REG.NEGTOTAL";
		public const String PRTMOT                                      = "REG.PRTMOT";
		public const String PRINTPT                               = "REG.PRINTPT";
		public const String REGBASE                               = "REG.OVRBASE";
		public const String AZTNET                                = "REG.AZTNET";
		public const String MANUALCLEARTARE                       = "REG.MANUALCLEARTARE";
		public const String TAREINMOTION                          = "REG.TAREINMOTION";
		public const String ZEROINMOTION                          = "REG.ZEROINMOTION";
		public const String UNDERLOAD                             = "REG.UNDERLOAD";
		public const String DISPLAYCAPACITY                       = "REG.DISPLAYCAPACITY";
		public const String DISPLAYCOUNTBY                        = "REG.DISPLAYCOUNTBY";
		#endregion
		#region Private Constants
		private const String XPATH                                      = "//Revolution/Indicator/Dataset[@type='REGULATORY']";
		#endregion
		#region Constructors
		public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, IndustrialModeData.XPATH, indicator, 50)
		{

		}
		#endregion
		#region Virtual Methods
		/// <summary>
		/// Checks the regulatory mode before sending. The mode entry from the indicator's general
		/// features must be a SerialCommandList, because it is cast directly. Its MachineValue is
		/// compared with "INDUST" ignoring case, so "indust" also matches. For any other value the
		/// base send is skipped.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<String, Boolean> callbackFunc)
		{
			// Starts as true, so when sending is skipped the caller still sees success instead of
			// a failure.
			bool ret = true;
			if (String.Compare(((SerialCommandList)Indicator.GeneralFeatures[GeneralData.REGULATORY_MODE]).MachineValue, "INDUST", true) == 0)
			{
				ret = base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
			}
			return ret;
		}
		#endregion
		#region IChildPrint Members

		/// <summary>
		/// Prints a fixed list of twelve of the eighteen keys. Values are read through this class's
		/// own indexer rather than Parameters. No children are printed here.
		/// </summary>
		string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder data = new StringBuilder(IndicatorChildBase.MaxPrintLength);
			data.Append(pc.SectionToken + "Industrial Regulatory Mode Settings\r\n");
			data.Append(String.Format("Agency{0}{1}\r\n", ": ", this[IndustrialModeData.AGENCY]));
			data.Append(String.Format("Use Scale or Display Data{0}{1}\r\n", ": ", this[IndustrialModeData.SNAPSHOT]));
			data.Append(String.Format("Remove Tare on Zero{0}{1}\r\n", ": ", this[IndustrialModeData.ZTARE]));
			data.Append(String.Format("Always Allow Keyed Tare{0}{1}\r\n", ": ", this[IndustrialModeData.KTARE]));
			data.Append(String.Format("Multiple Tare Action{0}{1}\r\n", ": ", this[IndustrialModeData.MTARE]));
			data.Append(String.Format("Allow Negative Tare{0}{1}\r\n", ": ", this[IndustrialModeData.NTARE]));
			data.Append(String.Format("Clear Tare from Keypad{0}{1}\r\n", ": ", this[IndustrialModeData.CTARE]));
			data.Append(String.Format("Allow Print in Motion{0}{1}\r\n", ": ", this[IndustrialModeData.PRTMOT]));
			data.Append(String.Format("Add PT to Keyed Tare Printout{0}{1}\r\n", ": ", this[IndustrialModeData.PRINTPT]));
			data.Append(String.Format("Zero Base{0}{1}\r\n", ": ", this[IndustrialModeData.REGBASE]));
			data.Append(String.Format("Display Capacity{0}{1}\r\n", ": ", this[IndustrialModeData.DISPLAYCAPACITY]));
			data.Append(String.Format("Display Count By{0}{1}\r\n", ": ", this[IndustrialModeData.DISPLAYCOUNTBY]));
			// The trailing blank line separates this section from whatever text the parent appends
			// next.
			data.Append("\r\n");

			return data.ToString();
		}
		#endregion
	}
	#endregion
}
