/*
 * Keeps five ticket format strings, labelled FMT2 to FMT6, each in a two-slot array with a factory
 * default at DefaultIndex and a working value at UserIndex. LoadFactoryDefaults has to run first:
 * it fills the default slots, builds the TicketFormats list of TktFormat objects and copies
 * defaults into the user slots through ReloadDefaults. Load (from a config dictionary) and
 * GetFromIndicator later overwrite the slots by label and push each new value into the matching
 * TktFormat. GetConfigData and GetPrintData read only the user slots, and SaveFormat writes the
 * slot of whichever format is current.
 */
using System;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Text;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        /// <summary>
        /// Passed to the base constructor to select the Dataset element of type Tickets under
        /// Revolution/Indicator/cyleDex.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Tickets']";
        /// <summary>
        /// Exposed through MaxTicketSize for callers.
        /// </summary>
        private const int MAX_TICKET_SIZE = 128;
        // Labels from the Configurator.
        private const string FMT2 = "FMT2";
        /// <summary>
        /// These labels are both the keys in the saved "label=value" text and the input to
        /// TktFormat.GetNameFromLabel when looking up the matching format object.
        /// </summary>
        private const string FMT3 = "FMT3";
        private const string FMT4 = "FMT4";
        private const string FMT5 = "FMT5";
        private const string FMT6 = "FMT6";
        // For holding some of the data that is saved separately in the config file from the format.
        private readonly string[] m_format2 = new string[2];
        /// <summary>
        /// Each array is read and written only at DefaultIndex (factory value) and UserIndex
        /// (edited or loaded value).
        /// </summary>
        private readonly string[] m_format3 = new string[2];
        private readonly string[] m_format4 = new string[2];
        private readonly string[] m_format5 = new string[2];
        private readonly string[] m_format6 = new string[2];

        /// <summary>
        /// Selects which format SaveFormat and GetCurrentFormatDefault act on; both read its
        /// TicketType, so it must be set before they are called.
        /// </summary>
        public TktFormat CurrentFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Null until LoadFactoryDefaults runs; GetFormat enumerates it, so every lookup by label
        /// depends on that call having completed.
        /// </summary>
        public ArrayList TicketFormats
        {
            get;
            private set;
        }

        public int MaxTicketSize 
        { 
            get
            {
                return MAX_TICKET_SIZE;
            }
        }

        public TicketData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
        {
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Emits a section header built from the controller's SectionToken plus "Formats", then
            // one line per format taken from the user slots.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Formats\r\n");
            sb.Append("Format 2: " + m_format2[UserIndex] + "\r\n");
            sb.Append("Format 3: " + m_format3[UserIndex] + "\r\n");
            sb.Append("Format 4: " + m_format4[UserIndex] + "\r\n");
            sb.Append("Format 5: " + m_format5[UserIndex] + "\r\n");
            sb.Append("Format 6: " + m_format6[UserIndex] + "\r\n");
            return sb.ToString();
        }

        void IReloadDefaults.ReloadDefaults()
        {
            // Recover the format strings.
            m_format2[UserIndex] = m_format2[DefaultIndex];
            m_format3[UserIndex] = m_format3[DefaultIndex];
            m_format4[UserIndex] = m_format4[DefaultIndex];
            m_format5[UserIndex] = m_format5[DefaultIndex];
            m_format6[UserIndex] = m_format6[DefaultIndex];
            // Update the objects that display the format text.
            foreach (TktFormat item in TicketFormats)
            {
                switch (item.TicketType)
                {
                    case eTicketType.eFMT2:
                        item.FormatString = m_format2[UserIndex];
                        break;
                    case eTicketType.eFMT3:
                        item.FormatString = m_format3[UserIndex];
                        break;
                    case eTicketType.eFMT4:
                        item.FormatString = m_format4[UserIndex];
                        break;
                    case eTicketType.eFMT5:
                        item.FormatString = m_format5[UserIndex];
                        break;
                    case eTicketType.eFMT6:
                        item.FormatString = m_format6[UserIndex];
                        break;
                    // A format whose type is outside FMT2 to FMT6 gets an empty string rather than
                    // keeping its old text.
                    default:
                        item.FormatString = "";
                        break;
                }
            }
            // Always flags a change; LoadFactoryDefaults clears the flag again right after calling
            // this.
            MarkAsDirty();
        }
        
        protected internal override string ObjectName()
        {
            return "Ticket Data";
        }

        /// <summary>
        /// The format objects are created in LoadFactoryDefaults instead, not as child objects
        /// here.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // Do nothing.
        }
        
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // Load initial format strings.
                m_format2[DefaultIndex] = GetDefaultValue(FMT2);
                m_format3[DefaultIndex] = GetDefaultValue(FMT3);
                m_format4[DefaultIndex] = GetDefaultValue(FMT4);
                m_format5[DefaultIndex] = GetDefaultValue(FMT5);
                m_format6[DefaultIndex] = GetDefaultValue(FMT6);
                TicketFormats = new ArrayList
                {
                    new TktFormat(this, eTicketType.eFMT2, m_format2[DefaultIndex]),
                    new TktFormat(this, eTicketType.eFMT3, m_format3[DefaultIndex]),
                    new TktFormat(this, eTicketType.eFMT4, m_format4[DefaultIndex]),
                    new TktFormat(this, eTicketType.eFMT5, m_format5[DefaultIndex]),
                    new TktFormat(this, eTicketType.eFMT6, m_format6[DefaultIndex])
                };
                // Only assigned when nothing is selected yet, so the first entry (FMT2) becomes
                // the initial selection.
                if (CurrentFormat == null) CurrentFormat = (TktFormat)TicketFormats[0];
                ((IReloadDefaults)this).ReloadDefaults();
                // Cancels the dirty mark set by ReloadDefaults, so a fresh factory load does not
                // count as a pending change.
                MarkAsNotDirty();
            }
            catch(Exception e)
            {
                // Any exception is only traced; if it happens early, for example in
                // GetDefaultValue, TicketFormats may stay null and the user slots keep whatever
                // they held.
                Trace.WriteLine(e.ToString());
            }
        }

        protected internal override string GetConfigData(bool savingToFile)
        {
            // Produces lines such as "FMT3=ABC" when the FMT3 user slot holds "ABC"; Load reads
            // these same labels back.
            StringBuilder sb = new StringBuilder(MaxDataLength);
            sb.Append(FMT2 + "=" + m_format2[UserIndex] + "\r\n");
            sb.Append(FMT3 + "=" + m_format3[UserIndex] + "\r\n");
            sb.Append(FMT4 + "=" + m_format4[UserIndex] + "\r\n");
            sb.Append(FMT5 + "=" + m_format5[UserIndex] + "\r\n");
            sb.Append(FMT6 + "=" + m_format6[UserIndex] + "\r\n");
            return sb.ToString();
        }

        public override bool Load(Dictionary<string, string> dicConfig)
        {
            // Stays false only when no dictionary is given, in which case nothing is changed.
            bool retVal = false;
            if (dicConfig != null)
            {
                // After each array is filled, the matching TktFormat is updated so displayed text
                // follows the loaded value; a label with no matching format just skips that
                // update.
                LoadParmValueArray(dicConfig, null, FMT2, m_format2);
                TktFormat tkfmt = GetFormatFromLabel(FMT2);
                if (tkfmt != null) 
                {
                    tkfmt.FormatString = m_format2[UserIndex];
                }
                LoadParmValueArray(dicConfig, null, FMT3, m_format3);
                tkfmt = GetFormatFromLabel(FMT3);
                if (tkfmt != null) 
                {
                    tkfmt.FormatString = m_format3[UserIndex];
                }
                LoadParmValueArray(dicConfig, null, FMT4, m_format4);
                tkfmt = GetFormatFromLabel(FMT4);
                if (tkfmt != null) 
                {
                    tkfmt.FormatString = m_format4[UserIndex];
                }
                LoadParmValueArray(dicConfig, null, FMT5, m_format5);
                tkfmt = GetFormatFromLabel(FMT5);
                if (tkfmt != null) 
                {
                    tkfmt.FormatString = m_format5[UserIndex];
                }
                LoadParmValueArray(dicConfig, null, FMT6, m_format6);
                tkfmt = GetFormatFromLabel(FMT6);
                if (tkfmt != null) 
                {
                    tkfmt.FormatString = m_format6[UserIndex];
                }
                // Loaded values match the stored configuration, so the object is marked clean.
                MarkAsNotDirty();
                retVal = true;
                // Indexing TicketFormats here requires LoadFactoryDefaults to have built the list.
                if (CurrentFormat == null) CurrentFormat = (TktFormat)TicketFormats[0];
            }
            return retVal;
        }

        /// <summary>
        /// Same label-by-label refresh as Load, but the source is the indicator and the result is
        /// marked dirty instead of clean. Always returns true.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            LoadParmValueArray(indicatorComm, FMT2, m_format2);
            TktFormat tkfmt = GetFormatFromLabel(FMT2);
            if (tkfmt != null)
            {
                tkfmt.FormatString = m_format2[UserIndex];
            }
            LoadParmValueArray(indicatorComm, FMT3, m_format3);
            tkfmt = GetFormatFromLabel(FMT3);
            if (tkfmt != null)
            {
                tkfmt.FormatString = m_format3[UserIndex];
            }
            LoadParmValueArray(indicatorComm, FMT4, m_format4);
            tkfmt = GetFormatFromLabel(FMT4);
            if (tkfmt != null)
            {
                tkfmt.FormatString = m_format4[UserIndex];
            }
            LoadParmValueArray(indicatorComm, FMT5, m_format5);
            tkfmt = GetFormatFromLabel(FMT5);
            if (tkfmt != null)
            {
                tkfmt.FormatString = m_format5[UserIndex];
            }
            LoadParmValueArray(indicatorComm, FMT6, m_format6);
            tkfmt = GetFormatFromLabel(FMT6);
            if (tkfmt != null)
            {
                tkfmt.FormatString = m_format6[UserIndex];
            }
            MarkAsDirty();
            return true;
        }

        public TktFormat GetFormat(string fmtName)
        {
            // Starting from a blank format means fmt is never null even if the list is empty.
            TktFormat fmt = new TktFormat(this);
            foreach (object item in TicketFormats)
            {
                fmt = (TktFormat)item;
                // If no name matches, the loop leaves fmt on the last entry; the check after the
                // loop then returns null because that entry's name differs.
                if (fmt.FormatName == fmtName) break;
            }
            if (fmt.FormatName != fmtName) return null;
            return fmt;
        }

        public TktFormat GetFormatFromLabel(string fmtLabel)
        {
            // A label that maps to an empty name returns null without searching the list.
            string fmtName = TktFormat.GetNameFromLabel(fmtLabel);
            if (fmtName.Length > 0)
            {
                return GetFormat(fmtName);
            }
            return null;
        }

        /// <summary>
        /// Only the user slot of the current format's type is written; for any other type nothing
        /// is stored, yet the object is still marked dirty.
        /// </summary>
        public void SaveFormat(string formatStr)
        {
            switch (CurrentFormat.TicketType)
            {
                case eTicketType.eFMT2:
                    m_format2[UserIndex] = formatStr;
                    break;
                case eTicketType.eFMT3:
                    m_format3[UserIndex] = formatStr;
                    break;
                case eTicketType.eFMT4:
                    m_format4[UserIndex] = formatStr;
                    break;
                case eTicketType.eFMT5:
                    m_format5[UserIndex] = formatStr;
                    break;
                case eTicketType.eFMT6:
                    m_format6[UserIndex] = formatStr;
                    break;
            }
            MarkAsDirty();
        }
        
        /// <summary>
        /// Returns the factory default of the current format's type, or an empty string if the type
        /// is outside FMT2 to FMT6.
        /// </summary>
        public string GetCurrentFormatDefault()
        {
            string format = "";
            switch (CurrentFormat.TicketType)
            {
                case eTicketType.eFMT2:
                    format = m_format2[DefaultIndex];
                    break;
                case eTicketType.eFMT3:
                    format = m_format3[DefaultIndex];
                    break;
                case eTicketType.eFMT4:
                    format = m_format4[DefaultIndex];
                    break;
                case eTicketType.eFMT5:
                    format = m_format5[DefaultIndex];
                    break;
                case eTicketType.eFMT6:
                    format = m_format6[DefaultIndex];
                    break;
            }
            return format;
        }

        /// <summary>
        /// Lets callers flag this dataset as modified; it only calls MarkAsDirty.
        /// </summary>
        public void MarkAsChanged()
        {
            MarkAsDirty();
        }
    }
}
