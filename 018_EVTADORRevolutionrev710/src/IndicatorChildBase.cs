using System;
using System.Xml;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Specialized;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// Abstract base class to all the Indicator configuation section classes.
	/// </summary>
	public abstract class IndicatorChildBase
	{
		#region " Abstract Declarations"
		
		/// <summary>
		/// Abstract method declaration internally to get exportable configuration data
		/// </summary>
		/// <returns>A string containing the configuration 'line' data</returns>
		protected internal abstract string GetConfigData();

		/// <summary>
		/// Abstract method to create all child objects 
		/// </summary>
		/// <param name="xmlDoc">An XMLdocument object containing the indicator XML</param>
		protected abstract void CreateMyChildren( XmlDocument xmlDoc );

		/// <summary>
		/// Abstract method to setup default values from the indicator template XML
		/// </summary>
		/// <param name="xmlDoc">An XMLdocument object containing the indicator XML</param>
		protected abstract void LoadFactoryDefaults( XmlDocument xmlDoc );

		/// <summary>
		///  Method to be called to set configuration data
		/// </summary>
		/// <param name="dicConfig">A ListDictionary containing configuration data</param>
		/// <returns>true in case of success</returns>
		public abstract bool Load( ListDictionary dicConfig );

		/// <summary>
		///  Method to be called to read configuration data from the connected indicator
		/// </summary>
		/// <param name="IndicatorComm">An Indicator Communications object</param>
		/// <returns></returns>
		public abstract bool GetFromIndicator( IIndicatorComm IndicatorComm );
		#endregion

		#region " Constants "

		protected internal virtual string ObjectName()
		{
			return this.GetType().Name;
		}
		#endregion

		#region " Class Members "

		private XmlDocument m_xmlDoc;

		private string m_XPath = "";

		private bool m_isDirty;
		
		private Indicator m_Indicator;

		private bool m_Sending;

		#endregion

		#region " Members "

		public const int DEFINDEX = 0;

		public const int USRINDEX = 1;

		/// <summary>
		/// Length of each parameter's array: the default and the user slot.
		/// </summary>
		public const int OPARRAYSIZE = 2;

		/// <summary>
		/// What stands between a parameter's name and its value in config lines (NAME=VALUE),
		/// and what ends each line.
		/// </summary>
		protected const string DELIMITER = "=";
		protected const string CRLF = "\r\n";

		private const int MAX_CONFIG_DATA_LEN = 10000;
		private const int MAX_PRINTOUT_LEN = 2000;
		private const int MAX_WEIGHT_VALUE = 999999;

		#endregion

		#region " Constructor "

		/// <summary>
		/// Calls the abstract CreateMyChildren and then LoadFactoryDefaults from the constructor,
		/// before any subclass constructor body has run. Those overrides must not rely on the
		/// subclass's own fields being set.
		/// </summary>
		protected IndicatorChildBase( XmlDocument xmlDoc, string XPath, Indicator indicator )
		{
			m_xmlDoc = xmlDoc;
			
			m_XPath = XPath;

			m_Indicator = indicator;

			CreateMyChildren( xmlDoc );
			LoadFactoryDefaults( xmlDoc );
		}

		#endregion

		#region " Reference Methods "

		/// <summary>
		/// Reads the DefValue of the EDPcmd entry with this name under this section's XPath. A
		/// missing entry is traced and gives an empty string. A parameter containing a single quote
		/// breaks the XPath, and it is handled the same way.
		/// </summary>
		protected virtual string GetDefaultValue(string Parameter)
		{
			try
			{
				return m_xmlDoc.SelectSingleNode( m_XPath + "/EDPcmd[@name='" + Parameter + "']/DefValue" ).InnerText ;
			}
			catch( Exception OpenException )
			{
				Trace.WriteLine( "Parameter Not Found:" + Parameter );
				Trace.WriteLine( OpenException.ToString() );
				return "";
			}
		}
		
		/// <summary>
		/// Falls back to the machine-readable list when the human-readable list is empty.
		/// </summary>
		protected virtual string GetHRValue(string Parameter)
		{
			try
			{
				XmlNode HRValues = m_xmlDoc.SelectSingleNode( m_XPath + "/EDPcmd[@name='" + Parameter + "']/HRvalues");
				if(HRValues.InnerText.Length == 0)
					return GetMRValue(Parameter);
				else
					return HRValues.InnerText ;
			}
			catch( Exception OpenException )
			{
				Trace.WriteLine( OpenException.ToString() );
				return "";
			}

		}

		protected virtual string GetMRValue(string Parameter)
		{
			try
			{
				return m_xmlDoc.SelectSingleNode( m_XPath + "/EDPcmd[@name='" + Parameter + "']/MRvalues").InnerText ;
			}
			catch( Exception OpenException )
			{
				Trace.WriteLine( OpenException.ToString() );
				return "";
			}
		}
		#endregion

		#region " Exchange Methods "

		/// <summary>
		/// Return text for Text view (Optional)
		/// </summary>
		/// <returns>string object containging formatted text line(s)</returns>
		public virtual string GetTextViewData()
		{
			return GetConfigData();
		}

		/// <summary>
		/// Generate config exportable data 
		/// </summary>
		/// <returns></returns>
		public virtual string Save()
		{
			// clear dirty flag
			m_isDirty = false;

			return GetConfigData();
		}

		/// <summary>
		/// IsSending is true only while GetConfigData runs, so overrides can tell a send apart from
		/// a save or a display.
		/// </summary>
		public virtual bool SendToIndicator( IIndicatorComm IndicatorComm , DownloadErrorHandlerCallback callbackFunc )
		{
			m_Sending = true;
			string configLine = GetConfigData();
			m_Sending = false;

			return TransmitParameters( IndicatorComm , callbackFunc , configLine );
		}

		

		/// <summary>
		/// Send indicator specific commands to communications controller
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="callbackFunc"></param>
		/// <param name="configLines"></param>
		/// <returns></returns>
		protected virtual bool TransmitParameters( IIndicatorComm IndicatorComm , DownloadErrorHandlerCallback callbackFunc , string configLines )
		{
			char lineSep = '\r';
			char newLine = '\n';

			
			// LF characters are turned into CR, so either line ending separates commands.
			configLines = configLines.Replace( newLine , lineSep );

			string[] cmds = configLines.Split(lineSep);
			
			// send indicator specific commands to indicator
			bool isBusEnabled = m_Indicator.BusEnabled;

			// Stops before the last element of the split. That element is the text after the final
			// CR and is not sent. A callback that returns true aborts the whole transfer.
			for(int index=0 ; index < cmds.GetUpperBound( 0 ) ; index++ )
			{
				string transmitData = cmds[index].Trim();

				if( transmitData.Length > 0 )
				{
					if( !isBusEnabled )
					{
						if( !IndicatorComm.SendCommand( transmitData ) )
							if( callbackFunc( transmitData ) )
								return false;
					}
					else
					{
						// In bus mode each command is sent as a query, and anything other than a
						// reply starting with "OK" counts as a failure.
						string commandResponse = IndicatorComm.GetData( transmitData , false , true );
						if( !commandResponse.ToUpper().StartsWith( "OK" ) )
							if( callbackFunc( transmitData ) )
								return false;
					}
				}
				// Keeps the user interface responsive while sending line by line.
				Application.DoEvents();
			}

			return true;
		}

#endregion
		
		#region " Utility Methods "

		protected internal TextList CreateTextList(string command)
		{
			return new TextList( this.GetHRValue(command) , this.GetMRValue(command) );
		}

		protected void LoadParmValueArray( IIndicatorComm IndicatorComm , string command , System.Array array )
		{
			string jResponse = IndicatorComm.GetData( command , false , true ).Trim();

			// send it to the array
			if( this.IsValidResponse( jResponse ) )
				SetArrayValue( array , jResponse , command );
		}

		protected void LoadParmValueArray( ListDictionary dicConfig, TextList list, string command, System.Array array)
		{
			try
			{
				// A missing key gives null, and the resulting NullReferenceException is caught so
				// that the parameter is only skipped. When a list is given, values not found in it
				// are ignored.
				string oValue = dicConfig[command].ToString().Trim();

				if( list != null )
				{
					if( list.IsMachineReadablePresent( oValue ) )
					{
						SetArrayValue( array , oValue , command );
					}
				}
				else
				{
					SetArrayValue( array , oValue , command );
				}
			}
			catch( NullReferenceException e )
			{
				System.Diagnostics.Trace.WriteLine( command + " not found in dictionary (" + e.ToString() + ")");
			}
		}

		/// <summary>
		/// Arrays hold the default value at index 0 and the user value at index 1. The element type
		/// is read from the first element, so that element must not be null. Parse failures are
		/// rethrown as CommunicationsDataException carrying "command = value".
		/// </summary>
		private void SetArrayValue( System.Array dataArray , string dataValue , string command )
		{
			System.Collections.IEnumerator enm = dataArray.GetEnumerator();
			enm.MoveNext();

			try
			{
				switch( enm.Current.GetType().Name )
				{
					case "String" :
						dataArray.SetValue( dataValue , USRINDEX ); 
						break;

					case "Int32" :
						dataArray.SetValue( Int32.Parse( dataValue , CultureInfo.InvariantCulture ) , USRINDEX ); 
						break;

					case "Double": 
						dataArray.SetValue( Double.Parse( dataValue , CultureInfo.InvariantCulture ) , USRINDEX ); 
						break;

					case "Boolean" :
						dataArray.SetValue( dataValue == "ON" , USRINDEX ); 
						break;
			
					case "Single" : 
						dataArray.SetValue( Single.Parse( dataValue , CultureInfo.InvariantCulture ) , USRINDEX ); 
						break;
				}
			}
			catch( System.FormatException conversionError )
			{
				Trace.WriteLine( command + "=" + dataValue + " - type conversion failed (" + conversionError.ToString() + ")" );

				// set details
				EVTADOR.Revolution.Library.CommunicationsDataException commDeets = new CommunicationsDataException( "" , conversionError );
				commDeets.DetailedMessage = command + " = " + dataValue;

				// throw deets
				throw commDeets;
			}
		}

		public override string ToString()
		{
			return GetConfigData();
		}

		protected virtual void MarkAsDirty()
		{
			m_isDirty = true;
		}

		internal virtual void MarkAsNotDirty()
		{
			m_isDirty = false;
		}

		protected bool IsValidResponse( string IndicatorResponse )
		{
			// An empty reply or one starting with "??" is treated as rejected by the indicator.
			return ( ( IndicatorResponse.Length > 0 ) 
				&& ( ! IndicatorResponse.StartsWith( "??" ) ));
		}

		protected virtual string GetListPropertyValue( EVTADOR.Revolution.Library.TextList list , System.Array array)
		{
			return list.GetHumanReadable( (string)array.GetValue( USRINDEX ) );
		}

		/// <summary>
		/// Throws if the human-readable value is not in the list. The dirty flag is set only after
		/// a successful change.
		/// </summary>
		protected virtual void SetListPropertyValue( EVTADOR.Revolution.Library.TextList list , System.Array array , string newValue )
		{
			string machineValue = list.GetMachineReadable( newValue );

			if( machineValue.Length > 0 )
			{
				array.SetValue( machineValue, USRINDEX);
				MarkAsDirty();
			}
			else
			{
				throw new ArgumentOutOfRangeException( "Value out of range" );
			}
		}

		#endregion

		#region " Public Properties "

		public virtual bool IsDirty
		{
			get { return m_isDirty; }
		}

		public Indicator Indicator
		{
			get { return m_Indicator; }
		}

		public static int MaxDataLength
		{
			get { return MAX_CONFIG_DATA_LEN; }
		}

		public static int MaxPrintLength
		{
			get { return MAX_PRINTOUT_LEN; }
		}

		public static int MaxWeightValue
		{
			get { return MAX_WEIGHT_VALUE; }
		}

		public virtual bool IsSending
		{
			get { return m_Sending; }
		}

		#endregion

	}
}
