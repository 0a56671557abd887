using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Properties;
using System;

namespace EVTADOR.Revolution.rev1280.v308.Fieldbus
{
    /// <summary>
    /// Creates a collection of fieldbus cards.
    /// </summary>
    public sealed class FieldbusCollection : IndicatorChildBase, IDisposable, IChildPrint, IEnumerable<Fieldbus>
    {
        #region Member variables
        /// <summary>
        /// Shared by Create; Dispose clears it so the next Create builds a new collection.
        /// </summary>
        private static FieldbusCollection m_singletonInstance;
        /// <summary>
        /// Keyed by the 1-based card suffix, e.g. "#1" for option slot "#0".
        /// </summary>
        private readonly Dictionary<string, Fieldbus> m_fieldBusCards;
        private readonly Indicator m_indicator;
        private readonly XmlDocument m_xmlDoc;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="xmlDoc">The Xml Document that contains the loaded configuration from iGate.</param>
        /// <param name="indicator">The indicator.</param>
        public FieldbusCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, 8)
        {
            m_fieldBusCards = new Dictionary<string, Fieldbus>();
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }
        #endregion

        #region IChildPrint Implementation
        /// <summary>
        /// Returns String to be printed
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.AppendFormat(Resources.FieldbusCollection_GetPrintData_Fieldbus_Configuration, pc.SectionToken, Environment.NewLine);
            foreach (Fieldbus fieldbus in m_fieldBusCards.Values)
            {
                sb.Append(fieldbus.GetPrintData(pc));
            }

            return sb.ToString();
        }
        #endregion
        #region IDispose implementation
        /// <summary>
        /// implements IDispose
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }
        #endregion

        #region IEnumerable implementation
        /// <summary>
        /// Gets the fieldbus card enumerator.
        /// </summary>
        /// <returns>The IEnumerator for fieldbus cards</returns>
        public IEnumerator GetEnumerator()
        {
            return m_fieldBusCards.Values.GetEnumerator();
        }
        #endregion

        #region IEnumerable<Fieldbus> implementation
        /// <summary>
        /// Gets the fieldbus card enumerator.
        /// </summary>
        /// <returns>The IEnumerator for fieldbus cards</returns>
        IEnumerator<Fieldbus> IEnumerable<Fieldbus>.GetEnumerator()
        {
            return m_fieldBusCards.Values.GetEnumerator();
        }
        #endregion

        #region Public Methods
        #region Factory Method
        /// <summary>
        /// Creates a new fieldbus collection.
        /// </summary>
        /// <param name="xmlDoc">The Xml Document that contains the loaded configuration from iGate.</param>
        /// <param name="indicator">The indicator.</param>
        public static FieldbusCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls get the cached instance and ignore new arguments until Dispose.
            return m_singletonInstance ?? (m_singletonInstance = new FieldbusCollection(xmlDoc, indicator));
        }
        #endregion

        /// <summary>
        /// Loads the the Fieldbus Cards in the indicator.
        /// </summary>
        public void LoadChildren()
        {
            for (var i = 0; i < m_indicator.HardwareCards.OptionCards.Count; i++)
            {
                // Option slots are 0-based but card suffixes are 1-based, so slot "#0" gives card
                // "#1".
                var option1 = string.Format("#{0}", i);
                var option2 = string.Format("#{0}", i + 1);
                if (m_indicator.HardwareCards.OptionCards[option1] == HardwareCollection.OptionCard.Fieldbus)
                {
                    // Keeps an existing card object so its loaded values survive a reload.
                    if (!m_fieldBusCards.ContainsKey(option2))
                    {
                        m_fieldBusCards.Add(option2, new Fieldbus(m_xmlDoc, m_indicator, option2));
                    }
                }
                else
                {
                    // Slots that no longer hold a fieldbus card drop their entry; Remove does
                    // nothing for a missing key.
                    m_fieldBusCards.Remove(option2);
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Builds a string used by IAlaction.
        /// </summary>
        /// <returns>a string used for recipes.</returns>
        protected internal override string GetConfigData()
        {
            var sb = new StringBuilder(MaxDataLength);
            //gets the fieldbus cards
            foreach (Fieldbus fieldBusCard in m_fieldBusCards.Values)
            {
                sb.Append(fieldBusCard.GetConfigData());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Bugzilla 28564:
        /// Utilizes the GetFromIndicator method so that it takes into account
        /// Various implemenations of fieldbus cards.
        /// </summary>
        /// <param name="indicatorComm">The IndicatorComm.</param>
        /// <param name="ignoreUploadErrors">Whether or not to ignore upload errors.</param>
        /// <returns>Success.</returns>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (Fieldbus fieldbus in m_fieldBusCards.Values)
            {
                // When errors are ignored every card is read and each result is discarded;
                // otherwise the first failure stops the read.
                if (ignoreUploadErrors)
                {
                    fieldbus.GetFromIndicator(indicatorComm, ignoreUploadErrors);
                }
                else
                {
                    if (!fieldbus.GetFromIndicator(indicatorComm))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the fieldbus cards for all the configuration information in the dictionary.
        /// </summary>
        /// <param name="dicConfig">Dictionary containing all of the configuration information.</param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            //Load children will load the fieldbus card
            LoadChildren();
            //loads all the child elements that are fieldbus cards.
            foreach (var fieldbus in m_fieldBusCards.Values)
            {
                fieldbus.Load(dicConfig);
            }
        }

        /// <summary>
        /// Sends the fieldbus collection to the indicator.
        /// </summary>
        /// <param name="indicatorComm">Class to communicate to the iGauge indicator.</param>
        /// <param name="callbackFunc">The function handler to call if an error occurs</param>
        /// <returns>Success.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (Fieldbus fieldbus in m_fieldBusCards.Values)
            {
                // Success is reported only when every card's send succeeded.
                if (!fieldbus.SendToIndicator(indicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Accessor descriptor for a fieldbus card with a specific name
        /// </summary>
        /// <param name="commandSuffix">command, in this case the name of the fieldbus, ex "#1".</param>
        /// <returns>The fieldbus object, or null if it doesn't exist.</returns>
        public Fieldbus GetFieldbus(string commandSuffix)
        {
            if (m_fieldBusCards.ContainsKey(commandSuffix))
            {
                return m_fieldBusCards[commandSuffix];
            }
            return null;
        }


        /// <summary>
        /// Returns internal dictionary.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Fieldbus> GetFieldbusCards()
        {
            // Returns the live dictionary; changes made by the caller alter this collection.
            return m_fieldBusCards;
        }
        #endregion
    }
}
