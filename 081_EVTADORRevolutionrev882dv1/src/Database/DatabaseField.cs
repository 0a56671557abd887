/*
 * Holds one named, typed field of a database table with a byte size, and maps the field's type
 * onto one of four broader type names. The size either comes from DatabaseType.GetDefaultSize or
 * is passed in, and name, type and size all stay writable afterwards.
 */
using System;

namespace EVTADOR.Revolution.rev882d.v1.Database
{
    public class DatabaseField
    {
        /// <summary>
        /// Size follows the type's default. For example, LongInt gives 4, FixedString gives 20 and
        /// None gives 0.
        /// </summary>
        public DatabaseField(string name, DatabaseType.DBType type)
        {
            m_name = name;
            m_type = type;
            m_size = DatabaseType.GetDefaultSize(m_type);
        }

        /// <summary>
        /// The size is stored as given, with no check against the type.
        /// </summary>
        public DatabaseField(string name, DatabaseType.DBType type, int size)
        {
            m_name = name;
            m_type = type;
            m_size = size;
        }

        public string Name { get { return m_name; } set { m_name = value; } }
        public DatabaseType.DBType Type { get { return m_type; } set { m_type = value; } }

        /// <summary>
        /// Collapses the eight concrete types into Integer, Real, String or DateTime. None and any
        /// undefined enum value fall through to "None".
        /// </summary>
        public static String ConvertToiRiteType(DatabaseType.DBType type)
        {
            switch (type)
            {
                case DatabaseType.DBType.Byte:
                case DatabaseType.DBType.ShortInt:
                case DatabaseType.DBType.LongInt:
                    return "Integer";
                case DatabaseType.DBType.SingleReal:
                case DatabaseType.DBType.DoubleReal:
                    return "Real";
                case DatabaseType.DBType.FixedString:
                case DatabaseType.DBType.VariableString:
                    return "String";
                case DatabaseType.DBType.DateTime:
                    return "DateTime";
            }

            return "None";
        }

        public int Size { get { return m_size; } set { m_size = value; } }

        private string m_name;
        private int m_size;
        private DatabaseType.DBType m_type;
    }
}
