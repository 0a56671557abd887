/*
 * Keeps the tables of one onboard indicator database slot in a dictionary keyed by table index and
 * hands every operation on to those tables in dictionary enumeration order: print text, import
 * definitions, default reload, loading, sending and config data. LoadImpl rebuilds the set of
 * tables from the schema keys found in the config dictionary, then loads each table from that same
 * dictionary. AddTable and RemoveTable change the set at run time, and RemoveTable keeps each
 * dictionary key equal to its table's Index. The slot number used in the config keys is read from
 * the command suffix passed to the constructor.
 */
using System.Text;
using System;
using System.Collections.Generic;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.Database
{
    public sealed class Database : IndicatorChildBase, IChildPrint, System.Collections.IEnumerable, IReloadDefaults, IIRiteImport
    {
        private readonly Indicator m_indicator;
        /// <summary>
        /// Key is the table index (1 to 8 when loaded from config). RemoveTable renumbers entries
        /// so that the key and Table.Index stay equal.
        /// </summary>
        private readonly Dictionary<int, Table> m_tables;
        private readonly XmlDocument m_xmlDoc;
        public const int MAX_DATABASE_MEMORY_BYTES = 65500;	// max memory allocated and usable on indicator databases

        public Database(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, "", indicator, 32, commandSuffix)
        {
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
            m_tables = new Dictionary<int, Table>();
        }

        #region IChildPrint Members

        public string GetPrintData(IPrintController pc)
        {
            var result = new StringBuilder(MaxPrintLength);
            result.AppendFormat(Resources.Database_GetPrintData_Onboard_Database_Configuration, pc.SectionToken, Environment.NewLine);
            // Tables are printed in dictionary enumeration order after the section header.
            foreach (Table table in m_tables.Values)
            {
                result.Append(((IChildPrint)table).GetPrintData(pc));
            }
            return result.ToString();
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_tables.Values.GetEnumerator();
        }

        #endregion

        #region IIRiteImport Members

        public string GetImportConfig()
        {
            var result = new StringBuilder(MaxDataLength);
            foreach (Table table in m_tables.Values)
            {
                // Builds a type header from the table's DB.ALIAS value, which appears twice. For
                // example, alias Trucks gives: type TrucksDatabase is database ("Trucks").
                result.Append(string.Format("type {0}Database is database (\"{0}\")", table["DB.ALIAS"]));
                result.Append(Environment.NewLine);
                foreach (DatabaseField field in table.Schema)
                {
                    // The field name is first right-aligned in ten characters, so "Id" becomes
                    // eight spaces then Id. That padded text then serves as the outer format
                    // string, and the result fills the {0,-10} slot. That slot adds no padding
                    // because the text is already ten wide. Names longer than ten characters are
                    // not cut. The iRite type name follows, then a semicolon.
                    result.Append(string.Format("{0,-10}: {1};", string.Format(string.Format("{0,10}", field.Name), field.Name), DatabaseField.ConvertToiRiteType(field.Type)));
                    result.Append(Environment.NewLine);
                }
                result.Append("end database;");
                result.Append(Environment.NewLine);
            }
            result.Append(Environment.NewLine);

            // This second pass runs only after every table's type definition has been written. All
            // definitions therefore come before any table-level import text.
            foreach (Table table in m_tables.Values)
            {
                result.Append(table.GetImportConfig());
            }
            result.Append(Environment.NewLine);

            return result.ToString();
        }

        #endregion

        #region IReloadDefaults Members

        public void ReloadDefaults()
        {
            foreach (var child in m_tables.Values)
            {
                ((IReloadDefaults)child).ReloadDefaults();
            }
        }

        #endregion

        /// <summary>
        /// If dicConfig is null, the current tables are kept, and each of them is still given the
        /// null dictionary to load from.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig != null)
            {
                m_tables.Clear();
                for (int i = 1; i <= 8; ++i)
                {
                    // For table 3 in slot 0 the key is DB.SCHEMA.3#0.
                    string key = string.Format("{0}.{1}#{2}", "DB.SCHEMA", i, GetSlotNumber());
                    if (dicConfig.ContainsKey(key))
                    {
                        // A schema value of exactly "999999,0" (ordinal comparison) is treated as
                        // an empty slot, so no table is created for it.
                        if (m_tables.ContainsKey(i) == false && string.CompareOrdinal(dicConfig[key], "999999,0") != 0)
                            m_tables.Add(i, new Table(m_xmlDoc, m_indicator, i, this));
                    }
                }
            }

            // Runs only after the table set has been rebuilt, so each new table reads its own
            // settings from the same dictionary.
            foreach (Table table in m_tables.Values)
            {
                table.Load(dicConfig);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (Table table in m_tables.Values)
            {
                // Each table's config data goes out in its own TransmitParameters call, in
                // dictionary order.
                TransmitParameters(indicatorComm, callbackFunc, table.GetConfigData());
            }

            return true;
        }

        /// <summary>
        /// No data is read back for the database here. The method only reports success.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            return true;
        }

        /// <summary>
        /// The result is the plain concatenation of every table's config data, in dictionary order.
        /// </summary>
        protected internal override string GetConfigData()
        {
            var result = new StringBuilder(MaxDataLength);

            foreach (Table table in m_tables.Values)
            {
                result.Append(table.GetConfigData());
            }

            return result.ToString();
        }

        /// <summary>
        /// Finds the first free table index, starting at 2.
        /// </summary>
        /// <returns>the first free table index from 2 upwards</returns>
        public int FindIndex()
        {
            // Index 1 is never returned. Only LoadImpl can create table 1. Example: with keys {1,
            // 2, 4} the loop skips 2 and returns 3.
            int result = 2;
            bool searching = true;

            while (searching)
            {
                if (m_tables.ContainsKey(result))
                    result++;
                else
                    searching = false;
            }

            return result;
        }

        /// <summary>
        /// Builds a new Table at the next free index using the schema of the given table. The table
        /// passed in is not itself stored. When eight tables already exist, nothing is added.
        /// </summary>
        public void AddTable(Table table)
        {
            if (m_tables.Count < 8)
            {
                int index = FindIndex();
                m_tables.Add(index, new Table(ConfigDoc, Indicator, index, this, table.Schema));
            }
        }

        /// <summary>
        /// Same as the overload above, but the new table gets the schema the Table constructor
        /// gives by default.
        /// </summary>
        public void AddTable()
        {
            if (m_tables.Count < 8)
            {
                int index = FindIndex();
                m_tables.Add(index, new Table(m_xmlDoc, m_indicator, index, this));
            }
        }

        /// <summary>
        /// Tables after the removed one get an Index one lower, and they are stored under that
        /// new index as their dictionary key.
        /// </summary>
        public void RemoveTable(Table table)
        {
            int removedIndex = table.Index;
            m_tables.Remove(removedIndex);
            var keys = new List<int>(m_tables.Keys);
            // Ascending order matters. Each key moves down into a slot already freed by the
            // removal or by the previous move. Example: removing 2 from {1,2,3,4} moves 3 to 2,
            // then 4 to 3, with no duplicate key.
            keys.Sort();
            foreach (int index in keys)
            {
                if (index > removedIndex)
                {
                    int newIndex = index - 1;
                    Table moved = m_tables[index];
                    m_tables.Remove(index);
                    moved.Index = newIndex;
                    m_tables.Add(newIndex, moved);
                }
            }
        }

        #region helpers
        /// <summary>
        /// Strips leading '#' characters and parses the rest. For example, "#0" gives 0. A suffix
        /// that is not numeric after trimming makes int.Parse throw.
        /// </summary>
        public int GetSlotNumber()
        {
            return int.Parse(CommandSuffix.TrimStart('#'));
        }
        #endregion
    }
}
