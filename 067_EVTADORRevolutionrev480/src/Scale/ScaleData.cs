/*
 * Holds the settings of one scale. Each setting is stored in Parameters under its serial command
 * string as a command object that can send itself, and the settings are loaded from the Scales
 * dataset of the indicator XML. Printing walks a fixed list of keys and writes one labelled line
 * per setting. Downloading is split in two: the regular send skips the weight value and the two
 * load-cell counts, and the calibration send delivers only those three in a fixed order, so a full
 * download needs both calls.
 */
namespace EVTADOR.Revolution.rev480.v311.Scale {
#region Using Directives
using System;
using System.Collections;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev480.v311.Base;
#endregion

   public class ScaleData : IndicatorChildBase, IChildPrint
   {
      #region Members.Constants
      public const int MAX_SCALE_COMPONENTS = 1;
      /// <summary>
      /// XPath handed to both base constructors; it matches Dataset elements with type Scales that
      /// sit under a Revolution/Indicator path anywhere in the document.
      /// </summary>
      private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
      #endregion

      #region Constructors
      /// <summary>
      /// This overload takes a second ScaleData and forwards it to the base constructor, where the
      /// other overload passes a number instead.
      /// </summary>
      public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, ScaleData scaleData) :
         base(xmlDoc, XPATH, scaleData, indicator, commandSuffix) {
      } /* Constructor */

      public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
         base(xmlDoc, XPATH, indicator, 100, commandSuffix) {
      } /* Constructor */
      #endregion

      #region Serial Command Strings
      // These variables are defined as public since they are accessed
      // from outside this class.
      public const string CMD_SC_DFSENS    = "SC.DFSENS";
      public const string CMD_SC_DFTHRH    = "SC.DFTHRH";
      public const string CMD_SC_DIGFIL    = "SC.DIGFIL";
      public const string CMD_SC_DSPRAT    = "SC.DSPRAT";
      public const string CMD_SC_GRADS     = "SC.GRADS";
      public const string CMD_SC_INIZR     = "SC.INIZR";
      public const string CMD_SC_LC_CW     = "SC.LC.CW";
      public const string CMD_SC_LC_CD     = "SC.LC.CD";
      public const string CMD_SC_MOTBAND   = "SC.MOTBAND";
      public const string CMD_SC_OVRLOAD   = "SC.OVRLOAD";
      public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";
      public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";
      public const string CMD_SC_PRI_UNITS	= "SC.PRI.UNITS";
      public const string CMD_SC_RDMOT     = "SC.RD-MOT";
      public const string CMD_SC_RDSTA     = "SC.RD-STA";
      public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";
      public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV";
      public const string CMD_SC_SEC_UNITS	= "SC.SEC.UNITS";
      public const string CMD_SC_SMPRAT    = "SC.SMPRAT";
      public const string CMD_SC_TAREFN    = "SC.TAREFN";
      public const string CMD_SC_WVAL   = "SC.WVAL";
      public const string CMD_SC_ZRANGE    = "SC.ZRANGE";
      public const string CMD_SC_ZTRKBND   = "SC.ZTRKBND";
      #endregion

