/*
 * Holds one database table's name, maximum record count and field list, and converts them to and
 * from the indicator's configuration lines. LoadImpl reads the alias and schema entries from a
 * parsed configuration dictionary, and ParseSchema fills Schema from either the native comma list
 * or the 920i layout picked by the six-argument constructor. GetConfigData and SchemaString always
 * write the native form back. The TableName and MaxRecords setters, MarkSchemaChanged and
 * ReloadDefaults set a dirty flag that joins the base dirty state until LoadImpl or
 * MarkAsNotDirtyImpl clears it. Size estimates memory from the same field list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Database
{
    /// <summary>
    /// One table of the indicator's onboard database: its name (DB.ALIAS#n) and its schema
    /// (DB.SCHEMA#n = "maxRecords,fieldCount,name,typeNumber,size,..."), plus the records the
    /// Database Editor holds for it. "999999,0" is a slot without a table.
    /// </summary>
    public sealed class Table : IndicatorChildBase, IChildPrint, IReloadDefaults, IIRiteImport
    {
        public const string ALIAS_COMMAND = "DB.ALIAS";
        public const string SCHEMA_COMMAND = "DB.SCHEMA";
        /// <summary>
        /// Used both as the field initializer and by ReloadDefaults, so a new table and a reset
        /// table start with the same maximum.
        /// </summary>
        private const int DEFAULT_MAX_RECORDS = 1000;

        private readonly Database m_database;
        /// <summary>
        /// Null unless the 920i constructor ran. When set, LoadImpl looks up this key instead of
        /// DB.SCHEMA#Index, and ParseSchema never takes the native branch.
        /// </summary>
        private readonly string m_920SchemaName;
        private string m_tableName;
        private int m_maxRecords = DEFAULT_MAX_RECORDS;
        /// <summary>
        /// Table-level changes only; IsDirty ORs this with the base state.
        /// </summary>
        private bool m_isDirty;

        public Table(XmlDocument xmlDoc, Indicator indicator, int index, Database database)
            : this(xmlDoc, indicator, index, database, new List<DatabaseField>())
        {
        }

        public Table(XmlDocument xmlDoc, Indicator indicator, int index, Database database, List<DatabaseField> schema)
            : base(xmlDoc, "", indicator, 1)
        {
            m_database = database;
            Index = index;
            // Default name from the slot, e.g. index 3 gives "Table3" until LoadImpl finds an
            // alias.
            m_tableName = "Table" + index;
            Schema = schema;
        }

        /// <summary>
        /// A table read from a 920i file, whose schema is DB.SCHEMA.slot (with #recIndex for the
        /// truck tables).
        /// </summary>
        public Table(XmlDocument xmlDoc, Indicator indicator, int slot, int index, int recIndex, Database database)
            : this(xmlDoc, indicator, index, database)
        {
            // For example, slot 2 with recIndex 1 gives "DB.SCHEMA.2#1". Slot 2 with recIndex 0
            // gives "DB.SCHEMA.2" followed by the database's CommandSuffix.
            m_920SchemaName = recIndex > 0 ? $"{SCHEMA_COMMAND}.{slot}#{recIndex}" : $"{SCHEMA_COMMAND}.{slot}{database.CommandSuffix}";
        }

        public int Index { get; set; }

        /// <summary>
        /// ParseSchema replaces this list with a new one, while ReloadDefaults clears it in place,
        /// so a caller holding the old reference sees only the second kind of change.
        /// </summary>
        public List<DatabaseField> Schema { get; private set; }

        public string TableName
        {
            get { return m_tableName; }
            set
            {
                // Assigning the current value leaves the dirty flag alone; MaxRecords follows the
                // same rule.
                if (value != m_tableName)
                {
                    m_tableName = value;
                    m_isDirty = true;
                }
            }
        }

        public int MaxRecords
        {
            get { return m_maxRecords; }
            set
            {
                if (value != m_maxRecords)
                {
                    m_maxRecords = value;
                    m_isDirty = true;
                }
            }
        }

        /// <summary>
        /// The memory the table takes in the indicator, in KB: one record holds every field's size.
        /// </summary>
        public double Size => MaxRecords * (double)Schema.Sum(f => f.Size) / 1024.0;

        /// <summary>
        /// The schema as DB.SCHEMA carries it.
        /// </summary>
        public string SchemaString
        {
            get
            {
                var sb = new StringBuilder();
                // Starts with the maximum and the field count, e.g. 1000 records and two fields
                // give "1000,2" before the field triples.
                sb.Append(MaxRecords.ToString(CultureInfo.InvariantCulture)).Append(',').Append(Schema.Count);
                foreach (DatabaseField dbField in Schema)
                {
                    // Each field adds name, type number and size, the triple that ParseSchema's
                    // native branch reads back at offsets 2, 3 and 4 plus three per field.
                    sb.Append(',').Append(dbField.Name).Append(',').Append(DatabaseType.GetTypeNumber(dbField.Type)).Append(',').Append(dbField.Size);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The records the Database Editor shows, and the schema they were made for.
        /// </summary>
        public System.Data.DataTable DataTable { get; set; }

        public string DataTableSchema { get; set; }

        public override bool IsDirty => m_isDirty || base.IsDirty;

        /// <summary>
        /// Marks the table changed after the schema editor has edited the field list.
        /// </summary>
        public void MarkSchemaChanged()
        {
            m_isDirty = true;
        }

        public List<DatabaseField> CloneSchema()
        {
            // Builds a new list from each field's Clone(), so adding or removing entries in the
            // result never changes Schema.
            return Schema.Select(f => f.Clone()).ToList();
        }

        public string GetImportConfig()
        {
            // The first TableName is left-aligned in 10 characters, e.g. "Trucks" gives "Trucks
            // : TrucksDatabase;" plus a newline.
            return $"{TableName,-10}: {TableName}Database;{Environment.NewLine}";
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxPrintLength);
            sb.AppendFormat(Resources.Table_GetPrintData__0_Table__1__2_, pc.SectionToken, Index, Environment.NewLine);
            sb.AppendFormat(Resources.Table_GetPrintData_Alias_0__1__2_, ": ", TableName, Environment.NewLine);
            sb.AppendFormat(Resources.Table_GetPrintData_Schema_0__1__2_, ": ", SchemaString, Environment.NewLine);
            return sb.ToString();
        }

        void IReloadDefaults.ReloadDefaults()
        {
            // Clears in place. The MaxRecords setter marks dirty only on a change, so the flag is
            // set explicitly for a table that already had 1000 records.
            Schema.Clear();
            MaxRecords = DEFAULT_MAX_RECORDS;
            m_isDirty = true;
        }

        protected internal override string GetConfigData()
        {
            // Always the native keys, even for a table loaded through a 920i schema name, e.g.
            // "DB.ALIAS#1=Trucks\r\nDB.SCHEMA#1=1000,0\r\n" for an empty schema.
            return $"{ALIAS_COMMAND}#{Index}={TableName}\r\n{SCHEMA_COMMAND}#{Index}={SchemaString}\r\n";
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            string name;
            string schema;
            // A missing key leaves the current value in place.
            if (dicConfig.TryGetValue($"{ALIAS_COMMAND}#{Index}", out name))
            {
                // Writes the field, not the property, and the flag is reset below anyway, so
                // loading never counts as an edit.
                m_tableName = name;
            }
            if (dicConfig.TryGetValue(m_920SchemaName ?? $"{SCHEMA_COMMAND}#{Index}", out schema))
            {
                ParseSchema(schema);
            }
            m_isDirty = false;
        }

        protected override void MarkAsNotDirtyImpl()
        {
            m_isDirty = false;
        }

        /// <summary>
        /// Reads "maxRecords,fieldCount,name,typeNumber,size,...". A 920i schema
        /// ("id,maxRecords,name,size-field size-field ...") gives its maximum and its fields as
        /// fixed length strings.
        /// </summary>
        private void ParseSchema(string schema)
        {
            string[] parts = schema.Split(',');
            Schema = new List<DatabaseField>();
            int count;
            // The native branch needs no 920i key and a second item that parses as the field
            // count.
            if (m_920SchemaName == null && parts.Length >= 2 && int.TryParse(parts[1], out count))
            {
                // int.Parse throws if the first item is not a number.
                m_maxRecords = int.Parse(parts[0], CultureInfo.InvariantCulture);
                // Stops at the field count or when a triple's size item would fall past the end.
                // For example, "1000,2,A,1,8,B,2" has 7 items: i = 0 needs index 4 and passes, i =
                // 1 needs index 7 and stops, so only A is added.
                for (int i = 0; i < count && 4 + i * 3 < parts.Length; i++)
                {
                    Schema.Add(new DatabaseField(parts[2 + i * 3], DatabaseType.GetTypeFromNumber(int.Parse(parts[3 + i * 3], CultureInfo.InvariantCulture)), int.Parse(parts[4 + i * 3], CultureInfo.InvariantCulture)));
                }
            }
            else if (parts.Length >= 3)
            {
                // On failure the out parameter sets the maximum to 0.
                int.TryParse(parts[1], out m_maxRecords);
                // The third item overrides any name already read from DB.ALIAS.
                m_tableName = parts[2];
                // Items after the third are split on spaces and only pieces containing '-' are
                // kept, e.g. "8-NAME 4-CODE" gives two fixed strings, NAME of size 8 and CODE of
                // size 4. With fewer than 3 items neither branch runs and Schema stays empty.
                foreach (string fieldText in parts.Skip(3).SelectMany(p => p.Split(' ')).Where(p => p.Contains('-')))
                {
                    string[] sizeName = fieldText.Split('-');
                    // The text before the first '-' is the size and the text after it is the name;
                    // any further '-' pieces are ignored. int.Parse throws on a non-numeric size.
                    Schema.Add(new DatabaseField(sizeName[1], DatabaseType.DBType.FixedString, int.Parse(sizeName[0], CultureInfo.InvariantCulture)));
                }
            }
        }
    }
}
