/*
 * Holds the settings of one digital I/O slot (onboard, 24-channel, 24-volt or relay card), one
 * SerialCommandList parameter per bit, keyed "DIO.<bit><suffix>". DIOType, fixed at construction,
 * sets both the bit count (GetDIOBits) and which option list each bit uses. The constructor
 * rebuilds the per-bit parameters for the three card types with their default values. Print text,
 * import declarations, configuration data and sending to the indicator all loop over the same bit
 * keys, 1 to GetDIOBits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.DigitalIO
{
    public sealed class DigitalIo : IndicatorChildBase, IChildPrint, IIRiteImport
    {
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

        #region Enums

        public enum DIOTypes
        {
            DIO_ONBOARD,
            DIO_24CHAN_CARD,
            DIO_24VOLT_CARD,
            DIO_RELAY_CARD
        }

        #endregion

        #region Constants

        /// <summary>
        /// Bits per card type, as returned by GetDIOBits; a relay card has 4 bits.
        /// </summary>
        public const int MAX_RELAY_IO = 4;
        public const int MAX_ONBOARD_IO = 4;
        public const int MAX_24CHAN_IO = 24;
        public const int MAX_24VOLT_IO = 8;
        public const string DIO_BASE_COMMAND = "DIO";
        public const string DIO_BASE_ALIAS_COMMAND = "DIO.ALIAS";
        /// <summary>
        /// Parameter key pattern: bit number, then CommandSuffix; bit 3 on "#2" is "DIO.3#2".
        /// </summary>
        public const string DIGIO_COMMAND = "DIO.{0}{1}";
        /// <summary>
        /// Import alias pattern: suffix without '#', then bit number, for example "DIO2_3".
        /// </summary>
        public const string DIGIO_ALIAS = "DIO{0}_{1}";
        public const string DIODEFAULT = "OFF";
        public const string DIORELAYDEFAULT = "OUTPUT";
        /// <summary>
        /// Display texts and stored codes, position for position, 19 entries each; DIODEFAULT is
        /// one of the codes. Instance field initializers run before the constructor body, so both
        /// lists are ready when AssignParameters uses them.
        /// </summary>
        public TextList parmListDIOCard =
            new TextList(
                "Off,Batch Run,Batch Start,Batch Pause,Batch Restart,Batch Stop,Clear,Clear Consecutive Number,Clear Totalizer 1,Clear Totalizer 2,Belt Running,Input,Keyboard Lock,Mode,Output,Print,Programmability,Totalizer Pulse,Zero",
                "OFF,BATRUN,BATSTR,BATPAS,BATRST,BATSTP,CLEAR,CLRCN,CLRTOT1,CLRTOT2,BELTRUNNING,INPUT,KBDLOC,MODE,OUTPUT,PRINT,PROGIN,TOTALIZERPULSE,ZERO");

        /// <summary>
        /// Smaller option set for relay bits; DIORELAYDEFAULT is among its codes.
        /// </summary>
        public TextList parmListRelayCard =
            new TextList(
                "Off,Output,Totalizer Pulse",
                "OFF,OUTPUT,TOTALIZERPULSE");

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="indicator">The indicator.</param>
        /// <param name="commandSuffix">The command suffix.</param>
        /// <param name="DIOTypes">The DIO types.</param>
        public DigitalIo(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, DIOTypes DIOTypes)
            : base(xmlDoc, XPATH, indicator, 32, commandSuffix)
        {
            // Onboard slots match no case, so their parameters stay as LoadXmlParameters built
            // them.
            DIOType = DIOTypes;
            switch (DIOType)
            {
                case DIOTypes.DIO_24CHAN_CARD:
                case DIOTypes.DIO_24VOLT_CARD:
                    {
                        AssignParameters(GetDIOBits(DIOType), parmListDIOCard, DIODEFAULT);
                        break;
                    }
                case DIOTypes.DIO_RELAY_CARD:
                    {
                        AssignParameters(GetDIOBits(DIOType), parmListRelayCard, DIORELAYDEFAULT);
                        break;
                    }
            }
        }

        /// <summary>
        /// Assigns the parameters.
        /// </summary>
        /// <param name="bits">The bits.</param>
        /// <param name="parmList">The parm list.</param>
        /// <param name="defaultValue">The default value.</param>
        private void AssignParameters(int bits, TextList parmList, string defaultValue)
        {
            // Bits are numbered from 1; bits = 8 with suffix "#1" gives keys "DIO.1#1" through
            // "DIO.8#1".
            for (int ix = 0; ix < bits; ix++)
            {
                string bit = (ix + 1).ToString(CultureInfo.CurrentCulture);
                string key = string.Format(DIGIO_COMMAND, bit, CommandSuffix);
                // Removes any entry already under the key, so the Add below does not meet a
                // duplicate and the bit gets the new option list.
                if (Parameters.ContainsKey(key))
                {
                    Parameters.Remove(key);
                }

                var cmdBase = new SerialCommandList(key, string.Empty, parmList, ConfigDoc, XPATH, Indicator);
                Parameters.Add(key, cmdBase);
                // Starts each bit at the default code converted to its display text.
                Parameters[key].Value = ((SerialCommandList)Parameters[key]).ParameterList.GetHumanReadable(defaultValue);
            }
        }

        #region IChildPrint Members

        /// <summary>
        /// Gets the print data.
        /// </summary>
        /// <param name="pc">The pc.</param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var printData = new StringBuilder(MaxPrintLength);

            // A section header, then one line per bit such as "Relay Card Slot #2 #1: <value>",
            // then a blank line.
            printData.Append(pc.SectionToken + "Digital I/O\r\n");
            string strName;
            switch (DIOType)
            {
                case DIOTypes.DIO_24CHAN_CARD:
                    {
                        strName = "Digital I/O Slot " + CommandSuffix + " #";
                        break;
                    }
                case DIOTypes.DIO_24VOLT_CARD:
                    {
                        strName = "24V DIO Card Slot " + CommandSuffix + " #";
                        break;
                    }
                case DIOTypes.DIO_RELAY_CARD:
                    {
                        strName = "Relay Card Slot " + CommandSuffix + " #";
                        break;
                    }
                default:
                    {
                        strName = "Onboard Digital I/O #";
                        break;
                    }
            }

            for (int ix = 0; ix < GetDIOBits(DIOType); ix++)
            {
                string index = (ix + 1).ToString(CultureInfo.CurrentCulture);
                printData.Append(string.Format("{0}{1}: {2}\r\n", strName, index, Parameters[string.Format(DIGIO_COMMAND, index, CommandSuffix)]));
            }

            printData.Append("\r\n");
            return printData.ToString();
        }

        #endregion

        /// <summary>
        /// How many DIO bits are available.
        /// </summary>
        public int GetDIOBits(DIOTypes DType)
        {
            // Uses the type passed in rather than DIOType; any type not listed, onboard included,
            // gets 4.
            switch (DType)
            {
                case DIOTypes.DIO_24CHAN_CARD:
                    {
                        return MAX_24CHAN_IO;
                    }
                case DIOTypes.DIO_24VOLT_CARD:
                    {
                        return MAX_24VOLT_IO;
                    }
                case DIOTypes.DIO_RELAY_CARD:
                    {
                        return MAX_RELAY_IO;
                    }
                default:
                    {
                        return MAX_ONBOARD_IO;
                    }
            }
        }

        /// <summary>
        /// Gets the import configuration.
        /// </summary>
        /// <returns></returns>
        public string GetImportConfig()
        {
            // Writes one line per bit, with the alias left-aligned in 10 characters; suffix "#2",
            // bit 3 gives "DIO2_3    : constant integer := 3;". Trim removes '#' only at the ends
            // of the suffix.
            var transferConfigText = new StringBuilder(Base.IndicatorChildBase.MaxDataLength);
            for (int i = 0; i < GetDIOBits(DIOType); i++)
            {
                string nextNumber = (i + 1).ToString(CultureInfo.InvariantCulture);
                transferConfigText.Append(string.Format("{0,-10}",
                                                        string.Format(DIGIO_ALIAS, CommandSuffix.Trim(new[] {'#'}),
                                                                      nextNumber)));
                transferConfigText.Append(": constant integer := ");
                transferConfigText.Append(nextNumber + ";");
                transferConfigText.Append("\r\n");
            }

            transferConfigText.Append("\r\n");
            return transferConfigText.ToString();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected internal override string GetConfigData()
        {
            var config = new StringBuilder(INITIAL_CONFIG_DATA_LEN);
            // Joins each bit's configuration in bit order, then that of any children.
            for (int i = 0; i < GetDIOBits(DIOType); i++)
            {
                string nextNumber = (i + 1).ToString(CultureInfo.InvariantCulture);
                string key = string.Format(DIGIO_COMMAND, nextNumber, CommandSuffix);
                config.Append(Parameters[key].GetConfigData());
            }

            if (Children != null)
            {
                foreach (IndicatorChildBase childParameter in Children)
                {
                    config.Append(childParameter.GetConfigData());
                }
            }
            return (config.ToString());
        }
        protected override void LoadXmlParameters()
        {
            // The count depends on the suffix, not on DIOType: "#0" creates 4 entries and every
            // other suffix creates 24, the most any card type uses.
            int maxIO = CommandSuffix == "#0" ? MAX_ONBOARD_IO : MAX_24CHAN_IO;
            for (int x = 0; x < maxIO; x++)
            {
                var cmdBase = new SerialCommandList(DIO_BASE_COMMAND, string.Format(".{0}{1}", (x + 1), CommandSuffix), ConfigDoc, XPATH, Indicator);

                Parameters.Add(cmdBase.EdpCommand, cmdBase);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // Stops at the first bit that fails and returns false; bits after it are not sent.
            for (int x = 0; x < GetDIOBits(DIOType); x++)
            {
                string nextNumber = (x + 1).ToString(CultureInfo.InvariantCulture);
                string cmdBit = string.Format(DIGIO_COMMAND, nextNumber, CommandSuffix);
                if (!Parameters[cmdBit].SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Set only in the constructor; it decides the bit count and the labels everywhere in this
        /// class.
        /// </summary>
        public DIOTypes DIOType { get; }
    }
}
