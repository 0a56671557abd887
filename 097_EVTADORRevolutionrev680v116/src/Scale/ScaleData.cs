/*
 * Holds one scale's settings, which are read from the Scales dataset of an XML configuration
 * document, and moves them to and from a connected indicator. The base class loads the parameter
 * objects, and each is looked up in base.Parameters by its command constant. SendToIndicatorImpl
 * sends the general settings, and SendCalibrationDataToIndicator separately sends the zero, span
 * and linearisation values. Both methods stop at the first command that fails. GetPrintData
 * renders every parameter, including statistics that neither send method writes, as "Label: value"
 * text lines. GetRangeFormatString is a stateless helper that merges a decimal-point pattern with
 * a display division.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v116.Base;

namespace EVTADOR.Revolution.rev680.v116.Scale
{
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        #region Command Constants

        /// <summary>
        /// Each constant is the key used to fetch a parameter object from base.Parameters, so
        /// renaming a value changes which parameter every lookup below finds.
        /// </summary>
        public const String CMD_SC_CAPACITY = "SC.CAPACITY";
        public const String CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const String CMD_SC_ZRANGE = "SC.ZRANGE";
        public const String CMD_SC_MOTBAND = "SC.MOTBAND";
        public const String CMD_SC_SSTIME = "SC.SSTIME";
        public const String CMD_SC_ACCUM = "SC.ACCUM";
        public const String CMD_SC_INITIALZERO = "SC.INITIALZERO";
        public const String CMD_SC_OVERLOAD = "SC.OVERLOAD";
        public const String CMD_SC_TAREFN = "SC.TAREFN";
        public const String CMD_SC_POWER_UP_MODE = "SC.PWRUPMD";   
        public const String CMD_SC_RTZGRAD = "SC.RTZGRAD";  
        public const String CMD_SC_SENSE = "SC.SENSE";
        public const String CMD_SC_SMPRAT = "SC.SMPRAT";
        public const String CMD_SC_DAMPINGVALUE = "SC.DAMPINGVALUE";
        public const String CMD_SC_FILTERCHAIN = "SC.FILTERCHAIN";
        public const String CMD_SC_ABSENSITIVITY = "SC.ADSENSITIVITY";
        public const String CMD_SC_ABTHRESHOLD = "SC.ADTHRESHOLD";
        public const String CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
        public const String CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
        public const String CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
        public const String CMD_SC_DFSENS = "SC.DFSENS";   
        public const String CMD_SC_DFTHRH = "SC.DFTHRH"; 
        public const String CMD_SC_RATLTRAP = "SC.RATLTRAP"; 
        public const String CMD_SC_PRI_FMT = "SC.PRI.FMT";
        public const String CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const String CMD_SC_SEC_ENABLED = "SC.SEC.ENABLED";
        public const String CMD_SC_SEC_FMT = "SC.SEC.FMT";
        public const String CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        public const String CMD_SC_SEC_MULT = "SC.SEC.MULT";
        public const String CMD_SC_CUNITS1 = "SC.CUNITS1";     
        public const String CMD_SC_CUNITSMULT1 = "SC.CUNITSMULT1"; 
        public const String CMD_SC_CUNITS2 = "SC.CUNITS2";    
        public const String CMD_SC_CUNITSMULT2 = "SC.CUNITSMULT2"; 
        public const String CMD_SC_CUNITS3 = "SC.CUNITS3";    
        public const String CMD_SC_CUNITSMULT3 = "SC.CUNITSMULT3"; 
        public const String CMD_SC_LC_CD = "SC.LC.CD";
        public const String CMD_SC_LC_CW = "SC.LC.CW";     
        public const String CMD_SC_WVAL = "SC.WVAL";
        public const String CMD_SC_LC_CZ = "SC.LC.CZ";
        public const String CMD_SC_WLIN_F1 = "SC.WLIN.F1";
        public const String CMD_SC_WLIN_F2 = "SC.WLIN.F2";
        public const String CMD_SC_WLIN_F3 = "SC.WLIN.F3";
        public const String CMD_SC_WLIN_F4 = "SC.WLIN.F4"; 
        public const String CMD_SC_WLIN_V1 = "SC.WLIN.V1";      
        public const String CMD_SC_WLIN_V2 = "SC.WLIN.V2";      
        public const String CMD_SC_WLIN_V3 = "SC.WLIN.V3";      
        public const String CMD_SC_WLIN_V4 = "SC.WLIN.V4";   
        public const String CMD_SC_WMTTHRH = "SC.WMTTHRH";  
        public const String CMD_SC_NUMWEIGH = "SC.NUMWEIGH";  
        public const String CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";   
        public const String CMD_SC_MAX_DATE = "SC.MAX_DATE";
        public const String CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";   
        public const String CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";    
        public const String CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";
        public const String CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV"; 
        
        #endregion Command Constants
        
        /// <summary>
        /// Eight display patterns, ordered by how far the decimal point sits to the right, ending
        /// with two patterns that use trailing zeros; GetRangeFormatString treats a pattern with
        /// "00" or "0" differently from one without.
        /// </summary>
        public static readonly String[] DecimalPoints = new String[]
        {
            "88.88888", "888.8888", "8888.888", "88888.88", "888888.8", "8888888", "8888880", "8888800"
        };


        /// <summary>
        /// Allowed display division steps, which GetRangeFormatString places into the last
        /// significant position of a decimal-point pattern.
        /// </summary>
        public static readonly String[] DisplayDivisions = new String[]
        {
            "1", "2", "5"
        };

        public const int MAX_SCALE_COMPONENTS = 1;
        /// <summary>
        /// Selects the Dataset element whose type attribute is "Scales" under Revolution/Indicator;
        /// the base constructor receives this path together with the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

        #region Properties
        /// <summary>
        /// Fixed at true for every instance; nothing in this class makes it conditional.
        /// </summary>
        public bool ScaleSupportsCalibration
        {
            get { return true; }	// any scales can support it
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// The base constructor receives the document, the dataset path, the owning indicator, the
        /// value 100 and the suffix "#1"; CommandSuffix, used in the print header, comes from that
        /// base.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 100, "#1")
        {
            // Called after the base constructor, so that whatever the base set while reading the
            // XML leaves the object marked as not dirty.
            base.MarkAsNotDirty();
        }
        #endregion Constructor

        #region SendToIndicatorImpl
        /// <summary>
        /// Sends the configuration parameters one at a time, in list order, and returns false at
        /// the first command whose SendToIndicator fails. Any commands already sent stay on the
        /// indicator. The result is true only if every command in the list succeeded.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // The list leaves out the calibration values (WVAL, LC.*, WLIN.*), the weighment
            // statistics (NUMWEIGH, MAX_WEIGHT, MAX_DATE), SEC.MULT and the decimal point and
            // division settings. Calibration goes through SendCalibrationDataToIndicator instead.
            // The list order is the send order.
            List<SerialCommandBase> cmdsToSend = new List<SerialCommandBase>()
            {
                {base.Parameters[CMD_SC_CAPACITY]},
                {base.Parameters[CMD_SC_ZTRKBND]},
                {base.Parameters[CMD_SC_ZRANGE]},
                {base.Parameters[CMD_SC_MOTBAND]},                   
                {base.Parameters[CMD_SC_SSTIME]},
                {base.Parameters[CMD_SC_ACCUM]},   
                {base.Parameters[CMD_SC_INITIALZERO]},
                {base.Parameters[CMD_SC_OVERLOAD]},
                {base.Parameters[CMD_SC_TAREFN]},
                {base.Parameters[CMD_SC_RTZGRAD]},
                {base.Parameters[CMD_SC_SENSE]},               
                {base.Parameters[CMD_SC_POWER_UP_MODE]},    
                {base.Parameters[CMD_SC_SMPRAT]}, 
                {base.Parameters[CMD_SC_DAMPINGVALUE]},     
                {base.Parameters[CMD_SC_FILTERCHAIN]},      
                {base.Parameters[CMD_SC_ABSENSITIVITY]},   
                {base.Parameters[CMD_SC_ABTHRESHOLD]},        
                {base.Parameters[CMD_SC_DIGFLTR1]},      
                {base.Parameters[CMD_SC_DIGFLTR2]},     
                {base.Parameters[CMD_SC_DIGFLTR3]},    
                {base.Parameters[CMD_SC_DFSENS]},         
                {base.Parameters[CMD_SC_DFTHRH]},      
                {base.Parameters[CMD_SC_RATLTRAP]},  
                {base.Parameters[CMD_SC_PRI_FMT]},   
                {base.Parameters[CMD_SC_PRI_UNITS]},  
                {base.Parameters[CMD_SC_SEC_ENABLED]},      
                {base.Parameters[CMD_SC_SEC_FMT]},    
                {base.Parameters[CMD_SC_SEC_UNITS]},    
                {base.Parameters[CMD_SC_CUNITS1]}, 
                {base.Parameters[CMD_SC_CUNITSMULT1]},
                {base.Parameters[CMD_SC_CUNITS2]},  
                {base.Parameters[CMD_SC_CUNITSMULT2]},
                {base.Parameters[CMD_SC_CUNITS3]},     
                {base.Parameters[CMD_SC_CUNITSMULT3]}, 
                {base.Parameters[CMD_SC_WMTTHRH]}
            };

            // callbackFunc is passed unchanged to every command, so the caller sees the progress
            // of each one.
            foreach(SerialCommandBase sb in cmdsToSend)
            {
                if(sb.SendToIndicator(IndicatorComm, callbackFunc) == false)   
                {
                    // Stops immediately, so later parameters in the list are not attempted after a
                    // failure.
                    return false;
                }
            }
            
            return true;
        }
        #endregion SendToIndicatorImpl

        #region GetPrintData
        /// <summary>
        /// Explicit interface implementation, so it can be called only through an IChildPrint
        /// reference. It returns a header line and then one "Label: value" line, ending in CRLF,
        /// for each parameter, followed by a blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; longer output still grows
            // the builder rather than being cut off.
            StringBuilder sbPrint = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            // The header joins the controller's SectionToken with this scale's CommandSuffix; with
            // suffix "#1" it reads "<token>Scale #1".
            sbPrint.Append(pc.SectionToken + "Scale " + this.CommandSuffix + "\r\n");
            // String.Format calls each parameter object's ToString, so the printed value is
            // whatever that class returns; the ": " separator is passed as argument {0}.
            sbPrint.Append(String.Format("Capacity{0}{1}\r\n", ": ", Parameters[CMD_SC_CAPACITY]));
            sbPrint.Append(String.Format("Zero Track Band{0}{1}\r\n", ": ", Parameters[CMD_SC_ZTRKBND]));
            sbPrint.Append(String.Format("Zero Range{0}{1}\r\n", ": ", Parameters[CMD_SC_ZRANGE]));
            sbPrint.Append(String.Format("Motion Band{0}{1}\r\n", ": ", Parameters[CMD_SC_MOTBAND]));
            sbPrint.Append(String.Format("Standstill Time{0}{1}\r\n", ": ", Parameters[CMD_SC_SSTIME]));
            sbPrint.Append(String.Format("Accumulator{0}{1}\r\n", ": ", Parameters[CMD_SC_ACCUM]));
            sbPrint.Append(String.Format("Initial Zero{0}{1}\r\n", ": ", Parameters[CMD_SC_INITIALZERO]));
            sbPrint.Append(String.Format("Overload{0}{1}\r\n", ": ", Parameters[CMD_SC_OVERLOAD]));
            sbPrint.Append(String.Format("Tare Function{0}{1}\r\n", ": ", Parameters[CMD_SC_TAREFN]));
            sbPrint.Append(String.Format("Return to Zero Graduation{0}{1}\r\n", ": ", Parameters[CMD_SC_RTZGRAD]));
            sbPrint.Append(String.Format("Load Cell Wiring{0}{1}\r\n", ": ", Parameters[CMD_SC_SENSE]));
            sbPrint.Append(String.Format("Powerup Mode{0}{1}\r\n", ": ", Parameters[CMD_SC_POWER_UP_MODE]));
            sbPrint.Append(String.Format("Sample Rate{0}{1}\r\n", ": ", Parameters[CMD_SC_SMPRAT]));
            sbPrint.Append(String.Format("Digitial Filter Type{0}{1}\r\n", ": ", Parameters[CMD_SC_FILTERCHAIN]));
            sbPrint.Append(String.Format("3-Stage Filter Sensitivity{0}{1}\r\n", ": ", Parameters[CMD_SC_ABSENSITIVITY]));
            sbPrint.Append(String.Format("3-Stage Filter Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_ABTHRESHOLD]));
            sbPrint.Append(String.Format("3-Stage 1 Filter{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR1]));
            sbPrint.Append(String.Format("3-Stage 2 Filter{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR2]));
            sbPrint.Append(String.Format("3-Stage 3 Filter{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR3]));
            sbPrint.Append(String.Format("AB Digital Filter Sensitivity{0}{1}\r\n", ": ", Parameters[CMD_SC_DFSENS]));
            sbPrint.Append(String.Format("AB Digital Filter Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_DFTHRH]));
            sbPrint.Append(String.Format("Enable Rattletrap{0}{1}\r\n", ": ", Parameters[CMD_SC_RATLTRAP]));
            sbPrint.Append(String.Format("Damping Time Constant{0}{1}\r\n", ": ", Parameters[CMD_SC_DAMPINGVALUE]));
            sbPrint.Append(String.Format("Primary Format{0}{1}\r\n", ": ", Parameters[CMD_SC_PRI_FMT]));
            sbPrint.Append(String.Format("Primary Units{0}{1}\r\n", ": ", Parameters[CMD_SC_PRI_UNITS]));
            sbPrint.Append(String.Format("Secondary Units Enabled{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_ENABLED]));
            sbPrint.Append(String.Format("Secondary Format{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_FMT]));
            sbPrint.Append(String.Format("Secondary Units{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_UNITS]));
            sbPrint.Append(String.Format("Custom Units 1 Name{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITS1]));
            sbPrint.Append(String.Format("Custom Units 1 Multiplier{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITSMULT1]));
            sbPrint.Append(String.Format("Custom Units 2 Name{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITS2]));
            sbPrint.Append(String.Format("Custom Units 2 Multiplier{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITSMULT2]));
            sbPrint.Append(String.Format("Custom Units 3 Name{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITS3]));
            sbPrint.Append(String.Format("Custom Units 3 Multiplier{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITSMULT3]));
            // Calibration values are printed here even though SendToIndicatorImpl does not send
            // them.
            sbPrint.Append(String.Format("Zero Counts{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CD]));
            sbPrint.Append(String.Format("Span Counts{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CW]));
            sbPrint.Append(String.Format("Weight Value{0}{1}\r\n", ": ", Parameters[CMD_SC_WVAL]));
            sbPrint.Append(String.Format("Reference Zero{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CZ]));
            sbPrint.Append(String.Format("Linear Counts 1{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F1]));
            sbPrint.Append(String.Format("Linear Counts 2{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F2]));
            sbPrint.Append(String.Format("Linear Counts 3{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F3]));
            sbPrint.Append(String.Format("Linear Counts 4{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F4]));
            sbPrint.Append(String.Format("Linear Weight 1{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V1]));
            sbPrint.Append(String.Format("Linear Weight 2{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V2]));
            sbPrint.Append(String.Format("Linear Weight 3{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V3]));
            sbPrint.Append(String.Format("Linear Weight 4{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V4]));
            sbPrint.Append(String.Format("Weighment Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_WMTTHRH]));
            // These three statistics appear only in the printout; neither send method in this
            // class transmits them.
            sbPrint.Append(String.Format("Number of Weighments{0}{1}\r\n", ": ", Parameters[CMD_SC_NUMWEIGH]));
            sbPrint.Append(String.Format("Maximum Weighment{0}{1}\r\n", ": ", Parameters[CMD_SC_MAX_WEIGHT]));
            sbPrint.Append(String.Format("Date/Time of Weighment{0}{1}\r\n", ": ", Parameters[CMD_SC_MAX_DATE]));
            // The trailing blank line separates this section from whatever the print controller
            // appends next.
            sbPrint.Append("\r\n");

            return sbPrint.ToString();
        }
        #endregion GetPrintData

        #region SendCalibrationDataToIndicator
        /// <summary>
        /// Sends the zero, span, reference-zero, weight value and four pairs of linearisation
        /// counts and weights, returning false at the first failure. It returns true only when all
        /// twelve commands succeed.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // Enumerating a Hashtable follows the hash buckets of the keys, not the order written
            // here, so the send order of these commands is not the listed order.
            Hashtable cmdsToSend = new Hashtable()
            {              
                {CMD_SC_WVAL, base.Parameters[CMD_SC_WVAL]},
                {CMD_SC_LC_CD, base.Parameters[CMD_SC_LC_CD]},
                {CMD_SC_LC_CW, base.Parameters[CMD_SC_LC_CW]},
                {CMD_SC_LC_CZ, base.Parameters[CMD_SC_LC_CZ]},
                {CMD_SC_WLIN_F1, base.Parameters[CMD_SC_WLIN_F1]},
                {CMD_SC_WLIN_F2, base.Parameters[CMD_SC_WLIN_F2]},
                {CMD_SC_WLIN_F3, base.Parameters[CMD_SC_WLIN_F3]},
                {CMD_SC_WLIN_F4, base.Parameters[CMD_SC_WLIN_F4]},
                {CMD_SC_WLIN_V1, base.Parameters[CMD_SC_WLIN_V1]},
                {CMD_SC_WLIN_V2, base.Parameters[CMD_SC_WLIN_V2]},
                {CMD_SC_WLIN_V3, base.Parameters[CMD_SC_WLIN_V3]},
                {CMD_SC_WLIN_V4, base.Parameters[CMD_SC_WLIN_V4]}                               
            };
            foreach (DictionaryEntry cmd in cmdsToSend)
            {
                // The cast needs every value in the table to be a SerialCommandBase; any other
                // type would throw InvalidCastException.
                if (((SerialCommandBase)cmd.Value).SendToIndicator(IndicatorComm, callbackFunc) == false)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion SendCalibrationDataToIndicator

        #region GetRangeFormatString

        /// <summary>
        /// Builds a format string by putting the division digit into the last significant place of
        /// a decimal-point pattern. Patterns ending in "00" or "0" keep those zeros after the
        /// division.
        /// </summary>
        public static string GetRangeFormatString(string decimalPoint, string division)
        {
            // Removes every trailing 'D' character, so "5D" and "5" both give "5".
            division = division.TrimEnd(new char[] { 'D' });

            // For example, "8888800" with division "5" returns "8888" + "5" + "00" = "8888500".
            if (decimalPoint.Contains("00"))
            {
                return "8888" + division + "00";
            }
            else
            {
                // For example, "8888880" with division "2" returns "88888" + "2" + "0" =
                // "8888820". This test comes after the "00" test because "00" also contains "0".
                if (decimalPoint.Contains("0"))
                {
                    return "88888" + division + "0";
                }
                else
                {
                    // Drops the last character and appends the division; for example, "888.8888"
                    // with "5" returns "888.888" + "5" = "888.8885".
                    return decimalPoint.Substring(0, decimalPoint.Length - 1) + division;
                }
            }
        }

        #endregion GetRangeFormatString
    }
}
