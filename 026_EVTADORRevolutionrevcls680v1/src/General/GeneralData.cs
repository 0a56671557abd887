/*
 * Holds the indicator parameters read from the XML dataset whose type is General, looked up in the
 * inherited Parameters collection by the string keys below, and offers them two ways. Printing
 * writes a section heading, one "Label: value" line per parameter, a blank line, and then the
 * print text of each printable child. Sending builds an ordered list of parameter commands, writes
 * "0" into any empty contact field before adding it, adds the next calibration date only when it
 * holds a real value, and sends the commands one after another until one fails.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using EVTADOR.Revolution.revcls680.v1.Base;
using EVTADOR.Revolution.Interfaces;
using System.Text;
using System.Linq;

//****************************************************************************
namespace EVTADOR.Revolution.revcls680.v1.General
{
    //----------------------------------------------------------------------
    public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Keys for the indexer of the inherited Parameters collection; the print and send methods
        /// reach every parameter only through these constants, so the same key must be used in both
        /// places for a value to be both printed and sent.
        /// </summary>
        public const string ADDRESS_ONE = "CONTACT.ADDR1";
        public const string ADDRESS_TWO = "CONTACT.ADDR2";
        public const string ADDRESS_THREE = "CONTACT.ADDR3";
        public const string COMPANY_NAME = "CONTACT.COMPANY";
        public const string EMAIL_ADDRESS = "CONTACT.EMAIL";
        public const string LAST_CALIB_DATE = "CONTACT.LASTCAL";
        public const string CONTACT_ONE = "CONTACT.NAME1";
        public const string CONTACT_TWO = "CONTACT.NAME2";
        public const string CONTACT_THREE = "CONTACT.NAME3";
        public const string NEXT_CALIB_DATE = "CONTACT.NEXTCAL";
        public const string PHONE_ONE = "CONTACT.PHONE1";
        public const string PHONE_TWO = "CONTACT.PHONE2";
        public const string PHONE_THREE = "CONTACT.PHONE3";
        public const string UNIT_ID = "UID";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string KEYBOARD_HOLD_INTERVAL = "KHOLDINTERVAL";
        public const string KEYBOARD_HOLD_TIME = "KHOLDTIME";
        public const string KEYBOARD_LOCK = "KYBDLK";
        public const string DATE_FORMAT = "DATEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";

        /// <summary>
        /// Selects the Dataset element with type General under Revolution/Indicator anywhere in the
        /// document; it is passed with the document to the base constructor.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        //--------------------------------------------------------------------------
        public GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
        } // GeneralData( xmlDoc, indicator )

        //--------------------------------------------------------------------------
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The capacity starts at the shared maximum print length so the builder seldom needs
            // to grow, but it still grows if the text plus the children's output is longer.
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // The heading line is the controller's section token followed by "Features", so the
            // controller decides how sections are marked.
            sb.Append(pc.SectionToken + "Features\r\n");
            // string.Format turns each parameter object into text through its ToString, so a unit
            // ID that formats as 12 prints as "Unit ID: 12" followed by CRLF.
            sb.Append(string.Format("Consecutive Number Start{0}{1}\r\n", ": ", Parameters[CONSECUTIVE_NUMBER_START]));
            sb.Append(string.Format("Consecutive Number{0}{1}\r\n", ": ", Parameters[CONSECUTIVE_NUMBER]));
            sb.Append(string.Format("Unit ID{0}{1}\r\n", ": ", Parameters[UNIT_ID]));
            sb.Append(string.Format("Keyboard Hold Interval{0}{1}\r\n", ": ", Parameters[KEYBOARD_HOLD_INTERVAL]));
            sb.Append(string.Format("Keyboad Hold Time{0}{1}\r\n", ": ", Parameters[KEYBOARD_HOLD_TIME]));
            sb.Append(string.Format("Keyboard Lock{0}{1}\r\n", ": ", Parameters[KEYBOARD_LOCK]));
            sb.Append(string.Format("Time Seperator{0}{1}\r\n", ": ", Parameters[TIME_SEPARATOR]));
            sb.Append(string.Format("Time Format{0}{1}\r\n", ": ", Parameters[TIME_FORMAT]));
            sb.Append(string.Format("Date Seperator{0}{1}\r\n", ": ", Parameters[DATE_SEPARATOR]));
            sb.Append(string.Format("Date Format{0}{1}\r\n", ": ", Parameters[DATE_FORMAT]));
            // The contact lines are printed in a different order from the one used when sending.
            // Changing one order does not change the other.
            sb.Append(string.Format("Contact Address 1{0}{1}\r\n", ": ", Parameters[ADDRESS_ONE]));
            sb.Append(string.Format("Contact Address 2{0}{1}\r\n", ": ", Parameters[ADDRESS_TWO]));
            sb.Append(string.Format("Contact Address 3{0}{1}\r\n", ": ", Parameters[ADDRESS_THREE]));
            sb.Append(string.Format("Contact Company Name{0}{1}\r\n", ": ", Parameters[COMPANY_NAME]));
            sb.Append(string.Format("Contact Email Addresss{0}{1}\r\n", ": ", Parameters[EMAIL_ADDRESS]));
            sb.Append(string.Format("Contact Email Name 1{0}{1}\r\n", ": ", Parameters[CONTACT_ONE]));
            sb.Append(string.Format("Contact Email Name 2{0}{1}\r\n", ": ", Parameters[CONTACT_TWO]));
            sb.Append(string.Format("Contact Email Name 3{0}{1}\r\n", ": ", Parameters[CONTACT_THREE]));
            sb.Append(string.Format("Contact Phone 1{0}{1}\r\n", ": ", Parameters[PHONE_ONE]));
            sb.Append(string.Format("Contact Phone 2{0}{1}\r\n", ": ", Parameters[PHONE_TWO]));
            sb.Append(string.Format("Contact Phone 3{0}{1}\r\n", ": ", Parameters[PHONE_THREE]));
            sb.Append(string.Format("Last Calibration Date{0}{1}\r\n", ": ", Parameters[LAST_CALIB_DATE]));
            sb.Append(string.Format("Next Calibration Date{0}{1}\r\n", ": ", Parameters[NEXT_CALIB_DATE]));
            // The blank line separates this block from the child sections appended below.
            sb.Append("\r\n");

            // A null Children collection means there is nothing more to print. Children that do
            // not implement IChildPrint are skipped, and the rest append their text in collection
            // order, each using the same controller.
            if (this.Children != null)
            {
                foreach (IndicatorChildBase cb in this.Children)
                {
                    IChildPrint cp = cb as IChildPrint;

                    if (cp != null)
                    {
                        sb.Append(cp.GetPrintData(pc));
                    }
                }
            }

            return sb.ToString();
        } // GetPrintData

        //--------------------------------------------------------------------------
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // The order of this list is the order in which the commands are sent. The feature
            // settings go first, and their values are sent exactly as stored, with no filling of
            // empty values.
            List<SerialCommandBase> commandsToSend = new List<SerialCommandBase>()
            {
                Parameters[UNIT_ID],
                Parameters[CONSECUTIVE_NUMBER_START],
                Parameters[CONSECUTIVE_NUMBER],
                Parameters[KEYBOARD_HOLD_INTERVAL],
                Parameters[KEYBOARD_HOLD_TIME],
                Parameters[KEYBOARD_LOCK],
                Parameters[DATE_FORMAT],
                Parameters[DATE_SEPARATOR],
                Parameters[TIME_FORMAT],
                Parameters[TIME_SEPARATOR],
            };

            // Required for 3061 response - no value causes error
            if (Parameters[COMPANY_NAME].Value.ToString().Length == 0)
            {
                // Parameters[...] returns the stored parameter object, so this changes the dataset
                // itself and not a temporary copy. After a send, an empty company name stays "0",
                // and a later print shows 0.
                Parameters[COMPANY_NAME].Value = "0";
            }

            commandsToSend.Add(Parameters[COMPANY_NAME]);

            // Each contact field below follows the same steps: an empty value becomes "0" and then
            // the field is appended. This gives the sequence company, three addresses, three
            // names, three phones, email.
            if (Parameters[ADDRESS_ONE].Value.ToString().Length == 0)
            {
                Parameters[ADDRESS_ONE].Value = "0";
            }

            commandsToSend.Add(Parameters[ADDRESS_ONE]);

            if (Parameters[ADDRESS_TWO].Value.ToString().Length == 0)
            {
                Parameters[ADDRESS_TWO].Value = "0";
            }

            commandsToSend.Add(Parameters[ADDRESS_TWO]);

            if (Parameters[ADDRESS_THREE].Value.ToString().Length == 0)
            {
                Parameters[ADDRESS_THREE].Value = "0";
            }

            commandsToSend.Add(Parameters[ADDRESS_THREE]);

            if (Parameters[CONTACT_ONE].Value.ToString().Length == 0)
            {
                Parameters[CONTACT_ONE].Value = "0";
            }

            commandsToSend.Add(Parameters[CONTACT_ONE]);

            if (Parameters[CONTACT_TWO].Value.ToString().Length == 0)
            {
                Parameters[CONTACT_TWO].Value = "0";
            }

            commandsToSend.Add(Parameters[CONTACT_TWO]);

            if (Parameters[CONTACT_THREE].Value.ToString().Length == 0)
            {
                Parameters[CONTACT_THREE].Value = "0";
            }

            commandsToSend.Add(Parameters[CONTACT_THREE]);

            if (Parameters[PHONE_ONE].Value.ToString().Length == 0)
            {
                Parameters[PHONE_ONE].Value = "0";
            }

            commandsToSend.Add(Parameters[PHONE_ONE]);

            if (Parameters[PHONE_TWO].Value.ToString().Length == 0)
            {
                Parameters[PHONE_TWO].Value = "0";
            }

            commandsToSend.Add(Parameters[PHONE_TWO]);

            if (Parameters[PHONE_THREE].Value.ToString().Length == 0)
            {
                Parameters[PHONE_THREE].Value = "0";
            }

            commandsToSend.Add(Parameters[PHONE_THREE]);

            // The email address is the last field filled this way, so it is always sent after the
            // phones.
            if (Parameters[EMAIL_ADDRESS].Value.ToString().Length == 0)
            {
                Parameters[EMAIL_ADDRESS].Value = "0";
            }

            commandsToSend.Add(Parameters[EMAIL_ADDRESS]);

            // Only send the next calibration date when it is set
            if ((Parameters[NEXT_CALIB_DATE].Value.ToString().Length > 0 && Parameters[NEXT_CALIB_DATE].Value.ToString() != "00000000" && Parameters[NEXT_CALIB_DATE].Value.ToString() != "0"))
            {
                // A value of "00000000", "0" or empty text is treated as unset and skipped, and
                // any other text is sent. The last calibration date is never added to this list,
                // so it only shows up in the print output.
                commandsToSend.Add(Parameters[NEXT_CALIB_DATE]);
            }

            // All stops at the first command whose send returns false, and then the method returns
            // false. For example, if the fourth command fails, the fifth and later commands are
            // not sent, and any earlier ones have already reached the indicator. The method
            // returns true only when every command in the list succeeds.
            return commandsToSend.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        } // SendToIndicatorImpl

    } // GeneralData

} // EVTADOR.Revolution.revcls680.v1.General
