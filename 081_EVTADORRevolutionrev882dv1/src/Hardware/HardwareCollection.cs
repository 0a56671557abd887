/*
 * Keeps the option card installed in each of the two hardware slots, keyed "#0" and "#1", and
 * converts these cards to and from the indicator's "HARDWARE" configuration line and a printable
 * page. LoadImpl removes the line's leading field and passes the rest to LoadCards, which accepts
 * each slot's token either as a two-character hex code or as a decimal number and maps it to an
 * OptionCard. GetConfigData writes the cards back as three-digit decimal codes. Create hands out
 * one shared static instance until Dispose clears it, and every slot starts as NotInstalled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.ComponentModel;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Properties;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Hardware
{
    public sealed class HardwareCollection : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// Each enum value is a card identifier: GetHardwareHex writes it as two hex digits and
        /// GetHardwareNumber as three decimal digits, so DigitalIo 0x020 becomes "20" and "032".
        /// </summary>
        public enum OptionCard
        {
            [Description("Not Installed")]
            NotInstalled = 0x000,
            [Description("24 Channel Digital I/O Board")]
            DigitalIo = 0x020,
            [Description("Single Analog Out Board")]
            SingleAnalogOut = 0x99,
            [Description("Fieldbus")]
            Fieldbus = 0xAA,
            [Description("4-Channel Relay Board")]
            RelayCard = 0x55,
            [Description("24V 8-Channel Digital I/O Board")]
            Digital24VIo = 0x21,
        }

        /// <summary>
        /// Holds one entry per slot, keyed "#0" to "#1". CreateChildren fills it in the
        /// constructor, so both keys exist before any load or print looks them up.
        /// </summary>
        public Dictionary<string, OptionCard> OptionCards { get; private set; }


        public const int MAX_HARDWARE_SLOTS = 2;
        public const int MAX_COMM_PORTS = 8;
        public const int MAX_DIGITAL_IO = 3;

        /// <summary>
        /// Only Create and Dispose use this field; calling the public constructor directly does not
        /// set it.
        /// </summary>
        private static HardwareCollection m_singletonInstance;

        public HardwareCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 1)
        {

            CreateChildren();
        }

        public string GetPrintData(IPrintController pc)
        {
            var hardwarePageBuilder = new StringBuilder(MaxDataLength);

            hardwarePageBuilder.AppendFormat(Resources.HardwareCollection_GetPrintData_Hardware, pc.SectionToken, Environment.NewLine); 
            
            for (var i = 0; i < MAX_HARDWARE_SLOTS; i++)
            {
                // Keys are zero-based but slots are printed one-based, so key "#0" prints as "Slot
                // #1".
                var curKey = string.Format("#{0}", i);
                var curSlot = string.Format("#{0}", i+1);
                // The card is formatted with its enum member name, e.g. "Slot #2: RelayCard", not
                // with its Description text.
                hardwarePageBuilder.Append(string.Format("Slot {0}{1}{2}{3}", curSlot, ": ", OptionCards[curKey], Environment.NewLine));
            }

            return hardwarePageBuilder.ToString();
        }

        public static HardwareCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls return the existing instance and ignore their arguments until Dispose
            // sets the field back to null.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new HardwareCollection(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }


        public void Dispose()
        {
            // This only clears the shared reference so that the next Create builds a fresh
            // instance.
            m_singletonInstance = null;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null) return;

            if (dicConfig.ContainsKey("HARDWARE"))
            {

                var str = dicConfig["HARDWARE"];

                // Drops the first four characters, the leading "000," field that GetConfigData
                // writes, so "000,032,085" passes "032,085" to LoadCards. A value shorter than
                // four characters throws.
                LoadCards(str.Substring(4));
            }

            // Also reached when the key is absent, so a configuration without HARDWARE keeps the
            // current cards and still marks the object clean.
            MarkAsNotDirty();
        }

        protected internal override string GetConfigData()
        {
            const int LAST_SLOT = 1;

            var sb = new StringBuilder(MaxDataLength);
            const string KEYWORD = "HARDWARE=000,";
            sb.Append(KEYWORD);


            // With DigitalIo and RelayCard in the two slots this builds
            // "HARDWARE=000,032,085\r\n". A comma follows every entry except the one keyed "#1".
            foreach (var hardware in OptionCards)
            {
                sb.Append(GetHardwareNumber(hardware.Value));
                if (hardware.Key != "#" + LAST_SLOT)
                {
                    sb.Append(",");
                }
            }

            sb.Append("\r\n");

            return sb.ToString();
        }

        private static string GetHardwareNumber(OptionCard card)
        {
            string c1;
            // Each string is the card's enum value written as three decimal digits (0x99 gives
            // "153"); an unlisted value gives "000".
            switch (card)
            {
                case OptionCard.NotInstalled:
                    c1 = "000";
                    break;
                case OptionCard.SingleAnalogOut:
                    c1 = "153";
                    break;
                case OptionCard.DigitalIo:
                    c1 = "032";
                    break;
                case OptionCard.Fieldbus:
                    c1 = "170";
                    break;
                case OptionCard.RelayCard:
                    c1 = "085";
                    break;
                case OptionCard.Digital24VIo:
                    c1 = "033";
                    break;
                default:
                    c1 = "000";
                    break;
            }
            return c1;
        }

        private static string GetHardwareHex(OptionCard card)
        {
            string c1;
            // Each string matches the enum value in hex except NotInstalled, whose token is "FF"
            // rather than "00". LoadCards compares tokens against these strings to spot hex input.
            switch (card)
            {
                case OptionCard.NotInstalled:
                    c1 = "FF";
                    break;
                case OptionCard.SingleAnalogOut:
                    c1 = "99";
                    break;
                case OptionCard.DigitalIo:
                    c1 = "20";
                    break;
                case OptionCard.Fieldbus:
                    c1 = "AA";
                    break;
                case OptionCard.RelayCard:
                    c1 = "55";
                    break;
                case OptionCard.Digital24VIo:
                    c1 = "21";
                    break;
                default:
                    c1 = "FF";
                    break;
            }
            return c1;
        }

        private static OptionCard GetHardwareByNumber(int optionCard)
        {
            OptionCard c1;
            switch (optionCard)
            {
                case 0:
                    c1 = OptionCard.NotInstalled;
                    break;
                case 153:
                    c1 = OptionCard.SingleAnalogOut;
                    break;
                case 32:
                    c1 = OptionCard.DigitalIo;
                    break;
                case 170:
                // Besides 170, the numbers 8 to 12 and 16 also load as Fieldbus, and saving such a
                // slot writes "170".
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 16:
                    c1 = OptionCard.Fieldbus;
                    break;
                case 85:
                    c1 = OptionCard.RelayCard;
                    break;
                case 33:
                    c1 = OptionCard.Digital24VIo;
                    break;
                // Any other number loads as NotInstalled.
                default:
                    c1 = OptionCard.NotInstalled;
                    break;
            }
            return c1;
        }

        private void CreateChildren()
        {
            //initialize the dictionary of option cards
            OptionCards = new Dictionary<string, OptionCard>();

            //loop and create the children
            for (var i = 0; i < MAX_HARDWARE_SLOTS; ++i)
            {
                OptionCards.Add(string.Format("#{0}", i), OptionCard.NotInstalled);
            }
        }

        public void LoadCards(string hardwareConfiguration)
        {
            // The string must hold at least MAX_HARDWARE_SLOTS comma-separated tokens, or the
            // indexing below throws.
            var cards = hardwareConfiguration.Split(',');
            for (var i = 0; i < MAX_HARDWARE_SLOTS; i++)
            {
                var key = string.Format("#{0}", i);
                var counter = i;
                // If the trimmed token equals a card's hex code, it is replaced by that card's
                // decimal code, so "AA" becomes "170". No decimal code equals a hex code, so at
                // most one card matches, and a token such as "55" is always read as hex. counter
                // copies i for the lambda.
                foreach (var card in Enum.GetValues(typeof(OptionCard)).Cast<OptionCard>().Where(card =>

             cards[counter].Trim() == GetHardwareHex(card)))
                {
                    cards[i] = GetHardwareNumber(card);
                }
                // Tokens that matched no hex code are parsed as decimal, so "85" gives RelayCard
                // and "FF", already turned into "000", gives NotInstalled. A token that is neither
                // a hex code nor an integer makes int.Parse throw.
                OptionCards[key] = GetHardwareByNumber(int.Parse(cards[i]));
            }
        }
    }
}
