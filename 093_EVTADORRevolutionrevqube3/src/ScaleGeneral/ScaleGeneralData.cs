/*
 * Describes the general scale settings dataset. It names the parameter keys for sample rate,
 * persistent tare, warm-up time, gravity adjustment between an origin and a destination location,
 * and regulatory behaviour. It binds to the SCALEGENERAL dataset element through an XPath passed
 * to the base class. Its only logic of its own is the print report, which reads each named key
 * from the base class's Parameters and formats it as a labelled line. Loading, sending and dirty
 * tracking are not defined here and come from IndicatorChildBase.
 */
namespace EVTADOR.Revolution.revqube3.ScaleGeneral
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using revqube3.Base;
    using revqube3.Extensions;

    /// <summary>
    /// Sealed, and adds no fields beyond the key constants, so every value it prints is held by the
    /// base class under these key strings.
    /// </summary>
    public sealed class ScaleGeneralData : IndicatorChildBase, IChildPrint
    {
        #region Constant Strings

        /// <summary>
        /// Key strings for Parameters; the print method reads each of these constants once, so a
        /// new key needs its own print line to appear in the report.
        /// </summary>
        public const string SMPRAT = "SMPRAT";
        public const string PERSISTENT_TARE = "PERSISTENTTARE";
        public const string WARMUP = "WARMUP";
        /// <summary>
        /// The key string is "LOCALE" although the constant and its print label refer to gravity
        /// adjustment; the report looks up "LOCALE".
        /// </summary>
        public const string GRAVITY_ADJUST = "LOCALE";
        public const string LAT_LOC = "LAT.LOC";
        public const string ELEV_LOC = "ELEV.LOC";
        public const string DEST_LAT_LOC = "DEST.LAT.LOC";
        public const string DEST_ELEV_LOC = "DEST.ELEV.LOC";
        public const string DEST_GRAV_LOC = "DEST.GRAV.LOC";
        public const string GRAV_LOC = "GRAV.LOC";

        /// <summary>
        /// Regulatory keys; most share the "REG." prefix, while AUDAGNCY and REGULAT do not.
        /// </summary>
        public const string AUDAGNCY = "AUDAGNCY";
        public const string REG_AZTNET = "REG.AZTNET";
        public const string REG_KTARE = "REG.KTARE";
        public const string REG_MANUALCLEARTARE = "REG.MANUALCLEARTARE";
        public const string REG_MTARE = "REG.MTARE";
        public const string REG_NEGTOTAL = "REG.NEGTOTAL";
        public const string REG_NTARE = "REG.NTARE";
        public const string REG_OVRBASE = "REG.OVRBASE";
        public const string REG_PRINTPT = "REG.PRINTPT";
        public const string REG_PRTMOT = "REG.PRTMOT";
        public const string REG_RKTARE = "REG.RKTARE";
        public const string REG_RTARE = "REG.RTARE";
        public const string REG_TAREINMOTION = "REG.TAREINMOTION";
        public const string REG_UNDERLOAD = "REG.UNDERLOAD";
        public const string REG_ZEROINMOTION = "REG.ZEROINMOTION";
        public const string REG_ZTARE = "REG.ZTARE";
        public const string REG_PRTEMUL = "REG.PRTEMUL";
        public const string REGULAT = "REGULAT";
        #endregion

        #region Constants

        /// <summary>
        /// The leading // lets the Revolution element sit at any depth, and only Dataset elements
        /// whose type attribute is exactly SCALEGENERAL match.
        /// </summary>
        private const string FEATURES_XPATH = "//Revolution/Indicator/Dataset[@type='SCALEGENERAL']";
        #endregion

        #region Constructors

        public ScaleGeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, FEATURES_XPATH, indicator, 11)
        {
        }
        #endregion

        #region Interface members
        /// <summary>
        /// Builds a header line prefixed by the controller's section token, then one "Label: value"
        /// line per key, then a blank line; for example a SMPRAT value of 10 yields "Sample Rate:
        /// 10" followed by CRLF.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; a longer report still
            // grows the buffer.
            var result = new StringBuilder(MaxPrintLength);

            result.Append(pc.SectionToken + "General Scale Configuration" + "\r\n");
            // Each line formats label, separator and value, then appends CRLF separately; this
            // sequence, with elevation before latitude and regulatory mode before audit agency,
            // sets the printed order rather than the constant declarations.
            result.Append(string.Format("{0}{1}{2}", "Sample Rate", ": ", Parameters[ScaleGeneralData.SMPRAT]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Persistent Tare", ": ", Parameters[ScaleGeneralData.PERSISTENT_TARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Warmup Time", ": ", Parameters[ScaleGeneralData.WARMUP]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Gravity Adjustment", ": ", Parameters[ScaleGeneralData.GRAVITY_ADJUST]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Origin Elevation", ": ", Parameters[ScaleGeneralData.ELEV_LOC]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Origin Latitude", ": ", Parameters[ScaleGeneralData.LAT_LOC]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Origin Gravity Factor", ": ", Parameters[ScaleGeneralData.GRAV_LOC]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Destination Elevation", ": ", Parameters[ScaleGeneralData.DEST_ELEV_LOC]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Destination Latitude", ": ", Parameters[ScaleGeneralData.DEST_LAT_LOC]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Destination Gravity Factor", ": ", Parameters[ScaleGeneralData.DEST_GRAV_LOC]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Regulatory Mode", ": ", Parameters[ScaleGeneralData.REGULAT]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Audit Agency", ": ", Parameters[ScaleGeneralData.AUDAGNCY]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Auto Zero Track Net", ": ", Parameters[ScaleGeneralData.REG_AZTNET]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Always Allow Keyed Tare", ": ", Parameters[ScaleGeneralData.REG_KTARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Allow Manual Tare Clear", ": ", Parameters[ScaleGeneralData.REG_MANUALCLEARTARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Multiple Tare Action", ": ", Parameters[ScaleGeneralData.REG_MTARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Allow Total Scale to Display Negative Value", ": ", Parameters[ScaleGeneralData.REG_NEGTOTAL]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Allow Negative Tare", ": ", Parameters[ScaleGeneralData.REG_NTARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Zero Base", ": ", Parameters[ScaleGeneralData.REG_OVRBASE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Add PT to Keyed Tare Printout", ": ", Parameters[ScaleGeneralData.REG_PRINTPT]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Allow Print in Motion", ": ", Parameters[ScaleGeneralData.REG_PRTMOT]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Round Keyed Tare", ": ", Parameters[ScaleGeneralData.REG_RKTARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Round Pushbutton Tare", ": ", Parameters[ScaleGeneralData.REG_RTARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Allow Tare in Motion", ": ", Parameters[ScaleGeneralData.REG_TAREINMOTION]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Underload (in Divisions)", ": ", Parameters[ScaleGeneralData.REG_UNDERLOAD]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Allow Zero in Motion", ": ", Parameters[ScaleGeneralData.REG_ZEROINMOTION]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Remove Tare on Zero", ": ", Parameters[ScaleGeneralData.REG_ZTARE]) + "\r\n");
            result.Append(string.Format("{0}{1}{2}", "Reg Print While Emulating a cell", ": ", Parameters[ScaleGeneralData.REG_PRTEMUL]) + "\r\n");
            // Ends the section with an empty line after the last setting.
            result.Append("\r\n");

            return result.ToString();
        }
        #endregion
    }
}
