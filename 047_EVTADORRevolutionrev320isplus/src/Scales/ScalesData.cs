/*
 * Holds an indicator's scale configuration as pairs of factory-default and user values. It moves
 * those values between XML defaults, a name/value dictionary, the indicator connection, a config
 * string and a printed report. The single instance is obtained through Create under a mutex, and
 * its constructor loads static TextLists once; these lists map machine codes to human-readable
 * text for the enumerated settings. Factory defaults go into the DEFINDEX slot of each two-element
 * array, ReloadDefaults copies them to USRINDEX, and the properties, GetConfigData and printing
 * read that user slot. Every path also forwards to a CalibrationData child, whose dirty state is
 * folded into IsDirty.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.XPath;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320isplus.Scales
{
	/// <summary>
	/// Summary description for ScalesData.
	/// </summary>
	public class ScalesData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region Fields
		#region Locals
		// Manage singleton instance
		static private bool m_haveLoadedLists = false;
		/// <summary>
		/// Shared by all callers of Create; it is cleared only by Dispose(true), after which the
		/// next Create builds a fresh instance.
		/// </summary>
		static private ScalesData m_singletonInstance = null;
		/// <summary>
		/// Serialises only the null check and construction in Create, so two threads cannot each
		/// build an instance.
		/// </summary>
		private static Mutex m_mutex = new Mutex();

		// Scale Data
		private static TextList m_ZTrackBandList;
		/// <summary>
		/// These lists are static and shared by every instance, and they are built once in
		/// LoadLists. Each converts between the human text shown by the properties and the machine
		/// code stored in the arrays and sent to the indicator.
		/// </summary>
		private static TextList m_ZRangeList;
		private static TextList m_MotionBandList;
		private static TextList m_OverloadValueList;
		private static TextList m_TareFunctionList;
		private static TextList m_DigitalFilterList;
		private static TextList m_DFSensitivityList;
		private static TextList m_DFThresholdList;
		private static TextList m_DecimalPointList;
		private static TextList m_DisplayDivisionList;
		private static TextList m_UnitList;
		private static TextList m_DisplayRateList;
		private static TextList m_SecUnitsList;
		private static TextList m_sampleRateList;

		/// <summary>
		/// Child dataset built in CreateMyChildren. Load, GetFromIndicator, ReloadDefaults,
		/// GetConfigData, printing and IsDirty all delegate to it, so those members expect it to be
		/// non-null.
		/// </summary>
		private CalibrationData m_myCalibrationData = null;
		#endregion

		#region Constants
		/// <summary>
		/// Passed to the base constructor to select the Scale dataset node in the XML document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";
		/// <summary>
		/// Limit on the number of digits GetFormattedSecondaryMultiplier keeps when it writes
		/// SEC.MULT to the config string.
		/// </summary>
		private const int MAX_MULT_DIGITS = 6;

		#region Keys
		/// <summary>
		/// Each key serves as the default-value lookup name, the dictionary and indicator parameter
		/// name and the TextList source. GetConfigData writes the same names as string literals, so
		/// a renamed key must be changed there too.
		/// </summary>
		private const string GRADS = "GRADS";
		private const string MOTBAND = "MOTBAND";
		private const string OVRLOAD = "OVRLOAD";
		private const string ZRANGE = "ZRANGE";
		private const string ZTRKBND = "ZTRKBND";
		private const string TAREFN = "TAREFN";
		private const string DIGFLTR1 = "DIGFLTR1";
		private const string DIGFLTR2 = "DIGFLTR2";
		private const string DIGFLTR3 = "DIGFLTR3";
		private const string DFSENS = "DFSENS";
		private const string DFTHRH = "DFTHRH";
		private const string PRI_DECPNT = "PRI.DECPNT";
		private const string PRI_DSPDIV = "PRI.DSPDIV";
		private const string PRI_UNITS = "PRI.UNITS";
		private const string SEC_UNITS = "SEC.UNITS";
		private const string SEC_MULT = "SEC.MULT";
		private const string DSPRATE = "DSPRATE";
		private const string SMPRAT = "SMPRAT";
		#endregion
		#endregion
		#region Disposible
		/// <summary>
		/// Set by either Dispose path so that a second call does nothing.
		/// </summary>
		private bool m_disposed = false;
		#endregion

		#region Arrays
		/// <summary>
		/// Every array has two slots: DEFINDEX holds the factory default and USRINDEX holds the
		/// current user value. Only GRADS and SEC.MULT are numeric; the rest store machine codes
		/// from their TextLists.
		/// </summary>
		private int[] m_Grads = new int[2];
		private string[] m_ZTrackBand = new string[2];
		private string[] m_ZRange = new string[2];
		private string[] m_MotionBand = new string[2];
		private string[] m_Overload = new string[2];
		private string[] m_DigitalFilter1 = new string[2];
		private string[] m_DigitalFilter2 = new string[2];
		private string[] m_DigitalFilter3 = new string[2];
		private string[] m_DFSensitivity = new string[2];
		private string[] m_DFThreshold = new string[2];
		private string[] m_TareFunction = new string[2];
		private string[] m_PriDecimalPoint = new string[2];
		private string[] m_PriDisplayDiv = new string[2];
		private string[] m_PriUnits = new string[2];
		private string[] m_SecUnits = new string[2];
		private double[] m_SecMultiplier = new double[2];
		private string[] m_displayRate = new string[2];
		private string[] m_sampleRate = new string[2];

		#endregion

		#endregion

		#region Constructor  Destructors
		/// <summary>
		/// Private so that instances come only from Create. The lists are loaded only while the
		/// static flag is unset. If LoadLists fails partway, the flag stays false and the next
		/// construction tries again.
		/// </summary>
		private ScalesData(XmlDocument xmlDoc, IIndicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			// Load possible text values
			if (!m_haveLoadedLists)
				LoadLists();
		}

		/// <summary>
		/// Return the singleton Create
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="indicator"></param>
		/// <returns></returns>
		public static ScalesData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// Whichever call first finds no instance supplies the xmlDoc and indicator. Later
			// calls return that same instance and ignore their arguments.
			m_mutex.WaitOne();

			if (m_singletonInstance == null)
				m_singletonInstance = new ScalesData(xmlDoc, indicator);

			m_mutex.ReleaseMutex();

			return m_singletonInstance;
		}

		/// <summary>
		/// Runs only when Dispose was not called. It passes false, so it marks the object disposed
		/// without touching the static singleton.
		/// </summary>
		~ScalesData()
		{
			Dispose(false);
		}

		/// <summary>
		/// IDisposable implementation
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (this.m_disposed)
				return;

			// Clearing the static reference lets Create build a new instance. The static lists and
			// their loaded flag are kept, so a new instance reuses them.
			if (disposing)
			{
				m_singletonInstance = null;
				GC.SuppressFinalize(this);
			}
			m_disposed = true;
		}
		/// <summary>
		/// Call Dispose
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		#region IRevOriginDataChild Overrides
		/// <summary>
		/// Creates all the "child" datasets for this class
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// Constructed with the same XML document and indicator as this dataset, so calibration
			// reads from the same source.
			m_myCalibrationData = new CalibrationData(xmlDoc, this.Indicator);
		}

		/// <summary>
		/// Loads the Factory Defaults for the values
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// Converts GRADS to int and SEC.MULT to double with the invariant culture, so the XML
			// defaults must use '.' as the decimal separator. A conversion or lookup failure is
			// traced and swallowed, leaving the remaining defaults unread and ReloadDefaults not
			// run.
			try
			{
				// Load Factory Defaults
				m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(ScalesData.GRADS), CultureInfo.InvariantCulture);
				m_MotionBand[DEFINDEX] = GetDefaultValue(ScalesData.MOTBAND);
				m_Overload[DEFINDEX] = GetDefaultValue(ScalesData.OVRLOAD);
				m_ZTrackBand[DEFINDEX] = GetDefaultValue(ScalesData.ZTRKBND);
				m_ZRange[DEFINDEX] = GetDefaultValue(ScalesData.ZRANGE);
				m_TareFunction[DEFINDEX] = GetDefaultValue(ScalesData.TAREFN);
				m_DigitalFilter1[DEFINDEX] = GetDefaultValue(ScalesData.DIGFLTR1);
				m_DigitalFilter2[DEFINDEX] = GetDefaultValue(ScalesData.DIGFLTR2);
				m_DigitalFilter3[DEFINDEX] = GetDefaultValue(ScalesData.DIGFLTR3);
				m_DFSensitivity[DEFINDEX] = GetDefaultValue(ScalesData.DFSENS);
				m_DFThreshold[DEFINDEX] = GetDefaultValue(ScalesData.DFTHRH);
				m_PriDecimalPoint[DEFINDEX] = GetDefaultValue(ScalesData.PRI_DECPNT);
				m_PriDisplayDiv[DEFINDEX] = GetDefaultValue(ScalesData.PRI_DSPDIV);
				m_PriUnits[DEFINDEX] = GetDefaultValue(ScalesData.PRI_UNITS);
				m_SecUnits[DEFINDEX] = GetDefaultValue(ScalesData.SEC_UNITS);
				m_SecMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(ScalesData.SEC_MULT), CultureInfo.InvariantCulture);
				m_displayRate[DEFINDEX] = GetDefaultValue(ScalesData.DSPRATE);
				m_sampleRate[DEFINDEX] = GetDefaultValue(ScalesData.SMPRAT);

				// Call Reload Defaults
				this.ReloadDefaults();

				// Mark as not dirty
				if (m_myCalibrationData != null)
					m_myCalibrationData.MarkAsNotDirty();

				this.MarkAsNotDirty();
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Builds the string to send to the indicator to set config
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
		{
			// Emits one KEY=value line, ended by CRLF, per setting, using the machine codes in the
			// user slot rather than the human text.
			StringBuilder confData = new StringBuilder(MaxDataLength);

			// The invariant culture keeps the integer free of culture-specific group separators.
			confData.Append("GRADS=" + m_Grads[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			confData.Append("MOTBAND=" + m_MotionBand[USRINDEX] + "\r\n");
			confData.Append("OVRLOAD=" + m_Overload[USRINDEX] + "\r\n");
			confData.Append("ZRANGE=" + m_ZRange[USRINDEX] + "\r\n");
			confData.Append("ZTRKBND=" + m_ZTrackBand[USRINDEX] + "\r\n");
			confData.Append("TAREFN=" + m_TareFunction[USRINDEX] + "\r\n");
			confData.Append("DIGFLTR1=" + m_DigitalFilter1[USRINDEX] + "\r\n");
			confData.Append("DIGFLTR2=" + m_DigitalFilter2[USRINDEX] + "\r\n");
			confData.Append("DIGFLTR3=" + m_DigitalFilter3[USRINDEX] + "\r\n");
			confData.Append("DFSENS=" + m_DFSensitivity[USRINDEX] + "\r\n");
			confData.Append("DFTHRH=" + m_DFThreshold[USRINDEX] + "\r\n");
			confData.Append("PRI.DECPNT=" + m_PriDecimalPoint[USRINDEX] + "\r\n");
			confData.Append("PRI.DSPDIV=" + m_PriDisplayDiv[USRINDEX] + "\r\n");
			confData.Append("PRI.UNITS=" + m_PriUnits[USRINDEX] + "\r\n");
			confData.Append("SEC.UNITS=" + m_SecUnits[USRINDEX] + "\r\n");
			// The multiplier is written through the digit-limited formatter, not the raw double,
			// so the indicator receives at most six digits.
			confData.Append("SEC.MULT=" + this.GetFormattedSecondaryMultiplier() + "\r\n");
			confData.Append("DSPRATE=" + m_displayRate[USRINDEX] + "\r\n");
			confData.Append("SMPRAT=" + m_sampleRate[USRINDEX] + "\r\n");
			// Calibration config always follows the scale settings.
			confData.Append(m_myCalibrationData.GetConfigData());
			// The calibration data block is appended only while IsSending is false.
			if (!IsSending)
				confData.Append(m_myCalibrationData.GetCalibrationData());
			return confData.ToString();
		}
		#endregion

		#region Helpers
		// Load the lists
		private void LoadLists()
		{
			try
			{
				// DIGFLTR1 builds the single list that all three digital filter settings share.
				// GRADS and SEC.MULT have no list because they are numeric.
				m_ZTrackBandList = CreateTextList(ScalesData.ZTRKBND);
				m_ZRangeList = CreateTextList(ScalesData.ZRANGE);
				m_MotionBandList = CreateTextList(ScalesData.MOTBAND);
				m_OverloadValueList = CreateTextList(ScalesData.OVRLOAD);
				m_TareFunctionList = CreateTextList(ScalesData.TAREFN);
				m_DigitalFilterList = CreateTextList(ScalesData.DIGFLTR1);
				m_DFSensitivityList = CreateTextList(ScalesData.DFSENS);
				m_DFThresholdList = CreateTextList(ScalesData.DFTHRH);
				m_DecimalPointList = CreateTextList(ScalesData.PRI_DECPNT);
				m_DisplayDivisionList = CreateTextList(ScalesData.PRI_DSPDIV);
				m_UnitList = CreateTextList(ScalesData.PRI_UNITS);
				m_DisplayRateList = CreateTextList(ScalesData.DSPRATE);
				m_sampleRateList = CreateTextList(ScalesData.SMPRAT);
				m_SecUnitsList = CreateTextList(ScalesData.SEC_UNITS);

				// Set only after every list is built, so an exception leaves the flag false.
				m_haveLoadedLists = true;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		#endregion

		#region Implementations of IReloadDefaults

		/// <summary>
		/// This method is called when the defaults need to be reloaded and writes
		/// then out to the local dataset
		/// </summary>
		public void ReloadDefaults()
		{
			// Copies each factory default into the user slot and then resets calibration the same
			// way. The whole dataset ends up dirty, because the reset values still have to be sent
			// or saved.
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
			m_SecUnits[USRINDEX] = m_SecUnits[DEFINDEX];
			m_SecMultiplier[USRINDEX] = m_SecMultiplier[DEFINDEX];
			m_displayRate[USRINDEX] = m_displayRate[DEFINDEX];
			m_sampleRate[USRINDEX] = m_sampleRate[DEFINDEX];
			m_myCalibrationData.ReloadDefaults();

			this.MarkAsDirty();
		}
		#endregion
		#region IChildPrint Members

		/// <summary>
		/// Returns the data to be printed for this dataset
		/// </summary>
		/// <param name="pc"></param>
		/// <returns></returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Unlike GetConfigData, this goes through the properties, so enumerated settings print
			// as human text. Numbers are formatted with the current culture, so for example 2.5
			// may print as "2,5" under some locales.
			StringBuilder printData = new StringBuilder(MaxPrintLength);

			printData.Append(pc.SectionToken + "Scale Configuration\r\n");
			printData.Append(pc.ElementToken + "Scale\r\n");
			printData.Append("Graduations: " + this.Graduations.ToString(CultureInfo.CurrentCulture) + "\r\n");
			printData.Append("Motion Band: " + this.MotionBand + "\r\n");
			printData.Append("Tare Function: " + this.TareFunction + "\r\n");
			printData.Append("Overload: " + this.OverloadRange + "\r\n");
			printData.Append("Zero Track Band: " + this.ZeroTrackBand + "\r\n");
			printData.Append("Zero Range: " + this.ZeroRange + "\r\n");
			printData.Append("\r\n");
			printData.Append("Primary Decimal Point: " + this.PrimaryDecimalPoint + "\r\n");
			printData.Append("Primary Display Division: " + this.PrimaryDisplayDivision + "\r\n");
			printData.Append("Primary Units: " + this.PrimaryUnits + "\r\n");
			printData.Append("Secondary Units: " + this.SecondaryUnits + "\r\n");
			printData.Append("Secondary Multiplier: " + this.SecondaryMultiplier.ToString(CultureInfo.CurrentCulture) + "\r\n");
			printData.Append("\r\n");
			printData.Append("Digital Filter 1: " + this.DigitalFilter1 + "\r\n");
			printData.Append("Digital Filter 2: " + this.DigitalFilter2 + "\r\n");
			printData.Append("Digital Filter 3: " + this.DigitalFilter3 + "\r\n");
			printData.Append("Filter Sensitivity: " + this.DigitalFilterSensitivity + "\r\n");
			printData.Append("Filter Threshold: " + this.DigitalFilterThreshold + "\r\n");
			printData.Append("Display Rate: " + this.DisplayRate + "\r\n");
			printData.Append("Sample Rate: " + this.SampleRate + "\r\n");

			// The calibration report is appended after the scale sections through its own
			// IChildPrint implementation.
			printData.Append(((IChildPrint)this.m_myCalibrationData).GetPrintData(pc));

			return printData.ToString();
		}
		#endregion
		#region Context Methods

		/// <summary>
		/// Truncates the multiplier to six digits without rounding, keeping the decimal point. The
		/// double is cast to decimal first so the invariant string has no exponent form.
		/// </summary>
		public string GetFormattedSecondaryMultiplier()
		{
			string mult = ((decimal)this.SecondaryMultiplier).ToString(CultureInfo.InvariantCulture);
			double num;
			int digitCount = 0;
			StringBuilder result = new StringBuilder();
			
			// Each character is appended before it is tested, so the loop stops right after the
			// sixth digit. For example, "2.2046226" counts 2,2,0,4,6,2 and returns "2.20462", and
			// "1.2345678" returns "1.23456".
			for (int i = 0; i < mult.Length; i++)
			{
				string ch = mult.Substring(i, 1);
				result.Append(ch);
				// Only characters that parse as a number raise the count; the '.' separator is
				// kept but not counted.
				if (double.TryParse(ch, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out num))
					digitCount++;
				if (digitCount >= MAX_MULT_DIGITS)
					break;
			}
			return result.ToString();
		}
		/// <summary>
		/// Loads the dataset using the passed dictionary.
		/// </summary>
		/// <param name="dictionary">Contains the value data.</param>
		/// <returns></returns>
		public override bool Load(System.Collections.Specialized.ListDictionary dictionary)
		{
			// A null dictionary returns false and leaves every value and the dirty state
			// unchanged.
			bool result = false;

			if (dictionary != null)
			{
				// Each setting's TextList is passed with its key; null is passed for the numeric
				// GRADS and SEC.MULT.
				this.LoadParmValueArray(dictionary, null, ScalesData.GRADS, m_Grads);
				this.LoadParmValueArray(dictionary, m_MotionBandList, ScalesData.MOTBAND, m_MotionBand);
				this.LoadParmValueArray(dictionary, m_OverloadValueList, ScalesData.OVRLOAD, m_Overload);
				this.LoadParmValueArray(dictionary, m_ZRangeList, ScalesData.ZRANGE, m_ZRange);
				this.LoadParmValueArray(dictionary, m_ZTrackBandList, ScalesData.ZTRKBND, m_ZTrackBand);
				this.LoadParmValueArray(dictionary, m_TareFunctionList, ScalesData.TAREFN, m_TareFunction);

				// All three filters use the one shared digital filter list.
				this.LoadParmValueArray(dictionary, m_DigitalFilterList, ScalesData.DIGFLTR1, m_DigitalFilter1);
				this.LoadParmValueArray(dictionary, m_DigitalFilterList, ScalesData.DIGFLTR2, m_DigitalFilter2);
				this.LoadParmValueArray(dictionary, m_DigitalFilterList, ScalesData.DIGFLTR3, m_DigitalFilter3);

				this.LoadParmValueArray(dictionary, m_DFSensitivityList, ScalesData.DFSENS, m_DFSensitivity);
				this.LoadParmValueArray(dictionary, m_DFThresholdList, ScalesData.DFTHRH, m_DFThreshold);
				this.LoadParmValueArray(dictionary, m_DecimalPointList, ScalesData.PRI_DECPNT, m_PriDecimalPoint);
				this.LoadParmValueArray(dictionary, m_DisplayDivisionList, ScalesData.PRI_DSPDIV, m_PriDisplayDiv);
				this.LoadParmValueArray(dictionary, m_UnitList, ScalesData.PRI_UNITS, m_PriUnits);
				this.LoadParmValueArray(dictionary, m_SecUnitsList, ScalesData.SEC_UNITS, m_SecUnits);
				this.LoadParmValueArray(dictionary, null, ScalesData.SEC_MULT, m_SecMultiplier);
				this.LoadParmValueArray(dictionary, m_DisplayRateList, ScalesData.DSPRATE, m_displayRate);
				this.LoadParmValueArray(dictionary, m_sampleRateList, ScalesData.SMPRAT, m_sampleRate);

				m_myCalibrationData.Load(dictionary);
				// Values loaded from the dictionary count as saved, so the dataset is marked not
				// dirty after calibration is also loaded.
				this.MarkAsNotDirty();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// <see cref="EVTADOR.Revolution.Interfaces.IOriginData.GetFromIndicator"/>
		/// </summary>
		/// <param name="comm"></param>
		/// <returns></returns>
		public override bool GetFromIndicator(IIndicatorComm comm)
		{
			// This method always returns true, and it marks the dataset dirty so that values read
			// from the indicator count as unsaved changes.
			bool result = true;

			this.LoadParmValueArray(comm, ScalesData.GRADS, m_Grads);
			this.LoadParmValueArray(comm, ScalesData.MOTBAND, m_MotionBand);
			this.LoadParmValueArray(comm, ScalesData.OVRLOAD, m_Overload);
			this.LoadParmValueArray(comm, ScalesData.ZRANGE, m_ZRange);
			this.LoadParmValueArray(comm, ScalesData.ZTRKBND, m_ZTrackBand);
			this.LoadParmValueArray(comm, ScalesData.TAREFN, m_TareFunction);

			this.LoadParmValueArray(comm, ScalesData.DIGFLTR1, m_DigitalFilter1);
			this.LoadParmValueArray(comm, ScalesData.DIGFLTR2, m_DigitalFilter2);
			this.LoadParmValueArray(comm, ScalesData.DIGFLTR3, m_DigitalFilter3);

			this.LoadParmValueArray(comm, ScalesData.DFSENS, m_DFSensitivity);
			this.LoadParmValueArray(comm, ScalesData.DFTHRH, m_DFThreshold);
			this.LoadParmValueArray(comm, ScalesData.PRI_DECPNT, m_PriDecimalPoint);
			this.LoadParmValueArray(comm, ScalesData.PRI_DSPDIV, m_PriDisplayDiv);
			this.LoadParmValueArray(comm, ScalesData.PRI_UNITS, m_PriUnits);
			this.LoadParmValueArray(comm, ScalesData.SEC_UNITS, m_SecUnits);
			this.LoadParmValueArray(comm, ScalesData.SEC_MULT, m_SecMultiplier);
			this.LoadParmValueArray(comm, ScalesData.DSPRATE, m_displayRate);
			this.LoadParmValueArray(comm, ScalesData.SMPRAT, m_sampleRate);

			m_myCalibrationData.GetFromIndicator(comm);
			this.MarkAsDirty();
			return result;
		}
		#endregion

		#region Properties
		public CalibrationData Calibration
		{
			get { return m_myCalibrationData; }
		}

		public override bool IsDirty
		{
			get
			{
				// The dataset reports dirty if either it or its calibration child has unsaved
				// changes.
				return base.IsDirty || m_myCalibrationData.IsDirty;
			}
		}

		public int Graduations
		{
			get { return m_Grads[USRINDEX]; }
			set
			{
				// Accepts 1 through MaxWeightValue inclusive. Zero or a negative value throws, and
				// so does anything above the maximum. On a throw the stored value is unchanged.
				if (value <= 0 || value > this.MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_Grads[USRINDEX] = value;
				this.MarkAsDirty();
			}
		}

		public string MotionBand
		{
			// The getter translates the stored machine code to text. The setter translates text to
			// a code, and a null or empty code throws ArgumentOutOfRangeException, leaving the
			// value and the dirty flag as they were. The other list-backed properties below follow
			// the same pattern.
			get { return m_MotionBandList.GetHumanReadable(m_MotionBand[USRINDEX]); }
			set
			{
				// GetMachineReadable expects the human text exactly as the list holds it, as in
				// MotionBandList.
				string newValue = m_MotionBandList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_MotionBand[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		/// <summary>
		/// Exposes the list so callers can offer exactly the values the setter accepts.
		/// </summary>
		public TextList MotionBandList
		{
			get { return m_MotionBandList; }
		}

		public string OverloadRange
		{
			// The overload setting is stored under OVRLOAD and validated against its own list.
			get { return m_OverloadValueList.GetHumanReadable(m_Overload[USRINDEX]); }
			set
			{
				string newValue = m_OverloadValueList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_Overload[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList OverloadRangeList
		{
			get { return m_OverloadValueList; }
		}
		
		public string ZeroTrackBand
		{
			get { return m_ZTrackBandList.GetHumanReadable(m_ZTrackBand[USRINDEX]); }
			set
			{
				// Text accepted here must come from ZeroTrackBandList, which is a different list
				// from ZeroRangeList.
				string newValue = m_ZTrackBandList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_ZTrackBand[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList ZeroTrackBandList
		{
			get { return m_ZTrackBandList; }
		}

		public string ZeroRange
		{
			get { return m_ZRangeList.GetHumanReadable(m_ZRange[USRINDEX]); }
			set
			{
				string newValue = m_ZRangeList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_ZRange[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList ZeroRangeList
		{
			get { return m_ZRangeList; }
		}

		public string TareFunction
		{
			get { return m_TareFunctionList.GetHumanReadable(m_TareFunction[USRINDEX]); }
			set
			{
				string newValue = m_TareFunctionList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_TareFunction[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList TareFunctionList
		{
			get { return m_TareFunctionList; }
		}

		public string DigitalFilter1
		{
			// DigitalFilter1, DigitalFilter2 and DigitalFilter3 validate against one shared list
			// but store separate codes.
			get { return m_DigitalFilterList.GetHumanReadable(m_DigitalFilter1[USRINDEX]); }
			set
			{
				string newValue = m_DigitalFilterList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_DigitalFilter1[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string DigitalFilter2
		{
			get { return m_DigitalFilterList.GetHumanReadable(m_DigitalFilter2[USRINDEX]); }
			set
			{
				string newValue = m_DigitalFilterList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_DigitalFilter2[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string DigitalFilter3
		{
			get { return m_DigitalFilterList.GetHumanReadable(m_DigitalFilter3[USRINDEX]); }
			set
			{
				string newValue = m_DigitalFilterList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_DigitalFilter3[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		/// <summary>
		/// This single list serves all three digital filter properties.
		/// </summary>
		public TextList DigitalFilterList
		{
			get { return m_DigitalFilterList; }
		}

		public string DigitalFilterSensitivity
		{
			get { return m_DFSensitivityList.GetHumanReadable(m_DFSensitivity[USRINDEX]); }
			set
			{
				string newValue = m_DFSensitivityList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_DFSensitivity[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DigitalFilterSensitivityList
		{
			get { return m_DFSensitivityList; }
		}

		public string DigitalFilterThreshold
		{
			get { return m_DFThresholdList.GetHumanReadable(m_DFThreshold[USRINDEX]); }
			set
			{
				string newValue = m_DFThresholdList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_DFThreshold[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DigitalFilterThresholdList
		{
			get { return m_DFThresholdList; }
		}

		public string PrimaryDecimalPoint
		{
			// The decimal point is stored as a code from DecimalPointList, not as a number.
			get { return m_DecimalPointList.GetHumanReadable(m_PriDecimalPoint[USRINDEX]); }
			set
			{
				string newValue = m_DecimalPointList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_PriDecimalPoint[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DecimalPointList
		{
			get { return m_DecimalPointList; }
		}

		public string PrimaryDisplayDivision
		{
			get { return m_DisplayDivisionList.GetHumanReadable(m_PriDisplayDiv[USRINDEX]); }
			set
			{
				string newValue = m_DisplayDivisionList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_PriDisplayDiv[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DisplayDivisionList
		{
			get { return m_DisplayDivisionList; }
		}

		public string PrimaryUnits
		{
			get { return m_UnitList.GetHumanReadable(m_PriUnits[USRINDEX]); }
			set
			{
				string newValue = m_UnitList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_PriUnits[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string SecondaryUnits
		{
			// Secondary units use their own list, separate from the primary units list.
			get { return m_SecUnitsList.GetHumanReadable(m_SecUnits[USRINDEX]); }
			set
			{
				string newValue = m_SecUnitsList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_SecUnits[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList PrimaryUnitsList
		{
			get { return m_UnitList; }
		}
		public TextList SecondaryUnitsList
		{
			get { return m_SecUnitsList; }
		}

		public double SecondaryMultiplier
		{
			get { return m_SecMultiplier[USRINDEX]; }
			set
			{
				// Accepts 0.00001 through MaxWeightValue. A value of zero or a negative value
				// throws, and so does anything above the maximum.
				if (value < 0.00001 || value > this.MaxWeightValue)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_SecMultiplier[USRINDEX] = value;
				this.MarkAsDirty();
			}
		}

		/// <summary>
		/// Exposes the base class's MaxWeightValue publicly. It is the upper bound checked by the
		/// Graduations and SecondaryMultiplier setters.
		/// </summary>
		public new int MaxWeightValue
		{
			get { return base.MaxWeightValue;  }
		}

		/// <summary>
		/// The sample rate, like the other enumerated settings, is stored as a machine code and
		/// shown through its list.
		/// </summary>
		public string SampleRate
		{
			get { return m_sampleRateList.GetHumanReadable(m_sampleRate[USRINDEX]); }
			set
			{
				string newValue = m_sampleRateList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_sampleRate[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList SampleRateList
		{
			get { return m_sampleRateList; }
		}

		public string DisplayRate
		{
			// The display rate is read from the user slot, so it returns the factory value until a
			// load, an indicator read or a setter changes it.
			get { return m_DisplayRateList.GetHumanReadable(m_displayRate[USRINDEX]); }
			set
			{
				string newValue = m_DisplayRateList.GetMachineReadable(value);
				if (newValue != null && newValue.Length > 0)
				{
					m_displayRate[USRINDEX] = newValue;
					this.MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList DisplayRateList
		{
			get { return m_DisplayRateList; }
		}

		public string getSecondaryUnitsCommandText()
		{
			// Returns the stored machine code for the secondary units without translating it
			// through the list, unlike SecondaryUnits.
			return m_SecUnits[USRINDEX];
		}

		#endregion

	}		
}
