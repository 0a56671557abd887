using System;

namespace EVTADOR.Revolution.rev1280.v308.Database {

	/// <summary>
	/// DatabaseType
	/// </summary>
	public static class DatabaseType {

		/// <summary>
		/// DBType
		/// </summary>
		public enum DBType {

			/// <summary>
			/// Unknown
			/// </summary>
			None,

			/// <summary>
			/// Byte
			/// </summary>
			Byte,

			/// <summary>
			/// Short Int
			/// </summary>
			ShortInt,

			/// <summary>
			/// Long Int
			/// </summary>
			LongInt,

			/// <summary>
			/// Single Precision Real
			/// </summary>
			SingleReal,

			/// <summary>
			/// Double Precision Real
			/// </summary>
			DoubleReal,

			/// <summary>
			/// Fixed Length String
			/// </summary>
			FixedString,

			/// <summary>
			/// Variable Length String
			/// </summary>
			VariableString,

			/// <summary>
			/// DateTime
			/// </summary>
			DateTime
		}

		/// <summary>
		/// Get string of type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static string GetString(DBType type) {
			string retString = "";

			switch(type) {
				case DBType.Byte:
					retString = BYTE_STRING;
					break;

				case DBType.ShortInt:
					retString = SHORT_INT_STRING;
					break;

				case DBType.LongInt:
					retString = LONG_INT_STRING;
					break;

				case DBType.SingleReal:
					retString = SINGLE_REAL_STRING;
					break;

				case DBType.DoubleReal:
					retString = DOUBLE_REAL_STRING;
					break;

				case DBType.FixedString:
					retString = FIXED_STRING;
					break;

				case DBType.VariableString:
					retString = VARIABLE__STRING;
					break;

				case DBType.DateTime:
					retString = DATETIME_STRING;
					break;

				default:
					retString = NONE_STRING;
					break;
			}

			return retString;
		}

		/// <summary>
		/// Get the corresponding number for a type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static int GetTypeNumber(DBType type) {
			// The numbers run 1 to 8 in enum order; GetTypeFromNumber is the inverse, and anything
			// unmapped gives 0 and None.
			int retValue = 0;

			switch(type) {
				case DBType.Byte:
					retValue = 1;
					break;

				case DBType.ShortInt:
					retValue = 2;
					break;

				case DBType.LongInt:
					retValue = 3;
					break;

				case DBType.SingleReal:
					retValue = 4;
					break;

				case DBType.DoubleReal:
					retValue = 5;
					break;

				case DBType.FixedString:
					retValue = 6;
					break;

				case DBType.VariableString:
					retValue = 7;
					break;

				case DBType.DateTime:
					retValue = 8;
					break;

				default:
					retValue = 0;
					break;
			}

