/*
 * Holds the settings and calibration data for one scale of an indicator, or for the total scale
 * when the scale number equals Indicator.TotalScaleIndex, and moves them between XML factory
 * defaults, a key/value dictionary, the indicator link and text output. Every setting lives in a
 * two-slot array: the DefaultIndex slot is filled from the XML dataset by LoadFactoryDefaults, and
 * the UserIndex slot holds the working value that the properties, Load, GetFromIndicator,
 * GetConfigData and GetPrintData read or write. ReloadDefaults copies the default slots into the
 * user slots. Choice-type settings are stored as machine-readable codes and translated through
 * static TextLists that every instance shares, built by the first constructor whose LoadLists
 * succeeds. Every key carries the prefix 'SC' plus the one-based scale number, and total-scale
 * instances skip the per-scale and calibration keys but carry NSCALES.
 */
namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;
	using System.Xml;
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;

	/// <summary>
	/// Whether an instance is the total scale is decided everywhere by comparing m_scaleNumber with
	/// Indicator.TotalScaleIndex. The per-scale and calibration keys are read, written and printed
	/// only for other scales, and NSCALES only for the total scale.
	/// </summary>
	public class ScaleData : IndicatorChildBase, IReloadDefaults, IChildPrint, ILinearCalibration
	{		
		/// <summary>
		/// Zero-based scale index; BuildCommandHeader adds one to it, while GetPrintData prints it
		/// unchanged.
		/// </summary>
		private readonly int m_scaleNumber;
		
		/// <summary>
		/// Kept for HasLoadcells, which asks the indicator's loadcell assignment child about this
		/// scale.
		/// </summary>
		private readonly Indicator m_indicator;
		
		/// <summary>
		/// Each array below has two slots: DefaultIndex holds the factory value from the XML
		/// dataset and UserIndex holds the working value. ReloadDefaults copies the first slot into
		/// the second.
		/// </summary>
		private readonly int[] m_grads = new int[2];
		private readonly double [] m_zTrackBand = new double[2];
		private readonly double [] m_zRange = new double[2];
		private readonly int [] m_motionBand = new int[2];
		/// <summary>
		/// Choice settings such as this one hold the machine-readable code, not the text shown to
		/// the user; the matching static TextList converts between the two.
		/// </summary>
		private readonly string [] m_overload = new string[2];
		private readonly string [] m_regulatory = new string[2];
		private readonly string [] m_name = new string[2];
		private readonly int [] m_unitId = new int[2];
		private readonly string [] m_tareFn = new string[2];
		private readonly int [] m_consecNumber = new int[2];
		private readonly int [] m_consecNumberStart = new int[2];
		private readonly string [] m_dfSense = new string[2];
		private readonly string [] m_dfThreshold = new string[2];
		private readonly string [] m_gfmt = new string[2];
		private readonly string [] m_nfmt = new string[2];
		private readonly string [] m_pfmt = new string[2];
		private readonly string [] m_sfmt = new string[2];
		private readonly string [] m_streamDestination = new string[2];												
		private readonly string [] m_printDestination = new string[2];
		private readonly string [] m_priDecimalPoint = new string[2];
		private readonly string [] m_priDisplayDiv = new string[2];
		private readonly string [] m_priUnits = new string[2];
		private readonly string [] m_secDecimalPoint = new string[2];
		private readonly string [] m_secDisplayDiv = new string[2];
		private readonly string [] m_secUnits = new string[2];
		private readonly double [] m_secMultiplier = new double[2];
		/// <summary>
		/// Kept as free text for the total scale; ScalesAssignedToTotal only requires it to be
		/// non-empty.
		/// </summary>
		private readonly string[] m_nScales = new string[2];
		/// <summary>
		/// The calibration fields from here to m_calMultiplier are loaded, written and printed only
		/// for scales other than the total scale, but ReloadDefaults copies them for every
		/// instance.
		/// </summary>
		private readonly double [] m_weightValue = new double[2];
		private readonly int [] m_zeroCounts = new int[2];
		private readonly int [] m_spanCounts = new int[2];
		private readonly int [] m_tempZeroCounts = new int[2];
		/// <summary>
		/// Linearization points are kept as trimmed strings; their setters only check that the text
		/// parses as Int32 (counts) or Double (values).
		/// </summary>
		private readonly string [] m_linCounts1 = new string[2];
		private readonly string [] m_linCounts2 = new string[2];
		private readonly string [] m_linCounts3 = new string[2];
		private readonly string [] m_linCounts4 = new string[2];
		private readonly string [] m_linCounts5 = new string[2];
		private readonly string [] m_linValues1 = new string[2];
		private readonly string [] m_linValues2 = new string[2];
		private readonly string [] m_linValues3 = new string[2];
		private readonly string [] m_linValues4 = new string[2];
		private readonly string [] m_linValues5 = new string[2];
		private readonly double [] m_calMultiplier = new double[2];			
		
		/// <summary>
		/// Static, so the TextLists are built by the first instance whose LoadLists finishes
		/// without an exception. After a failure it stays false, so the next constructed instance
		/// tries again.
		/// </summary>
		private static bool m_haveLoadedLists;

		/// <summary>
		/// Shared by every ScaleData instance; each list pairs human-readable texts with
		/// machine-readable codes taken from the XML dataset.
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
		/// Passed to the base constructor to select the Scales dataset in the XML document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Scales']";		
		/// <summary>
		/// Number of characters that parse as a digit after which GetFormattedSecondaryMultiplier
		/// stops copying.
		/// </summary>
		private const int MAX_MULT_DIGITS = 6;						
		private const int MIN_LINEAR_COUNT = 0;
		private const int MAX_LINEAR_COUNT = 16777216;
		private const double MIN_LINEAR_VALUE= -999999;
		private const double MAX_LINEAR_VALUE = 999999;		
		/// <summary>
		/// These inclusive bounds are checked by the setters: the zero bounds by ZeroCounts and
		/// TempZeroCounts, the span bounds by SpanCounts, the weight bounds by WeightValue and the
		/// multiplier bounds by CalibrationMultiplier. A value outside them raises
		/// ArgumentOutOfRangeException.
		/// </summary>
		private const int MIN_ZERO_COUNTS = 0;
		private const int MAX_ZERO_COUNTS = 16777216;
		private const int MIN_SPAN_COUNTS = 0;
		private const int MAX_SPAN_COUNTS = 16777216;
		private const double MIN_WEIGHT_VALUE = 0;
		private const double MAX_WEIGHT_VALUE = 1000000;
		private const double MIN_CAL_MULTIPLIER = 0;
		private const double MAX_CAL_MULTIPLIER = 10;
		

		#region Command Strings

		/// <summary>
		/// Each name below is both the key looked up in the XML defaults and, after
		/// BuildCommandHeader's prefix, the key used in dictionaries, indicator reads and config
		/// text; for example GRADS on scale index 0 becomes 'SC1.GRADS'.
		/// </summary>
		private const string GRADS = "GRADS";
		private const string MOTBAND = "MOTBAND";
		private const string OVRLOAD = "OVRLOAD";
		private const string ZRANGE = "ZRANGE";
		private const string ZTRKBND = "ZTRKBND";
		private const string NAME = "NAME";
		private const string REGULATORY = "REGULAT";
		private const string UNITID = "UID";
		private const string TAREFN = "TAREFN";
		private const string CONSECNUMBER = "CONSNUM";
		private const string CONSECNUMBERSTART = "CONSTUP";
		private const string DFSENSE = "DFSENS";
		private const string DFTHRESHOLD = "DFTHRH";
		private const string GFMT = "GFMT";
		private const string NFMT = "NFMT";
		private const string PFMT = "PFMT";
		private const string SFMT = "SFMT";
		private const string STREAMDEST = "STREAM";
		private const string PRNDEST = "PRNDEST";
		private const string PRI_DECPNT = "PRI.DECPNT";
		private const string PRI_DSPDIV = "PRI.DSPDIV";
		private const string PRI_UNITS = "PRI.UNITS";
		
		private const string SEC_DECPNT = "SEC.DECPNT";
		private const string SEC_DSPDIV = "SEC.DSPDIV";
		private const string SEC_UNITS = "SEC.UNITS";
		private const string SEC_MULT = "SEC.MULT";
		private const string WVAL = "WVAL";
		private const string WSPAN = "CW";
		private const string WZERO = "CD";
		private const string TEMPSPAN = "T.CW";
		private const string TEMPZERO = "T.CD";
		private const string TEMPCZ = "T.CZ";
		/// <summary>
		/// Suffixed with 1 to 5 to form the five linearization count keys and the five value keys,
		/// e.g. 'SC1.WLIN.W3' or 'SC1.WLIN.V3'.
		/// </summary>
		private const string LINCOUNTBASE = "WLIN.W";
		private const string LINVALUEBASE = "WLIN.V";

		private const string CALMULT = "CALMULT";
		private const string NSCALES = "NSCALES";
		
		#endregion

		#region Class Constructor
		/// <summary>
		/// The base constructor runs before any line of this body, so m_scaleNumber and m_indicator
		/// still hold their default values while it runs.
		/// </summary>
		public ScaleData(int scaleNumber, XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{					
			m_scaleNumber = scaleNumber;

			// Only the first successful construction builds the shared lists; later instances
			// reuse them.
			if(m_haveLoadedLists == false)
				LoadLists();

		    // Replaces any name stored earlier with 'Scale#' and the one-based number, so scale
		    // index 0 gets 'Scale#1'. Both slots get the same text, so the name starts out
		    // identical in the defaults and the working values.
		    m_name[DefaultIndex] = "Scale#" + (scaleNumber+1).ToString();
			m_name[UserIndex] = m_name[DefaultIndex];

			m_indicator = indicator;
		}
		#endregion
		
		#region IndicatorBase Overrides
		protected internal override string ObjectName()
		{
			return "Scale Data";
		}
		/// <summary>
		/// Scale data has no child objects, so nothing is created.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}
		
		/// <summary>
		/// Builds one 'SCn.KEY=value' line per working setting, each ended by CR LF. When
		/// savingToFile is true the calibration lines from GetCalibrationData follow; otherwise the
		/// text carries settings only.
		/// </summary>
		protected internal override string GetConfigData(bool savingToFile)
		{			
			// MaxDataLength from the base class sets only the initial capacity; the builder grows
			// if the text is longer.
			StringBuilder sb = new StringBuilder(MaxDataLength);
			
			// Per-scale settings apply only to real scales; the total scale writes NSCALES
			// instead.
			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{				
				// Integers here use the current culture, while the doubles ZRANGE and ZTRKBND use
				// the invariant culture, so a zero range of 2.5 is written as '2.5' whatever the
				// machine's culture.
				sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), GRADS, m_grads[UserIndex]));
				sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), MOTBAND, m_motionBand[UserIndex]));
				sb.Append(BuildCommandHeader() + OVRLOAD + "=" + m_overload[UserIndex] + "\r\n");
				sb.Append(BuildCommandHeader() + TAREFN + "=" + m_tareFn[UserIndex] + "\r\n");							
				sb.Append(string.Format(CultureInfo.InvariantCulture, "{0}{1}={2}\r\n", BuildCommandHeader(), ZRANGE, m_zRange[UserIndex]));
				sb.Append(string.Format(CultureInfo.InvariantCulture, "{0}{1}={2}\r\n", BuildCommandHeader(), ZTRKBND, m_zTrackBand[UserIndex]));
				sb.Append(BuildCommandHeader() + REGULATORY + "=" + m_regulatory[UserIndex] + "\r\n");				
				sb.Append(BuildCommandHeader() + DFSENSE + "=" + m_dfSense[UserIndex] + "\r\n");
				sb.Append(BuildCommandHeader() + DFTHRESHOLD + "=" + m_dfThreshold[UserIndex] + "\r\n");				
				sb.Append(BuildCommandHeader() + PRI_DECPNT + "=" + m_priDecimalPoint[UserIndex] + "\r\n");
				sb.Append(BuildCommandHeader() + PRI_DSPDIV + "=" + m_priDisplayDiv[UserIndex] + "\r\n");	
				sb.Append(BuildCommandHeader() + SEC_DECPNT + "=" + m_secDecimalPoint[UserIndex] + "\r\n");
				sb.Append(BuildCommandHeader() + SEC_DSPDIV + "=" + m_secDisplayDiv[UserIndex] + "\r\n");			
				// Written through GetFormattedSecondaryMultiplier, so at most six digit characters
				// of the multiplier reach the output.
				sb.Append(BuildCommandHeader() + SEC_MULT + "=" + GetFormattedSecondaryMultiplier() + "\r\n");							
			}

			if (m_scaleNumber == Indicator.TotalScaleIndex)
			{
				sb.Append(BuildCommandHeader() + NSCALES + "=" + m_nScales[UserIndex] + "\r\n");
			}
			
			// These entries are written for every scale, the total scale included.
			sb.Append(BuildCommandHeader() + NAME + "=" + m_name[UserIndex] + "\r\n");
			sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), UNITID, m_unitId[UserIndex]));
			sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), CONSECNUMBER, m_consecNumber[UserIndex]));
			sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), CONSECNUMBERSTART, m_consecNumberStart[UserIndex]));
			
			sb.Append(BuildCommandHeader() + PRI_UNITS + "=" + m_priUnits[UserIndex] + "\r\n");
            sb.Append(BuildCommandHeader() + SEC_UNITS + "=" + m_secUnits[UserIndex] + "\r\n");
            sb.Append(BuildCommandHeader() + GFMT + "=" + m_gfmt[UserIndex] + "\r\n");
			sb.Append(BuildCommandHeader() + NFMT + "=" + m_nfmt[UserIndex] + "\r\n");
			sb.Append(BuildCommandHeader() + PFMT + "=" + m_pfmt[UserIndex] + "\r\n");
			sb.Append(BuildCommandHeader() + SFMT + "=" + m_sfmt[UserIndex] + "\r\n");
			sb.Append(BuildCommandHeader() + STREAMDEST + "=" + m_streamDestination[UserIndex] + "\r\n");
			sb.Append(BuildCommandHeader() + PRNDEST + "=" + m_printDestination[UserIndex] + "\r\n");	
						
			if (savingToFile)
				sb.Append(GetCalibrationData());			
			
			return sb.ToString();
		}

		/// <summary>
		/// Returns an empty string for the total scale. For any other scale it writes zero counts,
		/// test weight value, span counts, temporary zero counts and calibration multiplier, then
		/// the five linearization count and five value entries, e.g. 'SC2.WLIN.V5=...' for scale
		/// index 1. WVAL and CALMULT use the invariant culture, and the linearization entries are
		/// written exactly as their stored strings.
		/// </summary>
		protected internal override string GetCalibrationData()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), WZERO, m_zeroCounts[UserIndex]));
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0}{1}={2}\r\n", BuildCommandHeader(), WVAL, m_weightValue[UserIndex]));
                sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), WSPAN, m_spanCounts[UserIndex]));
                sb.Append(string.Format("{0}{1}={2}\r\n", BuildCommandHeader(), TEMPZERO, m_tempZeroCounts[UserIndex]));
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0}{1}={2}\r\n", BuildCommandHeader(), CALMULT, m_calMultiplier[UserIndex]));

                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINCOUNTBASE, 1, m_linCounts1[UserIndex]));
                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINCOUNTBASE, 2, m_linCounts2[UserIndex]));
                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINCOUNTBASE, 3, m_linCounts3[UserIndex]));
                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINCOUNTBASE, 4, m_linCounts4[UserIndex]));
                sb.Append(BuildCommandHeader() + LINCOUNTBASE + 5.ToString() + "=" + m_linCounts5[UserIndex] + "\r\n");

                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINVALUEBASE, 1, m_linValues1[UserIndex]));
                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINVALUEBASE, 2, m_linValues2[UserIndex]));
                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINVALUEBASE, 3, m_linValues3[UserIndex]));
                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINVALUEBASE, 4, m_linValues4[UserIndex]));
                sb.Append(string.Format("{0}{1}{2}={3}\r\n", BuildCommandHeader(), LINVALUEBASE, 5, m_linValues5[UserIndex]));
            }

            return sb.ToString();
		}

		/// <summary>
		/// Checks the default slots and the shared lists and returns false when anything is
		/// missing, writing the problems to the trace output. String defaults of zero length and
		/// lists with one entry or fewer are reported.
		/// </summary>
		private bool VerifyParameters()
		{
			bool isValidParameters = true;



			// Collects every problem before deciding, so one trace message lists them all instead
			// of only the first.
			StringBuilder s = new StringBuilder();

			if(m_grads[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " + GRADS + "\n");

            if (m_motionBand[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " + MOTBAND + "\n");

            if(m_overload[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + OVRLOAD + "\n");

            if(m_zTrackBand[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " + ZTRKBND + "\n");

            if(m_zRange[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " +	ZRANGE + "\n");
			
			if(m_regulatory[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + REGULATORY + "\n");

			if(m_name[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + NAME + "\n");

            if(m_unitId[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " + UNITID + "\n");

            if(m_tareFn[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + TAREFN + "\n");

            if(m_consecNumber[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " + CONSECNUMBER + "\n");

            if(m_consecNumberStart[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " + CONSECNUMBERSTART + "\n");

            if(m_dfSense[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + DFSENSE + "\n");
			
			if(m_dfThreshold[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + DFTHRESHOLD + "\n");
			
			if(m_gfmt[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + GFMT + "\n");

            if(m_nfmt[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + NFMT + "\n");

            if(m_pfmt[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " +	PFMT + "\n");
						
			if(m_sfmt[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + SFMT + "\n");

			if(m_streamDestination[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + STREAMDEST + "\n");

            if(m_printDestination[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + PRNDEST + "\n");
						
			if(m_priDecimalPoint[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + PRI_DECPNT + "\n");

			if(m_priDisplayDiv[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + PRI_DSPDIV + "\n");

			if(m_priUnits[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + PRI_UNITS + "\n");

			if(m_secDecimalPoint[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " +	SEC_DECPNT + "\n");

			if(m_secDisplayDiv[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " +	SEC_DSPDIV + "\n");

            if(m_secUnits[DefaultIndex].Length == 0)
				s.Append("Empty Parameter - " + SEC_UNITS + "\n");
			
			if(m_secMultiplier[DefaultIndex].ToString().Length == 0)
				s.Append("Empty Parameter - " + SEC_MULT + "\n");			

			if(m_overloadValueList.Count <= 1)
				s.Append("Empty Textlist  - " + OVRLOAD + "\n");

            if(m_tareFnList.Count <= 1)
				s.Append("Empty Textlist  - " + TAREFN + "\n");

            if(m_regulatoryList.Count <= 1)
				s.Append("Empty Textlist  - " + REGULATORY + "\n");

			if(m_priDecimalPointList.Count <= 1)
				s.Append("Empty Textlist  - " + PRI_DECPNT + "\n");

			if(m_priDisplayDivisionList.Count <= 1)
				s.Append("Empty Textlist  - " + PRI_DSPDIV + "\n");

			if(m_priUnitsList.Count <= 1)
				s.Append("Empty Textlist  - " + PRI_UNITS + "\n");

			if(m_secDecimalPointList.Count <= 1)
				s.Append("Empty Textlist  - " + SEC_DECPNT + "\n");

			if(m_secDisplayDivisionList.Count <= 1)
				s.Append("Empty Textlist  - " +	SEC_DSPDIV + "\n");

			if(m_secUnitsList.Count <= 1)
				s.Append("Empty Textlist  - " +	SEC_UNITS + "\n");

			if(m_dfSenseList.Count <= 1)
				s.Append("Empty Textlist  - " + DFSENSE + "\n");

			if(m_dfThresholdList.Count <= 1)
				s.Append("Empty Textlist  - " + DFTHRESHOLD + "\n");

			if(m_gfmtList.Count <= 1)
				s.Append("Empty Textlist  - " + GFMT + "\n");

			if(m_nfmtList.Count <= 1)
				s.Append("Empty Textlist  - " + NFMT + "\n");

			if(m_pfmtList.Count <= 1)
				s.Append("Empty Textlist  - " + PFMT + "\n");

			if(m_sfmtList.Count <= 1)
				s.Append("Empty Textlist  - " + SFMT + "\n");

			if(m_streamDestinationList.Count <= 1)
				s.Append("Empty Textlist  - " + STREAMDEST + "\n");

			if(m_printDestinationList.Count <= 1)
				s.Append("Empty Textlist  - " + PRNDEST + "\n");
			
			// Any appended text means at least one check failed.
			if(s.Length > 0)
			{
				System.Diagnostics.Trace.WriteLine(s.ToString());
				isValidParameters = false;
			}

			return isValidParameters;
		}
		
		/// <summary>
		/// Parses each default from the XML dataset with the invariant culture, so numeric defaults
		/// must use a dot as decimal separator. On the first missing or unparseable value the
		/// exception is only traced: fields after it keep their previous contents, and neither
		/// ReloadDefaults nor MarkAsNotDirty runs.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_grads[DefaultIndex] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
				m_motionBand[DefaultIndex] = Convert.ToInt32(GetDefaultValue(MOTBAND), CultureInfo.InvariantCulture);
				m_name[DefaultIndex] = GetDefaultValue(NAME);
				m_overload[DefaultIndex] = GetDefaultValue(OVRLOAD);
				m_unitId[DefaultIndex] = Convert.ToInt32(GetDefaultValue(UNITID), CultureInfo.InvariantCulture);
				m_tareFn[DefaultIndex] = GetDefaultValue(TAREFN);
				m_zRange[DefaultIndex] = Convert.ToDouble(GetDefaultValue(ZRANGE), CultureInfo.InvariantCulture);
				m_zTrackBand[DefaultIndex] = Convert.ToDouble(GetDefaultValue(ZTRKBND), CultureInfo.InvariantCulture);
				m_regulatory[DefaultIndex] = GetDefaultValue(REGULATORY);
				m_consecNumber[DefaultIndex] = Convert.ToInt32(GetDefaultValue(CONSECNUMBER), CultureInfo.InvariantCulture);
				m_consecNumberStart[DefaultIndex] = Convert.ToInt32(GetDefaultValue(CONSECNUMBERSTART), CultureInfo.InvariantCulture);
				m_dfSense[DefaultIndex] = GetDefaultValue(DFSENSE);
				m_dfThreshold[DefaultIndex] = GetDefaultValue(DFTHRESHOLD);
				m_gfmt[DefaultIndex] = GetDefaultValue(GFMT);
				m_nfmt[DefaultIndex] = GetDefaultValue(NFMT);
				m_pfmt[DefaultIndex] = GetDefaultValue(PFMT);
				m_sfmt[DefaultIndex] = GetDefaultValue(SFMT);
				m_streamDestination[DefaultIndex] = GetDefaultValue(STREAMDEST);
				m_printDestination[DefaultIndex] = GetDefaultValue(PRNDEST);
				m_priDecimalPoint[DefaultIndex] = GetDefaultValue(PRI_DECPNT);
				m_priDisplayDiv[DefaultIndex] = GetDefaultValue(PRI_DSPDIV);
				m_priUnits[DefaultIndex] = GetDefaultValue(PRI_UNITS);
				m_secDecimalPoint[DefaultIndex] = GetDefaultValue(SEC_DECPNT);
				m_secDisplayDiv[DefaultIndex] = GetDefaultValue(SEC_DSPDIV);
				m_secUnits[DefaultIndex] = GetDefaultValue(SEC_UNITS);
				m_secMultiplier[DefaultIndex] = Convert.ToDouble(GetDefaultValue(SEC_MULT), CultureInfo.InvariantCulture);
				m_zeroCounts[DefaultIndex] = Convert.ToInt32(GetDefaultValue(WZERO), CultureInfo.InvariantCulture);
				m_weightValue[DefaultIndex] = Convert.ToDouble(GetDefaultValue(WVAL), CultureInfo.InvariantCulture);
				m_spanCounts[DefaultIndex] = Convert.ToInt32(GetDefaultValue(WSPAN), CultureInfo.InvariantCulture);
				m_tempZeroCounts[DefaultIndex] = Convert.ToInt32(GetDefaultValue(TEMPZERO), CultureInfo.InvariantCulture);														
				m_calMultiplier[DefaultIndex] = Convert.ToDouble(GetDefaultValue(CALMULT), CultureInfo.InvariantCulture);
											
				// Linearization defaults stay strings, so they are not checked for being numeric
				// here.
				m_linCounts1[DefaultIndex] = GetDefaultValue("WLIN.W1");
				m_linCounts2[DefaultIndex] = GetDefaultValue("WLIN.W2");
				m_linCounts3[DefaultIndex] = GetDefaultValue("WLIN.W3");
				m_linCounts4[DefaultIndex] = GetDefaultValue("WLIN.W4");
				m_linCounts5[DefaultIndex] = GetDefaultValue("WLIN.W5");

				m_linValues1[DefaultIndex] = GetDefaultValue("WLIN.V1");
				m_linValues2[DefaultIndex] = GetDefaultValue("WLIN.V2");
				m_linValues3[DefaultIndex] = GetDefaultValue("WLIN.V3");
				m_linValues4[DefaultIndex] = GetDefaultValue("WLIN.V4");
				m_linValues5[DefaultIndex] = GetDefaultValue("WLIN.V5");
				
				// Loaded for every instance, though only the total scale writes or prints it.
				m_nScales[DefaultIndex] = GetDefaultValue(NSCALES);

				((IReloadDefaults)this).ReloadDefaults();	// load focus from defaults

				// ReloadDefaults marks the object dirty, so the state is reset to clean
				// afterwards; a plain default load ends clean.
				MarkAsNotDirty();
			}
			catch (Exception e)
			{
				// Only traced; the caller gets no signal that the defaults are incomplete.
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

        
		#endregion

		#region Helper Functions
		/// <summary>
		/// Prefix for every key of this scale: 'SC', the one-based scale number and a dot, so index
		/// 2 gives 'SC3.'. The total scale's prefix follows from whatever value
		/// Indicator.TotalScaleIndex has.
		/// </summary>
		private string BuildCommandHeader()
		{
			return "SC" + (m_scaleNumber + 1).ToString() + ".";
		}
	
		/// <summary>
		/// Builds the seventeen shared TextLists from each key's human-readable and
		/// machine-readable value entries in the base class. The flag is set only after the last
		/// list is built, so an exception leaves it false and a later constructor rebuilds every
		/// list, replacing those built before the failure.
		/// </summary>
		private void LoadLists()
		{
			try
			{
                m_overloadValueList = new TextList(GetHumanReadableValue(OVRLOAD), GetMachineReadableValue(OVRLOAD));
				m_regulatoryList = new TextList(GetHumanReadableValue(REGULATORY), GetMachineReadableValue(REGULATORY));
				m_tareFnList = new TextList(GetHumanReadableValue(TAREFN), GetMachineReadableValue(TAREFN));
				m_dfSenseList = new TextList(GetHumanReadableValue(DFSENSE), GetMachineReadableValue(DFSENSE));
				m_dfThresholdList = new TextList(GetHumanReadableValue(DFTHRESHOLD), GetMachineReadableValue(DFTHRESHOLD));
				m_gfmtList = new TextList(GetHumanReadableValue(GFMT), GetMachineReadableValue(GFMT));
                m_nfmtList = new TextList(GetHumanReadableValue(NFMT), GetMachineReadableValue(NFMT));
				m_pfmtList = new TextList(GetHumanReadableValue(PFMT), GetMachineReadableValue(PFMT));
				m_sfmtList = new TextList(GetHumanReadableValue(SFMT), GetMachineReadableValue(SFMT));
				m_streamDestinationList = new TextList(GetHumanReadableValue(STREAMDEST), GetMachineReadableValue(STREAMDEST));
				m_printDestinationList = new TextList(GetHumanReadableValue(PRNDEST), GetMachineReadableValue(PRNDEST));				
				m_priDecimalPointList = new TextList(GetHumanReadableValue(PRI_DECPNT), GetMachineReadableValue(PRI_DECPNT));
				m_priDisplayDivisionList = new TextList(GetHumanReadableValue(PRI_DSPDIV), GetMachineReadableValue(PRI_DSPDIV));
				m_priUnitsList = new TextList(GetHumanReadableValue(PRI_UNITS), GetMachineReadableValue(PRI_UNITS));
				m_secDisplayDivisionList = new TextList(GetHumanReadableValue(SEC_DSPDIV), GetMachineReadableValue(SEC_DSPDIV));
				m_secDecimalPointList = new TextList(GetHumanReadableValue(SEC_DECPNT), GetMachineReadableValue(SEC_DECPNT));
				m_secUnitsList = new TextList(GetHumanReadableValue(SEC_UNITS), GetMachineReadableValue(SEC_UNITS));

				m_haveLoadedLists = true;
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Copies every default slot into its user slot, calibration data included, then marks the
		/// object dirty, so all working edits are replaced by the factory values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{		
			m_grads[UserIndex] = m_grads[DefaultIndex];
			m_motionBand[UserIndex] = m_motionBand[DefaultIndex];
			m_name[UserIndex] = m_name[DefaultIndex];
			m_overload[UserIndex] = m_overload[DefaultIndex];
			m_unitId[UserIndex] = m_unitId[DefaultIndex];
			m_tareFn[UserIndex] = m_tareFn[DefaultIndex];
			m_zRange[UserIndex] = m_zRange[DefaultIndex];
			m_zTrackBand[UserIndex] = m_zTrackBand[DefaultIndex];
			m_regulatory[UserIndex] = m_regulatory[DefaultIndex];
			m_consecNumber[UserIndex] = m_consecNumber[DefaultIndex];
			m_consecNumberStart[UserIndex] = m_consecNumberStart[DefaultIndex];
			m_dfSense[UserIndex] = m_dfSense[DefaultIndex];
			m_dfThreshold[UserIndex] = m_dfThreshold[DefaultIndex];
			m_gfmt[UserIndex] = m_gfmt[DefaultIndex];
			m_nfmt[UserIndex] = m_nfmt[DefaultIndex];
			m_pfmt[UserIndex] = m_pfmt[DefaultIndex];
			m_sfmt[UserIndex] = m_sfmt[DefaultIndex];
			m_streamDestination[UserIndex] = m_streamDestination[DefaultIndex];
			m_printDestination[UserIndex] = m_printDestination[DefaultIndex];
			m_priDecimalPoint[UserIndex] = m_priDecimalPoint[DefaultIndex];
			m_priDisplayDiv[UserIndex] = m_priDisplayDiv[DefaultIndex];
			m_priUnits[UserIndex] = m_priUnits[DefaultIndex];
			m_secDecimalPoint[UserIndex] = m_secDecimalPoint[DefaultIndex];
			m_secDisplayDiv[UserIndex] = m_secDisplayDiv[DefaultIndex];
			m_secMultiplier[UserIndex] = m_secMultiplier[DefaultIndex];
			m_secUnits[UserIndex] = m_secUnits[DefaultIndex];
			m_zeroCounts[UserIndex] = m_zeroCounts[DefaultIndex];
			m_weightValue[UserIndex] = m_weightValue[DefaultIndex];
			m_spanCounts[UserIndex] = m_spanCounts[DefaultIndex];			
			m_linCounts1[UserIndex] = m_linCounts1[DefaultIndex];
			m_linCounts2[UserIndex] = m_linCounts2[DefaultIndex];
			m_linCounts3[UserIndex] = m_linCounts3[DefaultIndex];
			m_linCounts4[UserIndex] = m_linCounts4[DefaultIndex];
			m_linCounts5[UserIndex] = m_linCounts5[DefaultIndex];
			m_linValues1[UserIndex] = m_linValues1[DefaultIndex];
			m_linValues2[UserIndex] = m_linValues2[DefaultIndex];
			m_linValues3[UserIndex] = m_linValues3[DefaultIndex];
			m_linValues4[UserIndex] = m_linValues4[DefaultIndex];
			m_linValues5[UserIndex] = m_linValues5[DefaultIndex];			
			m_tempZeroCounts[UserIndex] = m_tempZeroCounts[DefaultIndex];						
			m_calMultiplier[UserIndex] = m_calMultiplier[DefaultIndex];
			m_nScales[UserIndex] = m_nScales[DefaultIndex];

			MarkAsDirty();
		}

		/// <summary>
		/// Produces a readable report of the working values, starting with the print controller's
		/// element token and a heading. Choice settings print their human-readable texts through
		/// the properties. Real scales list settings and calibration data followed by a blank line;
		/// the total scale lists its totalled scales instead. The identity, unit, format and
		/// destination lines and a closing blank line follow for every scale.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{
				// The heading uses the zero-based m_scaleNumber, so index 0 prints 'Scale #0'
				// while its keys use 'SC1.'.
				sb.Append(pc.ElementToken + "Scale #" + m_scaleNumber.ToString() + "\r\n");				
			}
			else
			{				
				sb.Append(pc.ElementToken + "Total Scale" + "\r\n");
			}			
			
			// Per-scale and calibration lines are printed only for real scales.
			if (m_scaleNumber != Indicator.TotalScaleIndex)
			{
				sb.Append("Graduations" + ": " + this.Grads + "\r\n");
				sb.Append("Motion Band: " + this.MotionBand.ToString() + "\r\n");
				sb.Append("Overload: " + this.OverloadRange + "\r\n");
				sb.Append("Tare Function: " + this.TareFunction + "\r\n");
				sb.Append("Zero Track Band: " + this.ZeroTrackBand + "\r\n");
				sb.Append("Zero Range: " + this.ZeroRange + "\r\n");
				sb.Append("Regulatory Mode: " + this.RegulatoryMode + "\r\n");		
				sb.Append("Digital Filter Cutout Sensitivity: " + this.DigitalFilterSense + "\r\n");
				sb.Append("Digital Filter Cutout Threshold: " + this.DigtialFilterThreshold + "\r\n");
				sb.Append("Primary Decimal Point: " + this.PrimaryDecimalPoint + "\r\n");
				sb.Append("Primary Display Division: " + this.PrimaryDisplayDivision + "\r\n");
				sb.Append("Secondary Decimal Point: " + this.SecondaryDecimalPoint + "\r\n");
				sb.Append("Secondary Display Division: " + this.SecondaryDisplayDivision + "\r\n");
				sb.Append("Secondary Multiplier: " + this.GetFormattedSecondaryMultiplier() + "\r\n");
												
				// Calibration figures appear in the print for every real scale, while
				// GetConfigData includes them only when saving to a file.
				sb.Append("Zero Counts: " + this.ZeroCounts.ToString() + "\r\n");
				sb.Append("Test Weight Value: " + this.WeightValue.ToString() + "\r\n");
				sb.Append("Span Counts: " + this.SpanCounts.ToString() + "\r\n");
				sb.Append("Linear Counts 1: " + this.LinearCounts1 + "\r\n");
				sb.Append("Linear Counts 2: " + this.LinearCounts2 + "\r\n");
				sb.Append("Linear Counts 3: " + this.LinearCounts3 + "\r\n");
				sb.Append("Linear Counts 4: " + this.LinearCounts4 + "\r\n");
				sb.Append("Linear Counts 5: " + this.LinearCounts5 + "\r\n");
				sb.Append("Linear Value 1: " + this.LinearValue1 + "\r\n");
				sb.Append("Linear Value 2: " + this.LinearValue2 + "\r\n");
				sb.Append("Linear Value 3: " + this.LinearValue3 + "\r\n");
				sb.Append("Linear Value 4: " + this.LinearValue4 + "\r\n");
				sb.Append("Linear Value 5: " + this.LinearValue5 + "\r\n");
				sb.Append("Temporary Zero Counts: " + this.TempZeroCounts.ToString() + "\r\n");
				sb.Append("Calibration Multiplier: " + this.CalibrationMultiplier.ToString() + "\r\n");
				sb.Append("\r\n");
			}

			if (m_scaleNumber == Indicator.TotalScaleIndex)
			{
				// Printed raw from the user slot, exactly as ScalesAssignedToTotal stored it.
				sb.Append("Totalled Scales: " + m_nScales[UserIndex] + "\r\n");
			}			
			sb.Append("Name: " + this.Name + "\r\n");			
			sb.Append("Consecutive Number: " + this.ConsecutiveNumber.ToString() + "\r\n");
			sb.Append("Consecutive Number Start: " + this.ConsecutiveNumberStart.ToString() + "\r\n");
			sb.Append("Unit ID: " + this.UnitId.ToString() + "\r\n");
            sb.Append("Primary Units: " + this.PrimaryUnits + "\r\n");
            sb.Append("Secondary Units: " + this.SecondaryUnits + "\r\n");
            			            
			sb.Append("Gross Print Format: " + this.GrossFormat + "\r\n");
			sb.Append("Net Print Format: " + this.NetFormat + "\r\n");
			sb.Append("Poll Format: " + this.PollFormat + "\r\n");
			sb.Append("Stream Format: " + this.StreamFormat + "\r\n");
            sb.Append("Stream Destination: " + this.StreamDestination + "\r\n");
			sb.Append("Print Destination: " + this.PrintDestination + "\r\n");						
			sb.Append("\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Shortens the secondary multiplier's text form to six digits without rounding. The value
		/// is turned into text with the current culture and copied one character at a time. Every
		/// character that parses as a number raises the count, and copying stops right after the
		/// sixth. For 12345678 the result is '123456', while 2.5 has only two digits and comes back
		/// whole as '2.5'. Letters and signs, as in an exponent form like '1E-05', are copied but
		/// not counted.
		/// </summary>
		public string GetFormattedSecondaryMultiplier()
		{
			string calMultiplier = this.SecondaryMultiplier.ToString();			

			int foundDigits = 0;
			
			StringBuilder sb = new StringBuilder();

			// The character is appended before it is tested, so the sixth digit itself is kept
			// before the loop breaks.
			for(int i = 0; i < calMultiplier.Length; i++)
			{
				string temp = calMultiplier.Substring(i, 1);

				sb.Append(temp);

				double dubVal;
				// A single character counts only if it parses under the invariant rules with just
				// a decimal point allowed, so signs and letters never count.
				if(double.TryParse(temp, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out dubVal))
					foundDigits++;

				if(foundDigits >= MAX_MULT_DIGITS)
					break;
			}

			return sb.ToString();
		}

        #endregion

		#region Public Funcitons

		/// <summary>
		/// Fills the user slots from a dictionary keyed by full command names such as 'SC1.GRADS'.
		/// The TextList passed for choice settings is handed to LoadParmValueArray; numeric and
		/// free-text settings pass null. A null dictionary returns false and changes nothing;
		/// otherwise the object is marked clean and true is returned.
		/// </summary>
		public override bool Load(Dictionary<string, string> dicConfig)
		{
			bool returnValue = false;

			if(dicConfig != null)
			{
                // Calibration keys are read here as well, so a dictionary that holds them restores
                // calibration for real scales.
                if (m_scaleNumber != Indicator.TotalScaleIndex)
                {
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
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + WVAL, m_weightValue);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + WSPAN, m_spanCounts);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + WZERO, m_zeroCounts);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINCOUNTBASE + "1", m_linCounts1);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINCOUNTBASE + "2", m_linCounts2);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINCOUNTBASE + "3", m_linCounts3);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINCOUNTBASE + "4", m_linCounts4);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINCOUNTBASE + "5", m_linCounts5);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINVALUEBASE + "1", m_linValues1);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINVALUEBASE + "2", m_linValues2);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINVALUEBASE + "3", m_linValues3);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINVALUEBASE + "4", m_linValues4);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + LINVALUEBASE + "5", m_linValues5);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + TEMPZERO, m_tempZeroCounts);
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + CALMULT, m_calMultiplier);
                }
            
                if (m_scaleNumber == Indicator.TotalScaleIndex)
                {
                    LoadParmValueArray(dicConfig, null, BuildCommandHeader() + NSCALES, m_nScales);
                }

                // Read for every scale. The decimal point, display division and secondary
                // multiplier keys below also appear in the block above, so a real scale reads them
                // twice while the total scale reads them only here.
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
				
				MarkAsNotDirty();
				returnValue = true;
			}

			return returnValue;		
		}
				
		/// <summary>
		/// Reads the same key sets as Load from the connected indicator, without TextLists. Unlike
		/// Load it marks the object dirty afterwards, and it returns true whatever the individual
		/// reads did.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm indicatorComm)
		{			
			bool returnValue = true;

            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + GRADS, m_grads);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + MOTBAND, m_motionBand);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + OVRLOAD, m_overload);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + TAREFN, m_tareFn);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + ZRANGE, m_zRange);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + ZTRKBND, m_zTrackBand);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + REGULATORY, m_regulatory);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + DFSENSE, m_dfSense);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + DFTHRESHOLD, m_dfThreshold);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + PRI_DECPNT, m_priDecimalPoint);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + PRI_DSPDIV, m_priDisplayDiv);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + SEC_DECPNT, m_secDecimalPoint);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + SEC_DSPDIV, m_secDisplayDiv);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + SEC_MULT, m_secMultiplier);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + WVAL, m_weightValue);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + WSPAN, m_spanCounts);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + WZERO, m_zeroCounts);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINCOUNTBASE + "1", m_linCounts1);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINCOUNTBASE + "2", m_linCounts2);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINCOUNTBASE + "3", m_linCounts3);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINCOUNTBASE + "4", m_linCounts4);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINCOUNTBASE + "5", m_linCounts5);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINVALUEBASE + "1", m_linValues1);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINVALUEBASE + "2", m_linValues2);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINVALUEBASE + "3", m_linValues3);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINVALUEBASE + "4", m_linValues4);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + LINVALUEBASE + "5", m_linValues5);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + TEMPZERO, m_tempZeroCounts);
                LoadParmValueArray(indicatorComm, BuildCommandHeader() + CALMULT, m_calMultiplier);
            }
            
            if (m_scaleNumber == Indicator.TotalScaleIndex)
			{
				LoadParmValueArray(indicatorComm, BuildCommandHeader() + NSCALES, m_nScales);				
			}

			LoadParmValueArray(indicatorComm, BuildCommandHeader() + NAME, m_name);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + CONSECNUMBER, m_consecNumber);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + CONSECNUMBERSTART, m_consecNumberStart);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + UNITID, m_unitId);						
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + PRI_UNITS, m_priUnits);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + SEC_UNITS, m_secUnits);			
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + GFMT, m_gfmt);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + NFMT, m_nfmt);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + PFMT, m_pfmt);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + SFMT, m_sfmt);						
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + STREAMDEST, m_streamDestination);
			LoadParmValueArray(indicatorComm, BuildCommandHeader() + PRNDEST, m_printDestination);
									
			// Marks dirty even when nothing changed, so every read from the indicator leaves the
			// object dirty.
			MarkAsDirty();

			return returnValue;
		}
		
		/// <summary>
		/// Returns the stored machine-readable code for the secondary units, whereas SecondaryUnits
		/// returns the human-readable text.
		/// </summary>
		public string GetSecondaryUnitsCommandText()
		{
			return m_secUnits[UserIndex];
		}

		#endregion

		#region Properties		
		public int ScaleNumber
		{
			get {return m_scaleNumber;}
		}

		/// <summary>
		/// Adds no behaviour; returns the base class's dirty state.
		/// </summary>
		public override bool IsDirty
		{
			get{ return base.IsDirty;}
		}

		/// <summary>
		/// These list properties hand out the shared static lists, so every instance sees the same
		/// objects. A list is null until LoadLists has built it.
		/// </summary>
		public TextList OverloadRanges
		{ 
			get{ return m_overloadValueList;}
		}

		public TextList TareFunctions
		{
			get{ return m_tareFnList;}
		}
		public TextList RegulatoryModes
		{
			get{ return m_regulatoryList;}
		}

		public TextList PrimaryDecimalPoints
		{
			get{ return m_priDecimalPointList;}
		}

		public TextList SecondaryDecimalPoints
		{
			get{ return m_secDecimalPointList;}
		}

		public TextList PrimaryDisplayDivisions
		{
			get{ return m_priDisplayDivisionList;}
		}

		public TextList SecondaryDisplayDivisions
		{
			get{ return m_secDisplayDivisionList;}
		}
		
		public TextList PrimaryUnitsList
		{ 
			get{return m_priUnitsList;}
		}

		public TextList SecondaryUnitsList
		{ 
			get{return m_secUnitsList;}
		}

		public TextList DigitalFilterSensitivities
		{ 
			get{return m_dfSenseList;}
		}

		public TextList DigitalFilterThresholds
		{
			get{return m_dfThresholdList;}
		}

		public TextList GrossFormats
		{ 
			get{return m_gfmtList;}
		}

		public TextList NetFormats
		{ 
			get{return m_nfmtList;}
		}

		public TextList PollFormats
		{ 
			get{return m_pfmtList;}
		}

		public TextList StreamFormats
		{
			get{return m_sfmtList;}
		}

		public TextList StreamDestinations
		{ 
			get{return m_streamDestinationList;}
		}

		public TextList PrintDestinations
		{ 
			get{return m_printDestinationList;}
		}

		/// <summary>
		/// Accepts 1 up to the base class's MaxWeightValue; a value outside throws before the
		/// stored value or the dirty state changes.
		/// </summary>
		public int Grads
		{
			get {return m_grads[UserIndex];}
			set 
			{
				if(value < 1 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_grads[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		public int MotionBand
		{
			get {return m_motionBand[UserIndex];}
			set 
			{
				if(value < 0 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_motionBand[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Accepts 1 to 16 characters, so 'Scale#1' (7 characters) passes and an empty string
		/// throws. A null value fails at the length check with a NullReferenceException.
		/// </summary>
		public string Name
		{
			get {return m_name[UserIndex];}
			set 
			{
				if(value.Length <= 0 || value.Length > 16)
					throw new ArgumentOutOfRangeException("Value out of range");
				
				m_name[UserIndex] = value;
								
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The getter maps the stored code to its human-readable text. The setter looks up the code
		/// for the given text and stores it only when the lookup returns a non-empty code;
		/// otherwise it throws and nothing changes. The other choice properties follow this pattern
		/// with their own lists.
		/// </summary>
		public string OverloadRange
		{
			get 
			{
				return m_overloadValueList.GetHumanReadable(m_overload[UserIndex]);
			}
			set 
			{
				string sValue = m_overloadValueList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_overload[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		
		/// <summary>
		/// Accepts 0 through 999999 inclusive.
		/// </summary>
		public int UnitId
		{
			get {return m_unitId[UserIndex];}
			set 
			{
				if(value < 0 || value > 999999)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_unitId[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		public string TareFunction
		{
			get 
			{
				return m_tareFnList.GetHumanReadable(m_tareFn[UserIndex]);
			}
			set 
			{
				string sValue = m_tareFnList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_tareFn[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Accepts 0 through 100 inclusive. The value is a double, so fractions such as 0.5 pass;
		/// ZeroRange uses the same bounds.
		/// </summary>
		public double ZeroTrackBand
		{
			get {return m_zTrackBand[UserIndex];}
			set 
			{
				if(value < 0 || value > 100)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_zTrackBand[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		public double ZeroRange
		{
			get {return m_zRange[UserIndex];}
			set 
			{
				if(value < 0 || value > 100)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_zRange[UserIndex] = value;
				
				MarkAsDirty();
			}
		}
		
		public string RegulatoryMode
		{
			get 
			{
				return m_regulatoryList.GetHumanReadable(m_regulatory[UserIndex]);
			}
			set 
			{
				string sValue = m_regulatoryList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_regulatory[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// ConsecutiveNumber and ConsecutiveNumberStart both accept 0 through 999999 inclusive, and
		/// neither is checked against the other.
		/// </summary>
		public int ConsecutiveNumber
		{
			get {return m_consecNumber[UserIndex];}
			set 
			{
				if(value < 0 || value > 999999)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_consecNumber[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		public int ConsecutiveNumberStart
		{
			get {return m_consecNumberStart[UserIndex];}
			set 
			{
				if(value < 0 || value > 999999)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_consecNumberStart[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		public string DigitalFilterSense
		{
			get 
			{
				return m_dfSenseList.GetHumanReadable(m_dfSense[UserIndex]);
			}
			set 
			{
				string sValue = m_dfSenseList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_dfSense[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Same code-to-text pattern as OverloadRange, using the digital filter threshold list.
		/// </summary>
		public string DigtialFilterThreshold
		{
			get 
			{
				return m_dfThresholdList.GetHumanReadable(m_dfThreshold[UserIndex]);
			}
			set 
			{
				string sValue = m_dfThresholdList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_dfThreshold[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string GrossFormat
		{
			get 
			{
				return m_gfmtList.GetHumanReadable(m_gfmt[UserIndex]);
			}
			set 
			{
				string sValue = m_gfmtList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_gfmt[UserIndex] = sValue;				
                    MarkAsDirty();
                }
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		
		public string NetFormat
		{
			get 
			{
				return m_nfmtList.GetHumanReadable(m_nfmt[UserIndex]);
			}
			set 
			{
				string sValue = m_nfmtList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
                    m_nfmt[UserIndex] = sValue;
					MarkAsDirty();
                }
                else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		
		public string PollFormat
		{
			get 
			{
				return m_pfmtList.GetHumanReadable(m_pfmt[UserIndex]);
			}
			set 
			{
				string sValue = m_pfmtList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_pfmt[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		
		public string StreamFormat
		{
			get 
			{
				return m_sfmtList.GetHumanReadable(m_sfmt[UserIndex]);
			}
			set 
			{
				string sValue = m_sfmtList.GetMachineReadable(value);

				if(sValue.Length > 0)
                {
                    m_sfmt[UserIndex] = sValue;				                    

                    MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string StreamDestination
		{ 
			get 
			{
				return m_streamDestinationList.GetHumanReadable(m_streamDestination[UserIndex]);
			}
			set 
			{
				string sValue = m_streamDestinationList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_streamDestination[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string PrintDestination
		{ 
			get 
			{
				return m_printDestinationList.GetHumanReadable(m_printDestination[UserIndex]);
			}
			set 
			{
				string sValue = m_printDestinationList.GetMachineReadable(value);

                if (sValue.Length > 0)
                {
                    m_printDestination[UserIndex] = sValue;				

                    MarkAsDirty();
                }
                else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string PrimaryDecimalPoint
		{
			get 
			{
				return m_priDecimalPointList.GetHumanReadable(m_priDecimalPoint[UserIndex]);
			}
			set 
			{
				string sValue = m_priDecimalPointList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_priDecimalPoint[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string PrimaryDisplayDivision
		{
			get 
			{
				return m_priDisplayDivisionList.GetHumanReadable(m_priDisplayDiv[UserIndex]);
			}
			set 
			{
				string sValue = m_priDisplayDivisionList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_priDisplayDiv[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string PrimaryUnits
		{
			get 
			{
				return m_priUnitsList.GetHumanReadable(m_priUnits[UserIndex]);
			}
			set 
			{
				string sValue = m_priUnitsList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_priUnits[UserIndex] = sValue;				
                    MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string SecondaryDecimalPoint
		{
			get 
			{
				return m_secDecimalPointList.GetHumanReadable(m_secDecimalPoint[UserIndex]);
			}
			set 
			{
				string sValue = m_secDecimalPointList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_secDecimalPoint[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string SecondaryDisplayDivision
		{
			get 
			{
				return m_secDisplayDivisionList.GetHumanReadable(m_secDisplayDiv[UserIndex]);
			}
			set 
			{
				string sValue = m_secDisplayDivisionList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_secDisplayDiv[UserIndex] = sValue;				
					MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// The lower bound is 0.00001 rather than 0, so a zero multiplier is rejected; the upper
		/// bound is the base class's MaxWeightValue.
		/// </summary>
		public double SecondaryMultiplier
		{
			get {return m_secMultiplier[UserIndex];}
			set 
			{
				if(value < 0.00001 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_secMultiplier[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		public string SecondaryUnits
		{
			get 
			{
				return m_secUnitsList.GetHumanReadable(m_secUnits[UserIndex]);
			}
			set 
			{
				string sValue = m_secUnitsList.GetMachineReadable(value);

				if(sValue.Length > 0)
				{
					m_secUnits[UserIndex] = sValue;				
                    MarkAsDirty();
				}
				else throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Accepts 0 through 1000000 inclusive.
		/// </summary>
		public double WeightValue
		{
			get {return m_weightValue[UserIndex];}
			set 
			{
				if(value < MIN_WEIGHT_VALUE || value > MAX_WEIGHT_VALUE)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_weightValue[UserIndex] = value;
				
				MarkAsDirty();
			}
		}

		/// <summary>
		/// ZeroCounts, SpanCounts and TempZeroCounts each accept 0 through 16777216 inclusive;
		/// TempZeroCounts shares the zero-count bounds.
		/// </summary>
		public int ZeroCounts
		{
			get 
            {
                return m_zeroCounts[UserIndex];
            }
			set 
			{
				if (value < MIN_ZERO_COUNTS || value > MAX_ZERO_COUNTS)
                    throw new ArgumentOutOfRangeException("Value out of range");

                m_zeroCounts[UserIndex] = value;

                MarkAsDirty();
            }
		}

        public int SpanCounts
        {
            get 
            {
                return m_spanCounts[UserIndex];
            }
            set 
            {
                if (value < MIN_SPAN_COUNTS || value > MAX_SPAN_COUNTS)
                    throw new ArgumentOutOfRangeException("Value out of range");

                m_spanCounts[UserIndex] = value;
                
                MarkAsDirty();
            }
        }

		public int TempZeroCounts
		{
			get 
            {
                return m_tempZeroCounts[UserIndex];
            }
			set 
			{
				if(value < MIN_ZERO_COUNTS || value > MAX_ZERO_COUNTS)
					throw new ArgumentOutOfRangeException("Value out of range");

                m_tempZeroCounts[UserIndex] = value;
				
				MarkAsDirty();
			}
		}
		
		/// <summary>
		/// Validation is a parse attempt. Convert.ToInt32 under the current culture tolerates
		/// surrounding white space, so ' 1200 ' is accepted and stored as '1200', while '12.5' or
		/// 'abc' fails. Any exception, including the one from trimming a null value, becomes
		/// ArgumentOutOfRangeException and skips MarkAsDirty. LinearCounts2 to 5 work the same way.
		/// </summary>
		public string LinearCounts1
		{
			get 
            {
                return m_linCounts1[UserIndex];
            }
			set 
			{
				try
				{
					// The parsed number is discarded; only the trimmed text is kept.
					Convert.ToInt32(value);
					m_linCounts1[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearCounts2
		{
			get 
            {
                return m_linCounts2[UserIndex]; 
            }
			set 
			{
				try
				{
					Convert.ToInt32(value);
					m_linCounts2[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearCounts3
		{
			get 
            {
                return m_linCounts3[UserIndex]; 
            }
			set 
			{
				try
				{
					Convert.ToInt32(value);

					m_linCounts3[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearCounts4
		{
			get 
            {
                return m_linCounts4[UserIndex];
            }
			set 
			{
				try
				{
					Convert.ToInt32(value);

					m_linCounts4[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearCounts5
		{
			get 
            {
                return m_linCounts5[UserIndex];
            }
			set 
			{
				try
				{
					Convert.ToInt32(value);

					m_linCounts5[UserIndex] = value.Trim();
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
                return m_linValues1[UserIndex];
            }
			set 
			{
				try
				{
					Convert.ToDouble(value);

					m_linValues1[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearValue2
		{
			get 
            {
                return m_linValues2[UserIndex]; 
            }
			set 
			{
				try
				{
					Convert.ToDouble(value);

					m_linValues2[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearValue3
		{
			get 
            {
                return m_linValues3[UserIndex];
            }
			set 
			{
				try
				{
					Convert.ToDouble(value);

					m_linValues3[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearValue4
		{
			get 
            {
                return m_linValues4[UserIndex]; 
            }
			set 
			{
				try
				{
					Convert.ToDouble(value);

					m_linValues4[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public string LinearValue5
		{
			get 
            {
                return m_linValues5[UserIndex]; 
            }
			set 
			{
				try
				{
					Convert.ToDouble(value);

					m_linValues5[UserIndex] = value.Trim();
				}
				catch 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		/// <summary>
		/// Accepts 0 through 10 inclusive.
		/// </summary>
		public double CalibrationMultiplier
		{
			get 
			{
				return m_calMultiplier[UserIndex];
			}
			set 
			{
				if (value < MIN_CAL_MULTIPLIER || value > MAX_CAL_MULTIPLIER)
                    throw new ArgumentOutOfRangeException("Value out of range");

                m_calMultiplier[UserIndex] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// False for the total scale without touching the indicator; the &amp;&amp; short-circuit
		/// keeps the loadcell lookup from ever being asked about the total scale index.
		/// </summary>
		public bool HasLoadcells
		{
			get 
			{
                return m_scaleNumber != Indicator.TotalScaleIndex && m_indicator.ScaleLoadcellAssignmentChild.GetScaleLoadcellAssignment(m_scaleNumber).CellsAssigned;
			}	
		}

		/// <summary>
		/// Stores any non-empty text as given, with no check of its content; a null value throws
		/// NullReferenceException at the length check. GetConfigData and GetPrintData write it only
		/// for the total scale.
		/// </summary>
		public string ScalesAssignedToTotal
		{
			get 
			{
				return m_nScales[UserIndex];
			}
			set 
			{
				if (value.Length <= 0)
                    throw new ArgumentOutOfRangeException("Value out of range");

                m_nScales[UserIndex] = value; 
				MarkAsDirty();
			}
		}
		#endregion
	}
}
