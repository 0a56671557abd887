// From 064_EVTADORRevolutionrev1280v308/src/Database/Table.cs, namespace renamed; fitted to this model's Database, which names a table's settings
// DB.ALIAS.n#0 and DB.SCHEMA.n#0 and reads its alias as a setting; without the 920i file's tables, which this model does not import.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.Database
{
    /// <summary>
    /// One table of the indicator's onboard database: its name (DB.ALIAS.n#0) and its schema
    /// (DB.SCHEMA.n#0 = "maxRecords,fieldCount,name,typeNumber,size,..."), plus the records the
    /// Database Editor holds for it. "999999,0" is a slot without a table.
    /// </summary>
    public sealed class Table : IndicatorChildBase, IChildPrint, IReloadDefaults, IIRiteImport
    {
        public const string ALIAS_COMMAND = "DB.ALIAS";
        public const string SCHEMA_COMMAND = "DB.SCHEMA";
        private const int DEFAULT_MAX_RECORDS = 1000;

        private readonly Database m_database;
        private int m_maxRecords = DEFAULT_MAX_RECORDS;
        private bool m_isDirty;

        public Table(XmlDocument xmlDoc, Indicator indicator, int index, Database database)
            : this(xmlDoc, indicator, index, database, new List<DatabaseField>())
        {
        }

        public Table(XmlDocument xmlDoc, Indicator indicator, int index, Database database, List<DatabaseField> schema)
            : base(xmlDoc, "", indicator, 1, $".{index}{database.CommandSuffix}")
        {
            m_database = database;
            m_index = index;
            Parameters.Add(ALIAS_COMMAND, new SerialCommandString(ALIAS_COMMAND, CommandSuffix, xmlDoc, "", indicator) { Value = "Table" + index });
            Schema = schema;
            MarkAsNotDirty();
        }

        private int m_index;

        /// <summary>
        /// The table's number; its settings are renamed with it.
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set
            {
                m_index = value;
                CommandSuffix = $".{value}{m_database.CommandSuffix}";
            }
        }

        public List<DatabaseField> Schema { get; private set; }

        public string TableName
        {
            get { return this[ALIAS_COMMAND].ToString(); }
            set { this[ALIAS_COMMAND].Value = value; }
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
                sb.Append(MaxRecords.ToString(CultureInfo.InvariantCulture)).Append(',').Append(Schema.Count);
                foreach (DatabaseField dbField in Schema)
                {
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

        public string GetImportConfig()
        {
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
            Schema.Clear();
            MaxRecords = DEFAULT_MAX_RECORDS;
            m_isDirty = true;
        }

        protected internal override string GetConfigData()
        {
            return $"{this[ALIAS_COMMAND].GetConfigData()}{SCHEMA_COMMAND}{CommandSuffix}={SchemaString}\r\n";
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            string schema;
            if (dicConfig.TryGetValue($"{SCHEMA_COMMAND}{CommandSuffix}", out schema))
            {
                ParseSchema(schema);
            }
            base.LoadImpl(dicConfig);
        }

        protected override void MarkAsNotDirtyImpl()
        {
            m_isDirty = false;
            base.MarkAsNotDirtyImpl();
        }

        /// <summary>
        /// Reads "maxRecords,fieldCount,name,typeNumber,size,...".
        /// </summary>
        private void ParseSchema(string schema)
        {
            string[] parts = schema.Split(',');
            Schema = new List<DatabaseField>();
            int count;
            if (parts.Length >= 2 && int.TryParse(parts[1], out count))
            {
                m_maxRecords = int.Parse(parts[0], CultureInfo.InvariantCulture);
                for (int i = 0; i < count && 4 + i * 3 < parts.Length; i++)
                {
                    Schema.Add(new DatabaseField(parts[2 + i * 3], DatabaseType.GetTypeFromNumber(int.Parse(parts[3 + i * 3], CultureInfo.InvariantCulture)), int.Parse(parts[4 + i * 3], CultureInfo.InvariantCulture)));
                }
            }
        }
    }
}
