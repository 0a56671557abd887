/*
 * Keeps one shared set of CommPort objects keyed by suffix. The set starts with ports #1 to #4,
 * and LoadChildren adds or drops a pair for each option card slot. Create hands out the shared
 * instance and Dispose clears it, so the next Create builds a fresh one. Loading, config text,
 * upload, download, dirty tracking and default reloading are each passed on to every port.
 * LoadImpl calls LoadChildren before loading the ports, so ports added for communications cards
 * also receive their configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Containers;
using EVTADOR.Revolution.rev1280.v301.Hardware;

namespace EVTADOR.Revolution.rev1280.v301.Communications {
    public sealed class CommPortCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<CommPort>, IReloadDefaults, IIRiteImport {
        #region Fields
        /// <summary>
        /// The instance is static, so every caller of Create shares the same ports until Dispose
        /// clears this field.
        /// </summary>
        private static CommPortCollection m_singletonInstance;

        private readonly Indicator m_indicator;
        private readonly XmlDocument m_xmlDoc;

        private Dictionary<string, CommPort> m_commPorts;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor is private, so instances come only from Create. CreateChildren runs
        /// before the fields are set, which is why it takes the document and indicator as
        /// arguments.
        /// </summary>
        private CommPortCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, 4) {
            CreateChildren(xmlDoc, indicator);
            this.m_xmlDoc = xmlDoc;
            this.m_indicator = indicator;
        }
        #endregion

        #region IChildPrint Members
        [Obfuscation(Exclude = true, Feature = "renaming")]
        string IChildPrint.GetPrintData(IPrintController pc) {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // The port blocks follow the header in the dictionary's enumeration order.
            sb.AppendFormat(EVTADOR.Revolution.rev1280.v301.Properties.Resources.CommPortCollection_GetPrintData__0_Comm_Port_Configuration_1_, pc.SectionToken, Environment.NewLine);

            foreach (CommPort commPort in m_commPorts.Values) {
                sb.Append(((IChildPrint)commPort).GetPrintData(pc));
            }

            return sb.ToString();
        }
        #endregion

        #region Overridden methods

        public override bool IsDirty {
            get {
                // This is true when any port is dirty; the collection's own base state is not
                // consulted.
                return m_commPorts.Values.Aggregate(false, (current, port) => current || port.IsDirty);
            }
        }

        #endregion

        #region Public methods
        public void Dispose() {
            // Only the shared reference is cleared; the ports are left as they are. The next
            // Create builds a new collection from its own arguments.
            m_singletonInstance = null;
        }
        #endregion

        #region IEnumerable Implementations

        /// <summary>
        /// Both enumerators yield the CommPort objects, not their suffix keys.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() {
            return m_commPorts.Values.GetEnumerator();
        }

        IEnumerator<CommPort> IEnumerable<CommPort>.GetEnumerator() {
            return m_commPorts.Values.GetEnumerator();
        }
        #endregion

        #region IIRiteImport Members
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public string GetImportConfig() {
            StringBuilder config = new StringBuilder(MaxDataLength);

            config.AppendFormat(EVTADOR.Revolution.rev1280.v301.Properties.Resources.CommPortCollection_GetImportConfig____Serial_Port_Aliases_0_, Environment.NewLine);
            foreach (CommPort commPort in this.m_commPorts.Values) {
                // Each port becomes one constant line. For example, alias Port1 on suffix #1 gives
                // "Port1     : constant integer := 1;". Aliases longer than ten characters are
                // written in full, without truncation.
                config.Append(string.Format("{0, -10}", commPort[CommPort.ALIAS_COMMAND]));  // The '-10' is just formatting for padding at this time.
                config.Append(": constant integer := ");
                config.Append(string.Format("{0};", commPort.CommandSuffix.TrimStart('#')));
                config.Append(Environment.NewLine);
            }
            config.Append(Environment.NewLine);

            return config.ToString();
        }
        #endregion

        #region IReloadDefaults Members
        [Obfuscation(Exclude = true, Feature = "renaming")]
        public void ReloadDefaults() {
            // Each port's defaults are reloaded through its IReloadDefaults implementation.
            foreach (var commPort in m_commPorts.Values) {
                ((IReloadDefaults)commPort).ReloadDefaults();
            }
        }
        #endregion

        #region Private methods

        public static CommPortCollection Create(XmlDocument xmlDoc, Indicator indicator) {
            // Only the first call uses its arguments. Later calls return the existing collection
            // even if they pass a different document or indicator.
            return m_singletonInstance ?? (m_singletonInstance = new CommPortCollection(xmlDoc, indicator));
        }

        // =============================================================================

        protected override void LoadImpl(Dictionary<string, string> dicConfig) {
            // The port set is brought in line with the current option cards first, so the
            // configuration is applied to exactly the ports that should exist.
            LoadChildren();

            foreach (var commPort in m_commPorts.Values) {
                commPort.Load(dicConfig);
            }
        }

        // =============================================================================

        protected internal override string GetConfigData() {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (CommPort commPort in m_commPorts.Values) {                
                sb.Append(commPort.GetConfigData());                
            }

            return sb.ToString();
        }

        // =============================================================================

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors) {
            foreach (CommPort commPort in m_commPorts.Values) {
                // In strict mode the first port that fails ends the upload with false, and later
                // ports are not read. With ignoreUploadErrors every port is read, the results are
                // ignored, and true is returned.
                if (!ignoreUploadErrors) {
                    if (!commPort.GetFromIndicator(indicatorComm)) {
                        return false;
                    }
                }
                else {
                    commPort.GetFromIndicator(indicatorComm, true);
                }
            }

            return true;
        }

        // =============================================================================

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc) {
            // All stops at the first port whose send fails, leaving the remaining ports unsent.
            return m_commPorts.Values.All(port =>
                port.SendToIndicator(indicatorComm, callbackFunc)
                );
        }

        // =============================================================================

        protected override void MarkAsNotDirtyImpl() {
            foreach (CommPort commPort in m_commPorts.Values) {
                commPort.MarkAsNotDirty();
            }
        }

        // =============================================================================

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator) {
            // These are the four fixed ports; each key matches the suffix given to its port.
            m_commPorts = new Dictionary<string, CommPort>() {
                    { "#1", new CommPort(xmlDoc, indicator, "#1") },
                    { "#2", new CommPort(xmlDoc, indicator, "#2") },
                    { "#3", new CommPort(xmlDoc, indicator, "#3") },
                    { "#4", new CommPort(xmlDoc, indicator, "#4") }
                };
        }

        // =============================================================================

        public void LoadChildren() {
            // Option card slot i (looked up as "#i") owns ports #(2i+5) and #(2i+6): slot 0 gives
            // #5 and #6, slot 1 gives #7 and #8.
            for (int i = 0; i < this.m_indicator.HardwareCards.OptionCards.Count; i++) {
                string currentSuffix = string.Format("#{0}", i);
                int y = (i * 2) + 5;

                if (m_indicator.HardwareCards.OptionCards[currentSuffix] == HardwareCollection.OptionCard.Communications) {
                    for (int x = 0; x < 2; x++) {
                        string commandSuffix = string.Format("#{0}", y);
                        // A port that already exists is kept, so its loaded values survive
                        // repeated calls.
                        if (!m_commPorts.ContainsKey(commandSuffix)) {
                            m_commPorts.Add(commandSuffix, new CommPort(this.m_xmlDoc, this.m_indicator, commandSuffix));
                        }

                        y++;
                    }
                }
                else {
                    // Any other card type removes the pair, so a slot changed away from
                    // communications drops both of its ports.
                    for (int x = 0; x < 2; x++) {
                        string commandSuffix = string.Format("#{0}", y);
                        if (m_commPorts.ContainsKey(commandSuffix)) {
                            m_commPorts.Remove(commandSuffix);
                        }

                        y++;
                    }
                }
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Hides the internal base class implementation, since the object hierarchy for this class
        /// makes it so that only children are held reference to as named fields of this class.
        /// </summary>
        /// <param name="commandSuffix"></param>
        /// <returns></returns>
        public new CommPort GetCommPort(string commandSuffix) {
            // An unknown suffix returns null instead of throwing; for example, #5 is absent unless
            // slot 0 holds a communications card.
            if (!m_commPorts.ContainsKey(commandSuffix)) {
                return null;
            }

            return m_commPorts[commandSuffix];
        }

        #endregion
    }
}
