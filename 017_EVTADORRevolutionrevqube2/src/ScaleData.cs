/*
 * Holds the configuration and calibration settings of one scale, or of the total scale, and keeps
 * each setting as a two-slot array: the DEFINDEX slot holds the factory default and the USRINDEX
 * slot holds the working value. LoadFactoryDefaults fills the default slots and ReloadDefaults
 * copies them into the working slots. Load and GetFromIndicator pass every array to
 * LoadParmValueArray under an "SCn.KEY" key. GetConfigData, GetCalibrationData and GetPrintData
 * turn the working values into command lines or a readable report. Choice lists are static, built
 * once by the first instance and shared by every scale; list-backed settings store
 * machine-readable codes and translate to and from display text in their properties.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using WizardWorks;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Summary description for ScaleData.
	/// </summary>
	public class ScaleData : IndicatorChildBase, IReloadDefaults, IChildPrint, ILinearCalibration
	{
		#region States

		/// <summary>
		/// Zero-based index of this scale. BuildCommandHeader adds one to it, and every serializer
		/// and loader compares it with Indicator.TotalScaleIndex to choose between the
		/// individual-scale settings and the total-scale settings.
		/// </summary>
		private int m_scaleNumber;
		/// <summary>
		/// Owning indicator, read only by HasLoadcells to look up this scale's load-cell
		/// assignment.
		/// </summary>
		private Indicator m_indicator;

		/// <summary>
		/// Shared by all instances and set only at the end of LoadLists, after every list has been
		/// built; if building throws, it stays false and the next constructed instance tries again.
		/// </summary>
		private static bool m_haveLoadedLists = false;

		/// <summary>
		/// Static choice lists pair display text with machine-readable codes. Because they are
		/// static, a list returned by a menu property of one scale is the same object for every
		/// scale. A list that LoadLists has never reached is null.
		/// </summary>
		private static TextList m_overloadValueList;
		private static TextList m_tareFnList;
		private static TextList m_priDecimalPointList;
		private static TextList m_priDisplayDivisionList;
		private static TextList m_priUnitsList;
		private static TextList m_secDisplayDivisionList;
		private static TextList m_secDecimalPointList;
		private static TextList m_secUnitsList;
		private static TextList m_regulatoryList;
		private static TextList m_dfSenseList;
		private static TextList m_dfThresholdList;
		private static TextList m_gfmtList;
		private static TextList m_nfmtList;
		private static TextList m_pfmtList;
		private static TextList m_sfmtList;
		private static TextList m_streamDestinationList;
		private static TextList m_printDestinationList;

		/// <summary>
		/// Slot DEFINDEX of each array holds the factory default and slot USRINDEX holds the
		/// working value. Properties, serializers and the printed report use only the working slot;
		/// ReloadDefaults overwrites it from the default slot.
		/// </summary>
		private int [] m_grads = new int[2];
		private double [] m_zTrackBand = new double[2];
		private double [] m_zRange = new double[2];
		private int [] m_motionBand = new int[2];
		/// <summary>
		/// For list-backed settings these string arrays hold the machine-readable code; the
		/// matching property converts it to display text through its TextList.
		/// </summary>
		private string [] m_overload = new string[2];
		private string [] m_regulatory = new string[2];
		private string [] m_name = new string[2];
		private int [] m_unitId = new int[2];
		private string [] m_tareFn = new string[2];
		private int [] m_consecNumber = new int[2];
		private int [] m_consecNumberStart = new int[2];
		private string [] m_dfSense = new string[2];
		private string [] m_dfThreshold = new string[2];
		private string [] m_gfmt = new string[2];
		private string [] m_nfmt = new string[2];
		private string [] m_pfmt = new string[2];
		private string [] m_sfmt = new string[2];
		private string [] m_streamDestination = new string[2];
		private string [] m_printDestination = new string[2];
		private string [] m_priDecimalPoint = new string[2];
		private string [] m_priDisplayDiv = new string[2];
		private string [] m_priUnits = new string[2];
		private string [] m_secDecimalPoint = new string[2];
		private string [] m_secDisplayDiv = new string[2];
		private string [] m_secUnits = new string[2];
		private double[] m_secMultiplier = new double[2];
		/// <summary>
		/// Meaningful only for the total scale. It is written and read under NSCALES and kept as
		/// free text that its setter checks only for being non-empty.
		/// </summary>
		private string[] m_nScales = new string[2];

		/// <summary>
		/// Calibration values. GetCalibrationData writes them only for individual scales, and only
		/// GetConfigData with savingToFile set includes them in configuration text.
		/// </summary>
		private double [] m_WeightValue = new double[2];
		private int [] m_ZeroCounts = new int[2];
		private int [] m_SpanCounts = new int[2];
		private int [] m_TempZeroCounts = new int[2];

		/// <summary>
		/// Linearization points are kept as strings. Their setters check that the text parses
		/// (integer for counts, double for values) but store the trimmed text, so it is written
		/// back exactly as entered.
		/// </summary>
		private string [] m_LinCounts1 = new string[2];
		private string [] m_LinCounts2 = new string[2];
		private string [] m_LinCounts3 = new string[2];
		private string [] m_LinCounts4 = new string[2];
		private string [] m_LinCounts5 = new string[2];
		private string [] m_LinValues1 = new string[2];
		private string [] m_LinValues2 = new string[2];
		private string [] m_LinValues3 = new string[2];
		private string [] m_LinValues4 = new string[2];
		private string [] m_LinValues5 = new string[2];

		/// <summary>
		/// Calibration multiplier; its setter limits it to MIN_CAL_MULTIPLIER..MAX_CAL_MULTIPLIER
		/// (0.0 to 10.0).
		/// </summary>
		private double [] m_CalMultiplier = new double[2];

		#endregion

		#region Constructor
		/// <summary>
		/// The base constructor receives XPATH to locate this object's dataset. The static lists
		/// are built only while m_haveLoadedLists is false, so normally only the first instance
		/// pays for them.
		/// </summary>
		public ScaleData(int ScaleNumber, XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			m_scaleNumber = ScaleNumber;
			if (!m_haveLoadedLists)
			{
				LoadLists();
			}
			// The default name is built from the 1-based number: ScaleNumber 0 gives "Scale#1".
			// Both slots are set, so Name returns text before any defaults or loaded values exist.
			m_name[DEFINDEX] = "Scale#" + (ScaleNumber+1).ToString();;
			m_name[USRINDEX] = m_name[DEFINDEX];
			m_indicator = indicator;
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Fixed label for this kind of child object; it is the same for every scale and for the
		/// total scale.
		/// </summary>
		protected internal override string ObjectName() 
		{ 
			return "Scale Data"; 
		}

		/// <summary>
		/// Scale settings have no child objects, which is also why IsDirty consults only the base
		/// flag.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc) 
		{
			// No children
		}
	
		/// <summary>
		/// Builds one "SCn.KEY=value" line per working setting, each ending in CRLF. Individual
		/// scales first get grads, motion, overload, tare, zero, regulatory, filter, decimal point,
		/// division and multiplier lines. The total scale instead gets an NSCALES line. Every scale
		/// then gets the common name, numbering, units, format and destination lines. For example,
		/// scale index 1 with grads 5000 starts with "SC2.GRADS=5000".
		/// </summary>
		protected internal override string GetConfigData(bool savingToFile) 
		{
			StringBuilder results = new StringBuilder(MaxDataLength);
			
			// Individual Scale stuff first.
			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{
				results.Append(BuildCommandHeader() + GRADS + "=" + m_grads[USRINDEX].ToString() + "\r\n");
				results.Append(BuildCommandHeader() + MOTBAND + "=" + m_motionBand[USRINDEX].ToString() + "\r\n");
				results.Append(BuildCommandHeader() + OVRLOAD + "=" + m_overload[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + TAREFN + "=" + m_tareFn[USRINDEX] + "\r\n");
				// Doubles are formatted with the invariant culture, so the decimal separator is
				// always '.' whatever the machine locale, which matches the invariant parsing in
				// LoadFactoryDefaults.
				results.Append(BuildCommandHeader() + ZRANGE + "=" + m_zRange[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
				results.Append(BuildCommandHeader() + ZTRKBND + "=" + m_zTrackBand[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
				results.Append(BuildCommandHeader() + REGULATORY + "=" + m_regulatory[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + DFSENSE + "=" + m_dfSense[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + DFTHRESHOLD + "=" + m_dfThreshold[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + PRI_DECPNT + "=" + m_priDecimalPoint[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + PRI_DSPDIV + "=" + m_priDisplayDiv[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + SEC_DECPNT + "=" + m_secDecimalPoint[USRINDEX].ToString() + "\r\n");
				results.Append(BuildCommandHeader() + SEC_DSPDIV + "=" + m_secDisplayDiv[USRINDEX] + "\r\n");
				// The multiplier goes through GetFormattedSecondaryMultiplier, so it has at most
				// MAX_MULT_DIGITS digits and no exponent, and it reads the same as in the printed
				// report.
				results.Append(BuildCommandHeader() + SEC_MULT + "=" + GetFormattedSecondaryMultiplier() + "\r\n");
			}

			// This block and the one above it are mutually exclusive: a given object is either the
			// total scale or an individual scale, never both.
			if (m_scaleNumber == Indicator.TotalScaleIndex)
			{
				results.Append(BuildCommandHeader() + NSCALES + "=" + m_nScales[USRINDEX] + "\r\n");
			}
			// These settings are written for every scale, including the total scale.
			results.Append(BuildCommandHeader() + NAME + "=" + m_name[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + UNITID + "=" + m_unitId[USRINDEX].ToString() + "\r\n");
			results.Append(BuildCommandHeader() + CONSECNUMBER + "=" + m_consecNumber[USRINDEX].ToString() + "\r\n");
			results.Append(BuildCommandHeader() + CONSECNUMBERSTART + "=" + m_consecNumberStart[USRINDEX].ToString() + "\r\n");
			results.Append(BuildCommandHeader() + PRI_UNITS + "=" + m_priUnits[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + SEC_UNITS + "=" + m_secUnits[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + GFMT + "=" + m_gfmt[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + NFMT + "=" + m_nfmt[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + PFMT + "=" + m_pfmt[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + SFMT + "=" + m_sfmt[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + STREAMDEST + "=" + m_streamDestination[USRINDEX] + "\r\n");
			results.Append(BuildCommandHeader() + PRNDEST + "=" + m_printDestination[USRINDEX] + "\r\n");

			// Calibration lines are appended only when saving to a file; otherwise the
			// configuration text leaves calibration out.
			if (savingToFile)
			{
				results.Append(GetCalibrationData());
			}

			return results.ToString();
		}

	
		/// <summary>
		/// Returns an empty string for the total scale, because the whole body sits under the
		/// individual-scale test. Linearization keys are built as LINCOUNTBASE or LINVALUEBASE plus
		/// a digit, giving "WLIN.W1".."WLIN.W5" and "WLIN.V1".."WLIN.V5". These are the same
		/// literal keys that Load and GetFromIndicator read.
		/// </summary>
		protected internal override string GetCalibrationData() 
		{
			StringBuilder results = new StringBuilder(MaxDataLength);

			// Individual Scale stuff first.
			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{
				// WZERO's text is "CD" and WSPAN's is "CW", so for scale index 0 these lines start
				// "SC1.CD=" and "SC1.CW=". WVAL and CALMULT are doubles and are written with the
				// invariant culture.
				results.Append(BuildCommandHeader() + WZERO + "=" + m_ZeroCounts[USRINDEX].ToString() + "\r\n");
				results.Append(BuildCommandHeader() + WVAL + "=" + m_WeightValue[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
				results.Append(BuildCommandHeader() + WSPAN + "=" + m_SpanCounts[USRINDEX].ToString() + "\r\n");
				results.Append(BuildCommandHeader() + TEMPZERO + "=" + m_TempZeroCounts[USRINDEX].ToString() + "\r\n");
				results.Append(BuildCommandHeader() + CALMULT + "=" + m_CalMultiplier[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
				results.Append(BuildCommandHeader() + LINCOUNTBASE + 1.ToString() + "=" + m_LinCounts1[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINCOUNTBASE + 2.ToString() + "=" + m_LinCounts2[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINCOUNTBASE + 3.ToString() + "=" + m_LinCounts3[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINCOUNTBASE + 4.ToString() + "=" + m_LinCounts4[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINCOUNTBASE + 5.ToString() + "=" + m_LinCounts5[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINVALUEBASE + 1.ToString() + "=" + m_LinValues1[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINVALUEBASE + 2.ToString() + "=" + m_LinValues2[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINVALUEBASE + 3.ToString() + "=" + m_LinValues3[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINVALUEBASE + 4.ToString() + "=" + m_LinValues4[USRINDEX] + "\r\n");
				results.Append(BuildCommandHeader() + LINVALUEBASE + 5.ToString() + "=" + m_LinValues5[USRINDEX] + "\r\n");
			}

			return results.ToString();
		}

		/// <summary>
		/// Checks the default slot of every setting for empty text and checks every choice list for
		/// at most one entry, adding one message per problem. Numeric defaults are tested through
		/// their ToString text. If any message was collected, the whole report goes to the trace
		/// output in one write and the result is false.
		/// </summary>
		bool VerifyParameters()
		{
			bool result = true;

			StringBuilder Error = new StringBuilder();

			// Confirm Parameters
			if (m_grads[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - GRADS\n");
			if (m_motionBand[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - MOTBAND\n");
			if (m_overload[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - OVRLOAD\n");
			if (m_zTrackBand[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - ZTRKBND\n");
			if (m_zRange[DEFINDEX].ToString().Length == 0 )
				Error.Append("Empty Parameter - ZRANGE\n");
			if (m_regulatory[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - REGULAT\n");
			if (m_name[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - NAME\n");
			if (m_unitId[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - UID\n");
			if (m_tareFn[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - TAREFN\n");
			if (m_consecNumber[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - CONSNUM\n");
			if (m_consecNumberStart[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - CONSTUP\n");
			if (m_dfSense[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - DFSENS\n");
			if (m_dfThreshold[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - DFTHRH\n");
			if (m_gfmt[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - GFMT\n");
			if (m_nfmt[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - NFMT\n");
			if (m_pfmt[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - PFMT\n");
			if (m_sfmt[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - SFMT\n");
			if (m_streamDestination[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - STREAM\n");
			if (m_printDestination[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - PRNDEST\n");
			if (m_priDecimalPoint[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - PRI.DECPNT\n");
			if (m_priDisplayDiv[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - PRI.DSPDIV\n");
			if (m_priUnits[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - PRI.UNITS\n");
			if (m_secDecimalPoint[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - SEC.DECPNT\n");
			if (m_secDisplayDiv[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - SEC.DSPDIV\n");
			if (m_secUnits[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - SEC.UNITS\n");
			if (m_secMultiplier[DEFINDEX].ToString().Length == 0)
				Error.Append("Empty Parameter - SEC.MULT\n");

			// Confirm Textlists
			if (m_overloadValueList.Count <= 1)
				Error.Append("Empty Textlist  - OVRLOAD\n");
			if (m_tareFnList.Count <= 1)
				Error.Append("Empty Textlist  - TAREFN\n");
			if (m_regulatoryList.Count <= 1)
				Error.Append("Empty Textlist  - REGULAT\n");
			if (m_priDecimalPointList.Count <= 1)
				Error.Append("Empty Textlist  - PRI.DECPNT\n");
			if (m_priDisplayDivisionList.Count <= 1)
				Error.Append("Empty Textlist  - PRI.DSPDIV\n");
			if( m_priUnitsList.Count <= 1)
				Error.Append("Empty Textlist  - PRI.UNITS\n");
			if (m_secDecimalPointList.Count <= 1)
				Error.Append("Empty Textlist  - SEC.DECPNT\n");
			if (m_secDisplayDivisionList.Count <= 1)
				Error.Append("Empty Textlist  - SEC.DSPDIV\n");
			if (m_secUnitsList.Count <= 1)
				Error.Append("Empty Textlist  - SEC.UNITS\n");
			if (m_dfSenseList.Count <= 1)
				Error.Append("Empty Textlist  - DFSENS\n");
			if (m_dfThresholdList.Count <= 1)
				Error.Append("Empty Textlist  - DFTHRH\n");
			if (m_gfmtList.Count <= 1)
				Error.Append("Empty Textlist  - GFMT\n");
			if (m_nfmtList.Count <= 1)
				Error.Append("Empty Textlist  - NFMT\n");
			if (m_pfmtList.Count <= 1)
				Error.Append("Empty Textlist  - PFMT\n");
			if (m_sfmtList.Count <= 1)
				Error.Append("Empty Textlist  - SFMT\n");
			if (m_streamDestinationList.Count <= 1)
				Error.Append("Empty Textlist  - STREAM\n");
			if (m_printDestinationList.Count <= 1)
				Error.Append("Empty Textlist  - PRNDEST\n");

			// The method never stops at the first problem: all messages are collected first and
			// written together.
			if (Error.Length > 0)
			{
				Trace.WriteLine(Error.ToString());
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Reads each default through GetDefaultValue by the same key constant that is used for
		/// serialization, converting numeric ones with the invariant culture, then copies them into
		/// the working slots. If a conversion throws, for example FormatException on non-numeric
		/// text, the fields already assigned keep their new defaults and the rest keep their
		/// previous values. In that case ReloadDefaults and MarkAsNotDirty are skipped and the
		/// exception is only traced.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try 
			{
				// With the invariant culture, "2.5" parses as 2.5 even on a machine whose locale
				// uses a comma as the decimal separator.
				m_grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
				m_motionBand[DEFINDEX] = Convert.ToInt32(GetDefaultValue(MOTBAND), CultureInfo.InvariantCulture);
				m_name[DEFINDEX] = GetDefaultValue(NAME);
				m_overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
				m_unitId[DEFINDEX] = Convert.ToInt32(GetDefaultValue(UNITID), CultureInfo.InvariantCulture);
				m_tareFn[DEFINDEX] = GetDefaultValue(TAREFN);
				m_zRange[DEFINDEX] = Convert.ToDouble(GetDefaultValue(ZRANGE), CultureInfo.InvariantCulture);
				m_zTrackBand[DEFINDEX] = Convert.ToDouble(GetDefaultValue(ZTRKBND), CultureInfo.InvariantCulture);
				m_regulatory[DEFINDEX] = GetDefaultValue(REGULATORY);
				m_consecNumber[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSECNUMBER), CultureInfo.InvariantCulture);
				m_consecNumberStart[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSECNUMBERSTART), CultureInfo.InvariantCulture);
				m_dfSense[DEFINDEX] = GetDefaultValue(DFSENSE);
				m_dfThreshold[DEFINDEX] = GetDefaultValue(DFTHRESHOLD);
				m_gfmt[DEFINDEX] = GetDefaultValue(GFMT);
				m_nfmt[DEFINDEX] = GetDefaultValue(NFMT);
				m_pfmt[DEFINDEX] = GetDefaultValue(PFMT);
				m_sfmt[DEFINDEX] = GetDefaultValue(SFMT);
				m_streamDestination[DEFINDEX] = GetDefaultValue(STREAMDEST);
				m_printDestination[DEFINDEX] = GetDefaultValue(PRNDEST);
				m_priDecimalPoint[DEFINDEX] = GetDefaultValue(PRI_DECPNT);
				m_priDisplayDiv[DEFINDEX] = GetDefaultValue(PRI_DSPDIV);
				m_priUnits[DEFINDEX] = GetDefaultValue(PRI_UNITS);
				m_secDecimalPoint[DEFINDEX] = GetDefaultValue(SEC_DECPNT);
				m_secDisplayDiv[DEFINDEX] = GetDefaultValue(SEC_DSPDIV);
				m_secUnits[DEFINDEX] = GetDefaultValue(SEC_UNITS);
				m_secMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(SEC_MULT), CultureInfo.InvariantCulture);

				m_ZeroCounts[DEFINDEX] = Convert.ToInt32(GetDefaultValue(WZERO), CultureInfo.InvariantCulture);
				m_WeightValue[DEFINDEX] = Convert.ToDouble(GetDefaultValue(WVAL), CultureInfo.InvariantCulture);
				m_SpanCounts[DEFINDEX] = Convert.ToInt32(GetDefaultValue(WSPAN), CultureInfo.InvariantCulture);
				m_TempZeroCounts[DEFINDEX] = Convert.ToInt32(GetDefaultValue(TEMPZERO), CultureInfo.InvariantCulture);
				m_CalMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(CALMULT), CultureInfo.InvariantCulture);
				// Linearization defaults stay as text, looked up under keys such as "WLIN.W1",
				// matching how the working values are stored.
				m_LinCounts1[DEFINDEX] = GetDefaultValue(LINCOUNTBASE+"1");
				m_LinCounts2[DEFINDEX] = GetDefaultValue(LINCOUNTBASE+"2");
				m_LinCounts3[DEFINDEX] = GetDefaultValue(LINCOUNTBASE+"3");
				m_LinCounts4[DEFINDEX] = GetDefaultValue(LINCOUNTBASE+"4");
				m_LinCounts5[DEFINDEX] = GetDefaultValue(LINCOUNTBASE+"5");
				m_LinValues1[DEFINDEX] = GetDefaultValue(LINVALUEBASE+"1");
				m_LinValues2[DEFINDEX] = GetDefaultValue(LINVALUEBASE+"2");
				m_LinValues3[DEFINDEX] = GetDefaultValue(LINVALUEBASE+"3");
				m_LinValues4[DEFINDEX] = GetDefaultValue(LINVALUEBASE+"4");
				m_LinValues5[DEFINDEX] = GetDefaultValue(LINVALUEBASE+"5");
				m_nScales[DEFINDEX] = GetDefaultValue(NSCALES);

				((IReloadDefaults)this).ReloadDefaults();
				// This must follow ReloadDefaults, which marks the object dirty. Clearing the flag
				// afterwards means a freshly defaulted object reports no unsaved changes; swapping
				// the two calls would leave it dirty.
				MarkAsNotDirty();
				
			}
			catch(Exception e)
			{
				// The exception is swallowed after tracing, so callers get no signal that the
				// defaults are incomplete.
				Trace.WriteLine(e.ToString());
			}

			return;
		}

		/// <summary>
		/// The prefix is "SC", the 1-based scale number, then a dot: index 0 gives "SC1." and index
		/// 2 gives "SC3.". The total scale is numbered from its own index the same way.
		/// </summary>
		private string BuildCommandHeader()
		{
			return "SC"+(1+m_scaleNumber).ToString()+".";
		}

		/// <summary>
		/// Builds each static list from a display value and a machine value fetched by the same key
		/// constant. If an exception is thrown partway, the lists built so far stay assigned, later
		/// ones keep their earlier value (null on the first attempt), and the flag stays false so a
		/// later constructor retries.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_overloadValueList = new TextList(GetHRValue(OVRLOAD),GetMRValue(OVRLOAD));
				m_regulatoryList = new TextList(GetHRValue(REGULATORY),GetMRValue(REGULATORY));
				m_tareFnList = new TextList(GetHRValue(TAREFN),GetMRValue(TAREFN));
				m_dfSenseList = new TextList(GetHRValue(DFSENSE),GetMRValue(DFSENSE));
				m_dfThresholdList = new TextList(GetHRValue(DFTHRESHOLD),GetMRValue(DFTHRESHOLD));
				m_gfmtList = new TextList(GetHRValue(GFMT),GetMRValue(GFMT));
				m_nfmtList = new TextList(GetHRValue(NFMT),GetMRValue(NFMT));
				m_pfmtList = new TextList(GetHRValue(PFMT),GetMRValue(PFMT));
				m_sfmtList = new TextList(GetHRValue(SFMT),GetMRValue(SFMT));
				m_streamDestinationList = new TextList(GetHRValue(STREAMDEST),GetMRValue(STREAMDEST));
				m_printDestinationList = new TextList(GetHRValue(PRNDEST),GetMRValue(PRNDEST));
				m_priDecimalPointList = new TextList(GetHRValue(PRI_DECPNT),GetMRValue(PRI_DECPNT));
				m_priDisplayDivisionList = new TextList(GetHRValue(PRI_DSPDIV),GetMRValue(PRI_DSPDIV));
				m_priUnitsList = new TextList(GetHRValue(PRI_UNITS),GetMRValue(PRI_UNITS));
				m_secDisplayDivisionList = new TextList(GetHRValue(SEC_DSPDIV),GetMRValue(SEC_DSPDIV));
				m_secDecimalPointList = new TextList(GetHRValue(SEC_DECPNT),GetMRValue(SEC_DECPNT));
				m_secUnitsList = new TextList(GetHRValue(SEC_UNITS),GetMRValue(SEC_UNITS));

				// Set last, so only a run that built all seventeen lists marks them as loaded.
				m_haveLoadedLists = true;
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.ToString());
			}

			return;
		}

		/// <summary>
		/// Copies every default slot into its working slot, including calibration, linearization
		/// and NSCALES. It then marks the object dirty so that a reset counts as a change.
		/// LoadFactoryDefaults calls it and clears the flag again afterwards.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_grads[USRINDEX] = m_grads[DEFINDEX];
			m_motionBand[USRINDEX] = m_motionBand[DEFINDEX];
			m_name[USRINDEX] = m_name[DEFINDEX];
			m_overload[USRINDEX] = m_overload[DEFINDEX];
			m_unitId[USRINDEX] = m_unitId[DEFINDEX];
			m_tareFn[USRINDEX] = m_tareFn[DEFINDEX];
			m_zRange[USRINDEX] = m_zRange[DEFINDEX];
			m_zTrackBand[USRINDEX] = m_zTrackBand[DEFINDEX];
			m_regulatory[USRINDEX] = m_regulatory[DEFINDEX];
			m_consecNumber[USRINDEX] = m_consecNumber[DEFINDEX];
			m_consecNumberStart[USRINDEX] = m_consecNumberStart[DEFINDEX];
			m_dfSense[USRINDEX] = m_dfSense[DEFINDEX];
			m_dfThreshold[USRINDEX] = m_dfThreshold[DEFINDEX];
			m_gfmt[USRINDEX] = m_gfmt[DEFINDEX];
			m_nfmt[USRINDEX] = m_nfmt[DEFINDEX];
			m_pfmt[USRINDEX] = m_pfmt[DEFINDEX];
			m_sfmt[USRINDEX] = m_sfmt[DEFINDEX];
			m_streamDestination[USRINDEX] = m_streamDestination[DEFINDEX];
			m_printDestination[USRINDEX] = m_printDestination[DEFINDEX];
			m_priDecimalPoint[USRINDEX] = m_priDecimalPoint[DEFINDEX];
			m_priDisplayDiv[USRINDEX] = m_priDisplayDiv[DEFINDEX];
			m_priUnits[USRINDEX] = m_priUnits[DEFINDEX];
			m_secDecimalPoint[USRINDEX] = m_secDecimalPoint[DEFINDEX];
			m_secDisplayDiv[USRINDEX] = m_secDisplayDiv[DEFINDEX];
			m_secMultiplier[USRINDEX] = m_secMultiplier[DEFINDEX];
			m_secUnits[USRINDEX] = m_secUnits[DEFINDEX];
			m_ZeroCounts[USRINDEX] = m_ZeroCounts[DEFINDEX];
			m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];
			m_SpanCounts[USRINDEX] = m_SpanCounts[DEFINDEX];
			m_LinCounts1[USRINDEX] = m_LinCounts1[DEFINDEX];
			m_LinCounts2[USRINDEX] = m_LinCounts2[DEFINDEX];
			m_LinCounts3[USRINDEX] = m_LinCounts3[DEFINDEX];
			m_LinCounts4[USRINDEX] = m_LinCounts4[DEFINDEX];
			m_LinCounts5[USRINDEX] = m_LinCounts5[DEFINDEX];
			m_LinValues1[USRINDEX] = m_LinValues1[DEFINDEX];
			m_LinValues2[USRINDEX] = m_LinValues2[DEFINDEX];
			m_LinValues3[USRINDEX] = m_LinValues3[DEFINDEX];
			m_LinValues4[USRINDEX] = m_LinValues4[DEFINDEX];
			m_LinValues5[USRINDEX] = m_LinValues5[DEFINDEX];
			m_TempZeroCounts[USRINDEX] = m_TempZeroCounts[DEFINDEX];
			m_CalMultiplier[USRINDEX] = m_CalMultiplier[DEFINDEX];
			m_nScales[USRINDEX] = m_nScales[DEFINDEX];

			MarkAsDirty();
		}

		/// <summary>
		/// Builds a readable report for a print controller. The heading line is prefixed with
		/// pc.ElementToken and shows the stored index as is: index 0 prints "Scale #0", while
		/// command keys use "SC1.". List-backed settings are printed through their properties, so
		/// the report shows display text from the choice lists rather than raw codes.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder results = new StringBuilder(MaxPrintLength);

			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{
				results.Append(pc.ElementToken + "Scale #" + m_scaleNumber.ToString() + "\r\n");
			}
			else
			{
				results.Append(pc.ElementToken + "Total Scale\r\n");
			}

			// Individual Scale stuff first.
			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{
				// Individual scales also list calibration and linearization values; this section
				// ends with a blank line.
				results.Append("Graduations: " + Grads.ToString() + "\r\n");
				results.Append("Motion Band: " + MotionBand.ToString() + "\r\n");
				results.Append("Overload: " + OverloadRange + "\r\n");
				results.Append("Tare Function: " + TareFunction + "\r\n");
				results.Append("Zero Track Band: " + ZeroTrackBand.ToString() + "\r\n");
				results.Append("Zero Range: " + ZeroRange.ToString() + "\r\n");
				results.Append("Regulatory Mode: " + RegulatoryMode + "\r\n");
				results.Append("Digital Filter Cutout Sensitivity: " + DigitalFilterSense + "\r\n");
				results.Append("Digital Filter Cutout Threshold: " + DigtialFilterThreshold + "\r\n");
				results.Append("Primary Decimal Point: " + PrimaryDecimalPoint + "\r\n");
				results.Append("Primary Display Division: " + PrimaryDisplayDivision + "\r\n");
				results.Append("Secondary Decimal Point: " + SecondaryDecimalPoint + "\r\n");
				results.Append("Secondary Display Division: " + SecondaryDisplayDivision + "\r\n");
				// Uses the same formatted multiplier text as GetConfigData.
				results.Append("Secondary Multiplier: " + GetFormattedSecondaryMultiplier() + "\r\n");
				results.Append("Zero Counts: " + ZeroCounts.ToString() + "\r\n");
				results.Append("Test Weight Value: " + WeightValue.ToString() + "\r\n");
				results.Append("Span Counts: " + SpanCounts.ToString() + "\r\n");
				results.Append("Linear Counts 1: " + LinearCounts1 + "\r\n");
				results.Append("Linear Counts 2: " + LinearCounts2 + "\r\n");
				results.Append("Linear Counts 3: " + LinearCounts3 + "\r\n");
				results.Append("Linear Counts 4: " + LinearCounts4 + "\r\n");
				results.Append("Linear Counts 5: " + LinearCounts5 + "\r\n");
				results.Append("Linear Value 1: " + LinearValue1 + "\r\n");
				results.Append("Linear Value 2: " + LinearValue2 + "\r\n");
				results.Append("Linear Value 3: " + LinearValue3 + "\r\n");
				results.Append("Linear Value 4: " + LinearValue4 + "\r\n");
				results.Append("Linear Value 5: " + LinearValue5 + "\r\n");
				results.Append("Temporary Zero Counts: " + TempZeroCounts.ToString() + "\r\n");
				results.Append("Calibration Multiplier: " + CalibrationMultiplier.ToString() + "\r\n");
				results.Append("\r\n");
			}
			// The total scale prints its raw NSCALES text, which has no choice list to translate
			// it.
			if (m_scaleNumber == Indicator.TotalScaleIndex)
			{
				results.Append("Totalled Scales: " + m_nScales[USRINDEX] + "\r\n");
			}
			// Printed for every scale; the report ends with a blank line so consecutive reports
			// stay separated.
			results.Append("Name: " + Name + "\r\n");
			results.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");
			results.Append("Consecutive Number Start: " + ConsecutiveNumberStart.ToString() + "\r\n");
			results.Append("Unit ID: " + UnitId.ToString() + "\r\n");
			results.Append("Primary Units: " + PrimaryUnits + "\r\n");
			results.Append("Secondary Units: " + SecondaryUnits + "\r\n");
			results.Append("Gross Print Format: " + GrossFormat + "\r\n");
			results.Append("Net Print Format: " + NetFormat + "\r\n");
			results.Append("Poll Format: " + PollFormat + "\r\n");
			results.Append("Stream Format: " + StreamFormat.ToString() + "\r\n");
			results.Append("Stream Destination: " + StreamDestination + "\r\n");
			results.Append("Print Destination: " + PrintDestination + "\r\n");
			results.Append("\r\n");

			return results.ToString();
		}

		
		/// <summary>
		/// Copies the multiplier's text up to and including its sixth digit and truncates the rest
		/// without rounding. For example, 1/3 becomes "0.333333333333333" as a decimal, and the
		/// digits 0,3,3,3,3,3 give "0.33333". The value 2.20462 has exactly six digits and comes
		/// back whole, while 25.4 is shorter and also comes back whole.
		/// </summary>
		public string GetFormattedSecondaryMultiplier()
		{
			// Converting to decimal first avoids exponent notation: as a double, 0.00001 prints as
			// "1E-05", but as a decimal it prints as "0.00001". The invariant culture fixes the
			// separator as '.'.
			string strValue = ((decimal)SecondaryMultiplier).ToString(CultureInfo.InvariantCulture);
			int nCount = 0;
			double testValue;
			StringBuilder temp = new StringBuilder();
			for (int i=0; i < strValue.Length; i++)
			{
				string character = strValue.Substring(i,1);
				temp.Append(character);
				// A lone '.' has no digits and fails to parse, and a sign is not allowed by
				// AllowDecimalPoint alone, so only digit characters increase the count. Leading
				// zeros count as digits.
				if (double.TryParse(character, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out testValue))
				{
					nCount++;
				}
				// The test runs after the character has been appended, so the sixth digit is kept
				// and the loop stops right after it.
				if (nCount >= MAX_MULT_DIGITS)
				{
					break;
				}
			}
			return temp.ToString();
		}

        /// <summary>
        /// Returns false and changes nothing when the dictionary is null. Otherwise each setting's
        /// array is handed to LoadParmValueArray with its "SCn.KEY" key; list-backed settings also
        /// pass their choice list, and free values pass null. The result is true whether or not the
        /// individual keys were present.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
			bool result = false;
			if (dicConfig != null)
			{
				if (m_scaleNumber != Indicator.TotalScaleIndex)
				{
					// Per-scale settings and calibration values, read only for individual scales.
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + GRADS, m_grads);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + MOTBAND, m_motionBand);
					LoadParmValueArray(dicConfig, m_overloadValueList, BuildCommandHeader() + OVRLOAD, m_overload);
					LoadParmValueArray(dicConfig, m_tareFnList, BuildCommandHeader() + TAREFN, m_tareFn);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ZRANGE, m_zRange);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ZTRKBND, m_zTrackBand);
					LoadParmValueArray(dicConfig, m_regulatoryList, BuildCommandHeader() + REGULATORY, m_regulatory);
					LoadParmValueArray(dicConfig, m_dfSenseList, BuildCommandHeader() + DFSENSE, m_dfSense);
					LoadParmValueArray(dicConfig, m_dfThresholdList, BuildCommandHeader() + DFTHRESHOLD, m_dfThreshold);
					LoadParmValueArray(dicConfig, m_priDecimalPointList, BuildCommandHeader() + PRI_DECPNT, m_priDecimalPoint);
					LoadParmValueArray(dicConfig, m_priDisplayDivisionList, BuildCommandHeader() + PRI_DSPDIV, m_priDisplayDiv);
					LoadParmValueArray(dicConfig, m_secDecimalPointList, BuildCommandHeader() + SEC_DECPNT, m_secDecimalPoint);
					LoadParmValueArray(dicConfig, m_secDisplayDivisionList, BuildCommandHeader() + SEC_DSPDIV, m_secDisplayDiv);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + SEC_MULT, m_secMultiplier);

					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + WVAL, m_WeightValue);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + WSPAN, m_SpanCounts);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + WZERO, m_ZeroCounts);
					// These literal keys equal LINCOUNTBASE/LINVALUEBASE plus a digit, the form
					// GetCalibrationData writes, so saved linearization points load back under the
					// same names.
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.W1", m_LinCounts1);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.W2", m_LinCounts2);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.W3", m_LinCounts3);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.W4", m_LinCounts4);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.W5", m_LinCounts5);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.V1", m_LinValues1);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.V2", m_LinValues2);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.V3", m_LinValues3);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.V4", m_LinValues4);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + "WLIN.V5", m_LinValues5);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + TEMPZERO, m_TempZeroCounts);
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + CALMULT, m_CalMultiplier);
				}

				// Total Scale Only
				if (m_scaleNumber == Indicator.TotalScaleIndex)
				{
					// Only the total scale reads NSCALES.
					LoadParmValueArray(dicConfig, null, BuildCommandHeader() + NSCALES, m_nScales);
				}

				// Common settings per scale
				LoadParmValueArray(dicConfig, null, BuildCommandHeader() + NAME, m_name);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader() + CONSECNUMBER, m_consecNumber);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader() + CONSECNUMBERSTART, m_consecNumberStart);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader() + UNITID, m_unitId);
				LoadParmValueArray(dicConfig, m_gfmtList, BuildCommandHeader() + GFMT, m_gfmt);
				LoadParmValueArray(dicConfig, m_nfmtList, BuildCommandHeader() + NFMT, m_nfmt);
				LoadParmValueArray(dicConfig, m_pfmtList, BuildCommandHeader() + PFMT, m_pfmt);
				LoadParmValueArray(dicConfig, m_sfmtList, BuildCommandHeader() + SFMT, m_sfmt);
				LoadParmValueArray(dicConfig, m_streamDestinationList, BuildCommandHeader() + STREAMDEST, m_streamDestination);
				LoadParmValueArray(dicConfig, m_printDestinationList, BuildCommandHeader() + PRNDEST, m_printDestination);
				LoadParmValueArray(dicConfig, m_priDecimalPointList, BuildCommandHeader() + PRI_DECPNT, m_priDecimalPoint);
				LoadParmValueArray(dicConfig, m_priDisplayDivisionList, BuildCommandHeader() + PRI_DSPDIV, m_priDisplayDiv);
				LoadParmValueArray(dicConfig, m_priUnitsList, BuildCommandHeader() + PRI_UNITS, m_priUnits);
				LoadParmValueArray(dicConfig, m_secDecimalPointList, BuildCommandHeader() + SEC_DECPNT, m_secDecimalPoint);
				LoadParmValueArray(dicConfig, m_secDisplayDivisionList, BuildCommandHeader() + SEC_DSPDIV, m_secDisplayDiv);
				LoadParmValueArray(dicConfig, m_secUnitsList, BuildCommandHeader() + SEC_UNITS, m_secUnits);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader() + SEC_MULT, m_secMultiplier);

				// Values just loaded are treated as saved, so the object reports no unsaved
				// changes afterwards.
				MarkAsNotDirty();
				result = true;
			}
			
            return result;
        }

		/// <summary>
		/// Reads the same key set as Load through the IIndicatorComm overload, which takes no
		/// choice lists. The result is always true because ok is never changed here.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool ok = true;

			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + GRADS, m_grads);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + MOTBAND, m_motionBand);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + OVRLOAD, m_overload);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + TAREFN, m_tareFn);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ZRANGE, m_zRange);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ZTRKBND, m_zTrackBand);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + REGULATORY, m_regulatory);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + DFSENSE, m_dfSense);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + DFTHRESHOLD, m_dfThreshold);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + PRI_DECPNT, m_priDecimalPoint);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + PRI_DSPDIV, m_priDisplayDiv);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SEC_DECPNT, m_secDecimalPoint);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SEC_DSPDIV, m_secDisplayDiv);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SEC_MULT, m_secMultiplier);

				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + WVAL, m_WeightValue);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + WSPAN, m_SpanCounts);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + WZERO, m_ZeroCounts);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.W1", m_LinCounts1);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.W2", m_LinCounts2);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.W3", m_LinCounts3);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.W4", m_LinCounts4);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.W5", m_LinCounts5);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.V1", m_LinValues1);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.V2", m_LinValues2);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.V3", m_LinValues3);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.V4", m_LinValues4);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + "WLIN.V5", m_LinValues5);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + TEMPZERO, m_TempZeroCounts);
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + CALMULT, m_CalMultiplier);
			}

			// Total Scale Only
			if (m_scaleNumber == Indicator.TotalScaleIndex)
			{
				LoadParmValueArray(IndicatorComm, BuildCommandHeader() + NSCALES, m_nScales);
			}

			// Common settings per scale
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + NAME, m_name);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + CONSECNUMBER, m_consecNumber);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + CONSECNUMBERSTART, m_consecNumberStart);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + UNITID, m_unitId);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + PRI_UNITS, m_priUnits);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SEC_UNITS, m_secUnits);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + GFMT, m_gfmt);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + NFMT, m_nfmt);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + PFMT, m_pfmt);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SFMT, m_sfmt);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + STREAMDEST, m_streamDestination);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + PRNDEST, m_printDestination);

			// Unlike Load, values read from the device leave the object marked dirty, so they
			// count as unsaved changes.
			MarkAsDirty();
			return ok;
		}

		/// <summary>
		/// Returns the raw machine-readable code, whereas SecondaryUnits returns the display text
		/// mapped through the units list.
		/// </summary>
		public string getSecondaryUnitsCommandText()
		{
			return m_secUnits[USRINDEX];
		}
		#endregion

		#region Properties
		/// <summary>
		/// Zero-based; add one for the number used in command keys.
		/// </summary>
		public int ScaleNumber
		{
			get
			{
				return m_scaleNumber;
			}
		}

		/// <summary>
		/// Reports only the base flag, since this object has no children whose state could add to
		/// it.
		/// </summary>
		public override bool IsDirty 
		{
			get	
			{
				bool result = false;
				if(base.IsDirty)
				{
					result = true;
				}
				return result;
			}
		}
		#region Lists for menu
		/// <summary>
		/// Menu lists return the shared static instances, so changing one affects every scale's
		/// menus.
		/// </summary>
		public TextList OverloadRanges
		{
			get
			{
				return m_overloadValueList;
			}
		}

		/// <summary>
		/// The tare function list shared by all scales, used by TareFunction to translate between
		/// text and code.
		/// </summary>
		public TextList TareFunctions
		{
			get
			{
				return m_tareFnList;
			}
		}

		/// <summary>
		/// Shared list behind RegulatoryMode.
		/// </summary>
		public TextList RegulatoryModes
		{
			get
			{
				return m_regulatoryList;
			}
		}

		/// <summary>
		/// Shared list behind PrimaryDecimalPoint; Load also passes it when reading the PRI.DECPNT
		/// key.
		/// </summary>
		public TextList PrimaryDecimalPoints
		{
			get
			{
				return m_priDecimalPointList;
			}
		}

		/// <summary>
		/// Shared list behind SecondaryDecimalPoint.
		/// </summary>
		public TextList SecondaryDecimalPoints
		{
			get
			{
				return m_secDecimalPointList;
			}
		}

		/// <summary>
		/// Shared list behind PrimaryDisplayDivision.
		/// </summary>
		public TextList PrimaryDisplayDivisions
		{
			get
			{
				return m_priDisplayDivisionList;
			}
		}

		/// <summary>
		/// Shared list behind SecondaryDisplayDivision.
		/// </summary>
		public TextList SecondaryDisplayDivisions
		{
			get
			{
				return m_secDisplayDivisionList;
			}
		}

		/// <summary>
		/// Shared list behind PrimaryUnits.
		/// </summary>
		public TextList PrimaryUnitsList
		{
			get
			{
				return m_priUnitsList;
			}
		}

		/// <summary>
		/// Shared list behind SecondaryUnits; getSecondaryUnitsCommandText bypasses it and returns
		/// the raw code.
		/// </summary>
		public TextList SecondaryUnitsList
		{
			get
			{
				return m_secUnitsList;
			}
		}

		/// <summary>
		/// Shared list behind DigitalFilterSense.
		/// </summary>
		public TextList DigitalFilterSensitivities
		{
			get
			{
				return m_dfSenseList;
			}
		}

		/// <summary>
		/// Shared list behind DigtialFilterThreshold.
		/// </summary>
		public TextList DigitalFilterThresholds
		{
			get
			{
				return m_dfThresholdList;
			}
		}

		/// <summary>
		/// Shared list behind GrossFormat.
		/// </summary>
		public TextList GrossFormats
		{
			get
			{
				return m_gfmtList;
			}
		}

		/// <summary>
		/// Shared list behind NetFormat.
		/// </summary>
		public TextList NetFormats
		{
			get
			{
				return m_nfmtList;
			}
		}

		/// <summary>
		/// Shared list behind PollFormat.
		/// </summary>
		public TextList PollFormats
		{
			get
			{
				return m_pfmtList;
			}
		}

		/// <summary>
		/// Shared list behind StreamFormat.
		/// </summary>
		public TextList StreamFormats
		{
			get
			{
				return m_sfmtList;
			}
		}

		/// <summary>
		/// Shared list behind StreamDestination.
		/// </summary>
		public TextList StreamDestinations
		{
			get
			{
				return m_streamDestinationList;
			}
		}

		/// <summary>
		/// Shared list behind PrintDestination.
		/// </summary>
		public TextList PrintDestinations
		{
			get
			{
				return m_printDestinationList;
			}
		}
		#endregion Lists for menu

		#region Scale number
		/// <summary>
		/// The setter accepts 1 through MaxWeightValue inclusive. A rejected value throws before
		/// assignment, so the working value and the dirty flag stay unchanged.
		/// </summary>
		public int Grads
		{
			get
			{
				return m_grads[USRINDEX];
			}

			set
			{
				if ((value <= 0) || value > MaxWeightValue)
				{
					// The single string argument of ArgumentOutOfRangeException becomes the
					// parameter name, not the message; every setter here throws the same way.
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_grads[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Unlike Grads, zero is accepted; the range is 0 through MaxWeightValue.
		/// </summary>
		public int MotionBand
		{
			get
			{
				return m_motionBand[USRINDEX];
			}

			set
			{
				if ((value < 0) || value > MaxWeightValue)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_motionBand[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// The length must be 1 to 16 characters: "" throws, as does a 17-character name. A null
		/// value throws NullReferenceException from value.Length instead of the range exception.
		/// </summary>
		public string Name
		{
			get
			{
				return m_name[USRINDEX];
			}

			set
			{
				if ((value.Length > 0) && (value.Length <= 16))
				{
					m_name[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// The getter maps the stored code to display text; the setter maps text back to a code. An
		/// empty code means the text is not in the list, and then the setter throws and leaves the
		/// stored code unchanged.
		/// </summary>
		public string  OverloadRange
		{

			get
			{
				return m_overloadValueList.GetHumanReadable(m_overload[USRINDEX]);
			}

			set
			{
				string nOverloadValue = m_overloadValueList.GetMachineReadable(value);
				if( nOverloadValue.Length > 0)
				{
					m_overload[USRINDEX] = nOverloadValue;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Accepts 0 through 999999 inclusive; 1000000 throws.
		/// </summary>
		public int UnitId
		{
			get
			{
				return m_unitId[USRINDEX];
			}

			set
			{
				if ((value < 0) || value > 999999)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_unitId[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Text not present in the tare function list yields an empty code and is rejected.
		/// </summary>
		public string TareFunction
		{

			get
			{
				return m_tareFnList.GetHumanReadable(m_tareFn[USRINDEX]);
			}

			set
			{
				string nTareFunction = m_tareFnList.GetMachineReadable(value);
				if(nTareFunction.Length > 0)
				{
					m_tareFn[USRINDEX] = nTareFunction;
					
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Accepts 0.0 through 100.0 inclusive; it is written with the invariant culture in
		/// configuration lines.
		/// </summary>
		public double ZeroTrackBand
		{
			get
			{
				return m_zTrackBand[USRINDEX];
			}

			set
			{
				if (value < 0.0 || value > 100.0)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_zTrackBand[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same 0.0 to 100.0 bounds as ZeroTrackBand, checked independently of it.
		/// </summary>
		public double ZeroRange
		{
			get
			{
				return m_zRange[USRINDEX];
			}

			set
			{
				if (value < 0.0 || value > 100.0)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_zRange[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Stores the code found for the given text in the regulatory list and rejects text the
		/// list does not contain.
		/// </summary>
		public string RegulatoryMode
		{

			get
			{
				return m_regulatoryList.GetHumanReadable(m_regulatory[USRINDEX]);
			}

			set
			{
				string nRegulatoryMode = m_regulatoryList.GetMachineReadable(value);
				if( nRegulatoryMode.Length > 0)
				{
					m_regulatory[USRINDEX] = nRegulatoryMode ;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Accepts 0 through 999999, checked independently of ConsecutiveNumberStart.
		/// </summary>
		public int ConsecutiveNumber
		{
			get
			{
				return m_consecNumber[USRINDEX];
			}

			set
			{
				if ((value < 0) || value > 999999)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_consecNumber[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Accepts 0 through 999999.
		/// </summary>
		public int ConsecutiveNumberStart
		{
			get
			{
				return m_consecNumberStart[USRINDEX];
			}

			set
			{
				if ((value < 0) || value > 999999)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_consecNumberStart[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Translates through the digital filter sensitivity list; unknown text throws.
		/// </summary>
		public string DigitalFilterSense
		{

			get
			{
				return m_dfSenseList.GetHumanReadable(m_dfSense[USRINDEX]);
			}

			set
			{
				string nDigitalFilterSense = m_dfSenseList.GetMachineReadable(value);
				if( nDigitalFilterSense.Length > 0)
				{
					m_dfSense[USRINDEX] = nDigitalFilterSense;
					
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Used under this name by GetPrintData; it translates through the threshold list.
		/// </summary>
		public string  DigtialFilterThreshold
		{
			get
			{
				return m_dfThresholdList.GetHumanReadable(m_dfThreshold[USRINDEX]);
			}

			set
			{
				string nDigitalFilterThreshold = m_dfThresholdList.GetMachineReadable(value);
				if( nDigitalFilterThreshold.Length > 0)
				{
					m_dfThreshold[USRINDEX] = nDigitalFilterThreshold;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the gross format code; GetConfigData writes the code under GFMT, and the report
		/// prints the text.
		/// </summary>
		public string  GrossFormat
		{
			get
			{
				return m_gfmtList.GetHumanReadable(m_gfmt[USRINDEX]);
			}

			set
			{
				string nGrossFormat = m_gfmtList.GetMachineReadable(value);
				if( nGrossFormat.Length > 0)
				{
					m_gfmt[USRINDEX] = nGrossFormat;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the net format code written under NFMT.
		/// </summary>
		public string  NetFormat
		{
			get
			{
				return m_nfmtList.GetHumanReadable(m_nfmt[USRINDEX]);
			}

			set
			{
				string nNetFormat = m_nfmtList.GetMachineReadable(value);
				if( nNetFormat.Length > 0)
				{
					m_nfmt[USRINDEX] = nNetFormat;
					
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the poll format code written under PFMT.
		/// </summary>
		public string  PollFormat
		{
			get
			{
				return m_pfmtList.GetHumanReadable(m_pfmt[USRINDEX]);
			}

			set
			{
				string nPollFormat = m_pfmtList.GetMachineReadable(value);
				if( nPollFormat.Length > 0)
				{
					m_pfmt[USRINDEX] = nPollFormat;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the stream format code written under SFMT; the report calls ToString on the text
		/// this getter already returns.
		/// </summary>
		public string  StreamFormat
		{
			get
			{
				return m_sfmtList.GetHumanReadable(m_sfmt[USRINDEX]);
			}

			set
			{
				string nStreamFormat = m_sfmtList.GetMachineReadable(value);
				if( nStreamFormat.Length > 0)
				{
					m_sfmt[USRINDEX] = nStreamFormat;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the stream destination code written under the STREAM key.
		/// </summary>
		public string  StreamDestination
		{
			get
			{
				return m_streamDestinationList.GetHumanReadable(m_streamDestination[USRINDEX]);
			}

			set
			{
				string nStreamDestination = m_streamDestinationList.GetMachineReadable(value);
				if( nStreamDestination.Length > 0)
				{
					m_streamDestination[USRINDEX] = nStreamDestination;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the print destination code written under PRNDEST.
		/// </summary>
		public string  PrintDestination
		{
			get
			{
				return m_printDestinationList.GetHumanReadable(m_printDestination[USRINDEX]);
			}

			set
			{
				string nPrintDestination = m_printDestinationList.GetMachineReadable(value);
				if( nPrintDestination.Length > 0)
				{
					m_printDestination[USRINDEX] = nPrintDestination;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the primary decimal point code; only individual scales write it in GetConfigData.
		/// </summary>
		public string  PrimaryDecimalPoint
		{
			get
			{
				return m_priDecimalPointList.GetHumanReadable(m_priDecimalPoint[USRINDEX]);
			}

			set
			{
				string nPrimaryDecimalPoint = m_priDecimalPointList.GetMachineReadable(value);
				if( nPrimaryDecimalPoint.Length > 0)
				{
					m_priDecimalPoint[USRINDEX] = nPrimaryDecimalPoint;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the primary display division code.
		/// </summary>
		public string  PrimaryDisplayDivision
		{
			get
			{
				return m_priDisplayDivisionList.GetHumanReadable(m_priDisplayDiv[USRINDEX]);
			}

			set
			{
				string nPrimaryDisplayDivision = m_priDisplayDivisionList.GetMachineReadable(value);
				if( nPrimaryDisplayDivision.Length > 0)
				{
					m_priDisplayDiv[USRINDEX] = nPrimaryDisplayDivision;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the primary units code, which GetConfigData writes for every scale.
		/// </summary>
		public string  PrimaryUnits
		{
			get
			{
				return m_priUnitsList.GetHumanReadable(m_priUnits[USRINDEX]);
			}

			set
			{
				string nPrimaryUnits = m_priUnitsList.GetMachineReadable(value);
				if (nPrimaryUnits.Length > 0)
				{
					m_priUnits[USRINDEX] = nPrimaryUnits;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the secondary decimal point code.
		/// </summary>
		public string  SecondaryDecimalPoint
		{
			get
			{
				return m_secDecimalPointList.GetHumanReadable(m_secDecimalPoint[USRINDEX]);
			}

			set
			{
				string nSecondaryDecimalPoint = m_secDecimalPointList.GetMachineReadable(value);
				if( nSecondaryDecimalPoint.Length > 0)
				{
					m_secDecimalPoint[USRINDEX] = nSecondaryDecimalPoint;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Stores the secondary display division code.
		/// </summary>
		public string  SecondaryDisplayDivision
		{
			get
			{
				return m_secDisplayDivisionList.GetHumanReadable(m_secDisplayDiv[USRINDEX]);
			}

			set
			{
				string nSecondaryDisplayDivision = m_secDisplayDivisionList.GetMachineReadable(value);
				if( nSecondaryDisplayDivision.Length > 0)
				{
					m_secDisplayDiv[USRINDEX] = nSecondaryDisplayDivision;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}


		/// <summary>
		/// The lower bound 0.00001 excludes zero and negative values; the upper bound is
		/// MaxWeightValue. Output is truncated to six digits by GetFormattedSecondaryMultiplier.
		/// </summary>
		public double SecondaryMultiplier
		{
			get
			{
				return m_secMultiplier[USRINDEX];
			}

			set
			{
				if ((value < 0.00001) || (value > MaxWeightValue))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_secMultiplier[USRINDEX] = value;

				MarkAsDirty();
			}
		}


		/// <summary>
		/// Stores the secondary units code, which getSecondaryUnitsCommandText returns unconverted.
		/// </summary>
		public string  SecondaryUnits
		{
			get
			{
				return m_secUnitsList.GetHumanReadable(m_secUnits[USRINDEX]);
			}

			set
			{
				string nSecondaryUnits = m_secUnitsList.GetMachineReadable(value);
				if( nSecondaryUnits.Length > 0)
				{
					m_secUnits[USRINDEX] = nSecondaryUnits;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Accepts 0 through 1000000 inclusive, using the class constant MAX_WEIGHT_VALUE rather
		/// than the MaxWeightValue used by Grads.
		/// </summary>
		public double WeightValue
		{
			get
			{
				return m_WeightValue[USRINDEX];
			}

			set
			{
				if ((value < 0) || value > MAX_WEIGHT_VALUE)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_WeightValue[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Accepts 0 through 16777216 inclusive, using the linear count bounds.
		/// </summary>
		public int ZeroCounts
		{
			get
			{
				return m_ZeroCounts[USRINDEX];
			}

			set
			{
				if ((value < MIN_LINEAR_COUNT) || (value > MAX_LINEAR_COUNT))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				m_ZeroCounts[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Accepts 0 through 16777216 inclusive under the span count constants.
		/// </summary>
		public int SpanCounts
		{
			get
			{
				return m_SpanCounts[USRINDEX];
			}

			set
			{
				if ((value < MIN_SPAN_COUNTS) || (value > MAX_SPAN_COUNTS))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_SpanCounts[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Accepts 0 through 16777216 inclusive under the zero count constants.
		/// </summary>
		public int TempZeroCounts
		{
			get
			{
				return m_TempZeroCounts[USRINDEX];
			}

			set
			{
				if ((value < MIN_ZERO_COUNTS) || (value > MAX_ZERO_COUNTS))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_TempZeroCounts[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Convert.ToInt32 is used only as a parse check under the current culture, and its result
		/// is discarded. For example, " 1200 " passes and is stored as "1200", while "12.5", "abc"
		/// or text above int.MaxValue throws. A null value converts to 0 but then fails in Trim,
		/// and the catch turns that into the range exception. MarkAsDirty runs only after a
		/// successful store.
		/// </summary>
		public string LinearCounts1
		{
			get
			{
				return m_LinCounts1[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToInt32(value);
					m_LinCounts1[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same parse check and trimming as LinearCounts1, for the second point.
		/// </summary>
		public string LinearCounts2
		{
			get
			{
				return m_LinCounts2[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToInt32(value);
					m_LinCounts2[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same check for the third point.
		/// </summary>
		public string LinearCounts3
		{
			get
			{
				return m_LinCounts3[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToInt32(value);
					m_LinCounts3[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same check for the fourth point.
		/// </summary>
		public string LinearCounts4
		{
			get
			{
				return m_LinCounts4[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToInt32(value);
					m_LinCounts4[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same check for the fifth point.
		/// </summary>
		public string LinearCounts5
		{
			get
			{
				return m_LinCounts5[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToInt32(value);
					m_LinCounts5[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		public string LinearValue1
		{
			get
			{
				return m_LinValues1[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToDouble(value);
					m_LinValues1[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same parse check and trimming as LinearValue1, for the second point.
		/// </summary>
		public string LinearValue2
		{
			get
			{
				return m_LinValues2[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToDouble(value);
					m_LinValues2[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same check for the third point.
		/// </summary>
		public string LinearValue3
		{
			get
			{
				return m_LinValues3[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToDouble(value);
					m_LinValues3[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same check for the fourth point.
		/// </summary>
		public string LinearValue4
		{
			get
			{
				return m_LinValues4[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToDouble(value);
					m_LinValues4[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Same check for the fifth point.
		/// </summary>
		public string LinearValue5
		{
			get
			{
				return m_LinValues5[USRINDEX];
			}

			set
			{
				try
				{
					Convert.ToDouble(value);
					m_LinValues5[USRINDEX] = value.Trim();
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Accepts 0.0 through 10.0 inclusive, so zero is allowed.
		/// </summary>
		public double CalibrationMultiplier
		{
			get
			{
				return m_CalMultiplier[USRINDEX];
			}

			set
			{
				if ((value < MIN_CAL_MULTIPLIER) || (value > MAX_CAL_MULTIPLIER))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_CalMultiplier[USRINDEX] = value;

				MarkAsDirty();
			}
		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so the total scale returns false without looking up an
		/// assignment. Individual scales ask the indicator's assignment child whether cells are
		/// assigned at this index.
		/// </summary>
		public bool HasLoadcells
		{
			get 
			{
				return (m_scaleNumber != Indicator.TotalScaleIndex) && (m_indicator.ScaleLoadcellAssignmentChild.GetScaleLoadcellAssignment(m_scaleNumber).CellsAssigned);
			}
		}

		/// <summary>
		/// Any non-empty text is accepted without checking its content. A null value throws
		/// NullReferenceException from value.Length.
		/// </summary>
		public string ScalesAssignedToTotal
		{
			get
			{
				return m_nScales[USRINDEX];
			}
			set
			{
				if (value.Length > 0)
				{
					m_nScales[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		#endregion Scale number
		#endregion Settings Properties		


		#region Definitions

		/// <summary>
		/// Selects the Dataset element whose type attribute is 'Scales' under Revolution/Indicator
		/// anywhere in the document; it is passed to the base constructor.
		/// </summary>
		const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

		/// <summary>
		/// Number of digits kept by GetFormattedSecondaryMultiplier.
		/// </summary>
		const int MAX_MULT_DIGITS = 6;

		// Linear count ranges
		const int MIN_LINEAR_COUNT = 0;
		/// <summary>
		/// The linear count bounds also limit ZeroCounts.
		/// </summary>
		const int MAX_LINEAR_COUNT = 16777216;

		const double MIN_LINEAR_VALUE = -999999;
		const double MAX_LINEAR_VALUE = 999999;

		/// <summary>
		/// Bounds for TempZeroCounts.
		/// </summary>
		const int MIN_ZERO_COUNTS = 0;
		const int MAX_ZERO_COUNTS = 16777216;

		/// <summary>
		/// Bounds for SpanCounts.
		/// </summary>
		const int MIN_SPAN_COUNTS = 0;
		const int MAX_SPAN_COUNTS = 16777216;

		const double MIN_WEIGHT_VALUE = 0.0;
		/// <summary>
		/// Upper bound for WeightValue.
		/// </summary>
		const double MAX_WEIGHT_VALUE = 1000000;

		const double MIN_CAL_MULTIPLIER = 0.0;
		/// <summary>
		/// Bounds for CalibrationMultiplier.
		/// </summary>
		const double MAX_CAL_MULTIPLIER = 10.0;

		
		/// <summary>
		/// Each key is appended to "SCn." for command lines and is used bare for default and list
		/// lookups, so changing one changes both the file format and the default lookup.
		/// </summary>
		const string GRADS = "GRADS";
		const string MOTBAND = "MOTBAND";
		const string OVRLOAD = "OVRLOAD";
		const string ZRANGE = "ZRANGE";
		const string ZTRKBND = "ZTRKBND";
		const string NAME = "NAME";
		/// <summary>
		/// The key text differs from the constant's name; messages in VerifyParameters use the text
		/// "REGULAT".
		/// </summary>
		const string REGULATORY = "REGULAT";
		const string UNITID = "UID";
		const string TAREFN = "TAREFN";
		const string CONSECNUMBER = "CONSNUM";
		const string CONSECNUMBERSTART = "CONSTUP";
		const string DFSENSE = "DFSENS";
		const string DFTHRESHOLD = "DFTHRH";
		const string GFMT = "GFMT";
		const string NFMT = "NFMT";
		const string PFMT = "PFMT";
		const string SFMT = "SFMT";
		const string STREAMDEST = "STREAM";
		const string PRNDEST = "PRNDEST";
		const string PRI_DECPNT = "PRI.DECPNT";
		const string PRI_DSPDIV = "PRI.DSPDIV";
		const string PRI_UNITS = "PRI.UNITS";
		const string SEC_DECPNT = "SEC.DECPNT";
		const string SEC_DSPDIV = "SEC.DSPDIV";
		const string SEC_UNITS = "SEC.UNITS";
		const string SEC_MULT = "SEC.MULT";

		const string WVAL = "WVAL";
		/// <summary>
		/// Span counts use the key "CW" and zero counts use "CD", so files carry "SCn.CW" and
		/// "SCn.CD" rather than the constant names.
		/// </summary>
		const string WSPAN = "CW";
		const string WZERO = "CD";
		const string TEMPSPAN = "T.CW";
		/// <summary>
		/// Temporary zero counts use the key "T.CD".
		/// </summary>
		const string TEMPZERO = "T.CD";
		const string TEMPCZ = "T.CZ";
		/// <summary>
		/// A digit from 1 to 5 is appended to these bases to name the linearization points.
		/// </summary>
		const string LINCOUNTBASE = "WLIN.W";
		const string LINVALUEBASE = "WLIN.V";
		const string CALMULT = "CALMULT";
		/// <summary>
		/// Written and read only for the total scale.
		/// </summary>
		const string NSCALES = "NSCALES";

		#endregion
	}
}
