/*
 * Holds one indicator's scale settings and moves them between a configuration dictionary, the
 * indicator link, configuration text and printed text. Each parameter is a two-slot array: the
 * DEFINDEX slot holds the factory default and the USRINDEX slot holds the working value. Most
 * parameters are stored as codes and shown through TextList tables that map between display text
 * and those codes. The tables are static and built once. Create hands out one shared instance.
 * LoadFactoryDefaults fills the default slots and then copies them into the user slots. Load or
 * GetFromIndicator then overwrite the user slots. GetConfigData and GetPrintData read the user
 * slots back out. A CalibrationData child takes part in every one of these passes.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using System.Text;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320.v204.Scales
{
	public sealed class ScalesData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Passed to the base constructor; selects the Dataset element whose type attribute is
		/// 'Scale'.
		/// </summary>
		const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";
		/// <summary>
		/// Caps how many digit characters GetFormattedSecondaryMultiplier keeps; any decimal point
		/// it passes is kept but not counted.
		/// </summary>
		private const int MAX_MULT_DIGITS = 6;
		
		/// <summary>
		/// Keys shared by default lookup, TextList building, the config dictionary and indicator
		/// reads. GetConfigData writes the same key text as literals, so a renamed key must change
		/// there too.
		/// </summary>
		private const string GRADS= "GRADS";
		private const string MOTBAND = "MOTBAND";
		private const string OVRLOAD = "OVRLOAD";
		private const string ZRANGE = "ZRANGE";
		private const string ZTRKBND = "ZTRKBND";
		private const string TAREFN = "TAREFN";
		private const string DIGFLTR = "DIGFLTR";
		private const string DFSENS = "DFSENS";
		private const string DFTHRH = "DFTHRH";
		private const string PRI_DECPNT = "PRI.DECPNT";
		private const string PRI_DSPDIV = "PRI.DSPDIV";
		private const string PRI_UNITS = "PRI.UNITS";
		private const string SEC_DECPNT = "SEC.DECPNT";
		private const string SEC_DSPDIV = "SEC.DSPDIV";
		private const string SEC_UNITS = "SEC.UNITS";
		private const string SEC_MULT = "SEC.MULT";
		private const string SEC_GRADS = "SEC.GRADS";
		private const string DSPRAT = "DSPRAT";

		/// <summary>
		/// Every array below has two slots, one at DEFINDEX for the factory default and one at
		/// USRINDEX for the working value. ReloadDefaults copies the first slot into the second.
		/// </summary>
		private int[] m_Grads = new int[2];
		private string[] m_ZTrackBand = new string[2];
		private string[] m_ZRange = new string[2];
		private string[] m_MotionBand = new string[2];
		private string[] m_Overload = new string[2];
		private string[] m_DigitalFilter = new string[2];
		private string[] m_DFSensitivity = new string[2];
		private string[] m_DFThreshold = new string[2];
		private string[] m_TareFunction = new string[2];
		private string[] m_PriDecimalPoint = new string[2];
		private string[] m_PriDisplayDiv = new string[2];
		private string[] m_PriUnits = new string[2];
		private string[] m_SecDecimalPoint = new string[2];
		private string[] m_SecDisplayDiv = new string[2];
		private string[] m_SecUnits = new string[2];
		/// <summary>
		/// Kept as a double. It goes out through GetFormattedSecondaryMultiplier for config text
		/// and through plain ToString for print text.
		/// </summary>
		private double[] m_SecMultiplier = new double[2];
		private int[] m_SecGrads = new int[2];
		/// <summary>
		/// When the user slot is true, config and print output write OPTIML or Optimal and ignore
		/// m_SecGrads.
		/// </summary>
		private bool[] m_SecGradsOptimal = new bool[2];
		private string[] m_displayRate = new string[2];

		/// <summary>
		/// The tables are static, so every instance and every caller of the TextList properties
		/// share the same objects. The flag becomes true only after all fifteen tables are built,
		/// so a failure part-way leaves it false and the next constructor call rebuilds them.
		/// </summary>
		private static bool m_haveLoadedLists = false;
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
		private static TextList m_DisplayRates;
		private static TextList m_SecDisplayDivisions;
		private static TextList m_SecDecimalPoints;
		private static TextList m_SecUnitsList;

		/// <summary>
		/// Child object created in CreateMyChildren and included in defaults, load, read, config
		/// text, print output and dirty tracking.
		/// </summary>
		private CalibrationData m_myCalibrationData;

		/// <summary>
		/// Backing field for Create; Dispose clears it so the next Create builds a fresh instance.
		/// </summary>
		private static ScalesData m_singletonInstance = null;

		/// <summary>
		/// Private so that instances come only through Create; builds the shared tables on first
		/// construction.
		/// </summary>
		private ScalesData(XmlDocument xmlDoc, IIndicator indicator) : base (xmlDoc, XPATH, indicator)
		{
			if (!m_haveLoadedLists)
			{
				LoadLists();
			}
		}

		/// <summary>
		/// Returns the existing instance whenever there is one, so the xmlDoc and indicator given
		/// on later calls are not used until Dispose clears the field.
		/// </summary>
		public static ScalesData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new ScalesData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		#region IDisposable Members

		/// <summary>
		/// Clears the shared instance before disposing the child; the static TextList tables and
		/// their loaded flag stay as they are.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
			m_myCalibrationData.Dispose();
			m_myCalibrationData = null;
		}

		#endregion

		protected internal override string ObjectName()
		{
			return "Scale Data";
		}

		/// <summary>
		/// Builds the calibration child from the same XML document and indicator as this object.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			m_myCalibrationData = CalibrationData.Create(xmlDoc, Indicator);
		}

		/// <summary>
		/// Reads each default from the data set into the DEFINDEX slot. GRADS and SEC.MULT are
		/// parsed with the invariant culture, so "2.5" reads as 2.5 whatever the machine locale. An
		/// exception at any step is traced and swallowed, and the fields after it, ReloadDefaults
		/// and MarkAsNotDirty are all skipped.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
                m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
				
				m_MotionBand[DEFINDEX] = GetDefaultValue(MOTBAND);
				m_Overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
				m_ZTrackBand[DEFINDEX] = GetDefaultValue(ZTRKBND);
				m_ZRange[DEFINDEX] = GetDefaultValue(ZRANGE);
				m_TareFunction[DEFINDEX] = GetDefaultValue(TAREFN);
				m_DigitalFilter[DEFINDEX] = GetDefaultValue(DIGFLTR);
				m_DFSensitivity[DEFINDEX] = GetDefaultValue(DFSENS);
				m_DFThreshold[DEFINDEX] = GetDefaultValue(DFTHRH);
				m_PriDecimalPoint[DEFINDEX] = GetDefaultValue(PRI_DECPNT);
				m_PriDisplayDiv[DEFINDEX] = GetDefaultValue(PRI_DSPDIV);
				m_PriUnits[DEFINDEX] = GetDefaultValue(PRI_UNITS);
				m_SecDecimalPoint[DEFINDEX] = GetDefaultValue(SEC_DECPNT);
				m_SecDisplayDiv[DEFINDEX] = GetDefaultValue(SEC_DSPDIV);
				m_SecUnits[DEFINDEX] = GetDefaultValue(SEC_UNITS);
                m_SecMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(SEC_MULT), CultureInfo.InvariantCulture);
                // Secondary graduations have no default key; the default is always optimal with a
                // count of 0.
                m_SecGrads[DEFINDEX] = 0;
				m_SecGradsOptimal[DEFINDEX] = true;
				m_displayRate[DEFINDEX] = GetDefaultValue(DSPRAT);

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Each table pairs the GetHRValue and GetMRValue lists for one key. GRADS, SEC.MULT and
		/// SEC.GRADS get no table because they are held as numbers.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				// Load Lists
				m_ZTrackBands = new TextList(this.GetHRValue(ZTRKBND), this.GetMRValue(ZTRKBND));
				m_ZRanges = new TextList(this.GetHRValue(ZRANGE), this.GetMRValue(ZRANGE));
				m_MotionBands = new TextList(this.GetHRValue(MOTBAND), this.GetMRValue(MOTBAND));
				m_OverloadValues = new TextList(this.GetHRValue(OVRLOAD), this.GetMRValue(OVRLOAD));
				m_TareFunctions = new TextList(this.GetHRValue(TAREFN), this.GetMRValue(TAREFN));
				m_DigitalFilters = new TextList(this.GetHRValue(DIGFLTR), this.GetMRValue(DIGFLTR));
				m_DFSensitivities = new TextList(this.GetHRValue(DFSENS), this.GetMRValue(DFSENS));
				m_DFThresholds = new TextList(this.GetHRValue(DFTHRH), this.GetMRValue(DFTHRH));
				m_DecimalPoints = new TextList(this.GetHRValue(PRI_DECPNT), this.GetMRValue(PRI_DECPNT));
				m_DisplayDivisions = new TextList(this.GetHRValue(PRI_DSPDIV), this.GetMRValue(PRI_DSPDIV));
				m_Units = new TextList(this.GetHRValue(PRI_UNITS), this.GetMRValue(PRI_UNITS));
				m_DisplayRates = new TextList(this.GetHRValue(DSPRAT), this.GetMRValue(DSPRAT));
				m_SecDisplayDivisions = new TextList(this.GetHRValue(SEC_DSPDIV), this.GetMRValue(SEC_DSPDIV));
				m_SecDecimalPoints = new TextList(this.GetHRValue(SEC_DECPNT), this.GetMRValue(SEC_DECPNT));
				m_SecUnitsList = new TextList(this.GetHRValue(SEC_UNITS), this.GetMRValue(SEC_UNITS));
				m_haveLoadedLists = true;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Builds one "KEY=value" line per parameter, each ending in CRLF. List-backed fields are
		/// written as their stored codes, not their display text. Example: m_Grads user slot 5000
		/// gives "GRADS=5000\r\n". The calibration child's text follows this object's lines.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxDataLength);
			sb.Append("GRADS=" + m_Grads[USRINDEX].ToString() + "\r\n");
			sb.Append("MOTBAND=" + m_MotionBand[USRINDEX] + "\r\n");
			sb.Append("OVRLOAD=" + m_Overload[USRINDEX] + "\r\n");
			sb.Append("ZRANGE=" + m_ZRange[USRINDEX] + "\r\n");
			sb.Append("ZTRKBND=" + m_ZTrackBand[USRINDEX] + "\r\n");
			sb.Append("TAREFN=" + m_TareFunction[USRINDEX] + "\r\n");
			sb.Append("DIGFLTR=" + m_DigitalFilter[USRINDEX] + "\r\n");
			sb.Append("DFSENS=" + m_DFSensitivity[USRINDEX] + "\r\n");
			sb.Append("DFTHRH=" + m_DFThreshold[USRINDEX] + "\r\n");
			sb.Append("PRI.DECPNT=" + m_PriDecimalPoint[USRINDEX] + "\r\n");
			sb.Append("PRI.DSPDIV=" + m_PriDisplayDiv[USRINDEX] + "\r\n");
			sb.Append("PRI.UNITS=" + m_PriUnits[USRINDEX] + "\r\n");
			sb.Append("SEC.DECPNT=" + m_SecDecimalPoint[USRINDEX].ToString() + "\r\n");
			sb.Append("SEC.DSPDIV=" + m_SecDisplayDiv[USRINDEX] + "\r\n");
			sb.Append("SEC.UNITS=" + m_SecUnits[USRINDEX] + "\r\n");
			// Written through the digit-limited formatter, so 2.2046226 is sent as
			// "SEC.MULT=2.20462".
			sb.Append("SEC.MULT=" + GetFormattedSecondaryMultiplier() +"\r\n");
			if(m_SecGradsOptimal[USRINDEX])
				sb.Append("SEC.GRADS=OPTIML\r\n");
			else
				sb.Append("SEC.GRADS=" + m_SecGrads[USRINDEX].ToString() + "\r\n");
			sb.Append("DSPRAT=" + m_displayRate[USRINDEX] + "\r\n");

			//
			// Add children data here
			//
			sb.Append(m_myCalibrationData.GetConfigData());

			// Do not proceed with generating point-specific cal info if not informed to
			//
			if (!this.IsSending)
				sb.Append(m_myCalibrationData.GetCalibrationData());

			return sb.ToString();
		}

		/// <summary>
		/// Checks that every default slot is non-empty and that every table has more than one
		/// entry, because a Count of 0 or 1 is reported as empty. All problems are gathered into
		/// one traced message. The method returns false if any problem was found.
		/// </summary>
		private bool VerifyParameters()
		{
			bool isOK = true;
			StringBuilder sb = new StringBuilder();

			if(m_Grads[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - GRADS\n");
			if(m_MotionBand[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - MOTBAND\n");
			if(m_Overload[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - OVRLOAD\n");
			if(m_ZTrackBand[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - ZTRKBND\n");
			if(m_ZRange[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - ZRANGE\n");
			if(m_TareFunction[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - TAREFN\n");
			if(m_DigitalFilter[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - DIGFLTR\n");
			if(m_DFSensitivity[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - DFSENS\n");
			if(m_DFThreshold[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - DFTHRH\n");
			if(m_PriDecimalPoint[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - PRI.DECPNT\n");
			if(m_PriDisplayDiv[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - PRI.DSPDIV\n");
			if(m_PriUnits[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - PRI.UNITS\n");
			if(m_SecDecimalPoint[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - SEC.DECPNT\n");
			if(m_SecDisplayDiv[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - SEC.DSPDIV\n");
			if(m_SecUnits[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - SEC.UNITS\n");
			if(m_SecMultiplier[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - SEC.MULT\n");
			if(m_displayRate[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - DSPRAT\n");

			if(m_ZTrackBands.Count <= 1)
				sb.Append("Empty Textlist  - ZTRKBND\n");
			if(m_ZRanges.Count <= 1)
				sb.Append("Empty Textlist  - ZRANGE\n");
			if(m_MotionBands.Count <= 1)
				sb.Append("Empty Textlist  - MOTBAND\n");
			if(m_OverloadValues.Count <= 1)
				sb.Append("Empty Textlist  - OVRLOAD\n");
			if(m_TareFunctions.Count <= 1)
				sb.Append("Empty Textlist  - TAREFN\n");
			if(m_DigitalFilters.Count <= 1)
				sb.Append("Empty Textlist  - DIGFLTR\n");
			if(m_DFSensitivities.Count <= 1)
				sb.Append("Empty Textlist  - DFSENS\n");
			if(m_DFThresholds.Count <= 1)
				sb.Append("Empty Textlist  - DFTHRH\n");
			if(m_DecimalPoints.Count <= 1)
				sb.Append("Empty Textlist  - PRI.DECPNT\n");
			if(m_DisplayDivisions.Count <= 1)
				sb.Append("Empty Textlist  - PRI.DSPDIV\n");
			if(m_Units.Count <= 1)
				sb.Append("Empty Textlist  - PRI.UNITS\n");
			if(m_DisplayRates.Count <= 1)
				sb.Append("Empty Textlist  - DSPRAT\n");
			if(m_SecDecimalPoints.Count <= 1)
				sb.Append("Empty Textlist  - SEC.DECPNT\n");
			if(m_SecDisplayDivisions.Count <= 1)
				sb.Append("Empty Textlist  - SEC.DSPDIV\n");
			if(m_SecUnitsList.Count <= 1)
				sb.Append("Empty Textlist  - SEC.UNITS\n");

			// Report Errors
			if(sb.Length > 0)
			{
				Trace.WriteLine(sb.ToString());
				isOK = false;
			}
			
			return isOK;
		}

		#region IReloadDefaults Members
		
		/// <summary>
		/// Copies every default slot into its user slot, including the optimal flag and the count
		/// of 0 for secondary graduations. It then reloads the child. The result is marked dirty
		/// because the working values may now differ from what the indicator holds.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_Grads[USRINDEX] = m_Grads[DEFINDEX];
			m_MotionBand[USRINDEX] = m_MotionBand[DEFINDEX];
			m_Overload[USRINDEX] = m_Overload[DEFINDEX];
			m_ZTrackBand[USRINDEX] = m_ZTrackBand[DEFINDEX];
			m_ZRange[USRINDEX] = m_ZRange[DEFINDEX];
			m_TareFunction[USRINDEX] = m_TareFunction[DEFINDEX];
			m_DigitalFilter[USRINDEX] = m_DigitalFilter[DEFINDEX];
			m_DFSensitivity[USRINDEX] = m_DFSensitivity[DEFINDEX];
			m_DFThreshold[USRINDEX] = m_DFThreshold[DEFINDEX];
			m_PriDecimalPoint[USRINDEX] = m_PriDecimalPoint[DEFINDEX];
			m_PriDisplayDiv[USRINDEX] = m_PriDisplayDiv[DEFINDEX];
			m_PriUnits[USRINDEX] = m_PriUnits[DEFINDEX];
			m_SecDecimalPoint[USRINDEX] = m_SecDecimalPoint[DEFINDEX];
			m_SecDisplayDiv[USRINDEX] = m_SecDisplayDiv[DEFINDEX];
			m_SecUnits[USRINDEX] = m_SecUnits[DEFINDEX];
			m_SecMultiplier[USRINDEX] = m_SecMultiplier[DEFINDEX];
			m_SecGradsOptimal[USRINDEX] = m_SecGradsOptimal[DEFINDEX];
			m_SecGrads[USRINDEX] = m_SecGrads[DEFINDEX];
			m_displayRate[USRINDEX] = m_displayRate[DEFINDEX];

			//
			// Reload children
			//
			((IReloadDefaults)m_myCalibrationData).ReloadDefaults();
			MarkAsDirty();
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Reads through the public properties, so list-backed values print as display text via
		/// GetHumanReadable, unlike GetConfigData, which writes codes. Section and element headings
		/// come from the print controller's tokens, and the child's print text is appended last.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
			sb.Append(pc.SectionToken + "Scale Configuration\r\n");
			sb.Append(pc.ElementToken + "Scale\r\n");
			sb.Append("Graduations: " + Grads.ToString() + "\r\n");
			sb.Append("Motion Band: " + MotionBand + "\r\n");
			sb.Append("Tare Function: " + TareFunction + "\r\n");
			sb.Append("Overload: " + OverloadRange + "\r\n");
			sb.Append("Zero Track Band: " + ZeroTrackBand + "\r\n");
			sb.Append("Zero Range: " + ZeroRange + "\r\n");
			sb.Append("\r\n");
			sb.Append("Primary Decimal Point: " + PrimaryDecimalPoint + "\r\n");
			sb.Append("Primary Display Division: " + PrimaryDisplayDivision + "\r\n");
			sb.Append("Primary Units: " + PrimaryUnits + "\r\n");
			sb.Append("Secondary Decimal Point: " + SecondaryDecimalPoint + "\r\n");
			sb.Append("Secondary Display Division: " + SecondaryDisplayDivision + "\r\n");
			sb.Append("Secondary Units: " + SecondaryUnits + "\r\n");
			// Printed with the default double ToString, so unlike the config line it is neither
			// cut to six digits nor forced to the invariant culture.
			sb.Append("Secondary Multiplier: " + SecondaryMultiplier.ToString() + "\r\n");
			if(m_SecGradsOptimal[USRINDEX])
				sb.Append("Secondary Graduations: Optimal\r\n");
			else
				sb.Append("Secondary Graduations: " + SecondaryGrads.ToString() + "\r\n");
			sb.Append("\r\n");
			sb.Append("Digital Filter: " + DigitalFilter + "\r\n");
			sb.Append("Filter Sensitivity: " + DFSensitivity + "\r\n");
			sb.Append("Filter Threshold: " + DFThreshold + "\r\n");
			sb.Append("Display Rate: " + DisplayRate + "\r\n");

			//
			// Give children print data
			//
			sb.Append(((IChildPrint)m_myCalibrationData).GetPrintData(pc));

			return sb.ToString();
		}

		#endregion

		/// <summary>
		/// Converts the multiplier to decimal and takes its invariant-culture text, which gives
		/// plain digits without exponent notation. It then copies that text one character at a
		/// time. A character counts toward MAX_MULT_DIGITS only when it parses as a number, so
		/// digits count and the point does not. Copying stops right after the sixth digit, which
		/// truncates without rounding: 2.2046226 gives "2.20462", 1234567 gives "123456", and
		/// 1.9999999 gives "1.99999".
		/// </summary>
		public string GetFormattedSecondaryMultiplier()
		{
			string word = ((decimal)SecondaryMultiplier).ToString(CultureInfo.InvariantCulture);
			int digits = 0;
			StringBuilder sb = new StringBuilder();

			for(int i = 0; i < word.Length; i++)
			{
				string c = word.Substring(i, 1);
				sb.Append(c);

				double num;
                // A lone "." does not parse as a number even with AllowDecimalPoint, so the point
                // is appended but not counted.
                if (Double.TryParse(c, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out num))
					digits++;
				if (digits >= MAX_MULT_DIGITS)
					break;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns false and changes nothing for a null dictionary. Otherwise it fills the user
		/// slots from the dictionary, with a TextList for coded parameters and null for the numeric
		/// GRADS and SEC.MULT. It then loads the child and marks the object clean. Note that
		/// IsDirty still reports true if the child is dirty.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool rval = false;
			if(dicConfig != null)
			{
				LoadParmValueArray(dicConfig, null, GRADS, m_Grads);
				LoadParmValueArray(dicConfig, m_MotionBands, MOTBAND, m_MotionBand);
				LoadParmValueArray(dicConfig, m_OverloadValues, OVRLOAD, m_Overload);
				LoadParmValueArray(dicConfig, m_ZRanges, ZRANGE, m_ZRange);
				LoadParmValueArray(dicConfig, m_ZTrackBands, ZTRKBND, m_ZTrackBand);
				LoadParmValueArray(dicConfig, m_TareFunctions, TAREFN, m_TareFunction);
				LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR, m_DigitalFilter);
				LoadParmValueArray(dicConfig, m_DFSensitivities, DFSENS, m_DFSensitivity);
				LoadParmValueArray(dicConfig, m_DFThresholds, DFTHRH, m_DFThreshold);
				LoadParmValueArray(dicConfig, m_DecimalPoints, PRI_DECPNT, m_PriDecimalPoint);
				LoadParmValueArray(dicConfig, m_DisplayDivisions, PRI_DSPDIV, m_PriDisplayDiv);
				LoadParmValueArray(dicConfig, m_Units, PRI_UNITS, m_PriUnits);
				LoadParmValueArray(dicConfig, m_SecDecimalPoints, SEC_DECPNT, m_SecDecimalPoint);
				LoadParmValueArray(dicConfig, m_SecDisplayDivisions, SEC_DSPDIV, m_SecDisplayDiv);
				LoadParmValueArray(dicConfig, m_SecUnitsList, SEC_UNITS, m_SecUnits);
				LoadParmValueArray(dicConfig, null, SEC_MULT, m_SecMultiplier);
				try
				{
					// A missing SEC.GRADS key makes the cast yield null and Trim throw. The catch
					// below absorbs that and leaves both secondary graduation fields as they were.
					string val = ((string)dicConfig[SEC_GRADS]).Trim();
					// The match is case-insensitive, so "optiml" and "OPTIML" both select optimal
					// and reset the count to 0.
					if(val.ToUpper() == "OPTIML")
					{
						m_SecGradsOptimal[USRINDEX] = true;
						m_SecGrads[USRINDEX] = 0;
					}
					else 
					{
						m_SecGradsOptimal[USRINDEX] = false;
                        // If the text is not an integer, the optimal flag has already been set
                        // false and the count keeps its previous value.
                        m_SecGrads[USRINDEX] = Int32.Parse(val, CultureInfo.InvariantCulture);
					}
				}
				catch
				{
					// Ignore
				}				
				LoadParmValueArray(dicConfig, m_DisplayRates, DSPRAT, m_displayRate);
				// try catch within calbration object
				this.m_myCalibrationData.Load(dicConfig);

				MarkAsNotDirty();
				rval = true;
			}

			return rval;
		}

		/// <summary>
		/// Reads each parameter from the indicator link into its user slot, in the same key order
		/// GetConfigData writes. It always returns true. Unlike Load, it ends by marking the object
		/// dirty.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool rval = true;
			string rsp = "";

			LoadParmValueArray(IndicatorComm, GRADS, m_Grads);
			LoadParmValueArray(IndicatorComm, MOTBAND, m_MotionBand);
			LoadParmValueArray(IndicatorComm, OVRLOAD, m_Overload);
			LoadParmValueArray(IndicatorComm, ZRANGE, m_ZRange);
			LoadParmValueArray(IndicatorComm, ZTRKBND, m_ZTrackBand);
			LoadParmValueArray(IndicatorComm, TAREFN, m_TareFunction);
			LoadParmValueArray(IndicatorComm, DIGFLTR, m_DigitalFilter);
			LoadParmValueArray(IndicatorComm, DFSENS, m_DFSensitivity);
			LoadParmValueArray(IndicatorComm, DFTHRH, m_DFThreshold);
			LoadParmValueArray(IndicatorComm, PRI_DECPNT, m_PriDecimalPoint);
			LoadParmValueArray(IndicatorComm, PRI_DSPDIV, m_PriDisplayDiv);
			LoadParmValueArray(IndicatorComm, PRI_UNITS, m_PriUnits);
			LoadParmValueArray(IndicatorComm, SEC_DECPNT, m_SecDecimalPoint);
			LoadParmValueArray(IndicatorComm, SEC_DSPDIV, m_SecDisplayDiv);
			LoadParmValueArray(IndicatorComm, SEC_UNITS, m_SecUnits);
			LoadParmValueArray(IndicatorComm, SEC_MULT, m_SecMultiplier);

			// Get Secondary grads
			rsp = IndicatorComm.GetData(SEC_GRADS, false, true).Trim();
			// A reply that fails IsValidResponse leaves both the optimal flag and the count
			// untouched.
			if(IsValidResponse(rsp))
			{
				if(rsp.ToUpper() == "OPTIML")
				{
					m_SecGradsOptimal[USRINDEX] = true;
					m_SecGrads[USRINDEX] = 0;
				}
				else 
				{
					m_SecGradsOptimal[USRINDEX] = false;
					try
					{
                        m_SecGrads[USRINDEX] = Int32.Parse(rsp, CultureInfo.InvariantCulture);
					}
					catch{} // Ignore
				}
			}
			LoadParmValueArray(IndicatorComm, DSPRAT, m_displayRate);

			// Get Children
			this.m_myCalibrationData.GetFromIndicator(IndicatorComm);

			MarkAsDirty();
			return rval;
		}

		/// <summary>
		/// Returns the stored code for the secondary units, not the display text that
		/// SecondaryUnits returns.
		/// </summary>
		public string getSecondaryUnitsCommandText()
		{
			return m_SecUnits[USRINDEX];
		}

		#region Properties

		public CalibrationData Calibration
		{
			get
			{
				return m_myCalibrationData;
			}
		}


		/// <summary>
		/// Combines this object's own flag with the child's, so changes to calibration alone also
		/// count as unsaved.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				return base.IsDirty || m_myCalibrationData.IsDirty;
			}
			//set in base classes
		}

		/// <summary>
		/// The setter accepts 1 through MaxWeightValue; 0 or anything above the limit throws before
		/// any state or dirty flag changes.
		/// </summary>
		public int Grads
		{
			get
			{
				return m_Grads[USRINDEX];
			}
			set
			{
				if (value <= 0 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_Grads[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Pattern shared by every list-backed property below: the getter turns the stored code
		/// into display text, and the setter looks the given text up with GetMachineReadable. An
		/// empty result means the text is not in the table, so the setter throws and leaves the
		/// value unchanged. The single string given to ArgumentOutOfRangeException is taken as the
		/// parameter name, not the message.
		/// </summary>
		public string MotionBand
		{
			get
			{
				return m_MotionBands.GetHumanReadable(m_MotionBand[USRINDEX]);
			}
			set
			{
				string sendValue = m_MotionBands.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_MotionBand[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Returns the shared static table itself, so anything that changes it changes it for every
		/// instance.
		/// </summary>
		public TextList MotionBands
		{
			get
			{
				return m_MotionBands;
			}
		}

		public string OverloadRange
		{
			get
			{
				return m_OverloadValues.GetHumanReadable(m_Overload[USRINDEX]);
			}
			set
			{
				string sendValue = m_OverloadValues.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_Overload[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList OverloadRanges
		{
			get
			{
				return m_OverloadValues;
			}
		}

		public string ZeroTrackBand
		{
			get
			{
				return m_ZTrackBands.GetHumanReadable(m_ZTrackBand[USRINDEX]);
			}
			set
			{
				string sendValue = m_ZTrackBands.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_ZTrackBand[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList ZeroTrackBands
		{
			get
			{
				return m_ZTrackBands;
			}
		}

		public string ZeroRange
		{
			get
			{
				return m_ZRanges.GetHumanReadable(m_ZRange[USRINDEX]);
			}
			set
			{
				string sendValue = m_ZRanges.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_ZRange[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList ZeroRanges
		{
			get
			{
				return m_ZRanges;
			}
		}

		public string TareFunction
		{
			get
			{
				return m_TareFunctions.GetHumanReadable(m_TareFunction[USRINDEX]);
			}
			set
			{
				string sendValue = m_TareFunctions.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_TareFunction[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList TareFunctions
		{
			get
			{
				return m_TareFunctions;
			}
		}

		public string DigitalFilter
		{
			get
			{
				return m_DigitalFilters.GetHumanReadable(m_DigitalFilter[USRINDEX]);
			}
			set
			{
				string sendValue = m_DigitalFilters.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_DigitalFilter[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DigitalFilters
		{
			get
			{
				return m_DigitalFilters;
			}
		}

		public string DFSensitivity
		{
			get
			{
				return m_DFSensitivities.GetHumanReadable(m_DFSensitivity[USRINDEX]);
			}
			set
			{
				string sendValue = m_DFSensitivities.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_DFSensitivity[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DFSensitivities
		{
			get
			{
				return m_DFSensitivities;
			}
		}

		public string DFThreshold
		{
			get
			{
				return m_DFThresholds.GetHumanReadable(m_DFThreshold[USRINDEX]);
			}
			set
			{
				string sendValue = m_DFThresholds.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_DFThreshold[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DFThresholds
		{
			get
			{
				return m_DFThresholds;
			}
		}

		public string PrimaryDecimalPoint
		{
			get
			{
				return m_DecimalPoints.GetHumanReadable(m_PriDecimalPoint[USRINDEX]);
			}
			set
			{
				string sendValue = m_DecimalPoints.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_PriDecimalPoint[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string SecondaryDecimalPoint
		{
			get
			{
				return m_SecDecimalPoints.GetHumanReadable(m_SecDecimalPoint[USRINDEX]);
			}
			set
			{
				string sendValue = m_SecDecimalPoints.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_SecDecimalPoint[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DecimalPoints
		{
			get
			{
				return m_DecimalPoints;
			}
		}

		public TextList SecondaryDecimalPointsList
		{
			get
			{
				return m_SecDecimalPoints;
			}
		}

		public string PrimaryDisplayDivision
		{
			get
			{
				return m_DisplayDivisions.GetHumanReadable(m_PriDisplayDiv[USRINDEX]);
			}
			set
			{
				string sendValue = m_DisplayDivisions.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_PriDisplayDiv[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string SecondaryDisplayDivision
		{
			get
			{
				return m_SecDisplayDivisions.GetHumanReadable(m_SecDisplayDiv[USRINDEX]);
			}
			set
			{
				string sendValue = m_SecDisplayDivisions.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_SecDisplayDiv[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DisplayDivisions
		{
			get
			{
				return m_DisplayDivisions;
			}
		}

		public TextList SecondaryDisplayDivisionsList
		{
			get
			{
				return m_SecDisplayDivisions;
			}
		}

		public string PrimaryUnits
		{
			get
			{
				return m_Units.GetHumanReadable(m_PriUnits[USRINDEX]);
			}
			set
			{
				string sendValue = m_Units.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_PriUnits[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string SecondaryUnits
		{
			get
			{
				return m_SecUnitsList.GetHumanReadable(m_SecUnits[USRINDEX]);
			}
			set
			{
				string sendValue = m_SecUnitsList.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_SecUnits[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Units
		{
			get
			{
				return m_Units;
			}
		}

		public TextList SecondaryUnitsList
		{
			get
			{
				return m_SecUnitsList;
			}
		}

		/// <summary>
		/// The setter accepts 0.00001 through MaxWeightValue. Anything outside that range throws
		/// and leaves the stored multiplier and dirty state unchanged.
		/// </summary>
		public double SecondaryMultiplier
		{
			get
			{
				return m_SecMultiplier[USRINDEX];
			}
			set
			{
				if(value < 0.00001 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");
				
				m_SecMultiplier[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Hides the base member with new in order to expose the base value through this public
		/// property; the range checks in this class read it.
		/// </summary>
		public new int MaxWeightValue
		{
			get
			{
				return base.MaxWeightValue;
			}
		}

		public string DisplayRate
		{
			get
			{
				return m_DisplayRates.GetHumanReadable(m_displayRate[USRINDEX]);
			}
			set
			{
				string sendValue = m_DisplayRates.GetMachineReadable(value);
				if (sendValue.Length > 0)
				{
					m_displayRate[USRINDEX] = sendValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DisplayRates
		{
			get
			{
				return m_DisplayRates;
			}
		}

		/// <summary>
		/// Setting this does not touch m_SecGrads. While it is true, config and print output ignore
		/// the stored count.
		/// </summary>
		public bool SecondaryGradsOptimal
		{
			get
			{
				return m_SecGradsOptimal[USRINDEX];
			}
			set
			{
				m_SecGradsOptimal[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The setter accepts 1 through MaxWeightValue but does not clear the optimal flag. A count
		/// set while SecondaryGradsOptimal is true is kept but not written out until the flag is
		/// set false.
		/// </summary>
		public int SecondaryGrads
		{
			get
			{
				return m_SecGrads[USRINDEX];
			}
			set
			{
				if (value <= 0 || value > MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");
				
				m_SecGrads[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		#endregion
	}
}
