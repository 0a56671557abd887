/*
 * Keeps the option-card type of each of six slots in a dictionary keyed "#0" to "#5", and converts
 * it to and from a "HARDWARE=" configuration line and a printable list. The constructor sets every
 * slot to NotInstalled. LoadImpl passes the HARDWARE entry to LoadCards, which accepts each slot
 * as either a two-character code or a decimal number, and GetConfigData writes decimal numbers
 * back. Create and Dispose share a static field, so Create keeps returning one instance until
 * Dispose clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.ComponentModel;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Hardware
{
    public sealed class HardwareCollection : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// Each value equals the decimal string that GetHardwareNumber writes and
        /// GetHardwareByNumber reads, which is why the values have gaps; GetPrintData prints the
        /// member name, not the Description text.
        /// </summary>
        public enum OptionCard
        {
            [Description("Not Installed")]
            NotInstalled = 0,
            [Description("Communications")]
            Communications = 1,
            [Description("Dual A/D")]
            DualAd = 2,
            [Description("Single A/D")]
            SingleAd = 3,
            [Description("Dual Analog Out")]
            DualAnalogOut = 17,
            [Description("24-Ch Digital I/O")]
            DigitalIo = 5,
            [Description("Single Analog Out")]
            SingleAnalogOut = 4,
            [Description("Fieldbus")]
            Fieldbus = 8,
            [Description("Dual Analog Input")]
            DualAnalogIn = 15,
            [Description("4-Ch Relay")]
            RelayCard = 555
        }

        public const int MAX_HARDWARE_SLOTS = 6;
        public const int MAX_COMM_PORTS = 16;
        public const int MAX_DIGITAL_IO = 7;

        /// <summary>
        /// CreateChildren fills this once, and LoadCards only replaces values, so the six keys stay
        /// fixed.
        /// </summary>
        public Dictionary<string, OptionCard> OptionCards { get; private set; }


        private static HardwareCollection m_singletonInstance;

        public HardwareCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 1)
        {
            CreateChildren();
        }

        #region IChildPrint Members
        public string GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxDataLength);

            sb.AppendFormat(Properties.Resources.HardwareCollection_GetPrintData_Hardware,
                            pc.SectionToken,
                            Environment.NewLine);


                // Keys are zero-based but printed labels are one-based, so key "#0" holding
                // Communications prints as "Slot #1: Communications".
                for (var i = 0; i < MAX_HARDWARE_SLOTS; i++)
                {
                    var i1 = String.Format("#{0}", i);
                    var keyCurrent = String.Format("#{0}", i + 1);
                    sb.Append(String.Format("Slot {0}{1}{2}{3}", keyCurrent, ": ", OptionCards[i1], Environment.NewLine));
                }
            return sb.ToString();
        }
        #endregion


 
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        /// <summary>
        /// If an instance exists it is returned and the given document and indicator are ignored; a
        /// new one is built only after Dispose sets the field to null.
        /// </summary>
        public static HardwareCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new HardwareCollection(xmlDoc, indicator));
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // A null dictionary changes nothing and leaves the dirty state as it was; a dictionary
            // without a HARDWARE entry still marks the current slots as not dirty.
            if (dicConfig != null)
            {
                if (dicConfig.ContainsKey("HARDWARE"))
                {
                    var cardStr = dicConfig["HARDWARE"];
                    LoadCards(cardStr);
                }

                MarkAsNotDirty();
            }
        }

        internal protected override string GetConfigData()
        {
            var dataSb = new StringBuilder(MaxDataLength);
            dataSb.Append("HARDWARE=");
            // Writes one decimal number per slot with commas between them; with only slot #0
            // holding Communications, and entries enumerated in key order, the result is
            // "HARDWARE=1,0,0,0,0,0\r\n".
            foreach (var kp in OptionCards)
            {
                dataSb.Append(GetHardwareNumber(kp.Value));
                // The separator is dropped by key rather than by position, so the entry keyed "#5"
                // closes the list.
                if (kp.Key != ("#" + (MAX_HARDWARE_SLOTS - 1)))
                    dataSb.Append(",");
            }
            dataSb.Append("\r\n");

            return dataSb.ToString();
        }

        private static string GetHardwareNumber(OptionCard card)
        {
            switch (card)
            {
                case OptionCard.NotInstalled:
                    return "0";
                case OptionCard.Communications:
                    return "1";
                case OptionCard.DualAd:
                    return "2";
                case OptionCard.SingleAd:
                    return "3";

                case OptionCard.DualAnalogOut:
                    return "17";
                case OptionCard.SingleAnalogOut:
                    return "4";

                case OptionCard.DigitalIo:
                    return "5";
                case OptionCard.Fieldbus:
                    return "8";
                case OptionCard.DualAnalogIn:
                    return "15";
                case OptionCard.RelayCard:
                    return "555";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Gives the two-character code that LoadCards accepts in place of a decimal number;
        /// NotInstalled and any unlisted value both give "FF".
        /// </summary>
        private static string GetHardwareHex(OptionCard card)
        {
            switch (card)
            {
                case OptionCard.NotInstalled:
                    return "FF";
                case OptionCard.Communications:
                    return "61";
                case OptionCard.DualAd:
                    return "11";
                case OptionCard.SingleAd:
                    return "10";
                case OptionCard.DualAnalogOut:
                    return "90";
                case OptionCard.SingleAnalogOut:
                    return "99";
                case OptionCard.DigitalIo:
                    return "20";
                case OptionCard.Fieldbus:
                    return "AA";
                case OptionCard.DualAnalogIn:
                    return "B1";
                case OptionCard.RelayCard:
                {
                    return "55";
                }
                default:
                    return "FF";
            }
        }

        /// <summary>
        /// Numbers 8 to 12, 16 and 18 all become Fieldbus, and any unlisted number becomes
        /// NotInstalled, so a later save writes such slots as "8" or "0".
        /// </summary>
        private static OptionCard GetHardwareByNumber(int optionCard)
        {
            switch (optionCard)
            {
                case 0:
                    return OptionCard.NotInstalled;

                case 1:
                    return OptionCard.Communications;

                case 2:
                    return OptionCard.DualAd;

                case 3:
                    return OptionCard.SingleAd;

                case 4:
                    return OptionCard.SingleAnalogOut;

                case 5:
                    return OptionCard.DigitalIo;

                case 8:
                    return OptionCard.Fieldbus;
                case 9:
                    return OptionCard.Fieldbus;
                case 10:
                    return OptionCard.Fieldbus;
                case 11:
                    return OptionCard.Fieldbus;
                case 12:
                    return OptionCard.Fieldbus;
                case 16:
                    return OptionCard.Fieldbus;
                case 18:
                    return OptionCard.Fieldbus;

                case 15:
                    return OptionCard.DualAnalogIn;

                case 17:
                    return OptionCard.DualAnalogOut;
                case 555:
                    return OptionCard.RelayCard;

                default:
                    return OptionCard.NotInstalled;
            }
        }

        private void CreateChildren()
        {
            OptionCards = new Dictionary<string, OptionCard>();
            
            for (var i = 0; i < MAX_HARDWARE_SLOTS; i++)
            {
                OptionCards.Add(String.Format("#{0}", i), OptionCard.NotInstalled);
            }

        }

        /// <summary>
        /// Needs at least six comma-separated tokens: fewer make the array index throw, tokens past
        /// the sixth are ignored, and a token that is neither a listed code nor an integer makes
        /// Int32.Parse throw.
        /// </summary>
        public void LoadCards(string hardwareConfiguration)
        {
            int i;
            var list = hardwareConfiguration.Split(',');

            for (i = 0; i < MAX_HARDWARE_SLOTS; i++)
            {
                var i1 = String.Format("#{0}", i);
                // The query runs inside the foreach below, in this same iteration, so the copied
                // index still names this slot when the where clause reads it.
                var cardsArray = list;
                int i2 = i;
                var matches = from OptionCard card in Enum.GetValues(typeof(OptionCard)) 
                              where cardsArray[i2].Trim() == GetHardwareHex(card) 
                              select card;

                // The where clause rereads the array slot that this loop overwrites, so after a
                // match the remaining cards are compared with the decimal text. No decimal output
                // equals any code, so at most one replacement happens; for example " AA " trims to
                // "AA", becomes "8" and loads as Fieldbus.
                foreach (var oc in matches)
                {
                    list[i] = GetHardwareNumber(oc);
                }
                // A token that is also a code is read as that code, so "10" loads as SingleAd
                // rather than decimal 10, while "17" is not a code and loads directly as
                // DualAnalogOut.
                OptionCards[i1] = GetHardwareByNumber(Int32.Parse(list[i]));
            }
        }

    }
}
