/*
 * Holds the indicator's diagnostic algorithm settings and moves them between the XML
 * configuration, the user interface and the indicator over a byte-packet protocol. Each setting is
 * kept twice: once as the factory default (DEFINDEX) and once as the working value (USRINDEX).
 * LoadFactoryDefaults fills the default slot from XML, and ReloadDefaults copies it into the
 * working slot. GetFromIndicator sends read packets group by group and feeds each reply to a Parse
 * method that fills the working slot. SendToIndicator builds write packets from the working slot
 * for valid platforms, then activates factory mode and writes the global enable mask.
 */
namespace EVTADOR.Revolution.revqube.v313
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Globalization;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;

    /// <summary>
    /// A single shared instance, obtained through Create, owns every algorithm setting for all
    /// platforms. Per-platform values live in jagged arrays: the outer index is DEFINDEX or
    /// USRINDEX, and the inner index is the zero-based platform number, from 0 to
    /// Indicator.MaxPlatforms - 1. Global switches live in two-element bool arrays with the same
    /// outer index. Parse methods, setters and ReloadDefaults write only the USRINDEX slot; only
    /// LoadFactoryDefaults writes DEFINDEX.
    /// </summary>
    [Serializable]
    public class Algorithm : DataChildBase, IReloadDefaults, IDisposable, IChildPrint
    {
        #region RevSpecific

        // PACKET COMMAND CODES
        private const byte ALG_COMMAND = 0x6c;
        /// <summary>
        /// Subcommands sent after ALG_COMMAND come in read/write pairs, and each write code is its
        /// read code plus one. The dead-cell packet also reuses READ_DEAD_LOAD_CELL,
        /// WRITE_DEAD_LOAD_CELL, READ_ZERO_REFERENCE and WRITE_ZERO_REFERENCE as the byte that
        /// carries the algorithm mode, so changing one of these values changes that mode byte as
        /// well.
        /// </summary>
        private const byte READ_DEAD_LOAD_CELL = 0x80;
        private const byte WRITE_DEAD_LOAD_CELL = 0x81;
        private const byte READ_ZERO_REFERENCE = 0x82;
        private const byte WRITE_ZERO_REFERENCE = 0x83;
        private const byte READ_BALANCE_TOL = 0x84;
        private const byte WRITE_BALANCE_TOL = 0x85;
        private const byte READ_CELL_DRIFT = 0x86;
        private const byte WRITE_CELL_DRIFT = 0x87;
        private const byte READ_CELL_NOISE = 0x88;
        private const byte WRITE_CELL_NOISE = 0x89;
        private const byte READ_CELL_FAKE_ZERO = 0x8a;
        private const byte WRITE_CELL_FAKE_ZERO = 0x8b;
        private const byte READ_LONG_TERM_DRIFT = 0x8c;
        private const byte WRITE_LONG_TERM_DRIFT = 0x8d;
        /// <summary>
        /// Only BuildForceHopperDLCRead uses this code; no parser in this class handles a reply to
        /// it.
        /// </summary>
        private const byte FORCE_HOPPER_DLC_READ = 0x8e;

        // factory command codes
        private const byte FACTORY_ACCESS_TOKEN = 0x5a;
        /// <summary>
        /// Factory subcommands follow FACTORY_ACCESS_TOKEN instead of ALG_COMMAND. The enable-mask
        /// write and read use unrelated codes rather than adjacent ones, and
        /// ParseReadEnableAlgorithmsPacket checks a reply against the read code.
        /// </summary>
        private const byte FACTORY_WRITE_ENABLE_ALGORITHMS = 0x80;
        private const byte FACTORY_READ_ENABLE_ALGORITHMS = 0x87;
        /// <summary>
        /// Sent by BuildActivateFactoryMode; SendToIndicator sends it just before the enable-mask
        /// write.
        /// </summary>
        private const byte FACTORY_ACTIVATE_MODE = 0xcc;

        #endregion RevSpecific
    
  
        #region Constants and Member Variables

        /// <summary>
        /// Handed to the base constructor as the XPath of this dataset's element in the
        /// configuration document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Algorithm']";
        /// <summary>
        /// Outer index of every two-slot array. DEFINDEX holds the factory defaults read from XML;
        /// USRINDEX holds the working values used by the accessors, the print methods and all
        /// packet code.
        /// </summary>
        private const int DEFINDEX = 0;
        private const int USRINDEX = 1;
        /// <summary>
        /// Line ending appended after each line of GetConfigData and GetPrintData text;
        /// GetPrintData appends it twice to leave a blank line between groups.
        /// </summary>
        private const string m_eolChars = "\r\n";
        /// <summary>
        /// Signature of the per-platform write builders, so SendWritePacket can send any of them
        /// for a given platform number and check for an ACK in one place.
        /// </summary>
        private delegate byte[] BuildWritePacketDelegate(byte platformIndex);
        
        /// <summary>
        /// Static, so it is shared across the process and is not part of serialized instance state;
        /// Create fills it and Dispose clears it.
        /// </summary>
        private static Algorithm m_singletonInstance;

        #region RevSpecific
        /// <summary>
        /// Lookup that ParseReadDeadCellConfig uses to turn a decoded board index and cell index
        /// into a Cell object.
        /// </summary>
        private CellCollection m_cells;
        /// <summary>
        /// Selected dead load cell per platform. A null entry means no cell is selected;
        /// BuildWriteDeadCellConfig sends that as PacketClearParameterToken, and the print methods
        /// show it as None.
        /// </summary>
        private Cell[][] m_deadCells = new Cell[2][];
        /// <summary>
        /// Consulted in SendToIndicator, so write packets go only to platforms whose IsValid is
        /// true.
        /// </summary>
        private PlatformCollection m_platforms;
        /// <summary>
        /// Stored mode per platform. It also decides whether the float in the dead-cell packet
        /// carries percent of full scale or hopper snapshot weight.
        /// </summary>
        private DeadLoadCellAlgorithmMode[][] m_deadCellMode = new DeadLoadCellAlgorithmMode[2][];

        /// <summary>
        /// Cast to and from a single byte in the dead-cell packet. None is the default, and it is
        /// also stored when a reply carries the early-terminate token in its place.
        /// </summary>
        private DeadLoadCellPerformOn[][] m_deadCellPerformOnFlags = new DeadLoadCellPerformOn[2][];
        /// <summary>
        /// The dead-cell packet has one float slot for both of these arrays. Automatic and Manual
        /// modes send and receive m_percentFullScale; the two hopper modes use
        /// m_hopperSnapShotWeight. A read refreshes only one of the two, chosen by the mode carried
        /// in that same reply.
        /// </summary>
        private float[][] m_hopperSnapShotWeight = new float[2][];
        private float[][] m_percentFullScale = new float[2][];
        /// <summary>
        /// Zero reference group, carried together in one packet as a float, a byte and a 16-bit
        /// value, in this field order.
        /// </summary>
        private float[][] m_zeroVoltLimit = new float[2][];
        private byte[][] m_zeroVoltPercent = new byte[2][];
        private Int16[][] m_zeroDelayTime = new Int16[2][];
        /// <summary>
        /// Balance group, sent as a byte tolerance followed by two floats; the setter keeps the
        /// tolerance within 0 to 100.
        /// </summary>
        private byte[][] m_balanceTolerance = new byte[2][];
        private float[][] m_balanceVoltValue = new float[2][];
        private float[][] m_balanceStartAlg = new float[2][];
        /// <summary>
        /// Cell drift group, carried as a float, a byte, a 16-bit time and a float, in this order.
        /// </summary>
        private float[][] m_driftAllowed = new float[2][];
        private byte[][] m_driftPercentCells = new byte[2][];
        private Int16[][] m_driftTime = new Int16[2][];
        private float[][] m_driftStartAlg = new float[2][];
        /// <summary>
        /// Noise and platform zero each travel in their own single-float packet. The long-term
        /// drift pair below shares one packet of two floats.
        /// </summary>
        private float[][] m_noiseAllowed = new float[2][];
        private float[][] m_platformZeroValue = new float[2][];
        private float[][] m_longTermDriftAllowed = new float[2][];
        private float[][] m_longTermStartAlg = new float[2][];
        /// <summary>
        /// Global switches, allocated here at full size. The jagged arrays above get their inner
        /// arrays only when InitializeMemberArrays runs. Each switch maps to one bit of the enable
        /// mask built by BuildWriteEnableAlgorithmsPacket and read back by
        /// ParseReadEnableAlgorithmsPacket.
        /// </summary>
        private bool[] m_enableDLCAlg = new bool[2];
        private bool[] m_enableAnalogOutEcho = new bool[2];
        private bool[] m_cellNoiseAlg = new bool[2];
        private bool[] m_cellBalanceAlg = new bool[2];
        private bool[] m_cellLoadDrift = new bool[2];
        private bool[] m_cellZeroRefAlg = new bool[2];
        private bool[] m_cellLongTermDriftAlg = new bool[2];

        /// <summary>
        /// Revision number fed into BuildActivateFactoryMode during SendToIndicator. Create sets
        /// it, and the cyleDexModuleRevision property can change it.
        /// </summary>
        private int m_cyleDexModuleRevision;
        /// <summary>
        /// Set by UserCancelledCommand_Event while a download runs and polled by SendToIndicator
        /// between packets. It is marked NonSerialized, so a serialized copy carries no abort
        /// state.
        /// </summary>
        [NonSerialized]
        private bool m_userAbortedDownload = false;
        #endregion RevSpecific
        #endregion Constants and Member Variables

        #region Constructors / Initialization

        /// <summary>
        /// Private, so instances come only from Create. It stores references to the shared cell and
        /// platform collections; the setting arrays are not allocated here.
        /// </summary>
        private Algorithm(XmlDocument xmlDoc, CellCollection cells, PlatformCollection platforms, int cyleDexModuleRevision)
            : base(xmlDoc, XPATH)

        {
            m_cells = cells;
            m_platforms = platforms;
            m_cyleDexModuleRevision = cyleDexModuleRevision;
        }

        /// <summary>
        /// Creates the singleton instance of Algorithm.
        /// </summary>
        /// <param name="xmlDoc">Configuration XML document.</param>
        /// <returns>The singleton instance of Algorithm.</returns>
        public static Algorithm Create(XmlDocument xmlDoc, CellCollection cells, PlatformCollection platforms, int cyleDexModuleRevision)
        {
            // The first call builds the instance. Later calls return that instance unchanged and
            // ignore their arguments, so new collections or a new revision passed here have no
            // effect until Dispose has cleared the instance.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new Algorithm(xmlDoc, cells, platforms, cyleDexModuleRevision);
            }

            return m_singletonInstance;
        }

        /// <summary>
        /// Hides the base Dispose with new and only clears the static reference, so the next Create
        /// builds a fresh instance. Callers still holding the old reference keep using it.
        /// </summary>
        public new void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion Constructors / Initialization

        #region DataChildBase methods

        /// <summary>
        /// Left empty: this dataset creates no child objects from the XML document.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Builds a plain-text listing of the working values: two global lines, then one block per
        /// platform from 0 to MaxPlatforms - 1. Each block is labelled with a one-based number, so
        /// platform index 0 prints as Platform #1.
        /// </summary>
        protected internal override string GetConfigData()
        {
            // MaxPrintLength only sets the initial capacity; StringBuilder grows past it if the
            // text is longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append("Enable Remote Analog Output: ");
            sb.Append(AnalogOutEcho.ToString());
            sb.Append(m_eolChars);

            sb.Append("Dead Load Cell Algorithm Enabled: ");
            // Read from the field directly; this is the same value the DeadLoadCellAlgorithm
            // property returns.
            sb.Append(m_enableDLCAlg[USRINDEX].ToString());
            sb.Append(m_eolChars);

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                sb.Append("Platform #" + (i + 1).ToString());
                sb.Append(m_eolChars);

                sb.Append("Dead Load Cell Algorithm Mode: ");
                // Each getter used here throws IndexOutOfRangeException for an index at or above
                // MaxPlatforms, which the loop bound rules out.
                sb.Append(getDeadLoadCellMode(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Dead Load Cell: ");
                sb.Append(getDeadLoadCell(i) == null ? "None" : getDeadLoadCell(i).Name);
                sb.Append(m_eolChars);

                sb.Append("Dead Load Cell Perform Flags; ");
                sb.Append(getDeadLoadCellPerformOn(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Hopper DLC Snapshot Weight: ");
                sb.Append("");
                sb.Append(m_eolChars);

                sb.Append("Zero mV Limit: ");
                sb.Append(getZeroRefZeroMilliVoltLimit(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Percent of Zero mV Limit: ");
                sb.Append(getZeroRefZeroMilliVoltPercent(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Delay Time for Decision: ");
                sb.Append(getZeroRefDelayTime(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Cell Drift Allowed: ");
                sb.Append(getCellDriftAllowed(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Percent of Cells Drifting: ");
                sb.Append(getPercentOfCellsInDrift(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Drift Time: ");
                sb.Append(getDriftTime(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Drift Start Value: ");
                sb.Append(getCellDriftStartAlg(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Peak to Peak Cell Noise Allowed: ");
                sb.Append(getCellNoiseAllowed(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Platform Zero Value: ");
                sb.Append(getFakePlatformZeroValue(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Platform Balance Tolerance: ");
                sb.Append(getPlatformBalanceTolerance(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Platform Balance Tolerance mV Value: ");
                sb.Append(getPlatformBalanceVoltValue(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Platform Balance Tolerance Start Value: ");
                sb.Append(getPlatformBalanceStartAlgValue(i).ToString());
                sb.Append(m_eolChars);

            }
            return sb.ToString();
        }

        /// <summary>
        /// Fills the DEFINDEX slot for every platform from the configuration defaults, then copies
        /// those defaults into the working slot and clears the dirty flag. Every platform gets the
        /// same default, because each key is looked up once per platform and no key contains a
        /// platform number.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            #region RevSpecific
            // Must run first. It allocates every per-platform inner array for both slots,
            // replacing any earlier arrays and discarding the values they held.
            InitializeMemberArrays();
            try
            {
                for (int i = 0; i < Indicator.MaxPlatforms; i++)
                {
                    // Defaults always start with no dead cell and no perform-on flags, whatever
                    // the XML contains.
                    m_deadCells[DEFINDEX][i] = null;
                    m_deadCellPerformOnFlags[DEFINDEX][i] = DeadLoadCellPerformOn.None;
                    // Numbers are parsed with the invariant culture, so the XML must use a period
                    // as the decimal separator, for example 0.5, whatever the machine's locale.
                    m_hopperSnapShotWeight[DEFINDEX][i] = float.Parse(GetDefaultValue("HOPPERSNAPSHOTWEIGHT"), CultureInfo.InvariantCulture);

                    m_percentFullScale[DEFINDEX][i] = float.Parse(GetDefaultValue("PERCENTFULLSCALE"), CultureInfo.InvariantCulture);
                    m_zeroVoltLimit[DEFINDEX][i] = float.Parse(GetDefaultValue("ZEROVOLTLIMIT"), CultureInfo.InvariantCulture);
                    // byte.Parse throws for text outside 0 to 255, and Int16.Parse throws for text
                    // outside -32768 to 32767. Such a throw leaves the loop and lands in the catch
                    // below.
                    m_zeroVoltPercent[DEFINDEX][i] = byte.Parse(GetDefaultValue("ZEROVOLTLIMITPERCENT"), CultureInfo.InvariantCulture);
                    m_zeroDelayTime[DEFINDEX][i] = Int16.Parse(GetDefaultValue("ZEROVOLTDELAYTIME"), CultureInfo.InvariantCulture);
                    m_balanceTolerance[DEFINDEX][i] = byte.Parse(GetDefaultValue("BALANCETOLERANCE"), CultureInfo.InvariantCulture);
                    m_balanceVoltValue[DEFINDEX][i] = float.Parse(GetDefaultValue("BALANCEVOLT"), CultureInfo.InvariantCulture);
                    m_balanceStartAlg[DEFINDEX][i] = float.Parse(GetDefaultValue("BALANCESTARTALG"), CultureInfo.InvariantCulture);
                    m_driftAllowed[DEFINDEX][i] = float.Parse(GetDefaultValue("DRIFTALLOWED"), CultureInfo.InvariantCulture);
                    m_driftPercentCells[DEFINDEX][i] = byte.Parse(GetDefaultValue("PERCENTDRIFT"), CultureInfo.InvariantCulture);
                    m_driftTime[DEFINDEX][i] = Int16.Parse(GetDefaultValue("DRIFTTIME"), CultureInfo.InvariantCulture);
                    m_driftStartAlg[DEFINDEX][i] = float.Parse(GetDefaultValue("DRIFTSTARTALG"), CultureInfo.InvariantCulture);
                    m_noiseAllowed[DEFINDEX][i] = float.Parse(GetDefaultValue("NOISEALLOWED"), CultureInfo.InvariantCulture);
                    m_platformZeroValue[DEFINDEX][i] = float.Parse(GetDefaultValue("PLATFORMZERO"), CultureInfo.InvariantCulture);
                    m_longTermDriftAllowed[DEFINDEX][i] = float.Parse(GetDefaultValue("LONGTERMDRIFTALLOWED"), CultureInfo.InvariantCulture);
                    m_longTermStartAlg[DEFINDEX][i] = float.Parse(GetDefaultValue("LONGTERMDRIFTSTARTALG"), CultureInfo.InvariantCulture);

                    // Parsed case-insensitively, so the XML may spell the mode name in any letter
                    // case.
                    m_deadCellMode[DEFINDEX][i] = (DeadLoadCellAlgorithmMode)Enum.Parse(typeof(DeadLoadCellAlgorithmMode), GetDefaultValue("DEADCELLMODE"), true);
                }

                // bool.Parse accepts only True or False text, in any case and with surrounding
                // whitespace; anything else throws.
                m_enableDLCAlg[DEFINDEX] = bool.Parse(GetDefaultValue("ENABLEDDEADLOADCELL"));
                m_enableAnalogOutEcho[DEFINDEX] = bool.Parse(GetDefaultValue("ENABLEREMOTEANALOG"));
                m_cellNoiseAlg[DEFINDEX] = bool.Parse(GetDefaultValue("ENABLECELLNOISE"));
                m_cellBalanceAlg[DEFINDEX] = bool.Parse(GetDefaultValue("ENABLECELLBALANCE"));
                m_cellLoadDrift[DEFINDEX] = bool.Parse(GetDefaultValue("ENABLELOADDRIFT"));
                m_cellZeroRefAlg[DEFINDEX] = bool.Parse(GetDefaultValue("ENABLEZEROREFERENCE"));
                m_cellLongTermDriftAlg[DEFINDEX] = bool.Parse(GetDefaultValue("ENABLELONGTERMDRIFT"));

            }
            catch (Exception ex)
            {
                // A missing or malformed default is only traced. Settings assigned before the
                // failure keep their parsed values; the rest keep whatever their arrays held,
                // which is zero, false or null for the arrays just allocated. Execution then
                // continues with ReloadDefaults.
                Trace.WriteLine(ex.ToString());
            }
            #endregion RevSpecific
            // ReloadDefaults copies the defaults into the working slot and marks the dataset
            // dirty, so MarkAsNotDirty must come after it to leave a freshly defaulted dataset
            // clean.
            ReloadDefaults();
            MarkAsNotDirty();
        }

        /// <summary>
        /// Builds one write packet through the delegate, sends it and reports whether the reply is
        /// an ACK. A null delegate sends nothing and yields false.
        /// </summary>
        private bool SendWritePacket(IIndicatorComm comm, BuildWritePacketDelegate sendFunction, byte platformNumber)
        {
            bool bSuccess = false;
            // Code page 1252 is a single-byte encoding, so each packet byte becomes one character
            // of the string that SendRawCommand takes.
            Encoding cp = Encoding.GetEncoding(1252);

            if (sendFunction != null)
            {
                string strResult = cp.GetString(sendFunction.Invoke(platformNumber));

                string strIndicatorOutput = comm.SendRawCommand(strResult, false, true);

                // Any reply that IsAckPacket rejects counts as failure. Unlike the factory sends
                // in SendToIndicator, no NAK reason is traced here.
                bSuccess = Packet.IsAckPacket(Packet.ConvertTo(strIndicatorOutput));
            }

            return bSuccess;
        }

        /// <summary>
        /// Allocates a MaxPlatforms-long inner array for both slots of every per-platform setting.
        /// Enum and numeric entries start at zero, and Cell entries start at null.
        /// </summary>
        private void InitializeMemberArrays()
        {
            m_deadCells[DEFINDEX] = new Cell[Indicator.MaxPlatforms];
            m_deadCells[USRINDEX] = new Cell[Indicator.MaxPlatforms];

            m_deadCellMode[DEFINDEX] = new DeadLoadCellAlgorithmMode[Indicator.MaxPlatforms];
            m_deadCellMode[USRINDEX] = new DeadLoadCellAlgorithmMode[Indicator.MaxPlatforms];

            m_deadCellPerformOnFlags[DEFINDEX] = new DeadLoadCellPerformOn[Indicator.MaxPlatforms];
            m_deadCellPerformOnFlags[USRINDEX] = new DeadLoadCellPerformOn[Indicator.MaxPlatforms];

            m_hopperSnapShotWeight[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_hopperSnapShotWeight[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_percentFullScale[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_percentFullScale[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_zeroVoltLimit[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_zeroVoltLimit[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_zeroVoltPercent[DEFINDEX] = new byte[Indicator.MaxPlatforms];
            m_zeroVoltPercent[USRINDEX] = new byte[Indicator.MaxPlatforms];

            m_zeroDelayTime[DEFINDEX] = new Int16[Indicator.MaxPlatforms];
            m_zeroDelayTime[USRINDEX] = new Int16[Indicator.MaxPlatforms];

            m_balanceTolerance[DEFINDEX] = new byte[Indicator.MaxPlatforms];
            m_balanceTolerance[USRINDEX] = new byte[Indicator.MaxPlatforms];

            m_balanceVoltValue[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_balanceVoltValue[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_balanceStartAlg[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_balanceStartAlg[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_driftAllowed[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_driftAllowed[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_driftPercentCells[DEFINDEX] = new byte[Indicator.MaxPlatforms];
            m_driftPercentCells[USRINDEX] = new byte[Indicator.MaxPlatforms];

            m_driftTime[DEFINDEX] = new Int16[Indicator.MaxPlatforms];
            m_driftTime[USRINDEX] = new Int16[Indicator.MaxPlatforms];

            m_driftStartAlg[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_driftStartAlg[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_noiseAllowed[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_noiseAllowed[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_platformZeroValue[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_platformZeroValue[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_longTermDriftAllowed[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_longTermDriftAllowed[USRINDEX] = new float[Indicator.MaxPlatforms];

            m_longTermStartAlg[DEFINDEX] = new float[Indicator.MaxPlatforms];
            m_longTermStartAlg[USRINDEX] = new float[Indicator.MaxPlatforms];
        }

        /// <summary>
        /// Sends a zero-reference read for each platform in turn and parses each reply into the
        /// working slot. result ends true only when at least one reply was non-empty and every
        /// non-empty reply parsed successfully.
        /// </summary>
        private void GetZeroReferencesFromIndicator(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                // Reads are sent for every platform index, valid or not, whereas SendToIndicator
                // skips invalid platforms.
                string strCommand = cp1252.GetString(BuildReadZeroReferenceConfig(i));

                // send command
                string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                // Skipping an empty reply leaves result as the previous platform set it. For
                // example, if platform 0 answers correctly and platform 1 returns nothing, result
                // is still true; if every reply is empty, it stays false.
                if (strIndicatorOutput.Length > 0)
                {
                    // now parse the input
                    result = (ParseReadZeroReferenceConfig(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);

                    // Stopping at the first parse failure leaves later platforms unread, while
                    // earlier platforms keep the values already parsed.
                    if (result == false)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same per-platform loop and result rule as GetZeroReferencesFromIndicator, applied to
        /// each platform's zero value.
        /// </summary>
        private void GetFakePlatfromZerosFromIndicator(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                string strCommand = cp1252.GetString(BuildReadFakePlatformZeroValue(i));

                // send command
                string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                if (strIndicatorOutput.Length > 0)
                {
                    // now parse the input
                    result = (ParseReadFakePlatformZeroValue(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);

                    if (result == false)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same per-platform loop for the dead-cell packet. That packet sets the mode, the selected
        /// cell, the perform-on flags and one of the two mode-dependent floats.
        /// </summary>
        private void GetDeadCellsFromIndicator(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                string strCommand = cp1252.GetString(BuildReadDeadCellConfig(i));

                // send command
                string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                if (strIndicatorOutput.Length > 0)
                {
                    // now parse the input
                    result = (ParseReadDeadCellConfig(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);

                    if (result == false)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same per-platform loop for the peak-to-peak noise limit.
        /// </summary>
        private void GetCellNoiseFromIndicator(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                string strCommand = cp1252.GetString(BuildReadCellNoiseConfig(i));

                // send command
                string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                if (strIndicatorOutput.Length > 0)
                {
                    // now parse the input
                    result = (ParseReadCellNoiseConfig(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);

                    if (result == false)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same per-platform loop for the balance group; GetFromIndicator runs this one first.
        /// </summary>
        private void GetBalanceToleranceFromIndicator(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                string strCommand = cp1252.GetString(BuildReadBalanceToleranceConfig(i));

                // send command
                string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                if (strIndicatorOutput.Length > 0)
                {
                    // now parse the input
                    result = (ParseReadBalanceToleranceConfig(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);

                    if (result == false)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same per-platform loop for the cell drift group.
        /// </summary>
        private void GetCellDriftFromIndicator(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                string strCommand = cp1252.GetString(BuildReadCellDriftConfig(i));

                // send command
                string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                if (strIndicatorOutput.Length > 0)
                {
                    // now parse the input
                    result = (ParseReadCellDriftConfig(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);

                    if (result == false)
                    {
                        break;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Same per-platform loop for the long-term drift pair.
        /// </summary>
        private void GetLongTermCellDriftFromIndicator(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                string strCommand = cp1252.GetString(BuildReadLongTermCellDriftConfig(i));

                // send command
                string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                if (strIndicatorOutput.Length > 0)
                {
                    // now parse the input
                    result = (ParseReadLongTermCellDriftConfig(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);

                    if (result == false)
                    {
                        break;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Reads the global enable mask with one packet rather than one per platform. result stays
        /// false for an empty reply or a failed parse.
        /// </summary>
        private void GetAlgorithmEnableFlags(Encoding cp1252, IIndicatorComm comm, out bool result)
        {
            result = false;

            string strCommand = cp1252.GetString(BuildReadEnableAlgorithmsPacket());

            // send command
            string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

            if (strIndicatorOutput.Length > 0)
            {
                // now parse the input
                result = (ParseReadEnableAlgorithmsPacket(Packet.ConvertTo(strIndicatorOutput)) == PacketError.Success);
            }
            return;
        }

        /// <summary>
        /// Raised through comm.UserCancelledCommand while SendToIndicator has it subscribed. It
        /// only sets the flag; the download loop acts on it at its next check between packets.
        /// </summary>
        private void UserCancelledCommand_Event(object sender, EventArgs e)
        {
            m_userAbortedDownload = true;
        }

        /// <summary>
        /// Copies every default into the working slot, for all platforms and for the global
        /// switches, then marks the dataset dirty. Any exception raised while copying is traced and
        /// swallowed, which leaves the copy partly done and skips MarkAsDirty.
        /// </summary>
        public void ReloadDefaults()
        {
            #region RevSpecific
            try
            {
                for (int i = 0; i < Indicator.MaxPlatforms; i++)
                {
                    // Cell is a reference type here, so both slots then point at the same Cell
                    // object.
                    m_deadCells[USRINDEX][i] = m_deadCells[DEFINDEX][i];
                    m_deadCellPerformOnFlags[USRINDEX][i] = m_deadCellPerformOnFlags[DEFINDEX][i];
                    m_hopperSnapShotWeight[USRINDEX][i] = m_hopperSnapShotWeight[DEFINDEX][i];

                    m_percentFullScale[USRINDEX][i] = m_percentFullScale[DEFINDEX][i];
                    m_zeroVoltLimit[USRINDEX][i] = m_zeroVoltLimit[DEFINDEX][i];
                    m_zeroVoltPercent[USRINDEX][i] = m_zeroVoltPercent[DEFINDEX][i];
                    m_zeroDelayTime[USRINDEX][i] = m_zeroDelayTime[DEFINDEX][i];
                    m_balanceTolerance[USRINDEX][i] = m_balanceTolerance[DEFINDEX][i];
                    m_balanceVoltValue[USRINDEX][i] = m_balanceVoltValue[DEFINDEX][i];
                    m_balanceStartAlg[USRINDEX][i] = m_balanceStartAlg[DEFINDEX][i];
                    m_driftAllowed[USRINDEX][i] = m_driftAllowed[DEFINDEX][i];
                    m_driftPercentCells[USRINDEX][i] = m_driftPercentCells[DEFINDEX][i];
                    m_driftTime[USRINDEX][i] = m_driftTime[DEFINDEX][i];
                    m_driftStartAlg[USRINDEX][i] = m_driftStartAlg[DEFINDEX][i];
                    m_noiseAllowed[USRINDEX][i] = m_noiseAllowed[DEFINDEX][i];
                    m_platformZeroValue[USRINDEX][i] = m_platformZeroValue[DEFINDEX][i];
                    m_longTermDriftAllowed[USRINDEX][i] = m_longTermDriftAllowed[DEFINDEX][i];
                    m_longTermStartAlg[USRINDEX][i] = m_longTermStartAlg[DEFINDEX][i];

                    m_deadCellMode[USRINDEX][i] = m_deadCellMode[DEFINDEX][i];
                }

                m_enableDLCAlg[USRINDEX] = m_enableDLCAlg[DEFINDEX];
                m_enableAnalogOutEcho[USRINDEX] = m_enableAnalogOutEcho[DEFINDEX];
                m_cellNoiseAlg[USRINDEX] = m_cellNoiseAlg[DEFINDEX];
                m_cellBalanceAlg[USRINDEX] = m_cellBalanceAlg[DEFINDEX];
                m_cellLoadDrift[USRINDEX] = m_cellLoadDrift[DEFINDEX];
                m_cellZeroRefAlg[USRINDEX] = m_cellZeroRefAlg[DEFINDEX];
                m_cellLongTermDriftAlg[USRINDEX] = m_cellLongTermDriftAlg[DEFINDEX];

                // Called only after the whole copy succeeds; LoadFactoryDefaults clears the flag
                // again right after calling this method.
                MarkAsDirty();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            #endregion RevSpecific

        }

        /// <summary>
        /// Formats the working values for printing: a section header and the global switches, then
        /// one element block per platform. Compared with GetConfigData, it lists each algorithm
        /// switch, uses emulator wording for the dead-cell lines, adds a percent sign to the
        /// balance tolerance and separates groups with blank lines.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The controller's tokens mark where sections and per-platform elements begin; their
            // text comes from IPrintController.
            sb.Append(pc.SectionToken);
            sb.Append("Diagnostics Setup");
            sb.Append(m_eolChars);

            sb.Append("Enable Remote Analog Output: ");
            sb.Append(AnalogOutEcho.ToString());
            sb.Append(m_eolChars);

            sb.Append("Cell Noise Diagnostic Function: ");
            sb.Append(CellNoiseAlgorithm.ToString());
            sb.Append(m_eolChars);

            sb.Append("Cell Balanced Diagnostic Function: ");
            sb.Append(CellBalancedAlgorithm.ToString());
            sb.Append(m_eolChars);

            sb.Append("Cell Loaded Drift Diagnostic Function: ");
            sb.Append(CellLoadDriftAlgorithm.ToString());
            sb.Append(m_eolChars);

            sb.Append("Cell Zero Reference Diagnostic Function: ");
            sb.Append(CellZeroReferenceAlgorithm.ToString());
            sb.Append(m_eolChars);

            sb.Append("Cell Long Term Drift Diagnostic Function: ");
            sb.Append(CellLongTermDriftAlgorithm.ToString());
            sb.Append(m_eolChars);

            sb.Append("Enable Cell Emulator: ");
            // The emulator switch is the same m_enableDLCAlg value that GetConfigData labels as
            // the dead load cell algorithm.
            sb.Append(m_enableDLCAlg[USRINDEX].ToString());
            sb.Append(m_eolChars + m_eolChars);

            for (byte i = 0; i < Indicator.MaxPlatforms; i++)
            {
                sb.Append(pc.ElementToken);
                // i + 1 turns the zero-based index into a one-based label; for example, index 1
                // prints Platform #2.
                sb.Append("Platform #" + (i + 1).ToString());
                sb.Append(m_eolChars);

                sb.Append("Cell Emulator Mode: ");
                sb.Append(getDeadLoadCellMode(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Emulated Cell: ");
                sb.Append(getDeadLoadCell(i) == null ? "None" : getDeadLoadCell(i).Name);
                sb.Append(m_eolChars);

                sb.Append("Emulated Cell Performed On: ");
                sb.Append(getDeadLoadCellPerformOn(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Hopper DLC Shapshot Weight: ");
                sb.Append("");
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Zero mV Limit: ");
                sb.Append(getZeroRefZeroMilliVoltLimit(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Percent of Zero mV Limit: ");
                sb.Append(getZeroRefZeroMilliVoltPercent(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Delay Time for Decision: ");
                sb.Append(getZeroRefDelayTime(i).ToString());
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Cell Drift Allowed: ");
                sb.Append(getCellDriftAllowed(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Percent of Cells Drifting: ");
                sb.Append(getPercentOfCellsInDrift(i).ToString());
                sb.Append(m_eolChars);

                sb.Append("Drift Time: ");
                sb.Append(getDriftTime(i).ToString());
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Cell Drift Start Value: ");
                sb.Append(getCellDriftStartAlg(i).ToString());
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Peak to Peak Cell Noise Allowed: ");
                sb.Append(getCellNoiseAllowed(i).ToString());
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Platform Zero Value: ");
                sb.Append(getFakePlatformZeroValue(i).ToString());
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Platform Balance Tolerance: ");
                // The tolerance is a whole-number percentage limited to 0 to 100 by its setter, so
                // a value of 5 prints as 5%.
                sb.Append(getPlatformBalanceTolerance(i).ToString() + "%");
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Platform Balance Tolerance mV Value: ");
                sb.Append(getPlatformBalanceVoltValue(i).ToString());
                sb.Append(m_eolChars + m_eolChars);

                sb.Append("Platform Balance Tolerance Start Value: ");
                sb.Append(getPlatformBalanceStartAlgValue(i).ToString());
                sb.Append(m_eolChars + m_eolChars);

            }

            return sb.ToString();
        }

        public override byte[] BuildInitPacket()
        {
            //
            // We need to override this method to do nothing, because we'll
            // be muxing command over this one tunnel.
            //
            return null;
        }

        /// <summary>
        /// Reads all algorithm settings from the indicator in a fixed order: balance, cell drift,
        /// long-term drift, noise, dead cells, platform zeros, zero references, and finally the
        /// enable mask. It returns false at the first group that fails, leaving groups already read
        /// in place and later groups untouched. True means every group reported success.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool ret1 = false;
            IIndicatorComm comm = IndicatorComm;
            // One encoder instance is passed to every helper, so all packets use the same code
            // page.
            Encoding cp1252 = Encoding.GetEncoding(1252);

            GetBalanceToleranceFromIndicator(cp1252, comm, out ret1);

            if (ret1 == false)
            {
                return false;
            }

            GetCellDriftFromIndicator(cp1252, comm, out ret1);

            if (ret1 == false)
            {
                return false;
            }

            GetLongTermCellDriftFromIndicator(cp1252, comm, out ret1);

            if (ret1 == false)
            {
                return false;
            }

            GetCellNoiseFromIndicator(cp1252, comm, out ret1);

            if (ret1 == false)
            {
                return false;
            }

            GetDeadCellsFromIndicator(cp1252, comm, out ret1);

            if (ret1 == false)
            {
                return false;
            }

            GetFakePlatfromZerosFromIndicator(cp1252, comm, out ret1);

            if (ret1 == false)
            {
                return false;
            }

            GetZeroReferencesFromIndicator(cp1252, comm, out ret1);

            if (ret1 == false)
            {
                return false;
            }

            // The enable mask is read last, once for all platforms, and its outcome is the
            // method's result.
            GetAlgorithmEnableFlags(cp1252, comm, out ret1);

            return ret1;
        }

        /// <summary>
        /// Writes the working values to the indicator. For each valid platform it sends seven write
        /// packets in the same group order GetFromIndicator reads, then a factory-mode activation
        /// and the global enable mask. On a failed write, callbackFunc decides: true aborts with
        /// false, and false carries on to the next packet. After a user cancel no further packets
        /// are sent, and the method still returns true.
        /// </summary>
        public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            IIndicatorComm comm = IndicatorComm;

            // Reset before subscribing, so an abort left over from an earlier download cannot end
            // this one at the first check.
            m_userAbortedDownload = false;
            // The subscription lasts only for this call; the finally block removes it on every
            // exit path, including the early returns.
            comm.UserCancelledCommand += new UserCancelledCommandEventHandler(UserCancelledCommand_Event);

            try
            {
                #region RevSpecific
                for (byte i = 0; i < Indicator.MaxPlatforms; i++)
                {
                    // Invalid platforms get no packets at all, but the abort check after this
                    // block still runs for them.
                    if (m_platforms[i].IsValid)
                    {
                        if (!SendWritePacket(comm, new BuildWritePacketDelegate(BuildWriteBalanceToleranceConfig), i))
                        {
                            // callbackFunc receives a readable message. Returning true abandons
                            // the download at once, skipping the remaining platforms and both
                            // factory packets.
                            if (callbackFunc("Balance Tolerance parameters failed download."))
                            {
                                return false;
                            }
                        }

                        // Abort is checked after every packet, so a cancel during one send lets
                        // that send finish but prevents the next one.
                        if (m_userAbortedDownload)
                            break;

                        if (!SendWritePacket(comm, new BuildWritePacketDelegate(BuildWriteCellDriftConfig), i))
                        {
                            if (callbackFunc("Cell Drift parameters failed download."))
                            {
                                return false;
                            }
                        }

                        if (m_userAbortedDownload)
                            break;

                        if (!SendWritePacket(comm, new BuildWritePacketDelegate(BuildWriteLongTermCellDriftConfig), i))
                        {
                            if (callbackFunc("Long Term Cell Drift parameters failed download."))
                            {
                                return false;
                            }
                        }

                        if (m_userAbortedDownload)
                            break;

                        if (!SendWritePacket(comm, new BuildWritePacketDelegate(BuildWriteCellNoiseConfig), i))
                        {
                            if (callbackFunc("Cell Noise parameters failed download."))
                            {
                                return false;
                            }
                        }

                        if (m_userAbortedDownload)
                            break;

                        if (!SendWritePacket(comm, new BuildWritePacketDelegate(BuildWriteDeadCellConfig), i))
                        {
                            if (callbackFunc("Dead Load Cell parameters failed download."))
                            {
                                return false;
                            }
                        }

                        if (m_userAbortedDownload)
                            break;

                        if (!SendWritePacket(comm, new BuildWritePacketDelegate(BuildWriteFakePlatformZeroValue), i))
                        {
                            if (callbackFunc("Platform Zero parameters failed download."))
                            {
                                return false;
                            }
                        }

                        if (m_userAbortedDownload)
                            break;

                        if (!SendWritePacket(comm, new BuildWritePacketDelegate(BuildWriteZeroReferenceConfig), i))
                        {
                            if (callbackFunc("Zero Reference parameters failed download."))
                            {
                                return false;
                            }
                        }

                        if (m_userAbortedDownload)
                            break;
                    }

                    // The inner break only leaves the group sequence for one platform; this second
                    // check leaves the platform loop as well.
                    if (m_userAbortedDownload)
                        break;
                }

                // Needed only for the two factory packets below.
                Encoding cp1252 = Encoding.GetEncoding(1252);

                // Factory mode is activated before the enable-mask write, and both are skipped
                // after a user cancel. A NAK here reaches callbackFunc with the same message that
                // an enable-mask failure uses.
                if (!m_userAbortedDownload)
                {
                    // Uses the current module revision field, which can be changed through the
                    // cyleDexModuleRevision property after Create.
                    string strCommand = cp1252.GetString(BuildActivateFactoryMode(m_cyleDexModuleRevision));

                    string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                    // On a non-ACK reply, the NAK reason is traced before callbackFunc is asked
                    // whether to stop. If callbackFunc returns false, the enable mask is still
                    // sent.
                    if (!Packet.IsAckPacket(Packet.ConvertTo(strIndicatorOutput)))
                    {
                        Trace.WriteLine("NAK:" + PacketSupport.ExtractNAKreason(strIndicatorOutput));

                        if (callbackFunc("Algorithm Enable parameters failed download."))
                        {
                            return false;
                        }
                    }
                }

                if (!m_userAbortedDownload)
                {
                    // The mask gathers all global switches into one packet;
                    // BuildWriteEnableAlgorithmsPacket defines the bit layout.
                    string strCommand = cp1252.GetString(BuildWriteEnableAlgorithmsPacket());

                    string strIndicatorOutput = comm.SendRawCommand(strCommand, false, true);

                    if (!Packet.IsAckPacket(Packet.ConvertTo(strIndicatorOutput)))
                    {
                        Trace.WriteLine("NAK:" + PacketSupport.ExtractNAKreason(strIndicatorOutput));

                        if (callbackFunc("Algorithm Enable parameters failed download."))
                        {
                            return false;
                        }
                    }
                }
                #endregion RevSpecific
            }
            finally
            {
                // A new delegate instance still removes the handler, because delegate equality
                // compares target and method.
                comm.UserCancelledCommand -= new UserCancelledCommandEventHandler(UserCancelledCommand_Event);
            }

            // Reached after full completion, after a user cancel, or after failures that
            // callbackFunc chose to continue past.
            return true;
        }

        #endregion DataChildBase methods

        #region RevSpecific
        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadDeadCellConfig(byte platformNumber)
        {
            // Read requests carry ALG_COMMAND, the subcommand and the encoded platform number,
            // then are framed by Packet.WrapPacket. The other per-platform read builders follow
            // this layout with a different subcommand.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(READ_DEAD_LOAD_CELL);

            byte tempByte;

            // The platform number goes through EncodeByte, while the two command bytes are added
            // as they are.
            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a dead-cell reply into the working slot of the platform it names. After the two
        /// command bytes come: the encoded platform; one raw mode byte; LIST_SELECTION_NONE or an
        /// encoded cell number; encoded perform-on flags or an early-terminate token; and a float
        /// or an early-terminate token. Returns Success, the DewrapPacket error, BadCommand,
        /// ParameterOutOfRange or MalformedPacket.
        /// </summary>
        public PacketError ParseReadDeadCellConfig(byte[] incomingPacket)
        {
            byte platformNumber = 0;
            byte[] dewrappedPacket = null;
            // A framing error from DewrapPacket is returned unchanged, and nothing is stored.
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == ALG_COMMAND && dewrappedPacket[1] == READ_DEAD_LOAD_CELL)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            byte tempByte;

                            // platform number
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            // The platform number in the reply, not the one requested, selects the
                            // slot that is written. A number at or above MaxPlatforms makes the
                            // first setter throw, which gives ParameterOutOfRange with nothing
                            // stored.
                            platformNumber = tempByte;

                            // dead cell mode
                            if (dewrappedPacket[count] == WRITE_ZERO_REFERENCE)
                            {
                                // The raw mode byte is compared with command constants reused as
                                // mode codes. WRITE_ZERO_REFERENCE means ManualHopper,
                                // READ_ZERO_REFERENCE means AutomaticHopper, WRITE_DEAD_LOAD_CELL
                                // means Manual, and any other value falls back to Automatic.
                                // BuildWriteDeadCellConfig emits the matching codes.
                                setDeadLoadCellMode(platformNumber, DeadLoadCellAlgorithmMode.ManualHopper);
                            }
                            else if (dewrappedPacket[count] == READ_ZERO_REFERENCE)
                            {
                                setDeadLoadCellMode(platformNumber, DeadLoadCellAlgorithmMode.AutomaticHopper);
                            }
                            else if (dewrappedPacket[count] == WRITE_DEAD_LOAD_CELL)
                            {
                                setDeadLoadCellMode(platformNumber, DeadLoadCellAlgorithmMode.Manual);
                            }
                            else
                            {
                                setDeadLoadCellMode(platformNumber, DeadLoadCellAlgorithmMode.Automatic);
                            }
                            // The mode is a single unencoded byte, so the index advances by
                            // exactly one.
                            ++count;

                            // dead cell
                            if (dewrappedPacket[count] != Packet.LIST_SELECTION_NONE)
                            {
                                count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                                byte boardIndex;
                                byte cellIndex;

                                // DecodeCellNumber splits the decoded number into a board index
                                // and a cell index, which then select the Cell from the shared
                                // CellCollection.
                                Cell.DecodeCellNumber(tempByte, out boardIndex, out cellIndex);

                                m_deadCells[USRINDEX][platformNumber] = m_cells[boardIndex, cellIndex];

                            }
                            else
                            {
                                // LIST_SELECTION_NONE clears the selection and occupies one byte.
                                m_deadCells[USRINDEX][platformNumber] = null;
                                ++count;
                            }

                            // dead cell perform on
                            if (dewrappedPacket[count] != Packet.PacketEarlyTerminateToken)
                            {
                                count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                                // The decoded byte is cast straight to DeadLoadCellPerformOn, so a
                                // value with no named member is stored as it is.
                                setDeadLoadCellPerformOn(platformNumber, (DeadLoadCellPerformOn)tempByte);
                            }
                            else
                            {
                                // An early-terminate token in place of the flags consumes one byte
                                // and resets the flags to None.
                                ++count;

                                setDeadLoadCellPerformOn(platformNumber, DeadLoadCellPerformOn.None);
                            }

                            // read percent of full scale
                            if (dewrappedPacket[count] != Packet.PacketEarlyTerminateToken)
                            {
                                float result;

                                // The float is decoded before the mode is consulted; the mode set
                                // earlier in this same reply then decides where it is stored.
                                count += Packet.DecodeFloat(out result, dewrappedPacket, count);

                                // Example: a mode byte of READ_ZERO_REFERENCE sets
                                // AutomaticHopper, so the float lands in the hopper snapshot
                                // weight and percent of full scale keeps its previous value.
                                if ((getDeadLoadCellMode(platformNumber) == DeadLoadCellAlgorithmMode.Automatic) ||
                                    getDeadLoadCellMode(platformNumber) == DeadLoadCellAlgorithmMode.Manual)
                                {
                                    setPercentFullScale(platformNumber, result);
                                }
                                else
                                {
                                    setHopperSnapshotWeight(platformNumber, result);
                                }
                            }
                            else
                            {
                                // With the token in place of the float, neither float setting
                                // changes.
                                ++count;
                            }

                            // Called once the whole reply decodes. A failure part way through
                            // leaves earlier fields written, and the setters used above have
                            // already marked the dataset dirty.
                            MarkAsDirty();
                        }
                        catch
                        {
                            // Any exception while decoding or storing, including an index past the
                            // end of a short reply, is reported as ParameterOutOfRange.
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        // The reply belongs to another command, so nothing is stored.
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    // Reached when the first two bytes cannot be read, for example when the
                    // dewrapped packet is shorter than two bytes.
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteDeadCellConfig(byte platformNumber)
        {
            // Write layout: ALG_COMMAND, WRITE_DEAD_LOAD_CELL, the encoded platform, one raw mode
            // byte, the cell byte or PacketClearParameterToken, the encoded perform-on flags, and
            // the mode-dependent float, all framed by WrapPacket.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(WRITE_DEAD_LOAD_CELL);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            // Mode codes mirror ParseReadDeadCellConfig. Automatic sends READ_DEAD_LOAD_CELL,
            // Manual sends WRITE_DEAD_LOAD_CELL, AutomaticHopper sends READ_ZERO_REFERENCE, and
            // ManualHopper or any other value sends WRITE_ZERO_REFERENCE.
            if (getDeadLoadCellMode(platformNumber) == DeadLoadCellAlgorithmMode.Automatic)
            {
                list.Add(READ_DEAD_LOAD_CELL);
            }
            else if (getDeadLoadCellMode(platformNumber) == DeadLoadCellAlgorithmMode.Manual)
            {
                list.Add(WRITE_DEAD_LOAD_CELL);
            }
            else if (getDeadLoadCellMode(platformNumber) == DeadLoadCellAlgorithmMode.AutomaticHopper)
            {
                list.Add(READ_ZERO_REFERENCE);
            }
            else
            {
                list.Add(WRITE_ZERO_REFERENCE);
            }

            // When no cell is selected, PacketClearParameterToken is sent in the cell's place.
            if (m_deadCells[USRINDEX][platformNumber] == null)
            {
                list.Add(Packet.PacketClearParameterToken);
            }
            else
            {
                Cell cell = m_deadCells[USRINDEX][platformNumber];

                // The argument order here is cell index then board index, whereas DecodeCellNumber
                // yields board then cell.
                list.Add(Cell.EncodedCellNumber(cell.CellIndex, cell.BoardIndex));
            }

            Packet.EncodeByte(out tempByte, (byte)getDeadLoadCellPerformOn(platformNumber));
            list.Add(tempByte);

            byte[] returnData;

            // Automatic or Manual mode sends percent of full scale, and both hopper modes send the
            // snapshot weight, so the float that does not match the mode is not sent.
            if ((getDeadLoadCellMode(platformNumber) == DeadLoadCellAlgorithmMode.Automatic) ||
                (getDeadLoadCellMode(platformNumber) == DeadLoadCellAlgorithmMode.Manual))
            {
                Packet.EncodeFloat(out returnData, getPercentFullScale(platformNumber));
                Packet.CopyPacketData(list, returnData);
            }
            else
            {

                Packet.EncodeFloat(out returnData, getHopperSnapshotWeight(platformNumber));
                Packet.CopyPacketData(list, returnData);
            }

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadZeroReferenceConfig(byte platformNumber)
        {
            // Same request layout as BuildReadDeadCellConfig, with READ_ZERO_REFERENCE.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(READ_ZERO_REFERENCE);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a zero-reference reply: the encoded platform, a float millivolt limit, a byte
        /// percent and a 16-bit delay. The values go straight into the working slot without the
        /// setter checks, so a negative delay sent by the indicator is kept. Return codes follow
        /// the same scheme as ParseReadDeadCellConfig.
        /// </summary>
        public PacketError ParseReadZeroReferenceConfig(byte[] incomingPacket)
        {
            byte platformNumber = 0;
            byte[] dewrappedPacket = null;
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == ALG_COMMAND && dewrappedPacket[1] == READ_ZERO_REFERENCE)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            byte tempByte;

                            // platform number
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            platformNumber = tempByte;

                            Int16 tempInt16;

                            // mV limit
                            float temp;
                            count += Packet.DecodeFloat(out temp, dewrappedPacket, count);
                            // A platform number at or above MaxPlatforms throws here, before
                            // anything is stored, and becomes ParameterOutOfRange.
                            m_zeroVoltLimit[USRINDEX][platformNumber] = temp;

                            // voltage percent
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            m_zeroVoltPercent[USRINDEX][platformNumber] = tempByte;

                            // count time
                            count += Packet.Decode16Bits(out tempInt16, dewrappedPacket, count);
                            m_zeroDelayTime[USRINDEX][platformNumber] = tempInt16;

                            // This parser writes the arrays directly rather than through setters,
                            // so this call is its only dirty marking.
                            MarkAsDirty();
                        }
                        catch
                        {
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteZeroReferenceConfig(byte platformNumber)
        {
            // The write layout mirrors the read reply: ALG_COMMAND, WRITE_ZERO_REFERENCE, the
            // encoded platform, the float limit, the encoded byte percent and the 16-bit delay.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(WRITE_ZERO_REFERENCE);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            byte[] returnData;

            // EncodeFloat yields a byte array that CopyPacketData appends to the list; every
            // multi-byte field in this class is added this way.
            Packet.EncodeFloat(out returnData, getZeroRefZeroMilliVoltLimit(platformNumber));
            Packet.CopyPacketData(list, returnData);

            Packet.EncodeByte(out tempByte, getZeroRefZeroMilliVoltPercent(platformNumber));
            list.Add(tempByte);

            Packet.Encode16Bits(out returnData, getZeroRefDelayTime(platformNumber));
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadBalanceToleranceConfig(byte platformNumber)
        {
            // Same request layout, with READ_BALANCE_TOL.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(READ_BALANCE_TOL);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a balance reply: the encoded platform, an encoded byte tolerance, a float
        /// millivolt value and a float start value. The values bypass the setter, so a tolerance
        /// above 100 sent by the indicator is kept.
        /// </summary>
        public PacketError ParseReadBalanceToleranceConfig(byte[] incomingPacket)
        {
            byte platformNumber = 0;
            byte[] dewrappedPacket = null;
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == ALG_COMMAND && dewrappedPacket[1] == READ_BALANCE_TOL)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            byte tempByte;

                            // platform number
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            platformNumber = tempByte;

                            // balance tolerance
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            m_balanceTolerance[USRINDEX][platformNumber] = tempByte;

                            // balance volt value
                            float tempFloat;
                            count += Packet.DecodeFloat(out tempFloat, dewrappedPacket, count);
                            m_balanceVoltValue[USRINDEX][platformNumber] = tempFloat;

                            // balance start value
                            count += Packet.DecodeFloat(out tempFloat, dewrappedPacket, count);
                            m_balanceStartAlg[USRINDEX][platformNumber] = tempFloat;

                            MarkAsDirty();
                        }
                        catch
                        {
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteBalanceToleranceConfig(byte platformNumber)
        {
            // Sends the encoded platform, the encoded tolerance byte, then the millivolt value and
            // the start value as floats, matching the order ParseReadBalanceToleranceConfig reads.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(WRITE_BALANCE_TOL);

            byte tempByte;
            byte[] returnData;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            Packet.EncodeByte(out tempByte, m_balanceTolerance[USRINDEX][platformNumber]);
            list.Add(tempByte);

            Packet.EncodeFloat(out returnData, getPlatformBalanceVoltValue(platformNumber));
            Packet.CopyPacketData(list, returnData);

            Packet.EncodeFloat(out returnData, getPlatformBalanceStartAlgValue(platformNumber));
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadLongTermCellDriftConfig(byte platformNumber)
        {
            // Same request layout, with READ_LONG_TERM_DRIFT.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(READ_LONG_TERM_DRIFT);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a long-term drift reply: the encoded platform, then two floats, the allowed drift
        /// followed by the start value.
        /// </summary>
        public PacketError ParseReadLongTermCellDriftConfig(byte[] incomingPacket)
        {
            byte platformNumber = 0;
            byte[] dewrappedPacket = null;
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == ALG_COMMAND && dewrappedPacket[1] == READ_LONG_TERM_DRIFT)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            byte tempByte;

                            // platform number
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            platformNumber = tempByte;

                            // allowed machine drift
                            float tempFloat;
                            count += Packet.DecodeFloat(out tempFloat, dewrappedPacket, count);
                            m_longTermDriftAllowed[USRINDEX][platformNumber] = tempFloat;

                            // The second float is the start value; this field order must match
                            // BuildWriteLongTermCellDriftConfig.
                            count += Packet.DecodeFloat(out tempFloat, dewrappedPacket, count);
                            m_longTermStartAlg[USRINDEX][platformNumber] = tempFloat;

                            MarkAsDirty();
                        }
                        catch
                        {
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteLongTermCellDriftConfig(byte platformNumber)
        {
            // Writes the two long-term floats in the order the parser reads them.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(WRITE_LONG_TERM_DRIFT);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            byte[] returnData;

            Packet.EncodeFloat(out returnData, getLongTermCellDriftAllowed(platformNumber));
            Packet.CopyPacketData(list, returnData);

            Packet.EncodeFloat(out returnData, getLongTermCellDriftStartAlg(platformNumber));
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadCellDriftConfig(byte platformNumber)
        {
            // Same request layout, with READ_CELL_DRIFT.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(READ_CELL_DRIFT);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a drift reply: the encoded platform, a float allowed drift, an encoded byte
        /// percent of cells, a 16-bit drift time and a float start value. Values are stored
        /// directly, so values the setters would reject, such as a percent over 100 or a negative
        /// time, are kept.
        /// </summary>
        public PacketError ParseReadCellDriftConfig(byte[] incomingPacket)
        {
            byte platformNumber = 0;
            byte[] dewrappedPacket = null;
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == ALG_COMMAND && dewrappedPacket[1] == READ_CELL_DRIFT)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            byte tempByte;

                            // platform number
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            platformNumber = tempByte;

                            // drift allowed
                            float tempFloat;
                            count += Packet.DecodeFloat(out tempFloat, dewrappedPacket, count);
                            m_driftAllowed[USRINDEX][platformNumber] = tempFloat;

                            // percentage of cells in drift
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            m_driftPercentCells[USRINDEX][platformNumber] = tempByte;

                            Int16 tempInt16;

                            // drift time
                            count += Packet.Decode16Bits(out tempInt16, dewrappedPacket, count);
                            m_driftTime[USRINDEX][platformNumber] = tempInt16;

                            // drift start value
                            count += Packet.DecodeFloat(out tempFloat, dewrappedPacket, count);
                            m_driftStartAlg[USRINDEX][platformNumber] = tempFloat;

                            MarkAsDirty();
                        }
                        catch
                        {
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteCellDriftConfig(byte platformNumber)
        {
            // Writes the drift fields in the parser's order: float, encoded byte, 16-bit value,
            // float.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(WRITE_CELL_DRIFT);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            byte[] returnData;

            Packet.EncodeFloat(out returnData, getCellDriftAllowed(platformNumber));
            Packet.CopyPacketData(list, returnData);

            Packet.EncodeByte(out tempByte, getPercentOfCellsInDrift(platformNumber));
            list.Add(tempByte);

            Packet.Encode16Bits(out returnData, getDriftTime(platformNumber));
            Packet.CopyPacketData(list, returnData);

            Packet.EncodeFloat(out returnData, getCellDriftStartAlg(platformNumber));
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadCellNoiseConfig(byte platformNumber)
        {
            // Same request layout, with READ_CELL_NOISE.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(READ_CELL_NOISE);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a noise reply that holds the encoded platform and one float, the peak-to-peak
        /// noise allowed.
        /// </summary>
        public PacketError ParseReadCellNoiseConfig(byte[] incomingPacket)
        {
            byte platformNumber = 0;
            byte[] dewrappedPacket = null;
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == ALG_COMMAND && dewrappedPacket[1] == READ_CELL_NOISE)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            byte tempByte;

                            // platform number
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            platformNumber = tempByte;

                            // noise allowed
                            float temp;
                            count += Packet.DecodeFloat(out temp, dewrappedPacket, count);
                            m_noiseAllowed[USRINDEX][platformNumber] = temp;

                            MarkAsDirty();
                        }
                        catch
                        {
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteCellNoiseConfig(byte platformNumber)
        {
            // A single float payload follows the platform number.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(WRITE_CELL_NOISE);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            byte[] returnData;

            Packet.EncodeFloat(out returnData, getCellNoiseAllowed(platformNumber));
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadFakePlatformZeroValue(byte platformNumber)
        {
            // Same request layout, with READ_CELL_FAKE_ZERO.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(READ_CELL_FAKE_ZERO);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses a platform zero reply: the encoded platform and one float, stored without value
        /// checks, as the setter has none either.
        /// </summary>
        public PacketError ParseReadFakePlatformZeroValue(byte[] incomingPacket)
        {
            byte platformNumber = 0;
            byte[] dewrappedPacket = null;
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == ALG_COMMAND && dewrappedPacket[1] == READ_CELL_FAKE_ZERO)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            byte tempByte;

                            // platform number
                            count += Packet.DecodeByte(out tempByte, dewrappedPacket[count]);
                            platformNumber = tempByte;

                            float temp;

                            // platform zero value
                            count += Packet.DecodeFloat(out temp, dewrappedPacket, count);
                            m_platformZeroValue[USRINDEX][platformNumber] = temp;

                            MarkAsDirty();
                        }
                        catch
                        {
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteFakePlatformZeroValue(byte platformNumber)
        {
            // A single float payload, the working platform zero value.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(WRITE_CELL_FAKE_ZERO);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            byte[] returnData;

            Packet.EncodeFloat(out returnData, getFakePlatformZeroValue(platformNumber));
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public byte[] BuildWriteEnableAlgorithmsPacket()
        {
            // Factory packet with no platform number: FACTORY_ACCESS_TOKEN,
            // FACTORY_WRITE_ENABLE_ALGORITHMS, then the mask encoded in 14 bits.
            ArrayList list = new ArrayList();

            list.Add(FACTORY_ACCESS_TOKEN);

            list.Add(FACTORY_WRITE_ENABLE_ALGORITHMS);

            byte[] returnData;

            // Bit layout shared with ParseReadEnableAlgorithmsPacket: 0x1 dead load cell, 0x4
            // analog output echo, 0x8 zero reference, 0x10 loaded drift, 0x20 balance, 0x40 noise,
            // 0x80 long-term drift. 0x2 is never set here. Example: dead load cell and noise on
            // gives 0x41, which is 65.
            int enableFlags = 0;

            if (m_enableDLCAlg[USRINDEX] == true)
            {
                enableFlags |= 0x1;
            }

            // Uses the AnalogOutEcho property, which reads the same working slot as the fields
            // used for the other bits.
            if (AnalogOutEcho == true)
            {
                enableFlags |= 0x4;
            }

            if (m_cellZeroRefAlg[USRINDEX] == true)
            {
                enableFlags |= 0x8;
            }

            if (m_cellLoadDrift[USRINDEX] == true)
            {
                enableFlags |= 0x10;
            }

            if (m_cellBalanceAlg[USRINDEX] == true)
            {
                enableFlags |= 0x20;
            }

            if (m_cellNoiseAlg[USRINDEX] == true)
            {
                enableFlags |= 0x40;
            }

            if (m_cellLongTermDriftAlg[USRINDEX] == true)
            {
                enableFlags |= 0x80;
            }

            // The largest mask this code can build is 0xFD (253), well inside 14 bits, so the cast
            // to Int16 keeps the value.
            Packet.Encode14Bits(out returnData, (Int16)enableFlags);
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>

        public static byte[] BuildReadEnableAlgorithmsPacket()
        {
            // Read request for the global mask; like the write, it carries no platform number.
            ArrayList list = new ArrayList();

            list.Add(FACTORY_ACCESS_TOKEN);

            list.Add(FACTORY_READ_ENABLE_ALGORITHMS);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        /// <summary>
        /// Parses the enable-mask reply after FACTORY_ACCESS_TOKEN and
        /// FACTORY_READ_ENABLE_ALGORITHMS, decoding 14 bits and setting each switch from its bit.
        /// Example: a mask of 0x24 turns on analog output echo and balance and turns every other
        /// switch off.
        /// </summary>
        public PacketError ParseReadEnableAlgorithmsPacket(byte[] incomingPacket)
        {
            byte[] dewrappedPacket = null;
            PacketError error = Packet.DewrapPacket(out dewrappedPacket, incomingPacket);

            if (error == PacketError.Success)
            {
                try
                {
                    // first two bytes should be command byte codes
                    if (dewrappedPacket[0] == FACTORY_ACCESS_TOKEN && dewrappedPacket[1] == FACTORY_READ_ENABLE_ALGORITHMS)
                    {
                        // move to third byte and start reading real response
                        // using the count variable to keep track of index in the
                        // array.
                        int count = 2;

                        try
                        {
                            Int16 tempInt16;

                            count += Packet.Decode14Bits(out tempInt16, dewrappedPacket, count);

                            // Every switch is overwritten, so a bit that is clear in the reply
                            // turns its switch off; bit 0x2 is ignored.
                            m_enableDLCAlg[USRINDEX] = ((tempInt16 & 0x01) == 0x01);
                            m_enableAnalogOutEcho[USRINDEX] = ((tempInt16 & 0x04) == 0x04);
                            m_cellZeroRefAlg[USRINDEX] = ((tempInt16 & 0x08) == 0x08);
                            m_cellLoadDrift[USRINDEX] = ((tempInt16 & 0x10) == 0x10);
                            m_cellBalanceAlg[USRINDEX] = ((tempInt16 & 0x20) == 0x20);
                            m_cellNoiseAlg[USRINDEX] = ((tempInt16 & 0x40) == 0x40);
                            m_cellLongTermDriftAlg[USRINDEX] = ((tempInt16 & 0x80) == 0x80);

                            MarkAsDirty();
                        }
                        catch
                        {
                            error = PacketError.ParameterOutOfRange;
                        }
                    }
                    else
                    {
                        error = PacketError.BadCommand;
                    }
                }
                catch
                {
                    error = PacketError.MalformedPacket;
                }

            }

            return error;
        }

        /// <summary>
        /// Factory packet: FACTORY_ACCESS_TOKEN, FACTORY_ACTIVATE_MODE, then a float derived from
        /// the revision number.
        /// </summary>
        public static byte[] BuildActivateFactoryMode(int cyleDexModuleRevision)
        {
            ArrayList list = new ArrayList();

            list.Add(FACTORY_ACCESS_TOKEN);

            list.Add(FACTORY_ACTIVATE_MODE);


            byte[] returnData;

            // The product is truncated toward zero before being widened to float. Example:
            // revision 7 gives 3.14 * 7 = 21.98, which truncates to 21 and is sent as 21.0;
            // revision 0 sends 0.0.
            float value = (int)(3.14 * cyleDexModuleRevision);

            Packet.EncodeFloat(out returnData, value);
            Packet.CopyPacketData(list, returnData);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }
        #endregion RevSpecific

        /// <summary>
        /// Build the commandito send to indicator.
        /// </summary>
        /// <returns></returns>
        public static byte[] BuildForceHopperDLCRead(byte platformNumber)
        {
            // Same request layout as the per-platform read builders, with FORCE_HOPPER_DLC_READ
            // and a platform number.
            ArrayList list = new ArrayList();

            list.Add(ALG_COMMAND);
            list.Add(FORCE_HOPPER_DLC_READ);

            byte tempByte;

            Packet.EncodeByte(out tempByte, platformNumber);
            list.Add(tempByte);

            return Packet.WrapPacket((byte[])list.ToArray(typeof(byte)));
        }

        #region Accessors/Modifiers

        #region RevSpecific

        /// <summary>
        /// Property wrapper for cyleDex Module Revision.
        /// </summary>
        public int cyleDexModuleRevision
        {
            get
            {
                return m_cyleDexModuleRevision;
            }

            // Setting this accepts any int and does not mark the dataset dirty, unlike the other
            // setters.
            set
            {
                m_cyleDexModuleRevision = value;
            }
        }

        /// <summary>
        /// Every per-platform getter and setter below shares this guard: an index at or above
        /// Indicator.MaxPlatforms throws IndexOutOfRangeException. Setters then store into the
        /// USRINDEX slot and call MarkAsDirty with their own name.
        /// </summary>
        public Cell getDeadLoadCell(byte platformNumber)
        {
            // platformNumber is a byte, so only the upper bound can trigger.
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_deadCells[USRINDEX][platformNumber];
        }

        public void setDeadLoadCell(byte platformNumber, Cell deadCell)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Null clears the selection, which the write packet then sends as
            // PacketClearParameterToken.
            m_deadCells[USRINDEX][platformNumber] = deadCell;

            MarkAsDirty("setDeadLoadCell");
        }

        public DeadLoadCellPerformOn getDeadLoadCellPerformOn(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_deadCellPerformOnFlags[USRINDEX][platformNumber];
        }

        public void setDeadLoadCellPerformOn(byte platformNumber, DeadLoadCellPerformOn performOnValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Any DeadLoadCellPerformOn value is accepted; it goes into the packet as one encoded
            // byte.
            m_deadCellPerformOnFlags[USRINDEX][platformNumber] = performOnValue;

            MarkAsDirty("setDeadLoadCellPerformOn");
        }

        public float getHopperSnapshotWeight(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_hopperSnapShotWeight[USRINDEX][platformNumber];
        }

        public void setHopperSnapshotWeight(byte platformNumber, float newValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Sent only for the hopper modes when the dead-cell packet is built; the other modes
            // send percent of full scale instead.
            m_hopperSnapShotWeight[USRINDEX][platformNumber] = newValue;

            MarkAsDirty("setHopperSnapshotWeight");
        }

        public float getPercentFullScale(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_percentFullScale[USRINDEX][platformNumber];
        }

        public void setPercentFullScale(byte platformNumber, float newValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Counterpart of the snapshot weight, sent only for Automatic and Manual modes.
            m_percentFullScale[USRINDEX][platformNumber] = newValue;

            MarkAsDirty("setPercentFullScale");
        }

        public float getZeroRefZeroMilliVoltLimit(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_zeroVoltLimit[USRINDEX][platformNumber];
        }

        public void setZeroRefZeroMilliVoltLimit(byte platformNumber, float limit)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // No value check beyond the platform index; any float is stored.
            m_zeroVoltLimit[USRINDEX][platformNumber] = limit;

            MarkAsDirty("setZeroRefZeroMilliVoltLimit");
        }

        public byte getZeroRefZeroMilliVoltPercent(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_zeroVoltPercent[USRINDEX][platformNumber];
        }

        public void setZeroRefZeroMilliVoltPercent(byte platformNumber, byte percent)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            m_zeroVoltPercent[USRINDEX][platformNumber] = percent;

            MarkAsDirty("setZeroRefZeroMilliVoltPercent");
        }

        public Int16 getZeroRefDelayTime(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_zeroDelayTime[USRINDEX][platformNumber];
        }

        public void setZeroRefDelayTime(byte platformNumber, Int16 delayTime)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Negative delays are refused with PropertyException; zero is accepted.
            if (delayTime < 0)
            {
                throw new PropertyException("Delay Time is out of range.");
            }

            m_zeroDelayTime[USRINDEX][platformNumber] = delayTime;

            MarkAsDirty("setZeroRefDelayTime");
        }

        public byte getPlatformBalanceTolerance(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_balanceTolerance[USRINDEX][platformNumber];
        }

        public void setPlatformBalanceTolerance(byte platformNumber, byte tolerance)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // tolerance is a byte, so only the upper limit can trigger: 100 is accepted, and 101
            // throws PropertyException.
            if (tolerance < 0 || tolerance > 100)
            {
                throw new PropertyException("Balance Tolerance is out of range.");
            }

            m_balanceTolerance[USRINDEX][platformNumber] = tolerance;

            MarkAsDirty("setPlatformBalanceTolerance");
        }

        public float getPlatformBalanceVoltValue(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_balanceVoltValue[USRINDEX][platformNumber];
        }

        public void setPlatformBalanceVoltValue(byte platformNumber, float voltValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            m_balanceVoltValue[USRINDEX][platformNumber] = voltValue;

            MarkAsDirty("setPlatformBalanceVoltValue");
        }

        public float getPlatformBalanceStartAlgValue(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_balanceStartAlg[USRINDEX][platformNumber];
        }

        public void setPlatformBalanceStartAlgValue(byte platformNumber, float newValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            m_balanceStartAlg[USRINDEX][platformNumber] = newValue;

            MarkAsDirty("setPlatformBalanceStartAlgValue");
        }

        public float getCellDriftAllowed(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_driftAllowed[USRINDEX][platformNumber];
        }

        public void setCellDriftAllowed(byte platformNumber, float driftAllowed)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Negative drift is refused with PropertyException; zero is accepted.
            if (driftAllowed < 0)
            {
                throw new PropertyException("Drift Allowed is out of range.");
            }

            m_driftAllowed[USRINDEX][platformNumber] = driftAllowed;

            MarkAsDirty("setCellDriftAllowed");
        }

        public byte getPercentOfCellsInDrift(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_driftPercentCells[USRINDEX][platformNumber];
        }

        public void setPercentOfCellsInDrift(byte platformNumber, byte percentDrifting)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Same 0 to 100 rule as the balance tolerance; again, only the upper limit can
            // trigger.
            if (percentDrifting < 0 || percentDrifting > 100)
            {
                throw new PropertyException("Percent in Drift is out of range.");
            }

            m_driftPercentCells[USRINDEX][platformNumber] = percentDrifting;

            MarkAsDirty("setPercentOfCellsInDrift");
        }

        public Int16 getDriftTime(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_driftTime[USRINDEX][platformNumber];
        }

        public void setDriftTime(byte platformNumber, Int16 driftTime)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Negative drift time is refused; zero is accepted.
            if (driftTime < 0)
            {
                throw new PropertyException("Drift Time is out of range.");
            }

            m_driftTime[USRINDEX][platformNumber] = driftTime;

            MarkAsDirty("setDriftTime");
        }

        public float getCellDriftStartAlg(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_driftStartAlg[USRINDEX][platformNumber];
        }

        public void setCellDriftStartAlg(byte platformNumber, float newValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            m_driftStartAlg[USRINDEX][platformNumber] = newValue;

            MarkAsDirty("setCellDriftStartAlg");
        }

        public float getCellNoiseAllowed(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_noiseAllowed[USRINDEX][platformNumber];
        }

        public void setCellNoiseAllowed(byte platformNumber, float noiseAllowed)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Negative noise is refused; zero is accepted.
            if (noiseAllowed < 0)
            {
                throw new PropertyException("Noise Allowed is out of range.");
            }

            m_noiseAllowed[USRINDEX][platformNumber] = noiseAllowed;

            MarkAsDirty("setCellNoiseAllowed");
        }

        public float getFakePlatformZeroValue(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_platformZeroValue[USRINDEX][platformNumber];
        }

        public void setFakePlatformZeroValue(byte platformNumber, float zeroValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }


            m_platformZeroValue[USRINDEX][platformNumber] = zeroValue;

            MarkAsDirty("setFakePlatformZeroValue");
        }

        public float getLongTermCellDriftAllowed(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_longTermDriftAllowed[USRINDEX][platformNumber];
        }

        public void setLongTermCellDriftAllowed(byte platformNumber, float newValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // The long-term pair has no value checks beyond the platform index.
            m_longTermDriftAllowed[USRINDEX][platformNumber] = newValue;

            MarkAsDirty("setLongTermCellDriftAllowed");
        }

        public float getLongTermCellDriftStartAlg(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_longTermStartAlg[USRINDEX][platformNumber];
        }

        public void setLongTermCellDriftStartAlg(byte platformNumber, float newValue)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            m_longTermStartAlg[USRINDEX][platformNumber] = newValue;

            MarkAsDirty("setLongTermCellDriftStartAlg");
        }

        public DeadLoadCellAlgorithmMode getDeadLoadCellMode(byte platformNumber)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            return m_deadCellMode[USRINDEX][platformNumber];
        }

        public void setDeadLoadCellMode(byte platformNumber, DeadLoadCellAlgorithmMode newMode)
        {
            if (platformNumber < 0 || platformNumber >= Indicator.MaxPlatforms)
            {
                throw new IndexOutOfRangeException("Platform Number is out of range.");
            }

            // Changing the mode also changes which stored float BuildWriteDeadCellConfig sends;
            // the other float keeps its value.
            m_deadCellMode[USRINDEX][platformNumber] = newMode;

            MarkAsDirty("setDeadLoadCellMode");
        }

        /// <summary>
        /// Bit 0x1 of the enable mask; the same working switch that the print methods read directly
        /// from m_enableDLCAlg.
        /// </summary>
        public bool DeadLoadCellAlgorithm
        {
            get
            {
                return m_enableDLCAlg[USRINDEX];
            }

            set
            {
                m_enableDLCAlg[USRINDEX] = value;

                MarkAsDirty("DeadLoadCellAlgorithm");
            }
        }

        /// <summary>
        /// Bit 0x4 of the enable mask. The global switches take no platform number and no range
        /// check; each setter marks the dataset dirty under the property's own name.
        /// </summary>
        public bool AnalogOutEcho
        {
            get
            {
                return m_enableAnalogOutEcho[USRINDEX];
            }

            set
            {
                m_enableAnalogOutEcho[USRINDEX] = value;

                MarkAsDirty("AnalogOutEcho");
            }
        }

        /// <summary>
        /// Bit 0x40 of the enable mask.
        /// </summary>
        public bool CellNoiseAlgorithm
        {
            get
            {
                return m_cellNoiseAlg[USRINDEX];
            }

            set
            {
                m_cellNoiseAlg[USRINDEX] = value;

                MarkAsDirty("CellNoiseAlgorithm");
            }
        }

        /// <summary>
        /// Bit 0x20 of the enable mask.
        /// </summary>
        public bool CellBalancedAlgorithm
        {
            get
            {
                return m_cellBalanceAlg[USRINDEX];
            }

            set
            {
                m_cellBalanceAlg[USRINDEX] = value;

                MarkAsDirty("CellBalancedAlgorithm");
            }
        }

        /// <summary>
        /// Bit 0x10 of the enable mask.
        /// </summary>
        public bool CellLoadDriftAlgorithm
        {
            get
            {
                return m_cellLoadDrift[USRINDEX];
            }

            set
            {
                m_cellLoadDrift[USRINDEX] = value;

                MarkAsDirty("CellLoadDriftAlgorithm");
            }
        }

        /// <summary>
        /// Bit 0x8 of the enable mask.
        /// </summary>
        public bool CellZeroReferenceAlgorithm
        {
            get
            {
                return m_cellZeroRefAlg[USRINDEX];
            }

            set
            {
                m_cellZeroRefAlg[USRINDEX] = value;

                MarkAsDirty("CellZeroReferenceAlgorithm");
            }
        }

        /// <summary>
        /// Bit 0x80 of the enable mask, the highest bit this class uses.
        /// </summary>
        public bool CellLongTermDriftAlgorithm
        {
            get
            {
                return m_cellLongTermDriftAlg[USRINDEX];
            }

            set
            {
                m_cellLongTermDriftAlg[USRINDEX] = value;

                MarkAsDirty("CellLongTermDriftAlgorithm");
            }
        }

        #endregion RevSpecific

        #endregion Accessors/Modifiers
    }
}
