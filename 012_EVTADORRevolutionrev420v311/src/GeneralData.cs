/*
 * Holds the general program settings of an indicator (date and time formats and separators,
 * power-up mode, consecutive numbers, unit ID, regulatory mode, count mode and sample size), each
 * in a two-slot array with a factory-default slot and a user slot. Lookup lists built from the XML
 * dataset convert between human-readable text and the machine codes kept in the slots, and most
 * setters reject text that a list can't map. Values arrive from factory defaults, a saved
 * dictionary or the indicator itself. They leave as "LABEL=value" lines or as a printout, and each
 * path sets the dirty flag in its own way. One instance is shared through Create until Dispose
 * clears it.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;

namespace EVTADOR.Revolution.rev420.v311 {

    public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable {
        /// <summary>
        /// Static, so the lookup lists are shared by all instances and are rebuilt each time a new
        /// instance is constructed; the property getters and setters, Load and VerifyParameters all
        /// read them.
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
        /// Each array holds the factory default at DEFINDEX and the current user value at USRINDEX;
        /// the properties, GetConfigData and GetPrintData work only on the user slot.
        /// </summary>
        private string[]	m_DateFormat	= new string[2];
        private string[]	m_DateSeparator	= new string[2];
        private string[]	m_TimeFormat	= new string[2];
        private string[]	m_TimeSeparator	= new string[2];
        private string[]	m_PowerupMode	= new string[2];
        private int[]		m_ConsecutiveNbr= new int[2];
        private int[]		m_ConsNbrStartup= new int[2];
        private string[]	m_UnitID		= new string[2];
        private string[]	m_Regulatory	= new string[2];
        private string[]	m_CountMode		= new string[2];
        private string[]	m_SampleSize	= new string[2];
        
        /// <summary>
        /// Lives until Dispose sets it back to null, after which the next call to Create builds a
        /// fresh instance.
        /// </summary>
        private static GeneralData m_singletonInstance=null;
        /// <summary>
        /// Selects the XML node that the base class reads this object's defaults and list texts
        /// from.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		/// <summary>
		/// Inclusive upper bound for both consecutive-number properties.
		/// </summary>
		private const int MAX_CONSNBR_VALUE = 9999999;

        #region "Parameter Labels"
        /// <summary>
        /// Each label is the key used for defaults, list texts, dictionary entries, indicator reads
        /// and the lines written by GetConfigData.
        /// </summary>
        private const string DATEFMT = "DATEFMT";
        private const string DATESEP = "DATESEP";
        private const string TIMEFMT = "TIMEFMT";
        private const string TIMESEP = "TIMESEP";
        private const string PWRUPMD = "PWRUPMD";
        private const string CONSNUM = "CONSNUM";
        private const string CONSTUP = "CONSTUP";
        private const string UID     = "UID";
        private const string REGULAT = "REGULAT";
        private const string CNTMOD = "CNTMOD";
        private const string SAMPSIZ = "SAMPSIZ";
        #endregion


        /// <summary>
        /// Private so that instances come only from Create; the lookup lists are loaded after the
        /// base constructor has received the document and XPath.
        /// </summary>
        private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc,XPATH,indicator) {
            LoadLists();
        }
        /// <summary>
        /// Returns the existing instance when one is alive, so the document and indicator passed on
        /// later calls are ignored until Dispose has run.
        /// </summary>
        public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator) {
            if(m_singletonInstance==null) {
                m_singletonInstance = new GeneralData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /// <summary>
        /// Only drops the shared reference; nothing else is released.
        /// </summary>
        public void Dispose() {
            m_singletonInstance=null;
        }
        protected internal override string ObjectName() {
            return "General Data";
        }
        protected override void CreateMyChildren(XmlDocument xmlDoc) {
            // Has no children objects
        }

        /// <summary>
        /// Reads every default as text into the default slot, converting the two consecutive
        /// numbers with the invariant culture so digits parse the same way on any locale.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc) { 
            try { 
                m_DateFormat[DEFINDEX]		= this.GetDefaultValue(DATEFMT);
                m_DateSeparator[DEFINDEX]	= this.GetDefaultValue(DATESEP);
                m_TimeFormat[DEFINDEX]		= this.GetDefaultValue(TIMEFMT);
                m_TimeSeparator[DEFINDEX]	= this.GetDefaultValue(TIMESEP);
                m_PowerupMode[DEFINDEX]		= this.GetDefaultValue(PWRUPMD);
                // A default text that isn't a valid integer makes Convert throw here, which skips
                // every later assignment and jumps straight to the catch below.
                m_ConsecutiveNbr[DEFINDEX]	= Convert.ToInt32(this.GetDefaultValue(CONSNUM),CultureInfo.InvariantCulture);
                m_ConsNbrStartup[DEFINDEX]	= Convert.ToInt32(this.GetDefaultValue(CONSTUP),CultureInfo.InvariantCulture);
                m_UnitID[DEFINDEX]		    = this.GetDefaultValue(UID);
                m_Regulatory[DEFINDEX]		= this.GetDefaultValue(REGULAT);
                m_CountMode[DEFINDEX]		= this.GetDefaultValue(CNTMOD);
                m_SampleSize[DEFINDEX]		= this.GetDefaultValue(SAMPSIZ);
                
                ((IReloadDefaults)this).ReloadDefaults();
                // ReloadDefaults above marks the object dirty, so the flag is cleared afterwards
                // and factory values just loaded count as unchanged.
                MarkAsNotDirty();
            }
            catch(Exception e) {
                // Failures are only traced, so the object stays usable with whatever slots were
                // filled before the exception.
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Builds each list from the two texts GetHRValue and GetMRValue return for its label;
        /// CONSNUM, CONSTUP and UID are free values and get no list.
        /// </summary>
        private void LoadLists() {

            try {
                m_DateFormats = new TextList(GetHRValue(DATEFMT), GetMRValue(DATEFMT));
                m_DateSeparators = new TextList(GetHRValue(DATESEP), GetMRValue(DATESEP));
                m_TimeFormats = new TextList(GetHRValue(TIMEFMT), GetMRValue(TIMEFMT));
                m_TimeSeparators = new TextList(GetHRValue(TIMESEP), GetMRValue(TIMESEP));
                m_PowerupModes = new TextList(GetHRValue(PWRUPMD), GetMRValue(PWRUPMD));
                m_Regulatorys = new TextList(GetHRValue(REGULAT), GetMRValue(REGULAT));
                m_CountModes = new TextList(GetHRValue(CNTMOD), GetMRValue(CNTMOD));
                m_SampleSizes = new TextList(GetHRValue(SAMPSIZ), GetMRValue(SAMPSIZ));
            }
            catch (Exception e) {
                // As above, an exception stops the remaining lists from being built and is only
                // traced.
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }
        
        /// <summary>
        /// Serialises the user slot as one "LABEL=value" line per parameter, each ended by CR LF,
        /// for example "CONSNUM=42\r\n"; list-backed settings are written as their stored machine
        /// codes, not their human-readable text.
        /// </summary>
        protected internal override string GetConfigData() {
            // MaxDataLength only sets the initial capacity; the builder grows if the text turns
            // out longer.
            StringBuilder builder = new StringBuilder(MaxDataLength);

            builder.Append(DATEFMT + "=" + m_DateFormat[USRINDEX].ToString() + "\r\n");
            builder.Append(DATESEP + "=" + m_DateSeparator[USRINDEX].ToString() + "\r\n");
            builder.Append(TIMEFMT + "=" + m_TimeFormat[USRINDEX].ToString() + "\r\n");
            builder.Append(TIMESEP + "=" + m_TimeSeparator[USRINDEX].ToString() + "\r\n");
            builder.Append(PWRUPMD + "=" + m_PowerupMode[USRINDEX].ToString()   + "\r\n");
            builder.Append(CONSNUM + "=" + m_ConsecutiveNbr[USRINDEX].ToString()  + "\r\n");
            builder.Append(CONSTUP + "=" + m_ConsNbrStartup[USRINDEX].ToString()  + "\r\n");
            // REGULAT is written before UID here, unlike the field order used elsewhere.
            builder.Append(REGULAT + "=" + m_Regulatory[USRINDEX].ToString()   + "\r\n");
            builder.Append(UID + "="     + m_UnitID[USRINDEX].ToString()       + "\r\n");
            builder.Append(CNTMOD + "=" + m_CountMode[USRINDEX] + "\r\n");
            builder.Append(SAMPSIZ+ "=" + m_SampleSize[USRINDEX] + "\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// Checks the default slots and the lookup lists, collects one message line per problem,
        /// traces them together and returns false if any were found.
        /// </summary>
        private bool VerifyParameters() {
            bool result = true;
            StringBuilder builder = new StringBuilder();

            if(m_DateFormat[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - DATEFMT" +"\n");
            }
            if(m_DateSeparator[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - DATESEP" +"\n");
            }
            if(m_TimeFormat[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - TIMEFMT" +"\n");
            }
            if(m_TimeSeparator[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - TIMESEP" +"\n");
            }
            if(m_PowerupMode[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - PWRUPMD" +"\n");
            }
            if(m_ConsecutiveNbr[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - CONSNUM" +"\n");
            }
            if(m_ConsNbrStartup[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - CONSTUP" +"\n");
            }
            if(m_UnitID[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - UID"     +"\n");
            }
            if(m_Regulatory[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - REGULAT" +"\n");
            }
            if(m_CountMode[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - CNTMOD" +"\n");
            }
            if(m_SampleSize[DEFINDEX].ToString().Length==0) {
                builder.Append("Empty Parameter - SAMPSIZ" +"\n");
            }
            // A list with one entry or fewer is reported as empty.
            if(m_DateFormats.Count <= 1) {
                builder.Append("Empty Textlist  - DATEFMT"+"\n");
            }
            if(m_DateSeparators.Count <= 1) {
                builder.Append("Empty Textlist  - DATESEP"+"\n");
            }
            if(m_TimeFormats.Count <= 1) {
                builder.Append("Empty Textlist  - TIMEFMT"+"\n");
            }
            if(m_TimeSeparators.Count <= 1) {
                builder.Append("Empty Textlist  - TIMESEP"+"\n");
            }
            if(m_PowerupModes.Count <= 1) {
                builder.Append("Empty Textlist  - PWRUPMD"+"\n");
            }
            if(m_Regulatorys.Count <= 1) {
                builder.Append("Empty Textlist  - REGULAT"+"\n");
            }
            if(m_CountModes.Count <= 1) {
                builder.Append("Empty Textlist  - CNTMOD"+"\n");
            }
            if(m_SampleSizes.Count <= 1) {
                builder.Append("Empty Textlist  - SAMPSIZ"+"\n");
            }
            if(builder.Length>0) {
                System.Diagnostics.Trace.WriteLine(builder.ToString());
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Copies every default slot into its user slot, discarding user edits, and then marks the
        /// object dirty.
        /// </summary>
        void IReloadDefaults.ReloadDefaults() {
            this.m_DateFormat[USRINDEX]		= this.m_DateFormat[DEFINDEX];
            this.m_DateSeparator[USRINDEX]	= this.m_DateSeparator[DEFINDEX];
            this.m_TimeFormat[USRINDEX]		= this.m_TimeFormat[DEFINDEX];
            this.m_TimeSeparator[USRINDEX]	= this.m_TimeSeparator[DEFINDEX];
            this.m_PowerupMode[USRINDEX]	= this.m_PowerupMode[DEFINDEX];
            this.m_ConsecutiveNbr[USRINDEX]	= this.m_ConsecutiveNbr[DEFINDEX];
            this.m_ConsNbrStartup[USRINDEX]	= this.m_ConsNbrStartup[DEFINDEX];
            this.m_Regulatory[USRINDEX]		= this.m_Regulatory[DEFINDEX];
            this.m_UnitID[USRINDEX]	        = this.m_UnitID[DEFINDEX];
            this.m_CountMode[USRINDEX]		= this.m_CountMode[DEFINDEX];
            this.m_SampleSize[USRINDEX]		= this.m_SampleSize[DEFINDEX];
            this.MarkAsDirty();
        }

        /// <summary>
        /// Lays out a "Program Features" section using the controller's section and element tokens;
        /// values go through the properties, so list-backed settings print their human-readable
        /// text.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken +"Program Features\r\n");
            sb.Append(pc.ElementToken +"Program\r\n");
            sb.Append("Date Format: " + this.DateFormat.ToString()     + "\r\n");
            sb.Append("Date Separator: " + this.DateSeparator          + "\r\n");
            sb.Append("Time Format: " + this.TimeFormat.ToString()     + "\r\n");
            sb.Append("Time Separator: " + this.TimeSeparator          + "\r\n");
            sb.Append("Powerup Mode: " + this.PowerupMode              + "\r\n");
            sb.Append("Consecutive Number: " + this.ConsecutiveNumber.ToString() + "\r\n");
            sb.Append("Consecutive Number Startup: " + this.ConsNumberStartup.ToString() + "\r\n");
            sb.Append("Unit ID: " + this.UnitID                        + "\r\n");
            sb.Append("Regulatory Mode: " + this.Regulatory            + "\r\n");
            // An empty line separates count mode and sample size from the settings above.
            sb.Append("\r\n");
            sb.Append("Count Mode: " + this.CountMode                  + "\r\n");
            sb.Append("Sample Size: " + this.SampleSize                + "\r\n");
            return sb.ToString() ;
        }

        /// <summary>
        /// Fills the slots from a saved configuration dictionary and returns true; a null
        /// dictionary changes nothing and returns false.
        /// </summary>
        public override bool Load(ListDictionary dicConfig) {
            bool done = false;

            if (dicConfig != null) {
                // List-backed parameters pass their lookup list, while CONSNUM, CONSTUP and UID
                // pass null because they have none.
                this.LoadParmValueArray(dicConfig, m_DateFormats,    DATEFMT, m_DateFormat);
                this.LoadParmValueArray(dicConfig, m_DateSeparators, DATESEP, m_DateSeparator);
                this.LoadParmValueArray(dicConfig, m_TimeFormats,    TIMEFMT, m_TimeFormat);
                this.LoadParmValueArray(dicConfig, m_TimeSeparators, TIMESEP, m_TimeSeparator);
                this.LoadParmValueArray(dicConfig, m_PowerupModes,   PWRUPMD, m_PowerupMode);
                this.LoadParmValueArray(dicConfig, m_Regulatorys,    REGULAT, m_Regulatory);
                this.LoadParmValueArray(dicConfig, m_CountModes,     CNTMOD,  m_CountMode);
                this.LoadParmValueArray(dicConfig, m_SampleSizes,    SAMPSIZ,  m_SampleSize);
                this.LoadParmValueArray(dicConfig, null, CONSNUM, m_ConsecutiveNbr);
                this.LoadParmValueArray(dicConfig, null, CONSTUP, m_ConsNbrStartup);
                this.LoadParmValueArray(dicConfig, null, UID,     m_UnitID);
                // Values just read from a saved configuration count as unchanged, so the dirty
                // flag is cleared.
                this.MarkAsNotDirty();
                done = true;
            }
            return done;
        }

        /// <summary>
        /// Reads all eleven parameters from the indicator over the given link; result is never
        /// changed, so the method returns true whatever the reads do.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)  {
            bool result = true;

            this.LoadParmValueArray(IndicatorComm, DATEFMT, (Array)m_DateFormat);
            this.LoadParmValueArray(IndicatorComm, DATESEP, (Array)m_DateSeparator);
            this.LoadParmValueArray(IndicatorComm, TIMEFMT, (Array)m_TimeFormat);
            this.LoadParmValueArray(IndicatorComm, TIMESEP, (Array)m_TimeSeparator);
            this.LoadParmValueArray(IndicatorComm, PWRUPMD, (Array)m_PowerupMode);
            this.LoadParmValueArray(IndicatorComm, CONSNUM, (Array)m_ConsecutiveNbr);
            this.LoadParmValueArray(IndicatorComm, CONSTUP, (Array)m_ConsNbrStartup);
            this.LoadParmValueArray(IndicatorComm, UID,     (Array)m_UnitID);
            this.LoadParmValueArray(IndicatorComm, REGULAT, (Array)m_Regulatory);
            this.LoadParmValueArray(IndicatorComm, CNTMOD,  (Array)m_CountMode);
            this.LoadParmValueArray(IndicatorComm, SAMPSIZ, (Array)m_SampleSize);
            // Unlike Load, data read from the indicator leaves the object marked dirty.
            this.MarkAsDirty();
            return result;
        }

        // Accessors
        public int MaxWeightValue {
            // Publishes the base class value unchanged.
            get { return base.MaxWeightValue; }
        }

		/// <summary>
		/// The getter maps the stored code to its human-readable text. The setter maps text back to
		/// a code and throws ArgumentOutOfRangeException when the mapping comes back empty, leaving
		/// the stored value as it was. The other list-backed properties below follow the same
		/// pattern.
		/// </summary>
		public string DateFormat {
			get {return this.m_DateFormats.GetHumanReadable(this.m_DateFormat[USRINDEX]);}
			set {
				string temp = this.m_DateFormats.GetMachineReadable(value);
				if (temp.Length > 0) {
					this.m_DateFormat[USRINDEX] = temp;
					this.MarkAsDirty();
				} else {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
        /// <summary>
        /// Exposes the shared lookup list itself, so callers can read the available choices for the
        /// date format.
        /// </summary>
        public TextList DateFormats {
			get { return m_DateFormats; }
		}

        public string DateSeparator {
			get {	return this.m_DateSeparators.GetHumanReadable(this.m_DateSeparator[USRINDEX]);}
			set {
				string temp = this.m_DateSeparators.GetMachineReadable(value);
				if (temp.Length > 0) {
					this.m_DateSeparator[USRINDEX] = temp;
					this.MarkAsDirty();
				} else {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
        public TextList DateSeparators {
			get { return m_DateSeparators; }
		}

        public string TimeFormat {
			get { return this.m_TimeFormats.GetHumanReadable(this.m_TimeFormat[USRINDEX]);}
			set {
				string temp = this.m_TimeFormats.GetMachineReadable(value);
				if (temp.Length > 0) {
					this.m_TimeFormat[USRINDEX] = temp;
					this.MarkAsDirty();
				} else {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
        public TextList TimeFormats {
			get { return m_TimeFormats;	}
		}

        public string TimeSeparator {
			get {	return this.m_TimeSeparators.GetHumanReadable(this.m_TimeSeparator[USRINDEX]); }
			set {
				string temp = this.m_TimeSeparators.GetMachineReadable(value);
				if (temp.Length > 0) {
					this.m_TimeSeparator[USRINDEX] = temp;
					this.MarkAsDirty();
				} else {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
        public TextList TimeSeparators {
			get { return this.m_TimeSeparators; }
		}

        public string PowerupMode {
			get { return m_PowerupModes.GetHumanReadable(this.m_PowerupMode[USRINDEX]);}
			set {
				string temp = this.m_PowerupModes.GetMachineReadable(value);
				if (temp.Length > 0) {
					this.m_PowerupMode[USRINDEX] = temp;
					this.MarkAsDirty();
				} else {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
        public TextList PowerupModes {
			get {
				return m_PowerupModes;
			}
		}

		/// <summary>
		/// Accepts 0 through 9999999; for example, 10000000 or -1 throws and the stored number
		/// stays as it was.
		/// </summary>
		public int ConsecutiveNumber {
			get { return m_ConsecutiveNbr[USRINDEX]; }
			set { 
				if (value < 0 || value > MAX_CONSNBR_VALUE) {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_ConsecutiveNbr[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		public int ConsNumberStartup {
			get { return m_ConsNbrStartup[USRINDEX]; }
			set {
				if (value < 0 || value > MAX_CONSNBR_VALUE) {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_ConsNbrStartup[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Stored and returned exactly as given, with no list or range check, and any assignment
		/// marks the object dirty.
		/// </summary>
		public string UnitID {
			get {return m_UnitID[USRINDEX]; }
			set {m_UnitID[USRINDEX] = value; MarkAsDirty();	}
		}

        public string Regulatory {
			get {return m_Regulatorys.GetHumanReadable(this.m_Regulatory[USRINDEX]);}
			set {
				string temp = this.m_Regulatorys.GetMachineReadable(value);
				if (temp.Length > 0) {
					this.m_Regulatory[USRINDEX] = temp;
					this.MarkAsDirty();
				} else {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
        public TextList Regulatorys {
			get {return m_Regulatorys; }
		}

        public string CountMode {
            get { return m_CountModes.GetHumanReadable(this.m_CountMode[USRINDEX]); }
            set {
                string temp = this.m_CountModes.GetMachineReadable(value);
                if (temp.Length > 0) {
                    this.m_CountMode[USRINDEX] = temp;
                    this.MarkAsDirty();
                } else {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList CountModes {
			get { return m_CountModes; }
		}


        public string SampleSize {
			get {	return m_SampleSizes.GetHumanReadable(this.m_SampleSize[USRINDEX]);}
			set {
				string temp = this.m_SampleSizes.GetMachineReadable(value);
				if (temp.Length > 0) {
					this.m_SampleSize[USRINDEX] = temp;
					this.MarkAsDirty();
				} else {
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
        public TextList SampleSizes {
			get { return m_SampleSizes; }
		}
	}
}
