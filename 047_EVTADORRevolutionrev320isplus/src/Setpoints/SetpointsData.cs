/*
 * Holds the setpoint configuration of one indicator as a single shared object. Factory defaults
 * are read from an XML dataset, and a list of Setpoint objects numbered from 1 is built from them.
 * One setpoint at a time is active: LoadParameters copies its fields into the USRINDEX slots of
 * the two-element arrays, and every property setter writes both that slot and the Setpoint object.
 * GetConfigData turns the list into key=value command lines, Load and GetFromIndicator fill the
 * list from a dictionary or from indicator queries, CustomSave and CustomLoad carry the free-text
 * details, and GetPrintData renders a report. SwapSetpoints and MoveSetpoints first rewrite the
 * relative, start and end numbers that setpoints hold for each other, then move the objects
 * themselves.
 */
namespace EVTADOR.Revolution.rev320isplus.Setpoints
{
	using System;
	using System.Collections; 
	using System.Collections.Specialized;
	using System.Diagnostics;
	using System.Text;
	using System.Xml;
    using System.Threading;
    using System.Globalization;
    
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;

	/// <summary>
    /// Represents indicator Setpoints configuration data that can be accessed 
	/// and manipulated by users.
	/// </summary>
	
	public class SetpointsData: IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable, IChildCustomPersist 
    {
        #region Private Constants
        /// <summary>
        /// The same dataset path appears again as a literal in LoadFactoryDefaults, where the
        /// setpoint count is read, so a change here has to be repeated there.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
        
        /// <summary>
        /// Set by Create on first use and cleared by Dispose(true), so the next Create after a
        /// Dispose builds a fresh instance.
        /// </summary>
        static private SetpointsData m_singletonInstance = null;
        /// <summary>
        /// Serialises Create so that two threads calling it at once still construct only one
        /// instance; Dispose does not take this mutex.
        /// </summary>
        private static Mutex m_mutex = new Mutex();

        /// <summary>
        /// Upper limit for Value on non-weight kinds and for PreactStability, both treated as times
        /// rather than weights.
        /// </summary>
        private const int MAX_TIME_VALUE = 999;
        /// <summary>
        /// Upper limit enforced by the PreactCount setter.
        /// </summary>
        private const int MAX_PREACT_COUNT = 9999;
        /// <summary>
        /// Upper limit enforced by the PreactAdjust setter, so valid values run from 0 to 99.
        /// </summary>
        private const int MAX_PERCENT = 99;

        // Setpoint settings
        private const string SETPOINT = "SETPOINT";
        /// <summary>
        /// Each key string has three uses: the name passed to GetDefaultValue and CreateTextList,
        /// the key written by GetConfigData and queried by GetFromIndicator, and the prefix of the
        /// "KEY#n" entries read by Load.
        /// </summary>
        private const string KIND = "KIND";
        private const string VALUE = "VALUE";
        private const string TRIP = "TRIP";
        private const string DIGOUT = "DIGOUT";
        private const string BANDVAL = "BANDVAL";
        private const string RELNUM = "RELNUM";
        private const string START = "START";
        private const string END = "END";
        private const string HYSTER = "HYSTER";
        private const string PSHPRINT = "PSHPRINT";
        private const string PSHACCM = "PSHACCM";
        private const string PSHTARE = "PSHTARE";
        private const string ALARM = "ALARM";
        private const string ACCESS = "ACCESS";
        private const string PREACT = "PREACT";
        private const string PREVAL = "PREVAL";
        private const string PREADJ = "PREADJ";
        private const string PRESTAB = "PRESTAB";
        private const string PRECOUNT = "PRECOUNT";
        private const string PREBAND = "PREBAND";
        private const string BATCH = "BATCH";

        // Global Setpoint settings
        private const string BATCHING = "BATCHNG";
        #endregion Private Constants

        #region TextLists
        /// <summary>
        /// The lists are static, so every instance shares them and LoadLists reassigns them on each
        /// construction. Each list pairs machine-readable codes with human-readable text for one
        /// field. Getters and setters translate through them, and Load uses them to reject unknown
        /// codes.
        /// </summary>
        private static TextList m_kindList;
        private static TextList m_tripList;
        private static TextList m_digitalOutputList;
        private static TextList m_relativeNumberList;
        private static TextList m_startSetpointsList;
        private static TextList m_endSetpointsList;
        private static TextList m_pushPrintList;
        private static TextList m_pushAccumList;
        private static TextList m_pushTareList;
        private static TextList m_alarmList;
        private static TextList m_accessList;
        private static TextList m_preactList;
        private static TextList m_batchList;
        private static TextList m_globalBatchList;
        #endregion TextLists

        // Data Members
        private ArrayList m_setpoints;
        /// <summary>
        /// m_setpoints holds the Setpoint objects in number order, with number n at index n-1.
        /// m_currentSetpoint is one of those same objects, taken by reference, so the setters
        /// change the list entry directly. It stays null until ActivateSetpoint runs.
        /// </summary>
        private Setpoint m_currentSetpoint;


        /// <summary>
        /// Position i holds the machine-readable name of the SetpointKind whose numeric value is i.
        /// GetSptKind and DeriveTypeCode cast the index to a kind, and GetConfigData and
        /// GetKindName cast a kind back to an index, so the order must match the enum exactly.
        /// </summary>
        public string[] TypeNames = new string[] {"OFF", 
                                                     "GROSSSP",
                                                     "NETSP",
                                                     "+RELSP",
                                                     "-RELSP",
                                                     "%RELSP",
                                                     "PAUSE",
                                                     "DELAY",
                                                     "WAITSS",
                                                     "TIMER",
                                                     "COZ",
                                                     "AUTOJOG",
                                                     "CONCUR",
                                                     "INMOTON",
                                                     "INRANGE",
                                                     "COUNTER",
                                                     "-GROSS",
                                                     "-NET",
                                                     "BATCHPR"};

        
        // Global variables
        private string[] m_batching = new string[2];

        // Setpoint settings
        private int[] m_setpointNumber = new int[2];
        /// <summary>
        /// In every two-element array, the DEFINDEX slot keeps the factory default and the USRINDEX
        /// slot mirrors the active setpoint. Relative, start and end numbers are kept as text here
        /// but as ints on Setpoint, and are converted with the invariant culture in both
        /// directions.
        /// </summary>
        private SetpointKind[] m_kind = new SetpointKind[2];
        private float[] m_value = new float[2]; 
        private string[] m_trip = new string[2];
        private string[] m_digitalOutput = new string[2];
        private float[] m_bandValue = new float[2];
        private string[] m_relativeNumber = new string[2];
        private string[] m_startSetpoint = new string[2];
        private string[] m_endSetpoint = new string[2];
        private float[] m_hysteresis = new float[2];
        private string[] m_pushPrint = new string[2];
        private string[] m_pushAccum = new string[2];
        private string[] m_pushTare = new string[2];
        private string[] m_alarm = new string[2];
        private string[] m_access = new string[2];
        private string[] m_preact = new string[2];
        private float[] m_preactValue = new float[2];
        private int[] m_preactAdjust = new int[2];
        private int[] m_preactStability = new int[2];
        private int[] m_preactCount = new int[2];
        private float[] m_preactBand = new float[2];
        private string[] m_batch = new string[2];
        /// <summary>
        /// The details mirror has no default slot: SetToDefaults blanks it and LoadParameters
        /// copies it from the active setpoint.
        /// </summary>
        private string m_setpointDetails;

        /// <summary>
        /// Private, so instances come only through Create.
        /// </summary>
        private SetpointsData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // Load Lists
            LoadLists(xmlDoc);
            // This indexes m_setpoints[0], so it relies on LoadFactoryDefaults having already
            // created and filled the list, the only place that does so. The m_batching default
            // used on the next line is likewise set only there.
            ActivateSetpoint(1);

            // Global settings
            m_batching[USRINDEX] = m_batching[DEFINDEX];
        }

