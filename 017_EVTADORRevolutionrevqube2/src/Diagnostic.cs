/*
 * Holds the diagnostic settings of one scale: drift, noise, unbalance, zero reference, overload
 * and underload. Each setting is a two-slot array with a factory default, which
 * LoadFactoryDefaults parses from the XML, and a working value, which ReloadDefaults resets from
 * that default. The working values are filled from a config dictionary by Load or from the
 * indicator by GetFromIndicator. They are changed through range-checked properties and written out
 * as "SCn.mnemonic=value" lines by GetConfigData. The enable settings are stored in
 * machine-readable form and converted to and from human-readable text through static TextLists
 * that are shared by every scale. Load and LoadFactoryDefaults leave the object not dirty, while
 * the setters, ReloadDefaults and GetFromIndicator mark it dirty.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	public class Diagnostic : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// Passed to the base constructor; DiagnosticCollection passes the same XPath string.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Diagnostics']";

		/// <summary>
		/// This is the scale # -1 (ie, scale #1 = 0)
		/// </summary>
		private int m_diagnosticScaleNumber;

		/// <summary>
		/// Collections of valid values list
		/// </summary>
		private static TextList	m_driftEnableList, m_emulateList, m_noiseEnableList, 
			                    m_unbalEnableList, m_zrefEnableList;
		/// <summary>
		/// Static, so it is shared by every Diagnostic instance. It becomes true only after all
		/// five lists have been built, so a failed LoadLists leaves it false and the next
		/// constructor tries again.
		/// </summary>
		private static bool m_haveLoadedLists = false;

		#region Ranges

		/// <summary>
		/// The setters check these bounds inclusively, so a value equal to a limit is accepted: for
		/// example, DriftTime = 300 is stored, while 301 throws.
		/// </summary>
		private const double MIN_DRIFT_RANGE = 0.00;		// 0.0-100.0%
		private const double MAX_DRIFT_RANGE = 100.00;
		private const double MIN_DRIFT_THRESHOLD = 00.00;	// 0.0-100.0%
		private const double MAX_DRIFT_THRESHOLD = 100.00;
		private const int    MIN_DRIFT_TIME = 1;			// 1-300 (Sec.)
		private const int    MAX_DRIFT_TIME = 300;
		private const double MIN_OVERLOAD = -100.00;		// -100.0-100.0%
		private const double MAX_OVERLOAD = +100.00;
		private const double MIN_UNBAL_RANGE = -100.00;		// -100.0-100.0%
		private const double MAX_UNBAL_RANGE = +100.00;
		private const double MIN_UNBAL_THRESHOLD = 00.00;	// 0.0-50.0%
		private const double MAX_UNBAL_THRESHOLD = 50.00;
		private const double MIN_UNDERLOAD = -100.00;		// -100.0-100.0%
		private const double MAX_UNDERLOAD = 100.00;
		private const double MIN_ZREF_RANGE = 00.00;		// 0.0-100.0%
		private const double MAX_ZREF_RANGE = 100.00;
		private	const int    MIN_ZREF_TIME = 1;				// 1-60 (sec.)
		private const int    MAX_ZREF_TIME = 60;
		private const double MIN_ZREF_THRESHOLD = -100.00;	// -100.00-100.00 grams
		private const double MAX_ZREF_THRESHOLD = 100.00;


		#endregion

		#region Mnemonics
		//Scale mnemonics
		private const string DRIFTENABLE 	= "DIA.DRIFT";
		/// <summary>
		/// Each mnemonic is used as a key suffix after the per-scale header from
		/// BuildCommandHeader, both when loading and when writing config data.
		/// </summary>
		private const string DRIFTRANGE 	= "DIA.DRIFT.RANGE";
		private const string DRIFTTHRESH 	= "DIA.DRIFT.THRESH";
		private const string DRIFTTIME 		= "DIA.DRIFT.TIME";
		/// <summary>
		/// EMULATE is only used to build m_emulateList; no parameter array in this class holds an
		/// emulate value.
		/// </summary>
		private const string EMULATE		= "DIA.EMULATE";
		private const string NOISEENABLE 	= "DIA.NOISE";
		private const string OVERLOAD 		= "DIA.OVERLOAD";
		private const string UNBALENABLE 	= "DIA.UNBAL";
		private const string UNBALRANGE 	= "DIA.UNBAL.RANGE";
		private const string UNBALTHRESH 	= "DIA.UNBAL.THRESH";
		private const string UNDERLOAD 		= "DIA.UNDERLOAD";
		private const string ZREFENABLE 	= "DIA.ZREF";
		private const string ZREFRANGE 		= "DIA.ZREF.RANGE";
		private const string ZREFTIME 		= "DIA.ZREF.TIME";
		private const string ZREFTHRESH 	= "DIA.ZREF.THRESH";

		#endregion

		#region Data items

		//Scale parameters
		private string[] m_driftEnable = new string[2];
		/// <summary>
		/// Every parameter array here, including m_driftEnable, has two slots. DEFINDEX holds the
		/// factory default parsed from the XML, and USRINDEX holds the working value used by the
		/// accessors, the config output and the indicator read.
		/// </summary>
		private double[] m_driftRange = new double[2];
		private double[] m_driftThreshold = new double[2];
		private int[]	 m_driftTime = new int[2];
		private string[] m_noiseEnable = new string[2];
		private double[] m_overload = new double[2];
		private string[] m_unbalEnable = new string[2];
		private double[] m_unbalRange = new double[2];
		private double[] m_unbalThreshold = new double[2];
		private double[] m_underload = new double[2];
		private string[] m_zrefEnable = new string[2];
		private double[] m_zrefRange = new double[2];
		private int[]    m_zrefTime = new int[2];
		private double[] m_zrefThreshold = new double[2];

		#endregion

		#region Constructor(s)

		/// <summary>
		/// DiagnosticNumber is zero-based and is stored as is; the header and the printout add 1 to
		/// it. The static value lists are loaded here on the first construction only.
		/// </summary>
		public Diagnostic(int DiagnosticNumber, XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			m_diagnosticScaleNumber = DiagnosticNumber;
			
			/* Set up the literal values for the parameters */
			if (m_haveLoadedLists == false)
			{
				LoadLists();
			}
		}

		#endregion


		/// <summary>
		/// A Diagnostic has no nested children, so this override does nothing.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// Routine to return a string of data to configure this object.
		/// </summary>
		/// <param name="savingToFile"></param>
		/// <returns></returns>
		protected internal override string GetConfigData(bool savingToFile)
		{
			StringBuilder sbData = new StringBuilder(MaxDataLength);

			// Each line has the form header + mnemonic + "=" + working value + CRLF. For example,
			// scale 0 with a drift enable value v gives "SC1.DIA.DRIFT=v\r\n".
			sbData.Append(BuildCommandHeader() + DRIFTENABLE + "=" + m_driftEnable[USRINDEX] + "\r\n");
			// Decimal values are written with InvariantCulture, matching the parse used for the
			// defaults.
			sbData.Append(BuildCommandHeader() + DRIFTRANGE + "=" + m_driftRange[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(BuildCommandHeader() + DRIFTTHRESH + "=" + m_driftThreshold[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(BuildCommandHeader() + DRIFTTIME + "=" + m_driftTime[USRINDEX].ToString() + "\r\n");
			sbData.Append(BuildCommandHeader() + NOISEENABLE + "=" + m_noiseEnable[USRINDEX] + "\r\n");
			sbData.Append(BuildCommandHeader() + OVERLOAD + "=" + m_overload[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(BuildCommandHeader() + UNBALENABLE + "=" + m_unbalEnable[USRINDEX] + "\r\n");
			sbData.Append(BuildCommandHeader() + UNBALRANGE + "=" + m_unbalRange[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(BuildCommandHeader() + UNBALTHRESH + "=" + m_unbalThreshold[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(BuildCommandHeader() + UNDERLOAD + "=" + m_underload[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(BuildCommandHeader() + ZREFENABLE + "=" + m_zrefEnable[USRINDEX] + "\r\n");
			sbData.Append(BuildCommandHeader() + ZREFRANGE + "=" + m_zrefRange[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(BuildCommandHeader() + ZREFTIME + "=" + m_zrefTime[USRINDEX].ToString() + "\r\n");
			sbData.Append(BuildCommandHeader() + ZREFTHRESH + "=" + m_zrefThreshold[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");

			return sbData.ToString();
		}

		/// <summary>
		/// The base class calls this when it needs to load the factory defaults from the config file.
		/// We need to extract and save the factory defaults, and set us to the factory defaults.
		/// </summary>
		/// <param name="xmlDoc">The XML document containing our reading parameters.</param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// The fields are parsed one after another. If a parse throws, the fields before it
			// already hold their new defaults, the later fields keep their old ones, and the user
			// slots are not reset because ReloadDefaults is never reached.
			try
			{
				m_driftEnable[DEFINDEX] 	= 	GetDefaultValue(DRIFTENABLE);
				m_driftRange[DEFINDEX] 		= 	Double.Parse(GetDefaultValue(DRIFTRANGE), System.Globalization.CultureInfo.InvariantCulture);
				m_driftThreshold[DEFINDEX] 	= 	Double.Parse(GetDefaultValue(DRIFTTHRESH), System.Globalization.CultureInfo.InvariantCulture);
				m_driftTime[DEFINDEX]		= 	int.Parse(GetDefaultValue(DRIFTTIME), System.Globalization.CultureInfo.InvariantCulture);
				m_noiseEnable[DEFINDEX] 	= 	GetDefaultValue(NOISEENABLE);
				m_overload[DEFINDEX]		= 	Double.Parse(GetDefaultValue(OVERLOAD), System.Globalization.CultureInfo.InvariantCulture);
				m_unbalEnable[DEFINDEX]		= 	GetDefaultValue(UNBALENABLE);
				m_unbalRange[DEFINDEX] 		= 	Double.Parse(GetDefaultValue(UNBALRANGE), System.Globalization.CultureInfo.InvariantCulture);
				m_unbalThreshold[DEFINDEX] 	= 	Double.Parse(GetDefaultValue(UNBALTHRESH), System.Globalization.CultureInfo.InvariantCulture);
				m_underload[DEFINDEX]		= 	Double.Parse(GetDefaultValue(UNDERLOAD), System.Globalization.CultureInfo.InvariantCulture);
				m_zrefEnable[DEFINDEX]		= 	GetDefaultValue(ZREFENABLE);
				m_zrefRange[DEFINDEX]		= 	Double.Parse(GetDefaultValue(ZREFRANGE), System.Globalization.CultureInfo.InvariantCulture);
				m_zrefTime[DEFINDEX] 		= 	int.Parse(GetDefaultValue(ZREFTIME), System.Globalization.CultureInfo.InvariantCulture);
				m_zrefThreshold[DEFINDEX] 	= 	Double.Parse(GetDefaultValue(ZREFTHRESH), System.Globalization.CultureInfo.InvariantCulture);

                // ReloadDefaults calls MarkAsDirty, so MarkAsNotDirty must come after it or a
                // freshly defaulted object would report unsaved changes.
                ReloadDefaults();
                MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				// Parse and lookup failures are only traced, not rethrown, so construction
				// continues with partly loaded defaults.
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Load in the human readable lists for all the valid values
		/// </summary>
		private void LoadLists()
		{
			try
			{
				// Each TextList pairs the human-readable and machine-readable value lists that are
				// fetched for the same mnemonic.
				m_driftEnableList = new TextList(GetHRValue(DRIFTENABLE), 
					GetMRValue(DRIFTENABLE));
				m_emulateList = new TextList(GetHRValue(EMULATE),
					GetMRValue(EMULATE));
				m_noiseEnableList = new TextList(GetHRValue(NOISEENABLE),
					GetMRValue(NOISEENABLE));
				m_unbalEnableList = new TextList(GetHRValue(UNBALENABLE),
					GetMRValue(UNBALENABLE));
				m_zrefEnableList = new TextList(GetHRValue(ZREFENABLE),
					GetMRValue(ZREFENABLE));
				m_haveLoadedLists = true;
			}
			catch (Exception ex)
			{
                Trace.WriteLine(ex.ToString());
			}
		}

		private string BuildCommandHeader()
		{
			// The stored scale number is zero-based, so scale number 2 gives the header "SC3.".
			return "SC" + (m_diagnosticScaleNumber+1).ToString() + ".";
		}

		/// <summary>
		/// Copies every default slot into its user slot, and then marks the object dirty so that
		/// the reset counts as an unsaved change.
		/// </summary>
		public void ReloadDefaults()
		{
			m_driftEnable[USRINDEX] 		= 	m_driftEnable[DEFINDEX];
			m_driftRange[USRINDEX] 			= 	m_driftRange[DEFINDEX];
			m_driftThreshold[USRINDEX]	 	= 	m_driftThreshold[DEFINDEX];
			m_driftTime[USRINDEX]			= 	m_driftTime[DEFINDEX];
			m_noiseEnable[USRINDEX] 		= 	m_noiseEnable[DEFINDEX];
			m_overload[USRINDEX]			= 	m_overload[DEFINDEX];
			m_unbalEnable[USRINDEX]			= 	m_unbalEnable[DEFINDEX];
			m_unbalRange[USRINDEX] 			= 	m_unbalRange[DEFINDEX];
			m_unbalThreshold[USRINDEX] 		= 	m_unbalThreshold[DEFINDEX];
			m_underload[USRINDEX]			= 	m_underload[DEFINDEX];
			m_zrefEnable[USRINDEX]			= 	m_zrefEnable[DEFINDEX];
			m_zrefRange[USRINDEX]			= 	m_zrefRange[DEFINDEX];
   			m_zrefTime[USRINDEX] 			= 	m_zrefTime[DEFINDEX];
			m_zrefThreshold[USRINDEX] 		= 	m_zrefThreshold[DEFINDEX];

			MarkAsDirty();
		}

		/// <summary>
		/// Reads the values through the public properties, so the enable settings print in
		/// human-readable form. The numbers use the parameterless ToString, which follows the
		/// current culture, unlike the invariant-culture config output.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sbData = new StringBuilder(MaxDataLength);

			sbData.Append("\r\n");
			sbData.Append(pc.ElementToken);
			sbData.Append("Scale #" + (m_diagnosticScaleNumber+1).ToString());
			sbData.Append("\r\n");
			sbData.Append("Drift: " + DriftEnable + "\r\n");
			sbData.Append("Drift Range: " + DriftRange.ToString() + "\r\n");
			sbData.Append("Drift Threshold: " + DriftThreshold.ToString() + "\r\n");
			sbData.Append("Drift Time: " + DriftTime.ToString() + "\r\n");
			sbData.Append("Noise: " + NoiseEnable + "\r\n");
			sbData.Append("Unbal: " + UnbalEnable + "\r\n");
			sbData.Append("Unbal Range: " + UnbalRange.ToString() + "\r\n");
			sbData.Append("Unbal Threshold: " + UnbalThreshold.ToString() + "\r\n");
			sbData.Append("ZREF: " + ZrefEnable + "\r\n");
			sbData.Append("ZREF Range: " + ZrefRange.ToString() + "\r\n");
			sbData.Append("ZREF Time: " + ZrefTime.ToString() + "\r\n");
			sbData.Append("ZREF Threshold: " + ZrefThreshold.ToString() + "\r\n");
			sbData.Append("Overload: " + Overload.ToString() + "\r\n");
			sbData.Append("Underload: " + Underload.ToString() + "\r\n");

			return sbData.ToString();
		}

		/// <summary>
		/// Load the child with configuration data arriving from a config file.
		/// </summary>
		/// <param name="dicConfig">Dictionary containing config data.</param>
		/// <returns>True if all items were loaded, false if not.</returns>
		public override bool Load(ListDictionary dicConfig)
		{
			// The keys are built with the same header + mnemonic form that GetConfigData writes.
			// The method returns false only when dicConfig is null; the results of the individual
			// LoadParmValueArray calls are not checked.
			bool success = false;
			if (dicConfig != null)
			{
				// The enable parameters also pass their static value list, while the numeric
				// parameters further down do not.
				LoadParmValueArray(dicConfig, m_driftEnableList, 
					BuildCommandHeader() + DRIFTENABLE, m_driftEnable);
				LoadParmValueArray(dicConfig, m_noiseEnableList, 
					BuildCommandHeader() + NOISEENABLE, m_noiseEnable);
				LoadParmValueArray(dicConfig, m_unbalEnableList, 
					BuildCommandHeader() + UNBALENABLE, m_unbalEnable);
				LoadParmValueArray(dicConfig, m_zrefEnableList, 
					BuildCommandHeader() + ZREFENABLE, m_zrefEnable);
				LoadParmValueArray(dicConfig, 
					BuildCommandHeader() + DRIFTRANGE, m_driftRange);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + DRIFTTHRESH, m_driftThreshold);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + DRIFTTIME, m_driftTime);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + OVERLOAD, m_overload);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + UNBALRANGE, m_unbalRange);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + UNBALTHRESH, m_unbalThreshold);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + UNDERLOAD, m_underload);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + ZREFRANGE, m_zrefRange);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + ZREFTIME, m_zrefTime);
				LoadParmValueArray(dicConfig,
					BuildCommandHeader() + ZREFTHRESH, m_zrefThreshold);

				// The loaded values now match the config source, so the object is marked clean.
				MarkAsNotDirty();

				success = true;
			}
			return success;
		}

		/// <summary>
		/// Instructs the computer to gather it's configuration data from the
		/// indicator itself.  The indicator is given to us in a form that
		/// allows us to ask it for each piece of data that we need.
		/// </summary>
		/// <param name="IndicatorComm">An IIndicatorComm object.</param>
		/// <returns>True if all the required information is obtained, 
		/// false if not.</returns>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// success is never changed, so this method always returns true.
			bool success = true;

			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + DRIFTENABLE, m_driftEnable);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + DRIFTRANGE, m_driftRange);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + DRIFTTHRESH, m_driftThreshold);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + DRIFTTIME, m_driftTime);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + NOISEENABLE, m_noiseEnable);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + OVERLOAD, m_overload);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + UNBALENABLE, m_unbalEnable);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + UNBALRANGE, m_unbalRange);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + UNBALTHRESH, m_unbalThreshold);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + UNDERLOAD, m_underload);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ZREFENABLE, m_zrefEnable);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ZREFRANGE, m_zrefRange);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ZREFTIME, m_zrefTime);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ZREFTHRESH, m_zrefThreshold);

			// Unlike Load, a read from the indicator leaves the object dirty.
			MarkAsDirty();
			return success;
		}


		#region Accessor methods
		/// <summary>
		/// The zero-based scale index that was passed to the constructor.
		/// </summary>
		public int DiagnosticScaleNumber
		{
			get { return m_diagnosticScaleNumber; }
		}

		/// <summary>
		/// The list properties return the static lists, so every scale returns the same instances.
		/// </summary>
		public TextList DriftList
		{
			get { return m_driftEnableList; }
		}

		public TextList EmulateList
		{
			get { return m_emulateList; }
		}

		public TextList UnbalEnableList
		{
			get { return m_unbalEnableList; }
		}

		public TextList NoiseEnableList
		{
			get { return m_noiseEnableList; }
		}

		public TextList ZrefEnableList
		{
			get { return m_zrefEnableList; }
		}

		public string DriftEnable
		{
			get 
			{	
				// Converts the stored machine-readable value to its human-readable text through
				// the shared list.
				return (m_driftEnableList.GetHumanReadable(m_driftEnable[USRINDEX]));
			}
			set 
			{
                // The setter takes human-readable text and maps it to machine-readable form. An
                // empty mapping result throws, and in that case neither the stored value nor the
                // dirty state changes.
                String Value = m_driftEnableList.GetMachineReadable(value);
                if (Value.Length > 0)
                { 
                    m_driftEnable[USRINDEX] = Value;
                    MarkAsDirty();
                }
                else
                {
                    throw (new ArgumentOutOfRangeException("Value out of range"));
                }
            }
		}

		public double DriftRange
		{
			get { return m_driftRange[USRINDEX]; }
			set 
			{
				// The check comes before the assignment, so a rejected value leaves both the
				// stored value and the dirty flag untouched.
				if ((value < MIN_DRIFT_RANGE) || (value > MAX_DRIFT_RANGE))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_driftRange[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public double DriftThreshold
		{
			get { return m_driftThreshold[USRINDEX]; }
			set 
			{
				if ((value < MIN_DRIFT_THRESHOLD) || (value > MAX_DRIFT_THRESHOLD))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_driftThreshold[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int DriftTime
		{
			get { return m_driftTime[USRINDEX]; }
			set 
			{
				// Whole seconds in the range 1 to 300; 0 throws.
				if ((value < MIN_DRIFT_TIME) || (value > MAX_DRIFT_TIME))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_driftTime[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string NoiseEnable
		{
			get 
			{	
				return (m_noiseEnableList.GetHumanReadable(m_noiseEnable[USRINDEX]));
			}
			set 
			{
                // Uses the same mapping and the same rejection of an empty result as DriftEnable,
                // but with the noise list.
                String Value = m_noiseEnableList.GetMachineReadable(value);
                if (Value.Length > 0)
                { 
                    m_noiseEnable[USRINDEX] = Value;
                    MarkAsDirty();
                }
                else
                {
                    throw (new ArgumentOutOfRangeException("Value out of range"));
                }
            }
		}

		public double Overload
		{
			get { return m_overload[USRINDEX]; }
			set 
			{
				// Negative values are allowed here: -100.0 is accepted, and -100.01 throws.
				if ((value < MIN_OVERLOAD) || (value > MAX_OVERLOAD))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_overload[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string UnbalEnable
		{
			get 
			{	
				return (m_unbalEnableList.GetHumanReadable(m_unbalEnable[USRINDEX]));
			}
			set 
			{
                // Uses the same mapping and rejection as DriftEnable, with the unbalance list.
                String Value = m_unbalEnableList.GetMachineReadable(value);
                if (Value.Length > 0)
                { 
                    m_unbalEnable[USRINDEX] = Value;
                    MarkAsDirty();
                }
                else
                {
                    throw (new ArgumentOutOfRangeException("Value out of range"));
                }
            }
		}

		public double UnbalRange
		{
			get { return m_unbalRange[USRINDEX]; }
			set 
			{
				if ((value < MIN_UNBAL_RANGE) || (value > MAX_UNBAL_RANGE))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_unbalRange[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public double UnbalThreshold
		{
			get { return m_unbalThreshold[USRINDEX]; }
			set 
			{
				// The upper bound is 50, not 100: 50.0 is accepted, and 50.01 throws.
				if ((value < MIN_UNBAL_THRESHOLD) || (value > MAX_UNBAL_THRESHOLD))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_unbalThreshold[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public double Underload
		{
			get { return m_underload[USRINDEX]; }
			set 
			{
				if ((value < MIN_UNDERLOAD) || (value > MAX_UNDERLOAD))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_underload[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string ZrefEnable
		{
			get 
			{	
				return (m_zrefEnableList.GetHumanReadable(m_zrefEnable[USRINDEX]));
			}
			set 
			{
                // Uses the same mapping and rejection as DriftEnable, with the zero-reference
                // list.
                String Value = m_zrefEnableList.GetMachineReadable(value);
                if (Value.Length > 0)
                { 
                    m_zrefEnable[USRINDEX] = Value;
                    MarkAsDirty();
                }
                else
                {
                    throw (new ArgumentOutOfRangeException("Value out of range"));
                }
            }
		}

		public double ZrefRange
		{
			get { return m_zrefRange[USRINDEX]; }
			set 
			{
				if ((value < MIN_ZREF_RANGE) || (value > MAX_ZREF_RANGE))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_zrefRange[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int ZrefTime
		{
			get { return m_zrefTime[USRINDEX]; }
			set 
			{
				// Whole seconds in the range 1 to 60; 61 throws.
				if ((value < MIN_ZREF_TIME) || (value > MAX_ZREF_TIME))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_zrefTime[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public double ZrefThreshold
		{
			get { return m_zrefThreshold[USRINDEX]; }
			set 
			{
				// Accepts values from -100.0 to 100.0 inclusive, so negative thresholds are valid.
				if ((value < MIN_ZREF_THRESHOLD) || (value > MAX_ZREF_THRESHOLD))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_zrefThreshold[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		//End of accessor methods
		#endregion
	}
}
