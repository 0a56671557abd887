/*
 * Keeps one shared collection of five scale configurations, each keyed by its command suffix, and
 * fans every operation out to them. Printing, config export, loading, reloading defaults and
 * clearing the dirty flag loop over the scales and delegate to each one. Reading from and sending
 * to the indicator stop at the first scale that fails, unless upload errors are ignored. The
 * instance is normally obtained through Create, and Dispose clears it so that a later Create
 * builds a fresh one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{
    public class ScalesDataCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<ScaleData>, IEnumerable, IReloadDefaults
    {
        #region public constants...
        public const string SCALE_1_SUFFIX = "#1";
        public const string SCALE_2_SUFFIX = "#2";
        public const string SCALE_3_SUFFIX = "#3";
        public const string SCALE_4_SUFFIX = "#4";
        public const string SCALE_5_SUFFIX = "#5";
        #endregion

        #region private members...
        /// <summary>
        /// Shared by Create and Dispose; null until the first Create and again after Dispose.
        /// </summary>
        private static ScalesDataCollection m_singletonInstance;
        private Dictionary<string, ScaleData> m_scales;
        #endregion

        public ScalesDataCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #region IChildPrint interface
        //=================================================================================
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the scales
            // print more than that.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Loadcell Configuration\r\n");

            foreach (ScaleData scale in m_scales.Values)
            {
                sb.Append(((IChildPrint)scale).GetPrintData(pc));
            }

            return sb.ToString();
        }
        #endregion

        #region IEnumerable interfaces...
        //=================================================================================
        IEnumerator<ScaleData> IEnumerable<ScaleData>.GetEnumerator()
        {
            return m_scales.Values.GetEnumerator();
        }

        //=================================================================================
        public IEnumerator GetEnumerator()
        {
            return m_scales.Values.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Only the arguments of the first call are used; while an instance exists, later calls
        /// return it and ignore their own document and indicator.
        /// </summary>
        public static ScalesDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            m_singletonInstance = m_singletonInstance ?? new ScalesDataCollection(xmlDoc, indicator);

            return m_singletonInstance;
        }

        /// <summary>
        /// Only the static reference is cleared; the scales themselves are not disposed here.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public void ReloadDefaults()
        {
            foreach (ScaleData scale in m_scales.Values)
            {
                ((IReloadDefaults)scale).ReloadDefaults();
            }
        }

        /// <summary>
        /// Returns null rather than throwing for an unknown suffix, for example "#3" gives the
        /// third scale while "#6" gives null.
        /// </summary>
        public ScaleData GetScale(string commandSuffix)
        {
            return !m_scales.ContainsKey(commandSuffix) ? null : m_scales[commandSuffix];
        }

        #region protected members...
        //=================================================================================
        protected internal override string GetConfigData()
        {
            StringBuilder data = new StringBuilder(MaxDataLength);

            foreach (ScaleData scale in m_scales.Values)
            {
                data.Append(scale.GetConfigData());
            }

            return data.ToString();
        }

        //=================================================================================
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // When upload errors are ignored, every scale is asked and each result is discarded,
            // so this method returns true.
            foreach (ScaleData scale in m_scales.Values)
            {
                if (ignoreUploadErrors)
                {
                    scale.GetFromIndicator(indicatorComm, ignoreUploadErrors);
                }
                else
                {
                    // On the first failed read the method returns false at once, so the remaining
                    // scales are not read.
                    var requestSucceeded = scale.GetFromIndicator(indicatorComm);

                    if (!requestSucceeded) return false;
                }
            }

            return true;
        }

        //=================================================================================
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (ScaleData scale in m_scales.Values)
            {
                scale.Load(dicConfig);
            }
        }

        //=================================================================================
        protected override void MarkAsNotDirtyImpl()
        {
            foreach (ScaleData scale in m_scales.Values)
            {
                scale.MarkAsNotDirty();
            }
        }

        //=================================================================================
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // All stops at the first scale whose send returns false, so later scales are not sent,
            // and the result is false.
            return m_scales.Values.All(s => s.SendToIndicator(indicatorComm, callbackFunc));
        }
        #endregion

        #region private functions...
        //=================================================================================
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // The dictionary is rebuilt from scratch, with exactly five scales, each constructed
            // with the same suffix that serves as its key.
            m_scales = new Dictionary<string, ScaleData>
                {
                    { SCALE_1_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_1_SUFFIX) },
                    { SCALE_2_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_2_SUFFIX) },
                    { SCALE_3_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_3_SUFFIX) },
                    { SCALE_4_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_4_SUFFIX) },
                    { SCALE_5_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_5_SUFFIX) }
                };
        }
        #endregion

        #region public properties...
        //=================================================================================
        public override bool IsDirty => m_scales.Values.Aggregate(false, (current, scale) => current || scale.IsDirty);
        #endregion
    }
}
