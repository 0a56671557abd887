/*
 * Holds the scale configuration of a connected indicator as one shared instance. Each parameter
 * has a two-element array: a factory-default slot at DEFINDEX and a user slot at USRINDEX. Text
 * parameters are stored as machine codes and are translated to and from display text through
 * static TextList tables, which are rebuilt at construction from the configuration XML. Values
 * come in through LoadFactoryDefaults, Load from a key/value dictionary, or GetFromIndicator. They
 * go out through GetConfigData as KEY=value lines and through GetPrintData as a labelled report. A
 * CalibrationData child is created in CreateMyChildren and takes part in each load, reset, export,
 * print and dirty check.
 */
namespace EVTADOR.Revolution.rev420.v311
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;
	
	/// <summary>
	/// Builds off of IndicatorChildBase.
	/// </summary>
	public sealed class ScalesData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Lookup tables that pair display text with machine codes. They are static, so every
		/// instance shares them, and each construction rebuilds them in LoadLists.
		/// </summary>
		private static TextList m_ZTrackBands;
		private static TextList m_ZRanges;
		private static TextList m_MotionBands;
		private static TextList m_OverloadValues;
		private static TextList m_TareFunctions;
		private static TextList m_DigitalFilters;
		private static TextList m_DFSensitivities;
		private static TextList m_DFThresholds;
		private static TextList m_DecimalPoints;
		private static TextList m_DisplayDivisions;
		private static TextList m_Units;
		private static TextList m_SampleRates;
		private static TextList m_DisplayRates;

		/// <summary>
		/// Calibration child, assigned in CreateMyChildren. Load, GetConfigData, IsDirty,
		/// ReloadDefaults, GetPrintData and Dispose all dereference it, so it has to exist before
		/// any of them runs.
		/// </summary>
		private CalibrationData m_myCalibrationData;
		/// <summary>
		/// The instance that Create hands out. Dispose sets it back to null so that the next Create
		/// builds a fresh object.
		/// </summary>
		private static ScalesData m_singletonInstance;
		
		/// <summary>
		/// In every parameter array, the DEFINDEX slot holds the factory default and the USRINDEX
		/// slot holds the value the accessors read and write. Grads and the secondary multiplier
		/// are numeric; the other arrays hold machine codes from their matching TextList.
		/// </summary>
		private int[]		m_Grads = new int[2];
		private string[]	m_MotionBand = new string[2];
		private string[]	m_Overload = new string[2];
		private string[]	m_ZTrackBand = new string[2];
		private string[]	m_ZRange = new string[2];
		private string[]	m_TareFunction = new string[2];
		private string[]	m_DigitalFilter1 = new string[2];
		private string[]	m_DigitalFilter2 = new string[2];
		private string[]	m_DigitalFilter3 = new string[2];
		private string[]	m_DFSensitivity = new string[2];
		private string[]	m_DFThreshold = new string[2];
		private string[]	m_PriDecimalPoint = new string[2];
		private string[]	m_PriDisplayDiv = new string[2];
		private string[]	m_PriUnits = new string[2];
		private string[]	m_SecDecimalPoint = new string[2];
		private string[]	m_SecDisplayDiv = new string[2];
		private string[]	m_SecUnits = new string[2];
		private double[]	m_SecMultiplier = new double[2];
		private string[]	m_DisplayRate = new string[2];
		private string[]	m_SampleRate = new string[2];

		#region Constants

		/// <summary>
		/// XPath of this object's dataset node in the configuration document; it is handed to the
		/// base constructor.
		/// </summary>
		private const string	XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";
		/// <summary>
		/// Number of characters that GetFormattedSecondaryMultiplier counts as numeric before it
		/// stops copying.
		/// </summary>
		private const int		MAX_MULT_DIGITS = 6;

		/// <summary>
		/// Parameter keys. Each one serves as the name in exported KEY=value lines and as the
		/// lookup key for defaults, lists, dictionaries and indicator reads, so renaming one
		/// changes all of these together.
		/// </summary>
		private const string	GRADS = "GRADS";
		private const string	MOTBAND = "MOTBAND";
		private const string	OVRLOAD = "OVRLOAD";
		private const string	ZRANGE = "ZRANGE";
		private const string	ZTRKBND = "ZTRKBND";
		private const string	TAREFN = "TAREFN";
		private const string	DIGFLTR1 = "DIGFLTR1";
		private const string	DIGFLTR2 = "DIGFLTR2";
		private const string	DIGFLTR3 = "DIGFLTR3";
		private const string	DFSENS = "DFSENS";
		private const string	DFTHRH = "DFTHRH";
		/// <summary>
		/// The SEC keys have no lists of their own; the secondary settings reuse the lists built
		/// from the PRI keys.
		/// </summary>
		private const string	PRI_DECPNT = "PRI.DECPNT";
		private const string	PRI_DSPDIV = "PRI.DSPDIV";
		private const string	PRI_UNITS = "PRI.UNITS";
		private const string	SEC_DECPNT = "SEC.DECPNT";
		private const string	SEC_DSPDIV = "SEC.DSPDIV";
		private const string	SEC_UNITS = "SEC.UNITS";
		private const string	SEC_MULT = "SEC.MULT";
		private const string	DSPRATE = "DSPRATE";
		private const string	SMPRAT = "SMPRAT";
		#endregion Constants

		#region ConstructorDestructor
		
		/// <summary>
		/// The base constructor runs first with the dataset XPath; LoadLists then replaces the
		/// shared static tables.
		/// </summary>
		private ScalesData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}
		
		/// <summary>
		/// This Create() will create a new instance of ScalesData or return the exiting
		/// singleton instance that is already created.  Use this instead of "new".
		/// </summary>
		/// <returns>a new instance of ScalesData or an existing instance</returns>
		public static ScalesData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// While an instance exists, the arguments are ignored and the existing object is
			// returned, even if a different document or indicator is passed.
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new ScalesData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			// Clearing the static reference lets a later Create construct a new instance. The
			// static TextLists stay in place until that new constructor replaces them.
			m_singletonInstance = null;
			m_myCalibrationData.Dispose();
			m_myCalibrationData = null;
		}
		
		#endregion ConstructorDestructor

		/// <summary>
		/// The human readable (English) name for this object.
		/// This is a visible/user-directed string.
		/// </summary>
		protected internal override string ObjectName() { return "Scale Data"; }

		/// <summary>
		/// Every object is capable of having children.  This method is used to 
		/// seamlessly call out and create all child objects.
		/// </summary>
		/// <param name="xmlDoc">for reading their configuration off of</param>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// The child is created from the same document and this object's indicator.
			m_myCalibrationData = CalibrationData.Create(xmlDoc, Indicator);
		}

		/// <summary>
		/// In the reset to factory defaults case, we don't have a stream to 
		/// read, so we have to go and read the hard-coded xml node that's in 
		/// the config file.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// Grads and the secondary multiplier are parsed with the invariant culture, so a
				// default written as 2.5 reads the same under any system locale. If any lookup or
				// conversion throws, fields assigned before it keep their new values, later fields
				// keep their old ones, and the reload and dirty-flag steps are skipped.
				m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), System.Globalization.CultureInfo.InvariantCulture);
				m_MotionBand[DEFINDEX] = GetDefaultValue(MOTBAND);
				m_Overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
				m_ZTrackBand[DEFINDEX] = GetDefaultValue(ZTRKBND);
				m_ZRange[DEFINDEX] = GetDefaultValue(ZRANGE);
				m_TareFunction[DEFINDEX] = GetDefaultValue(TAREFN);
				m_DigitalFilter1[DEFINDEX] = GetDefaultValue(DIGFLTR1);
				m_DigitalFilter2[DEFINDEX] = GetDefaultValue(DIGFLTR2);
				m_DigitalFilter3[DEFINDEX] = GetDefaultValue(DIGFLTR3);
				m_DFSensitivity[DEFINDEX] = GetDefaultValue(DFSENS);
				m_DFThreshold[DEFINDEX] =  GetDefaultValue(DFTHRH);
				m_PriDecimalPoint[DEFINDEX] = GetDefaultValue(PRI_DECPNT);
				m_PriDisplayDiv[DEFINDEX] = GetDefaultValue(PRI_DSPDIV);
				m_PriUnits[DEFINDEX] = GetDefaultValue(PRI_UNITS);
				m_SecDecimalPoint[DEFINDEX] = GetDefaultValue(SEC_DECPNT);
				m_SecDisplayDiv[DEFINDEX] = GetDefaultValue(SEC_DSPDIV);
				m_SecUnits[DEFINDEX] = GetDefaultValue(SEC_UNITS);
				m_SecMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(SEC_MULT), System.Globalization.CultureInfo.InvariantCulture);
				m_DisplayRate[DEFINDEX] = GetDefaultValue(DSPRATE);
				m_SampleRate[DEFINDEX] = GetDefaultValue(SMPRAT);
				
				((IReloadDefaults)this).ReloadDefaults();
				// ReloadDefaults copies the defaults into the user slots and calls MarkAsDirty, so
				// clearing the flag has to come after it; otherwise a plain factory load would
				// look like an unsaved change.
				MarkAsNotDirty();
			}
			catch (Exception e)
			{
				// The exception is written to the trace output and not rethrown, so the caller
				// sees no error from a bad default.
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// This method is used to load the list objects.  It will take the original configuration
		/// file xml, parse it, and create the lists.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				// Each list is built from the pair of values that GetHRValue and GetMRValue give
				// for one key. One try covers the whole block, so a throw leaves the later lists
				// as they were from any earlier construction.
				m_ZTrackBands = new TextList(GetHRValue(ZTRKBND), GetMRValue(ZTRKBND));
				m_ZRanges = new TextList(GetHRValue(ZRANGE), GetMRValue(ZRANGE));

				m_MotionBands = new TextList(GetHRValue(MOTBAND), GetMRValue(MOTBAND));

				m_OverloadValues = new TextList(GetHRValue(OVRLOAD), GetMRValue(OVRLOAD));

				m_TareFunctions = new TextList(GetHRValue(TAREFN), GetMRValue(TAREFN));

				// One list serves all three digital filter parameters and is taken from the
				// DIGFLTR1 entry.
				m_DigitalFilters = new TextList(GetHRValue(DIGFLTR1), GetMRValue(DIGFLTR1));

				m_DFSensitivities = new TextList(GetHRValue(DFSENS), GetMRValue(DFSENS));
				m_DFThresholds = new TextList(GetHRValue(DFTHRH), GetMRValue(DFTHRH));

				// Only the primary keys are read here; the secondary decimal point, display
				// division and units share these same lists.
				m_DecimalPoints = new TextList(GetHRValue(PRI_DECPNT), GetMRValue(PRI_DECPNT));
                m_DisplayDivisions = new TextList(GetHRValue(PRI_DSPDIV), GetMRValue(PRI_DSPDIV));
                m_Units = new TextList(GetHRValue(PRI_UNITS), GetMRValue(PRI_UNITS));

				m_DisplayRates = new TextList(GetHRValue(DSPRATE), GetMRValue(DSPRATE));
                m_SampleRates = new TextList(GetHRValue(SMPRAT), GetMRValue(SMPRAT));
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Writes the user slot of every parameter as KEY=value lines ending in CR LF, in a fixed
		/// key order, then appends the calibration child's lines. For example, a Grads value of
		/// 10000 produces the line GRADS=10000.
		/// </summary>
		protected internal override string GetConfigData()
		{
			// MaxDataLength only sets the starting capacity; the builder grows if the text turns
			// out longer.
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append(GRADS + "=" + m_Grads[USRINDEX].ToString() + "\r\n");
			sb.Append(MOTBAND + "=" + m_MotionBand[USRINDEX] + "\r\n");
			sb.Append(OVRLOAD + "=" + m_Overload[USRINDEX] + "\r\n");
			sb.Append(ZRANGE + "=" + m_ZRange[USRINDEX] + "\r\n");
			sb.Append(ZTRKBND + "=" + m_ZTrackBand[USRINDEX] + "\r\n");
			sb.Append(TAREFN + "=" + m_TareFunction[USRINDEX] + "\r\n");
			sb.Append(DIGFLTR1 + "=" + m_DigitalFilter1[USRINDEX].ToString() + "\r\n");
			sb.Append(DIGFLTR2 + "=" + m_DigitalFilter2[USRINDEX] + "\r\n");
			sb.Append(DIGFLTR3 + "=" + m_DigitalFilter3[USRINDEX] + "\r\n");
			sb.Append(DFSENS + "=" + m_DFSensitivity[USRINDEX] + "\r\n");
			sb.Append(DFTHRH + "=" + m_DFThreshold[USRINDEX] + "\r\n");
			sb.Append(PRI_DECPNT + "=" + m_PriDecimalPoint[USRINDEX].ToString() + "\r\n");
			sb.Append(PRI_DSPDIV + "=" + m_PriDisplayDiv[USRINDEX] + "\r\n");
			sb.Append(PRI_UNITS + "=" + m_PriUnits[USRINDEX] + "\r\n");
			sb.Append(SEC_DECPNT + "=" + m_SecDecimalPoint[USRINDEX].ToString() + "\r\n");
			sb.Append(SEC_DSPDIV + "=" + m_SecDisplayDiv[USRINDEX] + "\r\n");
			sb.Append(SEC_UNITS + "=" + m_SecUnits[USRINDEX] + "\r\n");
			// The multiplier is written in the trimmed form from GetFormattedSecondaryMultiplier,
			// the same form used in the printout, not as the raw double.
			sb.Append(SEC_MULT + "=" + GetFormattedSecondaryMultiplier() + "\r\n");
			sb.Append(DSPRATE + "=" + m_DisplayRate[USRINDEX] + "\r\n");
			sb.Append(SMPRAT + "=" + m_SampleRate[USRINDEX] + "\r\n");

			sb.Append(m_myCalibrationData.GetConfigData());
			// While IsSending is true, only the calibration configuration lines go out; the
			// calibration data itself is added only when not sending.
			if (!IsSending)
				sb.Append(m_myCalibrationData.GetCalibrationData());

			return sb.ToString();
		}

		/// <summary>
		/// For the purposes of this ScalesData class, I'm performing the
		/// check against the textlist parameters.
		/// </summary>
		private bool VerifyParameters()
		{
			// Collects one message per problem, so every gap is reported in a single trace entry
			// rather than checking stopping at the first failure.
			bool ret = true;
			StringBuilder sb = new StringBuilder();

			// Each parameter test reads the default slot, not the user slot.
			if (m_Grads[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + GRADS + "\n");
			if (m_MotionBand[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + MOTBAND + "\n");
			if (m_Overload[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + OVRLOAD + "\n");
			if (m_ZTrackBand[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + ZTRKBND + "\n");
			if (m_ZRange[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + ZRANGE + "\n");
			if (m_TareFunction[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + TAREFN + "\n");
			if (m_DigitalFilter1[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + DIGFLTR1 + "\n");
			if (m_DigitalFilter2[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + DIGFLTR2 + "\n");
			if (m_DigitalFilter3[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + DIGFLTR3 + "\n");
			if (m_DFSensitivity [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + DFSENS + "\n");
			if (m_DFThreshold [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + DFTHRH + "\n");
			if (m_PriDecimalPoint [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PRI_DECPNT + "\n");
			if (m_PriDisplayDiv [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PRI_DSPDIV + "\n");
			if (m_PriUnits [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PRI_UNITS + "\n");
			if (m_SecDecimalPoint [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + SEC_DECPNT + "\n");
			if (m_SecDisplayDiv [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + SEC_DSPDIV + "\n");
			if (m_SecUnits [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + SEC_UNITS + "\n");
			if (m_SecMultiplier [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + SEC_MULT + "\n");
			if (m_SampleRate [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + SMPRAT + "\n");
			if (m_DisplayRate [DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + DSPRATE + "\n");

			// A list needs at least two entries to pass; a list with a single entry is reported as
			// empty as well.
			if (m_ZTrackBands.Count <= 1)
				sb.Append("Empty Textlist  - " + ZTRKBND + "\n");
			if (m_ZRanges.Count <= 1)
				sb.Append("Empty Textlist  - " + ZRANGE + "\n");
			if (m_MotionBands.Count <= 1)
				sb.Append("Empty Textlist  - " + MOTBAND + "\n");
			if (m_OverloadValues.Count <= 1)
				sb.Append("Empty Textlist  - " + OVRLOAD + "\n");
			if (m_TareFunctions.Count <= 1)
				sb.Append("Empty Textlist  - " + TAREFN + "\n");
			if (m_DigitalFilters.Count <= 1)
				sb.Append("Empty Textlist  - " + DIGFLTR1 + "\n");
			if (m_DFSensitivities.Count <= 1)
				sb.Append("Empty Textlist  - " + DFSENS + "\n");
			if (m_DFThresholds.Count <= 1)
				sb.Append("Empty Textlist  - " + DFTHRH + "\n");
			if (m_DecimalPoints.Count <= 1)
				sb.Append("Empty Textlist  - " + PRI_DECPNT + "\n");
			if (m_DisplayDivisions.Count <= 1)
				sb.Append("Empty Textlist  - " + PRI_DSPDIV + "\n");
			if (m_Units.Count <= 1)
				sb.Append("Empty Textlist  - " + PRI_UNITS + "\n");
			if (m_SampleRates.Count <= 1)
                sb.Append("Empty Textlist  - " + SMPRAT + "\n");
			if (m_DisplayRates.Count <= 1)
				sb.Append("Empty Textlist  - " + DSPRATE + "\n");

			// Any message at all makes the result false; true means no parameter or list problem
			// was found.
			if (sb.Length > 0)
			{
				System.Diagnostics.Trace.WriteLine(sb.ToString());
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Every parameter has a factory default and a user-entry value.
		/// Mark USR values same as factory.  Created primarily for
		/// the Restore To Factory Defaults functionality.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// Copies each default into its user slot; the numeric slots are copied by value, and
			// the string slots end up referring to the same immutable strings.
			m_Grads[USRINDEX] = m_Grads[DEFINDEX];
			m_MotionBand[USRINDEX] = m_MotionBand[DEFINDEX];
			m_Overload[USRINDEX] = m_Overload[DEFINDEX];
			m_ZTrackBand[USRINDEX] = m_ZTrackBand[DEFINDEX];
			m_ZRange[USRINDEX] = m_ZRange[DEFINDEX];
			m_TareFunction[USRINDEX] = m_TareFunction[DEFINDEX];
			m_DigitalFilter1[USRINDEX] = m_DigitalFilter1[DEFINDEX];
			m_DigitalFilter2[USRINDEX] = m_DigitalFilter2[DEFINDEX];
			m_DigitalFilter3[USRINDEX] = m_DigitalFilter3[DEFINDEX];
			m_DFSensitivity[USRINDEX] = m_DFSensitivity[DEFINDEX];
			m_DFThreshold[USRINDEX] = m_DFThreshold[DEFINDEX];
			m_PriDecimalPoint[USRINDEX] = m_PriDecimalPoint[DEFINDEX];
			m_PriDisplayDiv[USRINDEX] = m_PriDisplayDiv[DEFINDEX];
			m_PriUnits[USRINDEX] = m_PriUnits[DEFINDEX];
			m_SecDecimalPoint[USRINDEX] = m_SecDecimalPoint[DEFINDEX];
			m_SecDisplayDiv[USRINDEX] = m_SecDisplayDiv[DEFINDEX];
			m_SecUnits[USRINDEX] = m_SecUnits[DEFINDEX];
			m_SecMultiplier[USRINDEX] = m_SecMultiplier[DEFINDEX];
			m_SampleRate[USRINDEX] = m_SampleRate[DEFINDEX];
			m_DisplayRate[USRINDEX] = m_DisplayRate[DEFINDEX];

			((IReloadDefaults)m_myCalibrationData).ReloadDefaults();
			// Marking dirty makes a restore to factory defaults count as a pending change;
			// LoadFactoryDefaults clears the flag again right after calling this.
			MarkAsDirty();
		}

		/// <summary>
		/// IPrint interface-required method
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// The report reads the public accessors, so text parameters print as display text from
			// the TextLists rather than as the stored codes that GetConfigData writes.
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			// The section and element markers from the print controller prefix the two heading
			// lines.
			sb.Append(pc.SectionToken + "Scale Configuration\r\n");
			sb.Append(pc.ElementToken + "Scale\r\n");

			sb.Append("Graduations: " + Grads.ToString() + "\r\n");
			sb.Append("Motion Band: " + MotionBand + "\r\n");
			sb.Append("Tare Function: " + TareFunction + "\r\n");
			sb.Append("Overload: " + OverloadRange + "\r\n");
			sb.Append("Zero Track Band: " + ZeroTrackBand + "\r\n");
			sb.Append("Zero Range: " + ZeroRange + "\r\n");
			// Blank lines separate the general group from the display group, and the display group
			// from the filter and rate group.
			sb.Append("\r\n");
			sb.Append("Primary Decimal Point: " + PrimaryDecimalPoint + "\r\n");
			sb.Append("Primary Display Division: " + PrimaryDisplayDivision + "\r\n");
			sb.Append("Primary Units: " + PrimaryUnits + "\r\n");
			sb.Append("Secondary Decimal Point: " + SecondaryDecimalPoint + "\r\n");
			sb.Append("Secondary Display Division: " + SecondaryDisplayDivision + "\r\n");
			sb.Append("Secondary Units: " + SecondaryUnits + "\r\n");
			sb.Append("Secondary Multiplier: " + GetFormattedSecondaryMultiplier() + "\r\n");
			sb.Append("\r\n");
			sb.Append("Digital Filter 1: " + DigitalFilter1 + "\r\n");
			sb.Append("Digital Filter 2: " + DigitalFilter2 + "\r\n");
			sb.Append("Digital Filter 3: " + DigitalFilter3 + "\r\n");
			sb.Append("Filter Sensitivity: " + DFSensitivity + "\r\n");
			sb.Append("Filter Threshold: " + DFThreshold + "\r\n");
			sb.Append("Sample Rate: " + SampleRate + "\r\n");
			sb.Append("Display Rate: " + DisplayRate + "\r\n");
			
			// The calibration child's report is appended after the scale section.
			sb.Append(((IChildPrint)m_myCalibrationData).GetPrintData(pc));

			return sb.ToString();
		}

		/// <summary>
		/// Convenience method.
		/// </summary>
		public string GetFormattedSecondaryMultiplier()
		{
			// The digit count is taken from the invariant-culture ToString() text of the user value,
			// so the loop works on whatever characters that text holds.
			string multStg = ((decimal)SecondaryMultiplier).ToString(System.Globalization.CultureInfo.InvariantCulture);
			// The user value is cast to decimal before it is turned into text, which avoids
			// exponent notation: 0.00001 comes out as 0.00001 rather than 1E-05.
			int digitsCount = 0;
			StringBuilder sbMult = new StringBuilder();
			// Copies characters from left to right and counts the ones that parse as a number on
			// their own; a lone decimal point does not parse, so only digits are counted. For
			// example, 2.20462262 reaches its sixth digit at the seventh character and yields
			// 2.20462. A shorter value such as 0.5 is returned whole.
			for (int index = 0; index < multStg.Length; index++)
			{
				string digit = multStg.Substring(index, 1);
				sbMult.Append(digit);

				double result;
				// Parsing each single character with only a decimal point allowed means any
				// non-digit is still copied into the result but not counted.
				if (double.TryParse(digit.ToString(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.NumberFormatInfo.InvariantInfo, out result))
					digitsCount++;

				// The check comes after the append, so the character that reaches the limit is
				// still included in the result.
				if (digitsCount >= MAX_MULT_DIGITS)
					break;
			}
			return sbMult.ToString();
		}

		/// <summary>
		/// Reads every parameter from the dictionary, passing the TextList its value belongs to, or
		/// null for the numeric Grads and multiplier. For a null dictionary it changes nothing and
		/// returns false; for any other dictionary it returns true.
		/// </summary>
		public override bool Load(System.Collections.Specialized.ListDictionary dicConfig)
		{
			bool ret = false;

			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, null, GRADS, m_Grads);
				LoadParmValueArray(dicConfig, m_MotionBands, MOTBAND, m_MotionBand);
				LoadParmValueArray(dicConfig, m_OverloadValues, OVRLOAD, m_Overload);
				LoadParmValueArray(dicConfig, m_ZRanges, ZRANGE, m_ZRange);
				LoadParmValueArray(dicConfig, m_ZTrackBands, ZTRKBND, m_ZTrackBand);
				LoadParmValueArray(dicConfig, m_TareFunctions, TAREFN, m_TareFunction);
				LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR1, m_DigitalFilter1);
				// Filters 2 and 3 are matched against the filter 1 list, and the SEC entries below
				// are matched against the primary lists.
				LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR2, m_DigitalFilter2);
				LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR3, m_DigitalFilter3);
				LoadParmValueArray(dicConfig, m_DFSensitivities, DFSENS, m_DFSensitivity);
				LoadParmValueArray(dicConfig, m_DFThresholds, DFTHRH, m_DFThreshold);
				LoadParmValueArray(dicConfig, m_DecimalPoints, PRI_DECPNT, m_PriDecimalPoint);
				LoadParmValueArray(dicConfig, m_DisplayDivisions, PRI_DSPDIV, m_PriDisplayDiv);
				LoadParmValueArray(dicConfig, m_Units, PRI_UNITS, m_PriUnits);
				LoadParmValueArray(dicConfig, m_DecimalPoints, SEC_DECPNT, m_SecDecimalPoint);
				LoadParmValueArray(dicConfig, m_DisplayDivisions, SEC_DSPDIV, m_SecDisplayDiv);
				LoadParmValueArray(dicConfig, m_Units, SEC_UNITS, m_SecUnits);
				LoadParmValueArray(dicConfig, null, SEC_MULT, m_SecMultiplier);
				LoadParmValueArray(dicConfig, m_SampleRates, SMPRAT, m_SampleRate);
				LoadParmValueArray(dicConfig, m_DisplayRates, DSPRATE, m_DisplayRate);
				
				// The calibration child reads the same dictionary.
				m_myCalibrationData.Load(dicConfig);

				// A configuration loaded from the dictionary is marked not dirty, which is the
				// opposite of GetFromIndicator.
				MarkAsNotDirty();
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// This method is used to retrieve the data from the connected 
		/// indicator.  It will be called after the user activates
		/// such functionality, or after the indicator has just been
		/// paired over the network to the host.
		/// </summary>
		/// <param name="IndicatorComm">indicator</param>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// The result does not depend on any of the reads below, so it is true on every return.
			bool ret = true;

			// Uses the same keys as Load, but reads them over the indicator link, and no TextList
			// is passed for these reads.
			LoadParmValueArray(IndicatorComm, GRADS, m_Grads);
			LoadParmValueArray(IndicatorComm, MOTBAND, m_MotionBand);
			LoadParmValueArray(IndicatorComm, OVRLOAD, m_Overload);
			LoadParmValueArray(IndicatorComm, ZRANGE, m_ZRange);
			LoadParmValueArray(IndicatorComm, ZTRKBND, m_ZTrackBand);
			LoadParmValueArray(IndicatorComm, TAREFN, m_TareFunction);
			LoadParmValueArray(IndicatorComm, DIGFLTR1, m_DigitalFilter1);
			LoadParmValueArray(IndicatorComm, DIGFLTR2, m_DigitalFilter2);
			LoadParmValueArray(IndicatorComm, DIGFLTR3, m_DigitalFilter3);
			LoadParmValueArray(IndicatorComm, DFSENS, m_DFSensitivity);
			LoadParmValueArray(IndicatorComm, DFTHRH, m_DFThreshold);
			LoadParmValueArray(IndicatorComm, PRI_DECPNT, m_PriDecimalPoint);
			LoadParmValueArray(IndicatorComm, PRI_DSPDIV, m_PriDisplayDiv);
			LoadParmValueArray(IndicatorComm, PRI_UNITS, m_PriUnits);
			LoadParmValueArray(IndicatorComm, SEC_DECPNT, m_SecDecimalPoint);
			LoadParmValueArray(IndicatorComm, SEC_DSPDIV, m_SecDisplayDiv);
			LoadParmValueArray(IndicatorComm, SEC_UNITS, m_SecUnits);
			LoadParmValueArray(IndicatorComm, SEC_MULT, m_SecMultiplier);
			LoadParmValueArray(IndicatorComm, SMPRAT, m_SampleRate);
			LoadParmValueArray(IndicatorComm, DSPRATE, m_DisplayRate);

			m_myCalibrationData.GetFromIndicator(IndicatorComm);
			
			// Values read from the indicator are marked dirty, so they count as unsaved changes.
			MarkAsDirty();
			return ret;
		}

		#region Accessors
		/// <summary>
		/// This is a convenience accessor to the child object.
		/// </summary>
		public CalibrationData Calibration
		{
			// Returns the child created in CreateMyChildren; after Dispose it is null.
			get { return m_myCalibrationData; }
		}

		/// <summary>
		/// When we get asked whether or not we are dirty, we need to also 
		/// check out child class to see if it too is dirty.
		/// </summary>
		public override bool IsDirty
		{
			// If either this object or its calibration child is dirty, the whole scale reports
			// dirty.
			get { return base.IsDirty || m_myCalibrationData.IsDirty; }
		}

		public int Grads
		{
			get { return m_Grads[USRINDEX]; }
			set
			{
				// Accepts 1 through MaxWeightValue inclusive. Zero, negatives and larger values
				// throw and leave both the stored value and the dirty flag unchanged.
				if (value <= 0 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_Grads[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string MotionBand
		{
			// The getter turns the stored code into display text through the list. The setter does
			// the reverse and stores the code only when the lookup returns a non-empty string, so
			// only labels known to the list are accepted; anything else throws without marking
			// dirty.
			get { return m_MotionBands.GetHumanReadable(m_MotionBand[USRINDEX]); }
			set
			{
				string result = m_MotionBands.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_MotionBand[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		/// <summary>
		/// Exposes the shared list behind MotionBand.
		/// </summary>
		public TextList MotionBands { get { return m_MotionBands; } }

		public string OverloadRange
		{
			// Same lookup-and-validate pattern as MotionBand, checked against the overload list.
			get { return m_OverloadValues.GetHumanReadable(m_Overload[USRINDEX]); }
			set
			{
				string result = m_OverloadValues.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_Overload[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList OverloadRanges { get { return m_OverloadValues; } }

		public string ZeroTrackBand
		{
			// Same pattern, checked against the zero track band list.
			get { return m_ZTrackBands.GetHumanReadable(m_ZTrackBand[USRINDEX]); }
			set
			{
				string result = m_ZTrackBands.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_ZTrackBand[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList ZeroTrackBands { get { return m_ZTrackBands; } }

		public string ZeroRange
		{
			// Same pattern, checked against the zero range list.
			get { return m_ZRanges.GetHumanReadable(m_ZRange[USRINDEX]); }
			set
			{
				string result = m_ZRanges.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_ZRange[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList ZeroRanges { get { return m_ZRanges; } }

		public string TareFunction
		{
			// Same pattern, checked against the tare function list.
			get { return m_TareFunctions.GetHumanReadable(m_TareFunction[USRINDEX]); }
			set
			{
				string result = m_TareFunctions.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_TareFunction[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList TareFunctions { get { return m_TareFunctions; } }
		
		public string DigitalFilter1
		{
			// All three filter properties validate against the one shared filter list but store
			// into separate arrays, so each can hold a different code.
			get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter1[USRINDEX]); }
			set
			{
				string result = m_DigitalFilters.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_DigitalFilter1[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public string DigitalFilter2
		{
			get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter2[USRINDEX]); }
			set
			{
				string result = m_DigitalFilters.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_DigitalFilter2[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public string DigitalFilter3
		{
			get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter3[USRINDEX]); }
			set
			{
				string result = m_DigitalFilters.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_DigitalFilter3[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DigitalFilters { get { return m_DigitalFilters; } }

		public string DFSensitivity
		{
			// Same pattern, checked against the filter sensitivity list.
			get { return m_DFSensitivities.GetHumanReadable(m_DFSensitivity[USRINDEX]); }
			set
			{
				string result = m_DFSensitivities.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_DFSensitivity[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DFSensitivities { get { return m_DFSensitivities; } }

		public string DFThreshold
		{
			// Same pattern, checked against the filter threshold list.
			get { return m_DFThresholds.GetHumanReadable(m_DFThreshold[USRINDEX]); }
			set
			{
				string result = m_DFThresholds.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_DFThreshold[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DFThresholds { get { return m_DFThresholds; } }

		public string PrimaryDecimalPoint
		{
			get { return m_DecimalPoints.GetHumanReadable(m_PriDecimalPoint[USRINDEX]); }
			set
			{
				string result = m_DecimalPoints.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_PriDecimalPoint[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public string SecondaryDecimalPoint
		{
			// Shares the decimal point list with the primary setting, so both accept the same
			// labels while storing independently.
			get { return m_DecimalPoints.GetHumanReadable(m_SecDecimalPoint[USRINDEX]); }
			set
			{
				string result = m_DecimalPoints.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_SecDecimalPoint[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DecimalPoints { get { return m_DecimalPoints; } }

		public string PrimaryDisplayDivision
		{
			get { return m_DisplayDivisions.GetHumanReadable(m_PriDisplayDiv[USRINDEX]); }
			set
			{
				string result = m_DisplayDivisions.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_PriDisplayDiv[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public string SecondaryDisplayDivision
		{
			// Shares the display division list with the primary setting.
			get { return m_DisplayDivisions.GetHumanReadable(m_SecDisplayDiv[USRINDEX]); }
			set
			{
				string result = m_DisplayDivisions.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_SecDisplayDiv[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DisplayDivisions { get { return m_DisplayDivisions; } }

		public string PrimaryUnits
		{
			get { return m_Units.GetHumanReadable(m_PriUnits[USRINDEX]); }
			set
			{
				string result = m_Units.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_PriUnits[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public string SecondaryUnits
		{
			// Shares the units list with the primary setting.
			get { return m_Units.GetHumanReadable(m_SecUnits[USRINDEX]); }
			set
			{
				string result = m_Units.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_SecUnits[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList Units { get { return m_Units; } }

		public double SecondaryMultiplier
		{
			get { return m_SecMultiplier[USRINDEX]; }
			set
			{
				// Accepts 0.00001 up to MaxWeightValue; zero and negatives throw. The stored
				// double is trimmed by GetFormattedSecondaryMultiplier whenever it is exported or
				// printed.
				if (value < 0.00001 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_SecMultiplier[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Convenience accessor that gets the max display divisions, to help the DCI
		/// decide the max weight value.  
		/// </summary>
		public new int MaxWeightValue { get { return base.MaxWeightValue; } }

		public string SampleRate
		{
			// Same lookup-and-validate pattern, checked against the sample rate list.
			get { return m_SampleRates.GetHumanReadable(m_SampleRate[USRINDEX]); }
			set
			{
				string result = m_SampleRates.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_SampleRate[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList SampleRates { get { return m_SampleRates; } }

		public string DisplayRate
		{
			// Same lookup-and-validate pattern, checked against the display rate list.
			get { return m_DisplayRates.GetHumanReadable(m_DisplayRate[USRINDEX]); }
			set
			{
				string result = m_DisplayRates.GetMachineReadable(value);
				if (result.Length > 0)
				{
					m_DisplayRate[USRINDEX] = result;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DisplayRates { get { return m_DisplayRates; } }
		#endregion Accessors
	}
}
