/*
 * Keeps six ticket format strings for an indicator. Each string is a two-slot array holding a
 * default value and a user value, and the user value is copied onto a matching TktFormat object in
 * m_Formats. Values come in through LoadFactoryDefaults (defaults from the XML dataset), Load (a
 * config dictionary), GetFromIndicator (an indicator link) or SaveFormat (an edit to the current
 * format). They go out as KEY=value lines through GetConfigData and as a print section through
 * GetPrintData. A single shared instance is handed out by Create and released by Dispose, and
 * m_Formats stays null until LoadFactoryDefaults fills it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Diagnostics;
using System.Xml;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
    /// <summary>
    /// Dirty tracking matters here: the save, reload and indicator paths mark the object dirty,
    /// while the load paths mark it clean.
    /// </summary>
    public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {

        #region Singleton



        /// <summary>
        /// Returns the shared instance, so the arguments only matter on the first call or the first
        /// call after Dispose; every later call ignores them and returns the existing object.
        /// </summary>
        public static TicketData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
                m_singletonInstance = new TicketData(xmlDoc, indicator);
            
            return m_singletonInstance;
        }

        private TicketData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
        }

        /// <summary>
        /// Only clears the static reference so the next Create builds a fresh instance; nothing
        /// else is released here.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        } 		

        #endregion

        protected internal override string  ObjectName()
        {
            return "Ticket Data";
        }

        /// <summary>
        /// Ticket data has no child objects, so there is nothing to build.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Fills each default slot from the XML defaults and rebuilds the format list in FMT1 to
        /// FMT6 order, so index 0 is always FMT1. If no current format is set yet, it picks the
        /// first one. ReloadDefaults then copies the defaults into the user slots. Any exception is
        /// written to the trace and swallowed, which can leave the list partly built.
        /// </summary>
        protected override void LoadFactoryDefaults(System.Xml.XmlDocument xmlDoc)
        {
            try
            {
                m_format1[DEFINDEX] = GetDefaultValue(FMT1);
                m_format2[DEFINDEX] = GetDefaultValue(FMT2);
                m_format3[DEFINDEX] = GetDefaultValue(FMT3);
                m_format4[DEFINDEX] = GetDefaultValue(FMT4);
                m_format5[DEFINDEX] = GetDefaultValue(FMT5);
                m_format6[DEFINDEX] = GetDefaultValue(FMT6);

                // Each call creates new TktFormat objects. m_CurrentFormat is only replaced when
                // it is null, so an existing current format keeps its old object.
                m_Formats = new ArrayList();

                m_Formats.Add(new TktFormat(this, eTicketType.eFMT1, m_format1[DEFINDEX].ToString()));
                m_Formats.Add(new TktFormat(this, eTicketType.eFMT2, m_format2[DEFINDEX].ToString()));
                m_Formats.Add(new TktFormat(this, eTicketType.eFMT3, m_format3[DEFINDEX].ToString()));
                m_Formats.Add(new TktFormat(this, eTicketType.eFMT4, m_format4[DEFINDEX].ToString()));
                m_Formats.Add(new TktFormat(this, eTicketType.eFMT5, m_format5[DEFINDEX].ToString()));
                m_Formats.Add(new TktFormat(this, eTicketType.eFMT6, m_format6[DEFINDEX].ToString()));

                // make sure we have a valid current format
                if (m_CurrentFormat == null)
                    m_CurrentFormat = (TktFormat)m_Formats[0];

                ((IReloadDefaults)this).ReloadDefaults();
                
                // ReloadDefaults just marked the object dirty; this returns it to clean because
                // the state only holds factory defaults.
                MarkAsNotDirty();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Builds one CRLF-terminated line per key from the user slots. For example, a user value
        /// "ABC" for FMT1 gives "FMT1=ABC\r\n". MaxDataLength is only the builder's starting
        /// capacity, and longer output still grows past it.
        /// </summary>
        protected internal override string GetConfigData(bool savingToFile)
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            sb.Append(FMT1 + "=" + m_format1[USRINDEX].ToString() + "\r\n");
            sb.Append(FMT2 + "=" + m_format2[USRINDEX].ToString() + "\r\n");
            sb.Append(FMT3 + "=" + m_format3[USRINDEX].ToString() + "\r\n");
            sb.Append(FMT4 + "=" + m_format4[USRINDEX].ToString() + "\r\n");
            sb.Append(FMT5 + "=" + m_format5[USRINDEX].ToString() + "\r\n");
            sb.Append(FMT6 + "=" + m_format6[USRINDEX].ToString() + "\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Copies every default slot into its user slot, then pushes each user value onto the
        /// TktFormat whose TicketType matches. A TicketType outside the six gets an empty string.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_format1[USRINDEX] = m_format1[DEFINDEX];
            m_format2[USRINDEX] = m_format2[DEFINDEX];
            m_format3[USRINDEX] = m_format3[DEFINDEX];
            m_format4[USRINDEX] = m_format4[DEFINDEX];
            m_format5[USRINDEX] = m_format5[DEFINDEX];
            m_format6[USRINDEX] = m_format6[DEFINDEX];

            foreach (TktFormat fmt in m_Formats)
            {
                switch (fmt.TicketType)
                {
                    case eTicketType.eFMT1:
                        fmt.FormatString = m_format1[USRINDEX];
                        break;
                    case eTicketType.eFMT2:
                        fmt.FormatString = m_format2[USRINDEX];
                        break;
                    case eTicketType.eFMT3:
                        fmt.FormatString = m_format3[USRINDEX];
                        break;
                    case eTicketType.eFMT4:
                        fmt.FormatString = m_format4[USRINDEX];
                        break;
                    case eTicketType.eFMT5:
                        fmt.FormatString = m_format5[USRINDEX];
                        break;
                    case eTicketType.eFMT6:
                        fmt.FormatString = m_format6[USRINDEX];
                        break;
                    default:
                        fmt.FormatString = "";
                        break;
                }
            }

            MarkAsDirty();// make sure that the indicator reloads
        }

        //=============================================================================================================
        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Starts the section with the controller's token, then writes six labelled lines from
            // the user slots, in the same order as GetConfigData.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Formats\r\n");
            sb.Append("Format 1: " + m_format1[USRINDEX].ToString() + "\r\n");
            sb.Append("Format 2: " + m_format2[USRINDEX].ToString() + "\r\n");
            sb.Append("Format 3: " + m_format3[USRINDEX].ToString() + "\r\n");
            sb.Append("Format 4: " + m_format4[USRINDEX].ToString() + "\r\n");
            sb.Append("Format 5: " + m_format5[USRINDEX].ToString() + "\r\n");
            sb.Append("Format 6: " + m_format6[USRINDEX].ToString() + "\r\n");

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// For each key, the user slot is filled from the dictionary first, and then the TktFormat
        /// found by that label takes the new user value. A null dictionary changes nothing and
        /// returns false. Otherwise the object ends up clean and the result is true.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool bLoaded = false;
            // The object created here is never used; the first label lookup replaces it.
            TktFormat fmt = new TktFormat(this);

            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, null, FMT1, m_format1);
                fmt = GetFormatFromLabel(FMT1);
                if (fmt != null)
                    fmt.FormatString = m_format1[USRINDEX].ToString();

                LoadParmValueArray(dicConfig, null, FMT2, m_format2);
                fmt = GetFormatFromLabel(FMT2);
                if (fmt != null)
                    fmt.FormatString = m_format2[USRINDEX].ToString();

                LoadParmValueArray(dicConfig, null, FMT3, m_format3);
                fmt = GetFormatFromLabel(FMT3);
                if (fmt != null)
                    fmt.FormatString = m_format3[USRINDEX].ToString();

                LoadParmValueArray(dicConfig, null, FMT4, m_format4);
                fmt = GetFormatFromLabel(FMT4);
                if (fmt != null)
                    fmt.FormatString = m_format4[USRINDEX].ToString();

                LoadParmValueArray(dicConfig, null, FMT5, m_format5);
                fmt = GetFormatFromLabel(FMT5);
                if (fmt != null)
                    fmt.FormatString = m_format5[USRINDEX].ToString();

                LoadParmValueArray(dicConfig, null, FMT6, m_format6);
                fmt = GetFormatFromLabel(FMT6);
                if (fmt != null)
                    fmt.FormatString = m_format6[USRINDEX].ToString();

                MarkAsNotDirty();
                bLoaded = true;

                // if no current format - set it to the first one
                if (m_CurrentFormat == null)
                    m_CurrentFormat = (TktFormat)m_Formats[0];
            }
            return bLoaded;
        }

        /// <summary>
        /// Follows the same per-key sequence as Load but reads from the indicator connection. It
        /// always returns true and leaves the object dirty, whereas Load leaves it clean.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool brc = true;

            TktFormat fmt = new TktFormat(this);

            // pull all parameters from the indicator and store them in the 
            // user values.
            LoadParmValueArray(IndicatorComm, FMT1, m_format1);
            fmt = GetFormatFromLabel(FMT1);
            if (fmt != null)
                fmt.FormatString = m_format1[USRINDEX].ToString();

            LoadParmValueArray(IndicatorComm, FMT2, m_format2);
            fmt = GetFormatFromLabel(FMT2);
            if (fmt != null)
                fmt.FormatString = m_format2[USRINDEX].ToString();

            LoadParmValueArray(IndicatorComm, FMT3, m_format3);
            fmt = GetFormatFromLabel(FMT3);
            if (fmt != null)
                fmt.FormatString = m_format3[USRINDEX].ToString();

            LoadParmValueArray(IndicatorComm, FMT4, m_format4);
            fmt = GetFormatFromLabel(FMT4);
            if (fmt != null)
                fmt.FormatString = m_format4[USRINDEX].ToString();

            LoadParmValueArray(IndicatorComm, FMT5, m_format5);
            fmt = GetFormatFromLabel(FMT5);
            if (fmt != null)
                fmt.FormatString = m_format5[USRINDEX].ToString();

            LoadParmValueArray(IndicatorComm, FMT6, m_format6);
            fmt = GetFormatFromLabel(FMT6);
            if (fmt != null)
                fmt.FormatString = m_format6[USRINDEX].ToString();

            MarkAsDirty();

            return brc;
        }

        /// <summary>
        /// Searches the list in order and stops at the first entry whose FormatName matches. The
        /// check after the loop tells a match apart from simply reaching the end. For example, with
        /// names "A" and "B", searching for "C" ends with fmt set to "B", the check fails, and the
        /// result is null.
        /// </summary>
        public TktFormat GetFormat(string fmtName)
        {
            TktFormat fmt = new TktFormat(this);


            for (int i = 0; i < m_Formats.Count; i++)
            {
                fmt = (TktFormat)m_Formats[i];
                if (fmt.FormatName == fmtName)
                    break;
            }

            if (fmt.FormatName == fmtName)
                return fmt;

            return null;
        }

        /// <summary>
        /// Turns a config key such as FMT1 into a format name through TktFormat.GetNameFromLabel.
        /// An empty name returns null without searching.
        /// </summary>
        public TktFormat GetFormatFromLabel(string fmtLabel)
        {
            string name = TktFormat.GetNameFromLabel(fmtLabel);
            
            if (name.Length > 0)
                return GetFormat(name);
            
            return null;
        }

        public void SaveFormat(string FormatStr)
        {
            // Writes the user value and the current TktFormat's FormatString.
            // A null m_CurrentFormat throws.
            switch (m_CurrentFormat.TicketType)
            {
                // If the current TicketType is none of the six, no user slot changes.
                case eTicketType.eFMT1:
                    m_format1[USRINDEX] = FormatStr;
                    break;
                case eTicketType.eFMT2:
                    m_format2[USRINDEX] = FormatStr;
                    break;
                case eTicketType.eFMT3:
                    m_format3[USRINDEX] = FormatStr;
                    break;
                case eTicketType.eFMT4:
                    m_format4[USRINDEX] = FormatStr;
                    break;
                case eTicketType.eFMT5:
                    m_format5[USRINDEX] = FormatStr;
                    break;
                case eTicketType.eFMT6:
                    m_format6[USRINDEX] = FormatStr;
                    break;
            }
            // The TktFormat object is updated even when no user slot matched, so the object and
            // the stored config can then differ.
            m_CurrentFormat.FormatString = FormatStr;
            MarkAsDirty();
        }

        /// <summary>
        /// Returns the default slot for the current format's type, or an empty string for a type
        /// outside the six. A null current format throws here as well.
        /// </summary>
        public string GetCurrentFormatDefault()
        {
            string val = "";
            switch (m_CurrentFormat.TicketType)
            {
                case eTicketType.eFMT1:
                    val = m_format1[DEFINDEX];
                    break;
                case eTicketType.eFMT2:
                    val = m_format2[DEFINDEX];
                    break;
                case eTicketType.eFMT3:
                    val = m_format3[DEFINDEX];
                    break;
                case eTicketType.eFMT4:
                    val = m_format4[DEFINDEX];
                    break;
                case eTicketType.eFMT5:
                    val = m_format5[DEFINDEX];
                    break;
                case eTicketType.eFMT6:
                    val = m_format6[DEFINDEX];
                    break;
            }
            return val;
        }

        /// <summary>
        /// The setter takes any value, including null, and does not check it against the list. A
        /// null value makes SaveFormat and GetCurrentFormatDefault throw.
        /// </summary>
        public TktFormat CurrentFormat
        {
            get
            {
                return m_CurrentFormat;
            }
            set
            {
                m_CurrentFormat = value;
            }
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so caller changes show up here. It is null
        /// until LoadFactoryDefaults has run.
        /// </summary>
        public ArrayList TicketFormats
        {
            get
            {
                return m_Formats;
            }
        }
        /// <summary>
        /// Nothing in this class checks format lengths against this limit.
        /// </summary>
        public int MaxTicketSize
        {
            get { return MAX_TICKET_SIZE; }
        }
        /// <summary>
        /// A public way for outside code to mark the data dirty after editing a TktFormat directly.
        /// </summary>
        public void MarkAsChanged()
        {
            MarkAsDirty();
        }
        /// <summary>
        /// Passed to the base constructor to select the Tickets dataset element in the
        /// configuration XML.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";

        private const int MAX_TICKET_SIZE = 128;

        private static TicketData m_singletonInstance = null;

        private ArrayList m_Formats = null;
        /// <summary>
        /// Normally one of the m_Formats entries; the load paths set it to the first entry when it
        /// is null.
        /// </summary>
        private TktFormat m_CurrentFormat;
        // key representing each configuration entry to set/retrieve
        private const string FMT1 = "FMT1";
        private const string FMT2 = "FMT2";
        private const string FMT3 = "FMT3";
        private const string FMT4 = "FMT4";
        private const string FMT5 = "FMT5";
        private const string FMT6 = "FMT6";
        // member variables to hold each configuration entry
        private string[] m_format1 = new string[2];
        private string[] m_format2 = new string[2];
        private string[] m_format3 = new string[2];
        private string[] m_format4 = new string[2];
        private string[] m_format5 = new string[2];
        private string[] m_format6 = new string[2];
    }
}
