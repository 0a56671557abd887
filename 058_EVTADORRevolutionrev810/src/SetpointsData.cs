using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
    /// Singleton class container for Setpoints.
	/// </summary>
    public sealed class SetpointsData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable, IChildCustomPersist
	{
        private int m_numberOfSetpoints = 0;
        private string m_setpointDetails = "";

        // TextList classes
        private static TextList m_Kinds;
        private static TextList m_Trips;
        private static TextList m_DigOuts;
        private static TextList m_RelNbrs;
        private static TextList m_SptNames;
        private static TextList m_StartSpts;
        private static TextList m_EndSpts;
        private static TextList m_PushPrints;
        private static TextList m_PushAccums;
        private static TextList m_PushTares;
        private static TextList m_Alarms;
        private static TextList m_Accesses;
        private static TextList m_Preacts;
        private static TextList m_Batches;
        private static TextList m_GlobalBatching;
        private static TextList m_sources;

        // These items can only be defaulted.
        public string[] TypeNames = new string[] {"OFF", "GROSSSP", "NETSP", "+RELSP", "-RELSP", "%RELSP", 
												   "PAUSE", "DELAY", "WAITSS", "TIMER", "COZ", "AUTOJOG", "CONCUR",
												   "INMOTON", "INRANGE", "COUNTER", "-GROSS", "-NET", "BATCHPR"};

        // Singleton instance variable
        private static SetpointsData m_singletonInstance = null;

        // IIndicator interface for this class
        private static IIndicator m_Indicator;

        // Factory Default and User settings in arrays
        private string[] m_Batching = new string[2];

        private int[] m_SptNumber = new int[2];
        private eSptKind[] m_Kind = new eSptKind[2];
        private float[] m_Value = new float[2];
        private string[] m_Trip = new string[2];
        private string[] m_DigOut = new string[2];
        private string[] m_SptName = new string[2];
        private float[] m_BandVal = new float[2];
        private string[] m_RelNbr = new string[2];
        private string[] m_StartSpt = new string[2];
        private string[] m_EndSpt = new string[2];
        private float[] m_Hysteresis = new float[2];
        private string[] m_PushPrint = new string[2];
        private string[] m_PushAccum = new string[2];
        private string[] m_PushTare = new string[2];
        private string[] m_Alarm = new string[2];
        private string[] m_Access = new string[2];
        private string[] m_Preact = new string[2];
        private float[] m_PreactVal = new float[2];
        private string[] m_Batch = new string[2];
        private string[] m_source = new string[2];

        // Private constants
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
		
		private const int MAX_TIME_VALUE = 999;
		private const int MAX_PREACT_COUNT = 9999;
		private const int MAX_PERCENT = 99;
		
		private const string SETPOINT = "SETPOINT";
		private const string KIND = "KIND";
		private const string VALUE = "VALUE";
		private const string TRIP = "TRIP";
		private const string DIGOUT = "DIGOUT";
		private const string NAME = "NAME";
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
		private const string BATCH = "BATCH";
		private const string BATCHING = "BATCHNG";
		private const string SOURCE = "SOURCE";
		private const string NEWLINE = "\r\n";

        // Private data members
        private ArrayList m_Setpoints;
        private Setpoint m_CurrentSpt;
        private PromptsData m_Prompts;

		#region Constructor/destructor


        /// <summary>
        /// Default Private Constructor
        /// </summary>
        /// <remarks>
        /// Forces users to create using Create call
        /// </remarks>
        private SetpointsData(XmlDocument xmlDoc, PromptsData PromptsObj, Indicator indicator)
            : base(xmlDoc, SetpointsData.XPATH, indicator)
        {
            //Get data
            this.m_Prompts = PromptsObj;

            // Handle Lists
            LoadLists(xmlDoc);

            // Choose the current data
            this.ActivateSetpoint(1);

            // The user batching value starts equal to the default. This relies on the defaults
            // having been loaded before this point.
            this.m_Batching[USRINDEX] = this.m_Batching[DEFINDEX];
            m_Indicator = indicator;
        }

        /// <summary>
        /// Part of the singleton pattern.  Do not call Dispose.
        /// Use SetpointsData.Create();
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public static SetpointsData Create(XmlDocument xmlDoc, PromptsData PromptsObj, Indicator indicator)
		{
            // Only the first call constructs the instance. Arguments passed to later calls are
            // ignored until Dispose clears the instance.
            if (m_singletonInstance == null)
			{
                m_singletonInstance = new SetpointsData(xmlDoc, PromptsObj, indicator);
			}
            return m_singletonInstance;
		}

		#endregion


		#region IDisposable Members

        /// <summary>
        /// Part of the singleton pattern.  Do not call this.
        /// </summary>
		public void Dispose() 
		{ 
            // Clearing the instance lets the next Create build a fresh one. Because the TextLists
            // are static, that rebuild also replaces them for any holder of an old instance.
            m_singletonInstance = null; 
		}

		#endregion


		#region Abstract method overrides

        /// <summary>
        /// Used for Trace logging purposes
        /// </summary>
        /// <returns>Name of this instantiated object</returns>
        protected internal override string ObjectName()
		{
			return "Setpoints Data";
		}


        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }


        /// <summary>
        /// Load the factory defaults and sets to user settings
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // Defaults are parsed with the invariant culture, so the default file uses '.' as
                // the decimal separator regardless of machine settings.
                this.m_SptNumber[DEFINDEX] = Convert.ToInt32(GetDefaultValue(SETPOINT), CultureInfo.InvariantCulture);
                
                string s = GetDefaultValue(KIND);
                this.m_Kind[DEFINDEX] = GetSptKind(s);
                
                this.m_Value[DEFINDEX] = Convert.ToSingle(GetDefaultValue(VALUE), CultureInfo.InvariantCulture);
                this.m_Trip[DEFINDEX] = GetDefaultValue(TRIP);
                this.m_DigOut[DEFINDEX] = GetDefaultValue(DIGOUT);
                this.m_SptName[DEFINDEX] = GetDefaultValue(NAME);
                this.m_BandVal[DEFINDEX] = Convert.ToSingle(GetDefaultValue(BANDVAL), CultureInfo.InvariantCulture);
                this.m_RelNbr[DEFINDEX] = GetDefaultValue(RELNUM);
                this.m_StartSpt[DEFINDEX] = GetDefaultValue(START);
                this.m_EndSpt[DEFINDEX] = GetDefaultValue(END);
                this.m_Hysteresis[DEFINDEX] = Convert.ToSingle(GetDefaultValue(HYSTER), CultureInfo.InvariantCulture);
                this.m_PushPrint[DEFINDEX] = GetDefaultValue(PSHPRINT);
                this.m_PushAccum[DEFINDEX] = GetDefaultValue(PSHACCM);
                this.m_PushTare[DEFINDEX] = GetDefaultValue(PSHTARE);
                this.m_Alarm[DEFINDEX] = GetDefaultValue(ALARM);
                this.m_Access[DEFINDEX] = GetDefaultValue(ACCESS);
                this.m_Preact[DEFINDEX] = GetDefaultValue(PREACT);
                this.m_PreactVal[DEFINDEX] = Convert.ToSingle(GetDefaultValue(PREVAL), CultureInfo.InvariantCulture);
                this.m_Batch[DEFINDEX] = GetDefaultValue(BATCH);
                this.m_source[DEFINDEX] = GetDefaultValue(SOURCE);
                this.m_Batching[DEFINDEX] = GetDefaultValue(BATCHING);

                // The default values are copied into the user slot first, because the loop below
                // builds every setpoint from the user slot.
                SetToDefaults();

                XmlNode node = xmlDoc.SelectSingleNode(XPATH + "//Setpoints");
                string countText = ((XmlElement)node).Attributes["Count"].Value.Trim();
                // If the Count attribute is not a valid integer, 8 setpoints are used. A missing
                // node or attribute throws before the list is built, and the error is only traced.
                this.m_numberOfSetpoints = 8;
                try
                {
                    this.m_numberOfSetpoints = Convert.ToInt32(countText, CultureInfo.InvariantCulture);
                }
                catch
                { }

                this.m_Setpoints = new ArrayList();
                for (int i = 0; i < this.m_numberOfSetpoints; i++)
                {
                    // Setpoints are numbered from 1, so entry i in the list is always setpoint i +
                    // 1.
                    Setpoint spt = new Setpoint(i + 1);
                    spt.Kind = this.m_Kind[USRINDEX];
                    spt.Value = this.m_Value[USRINDEX];
                    spt.Trip = this.m_Trip[USRINDEX];
                    spt.DigOut = this.m_DigOut[USRINDEX];
                    spt.Name = this.m_SptName[USRINDEX];
                    spt.BandVal = this.m_BandVal[USRINDEX];
                    // RelNbr, Start and End are stored as strings in the defaults and converted to
                    // integers per setpoint. A non-numeric default aborts the loop, and the error
                    // is only traced.
                    spt.RelNbr = Convert.ToInt32(this.m_RelNbr[USRINDEX]);
                    spt.Start = Convert.ToInt32(this.m_StartSpt[USRINDEX]);
                    spt.End = Convert.ToInt32(this.m_EndSpt[USRINDEX]);
                    spt.Hysteresis = this.m_Hysteresis[USRINDEX];
                    spt.PushPrint = this.m_PushPrint[USRINDEX];
                    spt.PushAccum = this.m_PushAccum[USRINDEX];
                    spt.PushTare = this.m_PushTare[USRINDEX];
                    spt.Alarm = this.m_Alarm[USRINDEX];
                    spt.Access = this.m_Access[USRINDEX];
                    spt.Preact = this.m_Preact[USRINDEX];
                    spt.PreactVal = this.m_PreactVal[USRINDEX];
                    spt.Batch = this.m_Batch[USRINDEX];
                    spt.Source = this.m_source[USRINDEX];

                    this.m_Setpoints.Add(spt);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }


        /// <summary>
        /// Load the listboxes
        /// </summary>
        /// <param name="xmlDoc">XML doc containing the Machine Readables</param>
        private void LoadLists(XmlDocument xmlDoc)
        {
            try
            {
                m_Kinds = new TextList(GetHRValue(KIND), GetMRValue(KIND));
                m_Trips = new TextList(GetHRValue(TRIP), GetMRValue(TRIP));
                m_DigOuts = new TextList(GetHRValue(DIGOUT), GetMRValue(DIGOUT));
                m_RelNbrs = new TextList(GetHRValue(RELNUM), GetMRValue(RELNUM));
                m_SptNames = new TextList(GetHRValue(NAME), GetMRValue(NAME));
                m_StartSpts = new TextList(GetHRValue(START), GetMRValue(START));
                m_EndSpts = new TextList(GetHRValue(END), GetMRValue(END));
                m_PushPrints = new TextList(GetHRValue(PSHPRINT), GetMRValue(PSHPRINT));
                m_PushAccums = new TextList(GetHRValue(PSHACCM), GetMRValue(PSHACCM));
                m_PushTares = new TextList(GetHRValue(PSHTARE), GetMRValue(PSHTARE));
                m_Alarms = new TextList(GetHRValue(ALARM), GetMRValue(ALARM));
                m_Accesses = new TextList(GetHRValue(ACCESS), GetMRValue(ACCESS));
                m_Preacts = new TextList(GetHRValue(PREACT), GetMRValue(PREACT));
                m_Batches = new TextList(GetHRValue(BATCH), GetMRValue(BATCH));
                // Sources are built through CreateTextList, while every other list pairs its
                // human-readable and machine-readable values here directly.
                m_sources = CreateTextList(SOURCE);
                m_GlobalBatching = new TextList(GetHRValue(BATCHING), GetMRValue(BATCHING));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }


        /// <summary>
        /// Called from ActivateSetpoint - explodes current setpoint onto data members
        /// </summary>
        private void LoadParameters()
        {
            // The user slot mirrors the current setpoint. Property getters read these arrays, so
            // they are stale until this runs after a switch of setpoint.
            this.m_Kind[USRINDEX] = this.m_CurrentSpt.Kind;
            this.m_Value[USRINDEX] = this.m_CurrentSpt.Value;
            this.m_Trip[USRINDEX] = this.m_CurrentSpt.Trip;
            this.m_DigOut[USRINDEX] = this.m_CurrentSpt.DigOut;
            this.m_SptName[USRINDEX] = this.m_CurrentSpt.Name;
            this.m_BandVal[USRINDEX] = this.m_CurrentSpt.BandVal;
            // RelNbr, Start and End are stored as strings in the user slot so the TextList lookups
            // in the properties can use them.
            this.m_RelNbr[USRINDEX] = this.m_CurrentSpt.RelNbr.ToString();
            this.m_StartSpt[USRINDEX] = this.m_CurrentSpt.Start.ToString();
            this.m_EndSpt[USRINDEX] = this.m_CurrentSpt.End.ToString();
            this.m_Hysteresis[USRINDEX] = this.m_CurrentSpt.Hysteresis;
            this.m_PushPrint[USRINDEX] = this.m_CurrentSpt.PushPrint;
            this.m_PushAccum[USRINDEX] = this.m_CurrentSpt.PushAccum;
            this.m_PushTare[USRINDEX] = this.m_CurrentSpt.PushTare;
            this.m_Alarm[USRINDEX] = this.m_CurrentSpt.Alarm;
            this.m_Access[USRINDEX] = this.m_CurrentSpt.Access;
            this.m_Preact[USRINDEX] = this.m_CurrentSpt.Preact;
            this.m_PreactVal[USRINDEX] = this.m_CurrentSpt.PreactVal;
            this.m_Batch[USRINDEX] = this.m_CurrentSpt.Batch;
            this.m_source[USRINDEX] = this.m_CurrentSpt.Source;
            this.m_setpointDetails = this.m_CurrentSpt.SetpointDetails;
        }


        /// <summary>
        /// Gets our current data and returns it as a config string
        /// </summary>
        /// <returns>Configuration data</returns>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxDataLength);

            // The global batching line always comes first, before any SETPOINT block.
            sb.Append(BATCHING + "=" + this.m_Batching[USRINDEX] + NEWLINE);
            for (int i = 0; i < this.m_Setpoints.Count; i++)
            {
                Setpoint spt = (Setpoint)this.m_Setpoints[i];

                sb.Append(SETPOINT + "=" + spt.SptNumber.ToString() + NEWLINE);
                // TypeNames is indexed by the eSptKind value, so the array order must match the
                // enum order exactly. Reordering either one sends the wrong KIND text.
                string s = TypeNames[(int)spt.Kind];

                sb.Append(KIND + "=" + s + NEWLINE);
                // An OFF setpoint sends only its SETPOINT and KIND lines. Every other field is
                // left out.
                if (spt.Kind != eSptKind.eOff)
                {
                    sb.Append(NAME + "=" + spt.Name + NEWLINE);
                    sb.Append(SOURCE + "=" + spt.Source + NEWLINE);

                    if (IsWeightSetpoint(spt.Kind))
                    {
                        // RELNUM is sent only for the three relative kinds, which are a subset of
                        // the weight kinds.
                        if(IsRelativeSetpoint(spt.Kind))
                            sb.Append(RELNUM + "=" + spt.RelNbr.ToString() + NEWLINE);

                        sb.Append(BATCH + "=" + spt.Batch + NEWLINE);
                        sb.Append(TRIP + "=" + spt.Trip + NEWLINE);
                        sb.Append(VALUE + "=" + spt.Value.ToString() + NEWLINE);

                        // A trip ending in BAND sends BANDVAL instead of HYSTER; the two are never
                        // sent together.
                        if (spt.Trip.EndsWith("BAND"))
                            sb.Append(BANDVAL + "=" + spt.BandVal.ToString() + NEWLINE);
                        else
                            sb.Append(HYSTER + "=" + spt.Hysteresis.ToString() + NEWLINE);

                        sb.Append(PREACT + "=" + spt.Preact + NEWLINE);
                        // PREVAL is sent only when PREACT is anything other than OFF. Surrounding
                        // spaces on PREACT are ignored.
                        if(spt.Preact.Trim() != "OFF")
                            sb.Append(PREVAL + "=" + spt.PreactVal.ToString() + NEWLINE);
                    }
                    else
                        if (!IsConditionalSetpoint(spt.Kind))
                            sb.Append(VALUE + "=" + spt.Value.ToString() + NEWLINE);

                    // START and END are sent only for TIMER and CONCUR, the same kinds that
                    // IsOverlappedSetpoint reports.
                    if (spt.Kind == eSptKind.eTimer || spt.Kind == eSptKind.eConcur)
                    {
                        sb.Append(START + "=" + spt.Start.ToString() + NEWLINE);
                        sb.Append(END + "=" + spt.End.ToString() + NEWLINE);
                    }

                    sb.Append(DIGOUT + "=" + spt.DigOut + NEWLINE);
                    sb.Append(ACCESS + "=" + spt.Access + NEWLINE);

                    if (IsActionAllowed(spt.Kind))
                    {
                        sb.Append(PSHACCM + "=" + spt.PushAccum + NEWLINE);
                        sb.Append(PSHPRINT + "=" + spt.PushPrint + NEWLINE);
                        sb.Append(PSHTARE + "=" + spt.PushTare + NEWLINE);
                    }

                    if (IsAlarmAllowed(spt.Kind))
                        sb.Append(ALARM + "=" + spt.Alarm + NEWLINE);
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Verifies that the combination of definitions works and that we have valid Machine Readables
        /// </summary>
        /// <returns>true if no errors occured; otherwise false</returns>
        private bool VerifyParameters()
        {
            bool boolReturnCode = true;

            StringBuilder sb = new StringBuilder();

            // Test for blank Parms
            if (this.m_SptNumber[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - SETPOINT\n");
            if (this.m_Kind[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - KIND\n");
            if (this.m_Value[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - VALUE\n");
            if (this.m_Trip[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - TRIP\n");
            if (this.m_DigOut[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - DIGOUT\n");
            if (this.m_SptName[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - NAME\n");
            if (this.m_BandVal[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - BANDVAL\n");
            if (this.m_RelNbr[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - RELNUM\n");
            if (this.m_StartSpt[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - START\n");
            if (this.m_EndSpt[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - END\n");
            if (this.m_Hysteresis[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - HYSTER\n");
            if (this.m_PushPrint[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PSHPRINT\n");
            if (this.m_PushAccum[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PSHACCM\n");
            if (this.m_PushTare[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PSHTARE\n");
            if (this.m_Alarm[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ALARM\n");
            if (this.m_Access[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ACCESS\n");
            if (this.m_Preact[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PREACT\n");
            if (this.m_PreactVal[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PREVAL\n");
            if (this.m_Batch[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - BATCH\n");

            // Test for empty text lists
            if (m_Kinds.Count <= 1)
                sb.Append("Empty Textlist  - KIND\n");
            if (m_Trips.Count <= 1)
                sb.Append("Empty Textlist  - TRIP\n");
            if (m_DigOuts.Count <= 1)
                sb.Append("Empty Textlist  - DIGOUT\n");
            if (m_RelNbrs.Count <= 1)
                sb.Append("Empty Textlist  - RELNUM\n");
            if (m_StartSpts.Count <= 1)
                sb.Append("Empty Textlist  - START\n");
            if (m_EndSpts.Count <= 1)
                sb.Append("Empty Textlist  - END\n");
            if (m_PushAccums.Count <= 1)
                sb.Append("Empty Textlist  - PSHACCM\n");
            if (m_PushPrints.Count <= 1)
                sb.Append("Empty Textlist  - PSHPRINT\n");
            if (m_PushTares.Count <= 1)
                sb.Append("Empty Textlist  - PSHTARE\n");
            if (m_Alarms.Count <= 1)
                sb.Append("Empty Textlist  - ALARM\n");
            if (m_Accesses.Count <= 1)
                sb.Append("Empty Textlist  - ACCESS\n");
            if (m_Preacts.Count <= 1)
                sb.Append("Empty Textlist  - PREACT\n");
            if (m_Batches.Count <= 1)
                sb.Append("Empty Textlist  - BATCH\n");

            // show errors if any
            if (sb.Length > 0)
            {
                // Problems are only traced; the caller sees just the false result.
                System.Diagnostics.Trace.WriteLine(sb.ToString());
                boolReturnCode = false;
            }
            return boolReturnCode;
        }


        /// <summary>
        /// gets the kind that corresponds to the string passed in
        /// </summary>
        /// <param name="TypeName">Machine readable type name in the setpoint record</param>
        /// <returns>The enumerate version of the kind that matches the input string</returns>
        private eSptKind GetSptKind(string TypeName)
        {
            eSptKind retVal = eSptKind.eOff;
            // An unknown name, including an empty one, leaves the kind as OFF.
            for (int i = 0; i <= TypeNames.GetUpperBound(0); i++)
            {
                if (TypeNames[i] == TypeName)
                {
                    retVal = (eSptKind)i;
                    break;
                }
            }
            return retVal;
        }


        /// <summary>
        /// Converts XML text into native text.
        /// </summary>
        /// <param name="s">XML text converted</param>
        /// <returns>Native text</returns>
        public static string UnescapeXml(string s)
        {
            string result = s;
            if ((result != null) && (result != ""))
            {
                result = result.Replace("&apos;", "'");
                result = result.Replace("&quot;", "\"");
                result = result.Replace("&gt;", "&gt;");
                result = result.Replace("&lt;", "&lt;");
                // "&amp;" is replaced last so a literal entity survives one round trip. For
                // example, "&amp;lt;" becomes "&lt;", not "<".
                result = result.Replace("&amp;", "&");
            }
            return result;
        }



        /// <summary>
        /// Converts device text into XML text.
        /// </summary>
        /// <param name="s">Native text converted</param>
        /// <returns>XML text</returns>
        public static string EscapeXml(string s)
        {
            string result = s;
            if ((result != null) && (result != ""))
            {
                // '&' is replaced first so the entities added afterward are not escaped a second
                // time. For example, "a<b&c" becomes "a&lt;b&amp;c".
                result = result.Replace("&", "&amp;");
                result = result.Replace("<", "&lt;");
                result = result.Replace(">", "&gt;");
                result = result.Replace("\"", "&quot;");
                result = result.Replace("'", "&apos;");
            }
            return result;
        }

        #endregion


        #region IChildCustomSave Members

        /// <summary>
        /// Called to load any custom data from a string into the child.
        /// </summary>
        /// <param name="dataString">string to be loaded</param>
        /// <returns>true if loaded</returns>
        public bool CustomLoad(string dataString)
        {
            bool retValue = true;
            XmlDocument xmlDoc = new XmlDocument();

            // The saved fragment is wrapped in a Data root so it parses as a document. The
            // fragment must therefore be well-formed XML.
            xmlDoc.LoadXml("<?xml version='1.0' ?><Data>" + dataString + "</Data>");

            // The loop is bounded by m_numberOfSetpoints, not by the list count. A note is looked
            // up by its value attribute, which is the setpoint number.
            for (int iCount = 0; iCount < this.m_numberOfSetpoints; iCount++)
            {
                string temp = "//Data/Setpoints/Setpoint[@value='" + (iCount + 1).ToString() + "']/Details";
                XmlNode node = xmlDoc.SelectSingleNode(temp);
                // A setpoint with no saved Details keeps its existing notes.
                if (node != null)
                {
                    ((Setpoint)this.m_Setpoints[iCount]).SetpointDetails = UnescapeXml(node.InnerText.Trim());
                }
            }

            this.m_setpointDetails = this.m_CurrentSpt.SetpointDetails;

            // Loading notes makes the data clean, because the notes now match the stored file.
            this.MarkAsNotDirty();

            return retValue;
        }


        /// <summary>
        /// Called to save data in the child to a string.
        /// </summary>
        /// <returns>string containing the custom data</returns>
        public string CustomSave()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<Setpoints>" + Environment.NewLine);
            // One Setpoint element is written per setpoint in list order, numbered from 1 and
            // matching the XPath used by CustomLoad.
            for (int iCount = 0; iCount < this.m_numberOfSetpoints; iCount++)
            {
                sb.Append("<Setpoint value='");
                sb.Append((iCount + 1).ToString());
                sb.Append("'>" + Environment.NewLine);
                sb.Append("<Details>" + Environment.NewLine);
                sb.Append(EscapeXml(((Setpoint)this.m_Setpoints[iCount]).SetpointDetails));
                sb.Append("</Details>" + Environment.NewLine);
                sb.Append("</Setpoint>" + Environment.NewLine);
            }
            // The closing tag ends with NEWLINE while the inner lines use Environment.NewLine.
            // This only affects whitespace inside the saved text.
            sb.Append("</Setpoints>" + NEWLINE);

            return sb.ToString();
        }
        #endregion


		#region IReloadDefaults Members

        /// <summary>
        /// Reload the Factory Defaults
        /// </summary>
        /// <returns>void</returns>
        void IReloadDefaults.ReloadDefaults()
        {
			// Reload factory defaults
			this.m_Batching[USRINDEX] = this.m_Batching[DEFINDEX];

			// Every setpoint is reset to the factory record and the user arrays follow. Each
			// ClearSetpoint call also marks the data dirty.
			for (int i = 0; i < this.m_Setpoints.Count; i++)
			{
				ClearSetpoint(i + 1);
			}
        }
		#endregion


		#region Printable Members
        /// <summary>
        /// Interface implementation
        /// </summary>
        /// <param name="pc">Print controller supplying the section and element tokens</param>
        /// <returns>String containing the configuration data</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
			AppSettings appSettings = AppSettings.Create();
			bool boolPrintOffSetpoints = appSettings.PrintOffSetpoints;

			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
			
			// Name followed by blank line
			sb.Append(pc.SectionToken + "Setpoints" + NEWLINE);

			sb.Append("Global Batching: " + GlobalBatching + NEWLINE);

			for (int i = 0; i < this.m_Setpoints.Count; i++)
			{
				// Print setpoints that are not off, or if the input setting allows print of off setpoints.
				Setpoint spt = (Setpoint)this.m_Setpoints[i];
				// OFF setpoints are printed only when the application setting allows it. In that
				// case they show just their number and kind.
				if (boolPrintOffSetpoints || (spt.Kind != eSptKind.eOff))
				{
					sb.Append(pc.ElementToken + "Setpoint " + spt.SptNumber.ToString() + NEWLINE);  
					sb.Append("Kind: " + GetTypeName(spt.Kind) + NEWLINE);
					if (spt.Kind == eSptKind.eOff)
					{
						sb.Append(NEWLINE);
					}
					else
					{
						sb.Append("Value: " + spt.Value.ToString() + NEWLINE);
						sb.Append("Source: " + spt.Source + NEWLINE);
						sb.Append("Trip: " + spt.Trip + NEWLINE);
						sb.Append("Digital Output: " + spt.DigOut + NEWLINE);
						sb.Append("Setpoint Name : " + spt.Name + NEWLINE);
						sb.Append("Access: " + spt.Access + NEWLINE);
						sb.Append("Alarm: " + spt.Alarm + NEWLINE);
						sb.Append("Band Value: " + spt.BandVal.ToString() + NEWLINE);
						sb.Append("Batch: " + spt.Batch + NEWLINE);
						sb.Append("Ending Setpoint: " + spt.End.ToString() + NEWLINE);
						sb.Append("Hysteresis: " + spt.Hysteresis.ToString() + NEWLINE);
						sb.Append("Preact: " + spt.Preact + NEWLINE);
						sb.Append("Preact Value: " + spt.PreactVal.ToString() + NEWLINE);
						sb.Append("Push Accumulate: " + spt.PushAccum + NEWLINE);
						sb.Append("Push Print: " + spt.PushPrint + NEWLINE);
						sb.Append("Push Tare: " + spt.PushTare + NEWLINE);
						sb.Append("Relative Spt Number: " + spt.RelNbr.ToString() + NEWLINE);
						sb.Append("Starting Setpoint: " + spt.Start.ToString() + NEWLINE);
						sb.Append("Details: " + spt.SetpointDetails + NEWLINE);
						sb.Append(NEWLINE);
					}
				}
			}
			if (!boolPrintOffSetpoints)
			{
				// When OFF setpoints are left out, this footer tells the reader that any missing
				// number is off.
				sb.Append("\r\nAll setpoints not listed are off.\r\n");
			}
            return sb.ToString();
        }
		#endregion


		#region IChildAsyncLoadable Members
        /// <summary>
        /// This is a two step method.  This first sets our UserIndex to the given CmdObjects data.
        /// Then our BeenModified flag is set to false to indicate we are in sync with the indicator.
        /// </summary>
        /// <param name="dicConfig">ListDicitionary containing the configuration data</param>
        /// <returns>true - not used</returns>
        public override bool Load(ListDictionary dicConfig)
        {
            bool retVal = false;
            if (dicConfig != null)
            {
                try
                {
                    // Load data to memory
                    string strTemp;

                    // Deal with globals
					try
					{
						strTemp = ((string)dicConfig[BATCHING]).Trim();
						// A value is accepted only if it appears in the matching machine-readable
						// list. Anything else leaves the field unchanged.
						if (m_GlobalBatching.IsMachineReadablePresent(strTemp))
							this.m_Batching[USRINDEX] = strTemp;
					}
					catch
					{}

                    // Deal with each setpoint
                    string strSuffix;
                    // Per-setpoint keys are the field name plus "#n", for example KIND#3 for
                    // setpoint 3.
                    for (int iSpt = 1; iSpt <= this.m_Setpoints.Count; iSpt++)
                    {
                        Setpoint spt = (Setpoint)this.m_Setpoints[iSpt - 1];
                        strSuffix = "#" + iSpt.ToString();

                        // Setpoint Kind
						try
						{
							// A missing key makes the string cast yield null, and Trim then
							// throws. Each field has its own try, so a missing key skips only that
							// field.
							strTemp = ((string)dicConfig[KIND + strSuffix]).Trim();
							if (m_Kinds.IsMachineReadablePresent(strTemp))
								spt.Kind = GetSptKind(strTemp);
							
							// Batch is forced ON as soon as the kind is known. A later BATCH key
							// can still overwrite it in the same load.
							if (IsBatchControlSetpoint(spt.Kind))
							{
								spt.Batch = "ON";
							}
						}
						catch
						{}
                        
                        // For an OFF setpoint only the kind is taken from the dictionary; all
                        // other fields keep their current values.
                        if (spt.Kind != eSptKind.eOff)
                        {
							// Value
							try
							{
								// Convert.ToSingle on a missing (null) entry returns 0 rather than
								// throwing, so a missing VALUE key sets the value to 0. The same
								// applies to BANDVAL, HYSTER and PREVAL.
								spt.Value = Convert.ToSingle(dicConfig[VALUE + strSuffix]);
							}
							catch
							{}
                            
                            // Trip
							try
							{
								strTemp = ((string)dicConfig[TRIP + strSuffix]).Trim();
								if (m_Trips.IsMachineReadablePresent(strTemp))
									spt.Trip = strTemp;
							}
							catch
							{}
                            
							// Source
							try
							{
								strTemp = ((string)dicConfig[SOURCE + strSuffix]).Trim();
								if (m_sources.IsMachineReadablePresent(strTemp))
									spt.Source = strTemp;
							}
							catch
							{}
                            
                            // DigOut
							try
							{
								strTemp = ((string)dicConfig[DIGOUT + strSuffix]).Trim();
								if (m_DigOuts.IsMachineReadablePresent(strTemp))
									spt.DigOut = strTemp;
							}
							catch
							{}

                            // Name
							try
							{
								// Name is taken as given, without a list check, unlike the other
								// text fields.
								spt.Name = ((string)dicConfig[NAME + strSuffix]).Trim();
							}
							catch
							{}
                            
							// BandVal
							try
							{
								spt.BandVal = Convert.ToSingle(dicConfig[BANDVAL + strSuffix]);
							}
							catch
							{}
                            
							// RelNbr
							try
							{
								strTemp = ((string)dicConfig[RELNUM + strSuffix]).Trim();
								if (m_RelNbrs.IsMachineReadablePresent(strTemp))
									spt.RelNbr = Convert.ToInt32(strTemp);
							}
							catch
							{}
                            
							// Start
							try
							{
								strTemp = ((string)dicConfig[START + strSuffix]).Trim();
								if (m_StartSpts.IsMachineReadablePresent(strTemp))
									spt.Start = Convert.ToInt32(strTemp);
							}
							catch
							{}
                            
							// End
							try
							{
								strTemp = ((string)dicConfig[END + strSuffix]).Trim();
								if (m_EndSpts.IsMachineReadablePresent(strTemp))
									spt.End = Convert.ToInt32(strTemp);
							}
							catch
							{}
                            
							// Hysteresis
							try
							{
								spt.Hysteresis = Convert.ToSingle(dicConfig[HYSTER + strSuffix]);
							}
							catch
							{}
                            
                            // PushAccum
							try
							{
								strTemp = ((string)dicConfig[PSHACCM + strSuffix]).Trim();
								if (m_PushAccums.IsMachineReadablePresent(strTemp))
									spt.PushAccum = strTemp;
							}
							catch
							{}
                            
                            // PushPrint
							try
							{
								strTemp = ((string)dicConfig[PSHPRINT + strSuffix]).Trim();
								if (m_PushPrints.IsMachineReadablePresent(strTemp))
									spt.PushPrint = strTemp;
							}
							catch
							{}
                            
                            // PushTare
							try
							{
								strTemp = ((string)dicConfig[PSHTARE + strSuffix]).Trim();
								if (m_PushTares.IsMachineReadablePresent(strTemp))
									spt.PushTare = strTemp;
							}
							catch
							{}
                            
							// Alarm
							try
							{
								strTemp = ((string)dicConfig[ALARM + strSuffix]).Trim();
								if (m_Alarms.IsMachineReadablePresent(strTemp))
									spt.Alarm = strTemp;
							}
							catch
							{}
                            
							// Access
							try
							{
								strTemp = ((string)dicConfig[ACCESS + strSuffix]).Trim();
								if (m_Accesses.IsMachineReadablePresent(strTemp))
									spt.Access = strTemp;
							}
							catch
							{}
                            
                            // Preact
							try
							{
								strTemp = ((string)dicConfig[PREACT + strSuffix]).Trim();
								if (m_Preacts.IsMachineReadablePresent(strTemp))
									spt.Preact = strTemp;
							}
							catch
							{}
                            
							// PreactValue
							try
							{
								spt.PreactVal = Convert.ToSingle(dicConfig[PREVAL + strSuffix]);
							}
							catch
							{}
                            
                            // Batch
							try
							{
								strTemp = ((string)dicConfig[BATCH + strSuffix]).Trim();
								if (m_Batches.IsMachineReadablePresent(strTemp))
									spt.Batch = strTemp;
							}
							catch
							{}
                        }
                    }
                }
				catch{}

                // Load always marks the data as clean, even if individual fields were skipped.
                MarkAsNotDirty();
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// This method loads the prompts into the relevant TextList objects.
        /// </summary>
        /// <returns>Number of names loaded</returns>
        public int LoadPrompts()
        {
			int iCount = 0;
			try
			{
				for (int i = 0; i < this.m_Prompts.MaxPrompts; i++)
				{
					// For each prompt, load it into the setpoint list
					string strSptNumber = (i + 1).ToString();
					// The setpoint-name list is keyed by setpoint number, so prompt i maps to the
					// name entry of setpoint i + 1.
					string strDefSptName = m_SptNames.GetMachineReadable(strSptNumber);
					string strPrompt = this.m_Prompts[i].ToString();

					// If the prompt is empty, do nothing.  If the prompt exists
					// replace the default HR with given Prompt.
					if (strPrompt.Length > 0)
					{
						m_SptNames.SetHumanReadableValue(strDefSptName, strPrompt);
					}
					else
					{
						// An empty prompt restores the label to the machine-readable name itself,
						// undoing any earlier prompt.
						m_SptNames.SetHumanReadableValue(strDefSptName, strDefSptName);
					}

					// Set the given Machine Readable name
					m_SptNames.SetMachineReadableValue(strPrompt, strDefSptName);

					iCount++;
				}
			}
			catch{}
            return iCount;
        }
		#endregion


		#region Public methods
        /// <summary>
        /// Sets the user values back to the defaults
        /// </summary>
        public void SetToDefaults()
        {
            this.m_SptNumber[USRINDEX] = this.m_SptNumber[DEFINDEX];
            this.m_Kind[USRINDEX] = this.m_Kind[DEFINDEX];
            this.m_Value[USRINDEX] = this.m_Value[DEFINDEX];
            this.m_Trip[USRINDEX] = this.m_Trip[DEFINDEX];
            this.m_DigOut[USRINDEX] = this.m_DigOut[DEFINDEX];
            this.m_SptName[USRINDEX] = this.m_SptName[DEFINDEX];
            this.m_BandVal[USRINDEX] = this.m_BandVal[DEFINDEX];
            this.m_RelNbr[USRINDEX] = this.m_RelNbr[DEFINDEX];
            this.m_StartSpt[USRINDEX] = this.m_StartSpt[DEFINDEX];
            this.m_EndSpt[USRINDEX] = this.m_EndSpt[DEFINDEX];
            this.m_Hysteresis[USRINDEX] = this.m_Hysteresis[DEFINDEX];
            this.m_PushPrint[USRINDEX] = this.m_PushPrint[DEFINDEX];
            this.m_PushAccum[USRINDEX] = this.m_PushAccum[DEFINDEX];
            this.m_PushTare[USRINDEX] = this.m_PushTare[DEFINDEX];
            this.m_Alarm[USRINDEX] = this.m_Alarm[DEFINDEX];
            this.m_Access[USRINDEX] = this.m_Access[DEFINDEX];
            this.m_Preact[USRINDEX] = this.m_Preact[DEFINDEX];
            this.m_PreactVal[USRINDEX] = this.m_PreactVal[DEFINDEX];
            this.m_Batch[USRINDEX] = this.m_Batch[DEFINDEX];
			// Setpoint notes are also cleared here, so restoring defaults empties the current
			// notes text.
			this.m_setpointDetails = "";
            this.m_source[USRINDEX] = this.m_source[DEFINDEX];
        }


        /// <summary>
        /// Clear data for the given setpoint, and activate the proper Setpoint.
        /// </summary>
        /// <param name="iSptNumber">Setpoint number to clear</param>
        public void ClearSetpoint(int iSptNumber)
        {
			try
			{
				Setpoint spt = (Setpoint)this.m_Setpoints[iSptNumber - 1];
				spt.Kind = this.m_Kind[DEFINDEX];
				spt.Value = this.m_Value[DEFINDEX];
				spt.Trip = this.m_Trip[DEFINDEX];
				spt.DigOut = this.m_DigOut[DEFINDEX];
				spt.Name = this.m_SptName[DEFINDEX];
				spt.BandVal = this.m_BandVal[DEFINDEX];
				spt.RelNbr = Convert.ToInt32(this.m_RelNbr[DEFINDEX]);
				spt.Start = Convert.ToInt32(this.m_StartSpt[DEFINDEX]);
				spt.End = Convert.ToInt32(this.m_EndSpt[DEFINDEX]);
				spt.Hysteresis = this.m_Hysteresis[DEFINDEX];
				spt.PushPrint = this.m_PushPrint[DEFINDEX];
				spt.PushAccum = this.m_PushAccum[DEFINDEX];
				spt.PushTare = this.m_PushTare[DEFINDEX];
				spt.Alarm = this.m_Alarm[DEFINDEX];
				spt.Access = this.m_Access[DEFINDEX];
				spt.Preact = this.m_Preact[DEFINDEX];
				spt.PreactVal = this.m_PreactVal[DEFINDEX];
				spt.Source = this.m_source[DEFINDEX];
				spt.Batch = this.m_Batch[DEFINDEX];
				// Clearing a setpoint also erases its free-text notes.
				spt.SetpointDetails = "";

				// If the setpoint to clear is the current one, then clear the current parameters
				if (this.m_CurrentSpt.SptNumber == iSptNumber)
				{
					SetToDefaults();
				}

				MarkAsDirty();
            }
            catch (Exception ex)
            {
		        System.Diagnostics.Trace.WriteLine("Clear setpoint "+ iSptNumber.ToString() + "  " + ex.ToString());
            }
        }


        /// <summary>
        /// This method gets the data for the given setpoint and activates this setpoint
        /// 
        /// AFTER a clear in rev810, you activate another setpoint.  You don't set the current setpoint
        /// to the cleared item.  Example, if you clear setpoint 5 you always set the current
        /// setpoint to 1.  After 1, you would go to 0.
        /// </summary>
        /// <param name="iSptNumber">Setpoint index number.  The setpoint returned will not always be the
        /// passed in index, for example clear will always go the lowest setpoint</param>
        public void ChangeActiveSetpoint(int iSptNumber)
        {
            try
            {
                Setpoint spt = (Setpoint)this.m_Setpoints[iSptNumber - 1];
                // With no configured setpoints there is nothing to move to, and the current
                // setpoint stays as it was.
                if (this.ConfiguredCount > 0)
                {
                    // Clear spt is index-1
                    int iClearIndex = iSptNumber - 1;

                    // The search begins one setpoint number below the given one (iSptNumber - 1 is
                    // both that setpoint's index and the number below it). It walks down to index
                    // 1, so index 0 is never tested in this loop. For example, clearing 5 tests
                    // setpoints 4, 3 and 2.
                    if (iClearIndex > 0)
                    do
                    {
                        spt = (Setpoint)this.m_Setpoints[iClearIndex];
                        if (spt.Kind != eSptKind.eOff)
                        {
                            // Let this one go and activate it
                            break;
                        }

                        // no good, see if the next lowest # is the one to choose
                        iClearIndex--;
                    } while (iClearIndex > 0);

                    // if we couldn't locate one, choose the first that had something
                    if (spt.Kind == eSptKind.eOff)
                    {
                        // Try the 0 index
                        iClearIndex = 0;
                        for (; iClearIndex < this.m_Setpoints.Count; iClearIndex++)
                        {
                            spt = (Setpoint)this.m_Setpoints[iClearIndex];
                            if (spt.Kind != eSptKind.eOff)
                            {
                                // Let this one go and activate it
                                break;
                            }
                        }
                    }
                    // iClearIndex is zero-based here, so one is added to get the setpoint number
                    // that ActivateSetpoint expects.
                    ActivateSetpoint(iClearIndex + 1);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Clear setpoint " + iSptNumber.ToString() + "  " + ex.ToString());
            }
        }


        /// <summary>
        /// Loads the indicator internal settings into the class
        /// </summary>
        /// <param name="IndicatorComm">Interface to the indicator</param>
        /// <returns>true - unused</returns>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool retVal = true;
            string strFindParm;
            string strTemp = "";

            // Get global settings
            strTemp = GetIndicatorParm(IndicatorComm, BATCHING);
            if (strTemp.Length > 0)
                this.m_Batching[USRINDEX] = strTemp;

            // for all setpoints, get their settings
            for (int iSpt = 1; iSpt <= this.m_Setpoints.Count; iSpt++)
            {
                Setpoint spt = (Setpoint)this.m_Setpoints[iSpt - 1];

                // find the proper setpoint
                strFindParm = SETPOINT + "=" + spt.SptNumber.ToString();
                // Sending SETPOINT=n selects that setpoint on the indicator. The following read of
                // SETPOINT confirms which one is active before its fields are read.
                GetIndicatorParm(IndicatorComm, strFindParm);
                strTemp = GetIndicatorParm(IndicatorComm, SETPOINT);

                // Fields are read only when the reply ends with this setpoint's number. Otherwise
                // the setpoint is left untouched and not cleared.
                if (strTemp.EndsWith(spt.SptNumber.ToString()))
                {
                    // Did it, so clear it in preparation ofr filling
                    ClearSetpoint(spt.SptNumber);

                    strTemp = GetIndicatorParm(IndicatorComm, KIND);
					// Don't allow blanks
                    if (strTemp.Length > 0)
                    {
                        // DeriveTypeCode matches the indicator's machine-readable name directly
                        // against TypeNames, not against the human-readable list.
                        spt.Kind = DeriveTypeCode(strTemp);
                    }
                    
                    // Kind is good, get the rest
                    if (spt.Kind != eSptKind.eOff)
                    {
                        strTemp = GetIndicatorParm(IndicatorComm, VALUE);
						if (strTemp.Length > 0)
						{
							try
							{
								// A value that fails to parse falls back to the factory default
								// rather than keeping the previously loaded value. Parsing uses
								// the current culture, not the invariant culture used for
								// defaults.
								spt.Value = Convert.ToSingle(strTemp);
							}
							catch
							{
								spt.Value = this.m_Value[DEFINDEX];
							}
						}
                        
                        strTemp = GetIndicatorParm(IndicatorComm, TRIP);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.Trip = strTemp;
                        
						strTemp = GetIndicatorParm(IndicatorComm, SOURCE);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.Source = strTemp;

						strTemp = GetIndicatorParm(IndicatorComm, DIGOUT);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.DigOut = strTemp;
                        
                        strTemp = GetIndicatorParm(IndicatorComm, NAME);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.Name = strTemp;

						strTemp = GetIndicatorParm(IndicatorComm, BANDVAL);
						if (strTemp.Length > 0)
						{
							try
							{
								spt.BandVal = Convert.ToSingle(strTemp);
							}
							catch
							{
								spt.BandVal = this.m_BandVal[DEFINDEX];
							}
						}

						strTemp = GetIndicatorParm(IndicatorComm, RELNUM);
						if (strTemp.Length > 0)
						{
							try
							{
								spt.RelNbr = Convert.ToInt32(strTemp);
							}
							catch
							{
								spt.RelNbr = Convert.ToInt32(this.m_RelNbr[DEFINDEX]);
							}
						}

						strTemp = GetIndicatorParm(IndicatorComm, START);
						if (strTemp.Length > 0)
						{
							try
							{
								spt.Start = Convert.ToInt32(strTemp);
							}
							catch
							{
								spt.Start = Convert.ToInt32(this.m_StartSpt[DEFINDEX]);
							}
						}

						strTemp = GetIndicatorParm(IndicatorComm, END);
						if (strTemp.Length > 0)
						{
							try
							{
								spt.End = Convert.ToInt32(strTemp);
							}
							catch
							{
								spt.End = Convert.ToInt32(this.m_EndSpt[DEFINDEX]);
							}
						}

						strTemp = GetIndicatorParm(IndicatorComm, HYSTER);
						if (strTemp.Length > 0)
						{
							try
							{
								spt.Hysteresis = Convert.ToSingle(strTemp);
							}
							catch
							{
								spt.Hysteresis = this.m_Hysteresis[DEFINDEX];
							}
						}

                        strTemp = GetIndicatorParm(IndicatorComm, PSHACCM);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.PushAccum = strTemp;
                       
                        strTemp = GetIndicatorParm(IndicatorComm, PSHPRINT);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.PushPrint = strTemp;
                        
                        strTemp = GetIndicatorParm(IndicatorComm, PSHTARE);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.PushTare = strTemp;
                        
                        strTemp = GetIndicatorParm(IndicatorComm, ALARM);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.Alarm = strTemp;
                        
                        strTemp = GetIndicatorParm(IndicatorComm, ACCESS);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.Access = strTemp;

                        strTemp = GetIndicatorParm(IndicatorComm, PREACT);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.Preact = strTemp;

						strTemp = GetIndicatorParm(IndicatorComm, PREVAL);
						if (strTemp.Length > 0)
						{
							try
							{
								spt.PreactVal = Convert.ToSingle(strTemp);
							}
							catch
							{
								spt.PreactVal = this.m_PreactVal[DEFINDEX];
							}
						}

                        strTemp = GetIndicatorParm(IndicatorComm, BATCH);
						// Don't allow blanks
						if (strTemp.Length > 0)
							spt.Batch = strTemp;
                        
						// This check runs after BATCH is read, so a batch-control kind always ends
						// with Batch ON whatever the indicator reported.
						if(IsBatchControlSetpoint(spt.Kind))
						{
							spt.Batch = "ON";
						}
                    }
                }
            }

            // activate the first setpoint
            ActivateSetpoint(1);
            return retVal;
        }

        /// <summary>
        /// This method returns info about the active setpoint.
        /// </summary>
        /// <returns>Currently active setpoint object</returns>
        public Setpoint GetActiveSpt()
        {
            return this.m_CurrentSpt;
        }

        /// <summary>
        /// This method gets the setpoint object of the given index number
        /// </summary>
        /// <param name="iSptNumber">Setpoint index number</param>
        /// <returns>The Setpoint corresponding to the given Setpoint Index number</returns>
        public Setpoint GetSetpoint(int iSptNumber)
        {
            // Numbers outside 1 to Count return null instead of throwing.
            if (iSptNumber <= 0 || iSptNumber > this.m_Setpoints.Count)
                return null;

            return (Setpoint)this.m_Setpoints[iSptNumber - 1];
        }


        /// <summary>
        /// This method returns the first free setpoint index
        /// </summary>
        /// <returns>Setpoint index for the first free setpoint</returns>
        public int GetFirstFreeSpt()
        {
            // If all setpoints are taken, return 0
            int index = 0;

            // The lowest-numbered OFF setpoint is returned. 0 means every setpoint is in use,
            // since valid numbers start at 1.
            for (int iSpt = 0; iSpt < this.m_Setpoints.Count; iSpt++)
            {
                Setpoint spt = (Setpoint)this.m_Setpoints[iSpt];
                if (spt.Kind == eSptKind.eOff)
                {
                    index = spt.SptNumber;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// This method sets the current setpoint to the given setpoint number, and 
        /// updates all data members to reflect the current setpoints settings.
        /// </summary>
        /// <param name="SptNumber">The setpoint index to activate</param>
        /// <returns>Currently active setpoint</returns>
        public Setpoint ActivateSetpoint(int SptNumber)
        {
            // Get the proper text element based upon the setpoint #
            if (SptNumber < 1)
                return null;

            this.m_CurrentSpt = (Setpoint)this.m_Setpoints[SptNumber - 1];

            LoadParameters();

            return m_CurrentSpt;
        }


        /// <summary>
        /// This method changes the current setpoint type.  If the setpoint was an item that
        /// has a different variable set, it is cleared before reassigning.  If the setpoint
        /// was a weight based kind, it changes the settings without clearing other data.
        /// </summary>
        /// <param name="eKind">New kind for the current setpoint</param>
        public void ChangeType(eSptKind eKind)
        {
            // Change type
            if (eKind != this.m_CurrentSpt.Kind)
            {
                // Switching between two weight kinds keeps all other fields. Any other change
                // resets the setpoint to defaults before the new kind is assigned.
                if (IsWeightSetpoint(this.m_CurrentSpt.Kind) && IsWeightSetpoint(eKind))
                {
                    this.m_CurrentSpt.Kind = eKind;
                    this.m_Kind[USRINDEX] = eKind;
                }
                else
                {
                    // Clear current settings and assign new kind
                    ClearSetpoint(this.m_CurrentSpt.SptNumber);
                    this.m_CurrentSpt.Kind = eKind;
                    this.m_Kind[USRINDEX] = eKind;
                }
                
				// This runs after any clear, because the clear resets Batch to the default.
				if(IsBatchControlSetpoint(eKind))
				{
					// Batch control setpoints require the batch Setting be ON

					// This is not a general attribute indicated with the BATCH keyword in the default records.
					// For these types, the BATCH command is automatically set to ON.
					m_Batch[USRINDEX] = "ON";
					m_CurrentSpt.Batch = "ON";
				}

				// The data is marked dirty only when the kind actually changes. Setting the same
				// kind again is a no-op.
				this.MarkAsDirty();
            }
        }


        /// <summary>
        /// This method returns the human readable version of the given Kind
        /// </summary>
        /// <param name="eKind">Machine readable kind</param>
        /// <returns>HR version of the given setpoint kind</returns>
        public string GetTypeName(eSptKind eKind)
        {
            // The enum value indexes TypeNames, then the machine-readable name is turned into its
            // display label.
            string s = TypeNames[(int)eKind];
            return m_Kinds.GetHumanReadable(s);
        }


        /// <summary>
        /// This method returns the machine readable version of the given kind
        /// </summary>
        /// <param name="TypeName">human readable kind</param>
        /// <returns>enumerate value for the given kind</returns>
        public eSptKind GetTypeCode(string TypeName)
        {
            eSptKind retVal = eSptKind.eOff; // Default is off
            // The human-readable name is first mapped to its machine-readable name. An unknown
            // label gives an empty string and leaves the kind OFF.
            string s = m_Kinds.GetMachineReadable(TypeName.Trim());
            if (s.Length > 0)
            {
                int i = 0;
                while ((TypeNames[i] != s) && (i < TypeNames.GetUpperBound(0)))
                {
                    i++;
                }

                if (i <= TypeNames.GetUpperBound(0))
                {
                    retVal = (eSptKind)i;
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method was redone because it was deriving the type codes from the
        /// labels, not from the parameters.  Turns out they were the same thing
        /// in the implementation, but no longer had to be so.
        /// </summary>
        /// <param name="TypeLabel">Machine readable kind as reported by the indicator</param>
        /// <returns>enumerate value for the given kind</returns>
        public eSptKind DeriveTypeCode(string TypeLabel)
        {
            eSptKind retVal = eSptKind.eOff; // Default is off
            int i = 0;
            while ((TypeNames[i] != TypeLabel) && (i < TypeNames.GetUpperBound(0)))
            {
                i++;
            }

            if (TypeNames[i] == TypeLabel)
            {
                retVal = (eSptKind)i;
            }
            return retVal;
        }

        /// <summary>
        /// Test the current Kind for type of setpoint
        /// </summary>
        /// <param name="eKind">Setpoint Kind to test</param>
        /// <returns>True if current Kind is a weight based setpoint</returns>
        public bool IsWeightSetpoint(eSptKind eKind)
        {
            // The weight kinds are gross, net and the three relative kinds. This set decides which
            // fields ChangeType keeps and which limit Value uses.
            return ((eKind == eSptKind.eGross) || (eKind == eSptKind.eNet) || 
                    (eKind == eSptKind.ePctRel) || (eKind == eSptKind.ePosRel) ||
                    (eKind == eSptKind.eNegRel));
        }


        /// <summary>
        /// Determines if a source is allowed by the setpoint by determining if it is one
        /// of the setpoint types that accept a source.
        /// </summary>
        /// <param name="eKind">kind of setpoint being analyzed</param>
        /// <returns>true if a source is allowed by the given setpoint type</returns>
        public bool IsSourceAllowed(eSptKind eKind)
        {
            return ((eKind == eSptKind.eGross) ||
                (eKind == eSptKind.eNet) ||
                (eKind == eSptKind.ePctRel) ||
                (eKind == eSptKind.eDelay) ||
                (eKind == eSptKind.ePosRel) ||
                (eKind == eSptKind.eNegRel) ||
                (eKind == eSptKind.eWaitSS) ||
                (eKind == eSptKind.ePause) ||
                (eKind == eSptKind.eCOZ) ||
                (eKind == eSptKind.eInMotion) || 
                (eKind == eSptKind.eInRange) ||
				(eKind == eSptKind.eNegGross) ||
				(eKind == eSptKind.eNegNet)
				);
        }

        /// <summary>
        /// Determines if setpoint is an overlapped setpoint.
        /// </summary>
        /// <param name="eKind">Tested setpoint kind</param>
        /// <returns>true if setpoint conflicts with CONCURSP constraints</returns>
        public bool IsOverlappedSetpoint(eSptKind eKind)
        {
            return ((eKind == eSptKind.eTimer) ||
                (eKind == eSptKind.eConcur));
        }

        /// <summary>
        /// This method tests if the kind given is one of the kinds that is classifed as a conditional setpoint
        /// </summary>
        /// <param name="eKind">Setpoint Kind</param>
        /// <returns>Returns true if the Setpoint Kind belongs to a conditional kind</returns>
        public bool IsConditionalSetpoint(eSptKind eKind)
        {
            // Conditional kinds send no VALUE line in the configuration.
            return ((eKind == eSptKind.ePause) || (eKind == eSptKind.eWaitSS) ||
                (eKind == eSptKind.eCOZ) || (eKind == eSptKind.eInMotion) || (eKind == eSptKind.eInRange)
				|| eKind == eSptKind.eNegGross || eKind == eSptKind.eNegNet || eKind == eSptKind.eBatchIP);
        }


        public bool IsBatchControlSetpoint(eSptKind eKind)
        {
            // These kinds always run with Batch ON. Load, GetFromIndicator and ChangeType all
            // enforce this.
            return ((eKind == eSptKind.eDelay) || (eKind == eSptKind.ePause) || (eKind == eSptKind.eWaitSS) ||
                (eKind == eSptKind.eCounter) || (eKind == eSptKind.eAutoJog));
        }


        /// <summary>
        /// Test the current Kind for type of setpoint
        /// </summary>
        /// <param name="eKind">Setpoint Kind to test</param>
        /// <returns>True if current Kind is a relative setpoint</returns>
        public bool IsRelativeSetpoint(eSptKind eKind)
        {
            return ((eKind == eSptKind.ePctRel) || (eKind == eSptKind.ePosRel) ||
                    (eKind == eSptKind.eNegRel));
        }


        /// <summary>
        /// This method tests the current setpoint to determine if it benefits from the 
        /// inclusion of an action attribute
        /// </summary>
        /// <param name="eKind">Setpoint Kind to test</param>
        /// <returns>True if current Kind can support an action attribute (push printer, push accum, push tare)</returns>
        public bool IsActionAllowed(eSptKind eKind)
        {
            return ((eKind == eSptKind.eGross) || (eKind == eSptKind.eNet) || 
                (eKind == eSptKind.ePctRel) || (eKind == eSptKind.ePosRel) || 
                (eKind == eSptKind.eNegRel) || (eKind == eSptKind.ePause) || 
                (eKind == eSptKind.eDelay) || (eKind == eSptKind.eWaitSS));
        }


        /// <summary>
        /// This method tests the current setpoint to determine if the current Kind benefits from
        /// the inclusion of an alarm attribute
        /// </summary>
        /// <param name="eKind">Setpoint Kind to test</param>
        /// <returns>True if current Kind can support an alarm attribute</returns>
        public bool IsAlarmAllowed(eSptKind eKind)
        {
            return ((eKind == eSptKind.eGross) || (eKind == eSptKind.eNet) || 
                (eKind == eSptKind.ePctRel) || (eKind == eSptKind.ePosRel) || 
                (eKind == eSptKind.eNegRel) || (eKind == eSptKind.eDelay) || 
                (eKind == eSptKind.eWaitSS));
        }


        /// <summary>
        /// This method returns true if the setpoint with the given Index number belongs to
        /// the default set of setpoints that operate on a batch.  This set of Setpoints loAD, UNLOAD, PUSH PRINTER,
        /// PUSH ACCUM and PUSH TARE
        /// </summary>
        /// <param name="iSptNumber">Index of the setpoint to test</param>
        /// <returns>true is returned if the setpoint can be used for batching</returns>
        public bool IsBatchSpt(int iSptNumber)
        {
            // Only an explicit "OFF" returns false. An invalid setpoint number returns true after
            // the error is traced.
            bool retVal = true;
            try
            {
                if (((Setpoint)this.m_Setpoints[iSptNumber - 1]).Batch == "OFF")
                    retVal = false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Invalid Setpoint number " + ex.ToString());
            }
            return retVal;
        }


        /// <summary>
        /// This method returns true if the current setpoint has alarm enabled
        /// </summary>
        /// <returns>true if the alarm of the current setpoint is ON</returns>
        public bool IsAlarmOn()
        {
            bool retVal = true;
            // Only an exact "ON" counts as on. Any other text, including lower case, is treated as
            // off.
            if (this.m_CurrentSpt.Alarm != "ON")
                retVal = false;
            return retVal;
        }


        /// <summary>
        /// This method returns true if the setpoint number corresponds to
        /// the current setpoint.
        /// </summary>
        /// <param name="iSptNumber">Setpoint number to test against the current spt</param>
        /// <returns>True if current Setpoint is the same as passed parameter</returns>
        public bool IsCurrentSetpoint(int iSptNumber)
        {
            return (iSptNumber == this.m_CurrentSpt.SptNumber);
        }


        /// <summary>
        /// Swaps two setpoints.
        /// </summary>
        /// <param name="fromSetpoint">setpoint to swap from</param>
        /// <param name="toSetpoint">setpoint to swap to</param>
        public void SwapSetpoints(int fromSetpoint, int toSetpoint)
        {
            // Make sure the "from relative setpoint numbers are updated"
            // Point to setpoints in the new locations first
            UpdateRelatives(fromSetpoint, toSetpoint, true);
            // Start references are swapped the same way as relative numbers. A setpoint that
            // pointed at fromSetpoint now points at toSetpoint, and the reverse.
            UpdateStart(fromSetpoint, toSetpoint, true);
            UpdateEnd(fromSetpoint, toSetpoint, true);

            // SwapIndexes runs only after every RelNbr, Start and End reference has been remapped.
            // The Update* methods match on the old position numbers, so each swap costs three
            // passes over the whole list.
            SwapIndexes(fromSetpoint, toSetpoint);

            // Leave off tracking the setpoint just moved
            ActivateSetpoint(toSetpoint);
            MarkAsDirty();
        }


        /// <summary>
        /// Move one setpoint to another spot.
        /// </summary>
        /// <param name="fromSetpoint">setpoint to move from</param>
        /// <param name="toSetpoint">setpoint to move to</param>
        public void MoveSetpoints(int fromSetpoint, int toSetpoint)
        {
            // All cross-references are shifted before any entry moves. The shift rules compare
            // reference values against the old positions, so the order cannot be reversed.
            UpdateRelatives(fromSetpoint, toSetpoint, false);
            UpdateStart(fromSetpoint, toSetpoint, false);
            UpdateEnd(fromSetpoint, toSetpoint, false);
            if (fromSetpoint > toSetpoint)
            {
                // Grab the temp spt at the setpoint that is about to get shifted
                Setpoint sptTemp = (Setpoint)((Setpoint)m_Setpoints[toSetpoint - 1]).Clone();

                // Move from spt to the correct location
                m_Setpoints[toSetpoint - 1] = m_Setpoints[fromSetpoint - 1];
                ((Setpoint)m_Setpoints[toSetpoint - 1]).SptNumber = sptTemp.SptNumber;

                // Shift items up to fill in the spot
                for (int i = (toSetpoint + 1); i <= fromSetpoint; i++)
                {
                    // Remove item & renumber it
                    Setpoint sptHold = (Setpoint)((Setpoint)m_Setpoints[i - 1]).Clone();
                    // Each shifted entry takes the number of the slot it lands in. For example,
                    // moving 5 to 2 leaves 2 holding the old 5, with old 2, 3 and 4 renumbered 3,
                    // 4 and 5.
                    sptTemp.SptNumber = sptHold.SptNumber;

                    // Move temporary item to this index in the array and go to next
                    m_Setpoints[i - 1] = sptTemp;
                    // The clone taken from this slot is carried forward to the next slot. Each
                    // shifted entry in the list is therefore a copy, not the object that held that
                    // data before.
                    sptTemp = sptHold;
                }

                // Fill in remaining item with last shifted item.
                ((Setpoint)m_Setpoints[fromSetpoint - 1]).SptNumber = fromSetpoint;
            }
            else
            {
                // Grab the temp spt at the setpoint that is about to get shifted
                Setpoint sptTemp = (Setpoint)((Setpoint)m_Setpoints[toSetpoint - 1]).Clone();

                // Move from spt to the correct location
                m_Setpoints[toSetpoint - 1] = m_Setpoints[fromSetpoint - 1];
                ((Setpoint)m_Setpoints[toSetpoint - 1]).SptNumber = sptTemp.SptNumber;

                // Shift items up to fill in the spot
                for (int i = toSetpoint - 1; i >= fromSetpoint; i--)
                {
                    // Remove item & renumber it
                    Setpoint sptHold = (Setpoint)((Setpoint)m_Setpoints[i - 1]).Clone();
                    // For a downward move, entries between the two positions slide down one slot
                    // and each takes that slot's number.
                    sptTemp.SptNumber = sptHold.SptNumber;

                    // Move temporary item to this index in the array and go to next
                    m_Setpoints[i - 1] = sptTemp;
                    sptTemp = sptHold;
                }

                // Fill in remaining item with last shifted item.
                ((Setpoint)m_Setpoints[fromSetpoint - 1]).SptNumber = fromSetpoint;
            }
            // MoveSetpoints does not re-activate any setpoint, unlike SwapSetpoints. The
            // current-setpoint fields keep whatever they held before the move.
            MarkAsDirty();
        }

		/// <summary>
		/// Exchanges the setpoints at the two given positions and renumbers them.
		/// </summary>
		/// <param name="fromSetpoint">From setpoint  The setpoint being moved.</param>
		/// <param name="toSetpoint">To setpoint  The setpoint at the move target spot.</param>
        private void SwapIndexes(int fromSetpoint, int toSetpoint)
        {
            // The cloned from-setpoint goes into the to slot, and the original to object moves
            // into the from slot. After a swap, the to position holds a copy, not the object that
            // was there before.
            Setpoint sptTemp = (Setpoint)((Setpoint)m_Setpoints[fromSetpoint - 1]).Clone();
            m_Setpoints[fromSetpoint - 1] = m_Setpoints[toSetpoint - 1];
            m_Setpoints[toSetpoint - 1] = sptTemp;

            // Assign the number within
            ((Setpoint)m_Setpoints[toSetpoint - 1]).SptNumber = toSetpoint;
            ((Setpoint)m_Setpoints[fromSetpoint - 1]).SptNumber = fromSetpoint;
        }


		/// <summary>
		/// This is needed when moving and swapping setpoints to ensure all relative settingds line up.
		/// </summary>
		/// <param name="fromSetpoint">Setpoint being moved</param>
		/// <param name="toSetpoint">Setpoint to move to</param>
		/// <param name="IsSwap">Is a swap or not</param>
        private void UpdateRelatives(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            
			if (IsSwap)
            {
                // At the least, the relative setpoint numbers will map differently.
                ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);
                ArrayList arSptsToUpdateB = new ArrayList(this.m_Setpoints.Count);

                foreach (Setpoint spt in this.m_Setpoints)
                {
                    // If a setpoint refers to the from setpoint
                    if (spt.RelNbr == fromSetpoint)
                        arSptsToUpdateA.Add(spt);

                    // If a setpont refers to the to setpoints
                    if (spt.RelNbr == toSetpoint)
                        arSptsToUpdateB.Add(spt);
                }

                // Update system A with system B info
                foreach (Setpoint spt in arSptsToUpdateA)
                    spt.RelNbr = toSetpoint;

                // update system B with system A info
                foreach (Setpoint spt in arSptsToUpdateB)
                    spt.RelNbr = fromSetpoint;
            }
            else
            {
                // Deal with setpoints in between the from setpoint and the to setpoint when MOVING
                if (fromSetpoint > toSetpoint)
                {
                    // Moving from a higher setpoint to a lower.  In this case we must adjust all items between
                    // where the item to be moved is and the target by incrementing the setpoint numbers so
                    // the relative references are not affected.
                    ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);

                    // References to the moving setpoint are collected before any shifting.
                    // Otherwise, after the in-between numbers are bumped up, they could no longer
                    // be told apart from references that just became fromSetpoint.
                    foreach (Setpoint spt in this.m_Setpoints)
                    {
                        // If a setpoint refers to the from setpoint
                        if (spt.RelNbr == fromSetpoint)
                            arSptsToUpdateA.Add(spt);
                    }

                    // The loop walks downward so that each reference is bumped at most once. For
                    // example, moving 5 to 2 turns 4 into 5, then 3 into 4, then 2 into 3. Walking
                    // upward would carry a 2 all the way to 5.
                    for (int i = (fromSetpoint - 1); i >= toSetpoint; i--)
                    {
                        foreach (Setpoint spt in this.m_Setpoints)
                        {
                            // For this item increment the setpoint number
                            if (spt.RelNbr == i)
                                spt.RelNbr = i + 1;
                        }
                    }

                    // finish up with system A
                    foreach (Setpoint spt in arSptsToUpdateA)
                        spt.RelNbr = toSetpoint;
                }
                else
                {
                    // Move from a lower setpoint to a higher.  In this case we must adjust all items between
                    // where the item to be moved is and the target by decrementing the setpoint numbers so
                    // the relative references are not affected.
                    ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);

                    foreach (Setpoint spt in this.m_Setpoints)
                    {
                        // If a setpoint refers to the from setpoint
                        if (spt.RelNbr == fromSetpoint)
                            arSptsToUpdateA.Add(spt);
                    }

                    // The loop walks upward so that each decremented reference is not hit again.
                    // For example, moving 2 to 5 turns 3 into 2, then 4 into 3, then 5 into 4, and
                    // the collected references to 2 become 5.
                    for (int i = (fromSetpoint + 1); i <= toSetpoint; i++)
                    {
                        foreach (Setpoint spt in this.m_Setpoints)
                        {
                            // For this item decrement the setpoint number
                            if (spt.RelNbr == i)
                                spt.RelNbr = i - 1;
                        }
                    }

                    // finish up with system A
                    foreach (Setpoint spt in arSptsToUpdateA)
                        spt.RelNbr = toSetpoint;
                }
            }            
        }

		/// <summary>
		/// This is needed when moving and swapping setpoints to that all starting setpoints line up.
		/// </summary>
		/// <param name="fromSetpoint">Setpoint being moved</param>
		/// <param name="toSetpoint">Setpoint to move to</param>
		/// <param name="IsSwap">Is a swap or not</param>
        private void UpdateStart(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // Case if we are swapping, swap start spt numbers
            if (IsSwap)
            {
                // At the least, the relative setpoint numbers will map differently.
                ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);
                ArrayList arSptsToUpdateB = new ArrayList(this.m_Setpoints.Count);

                foreach (Setpoint spt in this.m_Setpoints)
                {
                    // If a setpoint refers to the from setpoint
                    if (spt.Start == fromSetpoint)
                        arSptsToUpdateA.Add(spt);

                    // If a setpont refers to the to setpoints
                    if (spt.Start == toSetpoint)
                        arSptsToUpdateB.Add(spt);
                }

                // Update system A with system B info
                foreach (Setpoint spt in arSptsToUpdateA)
                    spt.Start = toSetpoint;

                // update system B with system A info
                foreach (Setpoint spt in arSptsToUpdateB)
                    spt.Start = fromSetpoint;
            }
            else
            {
                // Deal with setpoints in between the from setpoint and the to setpoint when MOVING
                if (fromSetpoint > toSetpoint)
                {
                    // Moving from a higher setpoint to a lower.  In this case we must adjust all items between
                    // where the item to be moved is and the target by incrementing the setpoint numbers so
                    // the starting references are not affected.
                    ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);

                    foreach (Setpoint spt in this.m_Setpoints)
                    {
                        // If a setpoint refers to the from setpoint
                        if (spt.Start == fromSetpoint)
                            arSptsToUpdateA.Add(spt);
                    }

                    // This uses the same downward order as the relative-number shift, so a Start
                    // value is incremented only once during a move.
                    for (int i = (fromSetpoint - 1); i >= toSetpoint; i--)
                    {
                        foreach (Setpoint spt in this.m_Setpoints)
                        {
                            // For this item increment the setpoint number
                            if (spt.Start == i)
                                spt.Start = i + 1;
                        }
                    }

                    // finish up with system A
                    foreach (Setpoint spt in arSptsToUpdateA)
                        spt.Start = toSetpoint;
                }
                else
                {
                    // Move from a lower setpoint to a higher.  In this case we must adjust all items between
                    // where the item to be moved is and the target by decrementing the setpoint numbers so
                    // the starting references are not affected.
                    ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);

                    foreach (Setpoint spt in this.m_Setpoints)
                    {
                        // If a setpoint refers to the from setpoint
                        if (spt.Start == fromSetpoint)
                            arSptsToUpdateA.Add(spt);
                    }

                    // This uses the same upward order as the relative-number shift, so a Start
                    // value is decremented only once during a move.
                    for (int i = (fromSetpoint + 1); i <= toSetpoint; i++)
                    {
                        foreach (Setpoint spt in this.m_Setpoints)
                        {
                            // For this item decrement the setpoint number
                            if (spt.Start == i)
                                spt.Start = i - 1;
                        }
                    }

                    // finish up with system A
                    foreach (Setpoint spt in arSptsToUpdateA)
                        spt.Start = toSetpoint;
                }
            }            
        }


		/// <summary>
		/// This is needed when moving and swapping setpoints to that all ending setpoints line up.
		/// </summary>
		/// <param name="fromSetpoint">Setpoint being moved</param>
		/// <param name="toSetpoint">Setpoint to move to</param>
		/// <param name="IsSwap">Is a swap or not</param>
        private void UpdateEnd(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // Case if we are swapping, swap end spt numbers
            if (IsSwap)
            {
                // At the least, the relative setpoint numbers will map differently.
                ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);
                ArrayList arSptsToUpdateB = new ArrayList(this.m_Setpoints.Count);

                foreach (Setpoint spt in this.m_Setpoints)
                {
                    // If a setpoint refers to the from setpoint
                    if (spt.End == fromSetpoint)
                        arSptsToUpdateA.Add(spt);

                    // If a setpont refers to the to setpoints
                    if (spt.End == toSetpoint)
                        arSptsToUpdateB.Add(spt);
                }

                // Update system A with system B info
                foreach (Setpoint spt in arSptsToUpdateA)
                    spt.End = toSetpoint;

                // update system B with system A info
                foreach (Setpoint spt in arSptsToUpdateB)
                    spt.End = fromSetpoint;
            }
            else
            {                
                // Deal with setpoints in between the from setpoint and the to setpoint when MOVING
                if (fromSetpoint > toSetpoint)
                {
                    // Moving from a higher setpoint to a lower.  In this case we must adjust all items between
                    // where the item to be moved is and the target by incrementing the setpoint numbers so
                    // the ending references are not affected.
                    ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);

                    foreach (Setpoint spt in this.m_Setpoints)
                    {
                        // If a setpoint refers to the from setpoint
                        if (spt.End == fromSetpoint)
                            arSptsToUpdateA.Add(spt);
                    }

                    // End references are shifted downward one step at a time for the same reason
                    // as RelNbr and Start.
                    for (int i = (fromSetpoint - 1); i >= toSetpoint; i--)
                    {
                        foreach (Setpoint spt in this.m_Setpoints)
                        {
                            // For this item increment the setpoint number
                            if (spt.End == i)
                                spt.End = i + 1;
                        }
                    }

                    // finish up with system A
                    foreach (Setpoint spt in arSptsToUpdateA)
                        spt.End = toSetpoint;
                }
                else
                {
                    // Move from a lower setpoint to a higher.  In this case we must adjust all items between
                    // where the item to be moved is and the target by decrementing the setpoint numbers so
                    // the ending references are not affected.
                    ArrayList arSptsToUpdateA = new ArrayList(this.m_Setpoints.Count);

                    foreach (Setpoint spt in this.m_Setpoints)
                    {
                        // If a setpoint refers to the from setpoint
                        if (spt.End == fromSetpoint)
                            arSptsToUpdateA.Add(spt);
                    }

                    // End references are shifted upward one step at a time for the same reason as
                    // RelNbr and Start.
                    for (int i = (fromSetpoint + 1); i <= toSetpoint; i++)
                    {
                        foreach (Setpoint spt in this.m_Setpoints)
                        {
                            // For this item decrement the setpoint number
                            if (spt.End == i)
                                spt.End = i - 1;
                        }
                    }

                    // finish up with system A
                    foreach (Setpoint spt in arSptsToUpdateA)
                        spt.End = toSetpoint;
                }
            }            
        }


		#endregion

		#region Public properties

        /// <summary>
        /// This method returns the MAX value of the seconds in a timer type setpoint
        /// </summary>
        public int MaxTimeValue { get { return MAX_TIME_VALUE; } }


        /// <summary>
        /// This method returns the MAX number of total preacts in the counter type setpoint
        /// </summary>
        public int MaxPreactCount { get { return MAX_PREACT_COUNT; } }


        /// <summary>
        /// This method returns the MAX value of a percentage in a relative type setpoint
        /// </summary>
        public int MaxPercent { get { return MAX_PERCENT; } }


        /// <summary>
        /// This method returns the number of configured setpoints
        /// </summary>
        public int ConfiguredCount
        {
            get
            {
                int cfgCount = 0;
                for (int i = 0; i < this.m_Setpoints.Count; i++)
                {
                    // The count covers every setpoint whose kind is not OFF. ChangeActiveSetpoint
                    // uses it to decide whether any setpoint can be selected.
                    if (((Setpoint)this.m_Setpoints[i]).Kind != eSptKind.eOff)
                    {
                        cfgCount++;
                    }
                }
                return cfgCount;
            }
        }


        /// <summary>
        /// Returns the total number of setpoints
        /// </summary>
        public int SetpointsCount { get { return this.m_Setpoints.Count; } }


        /// <summary>
        /// This method returns the Active Setpoint number
        /// </summary>
        public int SetpointNumber { get { return this.m_CurrentSpt.SptNumber; } }


        /// <summary>
        /// This method gets the Human readable version of the Global Batching
        /// </summary>
        public string GlobalBatching
        {
            // Using a setpoint batching is ON,OFF, or A.  
            get	{ return m_GlobalBatching.GetHumanReadable(this.m_Batching[USRINDEX]); }
            set
            {
                // The label must exist in the global batching list. An unknown label throws and
                // the stored value is left unchanged.
                string s = m_GlobalBatching.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_Batching[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                    throw new ApplicationException("Value out of range");
            }
        }


		/// <summary>
		/// Property get for GlobalBatchingParms
		/// </summary>
		public TextList GlobalBatchingParms 
		{ 
			get	{ return m_GlobalBatching; } 
		}

		
		/// <summary>
		/// This method returns the current setpoint name
		/// </summary>
		public string Name
		{
			get	{ return m_SptNames.GetHumanReadable(this.m_SptName[USRINDEX]); }
			set
			{
				// Every list-backed setter follows this pattern: the label is mapped to its
				// machine-readable value, and an unknown label throws before MarkAsDirty runs.
				string s = m_SptNames.GetMachineReadable(value);
				if (s.Length > 0)
				{
					this.m_SptName[USRINDEX] = s;
					this.m_CurrentSpt.Name = s;
				}
				else
					throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Names
        /// </summary>
        public TextList Names { 
			get	{ return m_SptNames; } 
		}


        /// <summary>
        /// This method returns the current setpoint trip
        /// </summary>
		public string Trip
        {
            get	{ return m_Trips.GetHumanReadable(this.m_Trip[USRINDEX]); }
            set
            {
                string s = m_Trips.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_Trip[USRINDEX] = s;
                    this.m_CurrentSpt.Trip = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Trips
        /// </summary>
        public TextList Trips
        { 
			get	{ return m_Trips; } 
		}


        /// <summary>
        /// This method returns the current setpoint batch setting
        /// </summary>
		public string Batch
        {
            get	{ return m_Batches.GetHumanReadable(this.m_Batch[USRINDEX]); }
            set
            {
                string s = m_Batches.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_Batch[USRINDEX] = s;
                    this.m_CurrentSpt.Batch = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Batches
        /// </summary>
        public TextList Batches
        { 
			get	{ return m_Batches; } 
		}


        /// <summary>
        /// This method returns the current setpoint value
        /// </summary>
		public float Value
        {
            get	{ return this.m_CurrentSpt.Value; }
            set
            {
                // Weight kinds are limited to MaxWeightValue and all other kinds to MaxTimeValue
                // (999). Negative values are always rejected.
                if (value < 0 ||
                    (IsWeightSetpoint(this.m_CurrentSpt.Kind) && value > IndicatorChildBase.MaxWeightValue) ||
                    !IsWeightSetpoint(this.m_CurrentSpt.Kind) && value > MaxTimeValue)
                    throw new ApplicationException("Value out of range");

                this.m_Value[USRINDEX] = value;
                this.m_CurrentSpt.Value = value;

				MarkAsDirty();
			}
		}


        /// <summary>
        /// This method returns the Current Setpoint's band value
        /// </summary>
        public float BandVal
        {
            // The getter reads the user slot, not the current setpoint. It is only accurate after
            // ActivateSetpoint has loaded that setpoint.
            get { return this.m_BandVal[USRINDEX]; }
            set
            {
                if (value < 0 || value > IndicatorChildBase.MaxWeightValue)
                    throw new ApplicationException("Value out of range");

                this.m_BandVal[USRINDEX] = value;
                this.m_CurrentSpt.BandVal = value;

				MarkAsDirty();
			}
		}


        /// <summary>
        /// This method returns the current setpoint digout
        /// </summary>
        public string DigOut
        {
            get	{ return m_DigOuts.GetHumanReadable(this.m_DigOut[USRINDEX]); }
            set
            {
                string s = m_DigOuts.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_DigOut[USRINDEX] = s;
                    this.m_CurrentSpt.DigOut = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for DigOuts
        /// </summary>
        public TextList DigOuts
        { 
			get	{ return m_DigOuts; } 
		}


        /// <summary>
        /// This method returns the current setpoint relative setpoint number
        /// </summary>
        public string RelNbr
        {
            get	{ return m_RelNbrs.GetHumanReadable(this.m_RelNbr[USRINDEX]); }
            set
            {
                string s = m_RelNbrs.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_RelNbr[USRINDEX] = s;
                    // The integer conversion assumes the relative-number list holds numeric
                    // machine-readable values.
                    this.m_CurrentSpt.RelNbr = Convert.ToInt32(s);
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for RelNbrs
        /// </summary>
        public TextList RelNbrs
        { 
			get	{ return m_RelNbrs; } 
		}


        /// <summary>
        /// This method returns the current setpoint starting setpoint
        /// </summary>
        public string Start
        {
            get	{ return m_StartSpts.GetHumanReadable(this.m_StartSpt[USRINDEX]); }
            set
            {
                string s = m_StartSpts.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_StartSpt[USRINDEX] = s;
                    this.m_CurrentSpt.Start = Convert.ToInt32(s);
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Starts
        /// </summary>
        public TextList Starts
        { 
			get	{ return m_StartSpts; } 
		}


        /// <summary>
        /// This method returns the current setpoint ending setpoint
        /// </summary>
        public string End
        {
            get	{ return m_EndSpts.GetHumanReadable(this.m_EndSpt[USRINDEX]); }
            set
            {
                string s = m_EndSpts.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_EndSpt[USRINDEX] = s;
                    this.m_CurrentSpt.End = Convert.ToInt32(s);
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Ends
        /// </summary>
        public TextList Ends
        { 
			get	{ return m_EndSpts; } 
		}


        /// <summary>
        /// This method returns the current setpoint pushaccum
        /// </summary>
        public string PushAccum
        {
            get	{ return m_PushAccums.GetHumanReadable(this.m_PushAccum[USRINDEX]); }
            set
            {
                string s = m_PushAccums.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_PushAccum[USRINDEX] = s;
                    this.m_CurrentSpt.PushAccum = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for PushAccums
        /// </summary>
        public TextList PushAccums
        { 
			get	{ return m_PushAccums; } 
		}


        /// <summary>
        /// This method returns the current setpoint pushprint
        /// </summary>
        public string PushPrint
        {
            get	{ return m_PushPrints.GetHumanReadable(this.m_PushPrint[USRINDEX]); }
            set
            {
                string s = m_PushPrints.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_PushPrint[USRINDEX] = s;
                    this.m_CurrentSpt.PushPrint = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for PushPrints
        /// </summary>
        public TextList PushPrints
        { 
			get	{ return m_PushPrints; } 
		}


        /// <summary>
        /// This method returns the current setpoint pushtare
        /// </summary>
        public string PushTare
        {
            get	{ return m_PushTares.GetHumanReadable(this.m_PushTare[USRINDEX]); }
            set
            {
                string s = m_PushTares.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_PushTare[USRINDEX] = s;
                    this.m_CurrentSpt.PushTare = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for PushTares
        /// </summary>
        public TextList PushTares
        { 
			get	{ return m_PushTares; } 
		}


        /// <summary>
        /// This method returns the current setpoint access
        /// </summary>
        public string Access
        {
            get	{ return m_Accesses.GetHumanReadable(this.m_Access[USRINDEX]); }
            set
            {
                string s = m_Accesses.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_Access[USRINDEX] = s;
                    this.m_CurrentSpt.Access = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Accesses
        /// </summary>
        public TextList Accesses
        { 
			get	{ return m_Accesses; } 
		}


        /// <summary>
        /// This method returns the current setpoint alarm
        /// </summary>
        public string Alarm
        {
            get	{ return m_Alarms.GetHumanReadable(this.m_Alarm[USRINDEX]); }
            set
            {
                string s = m_Alarms.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_Alarm[USRINDEX] = s;
                    this.m_CurrentSpt.Alarm = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Alarms
        /// </summary>
        public TextList Alarms
        { 
			get	{ return m_Alarms; } 
		}


        /// <summary>
        /// This method returns the current setpoint hysteresis
        /// </summary>
        public float Hysteresis
        {
            get	{ return this.m_Hysteresis[USRINDEX]; }
            set
            {
                if (value < 0 || value > IndicatorChildBase.MaxWeightValue)
                    throw new ApplicationException("Value out of range");

                this.m_Hysteresis[USRINDEX] = value;
                this.m_CurrentSpt.Hysteresis = value;

				MarkAsDirty();
			}
		}


        /// <summary>
        /// This method returns the current setpoint preact value
        /// </summary>
        public float PreactVal
        {
            get	{ return this.m_PreactVal[USRINDEX]; }
            set
            {
                if (value < 0 || value > IndicatorChildBase.MaxWeightValue)
                    throw new ApplicationException("Value out of range");

                this.m_PreactVal[USRINDEX] = value;
                this.m_CurrentSpt.PreactVal = value;

				MarkAsDirty();
			}
		}


        /// <summary>
        /// This method returns the current setpoint preact
        /// </summary>
        public string Preact
        {
            get	{ return m_Preacts.GetHumanReadable(this.m_Preact[USRINDEX]); }
            set
            {
                string s = m_Preacts.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_Preact[USRINDEX] = s;
                    this.m_CurrentSpt.Preact = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Preacts
        /// </summary>
        public TextList Preacts
        { 
			get	{ return m_Preacts; } 
		}


        /// <summary>
        /// Property get for Kinds
        /// </summary>
        public TextList Kinds
        { 
			get	{ return m_Kinds; } 
		}


        /// <summary>
        /// This method returns the current setpoint Source
        /// </summary>
        public string Source
        {
            get	{ return m_sources.GetHumanReadable(this.m_source[USRINDEX]); }
            set
            {
                string s = m_sources.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    this.m_source[USRINDEX] = s;
                    this.m_CurrentSpt.Source = s;
                }
                else
                    throw new ApplicationException("Value out of range");

				MarkAsDirty();
			}
		}


        /// <summary>
        /// Property get for Sources
        /// </summary>
        public TextList Sources
        { 
			get	{ return m_sources; } 
		}


		/// <summary>
		/// This property returns the setpoint details.
		/// </summary>
        public string SetpointDetails
		{
			get	{ return this.m_setpointDetails; }
			set	
			{ 
				// Notes are stored in both the user field and the current setpoint, so CustomSave
				// sees the change.
				this.m_setpointDetails = value;
				this.m_CurrentSpt.SetpointDetails = value;
				this.MarkAsDirty();
			}
		}

		#endregion
	}
}
