/*
 * Holds analog output settings whose base constructor receives the XML document, the AnalogOut
 * dataset XPath and a command suffix. Before sending, it asks the indicator for its hardware and
 * pushes the settings only when the reported card id suits the suffix, stopping at the first
 * command that fails. The print path formats the stored parameters as a labelled text section for
 * a print controller.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev820.v314.Analog
{
	/// <summary>
	/// Contains the settings related to the Analog Output of the RevWeb.
	/// </summary>
	public class AnalogOut : Base.IndicatorChildBase, IChildPrint
    {
        #region Constants

        /// <summary>
        /// Card ids are matched against the second comma-separated field of the HARDWARE reply:
        /// suffix #2 accepts either id, and suffix #4 accepts only the dual card.
        /// </summary>
        private const string ANALOGOUTPUTCARD_ID = "04";
        private const string DUALANALOGOUTPUTCARD_ID = "17";
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
		public const string ANALOG_ALIAS_COMMAND = "ALG.ALIAS";
		public const string ANALOG_SOURCE_COMMAND = "ALG.SOURCE";
		public const string ANALOG_MODE_COMMAND = "ALG.MODE";
		public const string ANALOG_OFFSET_COMMAND = "ALG.OFFSET";
		public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT";
		public const string ANALOG_MIN_COMMAND = "ALG.MIN";
		public const string ANALOG_MAX_COMMAND = "ALG.MAX";
		public const string ANALOG_ZERO_COMMAND = "ALG.ZERO";
        public const string ANALOG_SPAN_COMMAND = "ALG.SPAN";
        public const string ANALOG_MINNEG_COMMAND = "ALG.MINNEG";
        public const string ANALOG_MAXNEG_COMMAND = "ALG.MAXNEG";
        #endregion

        #region Constructors

		/// <summary>
		/// The constructor does nothing itself and passes the dataset XPath, the fixed value 20 and
		/// the suffix straight to the base constructor.
		/// </summary>
		public AnalogOut( XmlDocument xmlDoc, Indicator indicator, string commandSuffix ) : base(xmlDoc, XPATH, indicator, 20, commandSuffix ) {}

        #endregion

		protected override bool SendToIndicatorImpl(Interfaces.IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            bool bValidId = false;

            // The reply is split on commas and field index 1 is taken as the card id, so a reply
            // such as "A,17" yields "17".
            string strResult = IndicatorComm.SendRawCommand("HARDWARE\r\n", 1, true, true, 500);
            string[] resultParams = strResult.Split(',');
            // A reply with fewer than two fields leaves bValidId false, so nothing is sent and the
            // method still returns true.
            if (resultParams.Length >= 2)
            {
                // Only the suffixes "#2" and "#4" can pass; any other suffix never matches, so the
                // download is skipped.
                if (((CommandSuffix == "#2") && (resultParams[1] == ANALOGOUTPUTCARD_ID
                        || resultParams[1] == DUALANALOGOUTPUTCARD_ID)))
                {
                    bValidId = true;
                }
                else if ((CommandSuffix == "#4") && (resultParams[1] == DUALANALOGOUTPUTCARD_ID))
                {
                    bValidId = true;
                }
            }
            if (bValidId)
            {

                // Commands go out in this list order, with source first, then alias, mode and the
                // remaining settings.
                ArrayList analogCommands = new ArrayList();
                analogCommands.Add(Parameters[ANALOG_SOURCE_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_ALIAS_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_MODE_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_OFFSET_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_ERRACT_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_MIN_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_MAX_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_ZERO_COMMAND]);
                analogCommands.Add(Parameters[ANALOG_SPAN_COMMAND]);
                
                foreach( object analogCommand in analogCommands ) 
                {
                    // Each entry is cast to SerialCommandBase, and the first send that reports
                    // false ends the loop and returns false, so the later commands are not sent.
                    if( ((Base.SerialCommandBase) analogCommand).SendToIndicator( IndicatorComm, callbackFunc ) == false )
                        return false;
                }
                return true;
            }
            else
            {
                // No matching card counts as success, so a missing output card does not fail the
                // overall send.
                return true;
            }
        }

		#region IChildPrint Implementation

		/// <summary>
		/// Writes a header line from the controller's section token and the suffix, then one
		/// labelled CRLF-terminated line per parameter, then a blank line. MaxPrintLength only sets
		/// the builder's initial capacity.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
            StringBuilder returnStr = new StringBuilder(MaxPrintLength);
            returnStr.Append(pc.SectionToken + "Analog Output " + CommandSuffix + "\r\n");
            returnStr.Append("Source: " + Parameters[ANALOG_SOURCE_COMMAND].ToString() + "\r\n");
            returnStr.Append("Mode: " + Parameters[ANALOG_MODE_COMMAND].ToString() + "\r\n");
            returnStr.Append("Offset: " + Parameters[ANALOG_OFFSET_COMMAND].ToString() + "\r\n");
            returnStr.Append("Error Action: " + Parameters[ANALOG_ERRACT_COMMAND].ToString() + "\r\n");
            returnStr.Append("Minimum Tracked: " + Parameters[ANALOG_MIN_COMMAND].ToString() + "\r\n");
            returnStr.Append("Maximum Tracked: " + Parameters[ANALOG_MAX_COMMAND].ToString() + "\r\n");
            returnStr.Append("Zero: " + Parameters[ANALOG_ZERO_COMMAND].ToString() + "\r\n");
            returnStr.Append("Span: " + Parameters[ANALOG_SPAN_COMMAND].ToString() + "\r\n");
            returnStr.Append("Minimum Negative: " + Parameters[ANALOG_MINNEG_COMMAND].ToString() + "\r\n");
            returnStr.Append("Maximum Negative: " + Parameters[ANALOG_MAXNEG_COMMAND].ToString() + "\r\n");
            
            returnStr.Append("\r\n");
            return returnStr.ToString();
        }

		#endregion
    }
}
