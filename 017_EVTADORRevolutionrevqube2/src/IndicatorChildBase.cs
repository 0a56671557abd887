using System;
using System.Xml;
using System.Collections;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Collections.Specialized;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// IndicatorChildBase
	/// </summary>
	public abstract class IndicatorChildBase
	{
		public readonly int USRINDEX = 1;	//usually the index for writable data
		public readonly int DEFINDEX;	//index for default data

		private bool m_isDirty;

		/// <summary>
		/// Static ObjectName
		/// </summary>
		/// <returns></returns>
		protected internal virtual string ObjectName()
		{
			return this.GetType().Name;
		}
		private XmlDocument	m_xmlDoc;
		private string		m_XPath = "";
		private Indicator	m_Indicator;
		private bool		m_Sending;


		//Constructors follow
		#region Constructor(s)
		protected IndicatorChildBase(XmlDocument xmlDoc, string XPath, Indicator indicator)
		{
			m_xmlDoc		= xmlDoc;
			m_XPath			= XPath;
			m_Indicator		= indicator;

			this.CreateMyChildren(xmlDoc);
			LoadFactoryDefaults(xmlDoc);
		}
		#endregion
		
		#region GetDefaultValue (xml), GetHRValue (xml) & GetMRValue (xml)
		/// <summary>
		/// GetDefaultValue
		/// </summary>
		/// <param name="Parameter">Name of Parameter to return</param>
		/// <returns>returns default value of named Parameter</returns>
		protected virtual string GetDefaultValue( string Parameter )
		{
			string result;
			try
			{
				result = m_xmlDoc.SelectSingleNode( m_XPath + "/EDPcmd[@name='" + Parameter + "']/DefValue" ).InnerText;
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine( ex.ToString() );
				result = "";
			}
		
			return result;
		}
		

		/// <summary>
		/// GetCalibrationData
		/// </summary>
		/// <returns></returns>
		protected internal virtual string GetCalibrationData()
		{
			return String.Empty;	//calibration data is only in some child classes
		}

		/// <summary>
		/// GetHRValue
		/// </summary>
		/// <param name="Parameter">Name of Parameter to return</param>
		/// <returns>returns Human Readable string of named Parameter</returns>
		protected virtual string GetHRValue( string Parameter )
		{
			try
			{
				XmlNode node = m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']/HRvalues");
				if( node.InnerText.Length == 0 )
				{
					return GetMRValue( Parameter );	//get Machine Readable if Human Readable is absent
				}
				else
				{
					return node.InnerText;
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine( ex.ToString() );
				return "";
			}
		}
		
		/// <summary>
		/// GetMRValue
		/// </summary>
		/// <param name="Parameter">Name of Parameter to return</param>
		/// <returns>returns Machine Readable string of named Parameter</returns>
		protected virtual string GetMRValue( string Parameter )
		{
			try
			{
				return m_xmlDoc.SelectSingleNode(m_XPath + "/EDPcmd[@name='" + Parameter + "']/MRvalues").InnerText;
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine( ex.ToString() );
				return "";
			}
		}
		#endregion

		#region GetConfigData
		/// <summary>
		/// GetTextViewData
		/// </summary>
		/// <returns></returns>
		public virtual string GetTextViewData()
		{
			return GetConfigData( true );
		}

		/// <summary>
		/// GetConfigData
		/// </summary>
		/// <returns></returns>
		protected internal abstract string GetConfigData( bool savingToFile );

		/// <summary>
		/// Save
		/// </summary>
		/// <returns></returns>
		public virtual string Save()
		{
			m_isDirty = false;
			return GetConfigData( true );
		}
		#endregion

		#region SendToIndicator
		/// <summary>
		/// SendToIndicator
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="callbackFunc"></param>
		/// <returns></returns>
		public virtual bool SendToIndicator( IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			m_Sending = true;
			string configLines = GetConfigData( false );
			m_Sending = false;

			return TransmitParameters( IndicatorComm, callbackFunc, configLines );
		}

		/// <summary>
		/// SendCalibrationToIndicator
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="callbackFunc"></param>
		/// <returns></returns>
		public virtual bool SendCalibrationToIndicator( IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			m_Sending = true;
			string configLines = GetCalibrationData();
			m_Sending = false;

			return TransmitParameters( IndicatorComm, callbackFunc, configLines );
		}

		/// <summary>
		/// TransmitParameters - splits passed string into lines for indicator config & transmits them
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="callbackFunc"></param>
		/// <param name="configLines"></param>
		/// <returns></returns>
		protected virtual bool TransmitParameters( IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines )
		{
			char carRet = (char)13;
			char lineFeed = (char)10;
			configLines = configLines.Replace( lineFeed, carRet );
			String[] sa = configLines.Split( carRet );
			bool	 I_busEnabled = m_Indicator.BusEnabled;

			//send data to Indicator
			for( int i = 0; i < sa.GetUpperBound( 0 ); i++ )
			{
				string command = sa[i].Trim();
				if( command.Length > 0 )
				{
					if( ! I_busEnabled )
					{
						if( ! IndicatorComm.SendCommand( command ))
						{
							//Send Command failed
							if( callbackFunc( command ))
							{
								return false;
							}
						}
					}
					else
					{
						if( IndicatorComm.GetData( command, false, true ).ToUpper().Trim(new char[] {' '}).IndexOf("OK") == -1 )
						{
							//Not OK response from indicator
							if( callbackFunc( command ))
							{
								return false;
							}
						}
					}
				}
				System.Windows.Forms.Application.DoEvents();
			}
			return true;
		}
		#endregion

		#region GetIndicatorParm & LoadParmValue(s)
		/// <summary>
		/// LoadParmValue : get string value direct from Indicator
		/// </summary>
		/// <param name="IndicatorComm">communications instance</param>
		/// <param name="command">command that Indicator will respond to, eg "R172 ?"</param>
		/// <param name="received">resultant string</param>
		protected void LoadParmValue( IIndicatorComm IndicatorComm, string command, out string received )
		{
			string value = IndicatorComm.GetData( command, false, true ).Trim();

			received = "";
			int index = value.IndexOf( "=" );
			if( index != -1 )
			{
				value = value.Substring( index + 1 );
			}
			if( this.IsValidResponse( value ))
			{
				received = value;
			}
		}

		/// <summary>
		/// LoadParmValue : get string value from parameter dictionary
		/// </summary>
		/// <param name="dicConfig">parameter dictionary</param>
		/// <param name="command">command that Indicator will respond to, eg "R172 ?"</param>
		protected void LoadParmValue( ListDictionary dicConfig, string command, out string received  )
		{
			received = "";
			try
			{
				string value = dicConfig[command].ToString().Trim();
				received = value;
			}
			catch( System.NullReferenceException ex )
			{
				System.Diagnostics.Trace.WriteLine( command + " not found in dictionary (" + ex.ToString() + ")" );
			}
		}
		
		/// <summary>
		/// LoadParmValueArray : get data direct from Indicator, forcing conversion to the type of the target array as appropriate
		/// </summary>
		/// <param name="IndicatorComm">communications instance</param>
		/// <param name="command">command that Indicator will respond to, eg "R172 ?"</param>
		/// <param name="array">Array to load with data</param>
		protected void LoadParmValueArray( IIndicatorComm IndicatorComm, string command, Array array )
		{
			string value = IndicatorComm.GetData( command, false, true ).Trim();
			int index = value.IndexOf( "=" );
			if( index != -1 )
			{
				value = value.Substring( index + 1 );
			}
			if( this.IsValidResponse( value ))
			{
				SetArrayValue( array, value, command );
			}
		}

		/// <summary>
		/// LoadParmValueArray
		/// </summary>
		/// <param name="dicConfig">parameter dictionary</param>
		/// <param name="list">TextList that will have values added for combobox population</param>
		/// <param name="command">command that Indicator will respond to, eg "R172 ?"</param>
		/// <param name="array">Array to load with data from dictionary</param>
		protected void LoadParmValueArray( ListDictionary dicConfig, TextList list, string command, Array array )
		{
			try
			{
				string value = dicConfig[command].ToString().Trim();
				if( list != null )
				{
					//have a valid TextList
					if (list.IsMachineReadablePresent( value )) 
					{
						SetArrayValue( array, value, command );
					}
				}
				else
				{
					SetArrayValue( array, value, command );
				}
			}
			catch( System.NullReferenceException ex )
			{
				System.Diagnostics.Trace.WriteLine( command + " not found in dictionary (" + ex.ToString() + ")" );
			}
		}

		/// <summary>
		/// LoadParmValueArray : a value with no list of its own, from the parameter dictionary
		/// </summary>
		protected void LoadParmValueArray( ListDictionary dicConfig, string command, Array array )
		{
			LoadParmValueArray( dicConfig, null, command, array );
		}

		/// <summary>
		/// SetArrayValue : converts arrays contents to desired type, handling exceptions
		/// </summary>
		/// <param name="dataArray"></param>
		/// <param name="dataValue"></param>
		/// <param name="command"></param>
		private	void SetArrayValue( Array dataArray, string dataValue, string command )
		{
			IEnumerator myEnumerator = dataArray.GetEnumerator();
			myEnumerator.MoveNext();
			try
			{
				switch( myEnumerator.Current.GetType().Name )
				{
					case "String":
						dataArray.SetValue( dataValue, USRINDEX );
						break;
					case "Int32":
						dataArray.SetValue( int.Parse( dataValue, System.Globalization.CultureInfo.InvariantCulture ), USRINDEX );
						break;
					case "Double":
						dataArray.SetValue( double.Parse( dataValue, System.Globalization.CultureInfo.InvariantCulture ), USRINDEX );
						break;
					case "Bool":
					case "Boolean":
						dataArray.SetValue( Boolean.Parse( dataValue ), USRINDEX );
						break;
					case "Single":
						dataArray.SetValue( float.Parse( dataValue, System.Globalization.CultureInfo.InvariantCulture ), USRINDEX );
						break;
					default:
						break;
				}
			}
			catch( FormatException ex )
			{
				System.Diagnostics.Trace.WriteLine( command + "=" + dataValue + " - type conversion failed (" + ex.ToString() + ")" );
				throw new CommunicationsDataException( "", ex ){ DetailedMessage = command + " = " + dataValue };
			}
		}

		/// <summary>
		/// GetIndicatorParm
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="command"></param>
		/// <returns></returns>
		public string GetIndicatorParm( IIndicatorComm IndicatorComm, string command )
		{
			string value = IndicatorComm.GetData( command, false, true ).Trim();
			int index = value.IndexOf( "=" );
			if( index != -1 )
			{
				value = value.Substring( index + 1 );
			}
			if( this.IsValidResponse( value ))
			{
				return value;
			}
			return "";
		}
		#endregion

		
		/// <summary>
		/// Return configdata string representation for this IndicatorParameter
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return GetConfigData( /*savingtofile*/ false );
		}

		
		/// <summary>
		/// IsDirty - check whether data has changed since last load - used to inform user after change that file will need saving.
		/// </summary>
		public virtual bool IsDirty
		{
			get
			{
				return m_isDirty;
			}
		}

		/// <summary>
		/// MarkAsDirty
		/// </summary>
		/// <param name="propertyName"></param>
		protected void MarkAsDirty( string propertyName )
		{
			m_isDirty = true;
			this.OnDataChanged( new DataChangedEventArgs( propertyName ));
		}
	
		/// <summary>
		/// MarkAsDirty
		/// </summary>
		protected virtual void MarkAsDirty()
		{
			m_isDirty = true;
			this.OnDataChanged( new DataChangedEventArgs( "" ));
		}
	
		/// <summary>
		/// MarkAsNotDirty
		/// </summary>
		internal virtual void MarkAsNotDirty()
		{
			m_isDirty = false;
		}

		/// <summary>
		/// Indicator
		/// </summary>
		public Indicator Indicator { get{ return m_Indicator; } }


		/// <summary>
		/// IsValidResponse
		/// </summary>
		/// <param name="IndicatorResponse"></param>
		/// <returns></returns>
		protected bool IsValidResponse( string IndicatorResponse )
		{
			return (IndicatorResponse.Length > 0) && ( ! IndicatorResponse.StartsWith( "??" ));
		}

		protected internal Library.TextList CreateTextList( string command )
		{
			return new TextList( GetHRValue( command ), GetMRValue( command ));
		}

		/// <summary>
		/// MaxDataLength
		/// </summary>
		/// <returns></returns>
		public static int MaxDataLength { get{ return MAX_CONFIG_DATA_LEN; } }
		private const int MAX_CONFIG_DATA_LEN = 10000;

		/// <summary>
		/// MaxPrintLength
		/// </summary>
		public static int MaxPrintLength { get{ return MAX_PRINTOUT_LEN; } }
		private const int MAX_PRINTOUT_LEN = 2000;

		/// <summary>
		/// MaxWeightValue
		/// </summary>
		/// <returns></returns>
		public static int MaxWeightValue { get{ return MAX_WEIGHT_VALUE; } }
		private const int MAX_WEIGHT_VALUE = 999999;

		public abstract bool	Load( ListDictionary dicConfig );
		public abstract bool	GetFromIndicator( IIndicatorComm IndicatorComm );
		protected abstract void CreateMyChildren(XmlDocument xmlDoc);
		protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);

		/// <summary>
		/// Is in SendToIndicator or SendCalibrationToIndicator stage ?
		/// </summary>
		public virtual bool IsSending {get{ return m_Sending; }}


		#region DataChanged event and EventHandler
		/// <summary>
		/// Class derived from EventArgs that routes the name of the changed property
		/// </summary>
		public class DataChangedEventArgs : EventArgs
		{
			/// <summary>
			/// DataChangedEventArgs
			/// </summary>
			/// <param name="propertyName">name of the changed property</param>
			public DataChangedEventArgs( string propertyName )
			{
				this.propertyName = propertyName;				
			}

			/// <summary>
			/// read-only public field
			/// </summary>
			public readonly string	propertyName;
		}

		/// <summary>
		/// Event Handler delegate to aggregate data from child classes
		/// </summary>
		public delegate void DataChangedEventHandler( object sender, DataChangedEventArgs args );

		[NonSerialized]
		private DataChangedEventHandler DataChangedEventHandlerDelegate ;

		/// <summary>
		/// Subscribe or Unsubscribe
		/// </summary>
		public event DataChangedEventHandler DataChanged
		{
			add{ DataChangedEventHandlerDelegate += value; }
			remove{ DataChangedEventHandlerDelegate -= value; }
		}

		/// <summary>
		/// Raise the event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnDataChanged(DataChangedEventArgs e)
		{
			if( DataChangedEventHandlerDelegate != null)
			{
				DataChangedEventHandlerDelegate( this, e );
			}
		}
		#endregion
	}


	/// <summary>
	/// IndicatorChildBaseCollection
	/// </summary>
	internal class IndicatorChildBaseCollection : System.Collections.CollectionBase
	{

		public IndicatorChildBaseCollection()
		{
		}

		public IndicatorChildBaseCollection(IndicatorChildBaseCollection Value)
		{
			this.AddRange(Value);
		}
  
		public IndicatorChildBaseCollection(IndicatorChildBase[] Value)
		{
			this.AddRange(Value);
		}
  
		public IndicatorChildBase this[int Index]
		{
			get
			{
				return((IndicatorChildBase)List[Index]);
			}

			set
			{
				List[Index] = value;
			}
		}

		public int Add(IndicatorChildBase Value)
		{
			return(List.Add(Value));
		}
  
		public void AddRange(IndicatorChildBase[] Value)
		{
			for (int i = 0; (i < Value.Length); i = (i + 1))
			{
				this.Add(Value[i]);
			}
		}
  
		public void AddRange(IndicatorChildBaseCollection Value)
		{
			for (int i = 0; (i < Value.Count); i = (i + 1))
			{
				this.Add(Value[i]);
			}
		}
  
		public bool Contains(IndicatorChildBase Value)
		{
			return(List.Contains(Value));
		}
  
		public void CopyTo(IndicatorChildBase[] Array, int Index)
		{
			List.CopyTo(Array, Index);
		}
  
		public int IndexOf(IndicatorChildBase Value)
		{
			return(List.IndexOf(Value));
		}
  
		public void Insert(int Index, IndicatorChildBase Value)
		{
			List.Insert(Index, Value);
		}

		public IndicatorChildBaseEnumerator GetEnumerator()
		{
			return(new IndicatorChildBaseEnumerator(this));
		}
  
		public void Remove(IndicatorChildBase Value)
		{
			List.Remove(Value);
		}
  
		public class IndicatorChildBaseEnumerator : object, System.Collections.IEnumerator
		{

			private System.Collections.IEnumerator Base;
    
			private System.Collections.IEnumerable Local;
    
			public IndicatorChildBaseEnumerator(IndicatorChildBaseCollection Mappings)
			{
				Local = Mappings;
				Base = Local.GetEnumerator();
			}
    
			public IndicatorChildBase Current
			{
				get
				{
					return((IndicatorChildBase)(Base.Current));
				}
			}
    
			object	System.Collections.IEnumerator.Current
			{
				get
				{
					return( Base.Current );
				}
			}

			public bool MoveNext()
			{
				return(Base.MoveNext());
			}
    
			bool System.Collections.IEnumerator.MoveNext()
			{
				return(Base.MoveNext());
			}
    
			public void Reset()
			{
				Base.Reset();
			}
    
			void System.Collections.IEnumerator.Reset()
			{
				Base.Reset();
			}
		}
	}
	
}
