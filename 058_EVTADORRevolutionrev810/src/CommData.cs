/*
 * Holds the communication settings of an indicator: baud, bits, terminator, end-of-line delay and
 * address for the EDP, PRN and AUX ports, plus a stream destination and a print destination. Each
 * setting lives in a two-slot array, with one slot for the factory default read from the XML
 * dataset and one for the user's working value. LoadFactoryDefaults fills the default slots and
 * copies them into the user slots through ReloadDefaults. Load and GetFromIndicator overwrite the
 * user data from a parameter list or from the indicator link. The public properties translate
 * between display text and machine codes through shared TextLists, GetConfigData renders every
 * user value as KEY=value command lines, and GetPrintData builds a readable report.
 */
namespace EVTADOR.Revolution.rev810
{
    using System;
    using System.Diagnostics;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using ParameterList = System.Collections.Specialized.ListDictionary;
    using System.Globalization;
    using Library;

    /// <summary>
    /// One instance at a time is handed out through Create. The TextLists are static, so every
    /// instance reads the same lists, and each construction rebuilds them for all instances.
    /// </summary>
    public sealed class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region Constructors (1)

        /// <summary>
        /// The base class is bound to the CommPort dataset node. LoadLists runs only after the base
        /// constructor has returned, so the TextLists are built last.
        /// </summary>
        private CommData(XmlDocument xmlDoc, Indicator indicator)
        : base(xmlDoc, "//Revolution/Indicator/Dataset[@type='CommPort']", indicator)
            { LoadLists(); }
        #endregion Constructors

        #region Instance Factory Methods (1)

        /// <summary>
        /// Returns the existing instance whenever one is held. On later calls xmlDoc and indicator
        /// are ignored, so a different document has no effect until Dispose has cleared the held
        /// instance.
        /// </summary>
        public static CommData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // The check-then-assign sequence has no lock, so two threads calling Create at the
            // same moment could each build an instance.
            if (m_singletonInstance == null)
            { 
                m_singletonInstance = new CommData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }
        #endregion Instance Factory Methods

        #region Public Methods (3)

        /// <summary>
        /// Releases the singleton instance
        /// </summary>
        public void Dispose()
        {
            // Only the static reference is dropped, so the next Create builds a new instance. The
            // static TextLists stay as they are until that new constructor rebuilds them through
            // LoadLists.
            m_singletonInstance = null;
        }

        /// <summary>
        /// Fixed display name that this class reports for itself.
        /// </summary>
        protected internal override string ObjectName()
        {
            return "Comm Port Data";
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // No children to worry about in this particular Data Set
        }

        /// <summary>
        /// Reads each default from the dataset into the DEFINDEX slot, then copies all defaults
        /// into the user slots. Numeric items are parsed with the invariant culture, so the text
        /// "25" becomes 25 on any machine locale. If one parse throws, for example on non-numeric
        /// text, the catch block skips every later assignment. ReloadDefaults and MarkAsNotDirty
        /// are skipped too, and the fields already read keep their new defaults.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // Text settings are kept as the raw default string, with no TextList check at this
                // step.
                m_EDPBaud[DEFINDEX] = this.GetDefaultValue(EDP_BAUD);
                m_EDPBits[DEFINDEX] = this.GetDefaultValue(EDP_BITS);
                m_EDPTerm[DEFINDEX] = this.GetDefaultValue(EDP_TERMIN);
                // Convert.ToInt32 yields 0 for a null value and throws FormatException on text
                // such as "abc". The exception lands in the catch block below.
                m_EDPEolDelay[DEFINDEX] =
                    Convert.ToInt32(this.GetDefaultValue(EDP_EOLDLY),CultureInfo.InvariantCulture);
                m_EDPAddress[DEFINDEX] =
                    Convert.ToInt32(this.GetDefaultValue(EDP_ADDRESS),CultureInfo.InvariantCulture);

                m_PRNBaud[DEFINDEX] = this.GetDefaultValue(PRN_BAUD);
                m_PRNBits[DEFINDEX] = this.GetDefaultValue(PRN_BITS);
                m_PRNTerm[DEFINDEX] = this.GetDefaultValue(PRN_TERMIN);
                m_PRNEolDelay[DEFINDEX] =
                    Convert.ToInt32(this.GetDefaultValue(PRN_EOLDLY),CultureInfo.InvariantCulture);

