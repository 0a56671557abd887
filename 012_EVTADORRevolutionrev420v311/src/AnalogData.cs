/*
 * Holds an indicator's analog output settings. Each parameter has a factory default slot and a
 * user slot. Create builds a single shared instance: the base receives the XML document and the
 * AnalogOut dataset path, and the constructor then fills three static text lists that map
 * human-readable choices to machine codes. User values come from defaults through ReloadDefaults,
 * from a configuration dictionary through Load, or from the device through GetFromIndicator.
 * GetConfigData writes the user slots out as NAME=value lines, and the public properties translate
 * list choices and range-check numbers.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.v311
{
	public sealed class AnalogData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Each array has two slots: one indexed by DEFINDEX for the factory default and one by
		/// USRINDEX for the current user value. The string arrays hold machine-readable codes
		/// rather than display text.
		/// </summary>
		private string[] m_Source = new string[2];
		private string[] m_ErrAction = new string[2];
		private string[] m_Offset = new string[2];
		private double[] m_Min = new double[2];
		private double[] m_Max = new double[2];
		private int[] m_TWZero = new int[2];
		private int[] m_TWSpan = new int[2];

		/// <summary>
		/// These lists are static, so every caller shares them; they are rebuilt whenever the
		/// constructor runs.
		/// </summary>
		private static TextList m_Sources;			
		private static TextList m_ErrActions;		
		private static TextList m_Offsets;
		private static AnalogData m_singletonInstance;

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";

		/// <summary>
		/// Upper bound for Minimum, Maximum, TweakZero and TweakSpan; the lower bound is zero.
		/// </summary>
		private const int MAX_CAL_VALUE = 9999999;

		/// <summary>
		/// Each key names a parameter in the defaults lookup, the list text, the configuration
		/// dictionary and the output of GetConfigData.
		/// </summary>
		private const string SOURCE = "SOURCE";
		private const string ERRACT = "ERRACT";
		private const string OFFSET = "OFFSET";		
		private const string MIN = "MIN";
		private const string MAX = "MAX";
		private const string TWZERO = "TWZERO";
		private const string TWSPAN = "TWSPAN";

		private AnalogData(XmlDocument xmlDoc, IIndicator indicator) : base (xmlDoc, AnalogData.XPATH, indicator)
		{
			LoadLists();
		}

		/// <summary>
		/// After the first call the arguments are ignored and the existing instance is returned.
		/// </summary>
		public static AnalogData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new AnalogData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		/// <summary>
		/// Clearing the static reference makes the next Create build a new instance and reload the
		/// text lists.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		#region Base Function Overrides
		protected internal override string ObjectName()
		{
			return "Analog Output Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// Numbers are parsed with the invariant culture, so a default of "1.5" reads the same
		/// under any locale. A parse failure jumps to the catch, which leaves later defaults unset
		/// and skips both ReloadDefaults and MarkAsNotDirty.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_Source[DEFINDEX] = GetDefaultValue(SOURCE);
				m_ErrAction[DEFINDEX] = GetDefaultValue(ERRACT);
				m_Offset[DEFINDEX] = GetDefaultValue(OFFSET);
				m_Min[DEFINDEX] = Convert.ToDouble(GetDefaultValue(MIN), CultureInfo.InvariantCulture);
				m_Max[DEFINDEX] = Convert.ToDouble(GetDefaultValue(MAX), CultureInfo.InvariantCulture);
				m_TWZero[DEFINDEX] = Convert.ToInt32(GetDefaultValue(TWZERO), CultureInfo.InvariantCulture);
				m_TWSpan[DEFINDEX] = Convert.ToInt32(GetDefaultValue(TWSPAN), CultureInfo.InvariantCulture);
				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
				
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}
		#endregion

		#region List management
		/// <summary>
		/// Each list is built from the human-readable and machine-readable values for one key. A
		/// failure is only written to trace.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_Sources = new TextList(GetHRValue(SOURCE), GetMRValue(SOURCE));
				m_ErrActions = new TextList(GetHRValue(ERRACT), GetMRValue(ERRACT));
				m_Offsets = new TextList(GetHRValue(OFFSET), GetMRValue(OFFSET));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}
		#endregion

		#region Parameters, and data management
		/// <summary>
		/// Only the user slots are written, one CRLF-terminated line per parameter. Doubles use the
		/// invariant culture, so a minimum of 0.5 becomes "MIN=0.5\r\n" under any locale.
		/// </summary>
		protected internal override string GetConfigData()
		{	
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append(SOURCE + "=" + m_Source[USRINDEX].ToString() + "\r\n");
			sb.Append(ERRACT + "=" + m_ErrAction[USRINDEX].ToString() + "\r\n");
			sb.Append(OFFSET + "=" + m_Offset[USRINDEX].ToString() + "\r\n");
			sb.Append(MIN    + "=" + m_Min[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			sb.Append(MAX    + "=" + m_Max[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			sb.Append(TWZERO + "=" + m_TWZero[USRINDEX].ToString() + "\r\n");
			sb.Append(TWSPAN + "=" + m_TWSpan[USRINDEX].ToString() + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Each failed check adds a line to the report, and any line at all makes the result false
		/// and sends the whole report to trace. A text list with one entry or fewer counts as
		/// empty.
		/// </summary>
		private bool VerifyParameters()
		{
			bool result = true;
			StringBuilder sb = new StringBuilder();

			if (m_Source[DEFINDEX].ToString().Length == 0)                   
				sb.Append("Empty Parameter - " + SOURCE + "\n");                   
						
			if (m_ErrAction[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + ERRACT + "\n");

			if (m_Offset[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + OFFSET + "\n");

			if (m_Min[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + MIN + "\n");

			if (m_Max[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + MAX + "\n");

			if (m_TWZero[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + TWZERO + "\n");

			if (m_TWSpan[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + TWSPAN + "\n");

			if (m_Sources.Count <= 1)			
				sb.Append("Empty Textlist  - " + SOURCE + "\n");


			if (m_ErrActions.Count <= 1)
				sb.Append("Empty Textlist  - " + ERRACT + "\n");

			if (m_Offsets.Count <= 1)            
				sb.Append("Empty Textlist  - " + OFFSET + "\n");

			if (sb.Length > 0)
			{
				Trace.WriteLine(sb.ToString());
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Overwrites every user value with its default and marks the object dirty, since the user
		/// values may now differ from what was last loaded.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_Source[USRINDEX] = m_Source[DEFINDEX];
			m_ErrAction[USRINDEX] = m_ErrAction[DEFINDEX];			
			m_Offset[USRINDEX] = m_Offset[DEFINDEX];
			m_Min[USRINDEX] = m_Min[DEFINDEX];
			m_Max[USRINDEX] = m_Max[DEFINDEX];
			m_TWZero[USRINDEX] = m_TWZero[DEFINDEX];
			m_TWSpan[USRINDEX] = m_TWSpan[DEFINDEX];
			this.MarkAsDirty();
		}

		/// <summary>
		/// List parameters are printed through the properties, so they appear as human-readable
		/// text. The numbers use ToString without a culture, so they follow the current culture,
		/// unlike GetConfigData.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Analog Output\r\n");
			sb.Append(pc.ElementToken + "Analog Output\r\n");
			sb.Append("Source: " + Source.ToString() + "\r\n");
			sb.Append("Error Action: " + ErrAction.ToString() + "\r\n");
			sb.Append("Offset: " + Offset.ToString() + "\r\n");
			sb.Append("Minimum: " + Minimum.ToString() + "\r\n");
			sb.Append("Maximum: " + Maximum.ToString() + "\r\n");
			sb.Append("Tweak Zero: " + TweakZero.ToString() + "\r\n");
			sb.Append("Tweak Span: " + TweakSpan.ToString() + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// A null dictionary returns false and changes nothing. The text-list parameters pass their
		/// list, while the numeric ones pass null, cast to TextList. A successful load leaves the
		/// object marked not dirty.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool result = false;
			
			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, m_Sources, SOURCE, m_Source);
				LoadParmValueArray(dicConfig, m_ErrActions, ERRACT, m_ErrAction);
				LoadParmValueArray(dicConfig, m_Offsets, OFFSET, m_Offset);
				LoadParmValueArray(dicConfig, (TextList)null, MIN, m_Min);
				LoadParmValueArray(dicConfig, (TextList)null, MAX, m_Max);
				LoadParmValueArray(dicConfig, (TextList)null, TWZERO, m_TWZero);
				LoadParmValueArray(dicConfig, (TextList)null, TWSPAN, m_TWSpan);
				MarkAsNotDirty();
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Always returns true. Unlike Load, it leaves the object marked dirty after reading from
		/// the device.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool result = true;
			LoadParmValueArray(IndicatorComm, SOURCE, m_Source);
			LoadParmValueArray(IndicatorComm, ERRACT, m_ErrAction);
			LoadParmValueArray(IndicatorComm, OFFSET, m_Offset);
			LoadParmValueArray(IndicatorComm, MIN, m_Min);
			LoadParmValueArray(IndicatorComm, MAX, m_Max);
			LoadParmValueArray(IndicatorComm, TWZERO, m_TWZero);
			LoadParmValueArray(IndicatorComm, TWSPAN, m_TWSpan);
			MarkAsDirty();
			return result;
		}

		#endregion
		
		#region Public properties
		/// <summary>
		/// The getter turns the stored code into display text. The setter maps display text back to
		/// a code; an empty code means the value is not in the list, so it throws and leaves the
		/// stored code unchanged.
		/// </summary>
		public string Source
		{
			get 
			{
				return m_Sources.GetHumanReadable(m_Source[USRINDEX]);
			}
			set 
			{
				string temp = m_Sources.GetMachineReadable(value);
				if (temp.Length > 0)
				{
					m_Source[USRINDEX] = temp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Sources
		{
			get {return m_Sources;}
		}

		/// <summary>
		/// Same translation and rejection as Source, using the error-action list.
		/// </summary>
		public string ErrAction
		{
			get 
			{
				return m_ErrActions.GetHumanReadable(m_ErrAction[USRINDEX]);
			}
			set 
			{
				string temp = m_ErrActions.GetMachineReadable(value);
				if (temp.Length > 0)
				{
					m_ErrAction[USRINDEX] = temp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList ErrActions
		{
			get {return m_ErrActions;}
		}

		/// <summary>
		/// Same translation and rejection as Source, using the offset list.
		/// </summary>
		public string Offset
		{
			get 
			{
				return m_Offsets.GetHumanReadable(m_Offset[USRINDEX]);
			}
			set 
			{
				string temp = m_Offsets.GetMachineReadable(value);
				if (temp.Length > 0)
				{
					m_Offset[USRINDEX] = temp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Offsets
		{
			get {return m_Offsets;}
		}		

		/// <summary>
		/// Accepts 0 through 9999999 inclusive; for example, 10000000 or -1 throws and keeps the
		/// old value. Minimum and Maximum are checked separately, so nothing here compares them
		/// with each other.
		/// </summary>
		public double Minimum
		{
			get 
			{
				return m_Min[USRINDEX];
			}
			set 
			{
				if (value >=0 && value <= MAX_CAL_VALUE)
				{
					m_Min[USRINDEX] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public double Maximum
		{
			get 
			{
				return m_Max[USRINDEX];
			}
			set 
			{
				if (value >=0 && value <= MAX_CAL_VALUE)
				{
					m_Max[USRINDEX] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Uses the same 0 to MAX_CAL_VALUE range as the doubles, which fits easily in an int.
		/// </summary>
		public int TweakZero
		{
			get 
			{
				return m_TWZero[USRINDEX];
			}
			set 
			{
				if (value >=0 && value <= MAX_CAL_VALUE)
				{
					m_TWZero[USRINDEX] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public int TweakSpan
		{
			get 
			{
				return m_TWSpan[USRINDEX];
			}
			set 
			{
				if (value >=0 && value <= MAX_CAL_VALUE)
				{
					m_TWSpan[USRINDEX] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		#endregion
	}
}