        /// <summary>
        /// Singleton initialization.
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <returns></returns>
        public static SetpointsData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            // The null check and the construction both happen while the mutex is held, which keeps
            // a second thread from building its own instance between them.
            m_mutex.WaitOne();
            if (m_singletonInstance == null)
            {
                // Once an instance exists, later calls return it, and their xmlDoc and indicator
                // arguments are not used.
                m_singletonInstance = new SetpointsData(xmlDoc, indicator);
            }
            m_mutex.ReleaseMutex();
            return m_singletonInstance;
        }

        #region IDisposable Members
        /// <summary>
        /// Finalizer in case user does not call Dispose().
        /// </summary>
        ~SetpointsData()
        {
            // The finalizer can run only when nothing, the static singleton field included, still
            // refers to this object. That is why the false path leaves that field alone and only
            // sets m_disposed.
            Dispose(false);
        }

        private bool m_disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so Dispose may be called more than once.
            if (m_disposed)
            {
                return;
            }
            // Only the managed path clears the static reference. Nothing else in the class checks
            // m_disposed, so existing holders of this object can keep using it after Dispose.
            if (disposing)
            {
                // Dispose managed objects here.
                m_singletonInstance = null;
                // The finalizer has nothing left to do once Dispose(true) has run, so it is
                // removed from the finalization queue.
                System.GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }

        /// <summary>
        /// User can call this Dispose to cleanup the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion IDisposable Members

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // nothing to do right now
        }
		#region "Load defaults from factory settings dataset"
		/// <summary>
		/// Load the setpoints data object with factory defaults 
        /// initializing both factory defaults and user value arrays
		/// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// One try covers every parse, so the first missing or non-numeric default skips all
			// later assignments and is only traced. m_setpoints is created near the end of this
			// block, so a failure before that leaves the list unset.
			try 
			{
                // Numbers are parsed with the invariant culture so that a value such as "12.5"
                // reads the same on a machine whose locale uses a decimal comma.
                this.m_setpointNumber[DEFINDEX] = Convert.ToInt32(this.GetDefaultValue(SETPOINT), System.Globalization.CultureInfo.InvariantCulture);
                
                string val = this.GetDefaultValue(KIND);
                // GetSptKind matches the stored name exactly against TypeNames; a name it does not
                // find yields Off.
                m_kind[DEFINDEX] = this.GetSptKind(val);
                
                m_value[DEFINDEX] = Convert.ToSingle(GetDefaultValue(VALUE), System.Globalization.CultureInfo.InvariantCulture);
                // Text defaults such as the trip code are kept as the machine-readable codes found
                // in the dataset.
                m_trip[DEFINDEX] = this.GetDefaultValue(TRIP);

                m_digitalOutput[DEFINDEX] = this.GetDefaultValue(DIGOUT);

                m_bandValue[DEFINDEX] = Convert.ToSingle(GetDefaultValue(BANDVAL), System.Globalization.CultureInfo.InvariantCulture);

                // The relative, start and end defaults stay as text here but are turned into ints
                // for every Setpoint below and in ClearSetpoint, so the dataset must give integer
                // text for them.
                m_relativeNumber[DEFINDEX] = this.GetDefaultValue(RELNUM);

                m_startSetpoint[DEFINDEX] = this.GetDefaultValue(START);
                m_endSetpoint[DEFINDEX] = this.GetDefaultValue(END);
                m_hysteresis[DEFINDEX] = Convert.ToSingle(GetDefaultValue(HYSTER), System.Globalization.CultureInfo.InvariantCulture);
                
                m_pushPrint[DEFINDEX] = this.GetDefaultValue(PSHPRINT);
                m_pushAccum[DEFINDEX] = this.GetDefaultValue(PSHACCM);
                m_pushTare[DEFINDEX] = this.GetDefaultValue(PSHTARE);

                m_alarm[DEFINDEX] = this.GetDefaultValue(ALARM);
                m_access[DEFINDEX] = this.GetDefaultValue(ACCESS);
                m_preact[DEFINDEX] = this.GetDefaultValue(PREACT);
                m_preactValue[DEFINDEX] = Convert.ToSingle(GetDefaultValue(PREVAL), System.Globalization.CultureInfo.InvariantCulture);
                m_preactAdjust[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PREADJ), System.Globalization.CultureInfo.InvariantCulture);
                m_preactStability[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PRESTAB), System.Globalization.CultureInfo.InvariantCulture);
                m_preactCount[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PRECOUNT), System.Globalization.CultureInfo.InvariantCulture);
                m_preactBand[DEFINDEX] = Convert.ToSingle(GetDefaultValue(PREBAND), System.Globalization.CultureInfo.InvariantCulture);
                m_batch[DEFINDEX] = GetDefaultValue(BATCH);

                // Global Batching
                m_batching[DEFINDEX] = GetDefaultValue(BATCHING);

                // move to currentSetpoint...
                this.SetToDefaults();

                // Count defines range of setpoints in the Attributes NodeList
                // At this time, we only need the NodeList for this count
                int setpointsCount = Convert.ToInt32(((XmlElement)xmlDoc.SelectSingleNode("//Revolution/Indicator/Dataset[@type='Setpoints']//Setpoints")).Attributes["Count"].Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);

                // The Count attribute of the Setpoints element sets how many objects are built;
                // for Count="16" the loop creates setpoints 1 to 16 at indexes 0 to 15. If the
                // element or attribute is missing, the resulting exception is caught and traced
                // below.
                m_setpoints = new ArrayList();
                for (int i = 0; i < setpointsCount; i++)
                {
                    // Each number is one more than its index. All lookups by number (m_setpoints[n
                    // - 1]) depend on this rule, so the renumbering code restores it after each
                    // move.
                    Setpoint setpoint = new Setpoint(i + 1);
                    // Every setpoint starts as an identical copy of the factory defaults.
                    setpoint.Kind = m_kind[USRINDEX];
                    setpoint.Value = m_value[USRINDEX];
                    setpoint.Trip = m_trip[USRINDEX];
                    setpoint.DigitalOutput = m_digitalOutput[USRINDEX];
                    setpoint.BandValue = m_bandValue[USRINDEX];
                    // Text defaults become ints here, with the same invariant culture
                    // LoadParameters uses to turn them back into text.
                    setpoint.RelativeNumber = Convert.ToInt32(m_relativeNumber[USRINDEX], System.Globalization.CultureInfo.InvariantCulture);
                    setpoint.Start = Convert.ToInt32(m_startSetpoint[USRINDEX], System.Globalization.CultureInfo.InvariantCulture);
                    setpoint.End = Convert.ToInt32(m_endSetpoint[USRINDEX], System.Globalization.CultureInfo.InvariantCulture);
                    setpoint.Hysteresis = m_hysteresis[USRINDEX];
                    setpoint.PushPrint = m_pushPrint[USRINDEX];
                    setpoint.PushAccum = m_pushAccum[USRINDEX];
                    setpoint.PushTare = m_pushTare[USRINDEX];
                    setpoint.Alarm = m_alarm[USRINDEX];
                    setpoint.Access = m_access[USRINDEX];
                    setpoint.Preact = m_preact[USRINDEX];
                    setpoint.PreactValue = m_preactValue[USRINDEX];
                    setpoint.PreactAdjust = m_preactAdjust[USRINDEX];
                    setpoint.PreactStability = m_preactStability[USRINDEX];
                    setpoint.PreactCount = m_preactCount[USRINDEX];
                    setpoint.PreactBand = m_preactBand[USRINDEX];
                    setpoint.Batch = m_batch[USRINDEX];

                    // Adding in loop order keeps the list in number order.
                    m_setpoints.Add(setpoint);
                }
			}
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
		}

        private void LoadLists(XmlDocument xmlDoc)
        {
            // A failure creating any list skips the lists after it; those static fields keep their
            // previous values, or null on the first construction, and the error is only traced.
            try
            {
                // basic transmit data lists
                m_kindList = CreateTextList(KIND);                                       
                m_tripList = CreateTextList(TRIP);                                       
                m_digitalOutputList = CreateTextList(DIGOUT);                            
                m_relativeNumberList = CreateTextList(RELNUM);

                m_startSetpointsList = CreateTextList(START);
                m_endSetpointsList = CreateTextList(END);
                m_pushPrintList = CreateTextList(PSHPRINT);
                m_pushAccumList = CreateTextList(PSHACCM);                                           
                m_pushTareList = CreateTextList(PSHTARE);

                m_alarmList = CreateTextList(ALARM);
                m_accessList = CreateTextList(ACCESS);
                m_preactList = CreateTextList(PREACT);                                              
                m_batchList = CreateTextList(BATCH);

                // global batching list
                m_globalBatchList = CreateTextList(BATCHING);

            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

		#endregion
		#region "Methods to transmit and verify configuration information"


		/// <summary>
		/// Method which returns a string containing all the command strings to configure
		/// the indicator.  The strings are derived from the underlying dataset user config data.
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
		{
			// MaxDataLength is only the builder's starting capacity; longer output still fits.
			StringBuilder returnData = new StringBuilder(MaxDataLength);

            // The global batching line comes before all setpoint blocks.
            returnData.Append(BATCHING + "=" + m_batching[USRINDEX] + "\r\n");

            // Every setpoint emits a SETPOINT and a KIND line, Off ones included. All later lines
            // carry no number, so they belong to the setpoint named by the SETPOINT line before
            // them; other fields are written only for kinds other than Off.
            for (int i = 0; i < m_setpoints.Count; i++)
            {
                Setpoint setpoint = (Setpoint)m_setpoints[i];

                returnData.Append(SETPOINT + "=" + setpoint.Number + "\r\n");

                // Helper is used to map the select in the Setpoint Kind
                // transmit command to the proper code expected by the
                // indicator.

                string helperVal = TypeNames[(int)setpoint.Kind];
                // The kind's numeric value indexes TypeNames to give the indicator's name; a Net
                // setpoint produces "KIND=NETSP".
                returnData.Append(KIND + "=" + helperVal + "\r\n");
                if ( setpoint.Kind != SetpointKind.Off)
                {
                    // Gross, net and the three relative kinds carry the batch, trip, value, band
                    // or hysteresis, and preact group.
                    if (IsWeightSetpoint(setpoint.Kind))
                    {
                        // Only the relative kinds send RELNUM, the number of the setpoint they are
                        // relative to.
                        if (IsRelativeSetpoint(setpoint.Kind))
                        {
                            returnData.Append(RELNUM + "=" + setpoint.RelativeNumber + "\r\n");
                        }
                        returnData.Append(BATCH + "=" + setpoint.Batch + "\r\n");
                        returnData.Append(TRIP + "=" + setpoint.Trip + "\r\n");
                        // Invariant formatting writes 12.5 as "12.5" whatever the machine's locale
                        // is.
                        returnData.Append(VALUE + "=" + setpoint.Value.ToString(CultureInfo.InvariantCulture) + "\r\n");
                        // The match is case-sensitive. A trip code ending in "BAND" sends BANDVAL
                        // and any other code sends HYSTER, so exactly one of the two is written.
                        if (setpoint.Trip.EndsWith("BAND"))
                        {
                            returnData.Append(BANDVAL + "=" + setpoint.BandValue.ToString(CultureInfo.InvariantCulture) + "\r\n");
                        }
                        else
                        {
                            returnData.Append(HYSTER + "=" + setpoint.Hysteresis.ToString(CultureInfo.InvariantCulture) + "\r\n");
                        }
                        // Trace for a gross setpoint with Preact "LEARN": after PREACT comes
                        // PREVAL, because the code is not "off", and then PREADJ, PREBAND, PRESTAB
                        // and PRECOUNT, because it is "learn". A "flow" preact writes the same
                        // lines; any other code other than "off" writes only PREVAL.
                        returnData.Append(PREACT + "=" + setpoint.Preact + "\r\n");
                        // The comparison ignores case, so stored codes "OFF" and "off" are treated
                        // alike.
                        if (String.Compare(setpoint.Preact, "off", true) != 0) 
                        {
                            returnData.Append(PREVAL + "=" + setpoint.PreactValue.ToString(CultureInfo.InvariantCulture) + "\r\n");
                            if ((String.Compare(setpoint.Preact, "learn", true) == 0) ||
                                (String.Compare(setpoint.Preact, "flow", true) == 0))
                            {
                                returnData.Append(PREADJ + "=" + setpoint.PreactAdjust + "\r\n");
                                returnData.Append(PREBAND + "=" + setpoint.PreactBand.ToString(CultureInfo.InvariantCulture) + "\r\n");
                                returnData.Append(PRESTAB + "=" + setpoint.PreactStability + "\r\n");
                                returnData.Append(PRECOUNT + "=" + setpoint.PreactCount + "\r\n");
                            }
                        }
                    }
                    else 
                    {
                        // Among non-weight kinds, Delay, Timer, AutoJog, Concur and Counter send a
                        // VALUE line. The conditional kinds (Pause, WaitSS, CenterOfZero,
                        // InMotion, InRange, NegativeGross, NegativeNet, BatchInProgress) send no
                        // value.
                        if (!(IsConditionalSetpoint(setpoint.Kind)))
                        {
                            returnData.Append(VALUE + "=" + setpoint.Value.ToString(CultureInfo.InvariantCulture) + "\r\n");
                        }
                    }

                    // This is the same pair that IsOverlappedSetpoint tests. A Timer setpoint
                    // therefore produces KIND, VALUE, START, END, DIGOUT and ACCESS, and nothing
                    // more, because it passes neither the action test nor the alarm test below.
                    if ((setpoint.Kind == SetpointKind.Timer) ||
                        (setpoint.Kind == SetpointKind.Concur))
                    {
                        returnData.Append(START + "=" + setpoint.Start + "\r\n");
                        returnData.Append(END + "=" + setpoint.End + "\r\n");
                    }
                    
                    // Digital output and access are written for every kind other than Off.
                    returnData.Append(DIGOUT + "=" + setpoint.DigitalOutput + "\r\n");
                    returnData.Append(ACCESS + "=" + setpoint.Access + "\r\n");

                    // Push actions are written for the weight kinds plus Pause, Delay and WaitSS.
                    if (this.IsActionAllowed(setpoint.Kind))
                    {
                        returnData.Append(PSHACCM + "=" + setpoint.PushAccum + "\r\n");
                        returnData.Append(PSHPRINT + "=" + setpoint.PushPrint + "\r\n");
                        returnData.Append(PSHTARE + "=" + setpoint.PushTare + "\r\n");
                    }

                    // The alarm line is written for the weight kinds plus Delay and WaitSS; Pause
                    // gets push actions but no alarm.
                    if (IsAlarmAllowed(setpoint.Kind))
                    {
                        returnData.Append(ALARM + "=" + setpoint.Alarm + "\r\n");
                    }
                }
            }

            return returnData.ToString();
        }
		
		/// <summary>
		/// Method which loads the currently active setpoint into the class for subsequent manipulation
		/// by the user.  The class is used as the hard storage medium for the setpoint data.
		/// </summary>
		private void LoadParameters()
		{
            // Called only by ActivateSetpoint. After this copy, the getters that read the USRINDEX
            // slots report the active setpoint rather than the previously active one.
            m_kind[USRINDEX] = m_currentSetpoint.Kind;
            m_value[USRINDEX] = m_currentSetpoint.Value;
            m_trip[USRINDEX] = m_currentSetpoint.Trip;                												
            m_digitalOutput[USRINDEX] = m_currentSetpoint.DigitalOutput;                        				
            m_bandValue[USRINDEX] = m_currentSetpoint.BandValue;

            // The Setpoint keeps ints, but the mirror keeps text so the value can be looked up in
            // the text lists; invariant formatting keeps "3" as "3".
            m_relativeNumber[USRINDEX] = m_currentSetpoint.RelativeNumber.ToString(CultureInfo.InvariantCulture);

            m_startSetpoint[USRINDEX] = m_currentSetpoint.Start.ToString(CultureInfo.InvariantCulture);
            m_endSetpoint[USRINDEX] = m_currentSetpoint.End.ToString(CultureInfo.InvariantCulture);
            m_hysteresis[USRINDEX] = m_currentSetpoint.Hysteresis;

            m_pushPrint[USRINDEX] = m_currentSetpoint.PushPrint;
            m_pushAccum[USRINDEX] = m_currentSetpoint.PushAccum;                                
            m_pushTare[USRINDEX] = m_currentSetpoint.PushTare;

            m_alarm[USRINDEX] = m_currentSetpoint.Alarm;
            m_access[USRINDEX] = m_currentSetpoint.Access;
            
            m_preact[USRINDEX] = m_currentSetpoint.Preact;
            m_preactValue[USRINDEX] = m_currentSetpoint.PreactValue;
            m_preactAdjust[USRINDEX] = m_currentSetpoint.PreactAdjust;
            m_preactStability[USRINDEX] = m_currentSetpoint.PreactStability;
            m_preactCount[USRINDEX] = m_currentSetpoint.PreactCount;
            m_preactBand[USRINDEX] = m_currentSetpoint.PreactBand;
            m_batch[USRINDEX] = m_currentSetpoint.Batch;
            // The details mirror has no default slot, so it is assigned directly.
            m_setpointDetails = m_currentSetpoint.SetpointDetails;
		}
        #endregion
		#region Private Methods
        /// <summary>
        /// Returns the kind for a machine-readable name. The match is exact and case-sensitive, the
        /// first match wins, and an unknown name gives Off; "+RELSP", at position 3, gives
        /// (SetpointKind)3.
        /// </summary>
        private SetpointKind GetSptKind(string TypeName)
        {
            SetpointKind ret = SetpointKind.Off;
            // GetUpperBound(0) is the last index, so the <= test covers all 19 names.
            for (int i = 0; i <= TypeNames.GetUpperBound(0); i++)
            {
                if (TypeNames[i] == TypeName)
                {
                    ret = (SetpointKind)i;
                    break;
                }
            }
            return ret;
        }
        #endregion
		#region "IChildCustomPersist interface implementation"
		/// <summary>
		/// Reads back text produced by CustomSave. Only keys containing "SPTDETAILS#" are used, and
		/// every other line is ignored.
		/// </summary>
		public bool CustomLoad(string dataString)
		{
			string [] cmdList = null;
			char [] delimits = new	char[] {'\r'};
			string delimitString = "\n";
			string key, valueString;
			int pos;

			// Removing "\n" and then splitting on "\r" accepts both "\r\n" and bare "\r" line
			// ends. Lines separated only by "\n" run together into one entry.
			cmdList = dataString.Replace(delimitString, "").Split(delimits);
			foreach (string cmd in cmdList)
			{
				// Only the first "=" splits the line, so a details value may itself contain "=".
				pos = cmd.IndexOf("=");
				if(pos != -1)
				{
					key = cmd.Substring(0,pos).Trim();
					valueString = cmd.Substring(pos+1);

                    // IndexOf means the marker may appear anywhere in the key, not only at its
                    // start.
                    if (key.IndexOf("SPTDETAILS#") != -1)
                    {
                        try
                        {
                            // The text after the first "#" is the 1-based setpoint number, so
                            // "SPTDETAILS#3=Mix" sets the details of the object at index 2. A
                            // non-numeric, zero or too-large number throws inside this try, and
                            // that line is skipped without notice.
                            int spNumber = int.Parse(key.Substring(key.IndexOf("#") + 1), CultureInfo.InvariantCulture);

                            ((Setpoint)m_setpoints[spNumber - 1]).SetpointDetails = valueString.Trim();
                        }
                        catch
                        {}
                    }
				}
			}
			// True is returned whatever the input held, including when no line matched.
			return true;
		}
		/// <summary>
		/// Writes one "SPTDETAILS#n=text" line per setpoint in list order, the format CustomLoad
		/// parses. Details that are null append nothing after the "=".
		/// </summary>
		public string CustomSave()
		{
            StringBuilder saveStr = new StringBuilder();
            foreach (Setpoint setpoint in m_setpoints)
            {
                saveStr.Append("SPTDETAILS#");
                saveStr.Append(setpoint.Number.ToString());
                saveStr.Append("=");
                saveStr.Append(setpoint.SetpointDetails);
                saveStr.Append("\r\n");
            }
			return saveStr.ToString();
		}
		#endregion

		#region "IReloadDefaults Interface implementation"
		/// <summary>
		/// Resets all the user data members to their factory default values.
		/// </summary>
		public void ReloadDefaults()
		{
            // Global Batching
            m_batching[USRINDEX] = m_batching[DEFINDEX];

            // ClearSetpoint resets each object to the factory defaults, also resets the mirror
            // when it reaches the active setpoint, and calls MarkAsDirty once per setpoint.
            for (int i = 0; i < m_setpoints.Count; i++)
            {
                this.ClearSetpoint(i + 1);
            }
		}
		#endregion
        #region IChildPrint Members
        /// <summary>
        /// An explicit interface implementation, so this is callable only through an IChildPrint
        /// reference.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The application setting is read on every call; when it is false, Off setpoints are
            // left out and a closing note says so.
            bool bPrintOffSetpoints = AppSettings.Create().PrintOffSetpoints;

            // MaxPrintLength only sizes the builder at the start; it does not limit the report.
            StringBuilder strPrint = new StringBuilder(MaxPrintLength);

            strPrint.Append(pc.SectionToken + "Setpoints\r\n");

            // GlobalBatching returns the human-readable text, not the stored code.
            strPrint.Append("Global Batching: " + this.GlobalBatching + "\r\n\r\n");

            for (int i = 0; i < m_setpoints.Count; i++)
            {
                Setpoint setpoint = (Setpoint)m_setpoints[i];

                // With the setting on, Off setpoints appear with only their number and kind.
                if (bPrintOffSetpoints || setpoint.Kind != SetpointKind.Off)
                {
                    strPrint.Append(pc.ElementToken + "Setpoint " + setpoint.Number + "\r\n");
                    // GetKindName goes through TypeNames and the kind list to give readable text
                    // such as the name listed for "NETSP".
                    strPrint.Append("Kind: " + this.GetKindName(setpoint.Kind) + "\r\n");
                    if (setpoint.Kind == SetpointKind.Off)
                    {
                        strPrint.Append("\r\n");
                    }
                    else
                    {
                        // Every field is printed for every non-Off kind, whether or not
                        // GetConfigData would send it. Numbers are formatted by string
                        // concatenation in the current culture, and text fields print their stored
                        // codes, unlike Kind.
                        strPrint.Append("Value: " + setpoint.Value + "\r\n");
                        strPrint.Append("Trip: " + setpoint.Trip + "\r\n");
                        strPrint.Append("Digital Output: " + setpoint.DigitalOutput + "\r\n");
                        strPrint.Append("Access: " + setpoint.Access + "\r\n");
                        strPrint.Append("Alarm: " + setpoint.Alarm + "\r\n");
                        strPrint.Append("Band Value: " + setpoint.BandValue + "\r\n");
                        strPrint.Append("Batch: " + setpoint.Batch + "\r\n");
                        strPrint.Append("Ending Setpoint: " + setpoint.End + "\r\n");
                        strPrint.Append("Hysteresis: " + setpoint.Hysteresis + "\r\n");
                        strPrint.Append("Preact: " + setpoint.Preact + "\r\n");
                        strPrint.Append("Preact Value: " + setpoint.PreactValue + "\r\n");
                        strPrint.Append("Preact Band Value: " + setpoint.PreactBand + "\r\n");
                        strPrint.Append("Preact Batch Count: " + setpoint.PreactCount + "\r\n");
                        strPrint.Append("Preact Adjust Percent: " + setpoint.PreactAdjust + "\r\n");
                        strPrint.Append("Preact Stability: " + setpoint.PreactStability + "\r\n");
                        strPrint.Append("Push Accumulate: " + setpoint.PushAccum + "\r\n");
                        strPrint.Append("Push Print: " + setpoint.PushPrint + "\r\n");
                        strPrint.Append("Push Tare: " + setpoint.PushTare + "\r\n");
                        strPrint.Append("Relative Spt Number: " + setpoint.RelativeNumber + "\r\n");
                        strPrint.Append("Starting Setpoint: " + setpoint.Start + "\r\n");
                        strPrint.Append("Details: " + setpoint.SetpointDetails + "\r\n");
                        strPrint.Append("\r\n");
                    }
                }
            }

            // The note replaces the Off setpoints that the filter above left out.
            if (!bPrintOffSetpoints)
            {
                strPrint.Append("\r\nAll setpoints not listed are off.\r\n");		
            }

            return strPrint.ToString();
        }
        #endregion
        #region "IIndicatorComm interface implementation"
        /// <summary>
        /// Attempts to load all data members from a dictionary structure containing
        /// a subset of properties that have been retrieved from a remote source.  All 
        /// portions of the transfer object must be applied prior to returning so that
        /// validation of the combined property values across the transfer object can
        /// be assessed.
        /// -- All concrete DataObject subtypes implement the same functionality for loading
        /// a dictionary.
        /// </summary>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        public override bool Load(ListDictionary dictionary)
        {
            // False only for a null dictionary; any non-null dictionary reaches the true below,
            // even when every entry fails.
            bool ok = false;

            if (dictionary != null)
            {
                try
                {
                    string dictionaryVal;

                    /* Global data */
                    try
                    {
                        // A missing key casts to a null string, so Trim throws and the empty catch
                        // leaves the current value. A present value is used only when the list
                        // recognises it as a machine-readable code.
                        dictionaryVal = ((string)dictionary[BATCHING]).Trim();
                        if (m_globalBatchList.IsMachineReadablePresent(dictionaryVal))
                        {
                            m_batching[USRINDEX] = dictionaryVal;
                        }
                    }
                    catch
                    {
                    }
                    
                    /* Individual setpoint data */
                    for (int i = 1; i <= m_setpoints.Count; i++)
                    {
                        // Dictionary keys carry a 1-based suffix, so setpoint 4 reads "KIND#4",
                        // "TRIP#4" and so on.
                        Setpoint sp = (Setpoint)m_setpoints[i - 1];
                        
                        string indicator = "#" + i.ToString();
                            
                        try
                        {
                            // Kind is read first because it decides whether any other field of
                            // this setpoint is read.
                            dictionaryVal = ((string)dictionary[KIND + indicator]).Trim();

                            // Note: the TextList in the base class returns the machine readable
                            // value of a human readable term.
                            if (m_kindList.IsMachineReadablePresent(dictionaryVal))
                            {
                                // GetSptKind turns the accepted name into its enum value through
                                // its position in TypeNames.
                                sp.Kind = GetSptKind(dictionaryVal);
                            }
                            // Batch-control kinds are set to Batch "ON" here, but the BATCH key is
                            // read later, so a valid "BATCH#n" entry still replaces it.
                            if (IsBatchControlSetpoint(sp.Kind))
                            {
                                sp.Batch = "ON";
                            }
                        }
                        catch
                        {
                        }

                        // For an Off setpoint the rest of its keys are ignored, and its other
                        // fields keep their previous values.
                        if (sp.Kind != SetpointKind.Off)
                        {
                            try
                            {
                                // Each field has its own try, so one bad entry does not stop the
                                // others. For numeric fields a missing key does not throw, because
                                // Convert.ToSingle of null returns 0, so absence stores 0.
                                // Non-numeric text throws and leaves the old value.
                                sp.Value = Convert.ToSingle(dictionary[VALUE + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }

                            try
                            {
                                dictionaryVal = ((string)dictionary[TRIP + indicator]).Trim();
                                if (m_tripList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    // Trip and the other text fields are stored as the
                                    // machine-readable code, the form GetConfigData sends.
                                    sp.Trip = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }

                            try
                            {
                                dictionaryVal = ((string)dictionary[DIGOUT + indicator]).Trim();
                                if (m_digitalOutputList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.DigitalOutput = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }
						
                            try
                            {
                                sp.BandValue = Convert.ToSingle(dictionary[BANDVAL + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }
						
                            try
                            {
                                dictionaryVal = ((string)dictionary[RELNUM + indicator]).Trim();
                                // The relative number must first be a known code in its list and
                                // is then stored as an int; Start and End below follow the same
                                // pattern.
                                if (m_relativeNumberList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.RelativeNumber = Convert.ToInt32(dictionaryVal, System.Globalization.CultureInfo.InvariantCulture);
                                }
                            }
                            catch 
                            {
                            }

                            try
                            {
                                dictionaryVal = ((string)dictionary[START + indicator]).Trim();
                                if (m_startSetpointsList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.Start =  Convert.ToInt32(dictionaryVal, System.Globalization.CultureInfo.InvariantCulture);
                                }
                            }	
                            catch 
                            {
                            }

                            try
                            {
                                dictionaryVal = ((string)dictionary[END + indicator]).Trim();
                                if (m_endSetpointsList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.End =  Convert.ToInt32(dictionaryVal, System.Globalization.CultureInfo.InvariantCulture);
                                }
                            }	
                            catch 
                            {
                            }

                            try
                            {
                                sp.Hysteresis = Convert.ToSingle(dictionary[HYSTER + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }
						

                            try
                            {
                                dictionaryVal = ((string)dictionary[PSHACCM + indicator]).Trim();
                                if (m_pushAccumList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.PushAccum = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }
						
                            try
                            {
                                dictionaryVal = ((string)dictionary[PSHPRINT + indicator]).Trim();
                                if (m_pushPrintList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.PushPrint = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }
						
                            try
                            {
                                dictionaryVal = ((string)dictionary[PSHTARE + indicator]).Trim();
                                if (m_pushTareList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.PushTare = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }
						
                            try
                            {
                                dictionaryVal = ((string)dictionary[ALARM + indicator]).Trim();
                                if (m_alarmList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.Alarm = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }

                            try
                            {
                                dictionaryVal = ((string)dictionary[ACCESS + indicator]).Trim();
                                if (m_accessList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.Access = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }

                            try
                            {
                                dictionaryVal = ((string)dictionary[PREACT + indicator]).Trim();
                                if (m_preactList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.Preact = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }

                            try
                            {
                                sp.PreactValue = Convert.ToSingle(dictionary[PREVAL + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }

                            try
                            {
                                // Integer fields use Convert.ToInt32, which also returns 0 for a
                                // missing key and throws on text such as "4.5".
                                sp.PreactAdjust = Convert.ToInt32(dictionary[PREADJ + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }

                            try
                            {
                                sp.PreactStability = Convert.ToInt32(dictionary[PRESTAB + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }

                            try
                            {
                                sp.PreactCount = Convert.ToInt32(dictionary[PRECOUNT + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }

                            try
                            {
                                sp.PreactBand = Convert.ToSingle(dictionary[PREBAND + indicator], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }

                            try
                            {
                                dictionaryVal = ((string)dictionary[BATCH + indicator]).Trim();
                                if (m_batchList.IsMachineReadablePresent(dictionaryVal))
                                {
                                    sp.Batch = dictionaryVal;
                                }
                            }	
                            catch 
                            {
                            }
                        }
					}
                }
                catch
                {
                }

                // mark settings as not changed
                MarkAsNotDirty();
                // Load changes only the Setpoint objects. The USRINDEX mirror and the getters that
                // read it show the old values until ActivateSetpoint runs, and MarkAsNotDirty has
                // just been called even though values changed.
                ok = true;
            }

            return ok;
		
        }
        
        /// <summary>
        /// Method which sets all member variables to factory defaults.
        /// </summary>
        public void SetToDefaults()
        {
            // Copies each default into the mirror only. Neither the Setpoint objects nor
            // m_batching change, so calling this alone leaves the getters showing defaults while
            // the active Setpoint keeps its own values.
            this.m_setpointNumber[USRINDEX] = m_setpointNumber[DEFINDEX];
            this.m_kind[USRINDEX] = m_kind[DEFINDEX];
            this.m_value[USRINDEX] = m_value[DEFINDEX] ;
            this.m_trip[USRINDEX] = m_trip[DEFINDEX];
            this.m_digitalOutput[USRINDEX] = m_digitalOutput[DEFINDEX];
            this.m_bandValue[USRINDEX] = m_bandValue[DEFINDEX];
            this.m_relativeNumber[USRINDEX] = m_relativeNumber[DEFINDEX];
            this.m_startSetpoint[USRINDEX] = m_startSetpoint[DEFINDEX];
            this.m_endSetpoint[USRINDEX] = m_endSetpoint[DEFINDEX];
            this.m_hysteresis[USRINDEX] = m_hysteresis[DEFINDEX];
            this.m_pushPrint[USRINDEX] = m_pushPrint[DEFINDEX];
            this.m_pushAccum[USRINDEX] = m_pushAccum[DEFINDEX];
            this.m_pushTare[USRINDEX] = m_pushTare[DEFINDEX];
            this.m_alarm[USRINDEX] = m_alarm[DEFINDEX];
            this.m_access[USRINDEX] = m_access[DEFINDEX];
            this.m_preact[USRINDEX] = m_preact[DEFINDEX];
            this.m_preactValue[USRINDEX] = m_preactValue[DEFINDEX] ;
            this.m_preactAdjust[USRINDEX] = m_preactAdjust[DEFINDEX]; 
            this.m_preactStability[USRINDEX] = m_preactStability[DEFINDEX];
            this.m_preactCount[USRINDEX] = m_preactCount[DEFINDEX];
            this.m_preactBand[USRINDEX] = m_preactBand[DEFINDEX];
            this.m_batch[USRINDEX] = m_batch[DEFINDEX];
            // Details have no factory default, so they are blanked.
            this.m_setpointDetails = ""; 
        }

        public void ClearSetpoint(int setpointNumber)
        {
            try
            {
                // The number is 1-based. An out-of-range number makes the ArrayList indexer throw,
                // which is caught and traced below before anything changes.
                Setpoint sp = (Setpoint)m_setpoints[setpointNumber - 1];

                sp.Kind = m_kind[DEFINDEX];
                sp.Value = m_value[DEFINDEX] ;
                sp.Trip = m_trip[DEFINDEX];
                sp.DigitalOutput = m_digitalOutput[DEFINDEX];
                sp.BandValue = m_bandValue[DEFINDEX];
                // Text defaults are converted to the ints that Setpoint holds, as in
                // LoadFactoryDefaults.
                sp.RelativeNumber = Convert.ToInt32(m_relativeNumber[DEFINDEX], System.Globalization.CultureInfo.InvariantCulture);
                sp.Start = Convert.ToInt32(m_startSetpoint[DEFINDEX], System.Globalization.CultureInfo.InvariantCulture);
                sp.End = Convert.ToInt32(m_endSetpoint[DEFINDEX], System.Globalization.CultureInfo.InvariantCulture);
                sp.Hysteresis = m_hysteresis[DEFINDEX];
                sp.PushPrint = m_pushPrint[DEFINDEX];
                sp.PushAccum = m_pushAccum[DEFINDEX];
                sp.PushTare = m_pushTare[DEFINDEX];
                sp.Alarm = m_alarm[DEFINDEX];
                sp.Access = m_access[DEFINDEX];
                sp.Preact = m_preact[DEFINDEX];
                sp.PreactValue = m_preactValue[DEFINDEX];
                sp.PreactAdjust = m_preactAdjust[DEFINDEX];
                sp.PreactStability = m_preactStability[DEFINDEX];
                sp.PreactCount = m_preactCount[DEFINDEX];
                sp.PreactBand = m_preactBand[DEFINDEX];
                sp.Batch = m_batch[DEFINDEX];
                sp.SetpointDetails = "";

                // When the cleared setpoint is the active one, the mirror is reset too, so the
                // getters agree with the object.
                if (m_currentSetpoint.Number == setpointNumber)
                {
                    this.SetToDefaults();
                }

                // Reached only after a successful reset, so a failed lookup does not call
                // MarkAsDirty.
                MarkAsDirty();
            }
            catch (Exception e)
            {
                Trace.WriteLine("Clear setpoint " + setpointNumber + "  " + e.ToString());
            }
        }

        public void ChangeActiveSetpoint(int setpointNumber)
        {
            try
            {
                // This lookup only validates the number, since an out-of-range value throws and is
                // caught below; sp is reassigned by the searches.
                Setpoint sp = (Setpoint)m_setpoints[setpointNumber - 1];

                // With no configured setpoints the active setpoint is left unchanged.
                if( this.ConfiguredCount > 0)
                {
                    // search down first
                    int i = setpointNumber -1;
                    // The downward search checks indexes setpointNumber-1 down to 1; index 0 is
                    // reached only by the upward scan. With only setpoint 2 configured and
                    // setpointNumber 5, it checks indexes 4, 3 and 2, stops at 1, and activates
                    // setpoint 2.
                    if( i > 0 )
                    {
                        do
                        {
                            sp = (Setpoint)m_setpoints[i];
                        
                            // Kind 0 is the value that TypeNames position 0, "OFF", stands for, so
                            // this stops at the first configured setpoint. A configured requested
                            // setpoint is kept as it is.
                            if( sp.Kind != 0 )
                                break;
                            i--;
                        }while( i > 0 );
                    }

                    // now search up
                    if( sp.Kind == 0 )
                    {
                        // Runs when the downward search found nothing; with only setpoint 1
                        // configured and setpointNumber 3, the scan stops at index 0.
                        // ConfiguredCount above being positive means this scan finds a match.
                        i = 0;
                        for (; i < m_setpoints.Count; i++)
                        {
                            sp = (Setpoint)m_setpoints[i];
                        
                            if( sp.Kind != 0 )
                                break;
                        }
                    }

                    // i is an index, so i + 1 turns it into the setpoint number.
                    this.ActivateSetpoint(i + 1);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Clear setpoint " + setpointNumber + "  " + e.ToString());
            }
        }
        /// <summary>
        /// Attempts to fill all data members through a series of request transactions
        /// for each individual property.  If a property is not responded to, or the response
        /// is out of a valid range, the member will be set to its factory default.
        /// </summary>
        /// <param name="comm"></param>
        /// <returns></returns>
        public override bool GetFromIndicator(IIndicatorComm comm)
        {
            string response = "";
         
			// An empty reply keeps the current global batching value.
			response = comm.GetData(BATCHING ,false ,true).Trim();
			if (response.Length > 0)
				m_batching[USRINDEX] = response;


            for (int i = 1; i <= m_setpoints.Count; i++)
            {
                Setpoint sp = (Setpoint)m_setpoints[i - 1];
                // Sending "SETPOINT=n" selects the setpoint that the following unnumbered queries
                // refer to.
                string cmdString = SETPOINT + "=" + sp.Number;
                string rsp = comm.GetData(cmdString ,false ,true).Trim();

                // Reading SETPOINT back and checking that the reply ends with the number confirms
                // the selection; when it does not, this setpoint is left untouched.
                response = comm.GetData(SETPOINT ,false ,true).Trim();
                if (response.EndsWith(sp.Number.ToString(CultureInfo.InvariantCulture)))
                {
                    // The first valid response we get from the setpoint query
                    // tells us what kind of setpoint we have, on off, gross, net
                    // or relative
                    this.ClearSetpoint(sp.Number);

                    // ClearSetpoint on the line before resets the object first, so any field whose
                    // reply fails IsValidResponse ends at its factory default. ClearSetpoint also
                    // calls MarkAsDirty, and nothing here undoes that.
                    response = comm.GetData(KIND ,false ,true).Trim();
                    if (IsValidResponse(response))
                    {
                        // DeriveTypeCode maps the reply through TypeNames; an unknown label gives
                        // Off, which skips every query below.
                        sp.Kind = this.DeriveTypeCode(response);
                    }

                    if (sp.Kind != SetpointKind.Off)
                    {
                        response = comm.GetData(VALUE ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                // A reply that passes IsValidResponse but does not parse falls
                                // back to the factory default, the same value ClearSetpoint
                                // already set.
                                sp.Value = Convert.ToSingle(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.Value = m_value[DEFINDEX];
                            }
                        }

                        response = comm.GetData(TRIP ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            // Text replies are stored as received, without the text-list check
                            // that Load applies.
                            sp.Trip = response;
                        }

                        response = comm.GetData(DIGOUT ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.DigitalOutput = response;
                        }

                        response = comm.GetData(BANDVAL ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.BandValue = Convert.ToSingle(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.BandValue = m_bandValue[DEFINDEX];
                            }
                        }

                        response = comm.GetData(RELNUM ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                // Relative, start and end replies must be integer text; a decimal
                                // reply falls back to the default.
                                sp.RelativeNumber = Convert.ToInt32(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.RelativeNumber = Convert.ToInt32(m_relativeNumber[DEFINDEX], System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }

                        response = comm.GetData(START ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.Start = Convert.ToInt32(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.Start = Convert.ToInt32(m_startSetpoint[DEFINDEX], System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }

                        response = comm.GetData(END ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.End = Convert.ToInt32(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.End = Convert.ToInt32(m_endSetpoint[DEFINDEX], System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }

                        response = comm.GetData(HYSTER ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.Hysteresis = Convert.ToSingle(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.Hysteresis = m_hysteresis[DEFINDEX];
                            }
                        }

                        response = comm.GetData(PSHACCM ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.PushAccum = response;
                        }

                        response = comm.GetData(PSHPRINT ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.PushPrint = response;
                        }

                        response = comm.GetData(PSHTARE ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.PushTare = response;
                        }

                        response = comm.GetData(ALARM ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.Alarm = response;
                        }

                        response = comm.GetData(ACCESS ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.Access = response;
                        }
                        
                        response = comm.GetData(PREACT ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.Preact = response;
                        }

                        response = comm.GetData(PREVAL ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.PreactValue = Convert.ToSingle(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.PreactValue = m_preactValue[DEFINDEX];
                            }
                        }

                        response = comm.GetData(PREADJ ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.PreactAdjust = Convert.ToInt32(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.PreactAdjust = m_preactAdjust[DEFINDEX];
                            }
                        }

                        response = comm.GetData(PRESTAB ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.PreactStability = Convert.ToInt32(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.PreactStability = m_preactStability[DEFINDEX];
                            }
                        }
                        
                        response = comm.GetData(PRECOUNT ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.PreactCount = Convert.ToInt32(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.PreactCount = m_preactCount[DEFINDEX];
                            }
                        }
                        
                        response = comm.GetData(PREBAND ,false ,true).Trim();
                        if (IsValidResponse(response))
                        {
                            try
                            {
                                sp.PreactBand = Convert.ToSingle(response, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                sp.PreactBand = m_preactBand[DEFINDEX];
                            }
                        }
                        
                        response = comm.GetData(BATCH, false, true).Trim();
                        if (IsValidResponse(response))
                        {
                            sp.Batch = response;
                        }
                        // This check runs after the BATCH query, so batch-control kinds end with
                        // "ON" whatever the indicator replied.
                        if (IsBatchControlSetpoint(sp.Kind)) 
                        {
                            sp.Batch = "ON";
                        }
                    }
                }
            }
			// Make sure we end up on the first setpoint
			ActivateSetpoint(1);

			// The ActivateSetpoint(1) call just before reloads the mirror from the refreshed
			// objects, so the getters show setpoint 1 when this returns.
			return true;
		}
        #endregion
        #region Public methods
        public Setpoint GetActiveSetpoint()
        {
            // Returns the live object; changes made through it bypass both the mirror and
            // MarkAsDirty.
            return m_currentSetpoint;
        }

        public Setpoint GetSetpoint(int setpointNumber)
        {
            // Returns null for a number outside 1 to Count, whereas IsBatchSetpoint throws for the
            // same input.
            if ((setpointNumber <= 0) || (setpointNumber > m_setpoints.Count))
            {
                return null;
            }
            else
            {
                return (Setpoint)m_setpoints[setpointNumber - 1];
            }
        }

        public int GetFirstFreeSetpoint()
        {
            // Numbers start at 1, so 0 means every setpoint is configured.
            int ret = 0;

            for (int i = 0; i < m_setpoints.Count; i++)
            {
                Setpoint sp = (Setpoint)m_setpoints[i];

                if (sp.Kind == SetpointKind.Off)
                {
                    ret = sp.Number;
                    break;
                }
            }

            return ret;
        }

		public Setpoint ActivateSetpoint(int setpointNumber)
		{
			// Numbers below 1 return null and leave the active setpoint unchanged. Numbers above
			// Count are not checked here, and the ArrayList indexer throws.
			if (setpointNumber < 1)
			{
				return null;
			}

			m_currentSetpoint = (Setpoint)m_setpoints[setpointNumber - 1];
			// Refreshes the mirror so the getters report the newly active setpoint.
			LoadParameters();

			return m_currentSetpoint;
		}

		public void ChangeKind(SetpointKind kind)
		{
			// Choosing the kind the setpoint already has changes nothing and does not call
			// MarkAsDirty.
			if (kind != m_currentSetpoint.Kind)
			{
                // Moving between weight kinds keeps every other setting; changing Gross to Net
                // keeps the value, trip and preact.
                if (IsWeightSetpoint(m_currentSetpoint.Kind) && IsWeightSetpoint(kind))
                {
                    m_currentSetpoint.Kind = kind;
                    m_kind[USRINDEX] = kind;
                }
                else
                {				
                    // Any other change, such as Gross to Timer, first resets the object and,
                    // because it is active, the mirror to factory defaults, so a weight value of
                    // 500 does not carry over into a time value.
                    ClearSetpoint(m_currentSetpoint.Number);

                    m_currentSetpoint.Kind = kind;
                    m_kind[USRINDEX] = kind;
                }
				
                // Batch-control kinds are forced into batch mode in both the mirror and the
                // object.
                if (this.IsBatchControlSetpoint(kind))
                {
                    m_batch[USRINDEX] = "ON";
                    m_currentSetpoint.Batch = "ON";
                }
				MarkAsDirty();
			}
		}

		public string GetKindName(SetpointKind kind)
		{
			// The kind's position in TypeNames gives its machine name, which the kind list turns
			// into readable text.
			return m_kindList.GetHumanReadable(TypeNames[(int)kind]);
		}

		public SetpointKind GetKindByName(string kindName)
		{
			SetpointKind kind = SetpointKind.Off;
			// Readable text is first mapped to the machine name; an empty result means unknown
			// text and gives Off.
			string actualKindName = m_kindList.GetMachineReadable(kindName.Trim());

			if (actualKindName.Length > 0)
			{
				int i = 0;
				// The loop stops at the last index, so i never leaves the array; the test after
				// the loop decides whether that last position is really a match.
				while ((TypeNames[i] != actualKindName) && (i < TypeNames.GetUpperBound(0)))
				{
					i++;
				}

				if (TypeNames[i] == actualKindName)
				{
					kind = (SetpointKind)i;
				}
			}

			return kind;
		}

        /// <summary>
        /// Gives the same result as GetSptKind: an exact match gives the kind at that position,
        /// anything else gives Off.
        /// </summary>
        public SetpointKind DeriveTypeCode(string TypeLabel)
        {
            SetpointKind ret = SetpointKind.Off;
            int i = 0;
            // Stopping at the upper bound keeps the index in range, and the last name is compared
            // after the loop.
            while (TypeNames[i] != TypeLabel && i < TypeNames.GetUpperBound(0))
            {
                i++;
            }
            if (TypeNames[i] == TypeLabel)
            {
                ret = (SetpointKind)i;
            }

            return ret;
        }

        /// <summary>
        /// Gross, net and the three relative kinds; these decide which fields GetConfigData sends,
        /// which range the Value setter uses, and whether ChangeKind keeps settings.
        /// </summary>
        public bool IsWeightSetpoint(SetpointKind kind)
        {
            return ((kind == SetpointKind.Gross) || 
                    (kind == SetpointKind.Net) ||
                    (kind == SetpointKind.PercentRelative) ||
                    (kind == SetpointKind.PositiveRelative) ||
                    (kind == SetpointKind.NegativeRelative));
        }

        /// <summary>
        /// Timer and Concur, the kinds for which GetConfigData sends START and END.
        /// </summary>
        public bool IsOverlappedSetpoint(SetpointKind kind)
        {
            return ((kind == SetpointKind.Timer) ||
                    (kind == SetpointKind.Concur));
        }

        /// <summary>
        /// Kinds that send no VALUE line in GetConfigData; Pause and WaitSS also count as
        /// batch-control kinds.
        /// </summary>
        public bool IsConditionalSetpoint(SetpointKind kind)
        {
            return ((kind == SetpointKind.Pause) ||
                (kind == SetpointKind.WaitSS) ||
                (kind == SetpointKind.CenterOfZero) ||
                (kind == SetpointKind.InMotion) ||
                (kind == SetpointKind.InRange) ||
                (kind == SetpointKind.NegativeGross) ||
                (kind == SetpointKind.NegativeNet) ||
                (kind == SetpointKind.BatchInProgress));
        }

        /// <summary>
        /// Kinds that Load, GetFromIndicator and ChangeKind force to Batch "ON".
        /// </summary>
        public bool IsBatchControlSetpoint(SetpointKind kind)
        {
            return ((kind == SetpointKind.Delay) ||
                    (kind == SetpointKind.Pause) ||
                    (kind == SetpointKind.WaitSS) ||
                    (kind == SetpointKind.Counter) ||
                    (kind == SetpointKind.AutoJog));
        }

        /// <summary>
        /// The only kinds that send RELNUM.
        /// </summary>
        public bool IsRelativeSetpoint(SetpointKind kind)
        {
            return ((kind == SetpointKind.PercentRelative) ||
                    (kind == SetpointKind.PositiveRelative) ||
                    (kind == SetpointKind.NegativeRelative));
        }

        /// <summary>
        /// Kinds that send the three push-action lines: the weight kinds plus Pause, Delay and
        /// WaitSS.
        /// </summary>
        public bool IsActionAllowed(SetpointKind kind)
        {
            return ((kind == SetpointKind.Gross) ||
                    (kind == SetpointKind.Net) ||
                    (kind == SetpointKind.PercentRelative) ||
                    (kind == SetpointKind.PositiveRelative) ||
                    (kind == SetpointKind.NegativeRelative) ||
                    (kind == SetpointKind.Pause) ||
                    (kind == SetpointKind.Delay) ||
                    (kind == SetpointKind.WaitSS));
        }

        /// <summary>
        /// Kinds that send ALARM: the weight kinds plus Delay and WaitSS.
        /// </summary>
        public bool IsAlarmAllowed(SetpointKind kind)
        {
            return ((kind == SetpointKind.Gross) ||
                    (kind == SetpointKind.Net) ||
                    (kind == SetpointKind.PercentRelative) ||
                    (kind == SetpointKind.PositiveRelative) ||
                    (kind == SetpointKind.NegativeRelative) ||
                    (kind == SetpointKind.Delay) ||
                    (kind == SetpointKind.WaitSS));
        }

        public bool IsBatchSetpoint(int setpointNumber)
        {
            // Unlike GetSetpoint, an out-of-range number throws here instead of returning null.
            // The comparison ignores case, so "on" also counts.
            if ((setpointNumber <= 0) || (setpointNumber > m_setpoints.Count))
            {
                throw new IndexOutOfRangeException("Setpoint Number is out of range.");
            }
            return String.Compare(((Setpoint)m_setpoints[setpointNumber - 1]).Batch, "ON", true, CultureInfo.InvariantCulture) == 0;
        }

        public bool IsAlarmOn()
        {
            // Reads the active Setpoint object itself, not the mirror.
            return (String.Compare(m_currentSetpoint.Alarm, "ON", true, CultureInfo.InvariantCulture) == 0);
        }

        public bool IsCurrentSetpoint(int setpointNumber)
        {
            return (setpointNumber == m_currentSetpoint.Number);
        }

        public void SwapSetpoints(int fromSetpoint, int toSetpoint)
        {
            // References are rewritten before the objects move, because the update methods find
            // setpoints by the numbers they currently hold. Swapping 2 and 5 turns every reference
            // to 2 into 5 and every reference to 5 into 2.
            UpdateRelatives(fromSetpoint, toSetpoint, true);
            UpdateStart(fromSetpoint, toSetpoint, true);
            UpdateEnd(fromSetpoint, toSetpoint, true);

            SwapIndexes(fromSetpoint, toSetpoint);

            // SwapIndexes puts a clone in the target slot, so reactivating binds m_currentSetpoint
            // to the object now numbered toSetpoint, the one that came from fromSetpoint, and
            // refreshes the mirror.
            this.ActivateSetpoint(toSetpoint);

            MarkAsDirty();
        }

        public void MoveSetpoints(int fromSetpoint, int toSetpoint)
        {
            // References are shifted first, with the same rules as the objects below, so the
            // numbers stored in setpoints follow the rotation.
            UpdateRelatives(fromSetpoint, toSetpoint, false);
            UpdateStart(fromSetpoint, toSetpoint, false);
            UpdateEnd(fromSetpoint, toSetpoint, false);

            // move select row to requested row
            // shift other setpoints to fill vacancy
            if (fromSetpoint > toSetpoint)
            {
                // Moving 5 to 2: the object from slot 5 takes slot 2 and number 2, and the loop
                // shifts the old 2, 3 and 4 into slots 3, 4 and 5 with numbers 3, 4 and 5, working
                // from clones taken before each slot is overwritten.
                Setpoint shifter = (Setpoint)((Setpoint)m_setpoints[toSetpoint-1]).Clone();
                m_setpoints[toSetpoint-1] = m_setpoints[fromSetpoint-1];
                ((Setpoint)m_setpoints[toSetpoint-1]).Number = shifter.Number;
                // On the last pass the clone is taken from the moved object, which still sits in
                // slot fromSetpoint as well, so it carries the wrong number until the line after
                // the loop sets slot fromSetpoint back to fromSetpoint.
                for( int i = toSetpoint + 1; i <= fromSetpoint; i++ )
                {
                    Setpoint temp = (Setpoint)((Setpoint)m_setpoints[i-1]).Clone();
                    shifter.Number = temp.Number;
                    m_setpoints[i - 1] = shifter;
                    shifter = temp;
                }
                ((Setpoint)m_setpoints[fromSetpoint-1]).Number = fromSetpoint;
            }
            else
            {
                // Moving 2 to 5: the object from slot 2 takes slot 5 and number 5, and the loop
                // walks down, putting the old 5 in slot 4, the old 4 in slot 3 and the old 3 in
                // slot 2; the line after the loop fixes the number in slot 2.
                Setpoint shifter = (Setpoint)((Setpoint)m_setpoints[toSetpoint-1]).Clone();
                m_setpoints[toSetpoint-1] = m_setpoints[fromSetpoint-1];
                ((Setpoint)m_setpoints[toSetpoint-1]).Number = shifter.Number;
                for( int i = toSetpoint - 1; i >= fromSetpoint; i--)
                {
                    Setpoint temp = (Setpoint)((Setpoint)m_setpoints[i-1]).Clone();
                    shifter.Number = temp.Number;
                    m_setpoints[i-1] = shifter;
                    shifter = temp;
                }
                ((Setpoint)m_setpoints[fromSetpoint-1]).Number = fromSetpoint;
            }

            // Unlike SwapSetpoints, no setpoint is reactivated here, and shifted slots now hold
            // clones rather than the objects that were there before.
            this.MarkAsDirty();
        }
        #endregion
        #region Private methods
        private void SwapIndexes(int fromSetpoint, int toSetpoint)
        {
            // The clone keeps the from setpoint's data after its slot is overwritten; because it
            // is a new object, earlier references to the original no longer point into the list.
            Setpoint toSp = (Setpoint)((Setpoint)m_setpoints[fromSetpoint - 1]).Clone();
            m_setpoints[fromSetpoint - 1] = m_setpoints[toSetpoint - 1];
            m_setpoints[toSetpoint - 1] = toSp;

            // Now correct the numbers
            ((Setpoint)m_setpoints[toSetpoint - 1]).Number = toSetpoint;
            ((Setpoint)m_setpoints[fromSetpoint - 1]).Number = fromSetpoint;
        }

        private void UpdateRelatives(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // if swap, swap references from SP1 to SP2 with references from SP2 to SP1
            if (IsSwap)
            {
                // Matches are collected before any change. Changing references in place would let
                // a reference turned from 2 into 5 be matched again by the 5 test and turned back.
                ArrayList toList = new ArrayList(m_setpoints.Count);
                ArrayList fromList = new ArrayList(m_setpoints.Count);

                foreach (Setpoint sp in m_setpoints)
                {
                    if (sp.RelativeNumber == fromSetpoint)
                    {
                        toList.Add(sp);
                    }

                    if (sp.RelativeNumber == toSetpoint)
                    {
                        fromList.Add(sp);
                    }
                }

                foreach (object sp in toList)
                {
                    ((Setpoint)sp).RelativeNumber = toSetpoint;
                }

                foreach (object sp in fromList)
                {
                    ((Setpoint)sp).RelativeNumber = fromSetpoint;
                }

            }
            // if not swap, isolate setpoints pointing to SP1 and
            // reassign them to SP2, shifting down the other setpoints
            // if we're moving up or up if we're moving down
            else
            {
                // Example: from 5 to 2. References to 5 are set aside, references to 4, 3 and 2
                // become 5, 4 and 3, and then the references set aside become 2.
                if (fromSetpoint > toSetpoint)
                {
                    ArrayList isolatedSetpoints = new ArrayList(m_setpoints.Count);
                
                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (sp.RelativeNumber == fromSetpoint)
                        {
                            isolatedSetpoints.Add(sp);
                        }
                    }

                    // shift relatives pointing from toSetpoint - 1 to fromSetpoint - 1 by 1
                    for (int i = fromSetpoint-1; i >= toSetpoint; i--)
                    {
                        // i runs downward, so a reference raised from 3 to 4 is not seen again in
                        // the pass for 4, which has already run.
                        foreach (Setpoint sp in m_setpoints)
                        {
                            if (sp.RelativeNumber == i)
                            {
                                sp.RelativeNumber = i + 1;
                            }
                        }
                    }

                    // reassign isolated setpoints to toSetpoint
                    foreach (object sp in isolatedSetpoints)
                    {
                        ((Setpoint)sp).RelativeNumber = toSetpoint;
                    }
                }
                else
                {
                    // Example: from 2 to 5. References to 2 are set aside, references to 3, 4 and
                    // 5 become 2, 3 and 4, and then the references set aside become 5. Setting
                    // them aside first keeps them apart from the references that now also read 2.
                    ArrayList isolatedSetpoints = new ArrayList(m_setpoints.Count);

                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (sp.RelativeNumber == fromSetpoint)
                        {
                            isolatedSetpoints.Add(sp);
                        }
                    }

                    // shift relatives pointing from fromSetpoint + 1 to toSetpoint up by 1
                    for (int i = fromSetpoint + 1; i <= toSetpoint; i++)
                    {
                        // i runs upward, so a reference lowered from 4 to 3 is not seen again in
                        // the pass for 3, which has already run.
                        foreach (Setpoint sp in m_setpoints)
                        {
                            if (sp.RelativeNumber == i)
                            {
                                sp.RelativeNumber = i - 1;
                            }
                        }
                    }

                    // reassign isolated setpoints to toSetpoint
                    foreach (object sp in isolatedSetpoints)
                    {
                        ((Setpoint)sp).RelativeNumber = toSetpoint;
                    }
                }
            }
        }

        /// <summary>
        /// The same collect-then-assign and ordered-shift steps as UpdateRelatives, applied to the
        /// Start number each setpoint holds.
        /// </summary>
        private void UpdateStart(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // if swap, swap references from SP1 to SP2 with references from SP2 to SP1
            if (IsSwap)
            {
                // Collecting both lists before assigning keeps a swapped Start value from being
                // swapped back.
                ArrayList toList = new ArrayList(m_setpoints.Count);
                ArrayList fromList = new ArrayList(m_setpoints.Count);

                foreach (Setpoint sp in m_setpoints)
                {
                    if (sp.Start == fromSetpoint)
                    {
                        toList.Add(sp);
                    }

                    if (sp.Start == toSetpoint)
                    {
                        fromList.Add(sp);
                    }
                }

                foreach (object sp in toList)
                {
                    ((Setpoint)sp).Start = toSetpoint;
                }

                foreach (object sp in fromList)
                {
                    ((Setpoint)sp).Start = fromSetpoint;
                }

            }
            // if not swap, isolate setpoints pointing to SP1 and
            // reassign them to SP2, shifting down the other setpoints
            // if we're moving up or up if we're moving down
            else
            {
                if (fromSetpoint > toSetpoint)
                {
                    ArrayList isolatedSetpoints = new ArrayList(m_setpoints.Count);
                
                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (sp.Start == fromSetpoint)
                        {
                            isolatedSetpoints.Add(sp);
                        }
                    }

                    // shift starts pointing from toSetpoint - 1 to fromSetpoint - 1 by 1
                    for (int i = fromSetpoint-1; i >= toSetpoint; i--)
                    {
                        // Downward order keeps a Start value already raised by one from being
                        // raised again.
                        foreach (Setpoint sp in m_setpoints)
                        {
                            if (sp.Start == i)
                            {
                                sp.Start = i + 1;
                            }
                        }
                    }

                    // reassign isolated setpoints to toSetpoint
                    foreach (object sp in isolatedSetpoints)
                    {
                        ((Setpoint)sp).Start = toSetpoint;
                    }
                }
                else
                {
                    ArrayList isolatedSetpoints = new ArrayList(m_setpoints.Count);

                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (sp.Start == fromSetpoint)
                        {
                            isolatedSetpoints.Add(sp);
                        }
                    }

                    // shift starts pointing from fromSetpoint + 1 to toSetpoint up by 1
                    for (int i = fromSetpoint + 1; i <= toSetpoint; i++)
                    {
                        foreach (Setpoint sp in m_setpoints)
                        {
                            // Upward order keeps a Start value already lowered by one from being
                            // lowered again.
                            if (sp.Start == i)
                            {
                                sp.Start = i - 1;
                            }
                        }
                    }

                    // reassign isolated setpoints to tpSetpoint
                    foreach (object sp in isolatedSetpoints)
                    {
                        ((Setpoint)sp).Start = toSetpoint;
                    }
                }
            }
        }

        /// <summary>
        /// The same steps as UpdateRelatives, applied to the End number each setpoint holds.
        /// </summary>
        private void UpdateEnd(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // if swap, swap references from SP1 to SP2 with references from SP2 to SP1
            if (IsSwap)
            {
                ArrayList toList = new ArrayList(m_setpoints.Count);
                ArrayList fromList = new ArrayList(m_setpoints.Count);

                foreach (Setpoint sp in m_setpoints)
                {
                    if (sp.End == fromSetpoint)
                    {
                        toList.Add(sp);
                    }

                    if (sp.End == toSetpoint)
                    {
                        fromList.Add(sp);
                    }
                }

                foreach (object sp in toList)
                {
                    ((Setpoint)sp).End = toSetpoint;
                }

                foreach (object sp in fromList)
                {
                    ((Setpoint)sp).End = fromSetpoint;
                }

            }
            // if not swap, isolate setpoints pointing to SP1 and
            // reassign them to SP2, shifting down the other setpoints
            // if we're moving up or up if we're moving down
            else
            {
                if (fromSetpoint > toSetpoint)
                {
                    ArrayList isolatedSetpoints = new ArrayList(m_setpoints.Count);
                
                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (sp.End == fromSetpoint)
                        {
                            isolatedSetpoints.Add(sp);
                        }
                    }

                    // shift relatives pointing from toSetpoint - 1 to fromSetpoint - 1 by 1
                    for (int i = fromSetpoint-1; i >= toSetpoint; i--)
                    {
                        foreach (Setpoint sp in m_setpoints)
                        {
                            // Downward order keeps an End value already raised by one from being
                            // raised again.
                            if (sp.End == i)
                            {
                                sp.End = i + 1;
                            }
                        }
                    }

                    // reassign isolated setpoints to toSetpoint
                    foreach (object sp in isolatedSetpoints)
                    {
                        ((Setpoint)sp).End = toSetpoint;
                    }
                }
                else
                {
                    ArrayList isolatedSetpoints = new ArrayList(m_setpoints.Count);

                    foreach (Setpoint sp in m_setpoints)
                    {
                        if (sp.End == fromSetpoint)
                        {
                            isolatedSetpoints.Add(sp);
                        }
                    }

                    // shift relatives pointing from fromSetpoint + 1 to toSetpoint up by 1
                    for (int i = fromSetpoint + 1; i <= toSetpoint; i++)
                    {
                        foreach (Setpoint sp in m_setpoints)
                        {
                            // Upward order keeps an End value already lowered by one from being
                            // lowered again.
                            if (sp.End == i)
                            {
                                sp.End = i - 1;
                            }
                        }
                    }

                    // reassign isolated setpoints to toSetpoint
                    foreach (object sp in isolatedSetpoints)
                    {
                        ((Setpoint)sp).End = toSetpoint;
                    }
                }
            }
        }

        #endregion

        #region Public Properties
        public int MaxTimeValue
        {
            get
            {
                return MAX_TIME_VALUE;
            }
        }

        public int MaxPreactCount
        {
            get
            {
                return MAX_PREACT_COUNT;
            }
        }

        public int MaxPercent
        {
            get
            {
                return MAX_PERCENT;
            }
        }
        
        /// <summary>
        /// Counts setpoints whose kind is not Off by walking the list on each read;
        /// ChangeActiveSetpoint uses it to decide whether to search at all.
        /// </summary>
        public int ConfiguredCount
        {
            get
            {
                int count = 0;
                foreach(Setpoint setpoint in m_setpoints)
                {
                    if(setpoint.Kind != SetpointKind.Off)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// The size of the list, fixed at construction from the dataset's Count attribute.
        /// </summary>
        public int SetpointsCount
        {
            get
            {
                return m_setpoints.Count;
            }
        }

        public int SetpointNumber
        {
            get
            {
                return m_currentSetpoint.Number;
            }
        }

        public string GlobalBatching
        {
            get
            {
                // The stored value is a machine-readable code, and the list turns it into readable
                // text.
                return m_globalBatchList.GetHumanReadable(this.m_batching[USRINDEX]);
            }
            set
            {
                // The setter takes readable text; an empty mapping means the text is unknown, and
                // the setter throws without changing anything.
                string setVal = m_globalBatchList.GetMachineReadable(value);
                if (setVal.Length > 0)
                {
                    this.m_batching[USRINDEX] = setVal;

                    MarkAsDirty();
                }
                else
                {
                    throw new ApplicationException("Value out of range");
                }
            }
        }

        public TextList GlobalBatchingList
        {
            get
            {
                return m_globalBatchList;
            }
        }

		/// <summary>
		/// The getter reads the mirror, so it reflects the active setpoint as of the last
		/// ActivateSetpoint, ChangeKind or setter call.
		/// </summary>
		public string Trip
		{
			get
			{
				return m_tripList.GetHumanReadable(m_trip[USRINDEX]);
			}
			set
			{
				// The readable text is mapped to its code, and the code is written to both the
				// mirror and the active Setpoint; unknown text throws before any write.
				string setVal = m_tripList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_trip[USRINDEX] = setVal;
					m_currentSetpoint.Trip = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public TextList TripList
		{
			get
			{
				return m_tripList;
			}
		}

        public string Batch
        {
            get
            {
                return m_batchList.GetHumanReadable(this.m_batch[USRINDEX]);
            }
            set
            {
                // Batch follows the same translate-then-write pattern as Trip, and ChangeKind sets
                // it to "ON" for batch-control kinds.
                string setVal = m_batchList.GetMachineReadable(value);
                if (setVal.Length > 0)
                {
                    this.m_batch[USRINDEX] = setVal;
                    this.m_currentSetpoint.Batch = setVal;

                    MarkAsDirty();
                }
                else
                {
                    throw new ApplicationException("Value out of range");
                }
            }
        }

        public TextList BatchList
        {
            get
            {
                return m_batchList;
            }
        }

		public float Value
		{
			get
			{
				// Unlike most getters here, Value reads the Setpoint object rather than the
				// mirror.
				return m_currentSetpoint.Value;
			}
			set
			{
                // The upper limit depends on the current kind: weight kinds may go up to
                // MaxWeightValue, and other kinds up to 999, so a Timer value of 1000 throws while
                // the same value on a Gross setpoint may pass. Negative values always throw.
                if ((value < 0) || ((IsWeightSetpoint(m_currentSetpoint.Kind) && value > MaxWeightValue) ||
                    (!IsWeightSetpoint(m_currentSetpoint.Kind) && value > MaxTimeValue)))
                {
                    throw new ApplicationException("Value out of range");
                }
				this.m_value[USRINDEX] = value;
                m_currentSetpoint.Value = value;

                MarkAsDirty();
			}
		}

        public float BandValue
        {
            get
            {
                return m_bandValue[USRINDEX];
            }
            set
            {
                // Band value is a weight, so it is checked against MaxWeightValue whatever the
                // kind.
                if ((value < 0) || (value > MaxWeightValue))
                {
                    throw new ApplicationException("Value out of range");
                }

                this.m_bandValue[USRINDEX] = value;
                m_currentSetpoint.BandValue = value;

                MarkAsDirty();
            }
        }

		public string DigitalOutput
		{
			get
			{
				return m_digitalOutputList.GetHumanReadable(m_digitalOutput[USRINDEX]);
			}
			set
			{
				// Unknown text throws before any write, so MarkAsDirty is reached only after a
				// successful change.
				string setVal = m_digitalOutputList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_digitalOutput[USRINDEX] = setVal;
					m_currentSetpoint.DigitalOutput = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}

		public TextList DigitalOutputList
		{
			get
			{
				return m_digitalOutputList;
			}
		}

        public string RelativeNumber
        {
            get
            {
                return m_relativeNumberList.GetHumanReadable(m_relativeNumber[USRINDEX]);
            }
            set
            {
                // Besides being a known code, the list entry must be integer text, because it is
                // also stored as an int on the Setpoint.
                string setVal = m_relativeNumberList.GetMachineReadable(value);
                if (setVal.Length > 0)
                {
                    this.m_relativeNumber[USRINDEX] = setVal;
                    m_currentSetpoint.RelativeNumber = Convert.ToInt32(setVal, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new ApplicationException("Value out of range");
                }

                MarkAsDirty();
            }
        }

        public TextList RelativeNumberList
        {
            get
            {
                return m_relativeNumberList;
            }
        }

        public string Start
        {
            get
            {
                return m_startSetpointsList.GetHumanReadable(m_startSetpoint[USRINDEX]);
            }
            set
            {
                // Start shares the integer-text rule of RelativeNumber.
                string setVal = m_startSetpointsList.GetMachineReadable(value);
                if (setVal.Length > 0)
                {
                    this.m_startSetpoint[USRINDEX] = setVal;
                    m_currentSetpoint.Start = Convert.ToInt32(setVal, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new ApplicationException("Value out of range");
                }

                MarkAsDirty();
            }
        }

        public TextList StartList
        {
            get
            {
                return m_startSetpointsList;
            }
        }

        public string End
        {
            get
            {
                return m_endSetpointsList.GetHumanReadable(m_endSetpoint[USRINDEX]);
            }
            set
            {
                // End shares the integer-text rule of RelativeNumber.
                string setVal = m_endSetpointsList.GetMachineReadable(value);
                if (setVal.Length > 0)
                {
                    this.m_endSetpoint[USRINDEX] = setVal;
                    m_currentSetpoint.End = Convert.ToInt32(setVal, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new ApplicationException("Value out of range");
                }

                MarkAsDirty();
            }
        }

        public TextList EndList
        {
            get
            {
                return m_endSetpointsList;
            }
        }

		public string PushAccum
		{
			get
			{
				return m_pushAccumList.GetHumanReadable(m_pushAccum[USRINDEX]);
			}
			set
			{
				// Push actions are stored and validated for any kind, even though GetConfigData
				// sends them only when IsActionAllowed is true.
				string setVal = m_pushAccumList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_pushAccum[USRINDEX] = setVal;
					m_currentSetpoint.PushAccum = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}


		public TextList PushAccumList
		{
			get
			{
				return m_pushAccumList;
			}
		}
		public string PushPrint
		{
			get
			{
				return m_pushPrintList.GetHumanReadable(m_pushPrint[USRINDEX]);
			}
			set
			{
				// Same pattern as PushAccum, backed by the push-print list.
				string setVal = m_pushPrintList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_pushPrint[USRINDEX] = setVal;
					m_currentSetpoint.PushPrint = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}


		public TextList PushPrintList
		{
			get
			{
				return m_pushPrintList;
			}
		}
		public string PushTare
		{
			get
			{
				return m_pushTareList.GetHumanReadable(m_pushTare[USRINDEX]);
			}
			set
			{
				// Same pattern as PushAccum, backed by the push-tare list.
				string setVal = m_pushTareList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_pushTare[USRINDEX] = setVal;
					m_currentSetpoint.PushTare = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}


		public TextList PushTareList
		{
			get
			{
				return m_pushTareList;
			}
		}
		public string Access
		{
			get
			{
				return m_accessList.GetHumanReadable(m_access[USRINDEX]);
			}
			set
			{
				// Access is sent for every kind other than Off.
				string setVal = m_accessList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_access[USRINDEX] = setVal;
					m_currentSetpoint.Access = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}


		public TextList AccessList
		{
			get
			{
				return m_accessList;
			}
		}
		public string Alarm
		{
			get
			{
				return m_alarmList.GetHumanReadable(m_alarm[USRINDEX]);
			}
			set
			{
				// The stored code is sent only for kinds that pass IsAlarmAllowed; IsAlarmOn
				// compares it with "ON".
				string setVal = m_alarmList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_alarm[USRINDEX] = setVal;
					m_currentSetpoint.Alarm = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}


		public TextList AlarmList
		{
			get
			{
				return m_alarmList;
			}
		}

        public float Hysteresis
        {
            get
            {
                return m_hysteresis[USRINDEX];
            }
            set
            {
                // Hysteresis is a weight and shares the 0 to MaxWeightValue range of BandValue;
                // GetConfigData sends it only for trips not ending in "BAND".
                if ((value < 0) || (value > MaxWeightValue))
                {
                    throw new ApplicationException("Value out of range");
                }
                else
                {
                    this.m_hysteresis[USRINDEX] = value;
                    m_currentSetpoint.Hysteresis = value;
                    MarkAsDirty();
                }
            }
        }

        public float PreactValue
        {
            get
            {
                return m_preactValue[USRINDEX];
            }
            set
            {
                // Preact value is checked against the weight limit; GetConfigData sends it
                // whenever preact is not "off".
                if ((value < 0) || (value > MaxWeightValue))
                {
                    throw new ApplicationException("Value out of range");
                }
                else
                {
                    m_preactValue[USRINDEX] = value;
                    m_currentSetpoint.PreactValue = value;
                    MarkAsDirty();
                }
            }
        }
		public string Preact
		{
			get
			{
				return m_preactList.GetHumanReadable(m_preact[USRINDEX]);
			}
			set
			{
				// The stored code decides which preact lines GetConfigData sends: "off" sends none
				// after PREACT, while "learn" and "flow" send the full set.
				string setVal = m_preactList.GetMachineReadable(value);
				if (setVal.Length > 0)
				{
					this.m_preact[USRINDEX] = setVal;
					m_currentSetpoint.Preact = setVal;
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}

				MarkAsDirty();
			}
		}


		public TextList PreactList
		{
			get
			{
				return m_preactList;
			}
		}

		/// <summary>
		/// There is no Kind setter; kind changes go through ChangeKind so that settings are reset
		/// and batch mode is applied.
		/// </summary>
		public TextList KindList
		{
			get
			{
				return m_kindList;
			}
		}

        public string SetpointDetails
        {
            get
            {
                return m_setpointDetails;
            }
            set
            {
                // Details are free text with no list or range check; CustomSave and CustomLoad
                // carry them outside the indicator commands.
                m_setpointDetails = value;
                m_currentSetpoint.SetpointDetails = value;

                MarkAsDirty();
            }
        }

        public float PreactBand
        {
            get
            {
                return m_preactBand[USRINDEX];
            }
            set
            {
                // Preact band uses the weight limit, like BandValue.
                if ((value < 0) || (value > MaxWeightValue))
                {
                    throw new ApplicationException("Value out of range");
                }
                else
                {
                    m_preactBand[USRINDEX] = value;
                    m_currentSetpoint.PreactBand = value;
                    MarkAsDirty();
                }
            }
        }

        public int PreactStability
        {
            get
            {
                return m_preactStability[USRINDEX];
            }
            set
            {
                // The range is 0 to 999, the same as time-based values.
                if ((value < 0) || 
                    // Preact stability is a time range and not a weight range.
                    (value > MaxTimeValue))
                {
                    throw new ApplicationException("Value out of range");
                }
                else
                {
                    m_preactStability[USRINDEX] = value;
                    m_currentSetpoint.PreactStability = value;
                    MarkAsDirty();
                }
            }
        }

        public int PreactAdjust
        {
            get
            {
                return m_preactAdjust[USRINDEX];
            }
            set
            {
                // The range is 0 to 99.
                if ((value < 0) || 
                    // Preact adjust has a max value of 99 instead of equal to max weight.
                    (value > MaxPercent))
                {
                    throw new ApplicationException("Value out of range");
                }
                else
                {
                    m_preactAdjust[USRINDEX] = value;
                    m_currentSetpoint.PreactAdjust = value;
                    MarkAsDirty();
                }
            }
        }

        public int PreactCount
        {
            get
            {
                return m_preactCount[USRINDEX];
            }
            set
            {
                // The range is 0 to 9999.
                if ((value < 0) || (value > MaxPreactCount))
                {
                    throw new ApplicationException("Value out of range");
                }
                else
                {
                    m_preactCount[USRINDEX] = value;
                    m_currentSetpoint.PreactCount = value;
                    MarkAsDirty();
                }
            }
        }
        #endregion         
	}


}
