/*
 * ScaleData holds one indicator's scale settings and calibration values as serial-command
 * parameters, built from the XML document and the XPath passed to the base class. Every parameter
 * is looked up in the inherited Parameters collection by its command string. Through IChildPrint
 * it renders a subset of those parameters as a labelled text section.
 * SendCalibrationDataToIndicator pushes only the calibration parameters to the indicator, one
 * command at a time, and stops at the first command that fails.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;

using EVTADOR.Revolution.revcw90eu.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90eu.v1.Scale {
    public class ScaleData : IndicatorChildBase, IChildPrint {

		#region Constants

		/// <summary>
		/// The leading // lets the Dataset element with type 'Scales' match at any depth, as long
		/// as its path runs through Revolution/Indicator.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
		/// <summary>
		/// Max number of scale components defined.
		/// </summary>
        public const int MAX_SCALE_COMPONENTS = 1;

        /// <summary>
        /// These strings are also the keys into Parameters, so renaming one changes which parameter
        /// the print and send code finds.
        /// </summary>
        public const string CMD_SC_ALIAS = "SC.ALIAS";
        public const string CMD_SC_GRADS = "SC.GRADS";
        public const string CMD_SC_SPLIT = "SC.SPLIT";											
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_SSTIME = "SC.SSTIME";
        public const string CMD_SC_OVRLOAD = "SC.OVRLOAD";
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
        public const string CMD_SC_DFSENS = "SC.DFSENS";
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";
		public const string CMD_SC_PWRUPMD = "SC.PWRUPMD";
        public const string CMD_SC_TAREFN = "SC.TAREFN";
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const string CMD_SC_ACCUM = "SC.ACCUM";
        public const string CMD_SC_VISIBLE = "SC.VISIBLE";

		//Calibration Commands
		public const string CMD_SC_WVAL = "SC.WVAL";
		/// <summary>
		/// The print section labels F1 to F5 as linear counts and V1 to V5 as linear weights.
		/// </summary>
		public const string CMD_SC_WLIN_F1 = "SC.WLIN.F1";
		public const string CMD_SC_WLIN_F2 = "SC.WLIN.F2";
		public const string CMD_SC_WLIN_F3 = "SC.WLIN.F3";
		public const string CMD_SC_WLIN_F4 = "SC.WLIN.F4";
		public const string CMD_SC_WLIN_F5 = "SC.WLIN.F5";
		public const string CMD_SC_WLIN_V1 = "SC.WLIN.V1";
		public const string CMD_SC_WLIN_V2 = "SC.WLIN.V2";
		public const string CMD_SC_WLIN_V3 = "SC.WLIN.V3";
		public const string CMD_SC_WLIN_V4 = "SC.WLIN.V4";
		public const string CMD_SC_WLIN_V5 = "SC.WLIN.V5";
		public const string CMD_SC_LC_CD = "SC.LC.CD";
		public const string CMD_SC_LC_CW = "SC.LC.CW";
		public const string CMD_SC_LC_CZ = "SC.LC.CZ";

		//Cw90EU specific commands.
		public const string CMD_SC_SEC_UNITS = "SC.SEC";
        /// <summary>
        /// The print section labels SC.SEC and SC.TER as the secondary and tertiary units.
        /// </summary>
        public const string CMD_SC_TER_UNITS = "SC.TER";
        public const string CMD_SC_THRESHOLD = "SC.THRESH";

		/// <summary>
		/// Unlike the other commands these two have no SC. prefix; they are printed but not part of
		/// the calibration send.
		/// </summary>
		public const string CMD_ACCTIM = "ACCTIM";
		public const string CMD_EXPRES = "EXPRES";
		#endregion Constants

		#region ctor
		public ScaleData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 100) {

			// Called after the base constructor, so a freshly constructed object starts clean and
			// does not count as a user change.
			MarkAsNotDirty();
			return;
		}
		#endregion ctor

		#region IChildPrint

		/// <summary>
		/// Because this is an explicit interface implementation, it can only be called through an
		/// IChildPrint reference. Each line is "label: value" followed by CRLF, and the ?. makes a
		/// null parameter print as the label with an empty value. Of the non-calibration commands,
		/// ALIAS, SPLIT, DIGFLTR2, DIGFLTR3 and VISIBLE are not printed.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc) {
			// MaxPrintLength only sets the starting capacity, and the builder grows past it if the
			// text is longer.
			StringBuilder strBldr = new StringBuilder(MaxPrintLength);

			//Print out section token and parent object
			strBldr.Append(pc.SectionToken + "Scale " + this.CommandSuffix + "\r\n");

			//Print out all child object public properties
			strBldr.Append("Graduations: " + Parameters[CMD_SC_GRADS]?.ToString() + "\r\n");
            strBldr.Append("Zero Track Band: " + Parameters[CMD_SC_ZTRKBND]?.ToString() + "\r\n");
            strBldr.Append("Zero Range: " + Parameters[CMD_SC_ZRANGE]?.ToString() + "\r\n");
            strBldr.Append("Motion Band: " + Parameters[CMD_SC_MOTBAND]?.ToString() + "\r\n");
            strBldr.Append("Standstill Time: " + Parameters[CMD_SC_SSTIME]?.ToString() + "\r\n");
            strBldr.Append("Overload: " + Parameters[CMD_SC_OVRLOAD]?.ToString() + "\r\n");
            strBldr.Append("Tare Function: " + Parameters[CMD_SC_TAREFN]?.ToString() + "\r\n");
            strBldr.Append("Powerup Mode: " + Parameters[CMD_SC_PWRUPMD]?.ToString() + "\r\n");
            strBldr.Append("Threshold: " + Parameters[CMD_SC_THRESHOLD]?.ToString() + "\r\n");
            // Only the first digital filter stage (DIGFLTR1) is printed under this label.
            strBldr.Append("Digital Filter: " + Parameters[CMD_SC_DIGFLTR1]?.ToString() + "\r\n");
            strBldr.Append("Digital Filter Sensitivity: " + Parameters[CMD_SC_DFSENS]?.ToString() + "\r\n");
            strBldr.Append("Digital Filter Threshold: " + Parameters[CMD_SC_DFTHRH]?.ToString() + "\r\n");
            strBldr.Append("Sample Rate: " + Parameters[CMD_SC_SMPRAT]?.ToString() + "\r\n");
            strBldr.Append("Primary Decimal Point: " + Parameters[CMD_SC_PRI_DECPNT]?.ToString() + "\r\n");
            strBldr.Append("Primary Display Divisions: " + Parameters[CMD_SC_PRI_DSPDIV]?.ToString() + "\r\n");
            strBldr.Append("Primary Units: " + Parameters[CMD_SC_PRI_UNITS]?.ToString() + "\r\n");
            strBldr.Append("Secondary Units: " + Parameters[CMD_SC_SEC_UNITS]?.ToString() + "\r\n");
            strBldr.Append("Tertiary Units: " + Parameters[CMD_SC_TER_UNITS]?.ToString() + "\r\n");
            strBldr.Append("Accumulator: " + Parameters[CMD_SC_ACCUM]?.ToString() + "\r\n");
            strBldr.Append("Accumulator Time: " + Parameters[CMD_ACCTIM]?.ToString() + "\r\n");
            strBldr.Append("Expanded Resolution: " + Parameters[CMD_EXPRES]?.ToString() + "\r\n");
			// The calibration block starts here and lists the same 14 values that
			// SendCalibrationDataToIndicator sends.
			strBldr.Append("Zero Counts: " + Parameters[CMD_SC_LC_CD]?.ToString() + "\r\n");
			strBldr.Append("Weight Value: " + Parameters[CMD_SC_WVAL]?.ToString() + "\r\n");
			strBldr.Append("Span Counts: " + Parameters[CMD_SC_LC_CW]?.ToString() + "\r\n");
			strBldr.Append("Reference Zero: " + Parameters[CMD_SC_LC_CZ]?.ToString() + "\r\n");
			strBldr.Append("Linear Counts 1: " + Parameters[CMD_SC_WLIN_F1]?.ToString() + "\r\n");
			strBldr.Append("Linear Counts 2: " + Parameters[CMD_SC_WLIN_F2]?.ToString() + "\r\n");
			strBldr.Append("Linear Counts 3: " + Parameters[CMD_SC_WLIN_F3]?.ToString() + "\r\n");
			strBldr.Append("Linear Counts 4: " + Parameters[CMD_SC_WLIN_F4]?.ToString() + "\r\n");
			strBldr.Append("Linear Counts 5: " + Parameters[CMD_SC_WLIN_F5]?.ToString() + "\r\n");
			strBldr.Append("Linear Weight 1: " + Parameters[CMD_SC_WLIN_V1]?.ToString() + "\r\n");
			strBldr.Append("Linear Weight 2: " + Parameters[CMD_SC_WLIN_V2]?.ToString() + "\r\n");
			strBldr.Append("Linear Weight 3: " + Parameters[CMD_SC_WLIN_V3]?.ToString() + "\r\n");
			strBldr.Append("Linear Weight 4: " + Parameters[CMD_SC_WLIN_V4]?.ToString() + "\r\n");
			strBldr.Append("Linear Weight 5: " + Parameters[CMD_SC_WLIN_V5]?.ToString() + "\r\n");

			//Print out a trailing blank line after section data sent.
			strBldr.Append("\r\n");

			// The section ends with a blank line, so the next section's token starts on its own
			// line.
			return strBldr.ToString();
		}

		#endregion IChildPrint

		#region Public Methods

		/// <summary>
		/// Returns true only if all 14 calibration commands (WVAL, three LC values, five WLIN
		/// counts and five WLIN weights) report success. Commands sent before a failure are not
		/// undone, so the indicator may be left partly calibrated.
		/// </summary>
		public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc) {
			// A Hashtable enumerates by hash bucket, not in insertion order, so the send order is
			// not the order listed here. Duplicate keys in this initializer would throw an
			// ArgumentException.
			IDictionaryEnumerator iDictEnum = new Hashtable() {
				{ CMD_SC_WVAL,	Parameters[CMD_SC_WVAL] },

				{ CMD_SC_LC_CD,	Parameters[CMD_SC_LC_CD] },
				{ CMD_SC_LC_CW,	Parameters[CMD_SC_LC_CW] },
				{ CMD_SC_LC_CZ,	Parameters[CMD_SC_LC_CZ] },

				{ CMD_SC_WLIN_F1,	Parameters[CMD_SC_WLIN_F1] },
				{ CMD_SC_WLIN_F2,	Parameters[CMD_SC_WLIN_F2] },
				{ CMD_SC_WLIN_F3,	Parameters[CMD_SC_WLIN_F3] },
				{ CMD_SC_WLIN_F4,	Parameters[CMD_SC_WLIN_F4] },
				{ CMD_SC_WLIN_F5,	Parameters[CMD_SC_WLIN_F5] },

				{ CMD_SC_WLIN_V1,	Parameters[CMD_SC_WLIN_V1] },
				{ CMD_SC_WLIN_V2,	Parameters[CMD_SC_WLIN_V2] },
				{ CMD_SC_WLIN_V3,	Parameters[CMD_SC_WLIN_V3] },
				{ CMD_SC_WLIN_V4,	Parameters[CMD_SC_WLIN_V4] },
				{ CMD_SC_WLIN_V5,	Parameters[CMD_SC_WLIN_V5] },

			}.GetEnumerator();

			while(iDictEnum.MoveNext()) {
				// The first cast unboxes the DictionaryEntry and the second requires each stored
				// parameter to be a SerialCommandBase. The callback is passed along to each
				// command's own send.
				if(!((SerialCommandBase)((DictionaryEntry)iDictEnum.Current).Value).SendToIndicator(IndicatorComm, callbackFunc)) {
					return false;	//Fail on first command that fails.
				}
			}

			// Reached only after every enumerated command returned true.
			return true;
		}
		#endregion Public Methods

		#region Properties

		/// <summary>
		/// Always true, so calibration is reported as supported without checking the indicator.
		/// </summary>
		public bool ScaleSupportsCalibration { get { return true; } }
		#endregion Properties
	}
}
