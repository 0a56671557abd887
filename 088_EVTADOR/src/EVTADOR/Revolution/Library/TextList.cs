using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// The choices of one indicator setting, each as the text the user sees (human readable) and
    /// the value the indicator takes (machine readable), e.g. "On,Off" with "ON,OFF". Built from
    /// the two comma-separated lists of a module's template XML (HRvalues/MRvalues), entry by
    /// entry.
    /// </summary>
    [Serializable]
    public class TextList
    {
        private readonly List<string> m_humanReadable = new List<string>();
        private readonly Dictionary<string, string> m_machineToHuman = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_humanToMachine = new Dictionary<string, string>();

        /// <summary>
        /// Pairs the n-th entry of humanReadable with the n-th of machineReadable; entries are
        /// trimmed, and an entry without a partner stands for both.
        /// </summary>
        public TextList(string humanReadable, string machineReadable)
        {
            string[] human = Split(humanReadable);
            string[] machine = Split(machineReadable);
            for (int i = 0; i < Math.Max(human.Length, machine.Length); i++)
            {
                string h = i < human.Length ? human[i] : machine[i];
                string m = i < machine.Length ? machine[i] : human[i];
                SetHumanReadableValue(m, h);
            }
        }

        private static string[] Split(string list)
        {
            if (string.IsNullOrEmpty(list))
                return new string[0];
            string[] items = list.Split(',');
            for (int i = 0; i < items.Length; i++)
                items[i] = items[i].Trim();
            return items;
        }

        /// <summary>The number of choices.</summary>
        public int Count { get { return m_humanReadable.Count; } }

        /// <summary>The texts the user sees, in list order (to fill a list or combo box).</summary>
        public string[] HumanReadableArray { get { return m_humanReadable.ToArray(); } }

        /// <summary>
        /// The text shown for an indicator value. A value not in the list (the indicator may hold
        /// one the template does not name) is returned as it is.
        /// </summary>
        public string GetHumanReadable(string machineReadable)
        {
            string human;
            if (machineReadable != null && m_machineToHuman.TryGetValue(machineReadable.Trim(), out human))
                return human;
            return machineReadable;
        }

        /// <summary>
        /// The indicator value for a text the user chose. A text not in the list gives "", which
        /// the callers' setters take as a refusal and keep the old value.
        /// </summary>
        public string GetMachineReadable(string humanReadable)
        {
            string machine;
            if (humanReadable != null && m_humanToMachine.TryGetValue(humanReadable.Trim(), out machine))
                return machine;
            return string.Empty;
        }

        /// <summary>True when the indicator value is one of the list's values.</summary>
        public bool IsMachineReadablePresent(string machineReadable)
        {
            return machineReadable != null && m_machineToHuman.ContainsKey(machineReadable.Trim());
        }

        /// <summary>
        /// Sets the text shown for an indicator value; a new value adds its text to the list. The
        /// text then also stands for that value.
        /// </summary>
        public void SetHumanReadableValue(string machineReadable, string humanReadable)
        {
            string old;
            if (m_machineToHuman.TryGetValue(machineReadable, out old))
            {
                int index = m_humanReadable.IndexOf(old);
                if (index >= 0)
                    m_humanReadable[index] = humanReadable;
            }
            else
                m_humanReadable.Add(humanReadable);
            m_machineToHuman[machineReadable] = humanReadable;
            m_humanToMachine[humanReadable] = machineReadable;
        }

        /// <summary>Sets the indicator value a shown text stands for.</summary>
        public void SetMachineReadableValue(string humanReadable, string machineReadable)
        {
            m_humanToMachine[humanReadable] = machineReadable;
        }

        /// <summary>
        /// The choices in list order, each a DictionaryEntry of the indicator value (Key) and the
        /// text shown for it (Value).
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (string human in m_humanReadable)
                yield return new System.Collections.DictionaryEntry(m_humanToMachine[human], human);
        }

        /// <summary>The shown texts, comma-separated.</summary>
        public override string ToString()
        {
            return string.Join(",", m_humanReadable.ToArray());
        }
    }

    /// <summary>
    /// Lets a property grid show a TextList property as its list of choices.
    /// </summary>
    public class ExpandableTextListConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is TextList)
                return value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// The expandable converter the modules name on their data classes shown in a property grid.
    /// </summary>
    public class ExpandableObjectConverter : System.ComponentModel.ExpandableObjectConverter
    {
    }
}
