// From 068_EVTADORRevolutionrev420v313/src/ScalesData.cs, namespace renamed, with what the 520 has
// of the Scale dataset: its calibration (no rev520 part holds a Scale screen or its settings).
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev520.v314
{
    /// <summary>
    /// Manages the data for the indicator's scale settings.
    /// </summary>
    public sealed class ScalesData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        /// <summary>
        /// Key to access the calibration data within this scale
        /// </summary>
        CalibrationData m_myCalibrationData;

        static ScalesData m_singletonInstance;//access to this class is restricted as singleton
        const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

        #region Constructors and Dispose()

        private ScalesData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
        }

        public static ScalesData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            // Only the first call constructs the instance. Later calls return it and ignore their
            // xmlDoc and indicator arguments until Dispose clears it.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScalesData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            m_singletonInstance = null;

            m_myCalibrationData.Dispose();
            m_myCalibrationData = null;    
        }
        #endregion
        #region IMyIndicatorBase Members

        protected internal override string ObjectName()
        {
            return "Scale Data";
        }

        /// <summary>
        /// Creates the objects that this object contains.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // The calibration child is created through its own factory, and this object forwards
            // load, send, print, reset and dirty checks to it.
            m_myCalibrationData = CalibrationData.Create(xmlDoc, Indicator);
        }

        /// <summary>
        /// The calibration child loads its own factory defaults.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
        }

        protected internal override string GetConfigData()
        {
            StringBuilder sbData = new StringBuilder(MaxDataLength);

            sbData.Append(m_myCalibrationData.GetConfigData());
            // When the data is being sent, only the calibration configuration is included. The
            // calibration data itself is added only for saving or other non-send output.
            if (!IsSending)
            {
                sbData.Append(m_myCalibrationData.GetCalibrationData(true));
            }

            return sbData.ToString();
        }

        /// <summary>
        /// Saving stores the calibration too, so it is no longer changed either.
        /// </summary>
        public override string Save()
        {
            m_myCalibrationData.MarkAsNotDirty();
            return base.Save();
        }

        #endregion
        #region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            // children get their defaults reloaded too
            ((IReloadDefaults)m_myCalibrationData).ReloadDefaults();

            this.MarkAsDirty();
        }
        #endregion
        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_myCalibrationData).GetPrintData(pc);
        }
        #endregion

        #region Load, GetFromIndicator
        /// <summary>
        /// Loads the specified config
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool success = false;
            // A null dictionary leaves every value and the dirty state unchanged and returns
            // false.
            if (dicConfig != null)
            {
                // The calibration child is loaded before the dirty flag is cleared, so a freshly
                // loaded configuration reports as clean.
                this.m_myCalibrationData.Load(dicConfig);
                MarkAsNotDirty();

                success = true;
            }
            return success;
        }
            
        /// <summary>
        /// Gets the configuration from the indicator.
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool success = true;
            m_myCalibrationData.GetFromIndicator(IndicatorComm);

            // Values read from the indicator count as unsaved changes, which is the opposite of
            // Load.
            MarkAsDirty();

            return success;
        }
        #endregion
        #region Properties
        
        /// <summary>
        /// The calibration data for this indicator
        /// </summary>
        public CalibrationData Calibration
        {
            get
            {
                return m_myCalibrationData;
            }
        }

        public override bool IsDirty
        {
            // A change in the calibration child alone also makes the scale data report as dirty.
            get { return base.IsDirty || m_myCalibrationData.IsDirty; }
        }
        #endregion
    }
}
