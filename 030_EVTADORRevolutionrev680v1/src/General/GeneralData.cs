/*
 * Represents the indicator's general feature settings, loaded from the 'General' dataset of an XML
 * configuration document, and turns them into a printable report or a sequence of serial commands.
 * The constructor binds the dataset through the base class and then attaches an IndustrialModeData
 * child. The child reads this dataset's regulatory mode through the indicator to decide whether it
 * sends anything. Printing writes the feature lines and then appends each printable child's text.
 * Sending pushes the general parameters in a fixed order, then the contact fields with empty ones
 * filled in as "0", an optional next calibration date, and finally each child, stopping at the
 * first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;
using System.Windows.Forms;
using System.Xml;

namespace EVTADOR.Revolution.rev680.v1.General
{
   /// <summary>
   /// Parameters is keyed by the public constants below; GetPrintData and SendToIndicatorImpl index
   /// it directly with those keys, so a key missing from the dataset surfaces when a report or send
   /// is built.
   /// </summary>
   public sealed class GeneralData : IndicatorChildBase, IChildPrint
   {
      #region FIELDS

      /// <summary>
      /// Each constant is a parameter key into Parameters, and the same keys are used by other
      /// classes (IndustrialModeData reads REGULATORY_MODE through Indicator.GeneralFeatures).
      /// </summary>
      public const string
         UNIT_ID = @"UID",               // Unit ID, Number string, max length of 8
         REGULATORY_MODE = @"REGULAT",             // Weighing Mode
         REGULATORY_WORDING = @"REGWORD",             // Regulatory Language
         CONSECUTIVE_NUMBER_START = @"CONSTUP",             // Consecutive Printout Startup Values
         CONSECUTIVE_NUMBER = @"CONSNUM",              // Consecutive Printout Number
         KEYBOARD_LOCK = @"KYBDLK",              // Keyboard Lock
         ZERO_KEYBOARD_LOCK = @"ZERONLY",              // Zero Key Only
         BATCHING = @"BATCHNG",              // Batching
         KHOLDINTERVAL = @"KHOLDINTERVAL",          // Key Hold Interval
         KHOLDTIME = @"KHOLDTIME",              // Key Hold Time
         PERSISTENTTARE = @"PERSISTENTTARE",         // Persistent Tare
         REMOTE_PRINTDESTINATION = @"REMOTE.PRINTDESTINATION",  // Remote Print Destination
         DATE_FORMAT = @"DATEFMT",             // Date Format = DMY, MDY, YMD
         DATE_SEPARATOR = @"DATESEP",             // Date Separator = "/", "-"
         TIME_FORMAT = @"TIMEFMT",             // Time Format = 12, 24
         TIME_SEPARATOR = @"TIMESEP",             // Time Separator = ":", "."
         GRAVITY_ADJUST = @"LOCALE",              // Gravity Adjustment
         LAT_LOC = @"LAT.LOC",              // Latitude
         ELEV_LOC = @"ELEV.LOC",              // Elevation = Meters above sea level
         DEST_LAT_LOC = @"DEST.LAT.LOC",         // Destination Latitude
         DEST_ELEV_LOC = @"DEST.ELEV.LOC",         // Destination Elevation = Meters above sea level
         DEST_GRAV_LOC = @"DEST.GRAV.LOC",         // Destination Gravity Factor
         GRAV_LOC = @"GRAV.LOC",              // Origin Gravity Factor

         // Contact data (calibration report)

         COMPANY_NAME = @"CONTACT.COMPANY",      // Company Name
         ADDRESS_ONE = @"CONTACT.ADDR1",        // Address Line 1
         ADDRESS_TWO = @"CONTACT.ADDR2",        // Address Line 2
         ADDRESS_THREE = @"CONTACT.ADDR3",        // Address Line 3
         CONTACT_ONE = @"CONTACT.NAME1",        // Contact Name 1
         CONTACT_TWO = @"CONTACT.NAME2",        // Contact Name 2
         CONTACT_THREE = @"CONTACT.NAME3",        // Contact Name 3
         PHONE_ONE = @"CONTACT.PHONE1",       // Contact Phone 1
         PHONE_TWO = @"CONTACT.PHONE2",       // Contact Phone 2 
         PHONE_THREE = @"CONTACT.PHONE3",       // Contact Phone 3
         EMAIL_ADDRESS = @"CONTACT.EMAIL",        // Contact Email address
         LAST_CALIB_DATE = @"CONTACT.LASTCAL",      // Last calibration date
         NEXT_CALIB_DATE = @"CONTACT.NEXTCAL";      // Next calibration date

      /// <summary>
      /// Selects the Dataset element whose type attribute is 'General' anywhere under
      /// Revolution/Indicator; the base constructor receives it together with the XML document.
      /// </summary>
      private const string
         XPATH = @"//Revolution/Indicator/Dataset[@type='General']";

      #endregion

      #region CONSTRUCTORS

      /// <summary>
      /// The base constructor runs first with the document, XPath, indicator and the value 35, so
      /// Parameters and ConfigDoc are ready before any child is created.
      /// </summary>
      public GeneralData(XmlDocument xmlDoc, Indicator indicator) :
         base(xmlDoc, XPATH, indicator, 35)
      {
         // Must run after the base constructor because the child is built from ConfigDoc and
         // Indicator that the base has just set up.
         CreateChildren();
      }

      #endregion

      #region PROPERTIES

      /// <summary>
      /// Set once in CreateChildren and also registered as a child, so it is both reachable by name
      /// and included in the Children loops for printing and sending.
      /// </summary>
      public IndustrialModeData IndustrialModeSettings { get; private set; }

      #endregion

      #region IChild PRINT INTERFACE

      /// <summary>
      /// MaxPrintLength is only the initial capacity of the StringBuilder; longer output still
      /// grows the buffer.
      /// </summary>
      string IChildPrint.GetPrintData(IPrintController pc)
      {
         StringBuilder sb = new StringBuilder(MaxPrintLength);
         // The report lists only part of the settings: keyboard lock, zero-key lock, destination
         // latitude and elevation, and all contact and calibration fields are sent to the
         // indicator but never printed.
         sb.Append(pc.SectionToken + @"Features" + '\r' + '\n');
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
         sb.Append(String.Format("Elevation{0}{1}\r\n", ": ", Parameters[ELEV_LOC]));
         sb.Append(String.Format("Latitude{0}{1}\r\n", ": ", Parameters[LAT_LOC]));
         sb.Append(String.Format("Destination Gravity Factor{0}{1}\r\n", ": ", Parameters[DEST_GRAV_LOC]));
         sb.Append(String.Format("Origin Gravity Factor{0}{1}\r\n", ": ", Parameters[GRAV_LOC]));
         sb.Append(String.Format("Batching{0}{1}\r\n", ": ", Parameters[BATCHING]));
         sb.Append(String.Format("Key Press Interval{0}{1}\r\n", ": ", Parameters[KHOLDINTERVAL]));
         sb.Append(String.Format("Key Press Time{0}{1}\r\n", ": ", Parameters[KHOLDTIME]));
         sb.Append(String.Format("Persistent Tare{0}{1}\r\n", ": ", Parameters[PERSISTENTTARE]));
         // This last line is built without a line break, and the "\r\n" appended on the next line
         // closes it, so child sections start on a fresh line.
         sb.Append(String.Format("Remote Print Destination{0}{1}", ": ", Parameters[REMOTE_PRINTDESTINATION]));
         sb.Append("\r\n");

         // Children are appended after the feature lines; IndustrialModeData adds its section here
         // because it implements IChildPrint.
         if (Children != null)
         {
            foreach (IndicatorChildBase child in Children)
            {
               // Children that do not implement IChildPrint are skipped silently rather than
               // failing the report.
               IChildPrint cp = child as IChildPrint;
               if (cp != null)
               {
                  sb.Append(cp.GetPrintData(pc));
               }
            }
         }

         return sb.ToString();
      }

      #endregion

      /// <summary>
      /// Returns false as soon as any command or child reports failure; commands already sent
      /// before that point stay sent.
      /// </summary>
      protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
      {
         // Be sure the general parameters are first
         List<SerialCommandBase> lparams = new List<SerialCommandBase>
            {
               Parameters[UNIT_ID],              // Unit ID
               Parameters[REGULATORY_MODE],      // Regulatory Mode
               Parameters[REGULATORY_WORDING],   // Regulartory Language     
               Parameters[CONSECUTIVE_NUMBER_START],// Consecutive Number Startup
               Parameters[CONSECUTIVE_NUMBER],   // Consecutive Number
               Parameters[KEYBOARD_LOCK],        // Keyboard Lock
               Parameters[ZERO_KEYBOARD_LOCK],   // Zero Key Only
               Parameters[BATCHING],             // Batching
               Parameters[KHOLDINTERVAL],        // KeyHoldInterval
               Parameters[KHOLDTIME],            // KeyHoldTime
               Parameters[PERSISTENTTARE],       // Persistent Tare
               Parameters[REMOTE_PRINTDESTINATION],// Remote Print Destination
               Parameters[DATE_FORMAT],          // Date Format
               Parameters[DATE_SEPARATOR],       // Date Separator
               Parameters[TIME_FORMAT],          // Time Format
               Parameters[TIME_SEPARATOR],       // Time Separator
               Parameters[GRAVITY_ADJUST],
               Parameters[LAT_LOC],
               Parameters[ELEV_LOC],
               Parameters[DEST_LAT_LOC],
               Parameters[DEST_ELEV_LOC],
               Parameters[DEST_GRAV_LOC],
               Parameters[GRAV_LOC]
            };

         // An empty contact field is replaced by "0" in the stored parameter itself, not just in
         // what is sent, so after a send the same parameter prints and sends as "0". The same
         // pattern repeats for each contact, address, phone and email field below.
         if (Parameters[COMPANY_NAME].Value.ToString().Length == 0)
            Parameters[COMPANY_NAME].Value = "0";

         lparams.Add(Parameters[COMPANY_NAME]);

         if (Parameters[ADDRESS_ONE].Value.ToString().Length == 0)
            Parameters[ADDRESS_ONE].Value = "0";

         lparams.Add(Parameters[ADDRESS_ONE]);

         if (Parameters[ADDRESS_TWO].Value.ToString().Length == 0)
            Parameters[ADDRESS_TWO].Value = "0";

         lparams.Add(Parameters[ADDRESS_TWO]);

         if (Parameters[ADDRESS_THREE].Value.ToString().Length == 0)
            Parameters[ADDRESS_THREE].Value = "0";

         lparams.Add(Parameters[ADDRESS_THREE]);

         if (Parameters[CONTACT_ONE].Value.ToString().Length == 0)
            Parameters[CONTACT_ONE].Value = "0";

         lparams.Add(Parameters[CONTACT_ONE]);

         if (Parameters[CONTACT_TWO].Value.ToString().Length == 0)
            Parameters[CONTACT_TWO].Value = "0";

         lparams.Add(Parameters[CONTACT_TWO]);

         if (Parameters[CONTACT_THREE].Value.ToString().Length == 0)
            Parameters[CONTACT_THREE].Value = "0";

         lparams.Add(Parameters[CONTACT_THREE]);

         if (Parameters[PHONE_ONE].Value.ToString().Length == 0)
            Parameters[PHONE_ONE].Value = "0";

         lparams.Add(Parameters[PHONE_ONE]);

         if (Parameters[PHONE_TWO].Value.ToString().Length == 0)
            Parameters[PHONE_TWO].Value = "0";

         lparams.Add(Parameters[PHONE_TWO]);

         if (Parameters[PHONE_THREE].Value.ToString().Length == 0)
            Parameters[PHONE_THREE].Value = "0";

         lparams.Add(Parameters[PHONE_THREE]);

         if (Parameters[EMAIL_ADDRESS].Value.ToString().Length == 0)
            Parameters[EMAIL_ADDRESS].Value = "0";

         lparams.Add(Parameters[EMAIL_ADDRESS]);

         // Last Calibration cannot be changed on the Revolution
         // Next Calibration date will ONLY send if it is valid
         string nextDateStr = Parameters[NEXT_CALIB_DATE].Value.ToString();
         // A next calibration date is sent only if it is non-empty and is neither "00000000" nor
         // "0", for example "12312025" is sent while "0" is not. An empty value is not rewritten
         // to "0" here, unlike the contact fields.
         if ((nextDateStr.Length > 0) && (nextDateStr != "00000000") && (nextDateStr != "0"))
            lparams.Add(Parameters[NEXT_CALIB_DATE]);

         // Commands go out in list order: the general parameters first, then contact data, then
         // the optional next calibration date.
         foreach (SerialCommandBase p in lparams)
         {
            if (!p.SendToIndicator(indicatorComm, callbackFunc))
               return false;
         }

         // Children are sent after all general parameters, so REGULATORY_MODE has already reached
         // the indicator when IndustrialModeData checks it. That child sends its settings only
         // when the mode's machine value is "INDUST" (compared case-insensitively) and otherwise
         // returns true.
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

      /// <summary>
      /// Called only from the constructor, so this dataset has exactly this one child.
      /// </summary>
      private void CreateChildren()
      {
         IndustrialModeSettings = new IndustrialModeData(ConfigDoc, Indicator);
         AddChild(IndustrialModeSettings);
      }

   }
}
