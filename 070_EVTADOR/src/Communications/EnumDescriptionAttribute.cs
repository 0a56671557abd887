using System;
using System.Globalization;

namespace Communications
{
	/// <summary>
	/// Class used to add custom descriptions to enum values.<br></br>
	/// 
	/// </summary>
	/// <remarks>
	/// <code>
	/// public enum colors
	/// {
	///		[EnumDescription("Black")]
	///		blk,
	///		[EnumDescription("Red")]
	///		red,
	///		[EnumDescription("Green")]
	///		grn,
	///		[EnumDescription("Blue")]
	///		blu
	/// }
	/// 
	/// </code>
	/// </remarks>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class EnumDescriptionAttribute : Attribute
	{

		#region Fields

		private string _description = "";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor used to specify a description for a field or type.
		/// </summary>
		/// <param name="description">
		/// A description that is associated with a field or type. 
		/// </param>
		public EnumDescriptionAttribute(string description)
		{
			_description = description;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Takes an enum instance and returns the value of the description for that enum.
		/// </summary>
		/// <param name="newValue">The string representation that we are looking for in the Enum or a value that takes advantage of the EnumDescription attribute.</param>
		/// <param name="enumType">Object that represents the type of the enum.</param>
		/// <returns>The <see cref="System.Enum"/> value that matches the 
		/// given value parameter.</returns>
		/// 
		public static object FindEnumValue(string newValue, Type enumType)
		{
			// Returns null when no member's description matches. Matching ignores case and uses
			// the invariant culture.
			object newEnum = null;
			string[] possibleValues = Enum.GetNames(enumType);
			// Members are visited in value order, so the lowest-valued member wins when
			// descriptions repeat.
			foreach (string valueName in possibleValues)
			{
				// Every member visited before the match passes through FromMember, so each one
				// needs the attribute or the search throws.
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
		/// Get the description associated with an object.
		/// </summary>
		/// <param name="o">
		/// The object to retrieve the description from.
		/// </param>
		/// <returns>
		/// The (first) description associated with this object.
		/// </returns>
		public static string FromMember(object o)
		{
			EnumDescriptionAttribute attr;
			// Throws IndexOutOfRangeException when the member lacks an EnumDescriptionAttribute,
			// because [0] is taken from an empty array.
			attr = (EnumDescriptionAttribute)o.GetType().GetMember(o.ToString())[0].GetCustomAttributes(typeof(EnumDescriptionAttribute), false)[0];
			return attr.Description;
		}

		/// <summary>
		/// Get the description associated with an object's type.
		/// </summary>
		/// <param name="o">
		/// The object type to retrieve the description from.
		/// </param>
		/// <returns>
		/// The (first) description associated with this object's type.
		/// </returns>
		public static string FromType(object o)
		{
			EnumDescriptionAttribute attr;
			// Looks at the type's own attributes, not the member's, and throws
			// IndexOutOfRangeException if the type has none.
			attr = (EnumDescriptionAttribute)o.GetType().GetCustomAttributes(typeof(EnumDescriptionAttribute), false)[0];
			return attr.Description;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the description for a field or type.
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		#endregion
	}

}
