using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Linq;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.Base;
using EVTADOR.Revolution.rev1280.v310.cyleDex3;

namespace EVTADOR.Revolution.rev1280.v310.Communications.JunctionBox3
{
    public sealed class JunctionBox3Data : IndicatorChildBase, IChildPrint
    {
        private const string XPATH = "";

        /// <summary>
        /// Constructor which creates an cyleDex3 Junction Box data object for the specified command suffix.
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <param name="commandSuffix"></param>
        public JunctionBox3Data(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 200, commandSuffix)
        {
            // Every box gets its own cyleDex3 model built from the same XML document, so settings
            // for different ports are kept apart.
            CyleDex3 = new cyleDex3.Indicator(xmlDoc);
        }

        /// <summary>
        /// Constructor which creates an cyleDex3 Junction Box object using a previous creation
        /// as a copy
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <param name="commandSuffix"></param>
        /// <param name="junctionBoxData"></param>
        public JunctionBox3Data(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, JunctionBox3Data junctionBoxData)
            : base(xmlDoc, XPATH, junctionBoxData, indicator, commandSuffix)
        {
            CyleDex3 = new cyleDex3.Indicator(xmlDoc);
            Dictionary<string, string> dicCopy = new Dictionary<string, string>();
            foreach (string commandLine in junctionBoxData.CyleDex3.GetWriteableConfiguration().Replace("\n", "").Split('\r'))
            {
                string[] data = commandLine.Split('=');
                if (data.Length == 2)
                    dicCopy[data[0]] = data[1];
            }
            if (dicCopy.Count > 0)
                CyleDex3.Load(dicCopy);
        }

        #region Print data method
        /// <summary>
        /// Returns the data needed for printing this cyleDex3 Platform data. 
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Junction Box " + this.CommandSuffix + Environment.NewLine);

            IChildPrint jbChildPrint = ((IChildPrint)this.CyleDex3);
            if (jbChildPrint != null)
                sb.Append(jbChildPrint.GetPrintData(pc));

            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        #endregion


        /// <summary>
        /// Function which goes through the send-able configuration for this specific cyleDex 3 data object and returns the configuration
        /// </summary>
        /// <returns></returns>
        protected internal override string GetConfigData()
        {
            // Lines are split on CR once LF is removed, and only lines with exactly one '=' are
            // kept, so a value that contains '=' is dropped.
            string[] configCommands = CyleDex3.GetWriteableConfiguration().Replace("\n", "").Split('\r');
            StringBuilder sb = new StringBuilder();
            foreach (string commandLine in configCommands)
            {
                string[] data = commandLine.Split('=');
                if (data.Length == 2)
                    sb.Append("SJ" + CommandSuffix + "." + data[0] + "=" + data[1] + "\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// A function which indicates whether we have a configuration or a calibration command. 
        /// We don't want to send calibration data on a configuration command, because it automatically 
        /// zero's the indictor and destroys our calibration data.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool IsCalibrationCommand(string command)
        {
            return ((command.StartsWith("IQ3.SC.CALTYPE#"))
                || (command.StartsWith("IQ3.SC.WVAL#"))
                || (command.StartsWith("IQ3.SC.WLIN."))
                || (command.StartsWith("IQ3.SC.LC.CD#"))
                || (command.StartsWith("IQ3.SC.LC.CW#"))
                || (command.StartsWith("IQ3.SC.SAMPLE")));
        }

        /// <summary>
        /// A function which indicates whether the command is configuration data or if it is read-only data which cannot be set.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool IsReadOnlyCommand(string command)
        {
            return ((command.StartsWith("IQ3.SC.NUMWEIGH"))
                || (command.StartsWith("IQ3.SC.MAX_WEIGHT"))
                || (command.StartsWith("IQ3.SC.MAX_DATE"))
                || (command.StartsWith("IQ3.SC.EMULSNAP")));
        }



        /// <summary>
        /// Function for sending the indicator configuration commands to the indicator. 
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <param name="callbackFunc"></param>
        /// <returns></returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            string[] configCommands = CyleDex3.GetSendableConfiguration().Replace("\n", "").Split('\r');
            StringBuilder sb = new StringBuilder();
            foreach (string commandLine in configCommands)
            {
                string[] data = commandLine.Split('=');
                // A command is sent only if it is neither calibration nor read-only; both checks
                // test the name before the "IQ3." prefix is removed.
                if ((data.Length == 2) && !IsCalibrationCommand(data[0]) && !IsReadOnlyCommand(data[0]))
                    sb.Append("SJ" + CommandSuffix + "." + data[0] + "=" + data[1] + "\r\n");
            }
            // Removing "IQ3." turns "SJ#PORT1.IQ3.SC.X=1" into "SJ#PORT1.SC.X=1"; any other "IQ3."
            // text in a value is removed too.
            string commands = sb.ToString().Replace("IQ3.", "");

            return TransmitParameters(indicatorComm, callbackFunc, commands);
        }

        /// <summary>
        /// Function which allows the user to download calibration data (which is stored in the same loadcell fields) to the indicator
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <param name="callbackFunc"></param>
        /// <returns></returns>
        public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            string[] configCommands = CyleDex3.GetSendableConfiguration().Replace("\n", "").Split('\r');
            StringBuilder sb = new StringBuilder();
            foreach (string commandLine in configCommands)
            {
                string[] data = commandLine.Split('=');
                // Only calibration fields pass here, the opposite of the configuration send, so
                // calibration is written only when this is called explicitly.
                if ((data.Length == 2) && IsCalibrationCommand(data[0]))
                    sb.Append("SJ" + CommandSuffix + "." + data[0] + "=" + data[1] + "\r\n");
            }
            string commands = sb.ToString().Replace("IQ3.", "");

            return TransmitParameters(indicatorComm, callbackFunc, commands);
        }

        /// <summary>
        /// Function which initializes all the child configurations based on the configuration specified
        /// </summary>
        /// <param name="dicConfig"></param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            Dictionary<string, string> dicChildConfig = new Dictionary<string, string>();

            // For suffix "#PORT1", key "SJ#PORT1.SC.NCELLS#1" loads into the cyleDex3 model as
            // "SC.NCELLS#1".
            string childKey = "SJ" + CommandSuffix + ".";
            foreach (string key in dicConfig.Keys)
            {
                if (key.StartsWith(childKey))
                {
                    // Replace removes every match of the prefix, not only the leading one; the
                    // keys are assumed to contain it just once.
                    string datakey = key.Replace(childKey, "");
                    string dataValue = dicConfig[key];
                    dicChildConfig.Add(datakey, dataValue);
                }
            }

            // When the recipe has no keys for this box, its cyleDex3 model keeps its current values.
            if (dicChildConfig.Count > 0)
                CyleDex3.Load(dicChildConfig);
        }

        public cyleDex3.Indicator CyleDex3 { get; private set; }
    }
}
