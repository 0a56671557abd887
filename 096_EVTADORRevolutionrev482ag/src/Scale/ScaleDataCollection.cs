/*
 * Keeps a single, process-wide collection of scales, stored in a Hashtable under string keys. The
 * constructor creates exactly one ScaleData under "#1" with an empty suffix. Download, upload,
 * load, config export, mark-not-dirty, reload-defaults and the dirty check all loop over each
 * stored scale. Create builds the instance only once; later calls return that same object until
 * Dispose clears the static reference.
 */
namespace EVTADOR.Revolution.rev482ag.Scale
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.rev482ag.Base;
    using EVTADOR.Revolution.Interfaces;

    public class ScaleDataCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable
    {
        public const int MAX_ATOD_COUNT = 1;
        public const int MAX_SCALES = 1;
        public const string SCALE_1_KEY = "#1";

        #region Private Data Members

        /// <summary>
        /// Filled once by CreateChildren during construction; every other member reads it.
        /// </summary>
        private Hashtable m_scales;

        #endregion

        /// <summary>
        /// Stops at the first scale whose send fails and returns false; an empty collection returns
        /// true.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (ScaleData scale in m_scales.Values)
            {
                if (!scale.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        #region Singleton Implementation

        /// <summary>
        /// Passes an empty XPath and the value 4 to the base. Protected, so outside code has to go
        /// through Create.
        /// </summary>
        protected ScaleDataCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }

        private static ScaleDataCollection m_singletonInstance;

        /// <summary>
        /// The arguments are used only on the first call. Later calls return the existing instance
        /// even when given a different document or indicator.
        /// </summary>
        public static ScaleDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScaleDataCollection(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Concatenates each scale's config text with no separator, in Hashtable enumeration order.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Each scale needs to include its data in the xml
            foreach (ScaleData scaleData in m_scales.Values)
            {
                sb.Append(scaleData.GetConfigData());
            }

            return sb.ToString();
        }

        /// <summary>
        /// In strict mode it returns false at the first scale that fails to upload. With
        /// ignoreUploadErrors set, it calls the flagged overload for every scale, discards the
        /// results and always returns true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (ScaleData scaleData in m_scales.Values)
            {
                if (!ignoreUploadErrors)
                {
                    if (!scaleData.GetFromIndicator(IndicatorComm))
                    {
                        return false;
                    }
                }
                else
                {
                    scaleData.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }

            return true;
        }

        /// <summary>
        /// Every scale receives the same configuration dictionary.
        /// </summary>
        protected override void LoadImpl(ListDictionary dicConfig)
        {
            foreach (ScaleData scaleData in m_scales.Values)
            {
                scaleData.Load(dicConfig);
            }
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (ScaleData scaleData in m_scales.Values)
            {
                scaleData.MarkAsNotDirty();
            }
        }

        #endregion

        #region Private Instance Methods

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_scales = new Hashtable();
            // Because the suffix is empty, this scale's printed header reads just "Scale " with no
            // number after it.
            m_scales.Add(SCALE_1_KEY, new ScaleData(xmlDoc, indicator, ""));
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Writes the section header, then scale #1's block only when GetScaleData finds it; other
        /// keys are never printed.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Scales Configuration\r\n");
            IChildPrint scale = GetScaleData(SCALE_1_KEY);
            if (scale != null)
            {
                sb.Append(scale.GetPrintData(pc));
            }
            return sb.ToString();
        }

        #endregion

        #region Public Instance Methods

        /// <summary>
        /// Only clears the static reference so the next Create builds a fresh instance; the scales
        /// themselves are not disposed.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public IEnumerator GetEnumerator()
        {
            return m_scales.Values.GetEnumerator();
        }

        /// <summary>
        /// Returns null when the key is absent or the stored value is not a ScaleData.
        /// </summary>
        public ScaleData GetScaleData(string scaleKey)
        {
            if (m_scales.Contains(scaleKey))
            {
                return m_scales[scaleKey] as ScaleData;
            }
            return null;
        }

        /// <summary>
        /// Relies on each scale being castable to IReloadDefaults; the cast throws
        /// InvalidCastException for any scale that is not.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (ScaleData scale in m_scales.Values)
            {
                ((IReloadDefaults)scale).ReloadDefaults();
            }
        }

        /// <summary>
        /// True when any scale is dirty; the collection's own base dirtiness is not consulted. An
        /// empty collection returns false.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool retVal = false;
                foreach (ScaleData scale in m_scales.Values)
                {
                    // Short-circuit OR: once one scale reports dirty, the remaining IsDirty
                    // getters are no longer evaluated.
                    retVal = retVal || scale.IsDirty;
                }
                return retVal;
            }
        }

        #endregion
    }
}
