/*
 * Holds one setpoint's settings as plain fields behind get/set properties, with Clone producing an
 * independent copy, and supplies static helpers for folder paths and dotted version strings read
 * through reflection. Setpoint does no validation: whatever a caller assigns is stored as is.
 * Support cannot be instantiated, so its members are always reached through the class name.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev710
{
	#region Setpoint class
	/// <summary>
	/// The constructor sets only the number, Kind, Value and Batch. Every other string property
	/// stays null and every other number stays zero until a caller assigns it.
	/// </summary>
	public class Setpoint : ICloneable
	{
		private	int			m_SptNumber;
		private	eSptKind	m_Kind;
		private	float		m_Value;
		private	string		m_Trip;
		private	string		m_DigOut;
		private	string		m_SptName;
		private float		m_BandVal;
		private	int			m_RelNbr;
		private	int			m_StartSpt;
		private	int			m_EndSpt;
		private float		m_Hysteresis;
		private	string		m_PushPrint;
		private	string		m_PushAccum;
		private	string		m_PushTare;
		private	string		m_Alarm;
		private	string		m_Access;
		private string		m_Preact;
		private float		m_PreactVal;
		private	string		m_Batch;
		private string      m_setpointDetails;
		
		public	Setpoint(int SetpointNumber)
		{
			m_SptNumber	= SetpointNumber;
			m_Kind		= eSptKind.eOff;
			m_Value		= 0;
			m_Batch		= "OFF";
		}

		#region  ICloneable Members 
		/// <summary>
		/// Makes a new Setpoint with the same number and copies the other nineteen properties
		/// through their setters. All fields are numbers, strings or the kind value, so the copy
		/// shares no mutable state with the source. A property added to the class is not cloned
		/// unless a line is added here too.
		/// </summary>
		public	object	Clone()
		{
			Setpoint Clone = new Setpoint(this.SptNumber); 
			Clone.Kind		= this.Kind;
			Clone.Value		= this.Value;
			Clone.Trip		= this.Trip;
			Clone.DigOut	= this.DigOut;
			Clone.Name		= this.Name;
			Clone.BandVal	= this.BandVal;
			Clone.RelNbr	= this.RelNbr;
			Clone.Start		= this.Start;
			Clone.End		= this.End;
			Clone.Hysteresis= this.Hysteresis;
			Clone.PushPrint	= this.PushPrint;
			Clone.PushAccum	= this.PushAccum;
			Clone.Alarm		= this.Alarm;
			Clone.Access	= this.Access;
			Clone.Preact	= this.Preact;
			Clone.PreactVal = this.PreactVal;
			Clone.Batch		= this.Batch;
			Clone.SetpointDetails = this.SetpointDetails ;
			Clone.PushTare = this.PushTare ; 
			return Clone;
		}
		#endregion
		#region Public properties
		public int SptNumber
		{
			get {return m_SptNumber;}
			set {m_SptNumber = value;}
		}
		public eSptKind Kind
		{
			get 
			{
				return m_Kind;
			}
			set 
			{
				m_Kind = value;
			}
		}
		public float Value
		{
			get 
			{
				return m_Value;
			}
			set 
			{
				m_Value = value;
			}
		}
		public string Trip
		{
			get 
			{
				return m_Trip;
			}
			set 
			{
				m_Trip = value;
			}

		}
		public string DigOut
		{
			get 
			{
				return m_DigOut;
			}
			set 
			{
				m_DigOut = value;
			}
		}
		public string Name
		{
			get 
			{
				return m_SptName;
			}
			set 
			{
				m_SptName = value;
			}
		}
		public float BandVal
		{
			get {return m_BandVal;}
			set {m_BandVal = value;}
		}
		public int RelNbr
		{
			get {return m_RelNbr;}
			set {m_RelNbr = value;}
		}
		public int Start
		{
			get {return m_StartSpt;}
			set {m_StartSpt = value;}
		}
		public int End
		{
			get {return m_EndSpt;}
			set {m_EndSpt = value;}
		}
		public float Hysteresis
		{
			get {return m_Hysteresis;}
			set {m_Hysteresis = value;}
		}
		public string PushPrint
		{
			get 
			{
				return m_PushPrint;
			}
			set 
			{	
				m_PushPrint = value;
			}
		}
		public string PushAccum
		{
			get 
			{
				return m_PushAccum;
			}
			set 
			{
				m_PushAccum = value;
			}
		}
		public string PushTare
		{
			get 
			{
				return m_PushTare;
			}
			set 
			{
				m_PushTare = value;
			}
		}
		public string Alarm
		{
			get 
			{
				return m_Alarm;
			}
			set
			{
				m_Alarm = value;
			}
		}
		public string Access
		{
			get 
			{
				return m_Access;
			}
			set 
			{
				m_Access = value;
			}
		}
		public string Preact
		{
			get 
			{
				return m_Preact;
			}
			set 
			{
				m_Preact = value;
			}
		}
		public float PreactVal
		{
			get {return m_PreactVal;}
			set	{m_PreactVal = value;}
		}
		public string Batch
		{
			get 
			{
				return m_Batch;
			}
			set 
			{
				m_Batch = value;
			}
		}
		public string SetpointDetails
		{
			get 
			{
				return m_setpointDetails;
			}
			set 
			{
				m_setpointDetails = value;
			}
		}

		#endregion
	}
	#endregion
	/// <summary>
	/// The private constructor keeps callers from creating instances, so only the static members
	/// are usable.
	/// </summary>
	public sealed class Support
	{
		private Support()
		{
		}
		#region Public Methods
		/// <summary>
		/// Appends a backslash only when one is missing, so the helper can be applied repeatedly.
		/// For example "C:\App" becomes "C:\App\", "C:\App\" is returned unchanged, and "" becomes
		/// "\".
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

		public static string GetAssemblyVersion( System.Type typeName)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.Reflection.Assembly Asm = System.Reflection.Assembly.GetAssembly(typeName);
			System.Reflection.AssemblyName AsmName = Asm.GetName();
			
			sb.Append(AsmName.Version.Major.ToString());
			sb.Append(".");
			sb.Append(AsmName.Version.Minor.ToString());
			sb.Append(".");
			sb.Append(AsmName.Version.Build.ToString());
			sb.Append(".");
			sb.Append(AsmName.Version.Revision.ToString());
			return sb.ToString();
		}

		/// <summary>
		/// Loads the file at the combined path into the running process just to read its name. A
		/// missing or invalid file makes LoadFrom throw out of this method.
		/// </summary>
		public static string GetAssemblyVersion( string assemblyName, string assemblyPath)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.Reflection.Assembly Asm = System.Reflection.Assembly.LoadFrom( System.IO.Path.Combine( assemblyPath, assemblyName ) );
			System.Reflection.AssemblyName AsmName = Asm.GetName();
			
			sb.Append(AsmName.Version.Major.ToString());
			sb.Append(".");
			sb.Append(AsmName.Version.Minor.ToString());
			sb.Append(".");
			sb.Append(AsmName.Version.Build.ToString());
			sb.Append(".");
			sb.Append(AsmName.Version.Revision.ToString());
			return sb.ToString();
		}
		/// <summary>
		/// A null name returns the fixed text "Unknown Version" instead of a number string.
		/// </summary>
		public static string GetAssemblyVersion(System.Reflection.AssemblyName assemblyName)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			if (assemblyName != null)
			{
				sb.Append(assemblyName.Version.Major.ToString());
				sb.Append(".");
				sb.Append(assemblyName.Version.Minor.ToString());
				sb.Append(".");
				sb.Append(assemblyName.Version.Build.ToString());
				sb.Append(".");
				sb.Append(assemblyName.Version.Revision.ToString());
				return sb.ToString();
			}
			else
			{
				return "Unknown Version";
			}
		}
		#endregion
		#region Public Properties		
		/// <summary>
		/// Uses the folder of the assembly containing this code, not necessarily the started
		/// executable, and always ends the path with a backslash.
		/// </summary>
		public static string AppPath
		{
			get
			{
				System.Reflection.Assembly CurAssembly = System.Reflection.Assembly.GetExecutingAssembly();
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
		/// <summary>
		/// Returns the full file path including the file name, with no trailing slash, unlike
		/// AppPath.
		/// </summary>
		public static string AppEXEName
		{
			get
			{
				System.Reflection.Assembly CurAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				return CurAssembly.Location;
			}
		}
		#endregion
	}
}