			return retValue;
		}

		/// <summary>
		/// Get the default size of the type
		/// </summary>
		/// <param name="type">type</param>
		/// <returns></returns>
		public static int GetDefaultSize(DBType type) {
			// Sizes are in bytes; both string kinds default to 20, and a value outside the enum
			// falls through and returns 0.
			int retSize = 0;

			switch(type) {
				case DBType.Byte:
					retSize = 1;
					break;

				case DBType.ShortInt:
					retSize = 2;
					break;

				case DBType.LongInt:
					retSize = 4;
					break;

				case DBType.SingleReal:
					retSize = 4;
					break;

				case DBType.DoubleReal:
					retSize = 8;
					break;

				case DBType.FixedString:
					retSize = 20;
					break;

				case DBType.VariableString:
					retSize = 20;
					break;

				case DBType.DateTime:
					retSize = 8;
					break;

				case DBType.None:
					retSize = 0;
					break;
			}

			return retSize;
		}

		/// <summary>
		/// Get the data type from the string
		/// </summary>
		/// <param name="typeString"></param>
		/// <returns></returns>
		public static DBType GetTypeFromString(string typeString) {
			// Matching is ordinal and case sensitive against the display strings used by
			// GetString, so only exact text round-trips; null or unknown text gives None.
			DBType retDBType = DBType.None;

			if(string.CompareOrdinal(typeString, BYTE_STRING) == 0) {
				retDBType = DBType.Byte;
			} else if(string.CompareOrdinal(typeString, SHORT_INT_STRING) == 0) {
				retDBType = DBType.ShortInt;
			} else if(string.CompareOrdinal(typeString, LONG_INT_STRING) == 0) {
				retDBType = DBType.LongInt;
			} else if(string.CompareOrdinal(typeString, SINGLE_REAL_STRING) == 0) {
				retDBType = DBType.SingleReal;
			} else if(string.CompareOrdinal(typeString, DOUBLE_REAL_STRING) == 0) {
				retDBType = DBType.DoubleReal;
			} else if(string.CompareOrdinal(typeString, FIXED_STRING) == 0) {
				retDBType = DBType.FixedString;
			} else if(string.CompareOrdinal(typeString, VARIABLE__STRING) == 0) {
				retDBType = DBType.VariableString;
			} else if(string.CompareOrdinal(typeString, DATETIME_STRING) == 0) {
				retDBType = DBType.DateTime;
			}

			return retDBType;
		}

		/// <summary>
		/// Get the data type from the number
		/// </summary>
		/// <param name="typeNumber"></param>
		/// <returns></returns>
		public static DBType GetTypeFromNumber(int typeNumber) {
			// Numbers outside 1 to 8 give None.
			DBType retDBType = DBType.None;

			if(typeNumber == 1) {
				retDBType = DBType.Byte;
			} else if(typeNumber == 2) {
				retDBType = DBType.ShortInt;
			} else if(typeNumber == 3) {
				retDBType = DBType.LongInt;
			} else if(typeNumber == 4) {
				retDBType = DBType.SingleReal;
			} else if(typeNumber == 5) {
				retDBType = DBType.DoubleReal;
			} else if(typeNumber == 6) {
				retDBType = DBType.FixedString;
			} else if(typeNumber == 7) {
				retDBType = DBType.VariableString;
			} else if(typeNumber == 8) {
				retDBType = DBType.DateTime;
			}

			return retDBType;
		}

		/// <summary>
		/// Get the System.Type from the DBType
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static Type GetSystemType(DBType type) {
			// Both string kinds map to string, so the mapping cannot be reversed from the
			// System.Type alone; None returns null.
			Type retType = null;

			if(type == DBType.Byte) {
				retType = typeof(Byte);
			} else if(type == DBType.ShortInt) {
				retType = typeof(short);
			} else if(type == DBType.LongInt) {
				retType = typeof(int);
			} else if(type == DBType.SingleReal) {
				retType = typeof(float);
			} else if(type == DBType.DoubleReal) {
				retType = typeof(double);
			} else if(type == DBType.FixedString) {
				retType = typeof(string);
			} else if(type == DBType.VariableString) {
				retType = typeof(string);
			} else if(type == DBType.DateTime) {
				retType = typeof(DateTime);
			}

			return retType;
		}

		private const string BYTE_STRING = "Byte";

		private const string DATETIME_STRING = "DateTime";

		private const string DOUBLE_REAL_STRING = "Double Precision Real";

		private const string FIXED_STRING = "Fixed Length String";

		private const string LONG_INT_STRING = "Long Integer";

		private const string NONE_STRING = "None";

		private const string SHORT_INT_STRING = "Short Integer";

		private const string SINGLE_REAL_STRING = "Single Precision Real";

		private const string VARIABLE__STRING = "Variable Length String";

		/// <summary>
		/// Return the maximum size of the type
		/// </summary>
		public static int GetMaxSize(this Type type) {
			// These look like digit counts for integer types, for example 5 for short, whose
			// maximum 32767 has five digits; double and other types return 0.
			int maxSize = 0;

			if(type == typeof(byte)) {
				maxSize = 3;
			} else if(type == typeof(short)) {
				maxSize = 5;
			} else if(type == typeof(int)) {
				maxSize = 10;
			} else if(type == typeof(float)) {
				maxSize = 38;
			}
			return maxSize;
		}

		/// <summary>
		/// Returns true if the type is a string integer type
		/// </summary>
		public static bool IsInteger(this Type dataType) {
			if(dataType == null) {
				throw new ArgumentNullException("dataType");
			}
			// Checks identity against the three integer types that GetSystemType produces; long
			// and unsigned types return false.
			return (dataType == typeof(Byte) || dataType == typeof(int) || dataType == typeof(short));
		}

		/// <summary>
		/// Returns true if the type is a real type
		/// </summary>
		public static bool IsReal(this Type dataType) {
			if(dataType == null) {
				throw new ArgumentNullException("dataType");
			}
			// Only float and double count as real; decimal returns false.
			return (dataType == typeof(double) || dataType == typeof(float));
		}
	}
}
