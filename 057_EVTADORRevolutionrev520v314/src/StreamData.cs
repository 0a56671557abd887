/*
 * Holds an indicator's stream formatting settings in two-slot arrays, with one slot for factory
 * defaults and one for user values, and moves them between the indicator, a key/value
 * configuration dictionary, a printed report and config text. Factory defaults are read into the
 * default slot and copied to the user slot. Load and GetFromIndicator fill the user slot, and the
 * properties read and write only that slot. GetConfigData writes the user slot back as KEY=value
 * lines under the same keys that Load and GetFromIndicator read. One instance is shared through
 * Create until Dispose clears it.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev520.v314
{
    /// <summary>
    /// Stream Data object for the indicator model
    /// </summary>
    public sealed class StreamData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        /// <summary>
        /// Shared instance returned by Create and cleared only by Dispose.
        /// </summary>
        private static StreamData m_singletonInstance;
        /// <summary>
        /// Selects any Dataset element with type Stream under Revolution/Indicator, and is passed
        /// to the base constructor together with xmlDoc.
        /// </summary>
        const string XPATH = @"//Revolution/Indicator/Dataset[@type='Stream']";

        /// <summary>
        /// Members start at 1, so 0, which is what a fresh array holds, matches no member;
        /// GetConfigData writes such a value as NONE.
        /// </summary>
        public enum PositivePolarityTokens
        {
            Plus = 1,
            Space = 2,
            None = 3
        }

        public enum NegativePolarityTokens
        {
            Minus = 1,
            Space = 2,
            None = 3
        }

        /// <summary>
        /// Length limits checked by the property setters: 8 for the units, gross, tare and net
        /// tokens, 2 for the motion, range, OK and invalid tokens, and 200 for the stream format.
        /// </summary>
        const int LONG_MAX_LENGTH = 8;
        const int SHORT_MAX_LENGTH = 2;
        const int FORMAT_MAX_LENGTH = 200;

        /// <summary>
        /// Each array is indexed by DEFINDEX for the value read by LoadFactoryDefaults and by
        /// USRINDEX for the user value; ReloadDefaults copies the first into the second.
        /// </summary>
        PositivePolarityTokens[] m_PositivePolarity = new PositivePolarityTokens[2];
        NegativePolarityTokens[] m_NegativePolarity = new NegativePolarityTokens[2];
        String[] m_StreamFormat = new String[2];
        String[] Pri_Units_Token = new String[2];
        String[] Sec_Units_Token = new String[2];
        String[] Gross_Token = new String[2];
        String[] Tare_Token = new String[2];
        String[] Net_Token = new String[2];
        String[] Motion_Token = new String[2];
        String[] Range_Token = new String[2];
        String[] OK_Token = new String[2];
        String[] Invalid_Token = new String[2];

        /// <summary>
        /// Keys shared by the defaults lookup, the configuration dictionary, the indicator queries
        /// and the config text, so changing a key here changes all four.
        /// </summary>
        const String STRMFMT = "STRMFMT";
        const String STRPOS = "STR.POS";
        const String STRNEG = "STR.NEG";
        const String STRPRI = "STR.PRI";
        const String STRSEC = "STR.SEC";
        const String STRGROSS = "STR.GROSS";
        const String STRTARE = "STR.TARE";
        const String STRNET = "STR.NET";
        const String STRMOTION = "STR.MOTION";
        const String STRRANGE = "STR.RANGE";
        const String STROK = "STR.OK";
        const String STRINVALID = "STR.INVALID";

        /// <summary>
        /// Private, so instances come only through Create.
        /// </summary>
        StreamData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
        }

        /// <summary>
        /// Builds the instance on the first call; later calls return that same instance and ignore
        /// their xmlDoc and indicator until Dispose sets the field back to null.
        /// </summary>
        public static StreamData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
                if (m_singletonInstance == null)
            {
                    m_singletonInstance = new StreamData(xmlDoc, indicator);
                }
   
            return m_singletonInstance;
                }

        /// <summary>
        /// Only clears the shared reference so that the next Create builds a new instance; the
        /// object itself keeps its data and stays usable by anything still holding it.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
                }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
                {
                }

        /// <summary>
        /// Fills the default slot from GetDefaultValue, copies it to the user slot, then marks the
        /// object not dirty; MarkAsNotDirty must come after ReloadDefaults, because ReloadDefaults
        /// marks the object dirty.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
            {
            try
            {
                string tkn;

                // The polarity reads have their own catch, so a failed lookup leaves that default
                // as it was and the rest still load; unlike in Load, the text is not trimmed, and
                // anything other than "+" or "SPACE" gives None.
                try
            {
                    tkn = GetDefaultValue(STRPOS);
                    if (tkn == "+")
                        m_PositivePolarity[DEFINDEX] = PositivePolarityTokens.Plus;
                    else if (tkn == "SPACE")
                        m_PositivePolarity[DEFINDEX] = PositivePolarityTokens.Space;
                    else
                        m_PositivePolarity[DEFINDEX] = PositivePolarityTokens.None;
                }
                catch
                {
                }

                try
            {
                tkn = GetDefaultValue(STRNEG);
                if (tkn == "-")
                    m_NegativePolarity[DEFINDEX] = NegativePolarityTokens.Minus;
                else if (tkn == "SPACE")
                    m_NegativePolarity[DEFINDEX] = NegativePolarityTokens.Space;
                else
                    m_NegativePolarity[DEFINDEX] = NegativePolarityTokens.None;
                }
                catch
                {
            }
                
                // These lookups share the outer catch: if one throws, the later defaults,
                // ReloadDefaults and MarkAsNotDirty are skipped and the exception is only traced.
                m_StreamFormat[DEFINDEX] = GetDefaultValue(STRMFMT);
                Pri_Units_Token[DEFINDEX] = GetDefaultValue(STRPRI);
                Sec_Units_Token[DEFINDEX] = GetDefaultValue(STRSEC);
                Gross_Token[DEFINDEX] = GetDefaultValue(STRGROSS);
                Tare_Token[DEFINDEX] = GetDefaultValue(STRTARE);
                Net_Token[DEFINDEX] = GetDefaultValue(STRNET);
                Motion_Token[DEFINDEX] = GetDefaultValue(STRMOTION);
                Range_Token[DEFINDEX] = GetDefaultValue(STRRANGE);
                OK_Token[DEFINDEX] = GetDefaultValue(STROK);
                Invalid_Token[DEFINDEX] = GetDefaultValue(STRINVALID);
                ((IReloadDefaults)this).ReloadDefaults();
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            }

        /// <summary>
        /// Writes the user slot as CRLF-terminated KEY=value lines, polarity first, then format and
        /// tokens; Plus gives "STR.POS=+", Space gives "STR.POS=SPACE", and any other polarity
        /// value, including an unset 0, gives NONE, which Load reads back as None. A null token is
        /// written as an empty value, as in "STR.PRI=".
        /// </summary>
        protected override internal string GetConfigData()
            {
            // MaxDataLength only sets the initial capacity, and the builder grows past it if
            // needed.
            StringBuilder sb = new StringBuilder(MaxDataLength);
            string tkn;

            if (m_PositivePolarity[USRINDEX] == PositivePolarityTokens.Plus)
                tkn = "+";
            else if (m_PositivePolarity[USRINDEX] == PositivePolarityTokens.Space)
                tkn = "SPACE";
            else
                tkn = "NONE";
            sb.Append(STRPOS + "=" + tkn + "\r\n");

            if (m_NegativePolarity[USRINDEX] == NegativePolarityTokens.Minus)
                tkn = "-";
            else if (m_NegativePolarity[USRINDEX] == NegativePolarityTokens.Space)
                tkn = "SPACE";
            else
                tkn = "NONE";
            sb.Append(STRNEG + "=" + tkn + "\r\n");

            sb.Append(STRMFMT + "=" + m_StreamFormat[USRINDEX] + "\r\n");
            sb.Append(STRPRI + "=" + Pri_Units_Token[USRINDEX] + "\r\n");
            sb.Append(STRSEC + "=" + Sec_Units_Token[USRINDEX] + "\r\n");
            sb.Append(STRGROSS + "=" + Gross_Token[USRINDEX] + "\r\n");
            sb.Append(STRTARE + "=" + Tare_Token[USRINDEX] + "\r\n");
            sb.Append(STRNET + "=" + Net_Token[USRINDEX] + "\r\n");
            sb.Append(STRMOTION + "=" + Motion_Token[USRINDEX] + "\r\n");
            sb.Append(STRRANGE + "=" + Range_Token[USRINDEX] + "\r\n");
            sb.Append(STROK + "=" + OK_Token[USRINDEX] + "\r\n");
            sb.Append(STRINVALID + "=" + Invalid_Token[USRINDEX] + "\r\n");
            return sb.ToString();
            }


        #region IReloadDefaults
        /// <summary>
        /// Copies all twelve default slots over their user slots, discarding user values, and marks
        /// the object dirty; LoadFactoryDefaults calls this and then clears the dirty mark.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
            {
            m_PositivePolarity[USRINDEX] = m_PositivePolarity[DEFINDEX];
            m_NegativePolarity[USRINDEX] = m_NegativePolarity[DEFINDEX];
            m_StreamFormat[USRINDEX] = m_StreamFormat[DEFINDEX];
            Pri_Units_Token[USRINDEX] = Pri_Units_Token[DEFINDEX];
            Sec_Units_Token[USRINDEX] = Sec_Units_Token[DEFINDEX];
            Gross_Token[USRINDEX] = Gross_Token[DEFINDEX];
            Tare_Token[USRINDEX] = Tare_Token[DEFINDEX];
            Net_Token[USRINDEX] = Net_Token[DEFINDEX];
            Motion_Token[USRINDEX] = Motion_Token[DEFINDEX];
            Range_Token[USRINDEX] = Range_Token[DEFINDEX];
            OK_Token[USRINDEX] = OK_Token[DEFINDEX];
            Invalid_Token[USRINDEX] = Invalid_Token[DEFINDEX];
            MarkAsDirty();
            }
            #endregion

        #region IChildPrint
        /// <summary>
        /// Reads through the public properties, so it reports user values; enums print by member
        /// name, such as "Plus" rather than "+", and the line order differs from GetConfigData,
        /// with OK before Motion and the stream format last.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
            {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Stream Formatting" + "\r\n");
            sb.Append("Positive Polarity Token: " + PositivePolarityToken + "\r\n");
            sb.Append("Negative Polarity Token: " + NegativePolarityToken + "\r\n");
            sb.Append("Primary Units Token: " + PrimaryUnitsToken + "\r\n");
            sb.Append("Secondary Units Token: " + SecondaryUnitsToken + "\r\n");
            sb.Append("Gross Token: " + GrossToken + "\r\n");
            sb.Append("Tare Token: " + TareToken + "\r\n");
            sb.Append("Net Token: " + NetToken + "\r\n");
            sb.Append("OK Token: " + OKToken + "\r\n");
            sb.Append("Motion Token: " + MotionToken + "\r\n");
            sb.Append("Range Token: " + RangeToken + "\r\n");
            sb.Append("Invalid Token: " + InvalidToken + "\r\n");
            sb.Append("Stream Format: " + StreamFormat + "\r\n");
            return sb.ToString();
            }
            #endregion

        #region Load
        /// <summary>
        /// Returns false only for a null dictionary; otherwise each key is read in its own try, so
        /// a failing entry leaves the rest loading, and the method marks the object not dirty and
        /// returns true. Values go straight into the arrays, so the setter length limits are not
        /// applied here.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            if (dicConfig != null)
            {
                // The format is neither trimmed nor null-checked: a missing key stores null, while
                // a non-string value throws InvalidCastException and the old format stays.
                try
                {
                    m_StreamFormat[USRINDEX] = (string)dicConfig[STRMFMT];
                }
                catch
                {
                }
                string tkn;

                try
                {
                    // The text is trimmed before matching, so " SPACE " gives Space; a missing key
                    // makes Trim throw and is skipped, and any other text gives None.
                    tkn = ((string)dicConfig[STRPOS]).Trim();
                    if (tkn == "+")
                        m_PositivePolarity[USRINDEX] = PositivePolarityTokens.Plus;
                    else if (tkn == "SPACE")
                        m_PositivePolarity[USRINDEX] = PositivePolarityTokens.Space;
                    else
                        m_PositivePolarity[USRINDEX] = PositivePolarityTokens.None;
                }
                catch
                {
                }

                try
                {
                    tkn = ((string)dicConfig[STRNEG]).Trim();
                    if (tkn == "-")
                        m_NegativePolarity[USRINDEX] = NegativePolarityTokens.Minus;
                    else if (tkn == "SPACE")
                        m_NegativePolarity[USRINDEX] = NegativePolarityTokens.Space;
                    else
                        m_NegativePolarity[USRINDEX] = NegativePolarityTokens.None;
                }
                catch
                {
                }

                // A missing key yields null, so Trim throws and the user value is kept; present
                // values are trimmed but not checked against the length limits.
                try
                {
                    Pri_Units_Token[USRINDEX] = ((string)dicConfig[STRPRI]).Trim();
                }
                catch
                {
                }

                try
                {
                    Sec_Units_Token[USRINDEX] = ((string)dicConfig[STRSEC]).Trim();
                }
                catch
                {
                }

                try
                {
                    Gross_Token[USRINDEX] = ((string)dicConfig[STRGROSS]).Trim();
                }
                catch
                {
                }

                try
                {
                    Tare_Token[USRINDEX] = ((string)dicConfig[STRTARE]).Trim();
                }
                catch
                {
                }

                try
                {
                    Net_Token[USRINDEX] = ((string)dicConfig[STRNET]).Trim();
                }
                catch
                {
                }

                try
                {
                    Motion_Token[USRINDEX] = ((string)dicConfig[STRMOTION]).Trim();
                }
                catch
                {
                }

                try
                {
                    Range_Token[USRINDEX] = ((string)dicConfig[STRRANGE]).Trim();
                }
                catch
                {
                }

                try
                {
                    OK_Token[USRINDEX] = ((string)dicConfig[STROK]).Trim();
                }
                catch
                {
                }

                try
                {
                    Invalid_Token[USRINDEX] = ((string)dicConfig[STRINVALID]).Trim();
                }
                catch
                {
                }
                
                    // Loaded values count as saved, unlike GetFromIndicator, which leaves the
                    // object dirty.
                    MarkAsNotDirty();
                    return true;
            }

                return false;
            }
            #endregion

        #region GetFromIndicator
        /// <summary>
        /// Queries each setting from the indicator in its own try, so one failed read sets the
        /// result to false without stopping the others. Tokens are assigned through the properties,
        /// so a reply over the limit throws in the setter and also counts as a failure; for
        /// example, a nine-character primary units reply keeps the old value and makes the method
        /// return false.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
            {
            // Set to false when any read from the indicator fails.
            bool retval = true;
            String lastCmd = "";

            try
            {
                lastCmd = IndicatorComm.GetData(STRPOS, false, true);
                lastCmd = lastCmd.Trim();
                // An unrecognized or empty reply sets None rather than keeping the old polarity.
                if (lastCmd == "+")
                    PositivePolarityToken = PositivePolarityTokens.Plus;
                else if (lastCmd == "SPACE")
                    PositivePolarityToken = PositivePolarityTokens.Space;
                else
                    PositivePolarityToken = PositivePolarityTokens.None;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRNEG, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd == "-")
                    NegativePolarityToken = NegativePolarityTokens.Minus;
                else if (lastCmd == "SPACE")
                    NegativePolarityToken = NegativePolarityTokens.Space;
                else
                    NegativePolarityToken = NegativePolarityTokens.None;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRPRI, false, true);
                lastCmd = lastCmd.Trim();
                // An empty reply after Trim keeps the current token, so this path never sets a
                // token to an empty string.
                if (lastCmd.Length > 0)
                    PrimaryUnitsToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRSEC, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    SecondaryUnitsToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRGROSS, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    GrossToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRTARE, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    TareToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRNET, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    NetToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STROK, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    OKToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRMOTION, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    MotionToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRRANGE, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    RangeToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                lastCmd = IndicatorComm.GetData(STRINVALID, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    InvalidToken = lastCmd;
            }
            catch
            {
                retval = false;
            }

            try
            {
                // The format is read last and, like the tokens, goes through its setter and the
                // 200-character limit.
                lastCmd = IndicatorComm.GetData(STRMFMT, false, true);
                lastCmd = lastCmd.Trim();
                if (lastCmd.Length > 0)
                    StreamFormat = lastCmd;
            }
            catch
            {
                retval = false;
            }

            // Marks the object dirty whatever the result, even when every read failed.
            MarkAsDirty();
            return retval;
            }
            #endregion

        /// <summary>
        /// This setter and the ones below write only the user slot and mark the object dirty; a
        /// null value throws NullReferenceException at value.Length before anything is stored.
        /// </summary>
        public string StreamFormat
            {
            get { return m_StreamFormat[USRINDEX]; }
                set
                {
                    if (value.Length > FORMAT_MAX_LENGTH)
                        throw new ArgumentOutOfRangeException("String value too long.");
                    m_StreamFormat[USRINDEX] = value;
                    MarkAsDirty();
            }
            }

        /// <summary>
        /// No range check: any cast integer, including 0, is stored and later written as NONE by
        /// GetConfigData.
        /// </summary>
        public PositivePolarityTokens PositivePolarityToken
        {
            get { return m_PositivePolarity[USRINDEX]; }
            set
            {
                m_PositivePolarity[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public NegativePolarityTokens NegativePolarityToken
        {
            get { return m_NegativePolarity[USRINDEX]; }
            set
            {
                m_NegativePolarity[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string PrimaryUnitsToken
        {
            get { return Pri_Units_Token[USRINDEX]; }
            set
            {
                // At most 8 characters: "kg" is stored, while "123456789" throws and the old value
                // stays.
                if (value.Length > LONG_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Pri_Units_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string SecondaryUnitsToken
        {
            get { return Sec_Units_Token[USRINDEX]; }
            set
            {
                if (value.Length > LONG_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Sec_Units_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string GrossToken
        {
            get { return Gross_Token[USRINDEX]; }
            set
            {
                if (value.Length > LONG_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Gross_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string NetToken
        {
            get { return Net_Token[USRINDEX]; }
            set
            {
                if (value.Length > LONG_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Net_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string TareToken
        {
            get { return Tare_Token[USRINDEX]; }
            set
            {
                if (value.Length > LONG_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Tare_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The motion, range, OK and invalid tokens allow at most 2 characters, so "MO" is stored
        /// and "MOT" throws.
        /// </summary>
        public string MotionToken
        {
            get { return Motion_Token[USRINDEX]; }
            set
            {
                if (value.Length > SHORT_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Motion_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string RangeToken
        {
            get { return Range_Token[USRINDEX]; }
            set
            {
                if (value.Length > SHORT_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Range_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string OKToken
        {
            get { return OK_Token[USRINDEX]; }
            set
            {
                if (value.Length > SHORT_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                OK_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string InvalidToken
        {
            get { return Invalid_Token[USRINDEX]; }
            set
            {
                if (value.Length > SHORT_MAX_LENGTH)
                    throw new ArgumentOutOfRangeException("String value too long.");
                Invalid_Token[USRINDEX] = value;
                MarkAsDirty();
            }
        }
    }
}
