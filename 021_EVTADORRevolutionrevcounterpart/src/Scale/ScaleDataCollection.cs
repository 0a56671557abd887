/*
 * Groups the three scales "#1" to "#3" as one configuration item, kept as a single static instance
 * made by Create and released by Dispose. Loading, config text, upload, download, dirty tracking
 * and default reloading are all passed on to each ScaleData in the Hashtable, which visits them in
 * hash order. Printing fetches the scales by suffix, so they appear in a fixed "#1", "#2", "#3"
 * order. Sending first transmits the EDP input setup of the three matching comm ports, then each
 * scale's parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart.Scale
{
    /// <summary>
    /// This class holds information about the EDP indicator's scale configuration.
    /// </summary>
    public class ScaleDataCollection : IndicatorChildBase, IChildPrint, IDisposable, System.Collections.IEnumerable
    {
        #region Fields

        /// <summary>
        /// Shared by all callers of Create until Dispose sets it back to null.
        /// </summary>
        private static ScaleDataCollection m_singletonInstance;
        /// <summary>
        /// Maps each suffix ("#1", "#2", "#3") to its ScaleData. It is filled once by
        /// CreateChildren.
        /// </summary>
        private System.Collections.Hashtable m_scales;

        #endregion

        #region Constants

        public const int MAX_SCALES = 3;
        public const string SCALE_1_SUFFIX = "#1";
        public const string SCALE_2_SUFFIX = "#2";
        public const string SCALE_3_SUFFIX = "#3";
        
        #endregion
     
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        protected ScaleDataCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 4)
        {
            // The children have to exist before any Load, send or IsDirty call, because those
            // members walk m_scales.
            this.CreateChildren(xmlDoc, indicator);
        }

        /// <summary>
        /// Creates the scales data singleton
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <returns></returns>
        public static ScaleDataCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // A later call returns the first instance and ignores its new xmlDoc and indicator
            // arguments, until Dispose clears the field.
            if (m_singletonInstance == null)
                m_singletonInstance = new ScaleDataCollection(xmlDoc, indicator);

            return m_singletonInstance;
        }

        #endregion

        #region Implementation of IndicatorChildBase

        protected override void LoadImpl(ListDictionary dicConfig)
        {
            // Load up each scale
            foreach (ScaleData scaleData in this.m_scales.Values)
                scaleData.Load(dicConfig);
        }

        protected internal override string GetConfigData()
        {
            StringBuilder strData = new StringBuilder(IndicatorChildBase.MaxDataLength);

            foreach (ScaleData scaleData in this.m_scales.Values)
                strData.Append(scaleData.GetConfigData());

            return strData.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (ScaleData scaleData in this.m_scales.Values)
            {
                // In strict mode the first failing scale returns false, and later scales are not
                // read. When ignoreUploadErrors is set, each scale is read, its result is dropped,
                // and the method returns true.
                if (!ignoreUploadErrors)
                {
                    if (!scaleData.GetFromIndicator(IndicatorComm))
                        return false;
                }
                else
                {
                    scaleData.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }
            return true;
        }
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            StringBuilder strEDPData = new StringBuilder(IndicatorChildBase.MaxDataLength);

            // Setup the EDP input for all three scales
            strEDPData.Append(((SerialCommandList)this.Indicator.CommPorts.GetCommPort(ScaleDataCollection.SCALE_1_SUFFIX)["EDP.INPUT"]).GetConfigData());
            // Each suffix selects a comm port whose "EDP.INPUT" entry must be a SerialCommandList.
            // The three config texts are joined into one block.
            strEDPData.Append(((SerialCommandList)this.Indicator.CommPorts.GetCommPort(ScaleDataCollection.SCALE_2_SUFFIX)["EDP.INPUT"]).GetConfigData());
            strEDPData.Append(((SerialCommandList)this.Indicator.CommPorts.GetCommPort(ScaleDataCollection.SCALE_3_SUFFIX)["EDP.INPUT"]).GetConfigData());
            
            // The scale parameters are sent only after the EDP input block has been transmitted
            // successfully. If that transmit fails, no scale is sent.
            if (base.TransmitParameters(IndicatorComm, callbackFunc, strEDPData.ToString()))
            {
                // Setup all 3 scale parameters
                foreach (ScaleData scaleData in this.m_scales.Values)
                {
                    if (!scaleData.SendToIndicator(IndicatorComm, callbackFunc))
                        return false;
                }
            }
            else
                return false;

            return true;
        }
        #endregion

        #region Implementation of IndicatorBase

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (ScaleData scaleData in this.m_scales.Values)
                scaleData.MarkAsNotDirty();
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Sets up the collection of scales
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // Create the collection
            this.m_scales = new System.Collections.Hashtable();

            // Scale "#1" is built from the XML document and then used as the source for "#2" and
            // "#3".
            ScaleData scale1 = new ScaleData(xmlDoc, indicator, SCALE_1_SUFFIX);
            this.m_scales.Add(SCALE_1_SUFFIX, scale1);
            this.m_scales.Add(SCALE_2_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_2_SUFFIX, scale1));
            this.m_scales.Add(SCALE_3_SUFFIX, new ScaleData(xmlDoc, indicator, SCALE_3_SUFFIX, scale1));
        }

        #endregion

        #region IChildPrint Implementation

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder strData = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            strData.Append(pc.SectionToken + "Scales Configuration\r\n");
            // Fetching each scale by suffix keeps the printed order fixed. Iterating the Hashtable
            // would not.
            strData.Append(((IChildPrint)GetScaleData(SCALE_1_SUFFIX)).GetPrintData(pc));
            strData.Append(((IChildPrint)GetScaleData(SCALE_2_SUFFIX)).GetPrintData(pc));
            strData.Append(((IChildPrint)GetScaleData(SCALE_3_SUFFIX)).GetPrintData(pc));

            return strData.ToString();
        }

        #endregion

        #region IDisposable Impelementation

        public void Dispose()
        {
            // Only clears the singleton reference so the next Create builds a new collection; the
            // scales themselves are left untouched.
            ScaleDataCollection.m_singletonInstance = null;
        }

        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields the ScaleData objects in Hashtable order, not by suffix.
            return m_scales.Values.GetEnumerator();
        }

        #region Implementation IReloadDefaults

        /// <summary>
        /// The foreach casts each ScaleData to IReloadDefaults, so each one must implement it or
        /// the cast throws.
        /// </summary>
        public void ReloadDefaults()
        {
            // Reload defaults for each scale
            foreach (IReloadDefaults reloadDefaults in this.m_scales.Values)
                reloadDefaults.ReloadDefaults();
        }

        #endregion

        public ScaleData GetScaleData(string commandSuffix)
        {
            // An unknown suffix, for example "#4", returns null.
            if (m_scales.Contains(commandSuffix))
                return m_scales[commandSuffix] as ScaleData;
            return null;
        }

        #region Properties

        public override bool IsDirty
        {
            get
            {
                bool dirty = false;
                // Once one scale is dirty, the || skips the IsDirty getters of the scales after
                // it. The result only reflects the children, not any state held by this object.
                foreach (ScaleData scaleData in this.m_scales.Values)
                    dirty = dirty || scaleData.IsDirty;
                return dirty;
            }
        } 

        #endregion

    }
}
