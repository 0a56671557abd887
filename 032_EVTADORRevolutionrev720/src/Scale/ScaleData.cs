/*
 * Holds one scale's settings as serial commands keyed by the SC.* names. The base class loads them
 * from the Scales dataset of the XML document or reads them back from the indicator. After every
 * load or upload, the SC.SRC text is parsed into a scale type and a list of component indices.
 * Each successful change to the type or components writes a rebuilt SC.SRC back, so the two views
 * stay in step. Sending to the indicator uses an ordered list per type that always starts with
 * SC.SRC, while calibration values go out only through a separate call.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Interfaces;

#pragma warning disable 1591   // suppress warnings about missing XML comments
namespace EVTADOR.Revolution.rev720.Scale
{
	/// <summary>
	/// Keeps three pieces of state beside the inherited parameters: the scale type, the component
	/// indices and how many are in use. The public mutators end by refreshing SC.SRC from these
	/// fields, while ParseScaleComponents works the other way, from SC.SRC to the fields.
	/// </summary>
	public class ScaleData : IndicatorChildBase, IChildPrint
	{
		/// <summary>
		/// The type decides which commands are sent and how SC.SRC is written; None stands for an
		/// empty, unrecognised or unusable source and allows no components.
		/// </summary>
		public enum ScaleOperatingType
		{
			None = 0, 
			LoadCell,
			LegalSerial,
			cyleDex,
			IndustrialSerial
		};

		#region Constants

		/// <summary>
		/// Handed to the base constructor to pick the Scales dataset out of the XML document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
		/// <summary>
		/// Every word is wrapped in pipes, including the first and last, so a candidate alias is
		/// looked up as "|word|" and never matches part of a longer keyword: "in" is not found
		/// although "integer" contains it.
		/// </summary>
		private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
		private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";		// 1st letter alpha or underscore, up to 8 chars, only alphas,underscores and numbers allowed
		public const int MAX_SCALE_COMPONENTS = 1;	// only 1 scale component (source) is allowed per scale
		/// <summary>
		/// Each CMD_ constant is a key into the inherited Parameters collection; SC.SRC holds the
		/// source text from which the type and components are derived.
		/// </summary>
		public const string CMD_SC_ALIAS = "SC.ALIAS";
		public const string CMD_SC_GRADS = "SC.GRADS";
		public const string CMD_SC_SPLIT = "SC.SPLIT";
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
		public const string CMD_SC_PWRUPMD = "SC.PWRUPMD";
		public const string CMD_SC_TAREFN = "SC.TAREFN";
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
		public const string CMD_SC_RANGE1_MAX = "SC.RANGE1.MAX";
		public const string CMD_SC_RANGE2_MAX = "SC.RANGE2.MAX";
		public const string CMD_SC_RANGE3_MAX = "SC.RANGE3.MAX";
		public const string CMD_SC_ACCUM = "SC.ACCUM";
		public const string CMD_SC_WVAL = "SC.WVAL";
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
		public const string CMD_SC_SRC = "SC.SRC";
		public const string CMD_SC_PEAKHOLD = "SC.PEAKHOLD";
		public const string CMD_SC_WMTTHRH = "SC.WMTTHRH";
		public const string CMD_SC_MAX_DATE = "SC.MAX_DATE";
		public const string CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";
		public const string CMD_SC_NUMWEIGH = "SC.NUMWEIGH";
		#endregion Constants

		/// <summary>
		/// Set by parsing SC.SRC or through ScaleType; it selects the send list and the designator
		/// letter.
		/// </summary>
		private ScaleOperatingType m_scaleType;
		/// <summary>
		/// Component indices in the order they were added; only the first m_componentCount entries
		/// count.
		/// </summary>
		private int[] m_components = new int[MAX_SCALE_COMPONENTS];
		/// <summary>
		/// Limit checked by AddScaleComponent: 1 for any real type, 0 for None, so a None scale can
		/// take no components.
		/// </summary>
		private int m_maxComponentsForType;
		/// <summary>
		/// Number of slots of m_components in use; GetScaleSourceCommandString emits only these.
		/// </summary>
		private int m_componentCount;

		/// <summary>
		///		Init for Load operations
		/// </summary>
		public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base(xmlDoc, ScaleData.XPATH, indicator, 100, commandSuffix)  // 100 = estimate of maximum number of commands that one scale will use, can expand if required
		{
			// m_scaleType starts as None, so the ScaleType assignment inside the clear does
			// nothing here and SC.SRC is not rewritten before it is parsed.
			ClearScaleData();

			// Derives the type and components from the SC.SRC value set up by the base
			// constructor.
			ParseScaleComponents();
			// Marked clean only after the clear and the parse, so a freshly built scale does not
			// count as changed.
			MarkAsNotDirty();
		}


		/// <summary>
		///		Init for Create operations
		/// </summary>
		public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, ScaleData scaleData)
			: base(xmlDoc, ScaleData.XPATH, scaleData, indicator, commandSuffix)
		{
			// Same clear, parse and mark-clean sequence as the load constructor, applied to
			// whatever SC.SRC the base constructor set up from its arguments.
			ClearScaleData();

			ParseScaleComponents();
			MarkAsNotDirty();
		}

		/// <summary>
		/// Only alias commands get extra checks here; every other command is judged by the base
		/// validation alone.
		/// </summary>
		protected override bool Validate(string command, object newValue)
		{
			// IndexOf matches SC.ALIAS anywhere in the command string, so any command name
			// containing it takes this branch.
			if (command.IndexOf(CMD_SC_ALIAS) != -1)
			{
				// A null, non-string or empty value is refused before the pattern is tried.
				if (newValue is string && ((string)newValue).Length > 0)
				{
					// The value must fit the alias pattern and must not equal a reserved word. The
					// keyword test is an exact, case-sensitive match, so "loop" is refused while
					// "Loop" is judged by the pattern alone.
					if (Regex.IsMatch((string)newValue, ScaleData.ALIAS_PATTERN, RegexOptions.Singleline) && ScaleData.KEYWORDS.IndexOf("|" + (string)newValue + "|") == -1)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			return base.Validate(command, newValue);
		}


		/// <summary>
		/// Re-parses SC.SRC after the base has loaded the new values, so the type and components
		/// match the loaded configuration.
		/// </summary>
		protected override void LoadImpl(ListDictionary dicConfig)
		{
			base.LoadImpl(dicConfig);

			ParseScaleComponents();
		}


		/// <summary>
		/// The parse runs whether or not the upload succeeded, and the base result is returned
		/// unchanged.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			bool rtn = base.GetFromIndicatorImpl(IndicatorComm, ignoreUploadErrors);
			ParseScaleComponents();
			return rtn;
		}


		/// <summary>
		/// Builds an ordered list of commands for the current type and sends them one by one.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{

			ArrayList sendOrder = new ArrayList();
			// SC.SRC is queued first for every type, so a None scale sends nothing but its source.
			sendOrder.Add(Parameters[CMD_SC_SRC]);
			switch (m_scaleType)
			{
				// Load cell sends the fullest list, including the sample rate, which the cyleDex
				// list leaves out.
				case ScaleOperatingType.LoadCell:
				{
					sendOrder.Add(Parameters[CMD_SC_ALIAS]);
					sendOrder.Add(Parameters[CMD_SC_GRADS]);
					sendOrder.Add(Parameters[CMD_SC_ZRANGE]);
					sendOrder.Add(Parameters[CMD_SC_MOTBAND]);
					sendOrder.Add(Parameters[CMD_SC_SSTIME]);
					sendOrder.Add(Parameters[CMD_SC_OVRLOAD]);
					sendOrder.Add(Parameters[CMD_SC_TAREFN]);
					sendOrder.Add(Parameters[CMD_SC_ACCUM]);
					sendOrder.Add(Parameters[CMD_SC_RATLTRAP]);
					sendOrder.Add(Parameters[CMD_SC_ZTRKBND]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR1]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR2]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR3]);
					sendOrder.Add(Parameters[CMD_SC_DFSENS]);
					sendOrder.Add(Parameters[CMD_SC_DFTHRH]);
					sendOrder.Add(Parameters[CMD_SC_SMPRAT]);
					sendOrder.Add(Parameters[CMD_SC_PWRUPMD]);
					sendOrder.Add(Parameters[CMD_SC_PRI_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_PRI_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_PRI_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_PRI_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_SEC_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_SEC_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_MULT]);
					sendOrder.Add(Parameters[CMD_SC_TER_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_TER_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_TER_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_MULT]);
					sendOrder.Add(Parameters[CMD_SC_ROC_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_ROC_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_ROC_MULT]);
					sendOrder.Add(Parameters[CMD_SC_ROC_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_ROC_INTERVL]);
					sendOrder.Add(Parameters[CMD_SC_ROC_REFRESH]);
					sendOrder.Add(Parameters[CMD_SC_PEAKHOLD]);
					sendOrder.Add(Parameters[CMD_SC_WMTTHRH]);
					sendOrder.Add(Parameters[CMD_SC_SPLIT]);
					sendOrder.Add(Parameters[CMD_SC_RANGE1_MAX]);
					sendOrder.Add(Parameters[CMD_SC_RANGE2_MAX]);
					sendOrder.Add(Parameters[CMD_SC_RANGE3_MAX]);
					break;
				}
				// Legal serial sends only the alias and the three unit pairs; no other setting is
				// sent for this type.
				case ScaleOperatingType.LegalSerial:
				{
					sendOrder.Add(Parameters[CMD_SC_ALIAS]);
					sendOrder.Add(Parameters[CMD_SC_PRI_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_PRI_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_CUNITS]);
					break;
				}
				// Industrial serial adds the weighing and filter settings but leaves out decimal
				// points, divisions, multipliers, rate of change, split ranges, accumulator,
				// sample rate and peak hold.
				case ScaleOperatingType.IndustrialSerial:
				{
					sendOrder.Add(Parameters[CMD_SC_ALIAS]);
					sendOrder.Add(Parameters[CMD_SC_PRI_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_PRI_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_GRADS]);
					sendOrder.Add(Parameters[CMD_SC_ZRANGE]);
					sendOrder.Add(Parameters[CMD_SC_MOTBAND]);
					sendOrder.Add(Parameters[CMD_SC_SSTIME]);
					sendOrder.Add(Parameters[CMD_SC_OVRLOAD]);
					sendOrder.Add(Parameters[CMD_SC_TAREFN]);
					sendOrder.Add(Parameters[CMD_SC_RATLTRAP]);
					sendOrder.Add(Parameters[CMD_SC_ZTRKBND]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR1]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR2]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR3]);
					sendOrder.Add(Parameters[CMD_SC_DFSENS]);
					sendOrder.Add(Parameters[CMD_SC_DFTHRH]);
					sendOrder.Add(Parameters[CMD_SC_PWRUPMD]);
					sendOrder.Add(Parameters[CMD_SC_WMTTHRH]);
					break;
				}
				// Matches the load cell list except that the sample rate is absent and rattletrap
				// is sent after the filter settings instead of before zero tracking.
				case ScaleOperatingType.cyleDex:
				{
					sendOrder.Add(Parameters[CMD_SC_ALIAS]);
					sendOrder.Add(Parameters[CMD_SC_GRADS]);
					sendOrder.Add(Parameters[CMD_SC_ZRANGE]);
					sendOrder.Add(Parameters[CMD_SC_MOTBAND]);
					sendOrder.Add(Parameters[CMD_SC_SSTIME]);
					sendOrder.Add(Parameters[CMD_SC_OVRLOAD]);
					sendOrder.Add(Parameters[CMD_SC_TAREFN]);
					sendOrder.Add(Parameters[CMD_SC_ACCUM]);
					sendOrder.Add(Parameters[CMD_SC_ZTRKBND]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR1]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR2]);
					sendOrder.Add(Parameters[CMD_SC_DIGFLTR3]);
					sendOrder.Add(Parameters[CMD_SC_DFSENS]);
					sendOrder.Add(Parameters[CMD_SC_DFTHRH]);
					sendOrder.Add(Parameters[CMD_SC_RATLTRAP]);
					sendOrder.Add(Parameters[CMD_SC_PWRUPMD]);
					sendOrder.Add(Parameters[CMD_SC_PRI_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_PRI_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_PRI_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_PRI_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_SEC_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_SEC_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_SEC_MULT]);
					sendOrder.Add(Parameters[CMD_SC_TER_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_TER_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_TER_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_CUNITS]);
					sendOrder.Add(Parameters[CMD_SC_TER_MULT]);
					sendOrder.Add(Parameters[CMD_SC_ROC_DECPNT]);
					sendOrder.Add(Parameters[CMD_SC_ROC_DSPDIV]);
					sendOrder.Add(Parameters[CMD_SC_ROC_MULT]);
					sendOrder.Add(Parameters[CMD_SC_ROC_UNITS]);
					sendOrder.Add(Parameters[CMD_SC_ROC_INTERVL]);
					sendOrder.Add(Parameters[CMD_SC_ROC_REFRESH]);
					sendOrder.Add(Parameters[CMD_SC_PEAKHOLD]);
					sendOrder.Add(Parameters[CMD_SC_WMTTHRH]);
					sendOrder.Add(Parameters[CMD_SC_SPLIT]);
					sendOrder.Add(Parameters[CMD_SC_RANGE1_MAX]);
					sendOrder.Add(Parameters[CMD_SC_RANGE2_MAX]);
					sendOrder.Add(Parameters[CMD_SC_RANGE3_MAX]);
					break;
				}
				// None adds nothing beyond SC.SRC.
				default:
				{
					break;
				}
			}

			// Sending stops at the first command that reports failure and returns false, so later
			// commands are not sent. Calibration values, the captured maximum and the weighment
			// count are in none of these lists.
			foreach (SerialCommandBase command in sendOrder)
			{
				if (command.SendToIndicator(IndicatorComm, callbackFunc) == false)
				{
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// Zeroes the component slots and count first, so if the ScaleType change below takes
		/// effect, the rebuilt SC.SRC has no components and comes out as "NONE".
		/// </summary>
		private void ClearScaleData()
		{
			Array.Clear(m_components, 0, m_components.Length);
			m_componentCount = 0;
			ScaleType = ScaleOperatingType.None;
		}


		/// <summary>
		/// Picks the type from the first comma-separated word of SC.SRC and the component from the
		/// second. "A,3" gives LoadCell with component 3. "S,2" reads the EDP.INPUT setting of comm
		/// port "#2" to choose among the serial types. Anything else gives None.
		/// </summary>
		private void ParseScaleComponents()
		{
			string scaleSource = Parameters[CMD_SC_SRC].ToString();
			// An empty source goes to ClearScaleData, which leaves the type None with no
			// components.
			if (scaleSource != null && scaleSource.Length > 0)
			{
				string[] sourceWords = scaleSource.Split(new char[] {','});
				if (sourceWords.Length > 0)
				{
					// Only "A" and "S" are recognised designators; "NONE" or any other first word
					// falls to the default and gives None.
					switch (sourceWords[0])
					{
						case "A":
						{
							m_scaleType = ScaleOperatingType.LoadCell;
							m_maxComponentsForType = 1; 
							break;
						}
						case "S":
						{
							m_scaleType = ScaleOperatingType.LegalSerial;
							m_maxComponentsForType = 1;
							// A serial source with no port word stays None.
							if (sourceWords.Length > 1)
							{
								// The port number is the second word up to any dot, read as an
								// invariant integer, so "2.1" and "2" both give 2. This parse lies
								// outside the try below, so a non-numeric port word throws out of
								// the method.
								int commportNumber = int.Parse((sourceWords[1].IndexOf(".") > 0 ? sourceWords[1].Substring(0, (sourceWords[1].IndexOf("."))) : sourceWords[1]), CultureInfo.InvariantCulture);
								SerialCommandList cmdList = (SerialCommandList)this.Indicator.CommPorts.GetCommPort("#" + commportNumber.ToString(CultureInfo.InvariantCulture))["EDP.INPUT"];
								// The machine value of that port's EDP.INPUT decides between
								// cyleDex, legal serial and industrial serial. Any other value
								// leaves the scale as None with no components.
								switch(cmdList.MachineValue)
								{
									case "CYLEDEX":
									{
										m_scaleType = ScaleOperatingType.cyleDex;
										m_maxComponentsForType = 1; 
										break;
									}
									case "SCALE":
									{
										m_scaleType = ScaleOperatingType.LegalSerial;
										m_maxComponentsForType = 1; 
										break;
									}
									case "IND SC":
									{
										m_scaleType = ScaleOperatingType.IndustrialSerial;
										m_maxComponentsForType = 1; 
										break;
									}
									default:
									{
										m_scaleType = ScaleOperatingType.None;
										m_maxComponentsForType = 0; 
										break;
									}
								}
							}
							else
							{
								m_scaleType = ScaleOperatingType.None;
								m_maxComponentsForType = 0; 
							}
							break;
						}
						default:
						{
							m_scaleType = ScaleOperatingType.None;
							m_maxComponentsForType = 0; 
							break;
						}
					}
					
					// The count is reset before components are read, so a source that yields none
					// leaves ComponentCount at zero.
					m_componentCount = 0;
					// Components are read only for a recognised type with at most two words.
					// "A,1,2" keeps the LoadCell type but gets no component, because only one slot
					// exists.
					if (m_scaleType != ScaleOperatingType.None && sourceWords.Length <= 2)
					{
						// i starts at 1 because word 0 is the designator; with the two-word limit
						// the loop runs at most once and fills slot 0.
						for (int i = 1; i < sourceWords.Length; i++)
						{
							int sourceValue = 0;
							try
							{
								if (m_scaleType == ScaleOperatingType.cyleDex)
								{
									// For an cyleDex source such as "4.1", only 4 is kept. The ".1"
									// is added back when the source string is rebuilt.
									string[] cyledexParts = sourceWords[i].Split(new char[] { '.' });		// take cyledexNum.1 as the source and strip off .1
									m_components[i - 1] = int.Parse(cyledexParts[0], CultureInfo.InvariantCulture);
								}
								else
								{
									// For the other types the word must be a plain integer. On a
									// legal serial port, "S,2.1" makes int.Parse throw, the
									// exception is swallowed and the count stays zero.
									sourceValue = int.Parse(sourceWords[i], CultureInfo.InvariantCulture);
									m_components[i - 1] = sourceValue;
								}
								// Counted only after a successful parse, so a bad word leaves its
								// slot out of ComponentCount.
								m_componentCount++;
							}
							catch (Exception)
							{}
						}
					}
				}
				else
				{
					ClearScaleData();
					return;
				}
			}
			else
			{
				ClearScaleData();
			}
		}


		/// <summary>
		/// LegalSerial, cyleDex and IndustrialSerial all share the "S" designator. They are told
		/// apart only by the port's EDP.INPUT setting.
		/// </summary>
		private string GetScaleOperatingTypeDesignator()
		{
			// Gives the first word of SC.SRC. GetScaleSourceCommandString returns "NONE" for a
			// None scale before it would use the empty designator.
			switch (m_scaleType)
			{
				case ScaleOperatingType.None:
				{
					return "";
				}
				case ScaleOperatingType.LoadCell:
				{
					return "A";
				}
				case ScaleOperatingType.LegalSerial:
				case ScaleOperatingType.cyleDex:
				case ScaleOperatingType.IndustrialSerial:
				{
					return "S";
				}
				default:
				{
					return String.Empty;
				}
			}
		}


		/// <summary>
		/// This rebuilds the SC.SRC text from the type and the components. LoadCell with component
		/// 3 gives "A,3". cyleDex with component 4 gives "S,4.1". With no components, the result is
		/// always "NONE", whatever the type.
		/// </summary>
		private string GetScaleSourceCommandString()
		{
			// Sized to the used count, so unused slots of m_components never reach the output.
			string[] scaleSourceCmdComponents = new string[m_componentCount];
			if (m_componentCount > 0)
			{
				// cyleDex components get ".1" appended, undoing the stripping done in
				// ParseScaleComponents.
				if (m_scaleType == ScaleOperatingType.cyleDex)
				{
					for (int i = 0; i < m_componentCount; i++)			// No support for cyleDex multinode, nodes are hardcoded to 1
					{
						scaleSourceCmdComponents[i] = m_components[i].ToString(CultureInfo.InvariantCulture);
						scaleSourceCmdComponents[i] += ".1";
					}
				}
				else
				{
					for (int i = 0; i < m_componentCount; i++)
					{
						scaleSourceCmdComponents[i] = m_components[i].ToString(CultureInfo.InvariantCulture);
					}
				}
				// The type is checked after the strings are built, so a None scale with a leftover
				// count still yields "NONE".
				if (m_scaleType == ScaleOperatingType.None)
				{
					return "NONE";
				}
				else
				{
					// The designator and components are comma-joined; with one component this
					// gives "S,2" or "A,3".
					return GetScaleOperatingTypeDesignator() + "," + string.Join(",", scaleSourceCmdComponents);
				}
			}
			else 
			{
				return "NONE";
			}
		}


		/// <summary>
		/// Lists every parameter whatever the scale type, one "label: value" line each ending in
		/// CRLF, and a blank line closes the block.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength is only the starting capacity; the builder grows if the text is
			// longer.
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
			// The heading line starts with the controller's section token, followed by "Scale" and
			// the command suffix.
			sb.Append(pc.SectionToken + "Scale " + this.CommandSuffix + "\r\n");
			// The type is printed by enum name, such as LoadCell, beside the raw SC.SRC text on
			// the next line.
			sb.Append("Scale Type: " + this.ScaleType.ToString() + "\r\n");
			sb.Append("Scale Source: " + this.Parameters[CMD_SC_SRC].ToString() + "\r\n");
			sb.Append("Graduations: " + this.Parameters[CMD_SC_GRADS].ToString() + "\r\n");
			sb.Append("Zero Track Band: " + this.Parameters[CMD_SC_ZTRKBND].ToString() + "\r\n");
			sb.Append("Zero Range: " + this.Parameters[CMD_SC_ZRANGE].ToString() + "\r\n");
			sb.Append("Motion Band: " + this.Parameters[CMD_SC_MOTBAND].ToString() + "\r\n");
			sb.Append("Standstill Time: " + this.Parameters[CMD_SC_SSTIME].ToString() + "\r\n");
			sb.Append("Overload: " + this.Parameters[CMD_SC_OVRLOAD].ToString() + "\r\n");
			sb.Append("Tare Function: " + this.Parameters[CMD_SC_TAREFN].ToString() + "\r\n");
			sb.Append("Powerup Mode: " + this.Parameters[CMD_SC_PWRUPMD].ToString() + "\r\n");
			sb.Append("Digital Filter Stage One: " + this.Parameters[CMD_SC_DIGFLTR1].ToString() + "\r\n");
			sb.Append("Digital Filter Stage Two: " + this.Parameters[CMD_SC_DIGFLTR2].ToString() + "\r\n");
			sb.Append("Digital Filter Stage Three: " + this.Parameters[CMD_SC_DIGFLTR3].ToString() + "\r\n");
			sb.Append("Digital Filter Sensitivity: " + this.Parameters[CMD_SC_DFSENS].ToString() + "\r\n");
			sb.Append("Digital Filter Threshold: " + this.Parameters[CMD_SC_DFTHRH].ToString() + "\r\n");
			sb.Append("RattleTrap Filtering: " + this.Parameters[CMD_SC_RATLTRAP].ToString() + "\r\n");
			sb.Append("Sample Rate: " + this.Parameters[CMD_SC_SMPRAT].ToString() + "\r\n");
			sb.Append("Primary Decimal Point: " + this.Parameters[CMD_SC_PRI_DECPNT].ToString() + "\r\n");
			sb.Append("Primary Display Divisions: " + this.Parameters[CMD_SC_PRI_DSPDIV].ToString() + "\r\n");
			sb.Append("Primary Units: " + this.Parameters[CMD_SC_PRI_UNITS].ToString() + "\r\n");
			sb.Append("Primary Custom Units: " + this.Parameters[CMD_SC_PRI_CUNITS].ToString() + "\r\n");
			sb.Append("Secondary Decimal Point: " + this.Parameters[CMD_SC_SEC_DECPNT].ToString() + "\r\n");
			sb.Append("Secondary Display Divisions: " + this.Parameters[CMD_SC_SEC_DSPDIV].ToString() + "\r\n");
			sb.Append("Secondary Units: " + this.Parameters[CMD_SC_SEC_UNITS].ToString() + "\r\n");
			sb.Append("Secondary Custom Units: " + this.Parameters[CMD_SC_SEC_CUNITS].ToString() + "\r\n");
			sb.Append("Secondary Multiplier: " + this.Parameters[CMD_SC_SEC_MULT].ToString() + "\r\n");
			sb.Append("Tertiary Decimal Point: " + this.Parameters[CMD_SC_TER_DECPNT].ToString() + "\r\n");
			sb.Append("Tertiary Display Divisions: " + this.Parameters[CMD_SC_TER_DSPDIV].ToString() + "\r\n");
			sb.Append("Tertiary Units: " + this.Parameters[CMD_SC_TER_UNITS].ToString() + "\r\n");
			sb.Append("Tertiary Custom Units: " + this.Parameters[CMD_SC_TER_CUNITS].ToString() + "\r\n");
			sb.Append("Tertiary Multiplier: " + this.Parameters[CMD_SC_TER_MULT].ToString() + "\r\n");
			sb.Append("Rate of Change Decimal Point: " + this.Parameters[CMD_SC_ROC_DECPNT].ToString() + "\r\n");
			sb.Append("Rate of Change Display Divisions: " + this.Parameters[CMD_SC_ROC_DSPDIV].ToString() + "\r\n");
			sb.Append("Rate of Change Multiplier: " + this.Parameters[CMD_SC_ROC_MULT].ToString() + "\r\n");
			sb.Append("Rate of Change Interval: " + this.Parameters[CMD_SC_ROC_INTERVL].ToString() + "\r\n");
			sb.Append("Rate of Change Units: " + this.Parameters[CMD_SC_ROC_UNITS].ToString() + "\r\n");
			sb.Append("Rate of Change Refresh: " + this.Parameters[CMD_SC_ROC_REFRESH].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval: " + this.Parameters[CMD_SC_SPLIT].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval Range One: " + this.Parameters[CMD_SC_RANGE1_MAX].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval Range Two: " + this.Parameters[CMD_SC_RANGE2_MAX].ToString() + "\r\n");
			sb.Append("Multi-Range/Multi-Interval Range Three: " + this.Parameters[CMD_SC_RANGE3_MAX].ToString() + "\r\n");
			sb.Append("Accumulator: " + this.Parameters[CMD_SC_ACCUM].ToString() + "\r\n");
			sb.Append("Zero Counts: " + this.Parameters[CMD_SC_LC_CD].ToString() + "\r\n");
			sb.Append("Weight Value: " + this.Parameters[CMD_SC_WVAL].ToString() + "\r\n");
			sb.Append("Span Counts: " + this.Parameters[CMD_SC_LC_CW].ToString() + "\r\n");
			sb.Append("Reference Zero: " + this.Parameters[CMD_SC_LC_CZ].ToString() + "\r\n");
			sb.Append("Linear Counts 1: " + this.Parameters[CMD_SC_WLIN_F1].ToString() + "\r\n");
			sb.Append("Linear Counts 2: " + this.Parameters[CMD_SC_WLIN_F2].ToString() + "\r\n");
			sb.Append("Linear Counts 3: " + this.Parameters[CMD_SC_WLIN_F3].ToString() + "\r\n");
			sb.Append("Linear Counts 4: " + this.Parameters[CMD_SC_WLIN_F4].ToString() + "\r\n");
			sb.Append("Linear Counts 5: " + this.Parameters[CMD_SC_WLIN_F5].ToString() + "\r\n");
			sb.Append("Linear Weight 1: " + this.Parameters[CMD_SC_WLIN_V1].ToString() + "\r\n");
			sb.Append("Linear Weight 2: " + this.Parameters[CMD_SC_WLIN_V2].ToString() + "\r\n");
			sb.Append("Linear Weight 3: " + this.Parameters[CMD_SC_WLIN_V3].ToString() + "\r\n");
			sb.Append("Linear Weight 4: " + this.Parameters[CMD_SC_WLIN_V4].ToString() + "\r\n");
			sb.Append("Linear Weight 5: " + this.Parameters[CMD_SC_WLIN_V5].ToString() + "\r\n");
			sb.Append("Peak Hold: " + this.Parameters[CMD_SC_PEAKHOLD].ToString() + "\r\n");
			sb.Append("Weighment Threshold: " + this.Parameters[CMD_SC_WMTTHRH].ToString() + "\r\n");
			sb.Append("Date of Max Weighment: " + this.Parameters[CMD_SC_MAX_DATE].ToString() + "\r\n");
			sb.Append("Captured Max Weighment: " + this.Parameters[CMD_SC_MAX_WEIGHT].ToString() + "\r\n");
			sb.Append("Number of Weighments: " + this.Parameters[CMD_SC_NUMWEIGH].ToString() + "\r\n");
			sb.Append("\r\n");
			return sb.ToString();
		}


		/// <summary>
		/// Setting a different type resets the component limit, empties the components and rewrites
		/// SC.SRC. Setting the same type does nothing and keeps the components.
		/// </summary>
		public ScaleOperatingType ScaleType
		{
			get
			{
				return m_scaleType;
			}
			set
			{
				if (m_scaleType != value)
				{
					m_scaleType = value;
					// The limit is 1 for each real type and 0 for None.
					switch (m_scaleType)
					{
						case ScaleOperatingType.None:
						{
							m_maxComponentsForType = 0;
							break;
						}
						case ScaleOperatingType.LoadCell:
						case ScaleOperatingType.LegalSerial:
						case ScaleOperatingType.cyleDex:
						case ScaleOperatingType.IndustrialSerial:
						{
							m_maxComponentsForType = 1;
							break;
						}
						default:
						{
							m_maxComponentsForType = 0;
							break;
						}
					}
					// After this clear, SC.SRC is rewritten as "NONE". A LoadCell scale showing
					// "A,3" and switched to cyleDex reads "NONE" until AddScaleComponent is
					// called.
					m_componentCount = 0;
					Array.Clear(m_components, 0, m_components.Length);
					((SerialCommandBase)Parameters[CMD_SC_SRC]).Value = GetScaleSourceCommandString();
				}
			}
		}
		
		/// <summary>
		/// Appends one component index and rewrites SC.SRC: on a LoadCell scale,
		/// AddScaleComponent(3) gives "A,3". On a None scale the limit is 0 and the call always
		/// throws. On any other type a second add throws, since the limit is 1.
		/// </summary>
		public void AddScaleComponent(int componentIndex)
		{
			if (m_componentCount < m_maxComponentsForType)
			{
				// With a limit of at most 1, only this branch can be reached; the duplicate scan
				// below matters only once more than one slot exists.
				if (m_componentCount == 0)
				{
					m_components[m_componentCount++] = componentIndex;
				}
				else		// can't add same component twice
				{
					for (int i = 0; i < m_components.Length; i++)
					{
						if (m_components[i] == componentIndex)
						{
							throw new ArgumentException("The component index is already used within this scale.");
						}
					}
					m_components[m_componentCount++] = componentIndex;	// add it at the end
				}
				((SerialCommandBase)Parameters[CMD_SC_SRC]).Value = GetScaleSourceCommandString();
				return;
			}
			else
			{
				// Thrown before any state changes, so SC.SRC keeps its old value.
				throw new ArgumentException("The maximum number of components for this scale type has been exceeded.");
			}
		}


		/// <summary>
		/// Removes a matching index by shifting the later slots left one place. For [3], removing 3
		/// leaves [0], a count of 0 and SC.SRC "NONE".
		/// </summary>
		public void RemoveScaleComponent(int componentIndex)
		{
			// SC.SRC is rebuilt after this block even when nothing matched or the scale was empty.
			if (m_componentCount > 0)
			{
				for (int x = 0; x < m_components.Length; x++)
				{
					if (m_components[x] == componentIndex)
					{
						// A fresh array is built from the parts before and after x and copied
						// back, so m_components keeps its length of MAX_SCALE_COMPONENTS.
						int[] newComponents = new int[m_components.Length];
						
						Array.Copy(m_components,0,newComponents,0,x);
						// Moves the m_components.Length - 1 - x items after x down by one; the
						// last slot of newComponents stays zero.
						Array.Copy(m_components,x + 1,newComponents,x,m_components.Length - 1 - x);
						Array.Clear(m_components,0,m_components.Length);
						Array.Copy(newComponents,0,m_components,0,m_components.Length);
						
						m_componentCount--;
					}
				}
			}

			((SerialCommandBase)Parameters[CMD_SC_SRC]).Value = GetScaleSourceCommandString();
		}


		/// <summary>
		/// Returns a copy of every slot, not just the used ones, so callers should read only the
		/// first ComponentCount entries; changing the copy does not touch the scale.
		/// </summary>
		public int[] GetScaleComponents()
		{
			int[] components = new int[m_components.Length];
			Array.Copy(m_components,0,components,0,m_components.Length);

			return components;
		}


		/// <summary>
		/// Scans all slots, but only when at least one component is in use, so an empty scale
		/// reports no index as used, not even 0.
		/// </summary>
		public bool IsComponentUsed(int componentIndex)
		{
			if (m_componentCount > 0)
			{
				for (int x = 0; x < m_components.Length; x++)
				{
					if (m_components[x] == componentIndex)
					{
						return true;
					}
				}
			}
			return false;
		}


		/// <summary>
		/// Tells how many leading entries of GetScaleComponents hold real indices.
		/// </summary>
		public int ComponentCount
		{
			get
			{
				return m_componentCount;
			}
		}


		/// <summary>
		/// Only load cell and cyleDex scales take calibration values. Every other type, including
		/// None, returns false.
		/// </summary>
		public bool ScaleSupportsCalibration
		{
			get
			{
				switch (m_scaleType)
				{
					case ScaleOperatingType.LoadCell:
					case ScaleOperatingType.cyleDex:
					{
						return true;
					}
					case ScaleOperatingType.None:
					case ScaleOperatingType.LegalSerial:
					case ScaleOperatingType.IndustrialSerial:
					default:
					{
						return false;
					}
				}
			}
		}


		/// <summary>
		/// Sends the fourteen calibration commands: weight value, zero counts, span counts,
		/// reference zero and five linear count and weight pairs. It does not check
		/// ScaleSupportsCalibration itself.
		/// </summary>
		public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// A Hashtable does not keep insertion order, so these commands go out in an order set
			// by the key hashes, not the order written here.
			IDictionaryEnumerator calibrationParameters = new Hashtable() {	 {CMD_SC_WVAL, Parameters[CMD_SC_WVAL]}, 
																			 {CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD]},
																			 {CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW]},
																			 {CMD_SC_LC_CZ, Parameters[CMD_SC_LC_CZ]},
																			 {CMD_SC_WLIN_F1, Parameters[CMD_SC_WLIN_F1]},
																			 {CMD_SC_WLIN_F2, Parameters[CMD_SC_WLIN_F2]},
																			 {CMD_SC_WLIN_F3, Parameters[CMD_SC_WLIN_F3]},
																			 {CMD_SC_WLIN_F4, Parameters[CMD_SC_WLIN_F4]},
																			 {CMD_SC_WLIN_F5, Parameters[CMD_SC_WLIN_F5]},
																			 {CMD_SC_WLIN_V1, Parameters[CMD_SC_WLIN_V1]},
																			 {CMD_SC_WLIN_V2, Parameters[CMD_SC_WLIN_V2]},
																			 {CMD_SC_WLIN_V3, Parameters[CMD_SC_WLIN_V3]},
																			 {CMD_SC_WLIN_V4, Parameters[CMD_SC_WLIN_V4]},
																			 {CMD_SC_WLIN_V5, Parameters[CMD_SC_WLIN_V5]}}.GetEnumerator();
			
			// Stops at the first failed send and returns false; commands not yet reached are not
			// sent.
			while (calibrationParameters.MoveNext())
			{
				// Each entry's value is the command object taken from Parameters when the table
				// was built.
				if (((SerialCommandBase)((DictionaryEntry)calibrationParameters.Current).Value).SendToIndicator(IndicatorComm, callbackFunc) == false)
				{
					return false;
				}
			}
			return true;
		}
	}
}
