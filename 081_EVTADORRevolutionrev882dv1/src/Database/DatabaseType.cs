/*
 * Defines the database field types as an enum and converts them to and from display strings, type
 * numbers, default byte sizes and .NET types. GetString and GetTypeFromString share the private
 * name constants, so each name round-trips to the same type. GetTypeNumber and GetTypeFromNumber
 * form the same kind of pair over the numbers 1 to 8. The extension methods on Type work on the
 * .NET type that GetSystemType returns: they give a digit limit and test whether a type is integer
 * or real.
 */
using System;

namespace EVTADOR.Revolution.rev882d.v1.Database
{
    /// <summary>
    /// All of the iRite Database Types
    /// </summary>
    public static class DatabaseType
    {
        /// <summary>
        /// GetTypeFromString matches these display names exactly, so changing one here changes both
        /// the shown text and what parses back.
        /// </summary>
        private const string NONE_STRING = "None";
        private const string BYTE_STRING = "Byte";
        private const string SHORT_INT_STRING = "Short Integer";
        private const string LONG_INT_STRING = "Long Integer";
        private const string SINGLE_REAL_STRING = "Single Precision Real";
        private const string DOUBLE_REAL_STRING = "Double Precision Real";
        private const string FIXED_STRING = "Fixed Length String";
        private const string VARIABLE__STRING = "Variable Length String";
        private const string DATETIME_STRING = "DateTime";

        /// <summary>
        /// The iRite Database Types that we can convert and display on screen.
        /// </summary>
        public enum DBType
        {
            /// <summary>
            /// The values 1 to 8 equal what GetTypeNumber returns and what GetTypeFromNumber
            /// accepts. The value 0 stands for anything unknown.
            /// </summary>
            None = 0,
            Byte = 1,
            ShortInt = 2,
            LongInt = 3,
            SingleReal = 4,
            DoubleReal = 5,
            FixedString = 6,
            VariableString = 7,
            DateTime = 8,
        }

