/*
 * Holds the analog output channels of an indicator in one shared static instance, keyed by command
 * suffix. Loading first derives the channel set from the indicator's option cards, adding or
 * removing AnalogOut entries, then loads each channel from the configuration dictionary. Printing,
 * import text, config data and sending all walk that dictionary, so they share its enumeration
 * order, which Dictionary does not define. Create hands out the shared instance and Dispose clears
 * it so the next Create builds a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.Annotations;
using EVTADOR.Revolution.rev1280.Hardware;
using EVTADOR.Revolution.rev1280.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Properties;

namespace EVTADOR.Revolution.rev1280.Analog
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public sealed class AnalogOutCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<AnalogOut>, IIRiteImport
    {
        private static AnalogOutCollection m_singletonInstance;
        /// <summary>
        /// Keyed by suffix such as #1; the ContainsKey checks before Add avoid the exception Add
        /// throws on a duplicate key and keep already loaded channels in place.
        /// </summary>
        private readonly Dictionary<String, AnalogOut> m_analogOuts;

        private readonly Indicator m_indicator;
        /// <summary>
        /// Kept so LoadChildren can construct new AnalogOut children.
        /// </summary>
        private readonly XmlDocument m_xmlDoc;

        private AnalogOutCollection(XmlDocument xmlDoc, Indicator indicator) : base (xmlDoc, "", indicator, 32)
        {
            m_analogOuts = new Dictionary<String, AnalogOut>();
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }

        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.AppendFormat(Resources.AnalogOutCollection_GetPrintData_Analog_Out_Configuration, pc.SectionToken, Environment.NewLine);

            foreach (AnalogOut ao in m_analogOuts.Values)
                sb.Append(((IChildPrint)ao).GetPrintData(pc));

            return sb.ToString();
        }


        /// <summary>
        /// Only clears the static reference; the dictionary and its children are left untouched.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public IEnumerator GetEnumerator()
        {
            return m_analogOuts.Values.GetEnumerator();
        }
        IEnumerator<AnalogOut> IEnumerable<AnalogOut>.GetEnumerator()
        {
            return m_analogOuts.Values.GetEnumerator();
        }

        /// <summary>
        /// Emits one constant per channel, alias left-aligned in 10 characters. An alias printing
        /// as AlgOut1 on suffix #1 gives "AlgOut1   : constant integer := 1;"; longer names are not
        /// cut.
        /// </summary>
        public string GetImportConfig()
        {
            var sb = new StringBuilder(MaxDataLength);
            sb.AppendFormat(Resources.AnalogOutCollection_GetImportConfig____Analog_Output_Aliases, Environment.NewLine);

            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                sb.Append(string.Format("{0, -10}", ao["ALG.ALIAS"]));
                sb.Append(": constant integer := ");
                sb.Append(string.Format("{0};", ao.CommandSuffix.TrimStart('#')));
                sb.Append(Environment.NewLine);
            }
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }


        /// <summary>
        /// Later calls return the first instance and ignore their arguments, even a different
        /// document or indicator, until Dispose resets it.
        /// </summary>
        public static AnalogOutCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new AnalogOutCollection(xmlDoc, indicator));
        }

        /// <summary>
        /// Children are rebuilt from the current cards first, so a channel added for a new card is
        /// loaded in the same pass.
        /// </summary>
        protected override void LoadImpl(Dictionary<String, String> dicConfig)
        {
            LoadChildren();

            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                ao.Load(dicConfig);
            }
        }

        /// <summary>
        /// Card index i maps to suffixes #(2i+1) and #(2i+2): card #0 gives #1 and #2, card #1
        /// gives #3 and #4. A single card adds the first, a dual card both, any other type removes
        /// both; the add branches never remove.
        /// </summary>
        public void LoadChildren()
        {
            for (int baseRelayCard = 0; baseRelayCard < m_indicator.HardwareCards.OptionCards.Count; baseRelayCard++)
            {
                int dualCmd = baseRelayCard + 2 + baseRelayCard;
                int singleCmd = dualCmd - 1;

                string singleCmdSuffix = String.Format(@"#{0}", singleCmd);
                string dualCmdSuffix = String.Format(@"#{0}", dualCmd);

                string relayCardCmd = String.Format(@"#{0}", baseRelayCard);
                var selected = m_indicator.HardwareCards.OptionCards[relayCardCmd];
                
                switch (selected)
                {
                    case HardwareCollection.OptionCard.SingleAnalogOut:
                        if (!m_analogOuts.ContainsKey(singleCmdSuffix))
                        {
                            m_analogOuts.Add(singleCmdSuffix, new AnalogOut(m_xmlDoc, m_indicator, singleCmdSuffix));
                        }
                        break;
                    case HardwareCollection.OptionCard.DualAnalogOut:
                        if (!m_analogOuts.ContainsKey(singleCmdSuffix))
                        {
                            m_analogOuts.Add(singleCmdSuffix, new AnalogOut(m_xmlDoc, m_indicator, singleCmdSuffix));
                        }
                        if (!m_analogOuts.ContainsKey(dualCmdSuffix))
                        {
                            m_analogOuts.Add(dualCmdSuffix, new AnalogOut(m_xmlDoc, m_indicator, dualCmdSuffix));
                        }
                        break;
                    default:
                        m_analogOuts.Remove(singleCmdSuffix);
                        m_analogOuts.Remove(dualCmdSuffix);
                        break;
                }
            }
        }

        /// <summary>
        /// Sends every channel whatever each result is, and itself returns true.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (AnalogOut ao in m_analogOuts.Values)
            {
                ao.SendToIndicator(indicatorComm, callbackFunc);
            }
            return true;
        }

        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (AnalogOut ao in m_analogOuts.Values)
                sb.Append(ao.GetConfigData());

            return sb.ToString();
        }

        /// <summary>
        /// Returns null rather than throwing when no channel has that suffix.
        /// </summary>
        public AnalogOut GetAnalogOut(string commandSuffix)
        {
            return m_analogOuts.ContainsKey(commandSuffix) ? m_analogOuts[commandSuffix] : null;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by the caller alter this
        /// collection.
        /// </summary>
        public Dictionary<string, AnalogOut> GetAnalogOutputs()
        {
            return m_analogOuts;
        }
    }
}
