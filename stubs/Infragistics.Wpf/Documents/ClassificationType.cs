// Stand-in for Infragistics.Documents.ClassificationType (Infragistics WPF, not served): a named kind
// of text (keyword, comment, ...) that an appearance is mapped to. Holds no WPF type. See
// AssemblyInfo.cs.
namespace Infragistics.Documents
{
	public class ClassificationType
	{
		public static readonly ClassificationType Identifier = new ClassificationType("Identifier", "Identifier", "Identifiers");
		public static readonly ClassificationType Operator = new ClassificationType("Operator", "Operator", "Operators");
		public static readonly ClassificationType Punctuation = new ClassificationType("Punctuation", "Punctuation", "Punctuation");
		public static readonly ClassificationType Comment = new ClassificationType("Comment", "Comment", "Comments");
		public static readonly ClassificationType Keyword = new ClassificationType("Keyword", "Keyword", "Keywords");
		public static readonly ClassificationType NumericLiteral = new ClassificationType("NumericLiteral", "Numeric Literal", "Numeric literals");
		public static readonly ClassificationType StringLiteral = new ClassificationType("StringLiteral", "String Literal", "String literals");
		public static readonly ClassificationType Unrecognized = new ClassificationType("Unrecognized", "Unrecognized", "Unrecognized text");
		public static readonly ClassificationType Undefined = new ClassificationType("Undefined", "Undefined", "Undefined text");

		public ClassificationType(string key, string name, string description)
		{
			Key = key;
			Name = name;
			Description = description;
		}

		/// <summary>
		/// Also the name under which 028 stores the type's colours in its settings.
		/// </summary>
		public string Key { get; private set; }

		public string Name { get; private set; }

		public string Description { get; private set; }
	}
}
