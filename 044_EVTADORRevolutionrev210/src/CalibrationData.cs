// From 069_EVTADORRevolutionrev120/src/CalibrationData.cs, namespace renamed.
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// Encapsulates device calibration data.
	/// </summary>
	public sealed class CalibrationData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		// Bundle XPath used to find this object's portion of the XML for a single indicator
		const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

		// Fields used to communicated with the actual indicator
		const string WVAL = "WVAL";
		/// <summary>
		/// The keys sent to and read from the indicator; GetCalibrationData writes them in the
		/// order WVAL, LC.CW, LC.CD.
		/// </summary>
		const string WSPAN = "LC.CW";
		const string WZERO = "LC.CD";

		// Singleton's private instance reference
		private static CalibrationData singletonInstance = null;

		/// <summary>
		/// Each array holds two slots: DEFINDEX for the default value and USRINDEX for the current
		/// value. The properties and GetCalibrationData read only the USRINDEX slot.
		/// </summary>
		private string[] m_WeightValue  = new string[2];
		private string[] m_ZeroCounts   = new string[2];
		private string[] m_SpanCounts   = new string[2];

		/// <summary>
		/// Starts true. It is cleared by a successful property set, by GetFromIndicator, or by a
		/// Load that leaves all three values non-empty. DownloadForm enables its calibration
		/// checkbox only while this is false.
		/// </summary>
		bool m_isNew = true;



		// Contstructors
		CalibrationData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator){}		
		
		// CreateInstance
		public static CalibrationData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// The first call builds the instance. Later calls return that same object and ignore
			// their arguments until Dispose clears the static reference.
			if (singletonInstance == null)
			{
				singletonInstance = new CalibrationData(xmlDoc, indicator);
			}

			return singletonInstance;
		}	 

		public void Dispose()
		{
			singletonInstance = null;
		}

		// Provide a friendly purpose of this class
		protected internal override string ObjectName()
		{
			return "Calibration Data";
		}

		// Create any of the myChildren list
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}
		

		// Load the factory defaults.  
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// We don't have any factory defaults to be stored in the XML file
				m_WeightValue[DEFINDEX] = "";
				// The defaults are empty strings, so after ReloadDefaults the current values are
				// empty too, and the getters return "" until something is loaded or set.
				m_ZeroCounts[DEFINDEX]  = "";
				m_SpanCounts[DEFINDEX]  = "";

				((IReloadDefaults)this).ReloadDefaults();
			}
			catch (Exception err)
			{
				// Errors are only traced, so a failure here leaves the defaults partly set and
				// does not reach the caller.
				Trace.WriteLine(err.ToString());
			}
		}



		
		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			return sb.ToString();
		}






		/* IReloadDefaults implementation */
		void IReloadDefaults.ReloadDefaults()
		{
			// The cast is needed because ReloadDefaults is implemented explicitly. It copies each
			// default slot over the current slot.
			m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];
			m_ZeroCounts[USRINDEX]  = m_ZeroCounts[DEFINDEX];
			m_SpanCounts[USRINDEX]  = m_SpanCounts[DEFINDEX];
		}


		
		/* IChildPrint implementation */
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(String.Format("{0}Calibration Data\r\n", pc.SectionToken));
			sb.Append(String.Format("{0}Scale\r\n",            pc.ElementToken));
			sb.Append(String.Format("Zero Counts{0}{1}\r\n",  ": ", ZeroCounts));
			sb.Append(String.Format("Weight Value{0}{1}\r\n", ": ", WeightValue));
			sb.Append(String.Format("Span Counts{0}{1}\r\n",  ": ", SpanCounts));
			return sb.ToString();
		}





		public string GetCalibrationData()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			// With values 100, 8000 and 1200 this produces
			// "WVAL=100\r\nLC.CW=8000\r\nLC.CD=1200\r\n".
			sb.Append(String.Format("{0}={1}\r\n", WVAL, m_WeightValue[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", WSPAN, m_SpanCounts[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", WZERO, m_ZeroCounts[USRINDEX]));

			return sb.ToString();
		}



		public override bool Load(ListDictionary dicConfig)
		{
			bool retVal = false;

			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, (TextList)null, WZERO, m_ZeroCounts);
				LoadParmValueArray(dicConfig, (TextList)null, WVAL,  m_WeightValue);
				LoadParmValueArray(dicConfig, (TextList)null, WSPAN, m_SpanCounts);

				// A load matches what was stored, so the object is marked clean. GetFromIndicator
				// marks it dirty instead.
				this.MarkAsNotDirty();

				retVal = true;

				// IsNew stays true if any of the three values is empty after the load.
				if (ZeroCounts != "" && SpanCounts != "" && WeightValue != "")
				{
					m_isNew = false;
				}
			}

			return retVal;
		}

		public bool SendCalibrationToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			string strParms = GetCalibrationData();
			return TransmitParameters(IndicatorComm, callbackFunc, strParms);
		}


		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			LoadParmValueArray(IndicatorComm, WZERO, m_ZeroCounts);
			LoadParmValueArray(IndicatorComm, WVAL, m_WeightValue);
			LoadParmValueArray(IndicatorComm, WSPAN, m_SpanCounts);

			// IsNew is cleared whatever values came back. Marking the object dirty shows that the
			// read data differs from what was saved.
			m_isNew = false;
			this.MarkAsDirty();

			return true;
		}

		#region Properties

		public bool IsNew
		{
			get { return m_isNew; }
		}

		public string ZeroCounts
		{
			get {return m_ZeroCounts[USRINDEX]; }
			set 
			{
				try
				{
					// This is used only as a check. "1234" passes, but "12.5" throws
					// FormatException. A null value converts to 0, then fails on Trim; either
					// failure is rethrown as ArgumentOutOfRangeException, and MarkAsDirty is then
					// skipped.
					Convert.ToInt32(value, CultureInfo.CurrentCulture);
					m_ZeroCounts[USRINDEX] = value.Trim();
					m_isNew = false;
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				this.MarkAsDirty();
			}   
		}

		public string SpanCounts
		{
			get { return m_SpanCounts[USRINDEX]; }
			set 
			{
				try
				{
					Convert.ToInt32(value, CultureInfo.CurrentCulture);
					m_SpanCounts[USRINDEX] = value.Trim();
					m_isNew = false;
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				this.MarkAsDirty();
			}    
		}

		public string WeightValue
		{
			get { return m_WeightValue[USRINDEX]; }
			set 
			{
				try
				{
					// The parse depends on the current culture, so "100,5" passes under a culture
					// that uses a comma as the decimal separator.
					Convert.ToDouble(value, CultureInfo.CurrentCulture);
					m_WeightValue[USRINDEX] = value.Trim();
					m_isNew = false;
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				this.MarkAsDirty();
			}  
		}
		#endregion
	}
}
