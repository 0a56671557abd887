/*
 * Holds the analog output channels present on the indicator in a dictionary keyed by their "#n"
 * command suffix, rebuilt from the option cards on each load. Create caches one instance in a
 * static field until Dispose clears it. LoadImpl first syncs the channel set with the hardware,
 * then loads each channel. Printing, import text, config data and sending all walk the same
 * dictionary.
 */
using System;
using System.Xml;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Hardware;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.Analog
{
    public sealed class AnalogOutCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<AnalogOut>, IIRiteImport
    {
        #region Constants, Attributes
        /// <summary>
        /// Set by Create; Dispose resets it to null so the next Create builds a fresh instance.
        /// </summary>
        private static AnalogOutCollection m_singletonInstance;

        private readonly Dictionary<string, AnalogOut> m_analogOuts;
        private readonly Indicator m_indicator;
        private readonly XmlDocument m_xmlDoc;
        #endregion

        #region Constructor
        /// <summary>
        /// Passes an empty XPath to the base. Being public, this constructor also bypasses the
        /// cached instance.
        /// </summary>
        public AnalogOutCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 32)
        {
            m_analogOuts = new Dictionary<string, AnalogOut>();
            
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }
        #endregion

        #region Public Methods 
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.AppendFormat(Resources.AnalogOutCollection_GetPrintData_Analog_Out_Configuration, pc.SectionToken, Environment.NewLine);

            foreach (AnalogOut analogOut in m_analogOuts.Values)
            {
                sb.Append(((IChildPrint)analogOut).GetPrintData(pc));
            }            

            return sb.ToString();
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public IEnumerator GetEnumerator()
        {
            return m_analogOuts.Values.GetEnumerator();
        }

        IEnumerator<AnalogOut> IEnumerable<AnalogOut>.GetEnumerator()
        {
            return m_analogOuts.Values.GetEnumerator();
        }


        public string GetImportConfig()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            sb.AppendFormat(Resources.AnalogOutCollection_GetImportConfig____Analog_Output_Aliases, Environment.NewLine);

            foreach (AnalogOut analogOut in m_analogOuts.Values)
            {
                // {0,-4} left-pads to width 4, so suffix "#3" gives "AlgOut3   : constant integer
                // := 3;".
                sb.Append(string.Format("AlgOut{0, -4}", analogOut.CommandSuffix.TrimStart('#')));
                sb.Append(": constant integer := ");
                sb.Append(string.Format("{0};", analogOut.CommandSuffix.TrimStart('#')));
                sb.Append(Environment.NewLine);
            }

            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
        #endregion

        #region Public Static Methods
        public static AnalogOutCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls return the cached instance and ignore the xmlDoc and indicator passed
            // in.
            return m_singletonInstance ?? (m_singletonInstance = new AnalogOutCollection(xmlDoc, indicator));
        }
        #endregion

        #region Protected Methods

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // Must run before loading so that only channels matching the current cards receive
            // values.
            LoadChildren();
            foreach (AnalogOut analogOut in m_analogOuts.Values)
                analogOut.Load(dicConfig);
        }

        public void LoadChildren()
        {
            // One candidate channel per option card.
            int maxChannels = m_indicator.HardwareCards.OptionCards.Count;

            for (int i = 0; i < maxChannels; i++)
            {
                // Example: i=0 gives slot "#2", channel "#1", card "#0"; i=1 gives slot "#4",
                // channel "#3", card "#1".
                int channelOneBasedIndex = i + 2 + i;
                int channelZeroBasedIndex = channelOneBasedIndex - 1;
                
                string strChannel = string.Format("#{0}", channelZeroBasedIndex);
                string strSlot = string.Format("#{0}", channelOneBasedIndex);
                string strCard = string.Format("#{0}", i);

                if (m_indicator.HardwareCards.OptionCards[strCard] == HardwareCollection.OptionCard.SingleAnalogOut)
                {
                    // An existing channel object, with its loaded values, is kept across reloads.
                    if (!m_analogOuts.ContainsKey(strChannel))
                    {                       
                        m_analogOuts.Add(strChannel, new AnalogOut(m_xmlDoc, m_indicator, strChannel));
                    }
                }
                else
                {                 
                    // Both the channel key and the slot key are dropped. Dictionary.Remove on an
                    // absent key just returns false.
                    m_analogOuts.Remove(strChannel);
                    m_analogOuts.Remove(strSlot);
                }
            }
        }

        /// <summary>
        /// Unlike AnalogOut, this ignores each channel's result, tries every channel and always
        /// returns true.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (AnalogOut analogOut in m_analogOuts.Values)
                analogOut.SendToIndicator(indicatorComm, callbackFunc);
            
            return true;
        }  
    
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (AnalogOut analogOut in m_analogOuts.Values)
            {
                sb.Append(analogOut.GetConfigData());
            }

            return sb.ToString();
        }
        #endregion

        #region Public Methods
        public AnalogOut GetAnalogOut(string commandSuffix)
        {
            // Returns null for an unknown suffix instead of throwing.
            return m_analogOuts.ContainsKey(commandSuffix) ? m_analogOuts[commandSuffix] : null;
        }

        public Dictionary<string, AnalogOut> GetAnalogOutputs()
        {
            // Returns the live dictionary, so changes made by a caller alter this collection.
            return m_analogOuts;
        }
        #endregion
    }
}
