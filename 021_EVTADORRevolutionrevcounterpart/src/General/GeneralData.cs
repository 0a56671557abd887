/*
 * Models the General dataset of an indicator's XML configuration. The constructor binds this
 * object to the Dataset node whose type is General and then builds two child datasets from the
 * same document and indicator: the industrial-mode settings and the soft keys. The string
 * constants are the parameter keys for this dataset. GetPrintData turns a fixed subset of them
 * into labelled CRLF lines, then appends the printout of each child that implements IChildPrint.
 * IndustrialModeData reads REGULATORY_MODE from here to decide whether it sends anything, and the
 * configuration form reaches the industrial settings through IndustrialModeSettings.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using EVTADOR.Instrumentation.Library;
using EVTADOR.Revolution.revcounterpart.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.General
{
    /// <summary>
    /// Summary description for GeneralData.
    /// </summary>
    public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// XPath that finds this dataset's node anywhere in the configuration document; only a
        /// Dataset element whose type attribute is General matches.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";


        #region vars

        /// <summary>
        /// Child datasets, created once in the constructor and exposed read-only through the
        /// properties at the end of the class.
        /// </summary>
        private IndustrialModeData m_industMode;
        private SoftKeyData m_softKeys;
        #endregion

        #region Commands

        /// <summary>
        /// Parameter keys for this dataset, looked up through Parameters. The password, standby,
        /// recall and key-lock keys in this group are not part of the GetPrintData output.
        /// </summary>
        public const string REGULATORY_WORDING = "REGWORD";
        public const string REGULATORY_MODE = "REGULAT";
        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
        public const string CONFIGURATION_PASSWORD = "CFGPWD";
        public const string UNIT_ID = "UID";
        public const string DECIMAL_FORMAT = "DECFMT";
        public const string TIME_SEPARATOR = "TIMESEP";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string DATE_FORMAT = "DATEFMT";
        public const string DSPRATE = "DSPRATE";
        public const string STANDBY = "STNDBY";
        public const string CALIBRATION_PASSWORD = "CALPWD";
        public const string TEST_PASSWORD = "TSTPWD";
        public const string TIMEDATE_PASSWORD = "TDPWD";
        public const string ID_PASSWORD = "IDPWD";
        public const string RECALL = "RECALL";
        public const string KEYLOCK_SAMPLE = "KEYLCK.SAMPLE";
        public const string KEYLOCK_GROSSNET = "KEYLCK.GRSNET";
        public const string KEYLOCK_ZERO = "KEYLCK.ZERO";
        public const string KEYLOCK_PRINT = "KEYLCK.PRINT";
        public const string KEYLOCK_TARE = "KEYLCK.TARE";
        public const string KEYLOCK_UNITWEIGHT = "KEYLCK.UNITWT";
        public const string KEYLOCK_UNITS = "KEYLCK.UNITS";
        public const string KEYLOCK_NUMERIC = "KEYLCK.NUMBER";
        public const string KEYLOCK_MENU = "KEYLCK.MENU";
        public const string DISPLAY_BRIGHTNESS = "DSPBRIGHT";
        public const string DISPLAY_CONTRAST = "CONTRAST";
        public const string DISPLAY_IMAGE = "IMAGE";

        /// <summary>
        /// Further parameter keys; every one in this group is printed by GetPrintData.
        /// </summary>
        public const string NEWITEM = "NEWITEM";
        public const string CHECK_STABILITY = "CHECKSTABILITY";
        public const string DISPLAY_ACCURACY = "DISPACC";
        public const string LOT_UPDATE = "LOTUPDT";
        public const string NEGATIVE_COUNT = "NEGCOUNT";
        public const string REZERO = "REZERO";
        public const string SAMPLE_QUANTITY = "SAMPLQTY";
        public const string TRANSFER_TARE = "TRANSFERTARE";
        public const string TRANSFER_UNIT_WEIGHT = "TRANSFERUNITWEIGHT";
        public const string UNIT_WEIGHT_BASE = "UNITWTBASE";
        public const string UNIT_WEIGHT_UPDATE = "UNITWTUPDATE";
        public const string DISPLAY_MODE = "DSPMODE";
        public const string KEYBEEP = "KEYBEEP";
        public const string INSUFFICIENT_SAMPLE = "INSFSMPL";

        #endregion


        #region Constructor
        /// <summary>
        /// Hands the General XPath and the indicator to the base, then builds the children, so
        /// IndustrialModeSettings is already set when construction returns.
        /// </summary>
        public GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
            CreateChildren();
        }


        /// <summary>
        /// Both children read the same ConfigDoc and Indicator as this object; IndustrialModeData
        /// then selects its own IndustrialMode node from that document.
        /// </summary>
        private void CreateChildren()
        {
            m_industMode = new IndustrialModeData(ConfigDoc, this.Indicator);
            m_softKeys = SoftKeyData.Create(ConfigDoc, this.Indicator);

            // Registering them as children is what lets GetPrintData reach them through Children;
            // the fields alone are not visited by that loop.
            this.AddChild(m_industMode);
            this.AddChild(m_softKeys);
        }
        #endregion


        #region IChildPrint Members

        /// <summary>
        /// Builds the printout as a section header, one "Label: value" line per printed key in a
        /// fixed order, a blank line, and then the children's text. For example, if REGULATORY_MODE
        /// renders as X, the line is "Regulatory Mode: X" followed by CRLF.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text is
            // longer.
            StringBuilder buffer = new StringBuilder(MaxPrintLength);

            // print header
            buffer.Append(pc.SectionToken + "Features\r\n");

            buffer.Append("Regulatory Wording: " + this.Parameters[REGULATORY_WORDING].ToString() + "\r\n");

            // Same key that IndustrialModeData checks before it sends its settings.
            buffer.Append("Regulatory Mode: " + this.Parameters[REGULATORY_MODE].ToString() + "\r\n");

            buffer.Append("Consecutive Number Start: " + this.Parameters[CONSECUTIVE_NUMBER_START].ToString() + "\r\n");

            buffer.Append("Consecutive Number: " + this.Parameters[CONSECUTIVE_NUMBER].ToString() + "\r\n");

            buffer.Append("Unit ID: " + this.Parameters[UNIT_ID].ToString() + "\r\n");

            buffer.Append("Decimal Format: " + this.Parameters[DECIMAL_FORMAT].ToString() + "\r\n");

            buffer.Append("Time Seperator: " + this.Parameters[TIME_SEPARATOR].ToString() + "\r\n");

            buffer.Append("Time Format: " + this.Parameters[TIME_FORMAT].ToString() + "\r\n");

            buffer.Append("Date Seperator: " + this.Parameters[DATE_SEPARATOR].ToString() + "\r\n");

            buffer.Append("Date Format: " + this.Parameters[DATE_FORMAT].ToString() + "\r\n");

            buffer.Append("Display Brightness: " + this.Parameters[DISPLAY_BRIGHTNESS].ToString() + "\r\n");

            buffer.Append("Display Contrast: " + this.Parameters[DISPLAY_CONTRAST].ToString() + "\r\n");

            buffer.Append("Display Image: " + this.Parameters[DISPLAY_IMAGE].ToString() + "\r\n");

            buffer.Append("Display Rate: " + this.Parameters[DSPRATE].ToString() + "\r\n");

            buffer.Append("New Item: " + this.Parameters[NEWITEM].ToString() + "\r\n");

            buffer.Append("Check Stability: " + this.Parameters[CHECK_STABILITY].ToString() + "\r\n");

            buffer.Append("Display Accruacy: " + this.Parameters[DISPLAY_ACCURACY].ToString() + "\r\n");

            buffer.Append("Lot Update: " + this.Parameters[LOT_UPDATE].ToString() + "\r\n");

            buffer.Append("Negative Count: " + this.Parameters[NEGATIVE_COUNT].ToString() + "\r\n");

            buffer.Append("Rezero: " + this.Parameters[REZERO].ToString() + "\r\n");

            buffer.Append("Insufficient Sample: " + this.Parameters[INSUFFICIENT_SAMPLE].ToString() + "\r\n");

            buffer.Append("Sample Quantity: " + this.Parameters[SAMPLE_QUANTITY].ToString() + "\r\n");

            buffer.Append("Transfer Tare: " + this.Parameters[TRANSFER_TARE].ToString() + "\r\n");

            buffer.Append("Transfer Unit Weight: " + this.Parameters[TRANSFER_UNIT_WEIGHT].ToString() + "\r\n");

            buffer.Append("Unit Weight Base: " + this.Parameters[UNIT_WEIGHT_BASE].ToString() + "\r\n");

            buffer.Append("Unit Weight Update: " + this.Parameters[UNIT_WEIGHT_UPDATE].ToString() + "\r\n");

            buffer.Append("Display Mode: " + this.Parameters[DISPLAY_MODE].ToString() + "\r\n");

            buffer.Append("Key Beep: " + this.Parameters[KEYBEEP].ToString() + "\r\n");
            // A blank line separates this section from the child sections that follow.
            buffer.Append("\r\n");

            // Get child print info
            foreach (IndicatorChildBase child in this.Children)
            {
                // Children that do not implement IChildPrint are skipped, so a non-printing child
                // adds nothing to this output.
                IChildPrint childPrint = child as IChildPrint;
                if (childPrint != null)
                {
                    buffer.Append(childPrint.GetPrintData(pc));
                }
            }

            return buffer.ToString();
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the industrial settings.
        /// </summary>
        /// <value>The industrial settings.</value>
        public IndustrialModeData IndustrialModeSettings
        {
            get
            {
                // Returns the same object that was passed to AddChild, so edits made through this
                // property, as the industrial mode form makes, change the child this dataset
                // holds.
                return m_industMode;
            }
        }

        /// <summary>
        /// Gets the software keys.
        /// </summary>
        /// <value>The software keys.</value>
        public SoftKeyData SoftKeys
        {
            get
            {
                return m_softKeys;
            }
        }
        #endregion //properties
    }

}
