// Taken from 018 rev710 (ChildViewSupport.cs, class Support), its namespace renamed to revlaserlt and only the members revlaserlt calls:
// the Indicator reads its template and version through it and no revlaserlt part holds it.
namespace EVTADOR.Revolution.revlaserlt
{
	/// <summary>
	/// Static helper class. The private constructor means it can never be instantiated.
	/// </summary>
	public sealed class Support
	{
		private Support()
		{
		}
		#region Public Methods
		/// <summary>
		/// Appends a backslash only when the text does not already end with one. For example,
		/// "C:\App" gives "C:\App\" and "C:\App\" is returned unchanged. A null argument throws.
		/// </summary>
		public static string AddFinalSlash(string data)
		{
			if (data.EndsWith(@"\") == false)
			{
				data = data + @"\";
				return data; 
			}
			else
			{
				return data;
			}
		}
		#endregion
		#region Public Properties
		public static string AppPath
		{
			get
			{
				System.Reflection.Assembly CurAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				// Strips the file name from the executing assembly's path and keeps a trailing
				// backslash. For example, "C:\App\x.exe" gives "C:\App\".
				return AddFinalSlash(System.IO.Path.GetDirectoryName(CurAssembly.Location));
			}
		}
		public static string AppVersion
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				System.Reflection.AssemblyName a = System.Reflection.Assembly.GetExecutingAssembly().GetName();
			
				sb.Append(a.Version.Major.ToString());
				sb.Append(".");
				sb.Append(a.Version.Minor.ToString());
				sb.Append(".");
				sb.Append(a.Version.Build.ToString());
				sb.Append(".");
				sb.Append(a.Version.Revision.ToString());
				return sb.ToString();
			}
		}
		#endregion
	}
}