        /// <summary>
        /// Gets the DBType as string
        /// </summary>
        /// <param name="type">The type to convert</param>
        /// <returns>The string representation</returns>
        public static string GetString(DBType type)
        {
            // Any value outside the eight named types, including None or an undefined cast such as
            // (DBType)9, yields "None".
            string returnString = "";
            switch (type)
            {
                case DBType.Byte:
                    returnString = BYTE_STRING;
                    break;
                case DBType.ShortInt:
                    returnString = SHORT_INT_STRING;
                    break;
                case DBType.LongInt:
                    returnString = LONG_INT_STRING;
                    break;
                case DBType.SingleReal:
                    returnString = SINGLE_REAL_STRING;
                    break;
                case DBType.DoubleReal:
                    returnString = DOUBLE_REAL_STRING;
                    break;
                case DBType.FixedString:
                    returnString = FIXED_STRING;
                    break;
                case DBType.VariableString:
                    returnString = VARIABLE__STRING;
                    break;
                case DBType.DateTime:
                    returnString = DATETIME_STRING;
                    break;
                default:
                    returnString = NONE_STRING;
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Gets the type of the db type number.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static int GetTypeNumber(DBType type)
        {
            // For the eight types, the result equals the enum's underlying value. None and
            // undefined values give 0; for example, (DBType)12 gives 0 rather than 12.
            int returnNumber = 0;
            switch (type)
            {
                case DBType.Byte:
                    returnNumber = 1;
                    break;
                case DBType.ShortInt:
                    returnNumber = 2;
                    break;
                case DBType.LongInt:
                    returnNumber = 3;
                    break;
                case DBType.SingleReal:
                    returnNumber = 4;
                    break;
                case DBType.DoubleReal:
                    returnNumber = 5;
                    break;
                case DBType.FixedString:
                    returnNumber = 6;
                    break;
                case DBType.VariableString:
                    returnNumber = 7;
                    break;
                case DBType.DateTime:
                    returnNumber = 8;
                    break;
                default:
                    returnNumber = 0;
                    break;
            }

            return returnNumber;
        }

        /// <summary>
        /// Gets the default size of a type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static int GetDefaultSize(DBType type)
        {
            // Byte is 1 and ShortInt is 2. LongInt and SingleReal are 4, DoubleReal and DateTime
            // are 8, and both string kinds are 20. Undefined values match no case and keep the
            // initial 0.
            int returnSize = 0;
            switch (type)
            {
                case DBType.Byte:
                    returnSize = 1;
                    break;
                case DBType.ShortInt:
                    returnSize = 2;
                    break;
                case DBType.LongInt:
                    returnSize = 4;
                    break;
                case DBType.SingleReal:
                    returnSize = 4;
                    break;
                case DBType.DoubleReal:
                    returnSize = 8;
                    break;
                case DBType.FixedString:
                    returnSize = 20;
                    break;
                case DBType.VariableString:
                    returnSize = 20;
                    break;
                case DBType.DateTime:
                    returnSize = 8;
                    break;
                case DBType.None:
                    returnSize = 0;
                    break;
            }

            return returnSize;
        }

        /// <summary>
        /// Gets the type from string.
        /// </summary>
        /// <param name="typeString">The type string.</param>
        /// <returns></returns>
        public static DBType GetTypeFromString(string typeString)
        {
            // The comparison is ordinal and case-sensitive, so "byte" or " Byte" give None, and a
            // null string matches nothing and also gives None. The string "None" is not tested but
            // reaches None the same way.
            var type = DBType.None;

            if (string.CompareOrdinal(typeString, BYTE_STRING) == 0)
            {
                type = DBType.Byte;
            }
            else if (string.CompareOrdinal(typeString, SHORT_INT_STRING) == 0)
            {
                type = DBType.ShortInt;
            }
            else if (string.CompareOrdinal(typeString, LONG_INT_STRING) == 0)
            {
                type = DBType.LongInt;
            }
            else if (string.CompareOrdinal(typeString, SINGLE_REAL_STRING) == 0)
            {
                type = DBType.SingleReal;
            }
            else if (string.CompareOrdinal(typeString, DOUBLE_REAL_STRING) == 0)
            {
                type = DBType.DoubleReal;
            }
            else if (string.CompareOrdinal(typeString, FIXED_STRING) == 0)
            {
                type = DBType.FixedString;
            }
            else if (string.CompareOrdinal(typeString, VARIABLE__STRING) == 0)
            {
                type = DBType.VariableString;
            }
            else if (string.CompareOrdinal(typeString, DATETIME_STRING) == 0)
            {
                type = DBType.DateTime;
            }

            return type;
        }

        /// <summary>
        /// Gets the type from number.
        /// </summary>
        /// <param name="typeNumber">The type number.</param>
        /// <returns></returns>
        public static DBType GetTypeFromNumber(int typeNumber)
        {
            // Numbers outside 1 to 8, such as 0, 9 or -1, give None.
            var type = DBType.None;
            if (typeNumber == 1)
            {
                type = DBType.Byte;
            }
            else if (typeNumber == 2)
            {
                type = DBType.ShortInt;
            }
            else if (typeNumber == 3)
            {
                type = DBType.LongInt;
            }
            else if (typeNumber == 4)
            {
                type = DBType.SingleReal;
            }
            else if (typeNumber == 5)
            {
                type = DBType.DoubleReal;
            }
            else if (typeNumber == 6)
            {
                type = DBType.FixedString;
            }
            else if (typeNumber == 7)
            {
                type = DBType.VariableString;
            }
            else if (typeNumber == 8)
            {
                type = DBType.DateTime;
            }
            return type;
        }

        /// <summary>
        /// Gets the type of the system.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static Type GetSystemType(DBType type)
        {
            // None and undefined values return null. Both string kinds map to String, so the .NET
            // type alone cannot tell them apart.
            Type returnType = null;

            if (type == DBType.Byte)
            {
                returnType = typeof(Byte);
            }
            else if (type == DBType.ShortInt)
            {
                returnType = typeof(Int16);
            }
            else if (type == DBType.LongInt)
            {
                returnType = typeof(Int32);
            }
            else if (type == DBType.SingleReal)
            {
                returnType = typeof(Single);
            }
            else if (type == DBType.DoubleReal)
            {
                returnType = typeof(Double);
            }
            else if (type == DBType.FixedString)
            {
                returnType = typeof(String);
            }
            else if (type == DBType.VariableString)
            {
                returnType = typeof(String);
            }
            else if (type == DBType.DateTime)
            {
                returnType = typeof(DateTime);
            }

            return returnType;
        }

        /// <summary>
        /// Gets the size of the max.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static int GetMaxSize(this Type type)
        {
            // The values 3, 5 and 10 equal the digit counts of 255, 32767 and 2147483647, the
            // largest Byte, Int16 and Int32 values. The largest Single is about 3.4 times ten to
            // the 38th. Double, String, DateTime and a null type all fall through to 0.
            int returnSize = 0;

            if (type == typeof(Byte))
            {
                returnSize = 3;
            }
            else if (type == typeof(Int16))
            {
                returnSize = 5;
            }
            else if (type == typeof(Int32))
            {
                returnSize = 10;
            }
            else if (type == typeof(Single))
            {
                returnSize = 38;
            }

            return returnSize;
        }

        /// <summary>
        /// Checks if the db type is an integer
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <returns></returns>
        public static Boolean IsInteger(this Type dataType)
        {
            // Unlike GetMaxSize, this throws on null. Only Byte, Int16 and Int32 count; other
            // integer types such as Int64 return false.
            if (dataType == null)
            {
                throw new ArgumentNullException("dataType");
            }

            return dataType == typeof(Byte) || dataType == typeof(Int32) || dataType == typeof(Int16);
        }

        /// <summary>
        /// Checks if the db type is a real
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <returns></returns>
        public static Boolean IsReal(this Type dataType)
        {
            // Only Single and Double count. Decimal returns false, and null throws.
            if (dataType == null)
            {
                throw new ArgumentNullException("dataType");
            }

            return dataType == typeof(Double) || dataType == typeof(Single);
        }
    }
}
