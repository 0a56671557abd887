/*
 * Holds one indicator's Fieldbus children, keyed by command suffix, and forwards config text,
 * loading, sending and printing to each card in dictionary order. Create hands out one shared
 * instance until Dispose clears it. LoadImpl first calls LoadChildren, which checks the
 * indicator's option card slots. It adds a Fieldbus for each slot that holds a fieldbus card and
 * drops the others. It then loads every remaining card from the same configuration dictionary.
 */
using System.Collections;
using System.Collections.Generic;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Hardware;

namespace EVTADOR.Revolution.rev882d.v1.Fieldbus
{
    public sealed class FieldbusCollection : IndicatorChildBase, System.IDisposable, IChildPrint, IEnumerable<rev882d.v1.Fieldbus.Fieldbus>
    {
        //-----STATIC VARIABLES-----
        private static FieldbusCollection m_singletonInstance;

        //------MEMBERS------
        private readonly Dictionary<string, Fieldbus> m_fieldBusCards;
        private readonly Indicator m_indicator;
        private readonly System.Xml.XmlDocument m_xmlDoc;

        //-----CONSTRUCTORS-----
        public FieldbusCollection(System.Xml.XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, 8) 
        {
            m_fieldBusCards = new Dictionary<string, Fieldbus>();
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }

        public string GetPrintData(IPrintController pc)
        {
            var sb = new System.Text.StringBuilder(MaxPrintLength);

            sb.AppendFormat(Properties.Resources.FieldbusCollection_GetPrintData_Fieldbus_Configuration, pc.SectionToken, System.Environment.NewLine);

            foreach (rev882d.v1.Fieldbus.Fieldbus c in m_fieldBusCards.Values)
            {
                sb.Append(c.GetPrintData(pc));
            }

            return sb.ToString();
        }

        public void Dispose()
        {
            // Only the static reference is cleared and the cards dictionary is left as it is, so
            // the next Create builds a fresh collection.
            m_singletonInstance = null;
        }

        public IEnumerator GetEnumerator()
        {
            return m_fieldBusCards.Values.GetEnumerator();
        }

        IEnumerator<rev882d.v1.Fieldbus.Fieldbus> IEnumerable<rev882d.v1.Fieldbus.Fieldbus>.GetEnumerator()
        {
            return m_fieldBusCards.Values.GetEnumerator();
        }

        public static FieldbusCollection Create(System.Xml.XmlDocument xmlDoc, Indicator indicator)
        {
            // The arguments count only when no instance exists. Later calls return the existing
            // instance, even if they pass a different document or indicator.
            return m_singletonInstance ?? (m_singletonInstance = new FieldbusCollection(xmlDoc, indicator));
        }

        public void LoadChildren()
        {
            for (int index = 0; index < m_indicator.HardwareCards.OptionCards.Count; index++)
            {
                // Slots are looked up by zero-based keys, but cards are keyed by one-based
                // suffixes. Slot "#0" becomes suffix "#1", and slot "#2" becomes "#3".
                string indexString = string.Format("#{0}", index);
                string commandSuffix = string.Format("#{0}", index + 1);

                if (m_indicator.HardwareCards.OptionCards[indexString] == HardwareCollection.OptionCard.Fieldbus)
                {
                    // A card that already exists for this suffix is kept and not rebuilt.
                    if (!m_fieldBusCards.ContainsKey(commandSuffix))
                        m_fieldBusCards.Add(commandSuffix, new Fieldbus(m_xmlDoc, m_indicator, commandSuffix));
                }
                else
                {
                    // Removing a suffix that is not present does nothing, so slots that never held
                    // a fieldbus card need no check.
                    m_fieldBusCards.Remove(commandSuffix);
                }
            }
        }

        protected internal override string GetConfigData()
        {
            var sb = new System.Text.StringBuilder(IndicatorChildBase.MaxDataLength);
            foreach (Fieldbus c in m_fieldBusCards.Values)
            {
                sb.Append(c.GetConfigData());
            }
            return sb.ToString();
        }
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // Children are synced with the current option cards before loading, so a slot that
            // changed type gains or loses its card first.
            LoadChildren();

            foreach (Fieldbus c in m_fieldBusCards.Values)
            {
                c.Load(dicConfig);
            }
        }
        protected override bool SendToIndicatorImpl(Interfaces.IIndicatorComm indicatorComm, System.Func<string, bool> callbackFunc)
        {
            foreach (Fieldbus c in m_fieldBusCards.Values)
            {
                // Sending stops at the first card that fails, and the cards after it are not sent.
                if (!c.SendToIndicator(indicatorComm, callbackFunc))
                    return false;
            }
            // Success is reported only when every card's send succeeded.
            return true;
        }
        public Fieldbus GetFieldbus(string commandSuffix)
        {
            if (m_fieldBusCards.ContainsKey(commandSuffix))
                return m_fieldBusCards[commandSuffix];

            // Returns null when no card holds the suffix. For example, "#0" always gives null
            // because suffixes start at "#1".
            return null;
        }

        public Dictionary<string, Fieldbus> GetFieldbusCards()
        {
            // Returns the live dictionary, not a copy. Changes made by callers alter what this
            // collection loads, sends and prints.
            return m_fieldBusCards;
        }
    }
}
