using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Concurrent;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.Base;
using EVTADOR.Revolution.rev1280.v310.cyleDex3;

namespace EVTADOR.Revolution.rev1280.v310.Communications.JunctionBox3
{
    // this class stores a collection of iQub3 Junction Box Data, where each junction box contains
    // with a set of 4 junction box platforms, which in turn can contain up to 24 cyleDex3 loadcells
    public sealed class JunctionBox3Collection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<JunctionBox3Data>
    {
        #region Constants
        public const int MAX_PLATFORMS = 4;
        public const int MAX_SYSTEMS = 1;
        public const int MAX_LOADCELLS = 24;
        #endregion

        #region Member variables
        static JunctionBox3Collection m_singletonInstance = null;
        private Dictionary<string, JunctionBox3Data> m_junctionBoxes3;
        #endregion

        #region Singleton creator
        /// <summary>
        /// Creates a singleton cyleDex3 JunctionBox3Collection object
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <returns></returns>
        public static JunctionBox3Collection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Only the first call builds the collection; later calls return that same instance and
            // ignore their arguments until Dispose clears it.
            return m_singletonInstance ?? (m_singletonInstance = new JunctionBox3Collection(xmlDoc, indicator));
        }
        #endregion

        /// <summary>
        /// Constructor which creates a set of junction box data containers based on the specified indicator
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        private JunctionBox3Collection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 0)
        {
            CreateChildren(xmlDoc, indicator);
        }

        /// <summary>
        /// Function which collects information from member junctions and prints the collated data
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.AppendFormat(Properties.Resources.JunctionBoxCollection_GetPrintData__0_cyleDex_Junction_Box_Configuration_1_, pc.SectionToken, Environment.NewLine);

            // Print any junction boxes
            foreach (JunctionBox3Data box3 in m_junctionBoxes3.Values)
                sb.Append(((IChildPrint)box3).GetPrintData(pc));

            return sb.ToString();
        }

        /// <summary>
        /// Function which allows this singleton object to be cleaned up and recreated
        /// </summary>
        /// <returns></returns>
        public void Dispose()
        {
            // Clearing the static reference lets the next Create build a fresh collection, for
            // example after a different indicator is opened.
            m_singletonInstance = null;
        }

        /// <summary>
        /// Iterator function which returns the enumerator for all junction boxes
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return m_junctionBoxes3.Values.GetEnumerator();
        }

        IEnumerator<JunctionBox3Data> IEnumerable<JunctionBox3Data>.GetEnumerator()
        {
            return m_junctionBoxes3.Values.GetEnumerator();
        }

        /// <summary>
        /// Function which initializes all the child configurations based on the configuration specified
        /// </summary>
        /// <param name="dicConfig"></param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (JunctionBox3Data box3 in m_junctionBoxes3.Values)
                box3.Load(dicConfig);
        }

        /// <summary>
        /// Function which collates the configuration from all the different objects within this collection
        /// and returns data which can be stored in the indicator recipe
        /// </summary>
        /// <returns></returns>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Get any junction boxes
            foreach (JunctionBox3Data box3 in m_junctionBoxes3.Values)
                sb.Append(box3.GetConfigData());

            return sb.ToString();
        }

        /// <summary>
        /// Function which retrieves the data from the various junction box components within this collection
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <param name="ignoreUploadErrors"></param>
        /// <returns></returns>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // Iterate through all junction boxes and fire off the get from indicator calls
            foreach (JunctionBox3Data box3 in m_junctionBoxes3.Values)
            {
                // With ignoreUploadErrors set, a failing box does not stop the reads for the
                // remaining boxes; otherwise the first failure ends the upload.
                if (ignoreUploadErrors)
                {
                    box3.GetFromIndicator(indicatorComm, true);
                }
                else
                {
                    if (!box3.GetFromIndicator(indicatorComm))
                        return false;
                }
            }

            return true;
        }
 
        /// <summary>
        /// Function which sends the data from the various cyleDex junction box fields to the indicator
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <param name="callbackFunc"></param>
        /// <returns></returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Every NCELLS reset for every active junction box goes into one batch, so the old
            // platform setups are cleared before any new configuration is written.
            StringBuilder clearOldCommand = new StringBuilder();
            List<JunctionBox3Data> junctionBoxesToSend = new List<JunctionBox3Data>();

            // Clear out old cyleDex3 junction box configurations before trying to send any cyleDex3 commands
            foreach (JunctionBox3Data box3 in m_junctionBoxes3.Values)
            {
                // The suffix carries a leading '#', so "#PORT3" becomes port number "#3" here;
                // GetCommPort must accept that form.
                if (box3.CommandSuffix.Contains("PORT"))
                {
                    string portNum = box3.CommandSuffix.Replace("PORT", "");
                    CommPort port = Indicator.CommPorts.GetCommPort(portNum);
                    // A port box is sent only when the port exists and its EDP input is set to
                    // CYLEDEX3; boxes on other ports are skipped completely, clear command included.
                    if (port != null && ((SerialCommandList)port["EDP.INPUT"]).MachineValue == "CYLEDEX3")
                    {
                        junctionBoxesToSend.Add(box3);

                        // Clear out the LCs on the platforms
                        for (int platformNum = 0; platformNum < JunctionBox3Collection.MAX_PLATFORMS; ++platformNum)      // Set up to 4 junction box platforms
                            clearOldCommand.AppendFormat(String.Format("SJ{0}.SC.NCELLS#{1}=NONE\r", box3.CommandSuffix, (platformNum+1)));
                    }
                }
                else if (box3.CommandSuffix.Contains("TCPC1"))
                {
                    // Unlike serial ports, the TCP channels are looked up on Indicator.EthernetTcp
                    // by their fixed INPUT setting name.
                    if (((SerialCommandList)Indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == "CYLEDEX3")
                    {
                        junctionBoxesToSend.Add(box3);

                        // Clear out the LCs on the platforms
                        for (int platformNum = 0; platformNum < JunctionBox3Collection.MAX_PLATFORMS; ++platformNum)      // Set up to 4 junction box platforms
                            clearOldCommand.AppendFormat(String.Format("SJ{0}.SC.NCELLS#{1}=NONE\r", box3.CommandSuffix, (platformNum + 1)));
                    }
                }
                else if (box3.CommandSuffix.Contains("TCPC2"))
                {
                    if (((SerialCommandList)Indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == "CYLEDEX3")
                    {
                        junctionBoxesToSend.Add(box3);

                        // Clear out the LCs on the platforms
                        for (int platformNum = 0; platformNum < JunctionBox3Collection.MAX_PLATFORMS; ++platformNum)      // Set up to 4 junction box platforms
                            clearOldCommand.AppendFormat(String.Format("SJ{0}.SC.NCELLS#{1}=NONE\r", box3.CommandSuffix, (platformNum + 1)));
                    }
                }
                else if (box3.CommandSuffix.Contains("TCPC3"))
                {
                    if (((SerialCommandList)Indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == "CYLEDEX3")
                    {
                        junctionBoxesToSend.Add(box3);

                        // Clear out the LCs on the platforms
                        for (int platformNum = 0; platformNum < JunctionBox3Collection.MAX_PLATFORMS; ++platformNum)      // Set up to 4 junction box platforms
                            clearOldCommand.AppendFormat(String.Format("SJ{0}.SC.NCELLS#{1}=NONE\r", box3.CommandSuffix, (platformNum + 1)));
                    }
                }
            }

            // The boxes are configured only if the clear batch succeeds, so new settings never
            // land on platforms that still hold old cell counts.
            bool retVal = TransmitParameters(indicatorComm, callbackFunc, clearOldCommand.ToString());
            // Any stops at the first box that fails, so the boxes after it are not sent at all.
            if (retVal && junctionBoxesToSend.Any(box => !box.SendToIndicator(indicatorComm, callbackFunc))) retVal = false;

            return retVal;
        }

        /// <summary>
        /// Function which marks the various members of the junction box 3 data collections as not dirty
        /// </summary>
        protected override void MarkAsNotDirtyImpl()
        {
            foreach (JunctionBox3Data box3 in m_junctionBoxes3.Values)
                box3.MarkAsNotDirty();
        }

        /// <summary>
        /// Function which creates the necessary child junction box data objects based on the specified port
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // The keys are the command suffixes, including the '#', so GetJunctionBox and the SJ
            // command prefixes must use that exact form.
            m_junctionBoxes3 = new Dictionary<string, JunctionBox3Data>();

            // Since MCI now supports viewing of the Cyledex3 and the Junction box, we cannot discriminate the addition of the junction box to the collection.
            JunctionBox3Data junctionBox3Data = new JunctionBox3Data(xmlDoc, indicator, "#PORT1");
            m_junctionBoxes3.Add("#PORT1", junctionBox3Data);
            // Starting at 1 skips PORT1, which was added above; with MaxSerialPorts = 3 this adds
            // #PORT2 and #PORT3.
            for (int i = 1; i < this.Indicator.MaxSerialPorts; i++)
            {
                string portString = string.Format("#PORT{0}", i + 1);
                m_junctionBoxes3.Add(portString, new JunctionBox3Data(xmlDoc, indicator, portString));
            }

            // The three TCP channels are always added after the serial ports, so enumeration,
            // printing and sending follow this order.
            m_junctionBoxes3.Add("#TCPC1", new JunctionBox3Data(xmlDoc, indicator, "#TCPC1"));
            m_junctionBoxes3.Add("#TCPC2", new JunctionBox3Data(xmlDoc, indicator, "#TCPC2"));
            m_junctionBoxes3.Add("#TCPC3", new JunctionBox3Data(xmlDoc, indicator, "#TCPC3"));
        }

        /// <summary>
        /// Function which returns the relevant junction box data object for the specified command suffix
        /// </summary>
        /// <param name="commandSuffix"></param>
        /// <returns></returns>
        public JunctionBox3Data GetJunctionBox(string commandSuffix)
        {
            // An unknown suffix returns null instead of throwing.
            return m_junctionBoxes3.ContainsKey(commandSuffix) ? m_junctionBoxes3[commandSuffix] : null;
        }

        /// <summary>
        /// Indicates whether the indicator configuration needs to be saved based on the data in this collection
        /// </summary>
        public override bool IsDirty => m_junctionBoxes3.Values.Aggregate(false, (current, jb) => current || jb.IsDirty);
    }
}
