/*
 * Holds the indicator's general settings: unit ID, regulatory mode, numbering, keyboard, date and
 * time, gravity, remote print and contact data. The base constructor fills the parameter table
 * from the General dataset, and CreateChildren then adds a single IndustrialModeData child.
 * Printing writes a Features section and a Contact section of labelled values, followed by each
 * printable child's section. Sending uses a fixed order, writes "0" into calibration dates that
 * are empty, then sends the children. Print and send look up every named key directly, so a key
 * missing from the XML makes them throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v116.General;
using EVTADOR.Revolution.rev680.v116.Base;
using EVTADOR.Revolution.rev680.v116.Indicator;
using EVTADOR.Revolution.rev680.v116.Indicator.IO;
using EVTADOR.Revolution.rev680.v116.Indicator.QuickTare;
using EVTADOR.Revolution.rev680.v116.Indicator.Stabilizer;
using EVTADOR.Revolution.rev680.v116.Indicator.Accumulator;
using EVTADOR.Revolution.rev680.v116.Indicator.POP;
using EVTADOR.Revolution.rev680.v116.Indicator.Pcs;
using EVTADOR.Revolution.rev680.v116.Printer;
using EVTADOR.Revolution.rev680.v116.Printer.Shared;
using EVTADOR.Revolution.rev680.v116.Printer.Ticket;
using EVTADOR.Revolution.rev680.v116.Printer.Validation;


namespace EVTADOR.Revolution.rev680.v116.General
{
    public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
        #region Public fields
        /// <summary>
        /// Keys into Parameters; each must equal the name attribute of an EDPCommand under the
        /// General dataset, because the table is keyed by that attribute.
        /// </summary>
        public const string UNIT_ID = "UID";

        public const string REGULATORY_MODE = "REGULAT";
        public const string REGULATORY_WORDING = "REGWORD";

        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";

        public const string KEYBOARD_LOCK = "KYBDLK";
        public const string ZERO_KEYBOARD_LOCK = "ZERONLY";
        public const string BATCHING = "BATCHNG";
        public const string KHOLDINTERVAL = "KHOLDINTERVAL";
        public const string KHOLDTIME = "KHOLDTIME";
        public const string PERSISTENTTARE = "PERSISTENTTARE";

        public const string REMOTE_PRINTDESTINATION = "REMOTE.PRINTDESTINATION";

        public const string DATE_FORMAT = "DATEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";

        public const string GRAVITY_ADJUST = "LOCALE";

        public const string LAT_LOC = "LAT.LOC";
        public const string ELEV_LOC = "ELEV.LOC";
        public const string DEST_LAT_LOC = "DEST.LAT.LOC";
        public const string DEST_ELEV_LOC = "DEST.ELEV.LOC";

        public const string DEST_GRAV_LOC = "DEST.GRAV.LOC";
        public const string GRAV_LOC = "GRAV.LOC";

        public const string COMPANY_NAME = "CONTACT.COMPANY";
        public const string ADDRESS_ONE = "CONTACT.ADDR1";
        public const string ADDRESS_TWO = "CONTACT.ADDR2";
        public const string ADDRESS_THREE = "CONTACT.ADDR3";
        public const string CONTACT_ONE = "CONTACT.NAME1";
        public const string CONTACT_TWO = "CONTACT.NAME2";
        public const string CONTACT_THREE = "CONTACT.NAME3";
        public const string PHONE_ONE = "CONTACT.PHONE1";
        public const string PHONE_TWO = "CONTACT.PHONE2";
        public const string PHONE_THREE = "CONTACT.PHONE3";
        public const string EMAIL_ADDRESS = "CONTACT.EMAIL";
        public const string LAST_CALIB_DATE = "CONTACT.LASTCAL";
        public const string NEXT_CALIB_DATE = "CONTACT.NEXTCAL";
        #endregion

        #region Private fields
        /// <summary>
        /// Selects the General dataset whose EDPCommand children become this object's parameters.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
        #endregion

        #region Constructor
        /// <summary>
        /// 35 is the initial table capacity. The base constructor has already loaded the parameters
        /// before CreateChildren runs, so ConfigDoc and Indicator are set when the child is built.
        /// </summary>
        public GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
        {
            CreateChildren();
        }
        #endregion


        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Each line reads "Label: value", with String.Format calling the command object's
            // ToString for the value. For example, the unit ID line becomes "Unit ID: " followed
            // by that command's text and "\r\n".
            StringBuilder sb = new StringBuilder(MaxPrintLength);
			
			//General Features
			sb.Append(pc.SectionToken + "Features\r\n");

			// A missing key throws here, so no print text is returned at all.
			sb.Append(String.Format("Regulatory Wording{0}{1}\r\n", ": ", Parameters[REGULATORY_WORDING]));
			sb.Append(String.Format("Regulatory Mode{0}{1}\r\n", ": ", Parameters[REGULATORY_MODE]));
			sb.Append(String.Format("Consecutive Number Start{0}{1}\r\n", ": ", Parameters[CONSECUTIVE_NUMBER_START]));
            sb.Append(String.Format("Consecutive Number{0}{1}\r\n", ": ", Parameters[CONSECUTIVE_NUMBER]));
            sb.Append(String.Format("Unit ID{0}{1}\r\n", ": ", Parameters[UNIT_ID]));
			sb.Append(String.Format("Time Separator{0}{1}\r\n", ": ", Parameters[TIME_SEPARATOR]));
            sb.Append(String.Format("Time Format{0}{1}\r\n", ": ", Parameters[TIME_FORMAT]));
            sb.Append(String.Format("Date Separator{0}{1}\r\n", ": ", Parameters[DATE_SEPARATOR]));
            sb.Append(String.Format("Date Format{0}{1}\r\n", ": ", Parameters[DATE_FORMAT]));

			sb.Append(String.Format("Gravity Adjustment{0}{1}\r\n", ": ", Parameters[GRAVITY_ADJUST]));
			sb.Append(String.Format("Origin Elevation{0}{1}\r\n", ": ", Parameters[ELEV_LOC]));
            sb.Append(String.Format("Origin Latitude{0}{1}\r\n", ": ", Parameters[LAT_LOC]));
            sb.Append(String.Format("Origin Gravity Factor{0}{1}\r\n", ": ", Parameters[GRAV_LOC]));
			sb.Append(String.Format("Destination Elevation{0}{1}\r\n", ": ", Parameters[DEST_ELEV_LOC]));
            sb.Append(String.Format("Destination Latitude{0}{1}\r\n", ": ", Parameters[DEST_LAT_LOC]));
            sb.Append(String.Format("Destination Gravity Factor{0}{1}\r\n", ": ", Parameters[DEST_GRAV_LOC]));
		
			sb.Append(String.Format("Batching{0}{1}\r\n", ": ", Parameters[BATCHING]));
            sb.Append(String.Format("Keyboard Lock{0}{1}\r\n", ": ", Parameters[KEYBOARD_LOCK]));
            sb.Append(String.Format("Keyboard Lock Except Zero{0}{1}\r\n", ": ", Parameters[ZERO_KEYBOARD_LOCK]));
            sb.Append(String.Format("Key Press Interval{0}{1}\r\n", ": ", Parameters[KHOLDINTERVAL]));
            sb.Append(String.Format("Key Press Time{0}{1}\r\n", ": ", Parameters[KHOLDTIME]));
           sb.Append(String.Format("Persistent Tare{0}{1}\r\n", ": ", Parameters[PERSISTENTTARE]));

            // This line has no line break of its own; the following "\r\n\r\n" ends it and leaves
            // one blank line before the Contact heading.
            sb.Append(String.Format("Remote Print Destination{0}{1}", ": ", Parameters[REMOTE_PRINTDESTINATION]));

			sb.Append("\r\n\r\n");

			//Contact Data
			sb.Append(pc.SectionToken + "Contact\r\n");
			sb.Append(String.Format("Company{0}{1}\r\n", ": ", Parameters[COMPANY_NAME]));
            sb.Append(String.Format("Address Line One{0}{1}\r\n", ": ", Parameters[ADDRESS_ONE]));
            sb.Append(String.Format("Address Line Two{0}{1}\r\n", ": ", Parameters[ADDRESS_TWO]));
            sb.Append(String.Format("Address Line Three{0}{1}\r\n", ": ", Parameters[ADDRESS_THREE]));
            sb.Append(String.Format("Contact One{0}{1}\r\n", ": ", Parameters[CONTACT_ONE]));
            sb.Append(String.Format("Contact Two{0}{1}\r\n", ": ", Parameters[CONTACT_TWO]));
            sb.Append(String.Format("Contact Three{0}{1}\r\n", ": ", Parameters[CONTACT_THREE]));
            sb.Append(String.Format("Phone One{0}{1}\r\n", ": ", Parameters[PHONE_ONE]));
            sb.Append(String.Format("Phone Two{0}{1}\r\n", ": ", Parameters[PHONE_TWO]));
            sb.Append(String.Format("Phone Three{0}{1}\r\n", ": ", Parameters[PHONE_THREE]));
            sb.Append(String.Format("Email{0}{1}\r\n", ": ", Parameters[EMAIL_ADDRESS]));
			sb.Append(String.Format("Last Calibration Date{0}{1}\r\n", ": ", Parameters[LAST_CALIB_DATE]));
            sb.Append(String.Format("Next Calibration Date{0}{1}\r\n", ": ", Parameters[NEXT_CALIB_DATE]));
            sb.Append("\r\n");

			// Only children that implement IChildPrint contribute. The IndustrialModeData child
			// added in CreateChildren does, so its section follows Contact.
			if(Children != null)
			{
				foreach(IndicatorChildBase ic in Children)
				{
					IChildPrint childPrint = ic as IChildPrint;
					
					if(childPrint != null)
					{
						sb.Append(childPrint.GetPrintData(pc));
					}
				}
			}

            return sb.ToString();
        }
        #endregion

        #region Implemented Members
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // Commands go to the device in this fixed order rather than the table's enumeration
            // order, and commands not listed here are not sent. Unlike the base version,
            // exceptions are not caught here and reach the caller.
            List<SerialCommandBase> parms = new List<SerialCommandBase>() {
                Parameters[UNIT_ID], Parameters[REGULATORY_MODE], Parameters[REGULATORY_WORDING],
                Parameters[CONSECUTIVE_NUMBER_START], Parameters[CONSECUTIVE_NUMBER], Parameters[KEYBOARD_LOCK],
                Parameters[ZERO_KEYBOARD_LOCK], Parameters[BATCHING], Parameters[KHOLDINTERVAL], Parameters[KHOLDTIME], Parameters[PERSISTENTTARE], Parameters[REMOTE_PRINTDESTINATION],
                Parameters[DATE_FORMAT], Parameters[DATE_SEPARATOR], Parameters[TIME_FORMAT], Parameters[TIME_SEPARATOR],
                Parameters[GRAVITY_ADJUST], Parameters[LAT_LOC], Parameters[ELEV_LOC],
                Parameters[DEST_LAT_LOC], Parameters[DEST_ELEV_LOC], Parameters[DEST_GRAV_LOC], Parameters[GRAV_LOC],
                Parameters[COMPANY_NAME], 
                Parameters[ADDRESS_ONE], Parameters[ADDRESS_TWO], Parameters[ADDRESS_THREE],
                Parameters[CONTACT_ONE], Parameters[CONTACT_TWO], Parameters[CONTACT_THREE],
                Parameters[PHONE_ONE], Parameters[PHONE_TWO], Parameters[PHONE_THREE],
                Parameters[EMAIL_ADDRESS]
            };

            // An empty calibration date is replaced by "0" in the stored command itself, so the
            // change remains after this send.
            if (Parameters[LAST_CALIB_DATE].Value.ToString().Length == 0)
            {
                Parameters[LAST_CALIB_DATE].Value = "0";
            }
            parms.Add(Parameters[LAST_CALIB_DATE]);

            if (Parameters[NEXT_CALIB_DATE].Value.ToString().Length == 0)
            {
                Parameters[NEXT_CALIB_DATE].Value = "0";
            }
            parms.Add(Parameters[NEXT_CALIB_DATE]);

            foreach (SerialCommandBase parm in parms)
            {
                // Stops at the first command whose send fails; later commands and the children are
                // then not sent.
                if (!parm.SendToIndicator(indicatorComm, callbackFunc))
                    return false;
            }

            // Children go after all own commands, in the order they were added, stopping at the
            // first failure.
            if (Children != null)
            {
                foreach (IndicatorChildBase child in Children)
                {
                    if (!child.SendToIndicator(indicatorComm, callbackFunc))
                        return false;
                }
            }

            return true;
        }
        #endregion

        #region Private Members
        private void CreateChildren()
        {
            // The child shares this object's document and indicator. AddChild makes load, upload,
            // send, config output and printing include it.
            IndustrialModeSettings = new IndustrialModeData(ConfigDoc, Indicator);
            AddChild(IndustrialModeSettings);
        }
        #endregion

        #region Public, IndustrialModeSettings
        /// <summary>
        /// The same instance that is registered in Children.
        /// </summary>
        public IndustrialModeData IndustrialModeSettings { get; private set; }
        #endregion
    }
}
