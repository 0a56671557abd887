/*
 * Keeps one indicator scale's settings as a set of named serial commands, and derives the scale's
 * operating type and up to three component indices from the "SC.SRC" value. After the base class
 * loads settings from the XML dataset or reads them from the indicator, ParseScaleComponents
 * rebuilds m_scaleType, m_maxComponentsForType, m_componentCount and m_components from that
 * string. In the other direction, ScaleType, AddScaleComponent and RemoveScaleComponent change
 * those fields and then write a newly built "SC.SRC" back, which keeps the string and the fields
 * in step. SendToIndicatorImpl sends "SC.SRC" first and then a command list chosen by the
 * operating type. Calibration commands go out through their own call, and GetPrintData writes
 * every setting as text.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Scale
{
	/// <summary>
	/// Holds the configuration parameters of a single indicator scale.
	/// </summary>
	public class ScaleData : IndicatorChildBase, IChildPrint
	{
		/// <summary>
		/// XPath handed to both base constructors to locate the scales dataset in the configuration
		/// XML.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
		/// <summary>
		/// Reserved words that an alias may not equal. Each word is fenced by pipes, and Validate
		/// fences the candidate the same way, so only a whole-word match counts: "end" is rejected
		/// but "ending" is not.
		/// </summary>
		private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
		/// <summary>
		/// One character from the bracketed class, then zero to seven word characters, anchored at
		/// both ends, so an accepted alias is 1 to 8 characters long.
		/// </summary>
		private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";

		/// <summary>
		/// Describes the types of scales that can be defined.
		/// </summary>
		public enum ScaleOperatingType
		{
			/// <summary>
			/// None is zero, which is also the default of m_scaleType, so a new object reads as
			/// None until a parse or the ScaleType setter changes it.
			/// </summary>
			None = 0,
			LoadCell = 1,
			LegalSerial = 2,
			Total = 3,
			/// <summary>
			/// cyleDex, IndustrialSerial and LegalSerial all come from an "S" source string; the
			/// parse tells them apart only by the role of the referenced comm port.
			/// </summary>
			cyleDex = 4,
			ProgramScale = 5,
			AnalogInput = 6,
			IndustrialSerial = 7
		}

		/// <summary>
		/// Operating type derived from "SC.SRC". It decides which commands SendToIndicatorImpl
		/// sends, how the source string is rebuilt, and whether calibration is reported as
		/// supported.
		/// </summary>
		private ScaleOperatingType m_scaleType;
		/// <summary>
		/// Cap on components that AddScaleComponent accepts for the current type: 3 for LoadCell
		/// and Total, 1 for the single-source types, 0 for None.
		/// </summary>
		private int m_maxComponentsForType;
		/// <summary>
		/// Number of components counted as in use. For ProgramScale it is 1, because the index is
		/// taken from CommandSuffix rather than from the array.
		/// </summary>
		private int m_componentCount;

		/// <summary>
		/// Size of m_components. The parse also uses it to accept at most this many comma-separated
		/// components after the designator.
		/// </summary>
		public const int MAX_SCALE_COMPONENTS = 3;
		//this array denotes the components used by the scale
		private int[] m_components = new int[MAX_SCALE_COMPONENTS];

		/// <summary>
		/// The name Validate checks for. The check is a substring test, so any command name
		/// containing this text gets the alias rules.
		/// </summary>
		public const string CMD_SC_ALIAS = "SC.ALIAS";
		public const string CMD_SC_GRADS = "SC.GRADS";
		public const string CMD_SC_SPLIT = "SC.SPLIT";
		public const string CMD_SC_INPRNG = "SC.INPRNG";
		public const string CMD_SC_AINMAX = "SC.AINMAX";
		public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
		public const string CMD_SC_ZRANGE = "SC.ZRANGE";
		public const string CMD_SC_MOTBAND = "SC.MOTBAND";
		public const string CMD_SC_SSTIME = "SC.SSTIME";
		public const string CMD_SC_OVRLOAD = "SC.OVRLOAD";
		public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
		public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
		public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
		public const string CMD_SC_DFSENS = "SC.DFSENS";
		public const string CMD_SC_DFTHRH = "SC.DFTHRH";
		public const string CMD_SC_RATLTRAP = "SC.RATLTRAP";		
		public const string CMD_SC_SMPRAT = "SC.SMPRAT";
		/// <summary>
		/// Sample-rate command sent for every analog input range, in place of SC.SMPRAT.
		/// </summary>
		public const string CMD_SC_SMPRAT_10V = "SC.SMPRAT.10V";
		public const string CMD_SC_PWRUPMD = "SC.PWRUPMD";
		public const string CMD_SC_TAREFN = "SC.TAREFN";
		/// <summary>
		/// PRI, SEC and TER each have decimal point, divisions, units and custom units commands,
		/// and SEC and TER add a multiplier. The ROC group below has its own set, with refresh and
		/// interval but no custom units.
		/// </summary>
		public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";
		public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";
		public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
		public const string CMD_SC_PRI_CUNITS = "SC.PRI.CUNITS";
		public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";
		public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV";
		public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
		public const string CMD_SC_SEC_CUNITS = "SC.SEC.CUNITS";
		public const string CMD_SC_SEC_MULT = "SC.SEC.MULT";
		public const string CMD_SC_TER_DECPNT = "SC.TER.DECPNT";
		public const string CMD_SC_TER_DSPDIV = "SC.TER.DSPDIV";
		public const string CMD_SC_TER_UNITS = "SC.TER.UNITS";
		public const string CMD_SC_TER_CUNITS = "SC.TER.CUNITS";
		public const string CMD_SC_TER_MULT = "SC.TER.MULT";
		public const string CMD_SC_ROC_DSPDIV = "SC.ROC.DSPDIV";
		public const string CMD_SC_ROC_DECPNT = "SC.ROC.DECPNT";
		public const string CMD_SC_ROC_MULT = "SC.ROC.MULT";
		public const string CMD_SC_ROC_UNITS = "SC.ROC.UNITS";
		public const string CMD_SC_ROC_REFRESH = "SC.ROC.REFRESH";
		public const string CMD_SC_ROC_INTERVL = "SC.ROC.INTERVL";
		/// <summary>
		/// The three range maxima are sent only together with SC.SPLIT, in the LoadCell and cyleDex
		/// lists.
		/// </summary>
		public const string CMD_SC_RANGE1_MAX = "SC.RANGE1.MAX";
		public const string CMD_SC_RANGE2_MAX = "SC.RANGE2.MAX";
		public const string CMD_SC_RANGE3_MAX = "SC.RANGE3.MAX";
		public const string CMD_SC_ACCUM = "SC.ACCUM";
		public const string CMD_SC_VISIBLE = "SC.VISIBLE";
		// calibration commands
		public const string CMD_SC_WVAL = "SC.WVAL";
		/// <summary>
		/// These F and V commands, along with SC.WVAL and the SC.LC commands, are sent only by
		/// SendCalibrationDataToIndicator and never by SendToIndicatorImpl.
		/// </summary>
		public const string CMD_SC_WLIN_F1 = "SC.WLIN.F1";
		public const string CMD_SC_WLIN_F2 = "SC.WLIN.F2";
		public const string CMD_SC_WLIN_F3 = "SC.WLIN.F3";
		public const string CMD_SC_WLIN_F4 = "SC.WLIN.F4";
		public const string CMD_SC_WLIN_F5 = "SC.WLIN.F5";
		public const string CMD_SC_WLIN_V1 = "SC.WLIN.V1";
		public const string CMD_SC_WLIN_V2 = "SC.WLIN.V2";
		public const string CMD_SC_WLIN_V3 = "SC.WLIN.V3";
		public const string CMD_SC_WLIN_V4 = "SC.WLIN.V4";
		public const string CMD_SC_WLIN_V5 = "SC.WLIN.V5";
		public const string CMD_SC_LC_CD = "SC.LC.CD";
		public const string CMD_SC_LC_CW = "SC.LC.CW";
		public const string CMD_SC_LC_CZ = "SC.LC.CZ";

		//new command strings
		public const string CMD_SC_SRC = "SC.SRC";
		/// <summary>
		/// The T-prefixed decimal point and units commands are sent only for analog input ranges
		/// other than 10V, 100MV and 20MA.
		/// </summary>
		public const string CMD_SC_TPRI_DECPNT = "SC.TPRI.DECPNT";
		public const string CMD_SC_TPRI_UNITS = "SC.TPRI.UNITS";
		public const string CMD_SC_TSEC_DECPNT = "SC.TSEC.DECPNT";
		public const string CMD_SC_TSEC_UNITS = "SC.TSEC.UNITS";
		public const string CMD_SC_TTER_DECPNT = "SC.TTER.DECPNT";
		public const string CMD_SC_TTER_UNITS = "SC.TTER.UNITS";
		/// <summary>
		/// Sent only when the analog input range is "THERM".
		/// </summary>
		public const string CMD_SC_THERMO_TYPE = "SC.THERMO.TYPE";
		public const string CMD_SC_PEAKHOLD = "SC.PEAKHOLD";
		public const string CMD_SC_WMTTHRH = "SC.WMTTHRH";
		/// <summary>
		/// The max date, max weight and weighment count appear only in GetPrintData; no send list
		/// in this class includes them.
		/// </summary>
		public const string CMD_SC_MAX_DATE = "SC.MAX_DATE";
		public const string CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";
		public const string CMD_SC_NUMWEIGH = "SC.NUMWEIGH";

		/// <summary>
		/// Builds the scale from the XML dataset through the base class, then resets the type and
		/// component fields and clears the dirty state.
		/// </summary>
		public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
			base(xmlDoc, XPATH, indicator, 100, commandSuffix)
		{
			// m_scaleType still holds None here, so the ScaleType assignment inside ClearScaleData
			// changes nothing and does not rewrite "SC.SRC". The fields are filled in only when
			// LoadImpl or GetFromIndicatorImpl parses the source string.
			ClearScaleData();
			MarkAsNotDirty();
		}

		/// <summary>
		/// Takes its settings from an existing ScaleData through the base class. Whatever type and
		/// components exist after the base constructor runs are cleared here, so they stay unset
		/// until the next parse.
		/// </summary>
		public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, ScaleData scaleData) :
			base(xmlDoc, XPATH, scaleData, indicator, commandSuffix)
		{
			ClearScaleData();
			MarkAsNotDirty();
		}

		/// <summary>
		/// Validates that the alias conforms to the necessary format for indicator aliases.
		/// </summary>
		/// <param name="command">The command to be validated before updating.</param>
		/// <param name="newValue">The new data value for the command.</param>
		/// <returns>Whether or not the new value is valid.</returns>
		protected override bool Validate (string command, object newValue)
		{
			// Any command whose name contains SC.ALIAS is checked against the alias rules; every
			// other command goes to the base validation.
			if (command.IndexOf(CMD_SC_ALIAS) != -1) {
				// A value that is not a string becomes null here and is rejected in the same way
				// as an empty string.
				string stringVal = newValue as string;
				if (stringVal != null && stringVal.Length > 0) {
					// Both tests must pass: first the pattern, then the keyword list. For example,
					// "Scale1" passes, "1Scale" fails the pattern, "loop" fails the keyword check,
					// and "ScaleNumber1", at 12 characters, is too long.
					if (System.Text.RegularExpressions.Regex.IsMatch(stringVal, ALIAS_PATTERN, System.Text.RegularExpressions.RegexOptions.Singleline) &&
							KEYWORDS.IndexOf(@"|" + stringVal + @"|", 0) == -1) {
						return true;
					} else {
						return false;
					}
				} else {
					return false;
				}
			} else { 
				return base.Validate (command, newValue);
			}
		}

		/// <summary>
		/// The base fills the parameters from the dictionary first. The parse reads "SC.SRC", so it
		/// has to run after the base has loaded it.
		/// </summary>
		protected override void LoadImpl (ListDictionary dicConfig)
		{
			base.LoadImpl (dicConfig);

			//parse "SC.SRC"
			ParseScaleComponents();
		}

		
		/// <summary>
		/// Reads settings from the indicator through the base, then parses "SC.SRC" again so the
		/// type and components match what was read. The parse runs even when the base reports
		/// failure, and the base result is returned unchanged.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			bool retVal = base.GetFromIndicatorImpl(IndicatorComm, ignoreUploadErrors);

			//parse "SC.SRC"
			ParseScaleComponents();

			return retVal;
		}

		/// <summary>
		/// Sends all of the existing scale commands to the indicator.
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <returns>Whether or not the commands were successfully sent to the indicator.</returns>
		protected override bool SendToIndicatorImpl (IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Commands are collected in send order. "SC.SRC" comes first for every type, and a
			// None or unlisted type sends nothing else.
			ArrayList requiredCommands = new ArrayList();

			//always send "SC.SRC"
			requiredCommands.Add( Parameters[CMD_SC_SRC] );
			// m_scaleType reflects the last parse or the last ScaleType assignment, not the
			// current text of "SC.SRC" read afresh.
			switch (m_scaleType)
			{
				// LoadCell and cyleDex send the widest lists, including the rate-of-change, peak
				// hold and multi-range settings.
				case ScaleOperatingType.LoadCell :
					requiredCommands.Add(Parameters[CMD_SC_ALIAS]);
					requiredCommands.Add(Parameters[CMD_SC_VISIBLE]);
					requiredCommands.Add(Parameters[CMD_SC_GRADS]);
					requiredCommands.Add(Parameters[CMD_SC_ZRANGE]);
					requiredCommands.Add(Parameters[CMD_SC_MOTBAND]);
					requiredCommands.Add(Parameters[CMD_SC_SSTIME]);
					requiredCommands.Add(Parameters[CMD_SC_OVRLOAD]);
					requiredCommands.Add(Parameters[CMD_SC_TAREFN]);
					requiredCommands.Add(Parameters[CMD_SC_ACCUM]);
					requiredCommands.Add(Parameters[CMD_SC_RATLTRAP]);
					requiredCommands.Add(Parameters[CMD_SC_ZTRKBND]);
					requiredCommands.Add(Parameters[CMD_SC_DIGFLTR1]);
					requiredCommands.Add(Parameters[CMD_SC_DIGFLTR2]);
					requiredCommands.Add(Parameters[CMD_SC_DIGFLTR3]);
					requiredCommands.Add(Parameters[CMD_SC_DFSENS]);
					requiredCommands.Add(Parameters[CMD_SC_DFTHRH]);
					requiredCommands.Add(Parameters[CMD_SC_SMPRAT]);
					requiredCommands.Add(Parameters[CMD_SC_PWRUPMD]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_MULT]);
					requiredCommands.Add(Parameters[CMD_SC_TER_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_TER_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_TER_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_MULT]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_MULT]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_INTERVL]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_REFRESH]);
					requiredCommands.Add(Parameters[CMD_SC_PEAKHOLD]);
					requiredCommands.Add(Parameters[CMD_SC_WMTTHRH]);
					requiredCommands.Add(Parameters[CMD_SC_SPLIT]);
					requiredCommands.Add(Parameters[CMD_SC_RANGE1_MAX]);
					requiredCommands.Add(Parameters[CMD_SC_RANGE2_MAX]);
					requiredCommands.Add(Parameters[CMD_SC_RANGE3_MAX]);
					break;
				// Total sends the general weighing settings and the three display unit sets, but
				// no filter, sample rate, zero tracking, power-up or rate-of-change commands.
				case ScaleOperatingType.Total :
					requiredCommands.Add(Parameters[CMD_SC_ALIAS]);
					requiredCommands.Add(Parameters[CMD_SC_VISIBLE]);
					requiredCommands.Add(Parameters[CMD_SC_GRADS]);
					requiredCommands.Add(Parameters[CMD_SC_ZRANGE]);
					requiredCommands.Add(Parameters[CMD_SC_MOTBAND]);
					requiredCommands.Add(Parameters[CMD_SC_SSTIME]);
					requiredCommands.Add(Parameters[CMD_SC_OVRLOAD]);
					requiredCommands.Add(Parameters[CMD_SC_TAREFN]);
					requiredCommands.Add(Parameters[CMD_SC_ACCUM]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_MULT]);
					requiredCommands.Add(Parameters[CMD_SC_TER_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_TER_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_TER_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_MULT]);
					break;
				// Legal serial sends only the alias, the visibility setting, and the units and
				// custom units of the three displays.
				case ScaleOperatingType.LegalSerial :
					requiredCommands.Add(Parameters[CMD_SC_ALIAS]);
					requiredCommands.Add(Parameters[CMD_SC_VISIBLE]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_CUNITS]);
					break;
				// Industrial serial adds the weighing, filter and power-up settings to the legal
				// serial list, but still sends no decimal points, divisions or multipliers.
				case ScaleOperatingType.IndustrialSerial :
					requiredCommands.Add(Parameters[CMD_SC_ALIAS]);
					requiredCommands.Add(Parameters[CMD_SC_VISIBLE]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_CUNITS]);
					requiredCommands.Add(this.Parameters[CMD_SC_GRADS]);
					requiredCommands.Add(this.Parameters[CMD_SC_ZRANGE]);
					requiredCommands.Add(this.Parameters[CMD_SC_MOTBAND]);
					requiredCommands.Add(this.Parameters[CMD_SC_SSTIME]);
					requiredCommands.Add(this.Parameters[CMD_SC_OVRLOAD]);
					requiredCommands.Add(this.Parameters[CMD_SC_TAREFN]);
					requiredCommands.Add(this.Parameters[CMD_SC_RATLTRAP]);
					requiredCommands.Add(this.Parameters[CMD_SC_ZTRKBND]);
					requiredCommands.Add(this.Parameters[CMD_SC_DIGFLTR1]);
					requiredCommands.Add(this.Parameters[CMD_SC_DIGFLTR2]);
					requiredCommands.Add(this.Parameters[CMD_SC_DIGFLTR3]);
					requiredCommands.Add(this.Parameters[CMD_SC_DFSENS]);
					requiredCommands.Add(this.Parameters[CMD_SC_DFTHRH]);
					requiredCommands.Add(this.Parameters[CMD_SC_PWRUPMD]);
					requiredCommands.Add(this.Parameters[CMD_SC_WMTTHRH]);
					break;
				// The same commands as LoadCell apart from SC.SMPRAT, in a slightly different
				// order.
				case ScaleOperatingType.cyleDex :
					requiredCommands.Add(Parameters[CMD_SC_ALIAS]);
					requiredCommands.Add(Parameters[CMD_SC_VISIBLE]);
					requiredCommands.Add(Parameters[CMD_SC_GRADS]);
					requiredCommands.Add(Parameters[CMD_SC_ZRANGE]);
					requiredCommands.Add(Parameters[CMD_SC_MOTBAND]);
					requiredCommands.Add(Parameters[CMD_SC_SSTIME]);
					requiredCommands.Add(Parameters[CMD_SC_OVRLOAD]);
					requiredCommands.Add(Parameters[CMD_SC_TAREFN]);
					requiredCommands.Add(Parameters[CMD_SC_ACCUM]);
					requiredCommands.Add(Parameters[CMD_SC_ZTRKBND]);
					requiredCommands.Add(Parameters[CMD_SC_DIGFLTR1]);
					requiredCommands.Add(Parameters[CMD_SC_DIGFLTR2]);
					requiredCommands.Add(Parameters[CMD_SC_DIGFLTR3]);
					requiredCommands.Add(Parameters[CMD_SC_DFSENS]);
					requiredCommands.Add(Parameters[CMD_SC_DFTHRH]);
					requiredCommands.Add(Parameters[CMD_SC_RATLTRAP]);
					requiredCommands.Add(Parameters[CMD_SC_PWRUPMD]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_PRI_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_SEC_MULT]);
					requiredCommands.Add(Parameters[CMD_SC_TER_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_TER_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_TER_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_CUNITS]);
					requiredCommands.Add(Parameters[CMD_SC_TER_MULT]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_DECPNT]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_DSPDIV]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_MULT]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_UNITS]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_INTERVL]);
					requiredCommands.Add(Parameters[CMD_SC_ROC_REFRESH]);
					requiredCommands.Add(this.Parameters[CMD_SC_PEAKHOLD]);
					requiredCommands.Add(this.Parameters[CMD_SC_WMTTHRH]);
					requiredCommands.Add(Parameters[CMD_SC_SPLIT]);
					requiredCommands.Add(Parameters[CMD_SC_RANGE1_MAX]);
					requiredCommands.Add(Parameters[CMD_SC_RANGE2_MAX]);
					requiredCommands.Add(Parameters[CMD_SC_RANGE3_MAX]);
					break;
				// Program scale sends the weighing and filter settings plus only the primary
				// decimal point and divisions. It has no zero range, zero tracking, tare or unit
				// commands.
				case ScaleOperatingType.ProgramScale :
					requiredCommands.Add(Parameters[CMD_SC_ALIAS]);
					requiredCommands.Add(Parameters[CMD_SC_VISIBLE]);
					requiredCommands.Add(this.Parameters[CMD_SC_GRADS]);
					requiredCommands.Add(this.Parameters[CMD_SC_MOTBAND]);
					requiredCommands.Add(this.Parameters[CMD_SC_SSTIME]);
					requiredCommands.Add(this.Parameters[CMD_SC_OVRLOAD]);
					requiredCommands.Add(this.Parameters[CMD_SC_ACCUM]);
					requiredCommands.Add(this.Parameters[CMD_SC_PWRUPMD]);
					requiredCommands.Add(this.Parameters[CMD_SC_WMTTHRH]);
					requiredCommands.Add(this.Parameters[CMD_SC_PRI_DECPNT]);
					requiredCommands.Add(this.Parameters[CMD_SC_PRI_DSPDIV]);
					requiredCommands.Add(this.Parameters[CMD_SC_RATLTRAP]);
					requiredCommands.Add(this.Parameters[CMD_SC_DIGFLTR1]);
					requiredCommands.Add(this.Parameters[CMD_SC_DIGFLTR2]);
					requiredCommands.Add(this.Parameters[CMD_SC_DIGFLTR3]);
					requiredCommands.Add(this.Parameters[CMD_SC_DFSENS]);
					requiredCommands.Add(this.Parameters[CMD_SC_DFTHRH]);
					break;
				case ScaleOperatingType.AnalogInput :
					requiredCommands.Add(Parameters[CMD_SC_ALIAS]);
					requiredCommands.Add(Parameters[CMD_SC_VISIBLE]);
					// The input range is sent before the settings that depend on it, and its
					// current machine value chooses the rest of the list.
					requiredCommands.Add(Parameters[CMD_SC_INPRNG]);
					// The branches below compare MachineValue with exact, case-sensitive text.
					string analogInputRange = ((SerialCommandList)Parameters[CMD_SC_INPRNG]).MachineValue;
					// 10V and 100MV share the full weighing list, with SC.SMPRAT.10V taking the
					// place of SC.SMPRAT.
					if (analogInputRange == "10V" || analogInputRange == "100MV") {
						requiredCommands.Add(Parameters[CMD_SC_GRADS]);
						requiredCommands.Add(Parameters[CMD_SC_ZTRKBND]);
						requiredCommands.Add(Parameters[CMD_SC_ZRANGE]);
						requiredCommands.Add(Parameters[CMD_SC_MOTBAND]);
						requiredCommands.Add(Parameters[CMD_SC_SSTIME]);
						requiredCommands.Add(Parameters[CMD_SC_OVRLOAD]);
						requiredCommands.Add(Parameters[CMD_SC_WMTTHRH]);
						requiredCommands.Add(Parameters[CMD_SC_TAREFN]);
						requiredCommands.Add(Parameters[CMD_SC_ACCUM]);
						requiredCommands.Add(Parameters[CMD_SC_PWRUPMD]);
						requiredCommands.Add(Parameters[CMD_SC_SMPRAT_10V]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_CUNITS]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_CUNITS]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_MULT]);
						requiredCommands.Add(Parameters[CMD_SC_TER_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TER_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_TER_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TER_CUNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TER_MULT]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_MULT]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_INTERVL]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_REFRESH]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR1]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR2]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR3]);
						requiredCommands.Add(Parameters[CMD_SC_DFSENS]);
						requiredCommands.Add(Parameters[CMD_SC_DFTHRH]);
						requiredCommands.Add(Parameters[CMD_SC_RATLTRAP]);
						requiredCommands.Add(Parameters[CMD_SC_PEAKHOLD]);
					} else if (analogInputRange == "20MA") {
						requiredCommands.Add(Parameters[CMD_SC_GRADS]);
						requiredCommands.Add(Parameters[CMD_SC_AINMAX]);
						requiredCommands.Add(Parameters[CMD_SC_SMPRAT_10V]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_PRI_CUNITS]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_CUNITS]);
						requiredCommands.Add(Parameters[CMD_SC_SEC_MULT]);
						requiredCommands.Add(Parameters[CMD_SC_TER_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TER_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_TER_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TER_CUNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TER_MULT]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_DSPDIV]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_MULT]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_INTERVL]);
						requiredCommands.Add(Parameters[CMD_SC_ROC_REFRESH]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR1]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR2]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR3]);
						requiredCommands.Add(Parameters[CMD_SC_DFSENS]);
						requiredCommands.Add(Parameters[CMD_SC_DFTHRH]);
					} else if (analogInputRange == "THERM") {
						requiredCommands.Add(Parameters[CMD_SC_THERMO_TYPE]);
						requiredCommands.Add(Parameters[CMD_SC_SMPRAT_10V]);
						requiredCommands.Add(Parameters[CMD_SC_TPRI_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TPRI_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TSEC_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TSEC_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TTER_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TTER_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR1]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR2]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR3]);
						requiredCommands.Add(Parameters[CMD_SC_DFSENS]);
						requiredCommands.Add(Parameters[CMD_SC_DFTHRH]);
					} else {
						requiredCommands.Add(Parameters[CMD_SC_SMPRAT_10V]);
						requiredCommands.Add(Parameters[CMD_SC_TPRI_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TPRI_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TSEC_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TSEC_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_TTER_DECPNT]);
						requiredCommands.Add(Parameters[CMD_SC_TTER_UNITS]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR1]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR2]);
						requiredCommands.Add(Parameters[CMD_SC_DIGFLTR3]);
						requiredCommands.Add(Parameters[CMD_SC_DFSENS]);
						requiredCommands.Add(Parameters[CMD_SC_DFTHRH]);
					}
					break;
				case ScaleOperatingType.None :
					break;
				default :
					break;
			}
			// Commands go out in list order. The first send that returns false ends the loop and
			// the method returns false, so later commands are not sent.
			foreach (SerialCommandBase command in requiredCommands) {
				if (!command.SendToIndicator(IndicatorComm, callbackFunc)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Resets all attributes that store data about the scale to their initial state.
		/// </summary>
		private void ClearScaleData ()
		{	
			// The array is cleared before ScaleType is assigned, so the setter's check for
			// assigned components finds none and cannot throw from here.
			Array.Clear(m_components, 0, m_components.Length);
			m_componentCount = 0;
			// This goes through the property. When the type actually changes, the setter also
			// resets the cap and rewrites "SC.SRC", which becomes "NONE" because the count is
			// zero.
			ScaleType = ScaleOperatingType.None;
		}

		/// <summary>
		/// Parses the scale components based on the data in the "SC.SRC" command.
		/// </summary>
		private void ParseScaleComponents()
		{
			// The text the parameter's ToString returns is what gets parsed; a null or empty
			// result resets everything through ClearScaleData.
			string scaleSource = this.Parameters[CMD_SC_SRC].ToString();
			if (scaleSource != null && scaleSource.Length > 0) {
				// The first token is the type designator and the remaining tokens are components.
				// "A,1,2" gives LoadCell with components 1 and 2, and "T,1,2,3" gives Total with
				// three components.
				string[] commandParts = scaleSource.Split(',');
				if (commandParts.Length > 0) {
					switch (commandParts[0]) {
						case "A":
							m_scaleType = ScaleOperatingType.LoadCell;
							m_maxComponentsForType = MAX_SCALE_COMPONENTS;
							break;
						case "T" :
							m_scaleType = ScaleOperatingType.Total;
							m_maxComponentsForType = MAX_SCALE_COMPONENTS;
							break;
						case "B" :
							// "B" means analog input and "P" a program scale, and each is limited
							// to one component.
							m_scaleType = ScaleOperatingType.AnalogInput;
							m_maxComponentsForType = 1;
							break;
						case "P" :
							m_scaleType = ScaleOperatingType.ProgramScale;
							m_maxComponentsForType = 1;
							break;
						case "NONE" :
							m_scaleType = ScaleOperatingType.None;
							m_maxComponentsForType = 0;
							break;
						case "S" :
							m_scaleType = ScaleOperatingType.LegalSerial;
							// LegalSerial is only provisional here. The comm port role below may
							// replace it, and a bare "S" with no port falls to None.
							m_maxComponentsForType = 1;
							// For "S", the port number comes after the comma and may carry a dot
							// suffix, for example "S,2.1". The role set in that port's EDP.INPUT
							// then decides between cyleDex, industrial serial and legal serial.
							if (commandParts.Length > 1) {
								//Might have a ".1" after it.
								int commPortIndex;
								// A dot at position 1 or later splits off the suffix, so "2.1"
								// parses as port 2. A value that starts with a dot is parsed whole
								// instead.
								if (commandParts[1].IndexOf(".") > 0) {
									// These parses are not inside a try block, so a port token
									// that is not an integer raises FormatException out of this
									// method.
									commPortIndex = int.Parse(commandParts[1].Substring(0, commandParts[1].IndexOf(".")), CultureInfo.InvariantCulture);
								} else {
									commPortIndex = int.Parse(commandParts[1], CultureInfo.InvariantCulture);
								}
								// Port 2 is looked up as "#2". The role is the machine value of
								// that port's EDP.INPUT command, and a role not listed below
								// leaves the type as None.
								string commPortRole = ((SerialCommandList)Indicator.CommPorts.GetCommPort("#" + commPortIndex.ToString(CultureInfo.InvariantCulture))["EDP.INPUT"]).MachineValue;
								switch (commPortRole) {
									case "CYLEDEX":
										m_scaleType = ScaleOperatingType.cyleDex;
										m_maxComponentsForType = 1;
										break;
									case "IND SC":
										m_scaleType = ScaleOperatingType.IndustrialSerial;
										m_maxComponentsForType = 1;
										break;
									case "SCALE":
										m_scaleType = ScaleOperatingType.LegalSerial;
										m_maxComponentsForType = 1;
										break;
									default:
										m_scaleType = ScaleOperatingType.None;
										m_maxComponentsForType = 0;
										break;
								}
							} else {
								m_scaleType = ScaleOperatingType.None;
								m_maxComponentsForType = 0;
							}
							break;
						// Any other designator gives None with no components. The string switch is
						// case-sensitive, so "a" also ends up here.
						default :
							m_scaleType = ScaleOperatingType.None;
							m_maxComponentsForType = 0;
							break;
					}
					// The count and the array are both rebuilt from nothing on every parse, so no
					// entries from an earlier parse stay past the new count.
					Array.Clear(m_components, 0, m_components.Length);
					m_componentCount = 0;
					// For None nothing more is stored, so the count stays at 0.
					if (m_scaleType != ScaleOperatingType.None) {
						// A program scale takes its single index from CommandSuffix rather than
						// from "SC.SRC", so any components written in the string are ignored.
						if (m_scaleType == ScaleOperatingType.ProgramScale) {
							//extract program scale index from suffix
							try {
								// Every character of the suffix after the first is parsed as the
								// index. If that parse fails, ClearScaleData switches the type
								// from ProgramScale to None, and that switch also rewrites
								// "SC.SRC" to "NONE".
								m_components[0] = int.Parse(CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
								m_componentCount = 1;
							} catch (Exception) {
								ClearScaleData();
							}
						} else if (commandParts.Length <= (MAX_SCALE_COMPONENTS+1)) {
							// Token i goes to slot i-1, so the first component after the
							// designator lands in slot 0.
							for (int i=1; i<commandParts.Length; i++) {
								int componentIndex = 0;
								try {
									if (m_scaleType == ScaleOperatingType.cyleDex)
									{
										string [] subComponentParts = commandParts[i].Split('.');
										// For cyleDex, only the part before the dot is kept as the
										// index, so "3.1" is stored as 3.
										m_components[i-1] = int.Parse(subComponentParts[0], CultureInfo.InvariantCulture);
									}
									else{
										componentIndex = int.Parse(commandParts[i], CultureInfo.InvariantCulture);
										m_components[i-1] = componentIndex;
									}
									// Only tokens that parse add to the count. A token that throws
									// is skipped, and its slot keeps the 0 set by the clear above.
									m_componentCount++;
								} catch (Exception) {
									//don't care if this fails
								}
							}//end(for all command parts after "SC.SRC")
						}//end(more than one scale component)
					}//end(scale composed of scale components)
				} else {
					ClearScaleData();
				}//end(parse "SC.SRC")
			} else {
				ClearScaleData();
			}//end(non-empty "SC.SRC" command value)
		}

		/// <summary>
		/// Gets the designator for the scale type, increasing readability for outside functions.
		/// </summary>
		/// <returns>The designator for this scale's type.</returns>
		private string GetScaleOperatingTypeDesignator ()
		{
			// LegalSerial, cyleDex and IndustrialSerial all map back to "S", so which of them
			// applies is recovered only on the next parse, from the comm port role.
			switch (m_scaleType) {
				case ScaleOperatingType.None :
					return "";
				case ScaleOperatingType.LoadCell :
					return "A";
				case ScaleOperatingType.LegalSerial :
				case ScaleOperatingType.cyleDex :
				case ScaleOperatingType.IndustrialSerial :
					return "S";
				case ScaleOperatingType.Total :
					return "T";
				case ScaleOperatingType.ProgramScale :
					return "P";
				case ScaleOperatingType.AnalogInput :
					return "B";
				default :
					return string.Empty;
			}
		}

		/// <summary>
		/// Creates the string that should be used as the indicator command value for "SC.SRC".
		/// </summary>
		/// <returns></returns>
		private string GetScaleSourceCommandString ()
		{
			// Builds the reverse of the parse: "A" with [1,2] gives "A,1,2", and cyleDex 3 gives
			// "S,3.1". With no components, the result is "NONE", whatever the type.
			string[] componentStrings = new string[m_componentCount];
			// With zero components the result is "NONE" even when a type is set. A freshly chosen
			// LoadCell therefore writes "NONE" until its first component is added.
			if (m_componentCount > 0) {
				if (m_scaleType == ScaleOperatingType.ProgramScale) {
					// A program scale writes the suffix text after its first character instead of
					// m_components, matching how the parse reads the index.
					componentStrings[0] = CommandSuffix.Substring(1);
				} else if (m_scaleType == ScaleOperatingType.cyleDex) {
					for (int i=0; i<m_componentCount; i++){
						componentStrings[i] = m_components[i].ToString(CultureInfo.InvariantCulture);
						// The suffix is always written as ".1", whatever suffix the parsed string
						// carried, since the parse keeps only the part before the dot.
						componentStrings[i] += ".1";
					}
				} else {
					for (int i=0; i<m_componentCount; i++) {
						componentStrings[i] = m_components[i].ToString(CultureInfo.InvariantCulture);
					}
				}
				if (m_scaleType == ScaleOperatingType.None) {
					return "NONE";
				} else {
					// For example, LegalSerial with component 2 gives "S,2", and Total with [1, 2,
					// 3] gives "T,1,2,3".
					return GetScaleOperatingTypeDesignator() + "," + string.Join(",", componentStrings);
				}
			} else {
				return "NONE";
			}
		}

		/// <summary>
		/// Gets a string of data that represents all of the configuration parameters for this scale.
		/// </summary>
		/// <returns>The string of data representing this scale object.</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// The builder starts with MaxPrintLength as its capacity and grows past it if the text
			// is longer.
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			// A header of the controller's section token, "Scale " and the suffix opens the block.
			// Each following line holds a label, the parameter's ToString result and CRLF.
			sb.Append(pc.SectionToken + "Scale " + CommandSuffix + "\r\n");

			// The type prints as its enum member name, for example "LoadCell" or "cyleDex".
			sb.Append("Scale Type: " + this.ScaleType.ToString() + "\r\n");
			// Every parameter is printed whatever the scale type, including the ones that type
			// never sends.
			sb.Append("Scale Source: " + Parameters[CMD_SC_SRC].ToString() + "\r\n");
			sb.Append("Graduations: " + Parameters[CMD_SC_GRADS].ToString() + "\r\n");
			sb.Append("Zero Track Band: " + Parameters[CMD_SC_ZTRKBND].ToString() + "\r\n");
			sb.Append("Zero Range: " + Parameters[CMD_SC_ZRANGE].ToString() + "\r\n");
			sb.Append("Motion Band: " + Parameters[CMD_SC_MOTBAND].ToString() + "\r\n");
			sb.Append("Standstill Time: " + Parameters[CMD_SC_SSTIME].ToString() + "\r\n");
			sb.Append("Overload: " + Parameters[CMD_SC_OVRLOAD].ToString() + "\r\n");
			sb.Append("Tare Function: " + Parameters[CMD_SC_TAREFN].ToString() + "\r\n");
			sb.Append("Powerup Mode: " + Parameters[CMD_SC_PWRUPMD].ToString() + "\r\n");
			sb.Append("Digital Filter Stage One: " + Parameters[CMD_SC_DIGFLTR1].ToString() + "\r\n");
			sb.Append("Digital Filter Stage Two: " + Parameters[CMD_SC_DIGFLTR2].ToString() + "\r\n");
			sb.Append("Digital Filter Stage Three: " + Parameters[CMD_SC_DIGFLTR3].ToString() + "\r\n");
			sb.Append("Digital Filter Sensitivity: " + Parameters[CMD_SC_DFSENS].ToString() + "\r\n");
			sb.Append("Digital Filter Threshold: " + Parameters[CMD_SC_DFTHRH].ToString() + "\r\n");
			sb.Append("RattleTrap Filtering: " + Parameters[CMD_SC_RATLTRAP].ToString() + "\r\n");
			sb.Append("Sample Rate: " + Parameters[CMD_SC_SMPRAT].ToString() + "\r\n");
			sb.Append("Analog Input Range: " + Parameters[CMD_SC_INPRNG].ToString() + "\r\n");
			sb.Append("Analog Input 20ma Maximum: " + Parameters[CMD_SC_AINMAX].ToString() + "\r\n");
			sb.Append("Analog Input Sample Rate: " + Parameters[CMD_SC_SMPRAT_10V].ToString() + "\r\n");
			sb.Append("Primary Decimal Point: " + Parameters[CMD_SC_PRI_DECPNT].ToString() + "\r\n");
			sb.Append("Primary Display Divisions: " + Parameters[CMD_SC_PRI_DSPDIV].ToString() + "\r\n");
			sb.Append("Primary Units: " + Parameters[CMD_SC_PRI_UNITS].ToString() + "\r\n");
			sb.Append("Primary Custom Units: " + Parameters[CMD_SC_PRI_CUNITS].ToString() + "\r\n");
			sb.Append("Secondary Decimal Point: " + Parameters[CMD_SC_SEC_DECPNT].ToString() + "\r\n");
			sb.Append("Secondary Display Divisions: " + Parameters[CMD_SC_SEC_DSPDIV].ToString() + "\r\n");
			sb.Append("Secondary Units: " + Parameters[CMD_SC_SEC_UNITS].ToString() + "\r\n");
			sb.Append("Secondary Custom Units: " + Parameters[CMD_SC_SEC_CUNITS].ToString() + "\r\n");
			sb.Append("Secondary Multiplier: " + Parameters[CMD_SC_SEC_MULT].ToString() + "\r\n");
			sb.Append("Tertiary Decimal Point: " + Parameters[CMD_SC_TER_DECPNT].ToString() + "\r\n");
			sb.Append("Tertiary Display Divisions: " + Parameters[CMD_SC_TER_DSPDIV].ToString() + "\r\n");
			sb.Append("Tertiary Units: " + Parameters[CMD_SC_TER_UNITS].ToString() + "\r\n");
			sb.Append("Tertiary Custom Units: " + Parameters[CMD_SC_TER_CUNITS].ToString() + "\r\n");
			sb.Append("Tertiary Multiplier: " + Parameters[CMD_SC_TER_MULT].ToString() + "\r\n");
			sb.Append("Rate of Change Decimal Point: " + Parameters[CMD_SC_ROC_DECPNT].ToString() + "\r\n");
			sb.Append("Rate of Change Display Divisions: " + Parameters[CMD_SC_ROC_DSPDIV].ToString() + "\r\n");
			sb.Append("Rate of Change Multiplier: " + Parameters[CMD_SC_ROC_MULT].ToString() + "\r\n");
			sb.Append("Rate of Change Interval: " + Parameters[CMD_SC_ROC_INTERVL].ToString() + "\r\n");
			sb.Append("Rate of Change Units: " + Parameters[CMD_SC_ROC_UNITS].ToString() + "\r\n");
			sb.Append("Rate of Change Refresh: " + Parameters[CMD_SC_ROC_REFRESH].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval: " + Parameters[CMD_SC_SPLIT].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval Range One: " + Parameters[CMD_SC_RANGE1_MAX].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval Range Two: " + Parameters[CMD_SC_RANGE2_MAX].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval Range Three: " + Parameters[CMD_SC_RANGE3_MAX].ToString() + "\r\n");
			sb.Append("Accumulator: " + Parameters[CMD_SC_ACCUM].ToString() + "\r\n");
			sb.Append("Visible: " + Parameters[CMD_SC_VISIBLE].ToString() + "\r\n");
			sb.Append("Zero Counts: " + Parameters[CMD_SC_LC_CD].ToString() + "\r\n");
			sb.Append("Weight Value: " + Parameters[CMD_SC_WVAL].ToString() + "\r\n");
			sb.Append("Span Counts: " + Parameters[CMD_SC_LC_CW].ToString() + "\r\n");
			sb.Append("Reference Zero: " + Parameters[CMD_SC_LC_CZ].ToString() + "\r\n");
			sb.Append("Linear Counts 1: " + Parameters[CMD_SC_WLIN_F1].ToString() + "\r\n");
			sb.Append("Linear Counts 2: " + Parameters[CMD_SC_WLIN_F2].ToString() + "\r\n");
			sb.Append("Linear Counts 3: " + Parameters[CMD_SC_WLIN_F3].ToString() + "\r\n");
			sb.Append("Linear Counts 4: " + Parameters[CMD_SC_WLIN_F4].ToString() + "\r\n");
			sb.Append("Linear Counts 5: " + Parameters[CMD_SC_WLIN_F5].ToString() + "\r\n");
			sb.Append("Linear Weight 1: " + Parameters[CMD_SC_WLIN_V1].ToString() + "\r\n");
			sb.Append("Linear Weight 2: " + Parameters[CMD_SC_WLIN_V2].ToString() + "\r\n");
			sb.Append("Linear Weight 3: " + Parameters[CMD_SC_WLIN_V3].ToString() + "\r\n");
			sb.Append("Linear Weight 4: " + Parameters[CMD_SC_WLIN_V4].ToString() + "\r\n");
			sb.Append("Linear Weight 5: " + Parameters[CMD_SC_WLIN_V5].ToString() + "\r\n");
			sb.Append("Temperature Primary Decimal Point: " + Parameters[CMD_SC_TPRI_DECPNT].ToString() + "\r\n");
			sb.Append("Temperature Primary Units: " + Parameters[CMD_SC_TPRI_UNITS].ToString() + "\r\n");
			sb.Append("Temperature Secondary Decimal Point: " + Parameters[CMD_SC_TSEC_DECPNT].ToString() + "\r\n");
			sb.Append("Temperature Secondary Units: " + Parameters[CMD_SC_TSEC_UNITS].ToString() + "\r\n");
			sb.Append("Temperature Tertiary Decimal Point: " + Parameters[CMD_SC_TTER_DECPNT].ToString() + "\r\n");
			sb.Append("Temperature Tertiary Units: " + Parameters[CMD_SC_TTER_UNITS].ToString() + "\r\n");
			sb.Append("Thermocouple Type: " + Parameters[CMD_SC_THERMO_TYPE].ToString() + "\r\n");
			sb.Append("Peak Hold: " + Parameters[CMD_SC_PEAKHOLD].ToString() + "\r\n");
			sb.Append("Weighment Threshold: " + Parameters[CMD_SC_WMTTHRH].ToString() + "\r\n");
			sb.Append("Date of Max Weighment: " + Parameters[CMD_SC_MAX_DATE].ToString() + "\r\n");
			sb.Append("Captured Max Weighment: " + Parameters[CMD_SC_MAX_WEIGHT].ToString() + "\r\n");
			sb.Append("Number of Weighments: " + Parameters[CMD_SC_NUMWEIGH].ToString() + "\r\n");
			// The block ends with an empty line.
			sb.Append("\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Adds a component to the scale.
		/// </summary>
		/// <param name="componentIndex">The index of the component to add.</param>
		public void AddScaleComponent(int componentIndex)
		{
			// A type with a cap of 0, such as None, rejects every add. LoadCell holding [4] with
			// count 1 takes 7 as [4, 7, 0] with count 2, and "SC.SRC" becomes "A,4,7".
			if (m_componentCount < m_maxComponentsForType) {
				if (m_componentCount == 0) {
					m_components[m_componentCount++] = componentIndex;
				} else {
					// The duplicate check runs only when a component already exists, and it throws
					// before anything is stored or "SC.SRC" is rewritten.
					foreach (int component in m_components) {
						if (component == componentIndex) {
							throw new ArgumentException("The component index is already used within this scale.");
						}
					}
					m_components[m_componentCount++] = componentIndex;
				}
				((SerialCommandBase)Parameters[CMD_SC_SRC]).Value = GetScaleSourceCommandString();
			} else {
				// On this exception the fields and "SC.SRC" are left as they were.
				throw new ArgumentException("The maximum number of components for this scale type has been exceeded.");
			}
		}

		/// <summary>
		/// Removes a component from the scale.
		/// </summary>
		/// <param name="componentIndex">The index of the component to remove.</param>
		public void RemoveScaleComponent(int componentIndex)
		{
			// Each slot equal to the index is removed by shifting the later slots left one place
			// and putting 0 at the end: [4, 7, 9] without 7 becomes [4, 9, 0], and the count drops
			// from 3 to 2. "SC.SRC" is rewritten afterwards even when no slot matched.
			if (m_componentCount > 0) {
				for (int i=0; i<m_components.Length; i++) {
					if (m_components[i] == componentIndex) {
						int[] comps = new int[m_components.Length];
						Array.Copy(m_components, 0, comps, 0, i);
						Array.Copy(m_components, i+1, comps, i, m_components.Length-1-i);
						Array.Clear(m_components, 0, m_components.Length);
						Array.Copy(comps, 0, m_components, 0, m_components.Length);
						m_componentCount--;
					}
				}
			}
			((SerialCommandBase)Parameters[CMD_SC_SRC]).Value = GetScaleSourceCommandString();
		}

		/// <summary>
		/// Gets the components used by the scale.
		/// </summary>
		/// <returns>A fixed length array of the components used by the scale.</returns>
		public int[] GetScaleComponents()
		{
			// Returns a new three-slot array on each call, with unused slots at 0, so changes to
			// it do not reach the scale. ComponentCount gives how many slots are in use.
			int[] copy = new int[m_components.Length];
			Array.Copy(m_components, 0, copy, 0, m_components.Length);
			return copy;
		}

		/// <summary>
		/// Gets a value indicating whether a component is used by this scale.
		/// </summary>
		/// <param name="componentIndex">The component index to check.</param>
		/// <returns>A value indicating whether the component is used by this scale.</returns>
		public bool IsComponentUsed(int componentIndex)
		{
			// With no components the result is false without scanning. Otherwise every slot is
			// compared, whether in use or not.
			if (m_componentCount > 0) {
				foreach (int component in m_components) {
					if (component == componentIndex) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Sends this scale's calibration data to the indicator
		/// </summary>
		/// <param name="IndicatorComm">The indicator communications object to use when communicating with the indicator.</param>
		/// <param name="callbackFunc">The callback used to handle download errors.</param>
		/// <returns>Whether or not the commands were successfully sent to the indicator.</returns>
		public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// The commands are keyed by name in a Hashtable. Its enumeration order does not follow
			// the order of the Add calls, so the send order differs from the order listed here.
			Hashtable requiredCommands = new Hashtable();

			requiredCommands.Add(CMD_SC_WVAL, this.Parameters[CMD_SC_WVAL]);
			requiredCommands.Add(CMD_SC_LC_CD, this.Parameters[CMD_SC_LC_CD]);
			requiredCommands.Add(CMD_SC_LC_CW, this.Parameters[CMD_SC_LC_CW]);
			requiredCommands.Add(CMD_SC_LC_CZ, this.Parameters[CMD_SC_LC_CZ]);
			requiredCommands.Add(CMD_SC_WLIN_F1, this.Parameters[CMD_SC_WLIN_F1]);
			requiredCommands.Add(CMD_SC_WLIN_F2, this.Parameters[CMD_SC_WLIN_F2]);
			requiredCommands.Add(CMD_SC_WLIN_F3, this.Parameters[CMD_SC_WLIN_F3]);
			requiredCommands.Add(CMD_SC_WLIN_F4, this.Parameters[CMD_SC_WLIN_F4]);
			requiredCommands.Add(CMD_SC_WLIN_F5, this.Parameters[CMD_SC_WLIN_F5]);
			requiredCommands.Add(CMD_SC_WLIN_V1, this.Parameters[CMD_SC_WLIN_V1]);
			requiredCommands.Add(CMD_SC_WLIN_V2, this.Parameters[CMD_SC_WLIN_V2]);
			requiredCommands.Add(CMD_SC_WLIN_V3, this.Parameters[CMD_SC_WLIN_V3]);
			requiredCommands.Add(CMD_SC_WLIN_V4, this.Parameters[CMD_SC_WLIN_V4]);
			requiredCommands.Add(CMD_SC_WLIN_V5, this.Parameters[CMD_SC_WLIN_V5]);
			// The first send that returns false stops the loop and makes the method return false;
			// commands not yet reached are not sent. Unlike SendToIndicatorImpl, this list does
			// not depend on the type and does not include "SC.SRC".
			foreach (DictionaryEntry command in requiredCommands) {
				if (!((SerialCommandBase)command.Value).SendToIndicator(IndicatorComm, callbackFunc)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Gets or sets a value indicating the scale's operating type.
		/// </summary>
		public ScaleOperatingType ScaleType
		{
			get
			{
				return m_scaleType;
			}
			set
			{
				// Assigning the current type does nothing, so "SC.SRC" and the components stay as
				// they are.
				if (m_scaleType != value) {
					// Leaving any type other than ProgramScale requires every slot to be 0.
					// Leaving ProgramScale skips this check, because its slot may still hold the
					// index taken from the suffix during the parse.
					if (m_scaleType != ScaleOperatingType.ProgramScale) {
						for (int i=0; i<m_components.Length; i++) {
							if (m_components[i] != 0) {
								throw new ArgumentException("This scale contains assigned components. Remove all components before changing scale operating type.");
							}
						}
					} 
					m_scaleType = value;
					switch (m_scaleType) {
						case ScaleOperatingType.LoadCell :
						case ScaleOperatingType.Total :
							m_maxComponentsForType = MAX_SCALE_COMPONENTS;
							break;
						case ScaleOperatingType.LegalSerial :
						case ScaleOperatingType.cyleDex :
						case ScaleOperatingType.ProgramScale :
						case ScaleOperatingType.AnalogInput :
						case ScaleOperatingType.IndustrialSerial :
							m_maxComponentsForType = 1;
							break;
						case ScaleOperatingType.None :
						default :
							m_maxComponentsForType = 0;
							break;
					}
					// A program scale counts as one component at once, since the source string
					// takes its index from CommandSuffix. Every other type starts with none.
					if (m_scaleType == ScaleOperatingType.ProgramScale) {
						m_componentCount = 1;
					} else {
						m_componentCount = 0;
					}
					// The slots are cleared and "SC.SRC" is rebuilt. Switching to ProgramScale
					// writes "P," plus the suffix after its first character, and switching to any
					// other type writes "NONE" until a component is added.
					Array.Clear(m_components, 0, m_components.Length);
					((SerialCommandBase)Parameters[CMD_SC_SRC]).Value = GetScaleSourceCommandString();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating the number of components used in this scale.
		/// </summary>
		public int ComponentCount
		{
			get
			{
				return this.m_componentCount;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this scale can be calibrated.
		/// </summary>
		public bool ScaleSupportsCalibration
		{
			get
			{
				// Only LoadCell, cyleDex and AnalogInput report calibration support. LegalSerial,
				// Total and ProgramScale are not listed, so they reach the default branch and
				// report false.
				switch (m_scaleType) {
					case ScaleOperatingType.LoadCell :
					case ScaleOperatingType.cyleDex :
					case ScaleOperatingType.AnalogInput:
						return true;
					case ScaleOperatingType.IndustrialSerial :
					case ScaleOperatingType.None :
					default :
						return false;
				}
			}
		}
	}
}
