/*
 * Models the onboard database section of an indicator configuration as a set of Table objects in a
 * dictionary keyed by a 1-based table number. The tables are rebuilt either from a native
 * configuration dictionary (LoadImpl) or from a 920i-style file (Load920File). After the table set
 * is built, each table is asked to load its own values from the same dictionary. Print, import,
 * config and send operations walk the tables and concatenate or transmit each table's own output.
 * AddTable and RemoveTable keep the keys packed from 1 upward and keep each table's Index equal to
 * its key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Database
{
    public sealed class Database : IndicatorChildBase, IChildPrint, System.Collections.IEnumerable, IReloadDefaults, ILoad920I, IIRiteImport
    {
        /// <summary>
        /// Number of bytes of data storage.
        /// </summary>
        public const long MAX_DATABASE_MEMORY_BYTES = 460000000;

        private readonly Indicator m_indicator;
        /// <summary>
        /// Keyed by table number starting at 1; RemoveTable relies on each table's Index matching
        /// its key here.
        /// </summary>
        private readonly Dictionary<int, Table> m_tables;
        private readonly XmlDocument m_xmlDoc;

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
            // A header line is written first, then the print text of each table.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.AppendFormat(Resources.Database_GetPrintData_Onboard_Database_Configuration, pc.SectionToken, Environment.NewLine);
            foreach (Table childCS in m_tables.Values)
            {
                sb.Append(((IChildPrint)childCS).GetPrintData(pc));
            }

            return sb.ToString();
        }
        #endregion
        #region IEnumerable Members
        /// <summary>
        /// Supports a simple iteration over a Tables.
        /// </summary>
        /// <returns>IEnumerator A Tables Enumertor</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_tables.Values.GetEnumerator();
        }		
        #endregion

        #region IIRiteImport members

        /// <summary>
        /// Builds two blocks: first a database type declaration per table, then each table's own
        /// import configuration after a blank line.
        /// </summary>
        public string GetImportConfig()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            foreach (Table table in m_tables.Values)
            {
                // The table's DB.ALIAS value names both the type and the database, e.g. alias
                // "Trucks" gives type TrucksDatabase is database ("Trucks").
                sb.Append(string.Format("type {0}Database is database (\"{0}\")", table["DB.ALIAS"]));
                sb.Append(Environment.NewLine);
                foreach (DatabaseField field in table.Schema)
                {
                    // Produces the field name right-aligned in a 10-character column, then a colon
                    // and the field type converted to its iRite name, e.g. field "ID" of an
                    // integer type gives eight spaces, "ID: " and the converted type.
                    sb.Append(string.Format("{0,-10}: {1};", string.Format(string.Format("{0,10}", field.Name),field.Name), DatabaseField.ConvertToiRiteType(field.Type)));
                    sb.Append(Environment.NewLine);
                }
                sb.Append("end database;");
                sb.Append(Environment.NewLine);
            }

            sb.Append(Environment.NewLine);
            foreach (Table table in m_tables.Values)
            {
                sb.Append(table.GetImportConfig());
            }
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }
        
        #endregion
        #region ILoad920I members

        /// <summary>
        /// Rebuilds the whole table set from a 920i file: it asks the user, in a modal dialog,
        /// whether to include the truck database, then scans two key patterns and creates a table
        /// for each key found, with consecutive keys.
        /// </summary>
        public void Load920File(Dictionary<string, string> dicConfig)
        {
            if (dicConfig != null)
            {
                m_tables.Clear();

                // 1280 sample config file for this device
                // DB.SCHEMA.1=99999-1000
                // DB.SCHEMA.1#1=101,32000,LOGGED_EVENTS,20-U1 20-U2 4-T,4-P,6-TIME
                // DB.SCHEMA.1#2=102,32000,CAMERA_FILE,12-FILE

                // Note: databases index from 1
                int newKey = 1;

                //This is to check if the user wants to load the Trucks Database as well 
                bool loadTrucks = (MessageBox.Show(Resources.Database_Load920File_Import_Truck_Database_, Resources.Database_Load920File_Database_920i_Import, MessageBoxButtons.YesNo) == DialogResult.Yes);
                // Start with Trucks
                int i = 1;
                // If you don't load Trucks, then i = 2
                if (!loadTrucks)
                {
                    i = 2;
                }

                // Checks DB.SCHEMA.1 to DB.SCHEMA.9 with the command suffix appended; slot 1 is
                // skipped when the user declined the truck database.
                for (; i < 10; i++)
                {
                    string strSchemaIndex = string.Format("{0}.{1}{2}", "DB.SCHEMA", i, CommandSuffix);
                    if (dicConfig.ContainsKey(strSchemaIndex))
                    {
                        if (!m_tables.ContainsKey(newKey))
                        {
                            m_tables.Add(newKey, new Table(m_xmlDoc, m_indicator, i, newKey, 0, this));
                            newKey++;
                        }
                    }
                }

                // RecIndex can't be used because 920 files for Trucks may not have the rec indexes in sequential order
                for (int slot = 1; slot <= 32; slot++)
                {
                    // Tries every slot 1 to 32 with record indexes 1 to 14, e.g. DB.SCHEMA.1#2, so
                    // keys are found even when their record indexes are not sequential.
                    for (int recIndex = 1; recIndex <= 14; recIndex++)
                    {
                        string strSchemaIndex = string.Format("{0}.{1}#{2}", "DB.SCHEMA", slot, recIndex);
                        if (dicConfig.ContainsKey(strSchemaIndex))
                        {
                            if (!m_tables.ContainsKey(newKey))
                            {
                                // Tables found in this pass get the next free key after those
                                // added by the first pass, so keys stay consecutive across both
                                // passes.
                                m_tables.Add(newKey, new Table(m_xmlDoc, m_indicator, slot, newKey, recIndex, this));
                                newKey++;
                            }
                        }
                    }
                }

                // Now load all the databases in the tmwhl.dat
                foreach (Table childTables in m_tables.Values)
                {
                    childTables.Load(dicConfig);
                    // Set Max Records for Trucks if you are loading the Database Slot 1
                    if (loadTrucks && childTables.Index == 1)
                    {
                        // Only the table whose Index is 1 gets the 1000-record limit, and only
                        // when the truck database was chosen.
                        childTables.MaxRecords = 1000;
                    }
                }
            }
        }
       
        #endregion
        #region IReloadDefaults members
        
        public void ReloadDefaults()
        {
            foreach (Table table in m_tables.Values)
            {
                ((IReloadDefaults)table).ReloadDefaults();
            }
        }

        #endregion


        #region IndicatorChildBase overrides
        /// <summary>
        /// Rebuilds the tables from keys DB.SCHEMA#1 through DB.SCHEMA#126; keys are handed out
        /// consecutively, so a file with entries for slots 3 and 7 yields tables 1 and 2. When
        /// dicConfig is null the current tables are kept and each still receives the null
        /// dictionary.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig != null)
            {
                m_tables.Clear();

                int newKey = 1;
                for (int slot = 1; slot < 127; slot++)
                {
                    string strSchemaIndex = string.Format("{0}#{1}", "DB.SCHEMA", slot);
                    if ((dicConfig.ContainsKey(strSchemaIndex)) && (!m_tables.ContainsKey(newKey))
                    // A schema entry of 999999,0 has no actual records, so skip it.
                    && (string.CompareOrdinal( dicConfig[strSchemaIndex], "999999,0") != 0))
                    {
                        m_tables.Add(newKey, new Table(m_xmlDoc, m_indicator, newKey, this));
                        newKey++;
                    }
                }
            }

            // Now load all the databases in the tmwhl.dat
            foreach (Table childTables in m_tables.Values)
            {
                childTables.Load(dicConfig);
            }
        }

        /// <summary>
        /// Sends each table's configuration text as its own transmission, in table order.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (Table table in m_tables.Values)
            {
                TransmitParameters(indicatorComm, callbackFunc, table.GetConfigData());
            }
            return true;
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            return true;
        }

        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (Table child in m_tables.Values)
            {
                sb.Append(child.GetConfigData());
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns the lowest positive key not in use, e.g. keys 1, 2 and 4 give 3; with no tables
        /// it gives 1.
        /// </summary>
        private int FindNextKey()
        {
            int i = 1;
            bool found = true;
            while (found)
            {
                if (m_tables.ContainsKey(i))
                {
                    i++;
                }
                else
                {
                    found = false;
                }
            }
            return i;
        }
        public void AddTable(Table table)
        {
            // Adding is ignored once 128 tables exist.
            if (m_tables.Count < 128)
            {
                int key = FindNextKey();
                // Creates a new table under the free key with a copy of the given table's schema,
                // not the given table itself.
                m_tables.Add(key, new Table(ConfigDoc, Indicator, key, this, table.CloneSchema()));
            }
        }
        public void AddTable()
        {
            if (m_tables.Count < 128)
            {
                int key = FindNextKey();
                m_tables.Add(key, new Table(m_xmlDoc, m_indicator, key, this));
            }
        }

        /// <summary>
        /// Removes the table stored under its Index, then moves every higher key down by one so the
        /// numbering has no gap; with keys 1 to 4, removing 2 moves 3 to 2 and 4 to 3.
        /// </summary>
        public void RemoveTable(Table table)
        {
            int removedKey = table.Index;
            m_tables.Remove(table.Index);

            foreach (int key in
                (from key in m_tables.Keys
                 where key > removedKey
                 select key).ToList().OrderBy(i => i).ToList()
                 )
            {
                if (m_tables.ContainsKey(key))
                {
                    Table table2 = m_tables[key];
                    table2.Index = key - 1;
                    m_tables.Remove(key);
                    m_tables.Add(key - 1, table2);
                }
            }
        }

        public int GetSlotNumber()
        {
            // The suffix is expected to be a number after a leading '#', e.g. "#0" gives 0; any
            // other text makes int.Parse throw.
            return int.Parse(CommandSuffix.TrimStart(new char[] { '#' }));
        }

        #endregion
    }
}
