using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System;
using System.Text;
using System.Linq;
using System.Xml;

using EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties;

using System.Windows.Forms;



namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.ScaleGeneral
{
    /// <summary>
    /// Settings for the scale as a whole: sample rate, tare memory, warm-up, gravity adjustment,
    /// origin and destination location, and the regulatory switches. Each constant is a key into
    /// Parameters and also names the device setting it maps to.
    /// </summary>
    public sealed class ScaleGeneralData : IndicatorChildBase, IChildPrint
    {
        #region Constants
        //reference: i-DNA.pdf
        //L-CLB, SET CYLEDEX CALIBRATION SECURITY BARRIER, OPTIONS ARE 'ON' OR 'OFF'
        //SET THE SAMPLE RATE, OPTIONS ARE '5', '10', 'DEFAULT' OR 'FAST'
        public const string SMPRAT = "IQ3.SMPRAT";
        //L-GVA1, SET THE TARE MEMORY, OPTIONS ARE 'ON' OR 'OFF'
        public const string PERSISTENT_TARE = "IQ3.PERSISTENTTARE";
        //L-WRM, GET/SET THE DURATION OF POWER-UP WARM-UP ROUTINE, OPTIONS ARE '0', '1', '2', OR '3'
        public const string WARMUP = "IQ3.WARMUP";
        //L-LOC, SET GRAVITY ADJUSTMENT, OPTIONS ARE 'ON' OR 'OFF'
        public const string GRAVITY_ADJUST = "IQ3.LOCALE";
        //L-LAT.LOC, GET/SET THE GLOBAL POSITION OF THE SCALE IN DEGREES NORTH, 
        //L-ELV.LOC, GET/SET THE GLOBAL POSITION OF THE SCALE IN METERS ABOVE SEA LEVEL
        //L-DST.LAT.LOC, SET THE GLOBAL POSITION OF THE SCALE IN DEGREES NORTH, RANGE IS FROM -90 TO +90
        //L-DST.ELV.LOC, SET THE GLOBAL POSITION OF THE SCALE IN METERS ABOVE MEAN SEA LEVEL
        //L-DST.GVA.LOC, SET THE GLOBAL GRAVITATIONAL ACCELERATION VALUE AT THE DESTINATION LOCATION
        //L-GVA.LOC, SET THE GLOBAL GRAVITATIONAL ACCELERATION VALUE OF THE SCALE
        public const string LAT_LOC = "IQ3.LAT.LOC";
        /// <summary>
        /// The LAT_LOC, ELEV_LOC and GRAV_LOC keys describe the origin location. The DEST_ keys
        /// describe the destination location. The report prints each group under the matching
        /// "Origin" or "Destination" label.
        /// </summary>
        public const string ELEV_LOC = "IQ3.ELEV.LOC";
        public const string DEST_LAT_LOC = "IQ3.DEST.LAT.LOC";
        public const string DEST_ELEV_LOC = "IQ3.DEST.ELEV.LOC";
        public const string DEST_GRAV_LOC = "IQ3.DEST.GRAV.LOC";
        public const string GRAV_LOC = "IQ3.GRAV.LOC";
        //L-AUDAGNCY, SET/GET AUDITING AGENCY IN INDICATOR, OPTIONS ARE 'NONE', 'NTEP' OR 'OIML'
        public const string AUDAGNCY = "IQ3.AUDAGNCY";
                                                       //SET/GET REGULATORY (AZTNET, KTARE, MANUALCLEARTARE, MTARE, NEGTOTAL, NTARE, OVRBASE,
                                                       //PRINTPT, PRTMOT, RKTARE, RTARE, TAREINMOTION, UNDERLOAD, ZEROINMOTION, ZTARE, PRTEMUL)
        public const string REG_AZTNET = "IQ3.REG.AZTNET";
        public const string REG_KTARE = "IQ3.REG.KTARE";
        public const string REG_MANUALCLEARTARE = "IQ3.REG.MANUALCLEARTARE"; //misc param
        public const string REG_MTARE = "IQ3.REG.MTARE"; //misc param
        public const string REG_NEGTOTAL = "IQ3.REG.NEGTOTAL";
        public const string REG_NTARE = "IQ3.REG.NTARE";
        public const string REG_OVRBASE = "IQ3.REG.OVRBASE";
        public const string REG_PRINTPT = "IQ3.REG.PRINTPT";
        public const string REG_PRTMOT = "IQ3.REG.PRTMOT";
        public const string REG_RKTARE = "IQ3.REG.RKTARE";
        public const string REG_RTARE = "IQ3.REG.RTARE";
        public const string REG_TAREINMOTION = "IQ3.REG.TAREINMOTION";
        public const string REG_UNDERLOAD = "IQ3.REG.UNDERLOAD";
        public const string REG_ZEROINMOTION = "IQ3.REG.ZEROINMOTION";
        public const string REG_ZTARE = "IQ3.REG.ZTARE";
        public const string REG_PRTEMUL = "IQ3.REG.PRTEMUL";
        //L-REGULAT, SET THE REGULATORY MODE, OPTIONS ARE 'NONE', 'NTEP', OR 'OIML'
        public const string REGULAT = "IQ3.REGULAT";
        #endregion

        #region IChildPrint Members
        /// <summary>
        /// Builds one plain-text block for the report. It starts with the controller's section
        /// token and a title line, then adds one "Label: value" line per setting, each ending in
        /// CRLF. Every Parameters lookup uses a constant from this class, so renaming a key changes
        /// which value prints here.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) {
            // MaxPrintLength only sets the starting capacity. The builder grows past it if the
            // report is longer.
            var localeSB = new StringBuilder(MaxPrintLength);

            localeSB.Append(pc.SectionToken + "General Scale Settings" + "\r\n");
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Sample Rate", ": ", this.Parameters[SMPRAT]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Persistent Tare", ": ", this.Parameters[PERSISTENT_TARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Warmup Time", ": ", this.Parameters[WARMUP]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Gravity Adjustment", ": ", this.Parameters[GRAVITY_ADJUST]));

            //location
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Origin Elevation", ": ", this.Parameters[ELEV_LOC]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Origin Latitude", ": ", this.Parameters[LAT_LOC]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Origin Gravity Factor", ": ", this.Parameters[GRAV_LOC]));

            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Destination Elevation", ": ", this.Parameters[DEST_ELEV_LOC]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Destination Latitude", ": ", this.Parameters[DEST_LAT_LOC]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Destination Gravity Factor", ": ", this.Parameters[DEST_GRAV_LOC]));
            //regulatory
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Regulatory Mode", ": ", this.Parameters[REGULAT]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Audit Agency", ": ", this.Parameters[AUDAGNCY]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Auto Zero Track Net", ": ", this.Parameters[REG_AZTNET]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Always Allow Keyed Tare", ": ", this.Parameters[REG_KTARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Allow Manual Tare Clear", ": ", this.Parameters[REG_MANUALCLEARTARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Multiple Tare Action", ": ", this.Parameters[REG_MTARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Allow Total Scale to Display Negative Value", ": ", this.Parameters[REG_NEGTOTAL]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Allow Negative Tare", ": ", this.Parameters[REG_NTARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Zero Base", ": ", this.Parameters[REG_OVRBASE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Add PT to Keyed Tare Printout", ": ", this.Parameters[REG_PRINTPT]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Allow Print in Motion", ": ", this.Parameters[REG_PRTMOT]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Round Keyed Tare", ": ", this.Parameters[REG_RKTARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Round Pushbutton Tare", ": ", this.Parameters[REG_RTARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Allow Tare in Motion", ": ", this.Parameters[REG_TAREINMOTION]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Underload (in Divisions)", ": ", this.Parameters[REG_UNDERLOAD]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Allow Zero in Motion", ": ", this.Parameters[REG_ZEROINMOTION]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Remove Tare on Zero", ": ", this.Parameters[REG_ZTARE]));
            localeSB.Append(string.Format("{0}{1}{2}\r\n", "Reg Print While Emulating a cell", ": ", this.Parameters[REG_PRTEMUL]));

            // A trailing blank line separates this block from the next section in the combined
            // report.
            localeSB.Append("\r\n");
            return localeSB.ToString();
        }
        #endregion

        /// <summary>
        /// This XPath selects the SCALEGENERAL dataset that holds this section's parameter
        /// definitions.
        /// </summary>
        private const string FEATURES_XPATH = "//Revolution/Indicator/cyleDex3/Dataset[@type='SCALEGENERAL']";
        /// <summary>
        /// The last base argument is 11 here and 4 in LoadcellCollection. Its meaning is defined by
        /// IndicatorChildBase.
        /// </summary>
        public ScaleGeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, FEATURES_XPATH, indicator, 11) { }
    }
}
