/*
 * Keeps one shared collection of analog output channels, keyed by command suffix, with one or two
 * channels per option card depending on the card type. Create builds the instance on its first
 * call and returns that same instance until Dispose clears the static reference. Loading first
 * rebuilds the channel set from the hardware cards and then loads each channel from the
 * configuration dictionary. Sending, config data, printing and the alias import text are each
 * produced by walking the channels in the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Hardware;
using EVTADOR.Revolution.Interfaces;

using RevProperties = EVTADOR.Revolution.rev1280.v301.Properties;

namespace EVTADOR.Revolution.rev1280.v301.Analog {
    public sealed class AnalogOutCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<AnalogOut>, IIRiteImport {
        /// <summary>
        /// Shared instance returned by Create; Dispose sets it to null so that the next Create
        /// builds a new one.
        /// </summary>
        private static AnalogOutCollection m_singletonInstance;

        /// <summary>
        /// Channels keyed by suffix such as "#1". An entry survives repeated LoadChildren calls for
        /// as long as its card still provides that channel.
        /// </summary>
        private readonly Dictionary<string, AnalogOut> m_analogOuts;
        private readonly Indicator m_indicator;
        private readonly XmlDocument m_xmlDoc;

        #region Singleton

        /// <summary>
        /// Private, so Create is the only way to build one; the dictionary stays empty until
        /// LoadChildren fills it.
        /// </summary>
        private AnalogOutCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, 32) {
            m_analogOuts = new Dictionary<string, AnalogOut>();
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }

        /// <summary>
        /// The header line carries the print controller's section token and is followed by each
        /// channel's own block.
        /// </summary>
        public string GetPrintData(IPrintController pc) {
            var sb = new StringBuilder(MaxPrintLength);

            sb.AppendFormat(RevProperties.Resources.AnalogOutCollection_GetPrintData_Analog_Out_Configuration, pc.SectionToken, Environment.NewLine);

            foreach(var analogOut in m_analogOuts.Values) {
                sb.Append(((IChildPrint) analogOut).GetPrintData(pc));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Only the static reference is cleared; the channels and this instance are left as they
        /// are.
        /// </summary>
        public void Dispose() {
            m_singletonInstance = null;
        }

        #region IEnumerable

        /// <summary>
        /// Both enumerators walk the dictionary values, so a foreach over the collection yields
        /// AnalogOut objects.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() {
            return m_analogOuts.Values.GetEnumerator();
        }

        IEnumerator<AnalogOut> IEnumerable<AnalogOut>.GetEnumerator() {
            return m_analogOuts.Values.GetEnumerator();
        }

        #endregion

        #endregion Singleton

        /// <summary>
        /// Writes one constant declaration per channel: the alias text left-aligned in ten columns,
        /// then ": constant integer := ", then the suffix number, so suffix "#3" ends the line with
        /// "3;".
        /// </summary>
        public string GetImportConfig() {
            var sb = new StringBuilder(IndicatorChildBase.MaxDataLength);
            sb.AppendFormat(RevProperties.Resources.AnalogOutCollection_GetImportConfig____Analog_Output_Aliases, Environment.NewLine);

            foreach(var analogOut in m_analogOuts.Values) {
                sb.Append(string.Format("{0, -10}", analogOut["ALG.ALIAS"]));
                sb.Append(": constant integer := ");
                sb.Append(string.Format("{0};", analogOut.CommandSuffix.TrimStart('#')));
                sb.Append(Environment.NewLine);
            }

            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        #region Public

        public static AnalogOutCollection Create(XmlDocument xmlDoc, Indicator indicator) {
            // The arguments are used only when no instance exists yet; later calls with a
            // different document or indicator get the existing collection.
            return m_singletonInstance ?? (m_singletonInstance = new AnalogOutCollection(xmlDoc, indicator));
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig) {
            // Children are rebuilt first, so that Load reaches the channels the current cards
            // provide.
            LoadChildren();

            foreach(var analogOut in m_analogOuts.Values) {
                analogOut.Load(dicConfig);
            }
        }

        public  void LoadChildren() {
            // Card index s owns channels 2s+1 and 2s+2. For s = 1, upperSuffix is "#3",
            // lowerSuffix is "#4", and the card is looked up as "#1".
            for(var sensor = 0; sensor < m_indicator.HardwareCards.OptionCards.Count; sensor++) {
                var upperChannel = 2 + sensor + sensor;
                var lowerChannel = upperChannel - 1;
                var upperSuffix = string.Format("#{0}", lowerChannel);
                var lowerSuffix = string.Format("#{0}", upperChannel);
                var hwSuffix = string.Format("#{0}", sensor);

                switch(m_indicator.HardwareCards.OptionCards[hwSuffix]) {
                    // A single card keeps only its upperSuffix channel and drops its partner.
                    // Existing entries are reused, not replaced.
                    case HardwareCollection.OptionCard.SingleAnalogOut:
                        if(!m_analogOuts.ContainsKey(upperSuffix)) {
                            m_analogOuts.Add(upperSuffix,  new AnalogOut(m_xmlDoc, m_indicator, upperSuffix));
                        }
                        m_analogOuts.Remove(lowerSuffix);
                        break;
                    case HardwareCollection.OptionCard.DualAnalogOut:
                        if(!m_analogOuts.ContainsKey(upperSuffix)) {
                            m_analogOuts.Add(upperSuffix, new AnalogOut(m_xmlDoc, m_indicator, upperSuffix));
                        }

                        if(!m_analogOuts.ContainsKey(lowerSuffix)) {
                            m_analogOuts.Add(lowerSuffix, new AnalogOut(m_xmlDoc, m_indicator, lowerSuffix));
                        }
                        break;
                    // Any other card type removes both channels; Remove on a missing key does
                    // nothing.
                    default: 
                        m_analogOuts.Remove(upperSuffix);
                        m_analogOuts.Remove(lowerSuffix);
                        break;
                }
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc) {
            // Every channel is sent whatever the earlier channels returned, and the method returns
            // true regardless of their results.
            foreach(var serialCommand in m_analogOuts.Values) {
                serialCommand.SendToIndicator(indicatorComm, callbackFunc);
            }

            return true;
        }

        protected internal override string GetConfigData() {
            var sb = new StringBuilder(MaxDataLength);

            foreach(var analogOut in m_analogOuts.Values) {
                sb.Append(analogOut.GetConfigData());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns null rather than throwing when no channel has the given suffix.
        /// </summary>
        public AnalogOut GetAnalogOut(string commandSuffix) {
            if(m_analogOuts.ContainsKey(commandSuffix)) {
                return m_analogOuts[commandSuffix];
            }

            return null;
        }

        /// <summary>
        /// Returns the collection's own dictionary, so changes made through it change this
        /// collection.
        /// </summary>
        public Dictionary<string, AnalogOut> GetAnalogOutputs() {
            return m_analogOuts;
        }

        #endregion Public
    }
}
