/*
 * Holds the settings of one numbered COM port on an indicator. Each setting is a two-slot array,
 * with one slot for the factory default and one for the user value, chosen by DefaultIndex and
 * UserIndex. LoadFactoryDefaults fills the default slots from the XML dataset and copies them to
 * the user slots. Load fills values from a config dictionary and GetFromIndicator fills them from
 * the indicator; GetConfigData writes them back as "COMn.KEY=value" lines, and GetPrintData
 * renders them as readable text. Choice settings are stored as machine-readable codes and
 * translated through static TextLists that all instances share. Numeric settings are
 * range-checked, and every setter marks the object dirty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
namespace EVTADOR.Revolution.rev1280.v308.cyleDex {
    public class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint {
        #region Constants

        /// <summary>
        /// Dataset path handed to the base constructor together with the XML document, so the
        /// per-key default and value lookups below work against the CommPorts dataset.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='CommPorts']";
        /// <summary>
        /// Inclusive upper bound for EolDelay; the setter accepts 0 through 25.
        /// </summary>
        private const int MAX_EOL_DELAY = 25;
        /// <summary>
        /// Inclusive upper bound shared by the polling and streaming prefix and postfix setters,
        /// which accept 0 through 255.
        /// </summary>
        private const int MAX_PRE_AND_POST_FIX = 255;
        /// <summary>
        /// Inclusive upper bound for Address; the setter accepts 0 through 253.
        /// </summary>
        private const int MAX_ADDRESS = 253;

        /// <summary>
        /// Each key has two uses: as a suffix after the "COMn." header in config lines, and as the
        /// lookup name for default values and list contents.
        /// </summary>
        private const string ADDRESS = "ADDRESS";
        private const string BAUD = "BAUD";
        private const string BITS = "BITS";
        private const string CHECK = "CHECK";
        private const string ECHO = "ECHO";
        private const string EOLDLY = "EOLDLY";
        private const string POLL_CHECK = "P.CHECK";
        private const string POLL_POSTFIX = "P.POST";
        private const string POLL_PREFIX = "P.PREF";
        private const string STOPBITS = "SBITS";
        private const string STREAM_CHECK = "STRM.CHECK";
        private const string STREAM_POSTFIX = "STRM.POST";
        private const string STREAM_PREFIX = "STRM.PREF";
        private const string TERMIN = "TERMIN";
        private const string RESPONSE_DELAY = "RSPDLY";

        #endregion

        #region Static Variables

        /// <summary>
        /// These lists are static, so every CommData instance shares them, and they are built only
        /// once, by the first constructor that runs while m_haveLoadedLists is false.
        /// </summary>
        private static TextList m_baudRateList;
        private static TextList m_bitList;
        private static TextList m_terminationList;
        private static TextList m_checksumList;
        private static TextList m_echoList;
        private static TextList m_stopBitList;
        /// <summary>
        /// One list serves both the polling and the streaming checksum settings; it is built from
        /// the P.CHECK key.
        /// </summary>
        private static TextList m_pollAndStreamChecksumList;
        private static TextList m_responseDelayList;
        /// <summary>
        /// Set only after all eight lists are built, so if LoadLists throws partway, the flag stays
        /// false and the next constructor tries again.
        /// </summary>
        private static bool m_haveLoadedLists;

        #endregion

        #region Instance Variables

        /// <summary>
        /// Every array here has exactly two slots, addressed by DefaultIndex and UserIndex from the
        /// base class; the string arrays hold machine-readable codes, not display text.
        /// </summary>
        private readonly int[] m_address = new int[2];
        private readonly string[] m_baud = new string[2];
        private readonly string[] m_bits = new string[2];
        private readonly string[] m_checksum = new string[2];
        private readonly string[] m_echo = new string[2];
        private readonly int[] m_eolDelay = new int[2];
        private readonly string[] m_pollChecksum = new string[2];
        private readonly int[] m_pollPostfix = new int[2];
        private readonly int[] m_pollPrefix = new int[2];
        private readonly string[] m_responseDelay = new string[2];
        private readonly string[] m_stopBits = new string[2];
        private readonly string[] m_streamChecksum = new string[2];
        private readonly int[] m_streamPostfix = new int[2];
        private readonly int[] m_streamPrefix = new int[2];
        private readonly string[] m_term = new string[2];

        #endregion

        /// <summary>
        /// commNumber is zero-based; the header and printout add 1, so 0 appears as COM1. The base
        /// constructor runs first, which makes the XML lookups that LoadLists needs available by
        /// the time it is called.
        /// </summary>
        public CommData(int commNumber, XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator) {
            ComPortNumber = commNumber;

            if (!m_haveLoadedLists)
                LoadLists();
        }

        /// <summary>
        /// Reads through the public properties, so choice settings print as human-readable text
        /// from their TextLists and numeric settings print as numbers; the element token comes
        /// before the port title line.
        /// </summary>
        public string GetPrintData(IPrintController pc) {
            var sb = new System.Text.StringBuilder(MaxDataLength);

            sb.Append("\r\n");
            sb.Append(pc.ElementToken);
            sb.Append(String.Format("COM Port #{0}", (ComPortNumber + 1)));
            sb.Append("\r\n");
            sb.Append(String.Format("Address: {0}\r\n", Address));
            sb.Append("Baud: " + BaudRate + "\r\n");
            sb.Append("Bits: " + Bits + "\r\n");
            sb.Append("Checksum: " + Checksum + "\r\n");
            sb.Append("Echo: " + Echo + "\r\n");
            sb.Append(String.Format("End of Line Delay: {0}\r\n", EolDelay));
            sb.Append("Polling Checksum: " + PollingChecksum + "\r\n");
            sb.Append(String.Format("Polling Prefix: {0}\r\n", PollingPrefix));
            sb.Append(String.Format("Polling Postfix: {0}\r\n", PollingPostfix));
            sb.Append("Response Delay: " + ResponseDelay + "\r\n");
            sb.Append("Stop Bits: " + StopBits + "\r\n");
            sb.Append("Streaming Checksum: " + StreamChecksum + "\r\n");
            sb.Append(String.Format("Streaming Prefix: {0}\r\n", StreamPrefix));
            sb.Append(String.Format("Streaming Postfix: {0}\r\n", StreamPostfix));
            sb.Append("Termination: " + Terminator + "\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Copies all fifteen default slots into the user slots. It marks the object dirty because
        /// the current values may have changed; LoadFactoryDefaults clears that flag afterwards.
        /// </summary>
        public void ReloadDefaults() {
            // copy defaults into the current values
            m_address[UserIndex] = m_address[DefaultIndex];
            m_baud[UserIndex] = m_baud[DefaultIndex];
            m_bits[UserIndex] = m_bits[DefaultIndex];
            m_checksum[UserIndex] = m_checksum[DefaultIndex];
            m_echo[UserIndex] = m_echo[DefaultIndex];
            m_eolDelay[UserIndex] = m_eolDelay[DefaultIndex];
            m_pollChecksum[UserIndex] = m_pollChecksum[DefaultIndex];
            m_pollPostfix[UserIndex] = m_pollPostfix[DefaultIndex];
            m_pollPrefix[UserIndex] = m_pollPrefix[DefaultIndex];
            m_stopBits[UserIndex] = m_stopBits[DefaultIndex];
            m_streamChecksum[UserIndex] = m_streamChecksum[DefaultIndex];
            m_streamPostfix[UserIndex] = m_streamPostfix[DefaultIndex];
            m_streamPrefix[UserIndex] = m_streamPrefix[DefaultIndex];
            m_term[UserIndex] = m_term[DefaultIndex];
            m_responseDelay[UserIndex] = m_responseDelay[DefaultIndex];

            MarkAsDirty();
        }
        /// <summary>
        /// Port settings have no child objects, so there is nothing to create.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc) {

        }
        /// <summary>
        /// Emits one "COMn.KEY=value" line per setting from the user slots, using raw machine
        /// codes. For example, port 0 with address 5 gives "COM1.ADDRESS=5". The keys match the
        /// ones Load reads, so this output can be loaded back.
        /// </summary>
        protected internal override string GetConfigData(bool savingToFile) {
            var sb = new System.Text.StringBuilder(MaxDataLength);
            sb.Append(String.Format("{0}{1}={2}\r\n", BuildCommandHeader(), ADDRESS, m_address[UserIndex]));
            sb.Append(BuildCommandHeader() + BAUD + "=" + m_baud[UserIndex] + "\r\n");
            sb.Append(BuildCommandHeader() + BITS + "=" + m_bits[UserIndex] + "\r\n");
            sb.Append(BuildCommandHeader() + CHECK + "=" + m_checksum[UserIndex] + "\r\n");
            sb.Append(BuildCommandHeader() + ECHO + "=" + m_echo[UserIndex] + "\r\n");
            sb.Append(String.Format("{0}{1}={2}\r\n", BuildCommandHeader(), EOLDLY, m_eolDelay[UserIndex]));
            sb.Append(BuildCommandHeader() + POLL_CHECK + "=" + m_pollChecksum[UserIndex] + "\r\n");
            sb.Append(String.Format("{0}{1}={2}\r\n", BuildCommandHeader(), POLL_POSTFIX, m_pollPostfix[UserIndex]));
            sb.Append(String.Format("{0}{1}={2}\r\n", BuildCommandHeader(), POLL_PREFIX, m_pollPrefix[UserIndex]));
            sb.Append(BuildCommandHeader() + STOPBITS + "=" + m_stopBits[UserIndex] + "\r\n");
            sb.Append(BuildCommandHeader() + STREAM_CHECK + "=" + m_streamChecksum[UserIndex] + "\r\n");
            sb.Append(String.Format("{0}{1}={2}\r\n", BuildCommandHeader(), STREAM_POSTFIX, m_streamPostfix[UserIndex]));
            sb.Append(String.Format("{0}{1}={2}\r\n", BuildCommandHeader(), STREAM_PREFIX, m_streamPrefix[UserIndex]));
            sb.Append(BuildCommandHeader() + TERMIN + "=" + m_term[UserIndex] + "\r\n");
            sb.Append(BuildCommandHeader() + RESPONSE_DELAY + "=" + m_responseDelay[UserIndex] + "\r\n");

            return sb.ToString();
        }
        /// <summary>
        /// Numeric defaults are parsed with the invariant culture. If any lookup or conversion
        /// throws, the exception goes to Trace. Slots after the failing one keep their earlier
        /// contents, and the copy to user values and the clearing of the dirty flag are both
        /// skipped.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc) {
            try {
                m_address[DefaultIndex] = Convert.ToInt32(GetDefaultValue(ADDRESS), CultureInfo.InvariantCulture);
                m_baud[DefaultIndex] = GetDefaultValue(BAUD);
                m_bits[DefaultIndex] = GetDefaultValue(BITS);
                m_checksum[DefaultIndex] = GetDefaultValue(CHECK);
                m_echo[DefaultIndex] = GetDefaultValue(ECHO);
                m_eolDelay[DefaultIndex] = Convert.ToInt32(GetDefaultValue(EOLDLY), CultureInfo.InvariantCulture);
                m_pollChecksum[DefaultIndex] = GetDefaultValue(POLL_CHECK);
                m_pollPostfix[DefaultIndex] = Convert.ToInt32(GetDefaultValue(POLL_POSTFIX), CultureInfo.InvariantCulture);
                m_pollPrefix[DefaultIndex] = Convert.ToInt32(GetDefaultValue(POLL_PREFIX), CultureInfo.InvariantCulture);
                m_stopBits[DefaultIndex] = GetDefaultValue(STOPBITS);
                m_streamChecksum[DefaultIndex] = GetDefaultValue(STREAM_CHECK);
                m_streamPostfix[DefaultIndex] = Convert.ToInt32(GetDefaultValue(STREAM_POSTFIX), CultureInfo.InvariantCulture);
                m_streamPrefix[DefaultIndex] = Convert.ToInt32(GetDefaultValue(STREAM_PREFIX), CultureInfo.InvariantCulture);
                m_term[DefaultIndex] = GetDefaultValue(TERMIN);
                m_responseDelay[DefaultIndex] = GetDefaultValue(RESPONSE_DELAY);
                // and copy to current
                ReloadDefaults();
                // finally, we're not dirty
                MarkAsNotDirty();
            } catch (Exception ex) {
                // The failure is only traced and not rethrown, so construction continues with
                // whatever defaults were set before the failure.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Each TextList pairs the human-readable and machine-readable value sets for one key.
        /// Address, EOL delay and the prefix and postfix settings get no list because they are
        /// plain numbers.
        /// </summary>
        private void LoadLists() {
            try {
                m_baudRateList = new TextList(GetHumanReadableValue(BAUD), GetMachineReadableValue(BAUD));
                m_bitList = new TextList(GetHumanReadableValue(BITS), GetMachineReadableValue(BITS));
                m_terminationList = new TextList(GetHumanReadableValue(TERMIN), GetMachineReadableValue(TERMIN));
                m_checksumList = new TextList(GetHumanReadableValue(CHECK), GetMachineReadableValue(CHECK));
                m_echoList = new TextList(GetHumanReadableValue(ECHO), GetMachineReadableValue(ECHO));
                m_stopBitList = new TextList(GetHumanReadableValue(STOPBITS), GetMachineReadableValue(STOPBITS));
                m_pollAndStreamChecksumList = new TextList(GetHumanReadableValue(POLL_CHECK), GetMachineReadableValue(POLL_CHECK));
                m_responseDelayList = new TextList(GetHumanReadableValue(RESPONSE_DELAY), GetMachineReadableValue(RESPONSE_DELAY));
                m_haveLoadedLists = true;
            } catch (Exception ex) {
                Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Builds the one-based prefix used for every key of this port; for example, ComPortNumber
        /// 2 gives "COM3.".
        /// </summary>
        private string BuildCommandHeader() {
            return "COM" + (ComPortNumber + 1) + ".";
        }

        #region IndicatorChildBase
        /// <summary>
        /// Returns false and changes nothing when the dictionary is null. Choice settings are
        /// passed with their TextList, and numeric settings with null because they have no list.
        /// Both checksum settings share the same list but fill separate arrays. Afterwards the
        /// object is marked clean, because the values now match the loaded source.
        /// </summary>
        public override bool Load(Dictionary<string, string> dicConfig) {
            var results = false;

            if (dicConfig != null) {
                LoadParmValueArray(dicConfig, m_baudRateList, BuildCommandHeader() + BAUD, m_baud);
                LoadParmValueArray(dicConfig, m_bitList, BuildCommandHeader() + BITS, m_bits);
                LoadParmValueArray(dicConfig, m_checksumList, BuildCommandHeader() + CHECK, m_checksum);
                LoadParmValueArray(dicConfig, m_echoList, BuildCommandHeader() + ECHO, m_echo);
                LoadParmValueArray(dicConfig, m_pollAndStreamChecksumList, BuildCommandHeader() + POLL_CHECK, m_pollChecksum);
                LoadParmValueArray(dicConfig, m_stopBitList, BuildCommandHeader() + STOPBITS, m_stopBits);
                LoadParmValueArray(dicConfig, m_pollAndStreamChecksumList, BuildCommandHeader() + STREAM_CHECK, m_streamChecksum);
                LoadParmValueArray(dicConfig, m_terminationList, BuildCommandHeader() + TERMIN, m_term);
                LoadParmValueArray(dicConfig, m_responseDelayList, BuildCommandHeader() + RESPONSE_DELAY, m_responseDelay);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ADDRESS, m_address);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + EOLDLY, m_eolDelay);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + POLL_POSTFIX, m_pollPostfix);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + POLL_PREFIX, m_pollPrefix);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + STREAM_POSTFIX, m_streamPostfix);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + STREAM_PREFIX, m_streamPrefix);

                // Cleared here because the in-memory values now match the dictionary they came
                // from.
                MarkAsNotDirty();

                results = true;
            }

            return results;
        }
        /// <summary>
        /// Reads the same fifteen "COMn.KEY" settings from the indicator connection without
        /// TextLists, then marks the object dirty, unlike Load. It always returns true.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm) {
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ADDRESS, m_address);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + BAUD, m_baud);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + BITS, m_bits);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + CHECK, m_checksum);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ECHO, m_echo);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + EOLDLY, m_eolDelay);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + POLL_CHECK, m_pollChecksum);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + POLL_POSTFIX, m_pollPostfix);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + POLL_PREFIX, m_pollPrefix);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + STOPBITS, m_stopBits);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + STREAM_CHECK, m_streamChecksum);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + STREAM_POSTFIX, m_streamPostfix);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + STREAM_PREFIX, m_streamPrefix);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + TERMIN, m_term);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + RESPONSE_DELAY, m_responseDelay);

            MarkAsDirty();

            return true;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Zero-based port index, fixed when the object is constructed.
        /// </summary>
        public int ComPortNumber { get; }
        /// <summary>
        /// Exposes the EOL delay limit so callers can bound their input before the setter throws.
        /// </summary>
        public int MaxEolDelay => MAX_EOL_DELAY;
        public TextList MainBaudRates => m_baudRateList;
        public TextList StopBitSettings => m_stopBitList;
        public TextList BitSettings => m_bitList;
        public TextList Terminators => m_terminationList;
        /// <summary>
        /// StreamChecksums and PollChecksums return the same shared list instance.
        /// </summary>
        public TextList StreamChecksums => m_pollAndStreamChecksumList;
        public TextList PollChecksums => m_pollAndStreamChecksumList;
        public TextList Checksums => m_checksumList;
        public TextList ResponseDelaySettings => m_responseDelayList;
        /// <summary>
        /// The setter throws for values outside 0 through 253 and leaves the stored address
        /// unchanged; for example, 254 throws and 253 is stored.
        /// </summary>
        public int Address {
            get => m_address[UserIndex];
            set {
                if (value < 0 || value > MAX_ADDRESS) {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_address[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// The getter turns the stored code into display text. The setter takes display text and
        /// stores its machine code only when the translation is non-empty; unrecognised text throws
        /// and leaves the value unchanged.
        /// </summary>
        public string BaudRate {
            get => m_baudRateList.GetHumanReadable(m_baud[UserIndex]);
            set {
                var result = m_baudRateList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_baud[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Same translate-then-store pattern as BaudRate, using the shared bit list.
        /// </summary>
        public string Bits {
            get => m_bitList.GetHumanReadable(m_bits[UserIndex]);
            set {
                var result = m_bitList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_bits[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Same pattern, using the general checksum list, which is separate from the polling and
        /// streaming checksum list.
        /// </summary>
        public string Checksum {
            get => m_checksumList.GetHumanReadable(m_checksum[UserIndex]);
            set {
                var result = m_checksumList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_checksum[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Same translate-then-store pattern, using the echo list.
        /// </summary>
        public string Echo {
            get => m_echoList.GetHumanReadable(m_echo[UserIndex]);
            set {
                var result = m_echoList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_echo[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Accepts 0 through MAX_EOL_DELAY (25) inclusive; for example, 26 throws and the stored
        /// delay is not changed.
        /// </summary>
        public int EolDelay {
            get => m_eolDelay[UserIndex];
            set {
                if (value < 0 || value > MAX_EOL_DELAY) {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_eolDelay[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Translates through the list shared with StreamChecksum, but stores into its own array,
        /// so the polling and streaming checksums can differ.
        /// </summary>
        public string PollingChecksum {
            get => m_pollAndStreamChecksumList.GetHumanReadable(m_pollChecksum[UserIndex]);
            set {
                var result = m_pollAndStreamChecksumList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_pollChecksum[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Accepts 0 through 255 inclusive; a rejected value throws before anything is stored or
        /// marked dirty.
        /// </summary>
        public int PollingPostfix {
            get => m_pollPostfix[UserIndex];
            set {
                if (value < 0 || value > MAX_PRE_AND_POST_FIX) {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_pollPostfix[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Same 0 to 255 check as PollingPostfix, applied to the polling prefix.
        /// </summary>
        public int PollingPrefix {
            get => m_pollPrefix[UserIndex];
            set {
                if (value < 0 || value > MAX_PRE_AND_POST_FIX) {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_pollPrefix[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Same translate-then-store pattern, using the stop-bit list.
        /// </summary>
        public string StopBits {
            get => m_stopBitList.GetHumanReadable(m_stopBits[UserIndex]);
            set {
                var result = m_stopBitList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_stopBits[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Shares its translation list with PollingChecksum but stores into m_streamChecksum.
        /// </summary>
        public string StreamChecksum {
            get => m_pollAndStreamChecksumList.GetHumanReadable(m_streamChecksum[UserIndex]);
            set {
                var result = m_pollAndStreamChecksumList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_streamChecksum[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Same 0 to 255 inclusive check as the polling prefix and postfix.
        /// </summary>
        public int StreamPostfix {
            get => m_streamPostfix[UserIndex];
            set {
                if (value < 0 || value > MAX_PRE_AND_POST_FIX) {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_streamPostfix[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Same 0 to 255 inclusive check, applied to the streaming prefix.
        /// </summary>
        public int StreamPrefix {
            get => m_streamPrefix[UserIndex];
            set {
                if (value < 0 || value > MAX_PRE_AND_POST_FIX) {
                    throw new ArgumentOutOfRangeException("value");
                }
                m_streamPrefix[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Same translate-then-store pattern, using the termination list; the value is written to
        /// config under the TERMIN key.
        /// </summary>
        public string Terminator {
            get => m_terminationList.GetHumanReadable(m_term[UserIndex]);
            set {
                var result = m_terminationList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_term[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }
        /// <summary>
        /// Same translate-then-store pattern, using the response delay list; it is stored as a code
        /// string, not a number, unlike EolDelay.
        /// </summary>
        public string ResponseDelay {
            get => m_responseDelayList.GetHumanReadable(m_responseDelay[UserIndex]);
            set {
                var result = m_responseDelayList.GetMachineReadable(value);
                if (result.Length > 0) {
                    m_responseDelay[UserIndex] = result;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("value");
            }
        }

        #endregion
    }
}
