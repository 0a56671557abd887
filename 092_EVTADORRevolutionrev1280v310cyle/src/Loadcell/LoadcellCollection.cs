/*
 * Builds a fixed set of 24 loadcell records keyed "#1" to "#24" and passes each configuration
 * operation on to all of them: printing, loading from a config dictionary, uploading from the
 * indicator, sending, reloading defaults and clearing or checking the dirty state. The dictionary
 * is filled once, in the constructor, so every other member assumes it is populated.
 */
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Loadcell
{
	public class LoadcellCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
	{
        public const int MAX_LOADCELLS = 24;
        private Dictionary<string, LoadcellData> m_Loadcells;

        /// <summary>
        /// Children are created only after the base constructor has run, so base code that runs
        /// during construction sees no loadcells.
        /// </summary>
        public LoadcellCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, string.Empty, indicator, 4) { CreateChildren(xmlDoc, indicator); }

        string IChildPrint.GetPrintData(IPrintController pc) {
            var result = new StringBuilder(MaxPrintLength);

            result.Append(pc.SectionToken + "Loadcell Configuration" + "\r\n");
            foreach(LoadcellData Loadcell in m_Loadcells.Values) { result.Append(((IChildPrint)Loadcell).GetPrintData(pc)); }
            return result.ToString();
        }
        public IEnumerator GetEnumerator() { return m_Loadcells.Values.GetEnumerator(); }
        public void ReloadDefaults() { foreach(LoadcellData Loadcell in m_Loadcells.Values) ((IReloadDefaults)Loadcell).ReloadDefaults(); }
        /// <summary>
        /// Returns null for any key not built by CreateChildren, such as "#25" or "1" without the
        /// hash.
        /// </summary>
        public LoadcellData GetLoadcell(string commandSuffix) { return m_Loadcells.ContainsKey(commandSuffix) ? m_Loadcells[commandSuffix] : null; }
        protected internal override string GetConfigData() {
            var data = new StringBuilder(MaxDataLength);
            foreach(LoadcellData loadcell in m_Loadcells.Values) data.Append(loadcell.GetConfigData());
            return data.ToString();
        }
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors) {
            foreach(LoadcellData Loadcell in m_Loadcells.Values) {
                // In strict mode the first failed loadcell stops the upload and returns false. In
                // lenient mode every loadcell is read and the result is always true.
                if(!ignoreUploadErrors) { if(!Loadcell.GetFromIndicator(indicatorComm)) return false; }
                else Loadcell.GetFromIndicator(indicatorComm, ignoreUploadErrors);
            }
            return true;
        }
        protected override void LoadImpl(Dictionary<string, string> dicConfig) { foreach(LoadcellData Loadcell in m_Loadcells.Values) Loadcell.Load(dicConfig); }
        protected override void MarkAsNotDirtyImpl() { foreach(LoadcellData Loadcell in m_Loadcells.Values) Loadcell.MarkAsNotDirty(); }
        /// <summary>
        /// All stops at the first loadcell whose send returns false, so later loadcells are not
        /// sent.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, System.Func<string, bool> callbackFunc) { return m_Loadcells.Values.All(Loadcell => Loadcell.SendToIndicator(indicatorComm, callbackFunc)); }
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator) {
            m_Loadcells = new Dictionary<string, LoadcellData>();
            for(int LoadcellNumber = 0; LoadcellNumber < MAX_LOADCELLS; LoadcellNumber++) {
                // The suffix is one-based: index 0 gives "#1" and index 23 gives "#24".
                string commandSuffix = string.Format("#{0}", LoadcellNumber + 1);
                m_Loadcells.Add(commandSuffix, new LoadcellData(xmlDoc, indicator, commandSuffix));
            }
        }
        /// <summary>
        /// True if any loadcell is dirty; once current is true, || skips reading IsDirty on the
        /// rest.
        /// </summary>
        public override bool IsDirty { get { return m_Loadcells.Values.Aggregate(false, (current, Loadcell) => current || Loadcell.IsDirty); } }
    }
}
