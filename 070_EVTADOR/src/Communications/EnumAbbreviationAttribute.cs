using System;
using System.Globalization;

namespace Communications
{
	/// <summary>
	/// Class used to add custom abbreviations to enum values.<br></br>
	/// 
	/// </summary>
	/// <remarks>
	/// <code>
	/// public enum colors
	/// {
	///		[EnumAbbreviation("blk")]
	///		Black,
	///		[EnumAbbreviation("red")]
	///		Red,
	///		[EnumAbbreviation("grn")]
	///		Green,
	///		[EnumAbbreviation("blu")]
	///		Blue
	/// }
	/// 
	/// </code>
	/// </remarks>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EnumAbbreviationAttribute : Attribute
	{

		#region Fields

		private string _abbreviation = "";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor used to specify a description for a field or type.
		/// </summary>
		/// <param name="abbreviation">
		/// A abbreviations that is associated with a field or type. 
		/// </param>
		public EnumAbbreviationAttribute(string abbreviation)
		{
			_abbreviation = abbreviation;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Takes an enum instance and returns the value of the abbreviation for that enum.
		/// </summary>
		/// <param name="newValue">The string representation that we are looking for in the Enum or a value that takes advantage of the EnumAbbreviation attribute.</param>
		/// <param name="enumType">Object that represents the type of the enum.</param>
		/// <returns>The <see cref="System.Enum"/> value that matches the 
		/// given value parameter.</returns>
		/// 
		public static object FindEnumValue(string newValue, Type enumType)
		{
			// Returns null when no member's abbreviation matches. The comparison ignores case and
			// uses the invariant culture.
			object newEnum = null;
			string[] possibleValues = Enum.GetNames(enumType);
			// GetNames is ordered by underlying value, so if two members share an abbreviation the
			// lower-valued one wins.
			foreach (string valueName in possibleValues)
			{
				// FromMember runs on every member up to the match, so each of those members must
				// carry the attribute or the lookup throws.
				object val = Enum.Parse(enumType, valueName, true);
				if (string.Compare(FromMember(val), newValue, true, CultureInfo.InvariantCulture) == 0)
				{
					newEnum = val;
					break;
				}
			}

			return newEnum;
		}

		/// <summary>
		/// Get the abbreviation associated with an object.
		/// </summary>
		/// <param name="o">
		/// The object to retrieve the abbreviation from.
		/// </param>
		/// <returns>
		/// The (first) abbreviation associated with this object.
		/// </returns>
		public static string FromMember(object o)
		{
			EnumAbbreviationAttribute attr;
			// Indexing [0] on an empty attribute array throws IndexOutOfRangeException when the
			// member has no EnumAbbreviationAttribute.
			attr = (EnumAbbreviationAttribute)o.GetType().GetMember(o.ToString())[0].GetCustomAttributes(typeof(EnumAbbreviationAttribute), false)[0];
			return attr.Abbreviation;
		}

		/// <summary>
		/// Get the abbreviation associated with an object's type.
		/// </summary>
		/// <param name="o">
		/// The object type to retrieve the abbreviation from.
		/// </param>
		/// <returns>
		/// The (first) abbreviation associated with this object's type.
		/// </returns>
		public static string FromType(object o)
		{
			EnumAbbreviationAttribute attr;
			// Reads the attribute from the value's type rather than its member, and throws
			// IndexOutOfRangeException if the type has none.
			attr = (EnumAbbreviationAttribute)o.GetType().GetCustomAttributes(typeof(EnumAbbreviationAttribute), false)[0];
			return attr.Abbreviation;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the abbreviation for a field or type.
		/// </summary>
		public string Abbreviation
		{
			get
			{
				return _abbreviation;
			}
			set
			{
				_abbreviation = value;
			}
		}

		#endregion
	}
}
