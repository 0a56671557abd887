/*
 * Holds one LoadcellAssignmentData per scale, keyed by a "#n" command suffix, and passes each
 * collection-level operation on to those children in the dictionary's enumeration order. The
 * operations are printing, config export, loading, reading from and sending to the indicator,
 * dirty tracking and reloading defaults. The constructor fills the dictionary right after the base
 * constructor runs, so the other members can assume all children exist. Reading from the indicator
 * and sending to it stop at the first failing child, except when upload errors are ignored.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.LoadcellAssignment
{
    public class LoadcellAssignmentCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        /// <summary>
        /// Sets how many children CreateChildren builds and is also passed to the base constructor,
        /// so the two stay in step.
        /// </summary>
        public const int MAX_SCALES = 4;


        /// <summary>
        /// Filled only by CreateChildren, with keys "#1" through "#4"; the same key is handed to
        /// each child as its command suffix.
        /// </summary>
        private Dictionary<string, LoadcellAssignmentData> m_LoadcellAssignments;

        #region Properties

        public override bool IsDirty
        {
            get
            {
                // ORs the children's flags, so the collection counts as dirty as soon as any one
                // scale's assignment is dirty.
                return m_LoadcellAssignments.Values.
                    Aggregate(false, (current, LoadcellAssignment) => current || LoadcellAssignment.IsDirty);
            }
        }

        #endregion

        #region Constructors

        public LoadcellAssignmentCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, LoadcellAssignmentCollection.MAX_SCALES)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #endregion

        #region IChildPrint

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The section heading is written once, and each child's print text follows it.
            sb.Append(pc.SectionToken + "LoadcellAssignment Configuration\r\n");
            foreach (LoadcellAssignmentData LoadcellAssignment in m_LoadcellAssignments.Values)
            {
                sb.Append(((IChildPrint)LoadcellAssignment).GetPrintData(pc));
            }
            return sb.ToString();
        }

        #endregion

        #region IEnumerable

        public IEnumerator GetEnumerator()
        {
            return m_LoadcellAssignments.Values.GetEnumerator();
        }

        #endregion

        #region IReloadDefaults

        public void ReloadDefaults()
        {
            foreach (LoadcellAssignmentData LoadcellAssignment in m_LoadcellAssignments.Values)
            {
                ((IReloadDefaults)LoadcellAssignment).ReloadDefaults();
            }
        }

        #endregion

        #region Member Functions

        public LoadcellAssignmentData GetLoadcellAssignment(string commandSuffix)
        {
            // An unknown suffix, such as "#5" or "1" without the hash, returns null instead of
            // throwing.
            return !m_LoadcellAssignments.ContainsKey(commandSuffix) ? null : m_LoadcellAssignments[commandSuffix];
        }

        #endregion

        #region Overrides

        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (LoadcellAssignmentData LoadcellAssignment in m_LoadcellAssignments.Values)
            {
                sb.Append(LoadcellAssignment.GetConfigData());
            }
            return sb.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (LoadcellAssignmentData LoadcellAssignment in m_LoadcellAssignments.Values)
            {
                // When errors are ignored, every child is read and its result discarded, so the
                // method always returns true; otherwise the first child that fails returns false
                // and the children after it are not read.
                if (ignoreUploadErrors)
                {
                    LoadcellAssignment.GetFromIndicator(indicatorComm, ignoreUploadErrors);
                }
                else if (!LoadcellAssignment.GetFromIndicator(indicatorComm))
                {
                    return false;
                }
            }
            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (LoadcellAssignmentData LoadcellAssignment in m_LoadcellAssignments.Values)
            {
                // Each child takes its own values from the shared dictionary.
                LoadcellAssignment.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (LoadcellAssignmentData LoadcellAssignment in m_LoadcellAssignments.Values)
            {
                LoadcellAssignment.MarkAsNotDirty();
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // All stops at the first child whose send returns false, so the remaining children are
            // not sent and the method returns false.
            return m_LoadcellAssignments.Values.All
                                    (LoadcellAssignment => LoadcellAssignment.SendToIndicator(indicatorComm, callbackFunc));
        }

        #endregion

        #region Private Methods

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_LoadcellAssignments = new Dictionary<string, LoadcellAssignmentData>();

            for (int scaleIndex = 0; scaleIndex < LoadcellAssignmentCollection.MAX_SCALES; ++scaleIndex)
            {
                // Suffixes are one-based: scaleIndex 0 gives "#1" and scaleIndex 3 gives "#4".
                string commandSuffix = string.Format("#{0}", scaleIndex + 1);
                m_LoadcellAssignments.Add(commandSuffix, new LoadcellAssignmentData(xmlDoc, indicator, commandSuffix));
            }
        }
        #endregion
    }
}