      #region IChildPrint implementation
      /// <summary>
      /// Builds the report from a section header, then one "Label: value" line per setting in a
      /// fixed order, each value taken from the parameter's ToString, and ends with a blank line.
      /// Every key used here must map to an object in Parameters, because the lookup result is
      /// called without a null check.
      /// </summary>
      string IChildPrint.GetPrintData(IPrintController pc)
      {
         StringBuilder printData = new StringBuilder(MaxPrintLength);

         // The header is the controller's section token, then Scale and the command suffix; with
         // the empty suffix the collection uses, it reads "Scale " followed by the line break.
         printData.Append(pc.SectionToken+"Scale " + CommandSuffix + "\r\n");
         printData.Append("Graduations: " + Parameters[CMD_SC_GRADS].ToString() + "\r\n");
         printData.Append("Zero Track Band: " + Parameters[CMD_SC_ZTRKBND].ToString() + "\r\n");
         printData.Append("Zero Range: " + Parameters[CMD_SC_ZRANGE].ToString() + "\r\n");
         printData.Append("Initial Zero: " + Parameters[CMD_SC_INIZR].ToString() + "\r\n");
         printData.Append("Motion Band: " + Parameters[CMD_SC_MOTBAND].ToString() + "\r\n");
         printData.Append("RD-SAT: " + Parameters[CMD_SC_RDSTA].ToString() + "\r\n");
         printData.Append("RD-MOT: " + Parameters[CMD_SC_RDMOT].ToString() + "\r\n");
         printData.Append("Overload: " + Parameters[CMD_SC_OVRLOAD].ToString() + "\r\n");
         printData.Append("Sample Rate: " + Parameters[CMD_SC_SMPRAT].ToString() + "\r\n");
         printData.Append("Display Rate: " + Parameters[CMD_SC_DSPRAT].ToString() + "\r\n");
         printData.Append("Digital Filter: " + Parameters[CMD_SC_DIGFIL].ToString() + "\r\n");
         printData.Append("Digital Filter Sensitivity: " + Parameters[CMD_SC_DFSENS].ToString() + "\r\n");
         printData.Append("Digital Filter Threshold: " + Parameters[CMD_SC_DFTHRH].ToString() + "\r\n");
         printData.Append("Tare Function: " + Parameters[CMD_SC_TAREFN].ToString() + "\r\n");
         printData.Append("Primary Decimal Point: " + Parameters[CMD_SC_PRI_DECPNT].ToString() + "\r\n");
         printData.Append("Primary Display Divisions: " + Parameters[CMD_SC_PRI_DSPDIV].ToString() + "\r\n");
         printData.Append("Primary Units: " + Parameters[CMD_SC_PRI_UNITS].ToString() + "\r\n");
         printData.Append("Secondary Decimal Point: " + Parameters[CMD_SC_SEC_DECPNT].ToString() + "\r\n");
         printData.Append("Secondary Display Divisions: " + Parameters[CMD_SC_SEC_DSPDIV].ToString() + "\r\n");
         printData.Append("Secondary Units: " + Parameters[CMD_SC_SEC_UNITS].ToString() + "\r\n");
         printData.Append("Weight Value: " + Parameters[CMD_SC_WVAL].ToString() + "\r\n");
         printData.Append("Span Counts: " + Parameters[CMD_SC_LC_CW].ToString() + "\r\n");
         printData.Append("Reference Zero: " + Parameters[CMD_SC_LC_CD].ToString() + "\r\n");
         printData.Append("\r\n");

         return printData.ToString();
      } /* GetPrintData */
      #endregion

      #region Methods.Protected.Overriden
      /// <summary>
      /// Sends each parameter in the dictionary's enumeration order, so no order is imposed apart
      /// from holding back the three calibration commands. It returns false at the first command
      /// whose send fails, leaving the rest unsent, and returns true once every remaining command
      /// was sent.
      /// </summary>
      protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
      {
         foreach (DictionaryEntry entry in Parameters)
         {
            string commandString = entry.Key.ToString();
            // The three keys skipped here are exactly the ones that SendCalibrationDataToIndicator
            // sends.
            if (commandString == ScaleData.CMD_SC_WVAL || commandString == ScaleData.CMD_SC_LC_CW || commandString == ScaleData.CMD_SC_LC_CD)
               continue; // COMM: CMD*SC.WVAL MUST be sent after CMD*SC.LC.CW and CMD*SC.LC.CD. The Weight Value *SC.WVAL is "earned". 
            // Each value is cast to SerialCommandBase, so every entry in Parameters must be one.
            if (!((SerialCommandBase)entry.Value).SendToIndicator(IndicatorComm, callbackFunc))
               return false;
         }
         return true;
      } /* SendToIndicatorImpl */
      #endregion

      #region Methods.Public
      /// <summary>
      /// Sends only the calibration commands, in the order SC.LC.CW, SC.LC.CD, SC.WVAL, and returns
      /// false at the first failed send. Each of the three must map to a command object in
      /// Parameters, because the value copied into the local table is cast and called without a
      /// null check.
      /// </summary>
      public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
      {
         // A Hashtable gives no order guarantee, so the three commands are sent below by walking
         // a fixed list of keys in the required order.
         Hashtable sendCalibOnly = new Hashtable();
         sendCalibOnly.Add(ScaleData.CMD_SC_WVAL, Parameters[ScaleData.CMD_SC_WVAL]);
         sendCalibOnly.Add(ScaleData.CMD_SC_LC_CW, Parameters[ScaleData.CMD_SC_LC_CW]);
         sendCalibOnly.Add(ScaleData.CMD_SC_LC_CD, Parameters[ScaleData.CMD_SC_LC_CD]);
         // Example: if sending SC.LC.CD fails, the loop returns false after SC.LC.CW has gone out,
         // and SC.WVAL is never sent.
         foreach (string key in new string[] { ScaleData.CMD_SC_LC_CW, ScaleData.CMD_SC_LC_CD, ScaleData.CMD_SC_WVAL })
         {
            if (!((SerialCommandBase)sendCalibOnly[key]).SendToIndicator(IndicatorComm, callbackFunc))
               return false;
         }
         return true;
      } /* SendCalibrationDataToIndicator */
      #endregion
   
   } /* ScaleData */

} /* EVTADOR.Revolution.rev480.Scale namespace */
