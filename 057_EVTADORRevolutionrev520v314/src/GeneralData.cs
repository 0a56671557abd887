// From 068_EVTADORRevolutionrev420v313/src/EVTADORGeneralData.cs (its GeneralData), namespace renamed,
// with the settings 057's GeneralControl shows: the accumulator named as it calls it, no stream rate,
// and the password, regulatory term, feature, peak hold, setpoint decimal point, field bus tracking
// and check weighing settings written in the same form.
using System;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev520.v314
{
	/// <summary>
	/// Each setting is a two-slot array: the USRINDEX slot holds the value being edited and sent,
	/// the DEFINDEX slot holds the factory default. Build it only through Create, which hands back
	/// one shared instance.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Passed to the base constructor as the path of this object's data. It matches, at any
		/// depth, a Revolution element whose Indicator child holds a Dataset with a type attribute
		/// equal to General.
		/// </summary>
		private const string XPATH = @"//Revolution/Indicator/Dataset[@type='General']";
		/// <summary>
		/// Each key constant names one setting in four places: the lines GetConfigData writes, the
		/// lookups made through GetDefaultValue, GetHRValue and GetMRValue, the device reads in
		/// GetFromIndicator and the dictionary keys Load reads. Changing a string here changes all
		/// four together, which keeps them in step.
		/// </summary>
		private const string DATEFMT = "DATEFMT";
		private const string DATESEP = "DATESEP";
		private const string TIMEFMT = "TIMEFMT";
		private const string TIMESEP = "TIMESEP";
		private const string PWRUPMD = "PWRUPMD";
		private const string CONSNUM = "CONSNUM";
		private const string CONSTUP = "CONSTUP";
		private const string UID = "UID";
		private const string REGULAT = "REGULAT";
		private const string CNTMOD = "CNTMOD";
		private const string SAMPSIZ = "SAMPSIZ";
		private const string ACCUM = "ACCUM";
		/// <summary>
		/// A key of its own, separate from ACCUM even though it begins with it. GetConfigData
		/// writes it whole, as in ACCUM.RTZGRADS=3.
		/// </summary>
		private const string ACCUMRTZ = "ACCUM.RTZGRADS";
		/// <summary>
		/// Its value is kept as free text: LoadLists builds no list for it, and its property stores
		/// any string.
		/// </summary>
		private const string CFGPWD = "CFGPWD";
		private const string REGWORD = "REGWORD";
		private const string KYBDLK = "KYBDLK";
		private const string ZERONLY = "ZERONLY";
		private const string NEGNET = "NEGNET";
		private const string PEAKHLD = "PEAKHLD";
		private const string SPDECFMT = "SPDECFMT";
		private const string FBTRACK = "FBTRACK";
		/// <summary>
		/// Of the check weighing keys, CWMODE, CWPRINT and CWZBAND are choices with a TextList.
		/// CWTARGET, CWUNDER, CWOVER, CWUPCT and CWOPCT are whole numbers held in int arrays.
		/// </summary>
		private const string CWMODE = "CWMODE";
		private const string CWTARGET = "CWTARGET";
		private const string CWUNDER = "CWUNDER";
		private const string CWOVER = "CWOVER";
		private const string CWUPCT = "CWUPCT";
		private const string CWOPCT = "CWOPCT";
		private const string CWPRINT = "CWPRINT";
		private const string CWZBAND = "CWZBAND";
		/// <summary>
		/// These lists are static, so every instance shares them, and each construction rebuilds
		/// them in LoadLists.
		/// </summary>
		private static TextList m_DateFormats;
		private static TextList m_DateSeparators;
		private static TextList m_TimeFormats;
		private static TextList m_TimeSeparators;
		private static TextList m_PowerupModes;
		private static TextList m_Regulatorys;
		private static TextList m_CountModes;
		private static TextList m_SampleSizes;
		/// <summary>
		/// Serves the Accumulator property and is the object that AccumStates hands out.
		/// </summary>
		private static TextList m_AccumValues;
		private static TextList m_RegulatoryWords;
		private static TextList m_KBLockStates;
		private static TextList m_ZeroOnlyStates;
		private static TextList m_NegNetStates;
		private static TextList m_PeakHolds;
		private static TextList m_SetpointDecimalFormats;
		private static TextList m_FieldBusUpdates;
		private static TextList m_CheckWeighModes;
		private static TextList m_CheckWeighPrints;
		private static TextList m_CheckWeighZeroBands;
		/// <summary>
		/// Every setting field below is a fresh two-element array for each instance. For a choice
		/// setting, the string kept is the machine-readable value. Its property turns that value
		/// into display text through the matching static list on every read.
		/// </summary>
		private string[] m_DateFormat = new string[2];
		private string[] m_DateSeparator = new string[2];
		private string[] m_TimeFormat = new string[2];
		private string[] m_TimeSeparator = new string[2];
		private string[] m_PowerupMode = new string[2];
		/// <summary>
		/// The int arrays hold the numeric settings. Defaults reach them through Convert.ToInt32,
		/// and device or file values reach them through the int overloads of LoadParmValueArray.
		/// </summary>
		private int[] m_ConsecutiveNbr = new int[2];
		private int[] m_ConsNbrStartup = new int[2];
		private string[] m_Regulatory = new string[2];
		private string[] m_UnitID = new string[2];
		private string[] m_CountMode = new string[2];
		private string[] m_SampleSize = new string[2];
		private string[] m_Accum = new string[2];
		private int[] m_AccumRTZGrads = new int[2];
		private string[] m_ConfigPassword = new string[2];
		private string[] m_RegulatoryWord = new string[2];
		private string[] m_KeyboardLock = new string[2];
		private string[] m_ZeroOnly = new string[2];
		private string[] m_NegativeNet = new string[2];
		private string[] m_PeakHold = new string[2];
		private string[] m_SetpointDecimalFormat = new string[2];
		private string[] m_FieldBusUpdate = new string[2];
		private string[] m_CheckWeighMode = new string[2];
		private int[] m_CheckWeighTarget = new int[2];
		private int[] m_CheckWeighUnderWt = new int[2];
		private int[] m_CheckWeighOverWt = new int[2];
		private int[] m_CheckWeighUnderPct = new int[2];
		private int[] m_CheckWeighOverPct = new int[2];
		private string[] m_CheckWeighPrint = new string[2];
		private string[] m_CheckWeighZeroBand = new string[2];
		/// <summary>
		/// Create sets this shared reference on first use and Dispose clears it. Because it is
		/// static, it outlives any reference a caller drops.
		/// </summary>
		private static GeneralData m_singletonInstance;
		/// <summary>
		/// The constructor is private, so callers must go through Create. The base constructor
		/// receives the document together with XPATH before the body runs.
		/// </summary>
		private GeneralData (XmlDocument xmlDoc, IIndicator indicator)
			:
			base (xmlDoc, GeneralData.XPATH, indicator)
		{
			// Load passes these lists in, so they must be built before any load from file.
			LoadLists();
		}

		// public methods
		protected override void CreateMyChildren(System.Xml.XmlDocument xmlDoc)
		{
			//no children
		}

		/// <summary>
		/// Writes one KEY=value line per setting from the user slots, each ending in CRLF. For
		/// example, a consecutive number of 42 gives "CONSNUM=42\r\n". The keys must stay equal to
		/// the constants above so that Load can read them back.
		/// </summary>
		protected internal override string GetConfigData()
		{
//			The configuration data in the GETDATA format
//				DATEFMT=x
//				DATESEP=x
//				TIMEFMT=x
//				TIMESEP=x
//				PWRUPMD=x
//				CONSNUM=x
//				CONSTUP=x
//				REGULAT=x
//				UID=x
//				CNTMOD=x
//				SAMPSIZ=x
//				ACCUM=x

			StringBuilder data = new StringBuilder(MaxDataLength);
			// The lines up to UID call ToString on the stored string. That gives the same text,
			// but it throws NullReferenceException if the user slot is still null. The lines from
			// CNTMOD on concatenate directly, so a null there becomes an empty value such as
			// CNTMOD= followed by CRLF.
			data.Append ("DATEFMT=" + m_DateFormat[USRINDEX].ToString() + "\r\n");
			data.Append ("DATESEP=" + m_DateSeparator[USRINDEX].ToString() + "\r\n");
			data.Append ("TIMEFMT=" + m_TimeFormat[USRINDEX].ToString() + "\r\n");
			data.Append ("TIMESEP=" + m_TimeSeparator[USRINDEX].ToString() + "\r\n");
			data.Append ("PWRUPMD=" + m_PowerupMode[USRINDEX].ToString() + "\r\n");
			data.Append ("CONSNUM=" + m_ConsecutiveNbr[USRINDEX].ToString() + "\r\n");
			data.Append ("CONSTUP=" + m_ConsNbrStartup[USRINDEX].ToString() + "\r\n");
			data.Append ("REGULAT=" + m_Regulatory[USRINDEX].ToString() + "\r\n");
			data.Append ("UID=" + m_UnitID[USRINDEX].ToString() + "\r\n");
			data.Append ("CNTMOD=" + m_CountMode[USRINDEX] + "\r\n");
			data.Append ("SAMPSIZ=" + m_SampleSize[USRINDEX] + "\r\n");
			data.Append ("ACCUM=" + m_Accum[USRINDEX] + "\r\n");
			// Numbers use the invariant culture, so their digits do not depend on the machine's
			// regional settings. A value of 12 gives ACCUM.RTZGRADS=12 followed by CRLF.
			data.Append (ACCUMRTZ + "=" + m_AccumRTZGrads[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			// The password goes out exactly as held in the user slot, in the same KEY=value form
			// as every other line.
			data.Append (CFGPWD + "=" + m_ConfigPassword[USRINDEX] + "\r\n");
			data.Append (REGWORD + "=" + m_RegulatoryWord[USRINDEX] + "\r\n");
			data.Append (KYBDLK + "=" + m_KeyboardLock[USRINDEX] + "\r\n");
			data.Append (ZERONLY + "=" + m_ZeroOnly[USRINDEX] + "\r\n");
			data.Append (NEGNET + "=" + m_NegativeNet[USRINDEX] + "\r\n");
			data.Append (PEAKHLD + "=" + m_PeakHold[USRINDEX] + "\r\n");
			data.Append (SPDECFMT + "=" + m_SetpointDecimalFormat[USRINDEX] + "\r\n");
			data.Append (FBTRACK + "=" + m_FieldBusUpdate[USRINDEX] + "\r\n");
			data.Append (CWMODE + "=" + m_CheckWeighMode[USRINDEX] + "\r\n");
			// The five check weighing numbers follow the same pattern: a target of 500 writes
			// CWTARGET=500, then CRLF.
			data.Append (CWTARGET + "=" + m_CheckWeighTarget[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append (CWUNDER + "=" + m_CheckWeighUnderWt[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append (CWOVER + "=" + m_CheckWeighOverWt[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append (CWUPCT + "=" + m_CheckWeighUnderPct[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append (CWOPCT + "=" + m_CheckWeighOverPct[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append (CWPRINT + "=" + m_CheckWeighPrint[USRINDEX] + "\r\n");
			data.Append (CWZBAND + "=" + m_CheckWeighZeroBand[USRINDEX] + "\r\n");
			// MaxDataLength only sets the builder's starting capacity. The text grows past it when
			// needed, so the returned string always holds every line.
			return (data.ToString());
		}

		/// <summary>
		/// The defaults are filled first and then copied into the user slots. ReloadDefaults marks
		/// the object dirty, so MarkAsNotDirty has to come after it, or a fresh default load would
		/// count as an unsaved change.
		/// </summary>
		protected override void LoadFactoryDefaults (XmlDocument xmlDoc)
		{
			// Everything runs inside one try block, so the first failing line ends the whole
			// default load. The order of the assignments decides which defaults were already
			// refreshed when that happens.
			try 
			{
				// String settings take the default text exactly as it comes; only the numeric
				// settings below are parsed.
				m_DateFormat[DEFINDEX] = GetDefaultValue(GeneralData.DATEFMT);
				m_DateSeparator[DEFINDEX] = GetDefaultValue(GeneralData.DATESEP);
				m_TimeFormat[DEFINDEX] = GetDefaultValue(GeneralData.TIMEFMT);
				m_TimeSeparator[DEFINDEX] = GetDefaultValue(GeneralData.TIMESEP);
				m_PowerupMode[DEFINDEX] = GetDefaultValue(GeneralData.PWRUPMD);
				// Convert.ToInt32 throws on text that is not a whole number. The catch below then
				// skips the rest: fields already read keep their new defaults, and nothing is
				// copied into the user slots.
				m_ConsecutiveNbr[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CONSNUM), System.Globalization.CultureInfo.InvariantCulture);
				// With Convert.ToInt32, null text gives 0, while empty or non-numeric text throws
				// FormatException. A value beyond the Int32 range throws OverflowException.
				// Leading and trailing spaces are accepted, so " 5 " gives 5, but "5.0" throws.
				m_ConsNbrStartup[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CONSTUP), System.Globalization.CultureInfo.InvariantCulture);
				m_UnitID[DEFINDEX] = GetDefaultValue(GeneralData.UID);
				m_Regulatory[DEFINDEX] = GetDefaultValue(GeneralData.REGULAT);
				m_CountMode[DEFINDEX] = GetDefaultValue(GeneralData.CNTMOD);
				m_SampleSize[DEFINDEX] = GetDefaultValue(GeneralData.SAMPSIZ);
				m_Accum[DEFINDEX] = GetDefaultValue(GeneralData.ACCUM);
				// Defaults are written straight into the arrays and bypass the property setters,
				// so none of the setters' range checks apply to them.
				m_AccumRTZGrads[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.ACCUMRTZ), CultureInfo.InvariantCulture);
				m_ConfigPassword[DEFINDEX] = GetDefaultValue(GeneralData.CFGPWD);
				m_RegulatoryWord[DEFINDEX] = GetDefaultValue(GeneralData.REGWORD);
				m_KeyboardLock[DEFINDEX] = GetDefaultValue(GeneralData.KYBDLK);
				m_ZeroOnly[DEFINDEX] = GetDefaultValue(GeneralData.ZERONLY);
				m_NegativeNet[DEFINDEX] = GetDefaultValue(GeneralData.NEGNET);
				m_PeakHold[DEFINDEX] = GetDefaultValue(GeneralData.PEAKHLD);
				m_SetpointDecimalFormat[DEFINDEX] = GetDefaultValue(GeneralData.SPDECFMT);
				m_FieldBusUpdate[DEFINDEX] = GetDefaultValue(GeneralData.FBTRACK);
				m_CheckWeighMode[DEFINDEX] = GetDefaultValue(GeneralData.CWMODE);
				// If CWTARGET fails to parse, the load stops here. The under, over and percent
				// defaults and the last two strings then keep whatever they held before this call.
				m_CheckWeighTarget[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CWTARGET), CultureInfo.InvariantCulture);
				m_CheckWeighUnderWt[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CWUNDER), CultureInfo.InvariantCulture);
				m_CheckWeighOverWt[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CWOVER), CultureInfo.InvariantCulture);
				m_CheckWeighUnderPct[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CWUPCT), CultureInfo.InvariantCulture);
				m_CheckWeighOverPct[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CWOPCT), CultureInfo.InvariantCulture);
				m_CheckWeighPrint[DEFINDEX] = GetDefaultValue(GeneralData.CWPRINT);
				m_CheckWeighZeroBand[DEFINDEX] = GetDefaultValue(GeneralData.CWZBAND);
				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				// The failure is only written to the trace listeners and nothing is rethrown, so
				// the caller cannot tell a partial default load from a full one.
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		protected internal override string ObjectName()
		{
			return ("General Data");
		}

		/// <summary>
		/// The values here come through the properties, so they print as human-readable text. Count
		/// mode, sample size and the other features follow a blank line, and check weighing another.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength is only the starting capacity; the builder grows if the printout runs
			// longer.
			StringBuilder data = new StringBuilder(MaxPrintLength);

			// Only the two heading lines carry the print controller's tokens. All value lines are
			// plain "Label: value" text ending in CRLF.
			data.Append(pc.SectionToken + "Program Features\r\n");
			data.Append(pc.ElementToken + "Program\r\n");
			// ConfigPassword is the one setting the printout leaves out. Every other setting
			// appears once, read through its property, so choices print as their display text
			// rather than their machine value.
			data.Append("Date Format: " + DateFormat.ToString() + "\r\n");
			data.Append("Date Separator: " + DateSeparator + "\r\n");
			data.Append("Time Format: " + TimeFormat.ToString() + "\r\n");
			data.Append("Time Separator: " + TimeSeparator + "\r\n");
			data.Append("Powerup Mode: " + PowerupMode + "\r\n");
			// Numeric settings print as bare integers, with no unit and no decimal point applied.
			data.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");
			data.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString() + "\r\n");
			data.Append("Unit ID: " + UnitID + "\r\n");
			data.Append("Regulatory Mode: " + Regulatory + "\r\n");
			data.Append("Regulatory Term: " + RegulatoryWord + "\r\n");
			data.Append("\r\n");

			data.Append("Count Mode: " + CountMode + "\r\n");
			data.Append("Sample Size: " + SampleSize + "\r\n");
			data.Append("Peak Hold: " + PeakHold + "\r\n");
			data.Append("Setpoint Decimal Point Format: " + SetpointDecimalFormat + "\r\n");
			data.Append("Field Bus Update Tracking: " + FieldBusUpdate + "\r\n");
			data.Append("Accumulator: " + Accumulator + "\r\n");
			data.Append("Return to Zero Grads: " + AccumulatorRTZGrads.ToString() + "\r\n");
			data.Append("Keyboard Locked: " + KeyboardLock + "\r\n");
			data.Append("Allow Zero Key Only: " + ZeroOnly + "\r\n");
			data.Append("Negative Net Display: " + NegativeNet + "\r\n");
			data.Append("\r\n");

			data.Append("Checkweigh Mode: " + CheckWeighMode + "\r\n");
			data.Append("Target Weight: " + CheckWeighTarget.ToString() + "\r\n");
			data.Append("Weight Under: " + CheckWeighUnderWt.ToString() + "\r\n");
			data.Append("Weight Over: " + CheckWeighOverWt.ToString() + "\r\n");
			data.Append("Percent Under: " + CheckWeighUnderPct.ToString() + "\r\n");
			data.Append("Percent Over: " + CheckWeighOverPct.ToString() + "\r\n");
			data.Append("Print: " + CheckWeighPrint + "\r\n");
			data.Append("Zero Band: " + CheckWeighZeroBand + "\r\n");
			return(data.ToString());
		}
	
		/// <summary>
		/// Copies every default into the user slot and marks the object dirty, so that a reset
		/// requested by the user has to be saved.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// The copy runs field by field for every setting. Afterwards both indexes of a string
			// slot refer to the same string object, and since strings cannot change, a later
			// property set replaces only the user slot and leaves the default alone.
			m_DateFormat[USRINDEX] = m_DateFormat[DEFINDEX];
			m_DateSeparator[USRINDEX] = m_DateSeparator[DEFINDEX];
			m_TimeFormat[USRINDEX] = m_TimeFormat[DEFINDEX];
			m_TimeSeparator[USRINDEX] = m_TimeSeparator[DEFINDEX];
			m_PowerupMode[USRINDEX] = m_PowerupMode[DEFINDEX];
			m_ConsecutiveNbr[USRINDEX] = m_ConsecutiveNbr[DEFINDEX];
			m_ConsNbrStartup[USRINDEX] = m_ConsNbrStartup[DEFINDEX];
			m_Regulatory[USRINDEX] = m_Regulatory[DEFINDEX];
			m_UnitID[USRINDEX] = m_UnitID[DEFINDEX];
			m_CountMode[USRINDEX] = m_CountMode[DEFINDEX];
			m_SampleSize[USRINDEX] = m_SampleSize[DEFINDEX];
			m_Accum[USRINDEX] = m_Accum[DEFINDEX];
			m_AccumRTZGrads[USRINDEX] = m_AccumRTZGrads[DEFINDEX];
			m_ConfigPassword[USRINDEX] = m_ConfigPassword[DEFINDEX];
			m_RegulatoryWord[USRINDEX] = m_RegulatoryWord[DEFINDEX];
			m_KeyboardLock[USRINDEX] = m_KeyboardLock[DEFINDEX];
			m_ZeroOnly[USRINDEX] = m_ZeroOnly[DEFINDEX];
			m_NegativeNet[USRINDEX] = m_NegativeNet[DEFINDEX];
			m_PeakHold[USRINDEX] = m_PeakHold[DEFINDEX];
			m_SetpointDecimalFormat[USRINDEX] = m_SetpointDecimalFormat[DEFINDEX];
			m_FieldBusUpdate[USRINDEX] = m_FieldBusUpdate[DEFINDEX];
			m_CheckWeighMode[USRINDEX] = m_CheckWeighMode[DEFINDEX];
			m_CheckWeighTarget[USRINDEX] = m_CheckWeighTarget[DEFINDEX];
			m_CheckWeighUnderWt[USRINDEX] = m_CheckWeighUnderWt[DEFINDEX];
			m_CheckWeighOverWt[USRINDEX] = m_CheckWeighOverWt[DEFINDEX];
			m_CheckWeighUnderPct[USRINDEX] = m_CheckWeighUnderPct[DEFINDEX];
			m_CheckWeighOverPct[USRINDEX] = m_CheckWeighOverPct[DEFINDEX];
			m_CheckWeighPrint[USRINDEX] = m_CheckWeighPrint[DEFINDEX];
			m_CheckWeighZeroBand[USRINDEX] = m_CheckWeighZeroBand[DEFINDEX];
			// Marking dirty comes last, once every user slot equals its default.
			// LoadFactoryDefaults depends on clearing this flag right after the call.
			MarkAsDirty();
		}
	
		/// <summary>
		/// Each TextList pairs the human-readable texts with the machine values for one key. On an
		/// exception the remaining lists are not assigned, and the properties that use them will
		/// fail.
		/// </summary>
		private void LoadLists()
		{
			// Keys that hold free text or numbers get no list here, and Load passes null for
			// exactly those keys.
			try
			{
				// The fields are static, so building a new instance after Dispose replaces these
				// lists for every reader of the fields. A TextList that a caller took earlier from
				// a list property still refers to the old object.
				m_DateFormats = new TextList (GetHRValue(GeneralData.DATEFMT), GetMRValue(GeneralData.DATEFMT));
				m_DateSeparators = new TextList  (GetHRValue(GeneralData.DATESEP), GetMRValue(GeneralData.DATESEP));
				m_TimeFormats = new TextList (GetHRValue(GeneralData.TIMEFMT), GetMRValue(GeneralData.TIMEFMT));
				m_TimeSeparators = new TextList (GetHRValue(GeneralData.TIMESEP), GetMRValue(GeneralData.TIMESEP));
				m_PowerupModes = new TextList (GetHRValue(GeneralData.PWRUPMD), GetMRValue(GeneralData.PWRUPMD));
				m_Regulatorys = new TextList (GetHRValue(GeneralData.REGULAT), GetMRValue(GeneralData.REGULAT));
				m_CountModes = new TextList (GetHRValue(GeneralData.CNTMOD), GetMRValue(GeneralData.CNTMOD));
				m_SampleSizes = new TextList (GetHRValue(GeneralData.SAMPSIZ), GetMRValue(GeneralData.SAMPSIZ));
				m_AccumValues = new TextList (GetHRValue(GeneralData.ACCUM), GetMRValue(GeneralData.ACCUM));
				m_RegulatoryWords = new TextList (GetHRValue(GeneralData.REGWORD), GetMRValue(GeneralData.REGWORD));
				m_KBLockStates = new TextList (GetHRValue(GeneralData.KYBDLK), GetMRValue(GeneralData.KYBDLK));
				m_ZeroOnlyStates = new TextList (GetHRValue(GeneralData.ZERONLY), GetMRValue(GeneralData.ZERONLY));
				m_NegNetStates = new TextList (GetHRValue(GeneralData.NEGNET), GetMRValue(GeneralData.NEGNET));
				m_PeakHolds = new TextList (GetHRValue(GeneralData.PEAKHLD), GetMRValue(GeneralData.PEAKHLD));
				m_SetpointDecimalFormats = new TextList (GetHRValue(GeneralData.SPDECFMT), GetMRValue(GeneralData.SPDECFMT));
				m_FieldBusUpdates = new TextList (GetHRValue(GeneralData.FBTRACK), GetMRValue(GeneralData.FBTRACK));
				m_CheckWeighModes = new TextList (GetHRValue(GeneralData.CWMODE), GetMRValue(GeneralData.CWMODE));
				m_CheckWeighPrints = new TextList (GetHRValue(GeneralData.CWPRINT), GetMRValue(GeneralData.CWPRINT));
				m_CheckWeighZeroBands = new TextList (GetHRValue(GeneralData.CWZBAND), GetMRValue(GeneralData.CWZBAND));
			}
			catch (Exception ex)
			{
				// As in LoadFactoryDefaults, the error is only traced, and construction goes on
				// with whatever lists were built before it.
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Later calls return the existing instance and ignore their arguments until Dispose clears
		/// it.
		/// </summary>
		public static GeneralData Create (XmlDocument xmlDoc, IIndicator indicator)
		{
			// The arguments matter only on the call that builds the instance. After Create(docA,
			// ind), a later Create(docB, ind) still returns the object built from docA, until
			// Dispose runs.
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}
			return(m_singletonInstance);
		}

		/// <summary>
		/// This only drops the shared reference so that the next Create builds a new instance;
		/// nothing else is released.
		/// </summary>
		public void Dispose()
		{
			// Calling this on any GeneralData clears the shared field. The object itself stays
			// usable afterwards, and the static lists remain until the next construction rebuilds
			// them.
			m_singletonInstance = null;
		}

		/// <summary>
		/// This always returns true. The values read from the device count as unsaved changes,
		/// hence MarkAsDirty.
		/// </summary>
		public override bool GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm)
		{
			Boolean blnRetVal = true;
	 
			// Each call passes the key and the whole two-slot array, so LoadParmValueArray decides
			// which slot the device value lands in. The int arrays use its int overload.
			LoadParmValueArray (IndicatorComm, GeneralData.DATEFMT, m_DateFormat);
			LoadParmValueArray (IndicatorComm, GeneralData.DATESEP, m_DateSeparator);
			LoadParmValueArray (IndicatorComm, GeneralData.TIMEFMT, m_TimeFormat);
			LoadParmValueArray (IndicatorComm, GeneralData.TIMESEP, m_TimeSeparator);
			LoadParmValueArray (IndicatorComm, GeneralData.PWRUPMD, m_PowerupMode);
			LoadParmValueArray (IndicatorComm, GeneralData.CONSNUM, m_ConsecutiveNbr);
			LoadParmValueArray (IndicatorComm, GeneralData.CONSTUP, m_ConsNbrStartup);
			LoadParmValueArray (IndicatorComm, GeneralData.UID, m_UnitID);
			LoadParmValueArray (IndicatorComm, GeneralData.REGULAT, m_Regulatory);
			LoadParmValueArray (IndicatorComm, GeneralData.CNTMOD, m_CountMode);
			LoadParmValueArray (IndicatorComm, GeneralData.SAMPSIZ, m_SampleSize);
			LoadParmValueArray (IndicatorComm, GeneralData.ACCUM, m_Accum);
			LoadParmValueArray (IndicatorComm, GeneralData.ACCUMRTZ, m_AccumRTZGrads);
			LoadParmValueArray (IndicatorComm, GeneralData.CFGPWD, m_ConfigPassword);
			LoadParmValueArray (IndicatorComm, GeneralData.REGWORD, m_RegulatoryWord);
			LoadParmValueArray (IndicatorComm, GeneralData.KYBDLK, m_KeyboardLock);
			LoadParmValueArray (IndicatorComm, GeneralData.ZERONLY, m_ZeroOnly);
			LoadParmValueArray (IndicatorComm, GeneralData.NEGNET, m_NegativeNet);
			LoadParmValueArray (IndicatorComm, GeneralData.PEAKHLD, m_PeakHold);
			LoadParmValueArray (IndicatorComm, GeneralData.SPDECFMT, m_SetpointDecimalFormat);
			LoadParmValueArray (IndicatorComm, GeneralData.FBTRACK, m_FieldBusUpdate);
			LoadParmValueArray (IndicatorComm, GeneralData.CWMODE, m_CheckWeighMode);
			LoadParmValueArray (IndicatorComm, GeneralData.CWTARGET, m_CheckWeighTarget);
			LoadParmValueArray (IndicatorComm, GeneralData.CWUNDER, m_CheckWeighUnderWt);
			LoadParmValueArray (IndicatorComm, GeneralData.CWOVER, m_CheckWeighOverWt);
			LoadParmValueArray (IndicatorComm, GeneralData.CWUPCT, m_CheckWeighUnderPct);
			LoadParmValueArray (IndicatorComm, GeneralData.CWOPCT, m_CheckWeighOverPct);
			LoadParmValueArray (IndicatorComm, GeneralData.CWPRINT, m_CheckWeighPrint);
			LoadParmValueArray (IndicatorComm, GeneralData.CWZBAND, m_CheckWeighZeroBand);
			// This runs even when every value read equals what was held before, so any device read
			// leaves the object dirty.
			MarkAsDirty();

			return blnRetVal;
		}

		/// <summary>
		/// A null dictionary returns false and changes nothing. Values loaded from a file match
		/// that file, so they are marked not dirty.
		/// </summary>
		public override Boolean Load(ListDictionary dicConfig)
		{
			// Only the dictionary itself is checked for null here. A key that is absent or holds a
			// bad value is handled inside LoadParmValueArray.
			Boolean blnRetVal = false;
			if (dicConfig != null)
			{
				// Each choice setting is passed the same static list that its property uses, so
				// the list is whatever LoadLists last built. If LoadLists stopped early, some of
				// these lists are null, just like the explicit nulls for the free keys further
				// down.
				LoadParmValueArray (dicConfig, m_DateFormats, GeneralData.DATEFMT, m_DateFormat);
				LoadParmValueArray (dicConfig, m_DateSeparators, GeneralData.DATESEP, m_DateSeparator);
				LoadParmValueArray (dicConfig, m_TimeFormats, GeneralData.TIMEFMT, m_TimeFormat);
				LoadParmValueArray (dicConfig, m_TimeSeparators, GeneralData.TIMESEP, m_TimeSeparator);
				LoadParmValueArray (dicConfig, m_PowerupModes, GeneralData.PWRUPMD, m_PowerupMode);
				LoadParmValueArray (dicConfig, m_Regulatorys, GeneralData.REGULAT, m_Regulatory);
				LoadParmValueArray (dicConfig, m_CountModes, GeneralData.CNTMOD, m_CountMode);
				LoadParmValueArray (dicConfig, m_SampleSizes, GeneralData.SAMPSIZ, m_SampleSize);
				LoadParmValueArray (dicConfig, m_AccumValues, GeneralData.ACCUM, m_Accum);
				LoadParmValueArray (dicConfig, m_RegulatoryWords, GeneralData.REGWORD, m_RegulatoryWord);
				LoadParmValueArray (dicConfig, m_KBLockStates, GeneralData.KYBDLK, m_KeyboardLock);
				LoadParmValueArray (dicConfig, m_ZeroOnlyStates, GeneralData.ZERONLY, m_ZeroOnly);
				LoadParmValueArray (dicConfig, m_NegNetStates, GeneralData.NEGNET, m_NegativeNet);
				LoadParmValueArray (dicConfig, m_PeakHolds, GeneralData.PEAKHLD, m_PeakHold);
				LoadParmValueArray (dicConfig, m_SetpointDecimalFormats, GeneralData.SPDECFMT, m_SetpointDecimalFormat);
				LoadParmValueArray (dicConfig, m_FieldBusUpdates, GeneralData.FBTRACK, m_FieldBusUpdate);
				LoadParmValueArray (dicConfig, m_CheckWeighModes, GeneralData.CWMODE, m_CheckWeighMode);
				LoadParmValueArray (dicConfig, m_CheckWeighPrints, GeneralData.CWPRINT, m_CheckWeighPrint);
				LoadParmValueArray (dicConfig, m_CheckWeighZeroBands, GeneralData.CWZBAND, m_CheckWeighZeroBand);
				// These keys have no fixed set of choices, so no list is passed to check them
				// against.
				LoadParmValueArray (dicConfig, null, GeneralData.CONSNUM, m_ConsecutiveNbr);
				LoadParmValueArray (dicConfig, null, GeneralData.CONSTUP, m_ConsNbrStartup);
				LoadParmValueArray (dicConfig, null, GeneralData.UID, m_UnitID);
				LoadParmValueArray (dicConfig, null, GeneralData.ACCUMRTZ, m_AccumRTZGrads);
				LoadParmValueArray (dicConfig, null, GeneralData.CFGPWD, m_ConfigPassword);
				LoadParmValueArray (dicConfig, null, GeneralData.CWTARGET, m_CheckWeighTarget);
				LoadParmValueArray (dicConfig, null, GeneralData.CWUNDER, m_CheckWeighUnderWt);
				LoadParmValueArray (dicConfig, null, GeneralData.CWOVER, m_CheckWeighOverWt);
				LoadParmValueArray (dicConfig, null, GeneralData.CWUPCT, m_CheckWeighUnderPct);
				LoadParmValueArray (dicConfig, null, GeneralData.CWOPCT, m_CheckWeighOverPct);
				MarkAsNotDirty();
				blnRetVal = true;
			}
			return(blnRetVal);
		}


		/// <summary>
		/// Every read maps the stored machine value to display text through m_AccumValues, so the
		/// text shown follows whichever list is currently loaded.
		/// </summary>
		public string Accumulator
		{
			get
			{
				return m_AccumValues.GetHumanReadable(m_Accum[USRINDEX]);
			}
			set
			{
				// GetMachineReadable looks the display text up in the list. For any text the list
				// does not know, it returns an empty machine value, and the branch below refuses
				// it.
				string value2store = m_AccumValues.GetMachineReadable(value);
				// An empty machine value means the text is not in the list. The setter then throws
				// and the stored value stays unchanged. Every choice setter below follows the same
				// rule.
				if (value2store.Length > 0)
				{
					m_Accum[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Returns the static list object itself, not a copy, so the caller and the Accumulator
		/// property work from the same pairs.
		/// </summary>
		public TextList AccumStates
		{
			get
			{
				return m_AccumValues;
			}
		}

		/// <summary>
		/// This allows at most seven digits. Both bounds are inclusive: 0 and 9999999 pass, while
		/// 10000000 throws.
		/// </summary>
		private const int MAX_CONSNBR_VALUE = 9999999;

		/// <summary>
		/// A refused value throws before anything is stored, so the old number stays and the dirty
		/// flag is left as it was. For example, setting 10000000 leaves a held 42 unchanged.
		/// </summary>
		public int ConsecutiveNumber
		{
			get
			{
				return m_ConsecutiveNbr[USRINDEX];
			}
			set
			{
				if ((value < 0) || (value > GeneralData.MAX_CONSNBR_VALUE))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_ConsecutiveNbr[USRINDEX] = value;
				MarkAsDirty();
			}
		}


		/// <summary>
		/// Shares the seven-digit bound with ConsecutiveNumber. Each value is checked on its own,
		/// and neither is compared with the other.
		/// </summary>
		public int ConsNumberStartup
		{
			get
			{
				return m_ConsNbrStartup[USRINDEX];
			}
			set
			{
				if ((value < 0) || (value > GeneralData.MAX_CONSNBR_VALUE))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_ConsNbrStartup[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// CountMode and every choice property after it work exactly like Accumulator, each through
		/// its own static list and with the same refusal of unknown text.
		/// </summary>
		public string CountMode
		{
			get
			{
				return m_CountModes.GetHumanReadable(m_CountMode[USRINDEX]);
			}
			set
			{
				string value2store = m_CountModes.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_CountMode[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList CountModes
		{
			get
			{
				return m_CountModes;
			}
		}

		public string DateFormat
		{
			get
			{
				return m_DateFormats.GetHumanReadable(m_DateFormat[USRINDEX]);
			}
			set
			{
				string value2store = m_DateFormats.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_DateFormat[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DateFormats
		{
			get
			{
				return m_DateFormats;
			}
		}

		public string DateSeparator
		{
			get
			{
				return m_DateSeparators.GetHumanReadable(m_DateSeparator[USRINDEX]);
			}
			set
			{
				string value2store = m_DateSeparators.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_DateSeparator[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DateSeparators
		{
			get
			{
				return m_DateSeparators;
			}
		}

		/// <summary>
		/// Hides the inherited MaxWeightValue with a public read-only property that returns the
		/// base value. AccumulatorRTZGrads and the three check weighing weights read it on every
		/// set, so their upper bound is whatever the base reports at that moment.
		/// </summary>
		public new int MaxWeightValue
		{
			get
			{
				return base.MaxWeightValue;
			}
		}

		public string PowerupMode
		{
			get
			{
				return m_PowerupModes.GetHumanReadable(m_PowerupMode[USRINDEX]);
			}
			set
			{
				string value2store = m_PowerupModes.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_PowerupMode[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList PowerupModes
		{
			get
			{
				return m_PowerupModes;
			}
		}

		public string Regulatory
		{
			get
			{
				return m_Regulatorys.GetHumanReadable(m_Regulatory[USRINDEX]);
			}
			set
			{
				string value2store = m_Regulatorys.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_Regulatory[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Regulatorys
		{
			get
			{
				return m_Regulatorys;
			}
		}

		public string SampleSize
		{
			get
			{
				return m_SampleSizes.GetHumanReadable(m_SampleSize[USRINDEX]);
			}
			set
			{
				string value2store = m_SampleSizes.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_SampleSize[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList SampleSizes
		{
			get
			{
				return m_SampleSizes;
			}
		}

		public string TimeFormat
		{
			get
			{
				return m_TimeFormats.GetHumanReadable(m_TimeFormat[USRINDEX]);
			}
			set
			{
				string value2store = m_TimeFormats.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_TimeFormat[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList TimeFormats
		{
			get
			{
				return m_TimeFormats;
			}
		}

		public string TimeSeparator
		{
			get
			{
				return m_TimeSeparators.GetHumanReadable(m_TimeSeparator[USRINDEX]);
			}
			set
			{
				string value2store = m_TimeSeparators.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_TimeSeparator[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList TimeSeparators
		{
			get
			{
				return m_TimeSeparators;
			}
		}

		/// <summary>
		/// There is no check here: any string is stored and written out as it is.
		/// </summary>
		public string UnitID
		{
			get
			{
				return m_UnitID[USRINDEX];
			}
			set
			{
				m_UnitID[USRINDEX] =  value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Graduations within which the weight must return to zero before the next accumulation: 0 to MaxWeightValue.
		/// </summary>
		public int AccumulatorRTZGrads
		{
			get
			{
				return m_AccumRTZGrads[USRINDEX];
			}
			set
			{
				// With a MaxWeightValue of 9999, for instance, 0 and 9999 are stored, while -1 and
				// 10000 throw and leave the old count in place.
				if ((value < 0) || (value > MaxWeightValue))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_AccumRTZGrads[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// As UnitID, any text is stored and written out as it is.
		/// </summary>
		public string ConfigPassword
		{
			get
			{
				return m_ConfigPassword[USRINDEX];
			}
			set
			{
				m_ConfigPassword[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The regulatory term is a choice, not free text: only texts found in m_RegulatoryWords
		/// are accepted.
		/// </summary>
		public string RegulatoryWord
		{
			get
			{
				return m_RegulatoryWords.GetHumanReadable(m_RegulatoryWord[USRINDEX]);
			}
			set
			{
				string value2store = m_RegulatoryWords.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_RegulatoryWord[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList RegulatoryWords
		{
			get
			{
				return m_RegulatoryWords;
			}
		}

		public string KeyboardLock
		{
			get
			{
				return m_KBLockStates.GetHumanReadable(m_KeyboardLock[USRINDEX]);
			}
			set
			{
				string value2store = m_KBLockStates.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_KeyboardLock[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList KBLockStates
		{
			get
			{
				return m_KBLockStates;
			}
		}

		public string ZeroOnly
		{
			get
			{
				return m_ZeroOnlyStates.GetHumanReadable(m_ZeroOnly[USRINDEX]);
			}
			set
			{
				string value2store = m_ZeroOnlyStates.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_ZeroOnly[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList ZeroOnlyStates
		{
			get
			{
				return m_ZeroOnlyStates;
			}
		}

		public string NegativeNet
		{
			get
			{
				return m_NegNetStates.GetHumanReadable(m_NegativeNet[USRINDEX]);
			}
			set
			{
				string value2store = m_NegNetStates.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_NegativeNet[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList NegNetStates
		{
			get
			{
				return m_NegNetStates;
			}
		}

		public string PeakHold
		{
			get
			{
				return m_PeakHolds.GetHumanReadable(m_PeakHold[USRINDEX]);
			}
			set
			{
				string value2store = m_PeakHolds.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_PeakHold[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList PeakHolds
		{
			get
			{
				return m_PeakHolds;
			}
		}

		public string SetpointDecimalFormat
		{
			get
			{
				return m_SetpointDecimalFormats.GetHumanReadable(m_SetpointDecimalFormat[USRINDEX]);
			}
			set
			{
				string value2store = m_SetpointDecimalFormats.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_SetpointDecimalFormat[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// The list properties for this setting and for FieldBusUpdate end in List rather than a
		/// plural. They still return the static list itself.
		/// </summary>
		public TextList SetpointDecimalFormatList
		{
			get
			{
				return m_SetpointDecimalFormats;
			}
		}

		public string FieldBusUpdate
		{
			get
			{
				return m_FieldBusUpdates.GetHumanReadable(m_FieldBusUpdate[USRINDEX]);
			}
			set
			{
				string value2store = m_FieldBusUpdates.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_FieldBusUpdate[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList FieldBusUpdateList
		{
			get
			{
				return m_FieldBusUpdates;
			}
		}

		public string CheckWeighMode
		{
			get
			{
				return m_CheckWeighModes.GetHumanReadable(m_CheckWeighMode[USRINDEX]);
			}
			set
			{
				string value2store = m_CheckWeighModes.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_CheckWeighMode[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList CheckWeighModes
		{
			get
			{
				return m_CheckWeighModes;
			}
		}

		/// <summary>
		/// The check weighing target, 0 to MaxWeightValue; the percent limits are taken from it.
		/// </summary>
		public int CheckWeighTarget
		{
			get
			{
				return m_CheckWeighTarget[USRINDEX];
			}
			set
			{
				// The target is bounded only by 0 and MaxWeightValue. Its setter does not look at
				// the weight or percent limits.
				if ((value < 0) || (value > MaxWeightValue))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_CheckWeighTarget[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The absolute underweight limit, 0 to MaxWeightValue.
		/// </summary>
		public int CheckWeighUnderWt
		{
			get
			{
				return m_CheckWeighUnderWt[USRINDEX];
			}
			set
			{
				// Each weight limit is checked alone against 0 and MaxWeightValue. No setter
				// compares the under limit with the over limit or with the target.
				if ((value < 0) || (value > MaxWeightValue))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_CheckWeighUnderWt[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The absolute overweight limit, 0 to MaxWeightValue.
		/// </summary>
		public int CheckWeighOverWt
		{
			get
			{
				return m_CheckWeighOverWt[USRINDEX];
			}
			set
			{
				if ((value < 0) || (value > MaxWeightValue))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_CheckWeighOverWt[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The underweight limit in percent of the target, 0 to 100.
		/// </summary>
		public int CheckWeighUnderPct
		{
			get
			{
				return m_CheckWeighUnderPct[USRINDEX];
			}
			set
			{
				// The bound of 100 is fixed and not tied to MaxWeightValue: 100 is stored, while
				// 101 throws and the old percent stays.
				if ((value < 0) || (value > 100))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_CheckWeighUnderPct[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The overweight limit in percent of the target, 0 to 100.
		/// </summary>
		public int CheckWeighOverPct
		{
			get
			{
				return m_CheckWeighOverPct[USRINDEX];
			}
			set
			{
				if ((value < 0) || (value > 100))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_CheckWeighOverPct[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string CheckWeighPrint
		{
			get
			{
				return m_CheckWeighPrints.GetHumanReadable(m_CheckWeighPrint[USRINDEX]);
			}
			set
			{
				string value2store = m_CheckWeighPrints.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_CheckWeighPrint[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList CheckWeighPrints
		{
			get
			{
				return m_CheckWeighPrints;
			}
		}

		public string CheckWeighZeroBand
		{
			get
			{
				return m_CheckWeighZeroBands.GetHumanReadable(m_CheckWeighZeroBand[USRINDEX]);
			}
			set
			{
				// Same rule as the other choices: only display text found in m_CheckWeighZeroBands
				// is turned into a machine value and stored.
				string value2store = m_CheckWeighZeroBands.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_CheckWeighZeroBand[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Like the other list properties, this hands out the shared static list, which is rebuilt
		/// whenever a new instance is constructed.
		/// </summary>
		public TextList CheckWeighZeroBands
		{
			get
			{
				return m_CheckWeighZeroBands;
			}
		}
	}
}
