/*
 * Holds a fixed set of 24 loadcell configurations and passes each collection-level operation on to
 * them: loading, printing, the dirty check, marking clean, reloading defaults, and reading from or
 * sending to the indicator. The loadcells are created once in the constructor and keyed by a
 * suffix from "#1" through "#24". The collection keeps no settings of its own. IsDirty, the config
 * data and the print text are all derived by walking the dictionary values.
 */
namespace EVTADOR.Revolution.revqube3.Loadcell
{
	using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using revqube3.Base;
    using revqube3.Extensions;

    public class LoadcellCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region Constants

        /// <summary>
        /// Upper bound of the loop in CreateChildren, so it also decides which suffixes GetLoadcell
        /// can find.
        /// </summary>
        public const int MAX_LOADCELLS = 24;
        #endregion

        #region Member Variables

        /// <summary>
        /// Keyed by command suffix such as "#3"; it is filled only in CreateChildren and nothing
        /// adds to or removes from it afterwards.
        /// </summary>
        private Dictionary<string, LoadcellData> m_Loadcells;
        #endregion

        #region Constructors

        public LoadcellCollection(XmlDocument xmlDoc, Indicator indicator): base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }
        #endregion
        #region Properties

        override public bool IsDirty
		{
			get 
			{
				// True when any loadcell reports dirty; once current is true the || skips the
				// remaining IsDirty reads, though Aggregate still visits every element.
				return m_Loadcells.Values.Aggregate(false, (current, Loadcell) => current || Loadcell.IsDirty);
			}
		}

        #endregion

        #region Member Functions
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder result = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            result.Append((string) (pc.SectionToken + "Loadcell Configuration" + "\r\n"));

            foreach (LoadcellData Loadcell in m_Loadcells.Values)
            {
                result.Append(((IChildPrint)Loadcell).GetPrintData(pc));
            }

            return result.ToString();
        }

        //Supports foreach in class
        public IEnumerator GetEnumerator()
        {
            return m_Loadcells.Values.GetEnumerator();
        }

        public void ReloadDefaults()
        {
            // Go through every loadcell and reload those defaults
            foreach (LoadcellData Loadcell in m_Loadcells.Values)
            {
                ( (IReloadDefaults) Loadcell ).ReloadDefaults();
            }
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown suffix, so "#0" or "#25" give null and
        /// callers must check the result.
        /// </summary>
        public LoadcellData GetLoadcell(string commandSuffix)
        {
            if (!m_Loadcells.ContainsKey(commandSuffix))
            {
                return null;
            }
            return (m_Loadcells[commandSuffix]);
        }

        protected internal override string GetConfigData()
        {
            StringBuilder result = new StringBuilder(IndicatorChildBase.MaxDataLength);

            foreach (LoadcellData Loadcell in m_Loadcells.Values)
            {
                result.Append(Loadcell.GetConfigData());
            }

            return result.ToString();
                
        }

        /// <summary>
        /// With ignoreUploadErrors every loadcell is read, its result is discarded and the method
        /// returns true; otherwise the first failing loadcell ends the loop and the later loadcells
        /// are not read.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (LoadcellData Loadcell in m_Loadcells.Values)
            {
                if (ignoreUploadErrors)
                {
                    Loadcell.GetFromIndicator(indicatorComm, ignoreUploadErrors);
                }
                else if (!Loadcell.GetFromIndicator(indicatorComm))
                {
                    return false;
                }
            }

            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (LoadcellData Loadcell in m_Loadcells.Values)
            {
                Loadcell.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (LoadcellData Loadcell in m_Loadcells.Values)
            {
                Loadcell.MarkAsNotDirty();
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // All stops at the first loadcell whose send returns false, so the loadcells after it
            // are not sent and the method returns false.
            return (m_Loadcells.Values.All(Loadcell => Loadcell.SendToIndicator(indicatorComm, callbackFunc)));
        }

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_Loadcells = new Dictionary<string, LoadcellData>();

            for (int lcCount = 0; lcCount < MAX_LOADCELLS; lcCount++)
            {
                // lcCount 0 gives "#1" and 23 gives "#24", so suffixes are one-based and match
                // what GetLoadcell expects.
                string LoadcellSuffix = (string.Format("#{0}", lcCount + 1));
                m_Loadcells.Add(LoadcellSuffix, new LoadcellData(xmlDoc, indicator, LoadcellSuffix));
            }
        }

        #endregion

    }
}