                m_AUXBaud[DEFINDEX] = this.GetDefaultValue(AUX_BAUD);
                m_AUXBits[DEFINDEX] = this.GetDefaultValue(AUX_BITS);
                m_AUXTerm[DEFINDEX] = this.GetDefaultValue(AUX_TERMIN);
                m_AUXEolDelay[DEFINDEX] =
                    Convert.ToInt32(this.GetDefaultValue(AUX_EOLDLY),CultureInfo.InvariantCulture);
                // PRN has no address item, so only the EDP and AUX ports parse an address default.
                m_AUXAddress[DEFINDEX] =
                    Convert.ToInt32(this.GetDefaultValue(AUX_ADDRESS),CultureInfo.InvariantCulture);
            
                m_streamPort[DEFINDEX] = this.GetDefaultValue(STREAM);
                m_printPort[DEFINDEX] = this.GetDefaultValue(PRNDEST);

                ((IReloadDefaults)this).ReloadDefaults();

                // ReloadDefaults, called just above, marks the object dirty. This call has to come
                // after it to clear that flag. Swapping the two would leave a freshly loaded
                // default set flagged as changed.
                this.MarkAsNotDirty(); // Do not require user to apply after a load
            }
            catch (Exception e)
            {
                // Failures are only written to the trace output. The caller is given no sign that
                // some defaults were not loaded.
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Builds each TextList from one item's human-readable and machine-readable value sets.
        /// Only the EDP items are read here, and the PRN and AUX properties reuse those same lists.
        /// An exception leaves every list not yet assigned as it was before, which is null on the
        /// very first construction.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                // This baud list also serves PRNBaud, AUXBaud and the PRN/AUX paths in Load.
                m_baudRatesList   = new TextList(this.GetHRValue(EDP_BAUD)  , this.GetMRValue(EDP_BAUD));
                m_bitsList        = new TextList(this.GetHRValue(EDP_BITS)  , this.GetMRValue(EDP_BITS));
                m_terminatorsList = new TextList(this.GetHRValue(EDP_TERMIN), this.GetMRValue(EDP_TERMIN));
                // Stream and print destinations each have their own list, built from the STREAM
                // and PRNDEST items.
                m_streamPortsList = new TextList(this.GetHRValue(STREAM)    , this.GetMRValue(STREAM));
                m_printPortsList  = new TextList(this.GetHRValue(PRNDEST)   , this.GetMRValue(PRNDEST));

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }
        #endregion Public Methods
        #region Overrides (3)

        /// <summary>
        /// Return the commands associated with the changed Comm Port parameters.
        /// </summary>
        /// <returns>Command(s) with the changed data or empty if no data changes.</returns>
        protected internal override string GetConfigData()
        {
            // MaxDataLength only sets the builder's starting capacity. Longer output still grows
            // the buffer.
            StringBuilder changedData = new StringBuilder(IndicatorChildBase.MaxDataLength);
            // Comms Port List - Note: always send all settings for a port even if one changes
            changedData.Append(EDP_BAUD + "=" + m_EDPBaud[USRINDEX] + "\r\n");
            // Every line has the form KEY=value followed by CR LF. An EDP bits code "8N1" would be
            // sent as "EDP.BITS=8N1\r\n".
            changedData.Append(EDP_BITS + "=" + m_EDPBits[USRINDEX] + "\r\n");
            changedData.Append(EDP_TERMIN + "=" + m_EDPTerm[USRINDEX] + "\r\n");
            // Numeric settings are sent as plain integers. An EOL delay of 25 becomes
            // "EDP.EOLDLY=25\r\n".
            changedData.Append(EDP_EOLDLY + "=" + m_EDPEolDelay[USRINDEX].ToString() + "\r\n");
            changedData.Append(EDP_ADDRESS + "=" + m_EDPAddress[USRINDEX].ToString() + "\r\n");

            // The PRN block has four lines and no address, matching the PRN keys declared below.
            changedData.Append(PRN_BAUD + "=" + m_PRNBaud[USRINDEX] + "\r\n");
            changedData.Append(PRN_BITS + "=" + m_PRNBits[USRINDEX] + "\r\n");
            changedData.Append(PRN_TERMIN + "=" + m_PRNTerm[USRINDEX] + "\r\n");
            changedData.Append(PRN_EOLDLY + "=" + m_PRNEolDelay[USRINDEX].ToString() + "\r\n");
            
            changedData.Append(AUX_BAUD + "=" + m_AUXBaud[USRINDEX] + "\r\n");
            changedData.Append(AUX_BITS + "=" + m_AUXBits[USRINDEX] + "\r\n");
            changedData.Append(AUX_TERMIN + "=" + m_AUXTerm[USRINDEX] + "\r\n");
            changedData.Append(AUX_EOLDLY + "=" + m_AUXEolDelay[USRINDEX].ToString() + "\r\n");
            changedData.Append(AUX_ADDRESS + "=" + m_AUXAddress[USRINDEX].ToString() + "\r\n");

            // STREAM and PRNDEST are the last two lines, sent after all three port blocks.
            changedData.Append(STREAM + "=" + m_streamPort[USRINDEX] + "\r\n");
            changedData.Append(PRNDEST + "=" + m_printPort[USRINDEX] + "\r\n");

            // The result never depends on which values changed. It always carries all 16 settings,
            // in a fixed order.
            return changedData.ToString();
        }


        /// <summary>
        /// Checks the DEFINDEX slots, not the user values, and checks that each TextList is
        /// populated. All problems are gathered into one message before anything is reported, so a
        /// single call lists every empty item rather than stopping at the first.
        /// </summary>
        private bool VerifyParameters()
        {
            bool result = true;
            StringBuilder msg = new StringBuilder();
            
            // String defaults count as empty when their text has length 0.
            if (m_EDPBaud[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - EDP.BAUD\n");
            }
            if (m_EDPBits[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - EDP.BITS\n");
            }
            if (m_EDPTerm[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - EDP.TERMIN\n");
            }
            if (m_EDPEolDelay[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - EDP.EOLDLY\n");
            }
            if (m_EDPAddress[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - EDP.ADDRESS\n");
            }

            if (m_PRNBaud[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - PRN.BAUD\n");
            }
            if (m_PRNBits[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - PRN.BITS\n");
            }
            if (m_PRNTerm[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - PRN.TERMIN\n");
            }
            if (m_PRNEolDelay[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - PRN.EOLDLY\n");
            }

            if (m_AUXBaud[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - AUX.BAUD\n");
            }
            if (m_AUXBits[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - AUX.BITS\n");
            }
            if (m_AUXTerm[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - AUX.TERMIN\n");
            }
            if (m_AUXEolDelay[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - AUX.EOLDLY\n");
            }
            if (m_AUXAddress[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - AUX.ADDRESS\n");
            }

            if (m_streamPort[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - STREAM\n");
            }
            if (m_printPort[DEFINDEX].ToString().Length == 0)
            {
                msg.Append("Empty Parameter - PRNDEST\n");
            }

            // Each list needs at least two entries to pass. A list holding a single entry is
            // reported as empty, the same as one holding none.
            if (m_baudRatesList.Count <= 1)
            {
                msg.Append("Empty Textlist  - EDP.BAUD\n");
            }
            if (m_bitsList.Count <= 1)
            {
                msg.Append("Empty Textlist  - EDP.BITS\n");
            }
            if (m_terminatorsList.Count <= 1)
            {
                msg.Append("Empty Textlist  - EDP.TERMIN\n");
            }
            if (m_streamPortsList.Count <= 1)
            {
                msg.Append("Empty Textlist  - STREAM\n");
            }
            if (m_printPortsList.Count <= 1)
            {
                msg.Append("Empty Textlist  - PRNDEST\n");
            }

            // Any recorded problem makes the method return false. The message goes only to the
            // trace output.
            if (msg.Length > 0)
            {
                System.Diagnostics.Trace.WriteLine(msg.ToString());
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Copies all 16 default slots into the user slots, one array at a time. The displayed
        /// values then return to the factory set.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_EDPBaud[USRINDEX] = m_EDPBaud[DEFINDEX];
            m_EDPBits[USRINDEX] = m_EDPBits[DEFINDEX];
            m_EDPTerm[USRINDEX] = m_EDPTerm[DEFINDEX];
            m_EDPEolDelay[USRINDEX] = m_EDPEolDelay[DEFINDEX];
            m_EDPAddress[USRINDEX] = m_EDPAddress[DEFINDEX];

            m_PRNBaud[USRINDEX] = m_PRNBaud[DEFINDEX];
            m_PRNBits[USRINDEX] = m_PRNBits[DEFINDEX];
            m_PRNTerm[USRINDEX] = m_PRNTerm[DEFINDEX];
            m_PRNEolDelay[USRINDEX] = m_PRNEolDelay[DEFINDEX];

            m_AUXBaud[USRINDEX] = m_AUXBaud[DEFINDEX];
            m_AUXBits[USRINDEX] = m_AUXBits[DEFINDEX];
            m_AUXTerm[USRINDEX] = m_AUXTerm[DEFINDEX];
            m_AUXEolDelay[USRINDEX] = m_AUXEolDelay[DEFINDEX];
            m_AUXAddress[USRINDEX] = m_AUXAddress[DEFINDEX];

            m_streamPort[USRINDEX] = m_streamPort[DEFINDEX];
            m_printPort[USRINDEX] = m_printPort[DEFINDEX];

            // Marks the object as changed, so that the restored defaults count as pending.
            // LoadFactoryDefaults clears this flag again right after calling this method.
            this.MarkAsDirty();
        }

        /// <summary>
        /// Reads through the public properties, so baud, bits, terminator and destinations print as
        /// display text from the TextLists. Delays and addresses print as plain integers. One
        /// header with the section token and one with the element token come first, and a blank
        /// line separates each port block.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength sets only the builder's starting capacity.
            StringBuilder returnData = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            returnData.Append(pc.SectionToken + "Communications\r\n");
            returnData.Append(pc.ElementToken + "Communications\r\n");
            returnData.Append("EDP Baud: " + this.EDPBaud + "\r\n");
            returnData.Append("EDP Bits: " + this.EDPBits + "\r\n");
            returnData.Append("EDP Terminator: " + this.EDPTerminator + "\r\n");
            returnData.Append("EDP EOL Delay: " + this.EDPEolDelay.ToString() + "\r\n");
            returnData.Append("EDP Address: " + this.EDPAddress.ToString() + "\r\n");
            returnData.Append("\r\n");

            returnData.Append("PRN Baud: " + this.PRNBaud + "\r\n");
            returnData.Append("PRN Bits: " + this.PRNBits + "\r\n");
            returnData.Append("PRN Terminator: " + this.PRNTerminator + "\r\n");
            returnData.Append("PRN EOL Delay: " + this.PRNEolDelay.ToString() + "\r\n");
            returnData.Append("\r\n");

            returnData.Append("AUX Baud: " + this.AUXBaud + "\r\n");
            returnData.Append("AUX Bits: " + this.AUXBits + "\r\n");
            returnData.Append("AUX Terminator: " + this.AUXTerminator + "\r\n");
            returnData.Append("AUX EOL Delay: " + this.AUXEolDelay.ToString() + "\r\n");
            returnData.Append("AUX Address: " + this.AUXAddress.ToString() + "\r\n");
            returnData.Append("\r\n");

            returnData.Append("Stream Destination: " + this.StreamDestination + "\r\n");
            returnData.Append("Print Destination: " + this.PrintDestination + "\r\n");

            return returnData.ToString();
        }

        /// <summary>
        /// A null parameter list returns false and leaves every value untouched. Otherwise all 16
        /// keys are read into the user data, and the object ends up marked as unchanged.
        /// </summary>
        public override bool Load(ParameterList dicConfig)
        {
            bool bloaded = false;
            if (dicConfig != null)
            {
                // Text settings pass the TextList they are checked against. PRN and AUX reuse the
                // EDP lists for baud, bits and terminator.
                this.LoadParmValueArray(dicConfig, m_baudRatesList, EDP_BAUD, m_EDPBaud);
                this.LoadParmValueArray(dicConfig, m_bitsList, EDP_BITS, m_EDPBits);
                this.LoadParmValueArray(dicConfig, m_terminatorsList, EDP_TERMIN, m_EDPTerm);
                // Numeric settings pass null in place of a TextList, since they have no
                // code-to-text mapping.
                this.LoadParmValueArray(dicConfig, null, EDP_EOLDLY, m_EDPEolDelay);
                this.LoadParmValueArray(dicConfig, null, EDP_ADDRESS, m_EDPAddress);

                this.LoadParmValueArray(dicConfig, m_baudRatesList, PRN_BAUD, m_PRNBaud);
                this.LoadParmValueArray(dicConfig, m_bitsList, PRN_BITS, m_PRNBits);
                this.LoadParmValueArray(dicConfig, m_terminatorsList, PRN_TERMIN, m_PRNTerm);
                this.LoadParmValueArray(dicConfig, null, PRN_EOLDLY, m_PRNEolDelay);

                this.LoadParmValueArray(dicConfig, m_baudRatesList, AUX_BAUD, m_AUXBaud);
                this.LoadParmValueArray(dicConfig, m_bitsList, AUX_BITS, m_AUXBits);
                this.LoadParmValueArray(dicConfig, m_terminatorsList, AUX_TERMIN, m_AUXTerm);
                this.LoadParmValueArray(dicConfig, null, AUX_EOLDLY, m_AUXEolDelay);
                this.LoadParmValueArray(dicConfig, null, AUX_ADDRESS, m_AUXAddress);

                this.LoadParmValueArray(dicConfig, m_streamPortsList, STREAM, m_streamPort);
                this.LoadParmValueArray(dicConfig, m_printPortsList, PRNDEST, m_printPort);

                // Clears the changed flag after a successful load, so values read from a stored
                // configuration are not treated as pending edits.
                this.MarkAsNotDirty(); // Do not require user to apply after a load

                bloaded = true;
            }
            
            return bloaded;
        }
        
        /// <summary>
        /// Reads the same 16 keys through the indicator link into the user data, in the same order
        /// as Load. Unlike Load, it ends by marking the object as changed.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool bGot = true;

                this.LoadParmValueArray(IndicatorComm, EDP_BAUD, m_EDPBaud);
                this.LoadParmValueArray(IndicatorComm, EDP_BITS, m_EDPBits);
                this.LoadParmValueArray(IndicatorComm, EDP_TERMIN, m_EDPTerm);
                this.LoadParmValueArray(IndicatorComm, EDP_EOLDLY, m_EDPEolDelay);
                this.LoadParmValueArray(IndicatorComm, EDP_ADDRESS, m_EDPAddress);

                this.LoadParmValueArray(IndicatorComm, PRN_BAUD, m_PRNBaud);
                this.LoadParmValueArray(IndicatorComm, PRN_BITS, m_PRNBits);
                this.LoadParmValueArray(IndicatorComm, PRN_TERMIN, m_PRNTerm);
                this.LoadParmValueArray(IndicatorComm, PRN_EOLDLY, m_PRNEolDelay);

                this.LoadParmValueArray(IndicatorComm, AUX_BAUD, m_AUXBaud);
                this.LoadParmValueArray(IndicatorComm, AUX_BITS, m_AUXBits);
                this.LoadParmValueArray(IndicatorComm, AUX_TERMIN, m_AUXTerm);
                this.LoadParmValueArray(IndicatorComm, AUX_EOLDLY, m_AUXEolDelay);
                this.LoadParmValueArray(IndicatorComm, AUX_ADDRESS, m_AUXAddress);

                this.LoadParmValueArray(IndicatorComm, STREAM, m_streamPort);
                this.LoadParmValueArray(IndicatorComm, PRNDEST, m_printPort);


                // Marks the object as changed after the read, which is the opposite of the flag
                // Load leaves behind.
                this.MarkAsDirty();
            
            return bGot;
        }

        #endregion Overrides

        #region Properties (23)


        /// <summary>
        /// Upper bound that the EDPAddress and AUXAddress setters enforce.
        /// </summary>
        public int Max485Address
        {
            get { return CommData.MAX_485ADDRESS; }
        }

        /// <summary>
        /// Upper bound that all three EOL delay setters enforce.
        /// </summary>
        public int MaxEOLDelay
        {
            get { return CommData.MAX_EOL_DELAY; }
        }

        // Comter Baud Rates text list collection
        public TextList BaudRates
        {
            // The same list instance is returned for every port's baud choices, and for every
            // instance of this class.
            get { return m_baudRatesList; }
        }

        // Comter Bit Settings text list collection
        public TextList BitSettings
        {
            get { return m_bitsList; }
        }

        // Comter Terminators text list collection
        public TextList Terminators
        {
            get { return m_terminatorsList; }
        }
        #region Script Item Properties

        // Stream Protocol List text list collection
        public TextList Streams
        {
            get { return m_streamPortsList; }
        }


        // Printer Protocol List text list collection
        public TextList PrintDestinations
        {
            get { return m_printPortsList; }
        }

        #endregion ScriptItem Properties


        #region EDP Properties

        /// <summary>
        /// Data Set EDP Port Baud
        /// ...\\Dataset[@type='CommPort']/Item[@name='EDP.BAUD']
        /// </summary>
        public string EDPBaud
        {
            // The stored machine code is turned back into display text for callers. The setter
            // does the reverse lookup.
            get { return m_baudRatesList.GetHumanReadable(m_EDPBaud[USRINDEX]); }
            set
            {
                // An empty code from the lookup means the text is not in the list. The setter then
                // throws, and the stored code stays unchanged.
                string sMR = m_baudRatesList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_EDPBaud[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set EDP Port Bits
        /// ...\\Dataset[@type='CommPort']/Item[@name='EDP.BITS']
        /// </summary>
        public string EDPBits
        {
            // Same lookup-and-reject pattern as EDPBaud, using the shared bits list.
            get { return m_bitsList.GetHumanReadable(m_EDPBits[USRINDEX]); }
            set
            {
                string sMR = m_bitsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_EDPBits[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set EDP Port Terminator
        /// ...\\Dataset[@type='CommPort']/Item[@name='EDP.TERMIN']
        /// </summary>
        public string EDPTerminator
        {
            // Same pattern, using the shared terminator list.
            get { return m_terminatorsList.GetHumanReadable(m_EDPTerm[USRINDEX]); }
            set
            {
                string sMR = m_terminatorsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_EDPTerm[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set EDP EOL Delay (mSec)
        /// ...\\Dataset[@type='CommPort']/Item[@name='EDP.EOLDLY']
        /// </summary>
        public int EDPEolDelay
        {
            // The delay is stored and returned as a plain integer with no list lookup.
            get { return m_EDPEolDelay[USRINDEX]; }
            set
            {
                // The range 0 to 255 is inclusive. 255 is stored, while 256 or -1 throws and
                // leaves the old value in place.
                if (value < 0 || value > CommData.MAX_EOL_DELAY)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_EDPEolDelay[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }

        /// <summary>
        /// Data Set EDP RS-485 Address
        /// ...\\Dataset[@type='CommPort']/Item[@name='EDP.ADDRESS']
        /// </summary>
        public int EDPAddress
        {
            get { return m_EDPAddress[USRINDEX]; }
            set
            {
                // Uses the same inclusive range as the delay. 0 and 255 are accepted, and 256
                // throws.
                if (value < 0 || value > CommData.MAX_485ADDRESS)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_EDPAddress[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }

        #endregion EDP Properties

        #region PRN Properties

        /// <summary>
        /// Data Set PRN Port Baud
        /// ...\\Dataset[@type='CommPort']/Item[@name='PRN.BAUD']
        /// </summary>
        public string PRNBaud
        {
            // Uses the same baud list as EDP. A value accepted for one port is therefore accepted
            // for all three.
            get { return m_baudRatesList.GetHumanReadable(m_PRNBaud[USRINDEX]); }
            set
            {
                string sMR = m_baudRatesList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_PRNBaud[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set PRN Port Bits
        /// ...\\Dataset[@type='CommPort']/Item[@name='PRN.BITS']
        /// </summary>
        public string PRNBits
        {
            // Shares the EDP bits list. Unknown text throws and keeps the stored code.
            get { return m_bitsList.GetHumanReadable(m_PRNBits[USRINDEX]); }
            set
            {
                string sMR = m_bitsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_PRNBits[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set PRN Port Terminator
        /// ...\\Dataset[@type='CommPort']/Item[@name='PRN.TERMIN']
        /// </summary>
        public string PRNTerminator
        {
            // Shares the EDP terminator list.
            get { return m_terminatorsList.GetHumanReadable(m_PRNTerm[USRINDEX]); }
            set
            {
                string sMR = m_terminatorsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_PRNTerm[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set PRN EOL Delay (mSec)
        /// ...\\Dataset[@type='CommPort']/Item[@name='PRN.EOLDLY']
        /// </summary>
        public int PRNEolDelay
        {
            // Same 0 to 255 rule as EDPEolDelay.
            get { return m_PRNEolDelay[USRINDEX]; }
            set
            {
                if (value < 0 || value > CommData.MAX_EOL_DELAY)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_PRNEolDelay[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }

        #endregion PRN Properties

        #region AUX Properties

        /// <summary>
        /// Data Set AUX Port Baud
        /// ...\\Dataset[@type='CommPort']/Item[@name='AUX.BAUD']
        /// </summary>
        public string AUXBaud
        {
            // Shares the EDP baud list. A rejected value throws before MarkAsDirty, so the changed
            // flag is untouched.
            get { return m_baudRatesList.GetHumanReadable(m_AUXBaud[USRINDEX]); }
            set
            {
                string sMR = m_baudRatesList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_AUXBaud[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set AUX Port Bits
        /// ...\\Dataset[@type='CommPort']/Item[@name='AUX.BITS']
        /// </summary>
        public string AUXBits
        {
            // Shares the EDP bits list.
            get { return m_bitsList.GetHumanReadable(m_AUXBits[USRINDEX]); }
            set
            {
                string sMR = m_bitsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_AUXBits[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set AUX Port Terminator
        /// ...\\Dataset[@type='CommPort']/Item[@name='AUX.TERMIN']
        /// </summary>
        public string AUXTerminator
        {
            // Shares the EDP terminator list.
            get { return m_terminatorsList.GetHumanReadable(m_AUXTerm[USRINDEX]); }
            set
            {
                string sMR = m_terminatorsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_AUXTerm[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Data Set AUX EOL Delay (mSec)
        /// ...\\Dataset[@type='CommPort']/Item[@name='AUX.EOLDLY']
        /// </summary>
        public int AUXEolDelay
        {
            get { return m_AUXEolDelay[USRINDEX]; }
            set
            {
                // Same 0 to 255 rule as the other EOL delays.
                if (value < 0 || value > CommData.MAX_EOL_DELAY)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_AUXEolDelay[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }
        /// <summary>
        /// Data Set AUX RS-485 Address
        /// ...\\Dataset[@type='CommPort']/Item[@name='AUX.ADDRESS']
        /// </summary>
        public int AUXAddress
        {
            get { return m_AUXAddress[USRINDEX]; }
            set
            {
                // Same 0 to 255 rule as EDPAddress.
                if (value < 0 || value > CommData.MAX_485ADDRESS)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_AUXAddress[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }
        #endregion AUX Properties

        #region Script Items

        /// <summary>
        /// Looked up in the stream list, which is built from the STREAM item and not from any port
        /// item.
        /// </summary>
        public string StreamDestination
        {
            get { return m_streamPortsList.GetHumanReadable(m_streamPort[USRINDEX]); }
            set
            {
                string sMR = m_streamPortsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_streamPort[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Looked up in the print list, which is built from the PRNDEST item.
        /// </summary>
        public string PrintDestination
        {
            get { return m_printPortsList.GetHumanReadable(m_printPort[USRINDEX]); }
            set
            {
                string sMR = m_printPortsList.GetMachineReadable(value);
                if (sMR.Length > 0)
                {
                    m_printPort[USRINDEX] = sMR;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        #endregion Script Items
        #endregion Properties

        #region Fields (6)  

        /// <summary>
        /// TextList of Baud Rates and corresponding Commands
        /// </summary>
        private static TextList m_baudRatesList;
        /// <summary>
        /// TextList of Bit Settings and corresponding Commands
        /// </summary>
        private static TextList m_bitsList;
        /// <summary>
        /// TextList of Terminators and corresponding Commands
        /// </summary>
        private static TextList m_terminatorsList;
        /// <summary>
        /// TextList of Stream Channel Settings and corresponding Commands
        /// </summary>
        private static TextList m_streamPortsList;
        /// <summary>
        /// TextList of Print Ports and corresponding Commands
        /// </summary>
        private static TextList m_printPortsList;
        
        /// <summary>
        /// Enforce Singleton policy
        /// </summary>
        private static CommData m_singletonInstance = null;

        // XPath Path Expression that finds the SettingsOherItem that this child data represents
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

        /// <summary>
        /// The ends of the address range are inclusive, as the setters compare with &gt; and not
        /// &gt;=.
        /// </summary>
        private const int MAX_485ADDRESS = 255; // Max value for the 485 Address      
        /// <summary>
        /// The ends of the EOL delay range are also inclusive.
        /// </summary>
        private const int MAX_EOL_DELAY = 255;  // Max value for the EOL Delay
        
        // Parameter keys
        private const string EDP_BAUD   = "EDP.BAUD";
        private const string EDP_BITS   = "EDP.BITS";
        private const string EDP_TERMIN = "EDP.TERMIN";
        private const string EDP_EOLDLY = "EDP.EOLDLY";
        private const string EDP_ADDRESS= "EDP.ADDRESS";

        /// <summary>
        /// The PRN group has no ADDRESS key. Every loop over the keys therefore touches 16
        /// settings, not 17.
        /// </summary>
        private const string PRN_BAUD   = "PRN.BAUD";
        private const string PRN_BITS   = "PRN.BITS";
        private const string PRN_TERMIN = "PRN.TERMIN";
        private const string PRN_EOLDLY = "PRN.EOLDLY";

        private const string AUX_BAUD   = "AUX.BAUD";
        private const string AUX_BITS   = "AUX.BITS";
        private const string AUX_TERMIN = "AUX.TERMIN";
        private const string AUX_EOLDLY = "AUX.EOLDLY";
        private const string AUX_ADDRESS= "AUX.ADDRESS";

        /// <summary>
        /// These two keys sit outside the port groups, and each has its own TextList.
        /// </summary>
        private const string PRNDEST = "PRNDEST";
        private const string STREAM  = "STREAM";


        /// <summary>
        /// Each setting array has two slots. DEFINDEX holds the factory default and USRINDEX holds
        /// the working value that the properties, GetConfigData and GetPrintData use. String slots
        /// hold machine codes, not display text.
        /// </summary>
        private string[] m_EDPBaud  = new string[2];  // EDP port Baud
        private string[] m_EDPBits = new string[2]; // EDP port Bits
        private string[] m_EDPTerm = new string[2];  // EDP port Terminator
        /// <summary>
        /// Integer slots start at 0 until defaults or a load fill them.
        /// </summary>
        private int[]    m_EDPEolDelay      = new int[2];    // EDP port EOL Delay
        private int[] m_EDPAddress = new int[2];  // RS-485 address

        private string[] m_PRNBaud = new string[2];  // PRN port Baud
        private string[] m_PRNBits = new string[2]; // PRN port Bits
        private string[] m_PRNTerm = new string[2]; // PRN port Terminator
        private int[] m_PRNEolDelay = new int[2]; // PRN port EOL Delay

        private string[] m_AUXBaud = new string[2];  // AUX port Baud
        private string[] m_AUXBits = new string[2]; // AUX port Bits
        private string[] m_AUXTerm = new string[2]; // AUX port Terminator
        private int[] m_AUXEolDelay = new int[2]; // AUX port EOL Delay
        private int[] m_AUXAddress = new int[2]; // RS-485 address

        /// <summary>
        /// These two slots hold machine codes from the print and stream lists, respectively.
        /// </summary>
        private string[] m_printPort = new string[2]; // where to print
        private string[] m_streamPort = new string[2];// what to stream

        #endregion Fields
    }
}
