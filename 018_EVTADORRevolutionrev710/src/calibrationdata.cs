/*
 * Keeps one scale's calibration values: zero counts, span counts, a weight value and five linear
 * weight/count pairs. Each value is a two-slot string array; getters read the USRINDEX slot, and
 * ReloadDefaults copies the DEFINDEX slot into it. Values arrive from a configuration dictionary
 * through Load, from the indicator through GetFromIndicator, or through property setters that
 * check the number before storing it. They leave as key=value lines from GetCalibrationData, which
 * SendCalibrationToIndicator transmits, and as report text from GetPrintData. Create hands out one
 * shared instance until Dispose clears it.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Diagnostics;
using System.Text;

namespace EVTADOR.Revolution.rev710 {
	#region Class Definitions
	public sealed class CalibrationData : IndicatorChildBase, 
		IReloadDefaults, IChildPrint, IDisposable, ILinearCalibration {
		
		/// <summary>
		/// Passed to the base constructor, this selects the Dataset element whose type attribute is
		/// Scale.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";
		/// <summary>
		/// The parameter keys below are used alike by Load, GetFromIndicator and
		/// GetCalibrationData, so changing one changes what is read and what is sent.
		/// </summary>
		private const string WVAL = "WVAL";
		private const string WSPAN = "LC.CW";
		private const string WZERO = "LC.CD";
		/// <summary>
		/// The two base keys take a digit 1 to 5 at the end, so LINVALUEBASE plus "3" gives
		/// "WLIN.V3", paired with m_LinValues3.
		/// </summary>
		private const string LINCOUNTBASE = "WLIN.F";
		private const string LINVALUEBASE = "WLIN.V";

		/// <summary>
		/// Static, so every Create call in the process shares this reference until Dispose sets it
		/// to null.
		/// </summary>
		private static CalibrationData m_singletonInstance;
		/// <summary>
		/// Starts true and is set false by any successful setter, by GetFromIndicator, or by a Load
		/// that finds zero, span and weight all non-empty; no code here sets it back to true.
		/// </summary>
		private bool m_isNew = true;

		/// <summary>
		/// Each array holds a default in the DEFINDEX slot and the working value in the USRINDEX
		/// slot; the other twelve arrays follow the same layout.
		/// </summary>
		private string[] m_WeightValue = new string[2];
		private string[] m_ZeroCounts = new string[2];
		private string[] m_SpanCounts = new string[2];
		private string[] m_LinCounts1 = new string[2];
		private string[] m_LinCounts2 = new string[2];
		private string[] m_LinCounts3 = new string[2];
		private string[] m_LinCounts4 = new string[2];
		private string[] m_LinCounts5 = new string[2];
		private string[] m_LinValues1 = new string[2];
		private string[] m_LinValues2 = new string[2];
		private string[] m_LinValues3 = new string[2];
		private string[] m_LinValues4 = new string[2];
		private string[] m_LinValues5 = new string[2];

		#endregion

		#region Constructors
		/// <summary>
		/// Private, so Create is the only way to build an instance.
		/// </summary>
		private CalibrationData (XmlDocument xmlDoc, Indicator indicator):
			base(xmlDoc, XPATH, indicator){}
		#endregion

		#region Public Properties
		public bool IsNew{get{return m_isNew;}}
		#endregion

		#region Object Management
		/// <summary>
		/// After the first call, later calls ignore their arguments and return the existing
		/// instance, even when given a different document or indicator.
		/// </summary>
		public static CalibrationData Create (XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				// create the single calibration object
				m_singletonInstance = new CalibrationData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		/// <summary>
		/// Only clears the static reference, so the next Create builds a fresh instance; other
		/// holders of the old one can still use it.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		protected internal override string ObjectName()	{
			return "Calibration Data";
		}
		//provided for virtual method override in base class
		protected override void CreateMyChildren (XmlDocument xmlDoc) 
		{
		}
		//provided for virtual method override in base class
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc) 
		{
			try 
			{
				// Factory defaults are all empty strings, and the ReloadDefaults call then copies
				// them into the working slots, so every value reads as empty. An exception here is
				// only traced and not rethrown.
				m_WeightValue[DEFINDEX] = "";
				m_ZeroCounts[DEFINDEX] = "";
				m_SpanCounts[DEFINDEX] = "";
				m_LinCounts1[DEFINDEX] = "";
				m_LinCounts2[DEFINDEX] = "";
				m_LinCounts3[DEFINDEX] = ""; 
				m_LinCounts4[DEFINDEX] = "";
				m_LinCounts5[DEFINDEX] = "";
				m_LinValues1[DEFINDEX] = "";
				m_LinValues2[DEFINDEX] = "";
				m_LinValues3[DEFINDEX] = ""; 
				m_LinValues4[DEFINDEX] = "";
				m_LinValues5[DEFINDEX] = "";

				((IReloadDefaults)this).ReloadDefaults();
			} 
			catch (Exception e) 
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}
		#endregion

		#region Get Configuration Item Data for Download
		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxDataLength);
			// Always returns an empty string; the capacity argument only sizes the builder.
			return sb.ToString(); // there is no download mechanism
		}
		#endregion

		/// <summary>
		/// Copies slot by slot, overwriting every working value with its default. It does not
		/// change IsNew or the dirty state.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];
			m_ZeroCounts[USRINDEX] = m_ZeroCounts[DEFINDEX];
			m_SpanCounts[USRINDEX] = m_SpanCounts[DEFINDEX];
			m_LinCounts1[USRINDEX] = m_LinCounts1[DEFINDEX];
			m_LinCounts2[USRINDEX] = m_LinCounts2[DEFINDEX];
			m_LinCounts3[USRINDEX] = m_LinCounts3[DEFINDEX];
			m_LinCounts4[USRINDEX] = m_LinCounts4[DEFINDEX];
			m_LinCounts5[USRINDEX] = m_LinCounts5[DEFINDEX];
			m_LinValues1[USRINDEX] = m_LinValues1[DEFINDEX];
			m_LinValues2[USRINDEX] = m_LinValues2[DEFINDEX];
			m_LinValues3[USRINDEX] = m_LinValues3[DEFINDEX];
			m_LinValues4[USRINDEX] = m_LinValues4[DEFINDEX];
			m_LinValues5[USRINDEX] = m_LinValues5[DEFINDEX];
		}

		/// <summary>
		/// Writes weight, span, zero, the five linear values, then the five linear counts, each as
		/// key=value followed by CRLF. With weight 100 the first line is "WVAL=100"; an empty value
		/// still writes its line, such as "WVAL=".
		/// </summary>
		public string GetCalibrationData()
		{
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxDataLength);
			sb.Append(WVAL+"="+m_WeightValue[USRINDEX]+"\r\n");
			sb.Append(WSPAN+"="+m_SpanCounts[USRINDEX]+"\r\n");
			sb.Append(WZERO+"="+m_ZeroCounts[USRINDEX]+"\r\n");
			sb.Append(LINVALUEBASE+"1="+m_LinValues1[USRINDEX]+"\r\n");
			sb.Append(LINVALUEBASE+"2="+m_LinValues2[USRINDEX]+"\r\n");
			sb.Append(LINVALUEBASE+"3="+m_LinValues3[USRINDEX]+"\r\n");
			sb.Append(LINVALUEBASE+"4="+m_LinValues4[USRINDEX]+"\r\n");
			sb.Append(LINVALUEBASE+"5="+m_LinValues5[USRINDEX]+"\r\n");
			sb.Append(LINCOUNTBASE+"1="+m_LinCounts1[USRINDEX]+"\r\n");
			sb.Append(LINCOUNTBASE+"2="+m_LinCounts2[USRINDEX]+"\r\n");
			sb.Append(LINCOUNTBASE+"3="+m_LinCounts3[USRINDEX]+"\r\n");
			sb.Append(LINCOUNTBASE+"4="+m_LinCounts4[USRINDEX]+"\r\n");
			sb.Append(LINCOUNTBASE+"5="+m_LinCounts5[USRINDEX]+"\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// Reads through the properties, so it prints the working values, with zero counts first,
		/// unlike the order in GetCalibrationData.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb  = new StringBuilder(IndicatorChildBase.MaxPrintLength);
			sb.Append(pc.SectionToken+"Calibration Data\r\n");
			sb.Append(pc.ElementToken+"Scale\r\n");
			sb.Append("Zero Counts: "+ZeroCounts+"\r\n");
			sb.Append("Weight Value: "+WeightValue+"\r\n");
			sb.Append("Span Counts: "+SpanCounts+"\r\n");
			sb.Append("Linear Weight Value #1: "+LinearValue1+"\r\n");
			sb.Append("Linear Weight Value #2: "+LinearValue2+"\r\n");
			sb.Append("Linear Weight Value #3: "+LinearValue3+"\r\n");
			sb.Append("Linear Weight Value #4: "+LinearValue4+"\r\n");
			sb.Append("Linear Weight Value #5: "+LinearValue5+"\r\n");
			sb.Append("Linear Counts #1: "+LinearCounts1+"\r\n");
			sb.Append("Linear Counts #2: "+LinearCounts2+"\r\n");
			sb.Append("Linear Counts #3: "+LinearCounts3+"\r\n");
			sb.Append("Linear Counts #4: "+LinearCounts4+"\r\n");
			sb.Append("Linear Counts #5: "+LinearCounts5+"\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// A null dictionary returns false and changes nothing. Otherwise each key is loaded with a
		/// null second argument. The object is then marked not dirty, because its values now match
		/// the configuration they came from.
		/// </summary>
		public override bool Load(ListDictionary dicConfig) {
			bool bStatus = false;
			if (dicConfig != null) {
				LoadParmValueArray(dicConfig, null, WZERO, m_ZeroCounts);
				LoadParmValueArray(dicConfig, null, WVAL, m_WeightValue);
				LoadParmValueArray(dicConfig, null, WSPAN, m_SpanCounts);
				LoadParmValueArray(dicConfig, null, LINVALUEBASE+"1", m_LinValues1);
				LoadParmValueArray(dicConfig, null, LINVALUEBASE+"2", m_LinValues2);
				LoadParmValueArray(dicConfig, null, LINVALUEBASE+"3", m_LinValues3);
				LoadParmValueArray(dicConfig, null, LINVALUEBASE+"4", m_LinValues4);
				LoadParmValueArray(dicConfig, null, LINVALUEBASE+"5", m_LinValues5);
				LoadParmValueArray(dicConfig, null, LINCOUNTBASE+"1", m_LinCounts1);
				LoadParmValueArray(dicConfig, null, LINCOUNTBASE+"2", m_LinCounts2);
				LoadParmValueArray(dicConfig, null, LINCOUNTBASE+"3", m_LinCounts3);
				LoadParmValueArray(dicConfig, null, LINCOUNTBASE+"4", m_LinCounts4);
				LoadParmValueArray(dicConfig, null, LINCOUNTBASE+"5", m_LinCounts5);
				MarkAsNotDirty();
				bStatus = true;

				// See if this is new or not
				if (ZeroCounts != "" && SpanCounts != "" && WeightValue != "") {
					m_isNew = false ;
				}
			}
			return bStatus;
		}

		/// <summary>
		/// Sends the working values in GetCalibrationData's order and returns whatever
		/// TransmitParameters reports.
		/// </summary>
		public bool SendCalibrationToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			string sContents = GetCalibrationData();
			return TransmitParameters(IndicatorComm, callbackFunc, sContents);
		}

		/// <summary>
		/// Returns true whatever the reads produce. It clears IsNew and marks the object dirty, the
		/// reverse of Load, so the read values count as changes against the stored configuration.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool bStatus = true;
			LoadParmValueArray(IndicatorComm, WZERO, m_ZeroCounts);
			LoadParmValueArray(IndicatorComm, WVAL, m_WeightValue);
			LoadParmValueArray(IndicatorComm, WSPAN, m_SpanCounts);
			LoadParmValueArray(IndicatorComm, LINVALUEBASE+"1", m_LinValues1);
			LoadParmValueArray(IndicatorComm, LINVALUEBASE+"2", m_LinValues2);
			LoadParmValueArray(IndicatorComm, LINVALUEBASE+"3", m_LinValues3);
			LoadParmValueArray(IndicatorComm, LINVALUEBASE+"4", m_LinValues4);
			LoadParmValueArray(IndicatorComm, LINVALUEBASE+"5", m_LinValues5);
			LoadParmValueArray(IndicatorComm, LINCOUNTBASE+"1", m_LinCounts1);
			LoadParmValueArray(IndicatorComm, LINCOUNTBASE+"2", m_LinCounts2);
			LoadParmValueArray(IndicatorComm, LINCOUNTBASE+"3", m_LinCounts3);
			LoadParmValueArray(IndicatorComm, LINCOUNTBASE+"4", m_LinCounts4);
			LoadParmValueArray(IndicatorComm, LINCOUNTBASE+"5", m_LinCounts5);
			m_isNew = false ;
			MarkAsDirty();
			return bStatus;
		}

		#region Public Properties
		/// <summary>
		/// Convert.ToInt32 only validates; its result is discarded and the trimmed text is stored.
		/// " 42 " parses and is stored as "42". "abc" and "3000000000" fail to convert. A null
		/// string converts to 0, but Trim then throws. Every failure becomes
		/// ArgumentOutOfRangeException before MarkAsDirty is reached, so a rejected value leaves
		/// the old one and the dirty state untouched.
		/// </summary>
		public string ZeroCounts{get{return m_ZeroCounts[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToInt32(value); // is value an int
					m_ZeroCounts[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Same integer check and failure handling as ZeroCounts.
		/// </summary>
		public string SpanCounts{
			get{return m_SpanCounts[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToInt32(value); // is value an int
					m_SpanCounts[USRINDEX] = value.Trim();
					m_isNew = false ; 
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string WeightValue{
			get{return m_WeightValue[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToDouble(value); // is value a double
					m_WeightValue[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		/// <summary>
		/// LinearValue1 to LinearValue5 repeat WeightValue's double check, each on its own array.
		/// </summary>
		public string LinearValue1{
			get{return m_LinValues1[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToDouble(value); // is value a double
					m_LinValues1[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string LinearValue2{
			get{return m_LinValues2[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToDouble(value); // is value a double
					m_LinValues2[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string LinearValue3{
			get{return m_LinValues3[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToDouble(value); // is value a double
					m_LinValues3[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string LinearValue4{
			get{return m_LinValues4[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToDouble(value); // is value a double
					m_LinValues4[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string LinearValue5{
			get{return m_LinValues5[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToDouble(value); // is value a double
					m_LinValues5[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		/// <summary>
		/// LinearCounts1 to LinearCounts5 repeat ZeroCounts' integer check, each on its own array.
		/// </summary>
		public string LinearCounts1{
			get{return m_LinCounts1[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToInt32(value); // is value an int
					m_LinCounts1[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string LinearCounts2{
			get{return m_LinCounts2[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToInt32(value); // is value an int
					m_LinCounts2[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string LinearCounts3{
			get{return m_LinCounts3[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToInt32(value); // is value an int
					m_LinCounts3[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		public string LinearCounts4{
			get{return m_LinCounts4[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToInt32(value); // is value an int
					m_LinCounts4[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		/// <summary>
		/// The fifth count pairs with LinearValue5 and is written last by GetCalibrationData under
		/// the key "WLIN.F5".
		/// </summary>
		public string LinearCounts5{
			get{return m_LinCounts5[USRINDEX];}
			set 
			{
				try 
				{
					Convert.ToInt32(value); // is value an int
					m_LinCounts5[USRINDEX] = value.Trim();
					m_isNew = false ;
				} 
				catch 
				{
					throw (new ArgumentOutOfRangeException("Value out of range"));
				}
				MarkAsDirty();
			}
		}
		#endregion
	}
}
