/*
 * Holds the indicator's general feature settings, read from the configuration XML Dataset whose
 * type is General, and turns them into a printable text section. The constructor hands the
 * document and XPath to the base class, then builds two child datasets, industrial-mode settings
 * and soft keys, and registers each with AddChild. Printing writes one 'Label: value' line per
 * listed parameter key, then a blank line. It then appends the text of each child in Children that
 * implements IChildPrint, so the general lines come before any child section. The accessors expose
 * the same child instances that were registered.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.v204.Base;

namespace EVTADOR.Revolution.revcounterpart.v204.General
{
	/// <summary>
	/// Besides its own key/value parameters, this class owns the industrial-mode and soft-key child
	/// datasets and exposes them through the accessors at the end.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IChildPrint
	{
		/// <summary>
		/// Selects the Dataset element whose type attribute is General; this path is passed to the
		/// base constructor.
		/// </summary>
		const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

		/// <summary>
		/// These are set once in CreateChildren and also added as children, so each accessor
		/// returns the very object that the Children loop in GetPrintData visits.
		/// </summary>
		private IndustrialModeData				m_industMode;
		private SoftKeyData						m_softKeys;

		/// <summary>
		/// These are keys into Parameters, and GetPrintData looks values up by these names. Only
		/// keys that have a line in GetPrintData appear in the printout. The password keys, for
		/// example, have no print line, so adding a constant here does not print it.
		/// </summary>
		public const string REGULATORY_WORDING				= "REGWORD";
		public const string REGULATORY_MODE					= "REGULAT";
		public const string TARE_ROUND						= "TAREROUND";
		public const string CONSECUTIVE_NUMBER_START		= "CONSTUP";
		public const string CONSECUTIVE_NUMBER				= "CONSNUM";
		public const string CONFIGURATION_PASSWORD			= "CFGPWD";
		public const string SETPOINT_PASSWORD				= "SPPWD";
		public const string UNIT_ID							= "UID";
		public const string DECIMAL_FORMAT					= "DECFMT";
		public const string TIME_SEPARATOR					= "TIMESEP";
		public const string TIME_FORMAT						= "TIMEFMT";
		public const string DATE_SEPARATOR					= "DATESEP";
		public const string DATE_FORMAT						= "DATEFMT";
		public const string DSPRATE							= "DSPRATE";
		public const string STANDBY							= "STNDBY";
		public const string CALIBRATION_PASSWORD			= "CALPWD";
		public const string TEST_PASSWORD					= "TSTPWD";
		public const string TIMEDATE_PASSWORD				= "TDPWD";
		public const string ID_PASSWORD						= "IDPWD";
		public const string RECALL							= "RECALL";
		public const string KEYLOCK_SAMPLE					= "KEYLCK.SAMPLE";
		public const string KEYLOCK_GROSSNET				= "KEYLCK.GRSNET";
		public const string KEYLOCK_ZERO					= "KEYLCK.ZERO";
		public const string KEYLOCK_PRINT					= "KEYLCK.PRINT";
		public const string KEYLOCK_TARE					= "KEYLCK.TARE";
		public const string KEYLOCK_UNITWEIGHT				= "KEYLCK.UNITWT";
		public const string KEYLOCK_UNITS					= "KEYLCK.UNITS";
		public const string KEYLOCK_NUMERIC					= "KEYLCK.NUMBER";
		public const string KEYLOCK_MENU					= "KEYLCK.MENU";

		public const string DISPLAY_BRIGHTNESS				= "DSPBRIGHT";
		public const string DISPLAY_CONTRAST				= "CONTRAST";
		public const string DISPLAY_IMAGE					= "IMAGE";
		public const string NEWITEM							= "NEWITEM";
		public const string CHECK_STABILITY					= "CHECKSTABILITY";
		public const string DISPLAY_ACCURACY				= "DISPACC";
		public const string LOT_UPDATE						= "LOTUPDT";
		public const string NEGATIVE_COUNT					= "NEGCOUNT";
		public const string REZERO							= "REZERO";
		public const string SAMPLE_QUANTITY					= "SAMPLQTY";
		public const string TRANSFER_TARE					= "TRANSFERTARE";
		public const string TRANSFER_UNIT_WEIGHT			= "TRANSFERUNITWEIGHT";
		public const string UNIT_WEIGHT_BASE				= "UNITWTBASE";
		public const string UNIT_WEIGHT_UPDATE				= "UNITWTUPDATE";
		public const string DISPLAY_MODE					= "DSPMODE";
		public const string KEYBEEP							= "KEYBEEP";
		public const string INSUFFICIENT_SAMPLE				= "INSFSMPL";
		public const string XFRSMPL							= "XFRSMPL";
		public const string BATCHING						= "BATCHNG";
		public const string OPTCARD_COMMAND					= "OPTCARD";
		public const string REMOVTSP						= "REMOVTSP";
		

		public const string SINGLEID						= "SINGLEID";
		public const string TOTAL							= "TOTAL";

		
		

		/// <summary>
		/// The 35 is passed to the base unexplained and is not used in this file. CreateChildren
		/// hands ConfigDoc and Indicator on to the children, so it is called only after the base
		/// constructor has run.
		/// </summary>
		public GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
		{
			CreateChildren();
		}

		private void CreateChildren()
		{
			m_industMode = new IndustrialModeData(ConfigDoc, Indicator);
			// Unlike the industrial-mode child, the soft-key child comes from the
			// SoftKeyData.Create factory rather than from a constructor.
			m_softKeys = SoftKeyData.Create(ConfigDoc, Indicator);

			// Registering both children is what lets GetPrintData reach their printouts through
			// Children; a child created but not added would be left out of the printout.
			AddChild(m_industMode);
			AddChild(m_softKeys);
		}

		#region IChildPrint
		/// <summary>
		/// This is an explicit interface implementation, so it can be called only through an
		/// IChildPrint reference, the way the child loop below calls it.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity. The StringBuilder grows if the text
			// gets longer, so output is never cut off at that length.
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			
			// The child sections also put pc.SectionToken before their own titles, so every
			// section in the combined text starts with the same token.
			sb.Append(pc.SectionToken + "Features\r\n");
			// Each line is the label, then ': ' from the first format argument, then the value
			// from Parameters, then CRLF. For example, the Unit ID line reads 'Unit ID: ' followed
			// by the text of Parameters[UNIT_ID]. A key missing from Parameters is handled by that
			// indexer, not here.
			sb.Append(String.Format("Regulatory Wording{0}{1}\r\n", (":" + " "), Parameters[REGULATORY_WORDING]));
			sb.Append(String.Format("Regulatory Mode{0}{1}\r\n", (":" + " "), Parameters[REGULATORY_MODE]));
			sb.Append(String.Format("Consecutive Number Start{0}{1}\r\n", (":" + " "), Parameters[CONSECUTIVE_NUMBER_START]));
			sb.Append(String.Format("Consecutive Number{0}{1}\r\n", (":" + " "), Parameters[CONSECUTIVE_NUMBER]));
			sb.Append(String.Format("Unit ID{0}{1}\r\n", (":" + " "), Parameters[UNIT_ID]));
			sb.Append(String.Format("Decimal Format{0}{1}\r\n", (":" + " "), Parameters[DECIMAL_FORMAT]));
			sb.Append(String.Format("Time Separator{0}{1}\r\n", (":" + " "), Parameters[TIME_SEPARATOR]));
			sb.Append(String.Format("Time Format{0}{1}\r\n", (":" + " "), Parameters[TIME_FORMAT]));
			sb.Append(String.Format("Date Separator{0}{1}\r\n", (":" + " "), Parameters[DATE_SEPARATOR]));
			sb.Append(String.Format("Date Format{0}{1}\r\n", (":" + " "), Parameters[DATE_FORMAT]));
			sb.Append(String.Format("Display Brightness{0}{1}\r\n", (":" + " "), Parameters[DISPLAY_BRIGHTNESS]));
			sb.Append(String.Format("Display Contrast{0}{1}\r\n", (":" + " "), Parameters[DISPLAY_CONTRAST]));
			sb.Append(String.Format("Display Image{0}{1}\r\n", (":" + " "), Parameters[DISPLAY_IMAGE]));
			sb.Append(String.Format("Display Rate{0}{1}\r\n", (":" + " "), Parameters[DSPRATE]));
			sb.Append(String.Format("Tare Rounding{0}{1}\r\n", (":" + " "), Parameters[TARE_ROUND]));
			sb.Append(String.Format("Key Beep{0}{1}\r\n", (":" + " "), Parameters[KEYBEEP]));
			sb.Append(String.Format("Option Card Type{0}{1}\r\n", (":" + " "), Parameters[OPTCARD_COMMAND]));
			sb.Append(String.Format("Recall Values Over Power Cycle{0}{1}\r\n", (":" + " "), Parameters[RECALL]));
			sb.Append(String.Format("Standby Time{0}{1}\r\n", (":" + " "), Parameters[STANDBY]));
			sb.Append(String.Format("Batching{0}{1}\r\n", (":" + " "), Parameters[BATCHING]));
			sb.Append(String.Format("Totalization Motion Check{0}{1}\r\n", (":" + " "), Parameters[TOTAL]));
			sb.Append(String.Format("Single ID{0}{1}\r\n", (":" + " "), Parameters[SINGLEID]));
			sb.Append(String.Format("New Item{0}{1}\r\n", (":" + " "), Parameters[NEWITEM]));
			sb.Append(String.Format("Check Stability{0}{1}\r\n", (":" + " "), Parameters[CHECK_STABILITY]));
			sb.Append(String.Format("Display Accruacy{0}{1}\r\n", (":" + " "), Parameters[DISPLAY_ACCURACY]));
			sb.Append(String.Format("Lot Update{0}{1}\r\n", (":" + " "), Parameters[LOT_UPDATE]));
			sb.Append(String.Format("Negative Count{0}{1}\r\n", (":" + " "), Parameters[NEGATIVE_COUNT]));
			sb.Append(String.Format("Rezero{0}{1}\r\n", (":" + " "), Parameters[REZERO]));
			sb.Append(String.Format("Insufficient Sample{0}{1}\r\n", (":" + " "), Parameters[INSUFFICIENT_SAMPLE]));
			sb.Append(String.Format("Sample Quantity{0}{1}\r\n", (":" + " "), Parameters[SAMPLE_QUANTITY]));
			sb.Append(String.Format("Transfer Tare{0}{1}\r\n", (":" + " "), Parameters[TRANSFER_TARE]));
			sb.Append(String.Format("Transfer Unit Weight{0}{1}\r\n", (":" + " "), Parameters[TRANSFER_UNIT_WEIGHT]));
			sb.Append(String.Format("Unit Weight Base{0}{1}\r\n", (":" + " "), Parameters[UNIT_WEIGHT_BASE]));
			sb.Append(String.Format("Unit Weight Update{0}{1}\r\n", (":" + " "), Parameters[UNIT_WEIGHT_UPDATE]));
			sb.Append(String.Format("Display Mode{0}{1}\r\n", (":" + " "), Parameters[DISPLAY_MODE]));
			sb.Append(String.Format("Transfer On Sample{0}{1}\r\n", (":" + " "), Parameters[XFRSMPL]));
			sb.Append(String.Format("Remove Training Spaces From ID{0}{1}\r\n", (":" + " "), Parameters[REMOVTSP]));

			// The key-lock settings follow the feature lines as a separate group but stay inside
			// the Features section, before the blank line that ends it.
			sb.Append(String.Format("Key Lock Zero{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_ZERO]));
			sb.Append(String.Format("Key Lock Units{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_UNITS]));
			sb.Append(String.Format("Key Lock Print{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_PRINT]));
			sb.Append(String.Format("Key Lock Tare{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_TARE]));
			sb.Append(String.Format("Key Lock Gross/Net{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_GROSSNET]));
			sb.Append(String.Format("Key Lock Sample{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_SAMPLE]));
			sb.Append(String.Format("Key Lock Unit Weight{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_UNITWEIGHT]));
			sb.Append(String.Format("Key Lock Menu{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_MENU]));
			sb.Append(String.Format("Key Lock Numeric{0}{1}\r\n", (":" + " "), Parameters[KEYLOCK_NUMERIC]));

			// This blank line ends the Features section, so any child output starts on a line of
			// its own.
			sb.Append("\r\n");
			
			// Each element is typed as IndicatorChildBase by the loop variable, so an element of
			// any other type would throw InvalidCastException. Children that do not implement
			// IChildPrint make the as-cast return null and are skipped without error.
			foreach (IndicatorChildBase o in Children)
			{
				IChildPrint cp = (o as IChildPrint);

				if (cp != null)
				{
					// Child text is added in the order Children yields it; each child supplies its
					// own header and trailing blank line.
					sb.Append(cp.GetPrintData(pc));
				}
			}

			return sb.ToString();
		}
		#endregion

		#region Accessors
		/// <summary>
		/// This returns the same instance that was registered in Children, so changes made through
		/// it show up in that child's part of the printout.
		/// </summary>
		public IndustrialModeData IndustrialModeSettings
		{
			get { return m_industMode; }
		}

		public SoftKeyData SoftKeys 
		{
			get { return m_softKeys; }
		}
		#endregion
	}
}
