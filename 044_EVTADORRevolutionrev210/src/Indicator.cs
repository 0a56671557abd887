// From 018_EVTADORRevolutionrev710/src/Indicator.cs, namespace renamed, with the one dataset the 210 has.
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography ;
using System.Collections.Specialized;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// Configuration model for the 210 indicator. It owns the scale data (with its calibration),
	/// built from the default settings file, and moves its settings to and from save files, the
	/// link, printouts and the user interface.
	/// </summary>
	public class Indicator : IDisposable, IIndicator , IChildPrint , IIndicator2
	{
		/// <summary>
		/// Default settings file, read from Support.AppPath when the object is built; its values
		/// seed the model name, software revision and scale data.
		/// </summary>
		private const string XML_FILENAME		= "210std.xml";
		private const int IND_MODEL_NUMBER		= 210;

		private const string DEFAULT_HELP_PATH	= "en";
		private const string HELP_FILE_NAME		= "210Help.chm";

		/// <summary>
		/// Element names written by Save. Load reads them through literal XPath strings, so
		/// renaming one here also requires changing the matching path in Load.
		/// </summary>
		private const string HEADER_ROOT		= "Indicator";
		private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
		private const string HEADER_IND_VERSION	= "IndicatorVersion";
		private const string HEADER_IND_MODEL	= "IndicatorModel";
		private const string HEADER_REV_VERSION = "Revision";
		private const string HEADER_HASH		= "ConfigHash";
		private const string CONFIG_DATA_TAG		= "Config";

		private string				m_ModelName = string.Empty;
		private ScalesData			m_Scales;
		private string				m_commVerifyCommand = string.Empty;
		private string				m_commVerifyPattern = string.Empty;
		private InterfaceHandler	m_InterfaceHandler;

		private bool				m_disposed = false;
		private bool				m_isInitialized = false;
		private string				m_Filename = string.Empty;
		private bool				m_isNew = true;
		private bool				m_isDirty = false;
		private bool				m_busEnabled = false;
		/// <summary>
		/// Starts as the value from the default settings file. ParseConfigData overwrites it
		/// whenever the parsed data carries the indicator version label, and Load compares saved
		/// files against it.
		/// </summary>
		private string				m_SoftwareRev = string.Empty;

		// kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
		private static bool Beep( int freq , int dur ) { Console.Beep( freq , dur ); return true; }
		
		/// <summary>
		/// Reads the default settings file at once and throws FileNotFoundException if that fails.
		/// Initialize must be called before the members that check m_isInitialized.
		/// </summary>
		public Indicator()
		{
			// set defaults
			m_Filename = "(New File)";

			CreateChildren();
		}

		#region " Lifecycle "

		void IDisposable.Dispose()
		{
			Dispose();
		}

		/// <summary>
		/// The m_disposed flag makes repeated calls do nothing. The handler is unsubscribed before
		/// it is disposed so it holds no reference back to this object.
		/// </summary>
		public void Dispose()
		{
			if (!m_disposed)
			{
				// Dispose must not run before Initialize, because the interface handler is only
				// created there.
				m_Scales.Dispose();				m_Scales = null;
				
				m_InterfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(InterfaceHandler_ChildChange );
				m_InterfaceHandler.Dispose();	m_InterfaceHandler = null;

				m_disposed = true;
			}
		}

		/// <summary>
		/// Any exception from loading or parsing the default file, including one from
		/// ScalesData.Create, is replaced by FileNotFoundException; the original exception is not
		/// kept.
		/// </summary>
		private void CreateChildren()
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load( Support.AppPath + XML_FILENAME );

				// create child objects
				LoadMyData( xmlDoc );
				m_Scales = ScalesData.Create( xmlDoc, this );
			}
			catch
			{
				throw new FileNotFoundException("XML Data File is missing or corrupt");
			}
		}

		#endregion

		#region " Initialization "

		/// <summary>
		/// Creates the interface handler and forwards its change events. Until this runs, the
		/// guarded members throw ApplicationException and UserInterfaceControl has no handler to
		/// read.
		/// </summary>
		public void Initialize( Form parentForm , INavigationHost navigationHost , Control childHost )
		{
			m_InterfaceHandler = new InterfaceHandler( this , parentForm , navigationHost , childHost );
			m_InterfaceHandler.ChildChange	+= new InterfaceHandler.ChildChangeEventHandler( InterfaceHandler_ChildChange );
			
			m_isInitialized = true;
		}

		/// <summary>
		/// A missing element or attribute leaves the matching field empty rather than throwing.
		/// </summary>
		private void LoadMyData( XmlDocument xmlDoc )
		{
			m_ModelName			= GetAttributeValue( xmlDoc , @"//Revolution/ModelName" , "Name" );
			m_SoftwareRev		= GetAttributeValue( xmlDoc , @"//Revolution/ModelRev" , "Version" );
			m_commVerifyCommand	= GetAttributeValue( xmlDoc , @"//Revolution/VerifyCommand" , "Value" );
			m_commVerifyPattern	= GetAttributeValue( xmlDoc , @"//Revolution/VerifyPattern" , "Value" );
		}

		/// <summary>
		/// Takes the first node matching the XPath and scans its attributes for an exact,
		/// case-sensitive name match. For example, ModelName with Name="X" gives "X". A missing
		/// node or attribute gives an empty string.
		/// </summary>
		private string GetAttributeValue( XmlDocument xmlDoc , string Xpath , string attrName )
		{
			XmlNode AttributeNode = xmlDoc.SelectSingleNode( Xpath );

			if(	(AttributeNode != null) &&
				(AttributeNode.Attributes.Count > 0) )
			{
				for( int i = 0; i < AttributeNode.Attributes.Count ; i++ )
				{
					XmlAttribute attr = AttributeNode.Attributes[ i ];

					if( attrName == attr.Name )
					{
						return attr.Value;
					}
				}
			}

			return string.Empty;
		}

		#endregion

		#region " Events "

		public event ChildObjectChangeEventHandler ChildObjectChange;
		public event LoadErrorEventHandler LoadError;

		protected void OnChildObjectChange( EventArgs e )
		{
			// Raises the ChildObjectChange Event
			if ( ChildObjectChange != null )
			{
				// invoke those who have registered
				ChildObjectChange.Invoke( this, e );
			}
		}

		protected void OnLoadError( LoadErrorEventArgs e )
		{
			// Raises the LoadError Event
			if ( LoadError != null )
			{
				// invoke those who have registered
				LoadError.Invoke( this, e );
			}
		}

		/// <summary>
		/// Re-raises the handler's change as ChildObjectChange so the shell sees this indicator as
		/// the sender.
		/// </summary>
		private void InterfaceHandler_ChildChange(object sender, EventArgs e)
		{
			// send to parent shell
			OnChildObjectChange( EventArgs.Empty );
		}

		#endregion

		#region " Children Life Cycle "

		/// <summary>
		/// The scale data receives the whole dictionary and picks out its own keys.
		/// </summary>
		private void LoadChildren( ListDictionary configDictionary )
		{
			m_Scales.Load( configDictionary );
		}

		/// <summary>
		/// Encodes the text as UTF-16 and hashes it with SHA-1, then writes each of the 20 bytes as
		/// a decimal number followed by a space. For example, bytes 10 and 255 give "10 255 ". The
		/// result ends in a space, which is why Load trims both sides before comparing.
		/// </summary>
		private string GenerateHash( string ContentString )
		{
			byte[] dataArray = new UnicodeEncoding().GetBytes( ContentString );

			using( SHA1Managed sha = new SHA1Managed() )
			{
				byte[] result = sha.ComputeHash( dataArray );
				StringBuilder data = new StringBuilder();
				foreach( byte b in result )
				{
					data.Append( b.ToString() );
					data.Append( " " );
				}
				return data.ToString();
			}
		}

		#endregion

		#region " Print "

		/// <summary>
		/// Printing is delegated entirely to the scale data.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			if (!m_isInitialized)
				throw new ApplicationException( "This object is not initialized.");

			return ((IChildPrint) m_Scales).GetPrintData( pc );
		}

		#endregion

		#region " Load and Save "

		/// <summary>
		/// Runs four checks in order: application revision, indicator software version, model name
		/// and config hash. Each mismatch raises LoadError, and the listener's Continue decides
		/// whether loading goes on. If a header element is missing, SelectSingleNode returns null
		/// and a NullReferenceException is thrown.
		/// </summary>
		public bool Load( string filename )
		{
			if (!m_isInitialized)
				throw new ApplicationException( "This object is not initialized.");

			string configData , Hash , oldData;
			ListDictionary configDictionary = new ListDictionary();
			// Despite its name, true means the load proceeds; each check overwrites it with the
			// listener's Continue.
			bool cancelLoad = true;

			if(!File.Exists( filename ))
				throw new FileNotFoundException();

			// get data elements from save file
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load( filename );
			
			// Check for Revision version
			oldData = ((XmlElement)xmlDoc.SelectSingleNode( @"//Indicator/Revision" )).Attributes[ "value" ].Value.Trim();

			if( oldData != Support.AppVersion )
			{
				LoadErrorEventArgs e = new LoadErrorEventArgs();
				e.ErrorType = LoadErrors.AssemblyVersion;
				OnLoadError( e );
				cancelLoad = e.Continue;
			}

			// Abandon?
			if( !cancelLoad )
			{
				return false;
			}
			
			// Check for Indicator software version
			oldData = ((XmlElement)xmlDoc.SelectSingleNode( @"//Indicator/IndicatorVersion" )).Attributes[ "value" ].Value.Trim();

			// The comparison uses the revision from before this file is parsed; ParseConfigData
			// may replace it afterwards.
			if( oldData != m_SoftwareRev )
			{
				LoadErrorEventArgs e = new LoadErrorEventArgs();
				e.ErrorType = LoadErrors.IndicatorVersion;
				OnLoadError( e );
				cancelLoad = e.Continue;
			}

			// Abandon?
			if( !cancelLoad )
			{
				return false;
			}

			// Check for Indicator model
			oldData = ((XmlElement)xmlDoc.SelectSingleNode( @"//Indicator/IndicatorModel" )).Attributes[ "value" ].Value.Trim();

			if( oldData != m_ModelName )
			{
				LoadErrorEventArgs e = new LoadErrorEventArgs();
				e.ErrorType = LoadErrors.IndicatorType;
				OnLoadError( e );
				cancelLoad = e.Continue;
			}

			// Abandon?
			if( !cancelLoad )
			{
				return false;
			}

			// Check for config data hash
			Hash = ((XmlElement)xmlDoc.SelectSingleNode( @"//Indicator/ConfigHash" )).Attributes[ "value" ].Value.Trim();

			configData = ((XmlElement)xmlDoc.SelectSingleNode( @"//Indicator/Config" )).InnerText;

			// The hash is recomputed over the Config element's text, the same string Save hashed.
			if( GenerateHash( configData ).Trim() != Hash )
			{
				LoadErrorEventArgs e = new LoadErrorEventArgs();
				e.ErrorType = LoadErrors.HashValue;
				OnLoadError( e );
				cancelLoad = e.Continue;
			}

			// Abandon?
			if( !cancelLoad )
			{
				return false;
			}
			
			// Get Configuration
			configDictionary = ParseConfigData( configData );

			// Load children
			this.LoadChildren( configDictionary );

			// Only a load that passes every check reaches this point and marks the document as
			// named and clean.
			m_Filename	= filename;
			m_isNew		= false;
			m_isDirty	= false;

			// Refreshes the user interface with the newly loaded values.
			m_InterfaceHandler.UpdateChild();

			return true;
		}

		/// <summary>
		/// A new document has no file name yet, so the caller must use Save(filename) first.
		/// </summary>
		public bool Save()
		{
			if( !m_isInitialized )
			{
				throw new ApplicationException( "This object is not initialized." );
			}

			if( m_isNew )
			{
				throw new FileNotFoundException( "Save requires a file name" );
			}
			else
			{
				return Save( m_Filename );
			}
		}

		/// <summary>
		/// Writes the header elements, then the config text and its hash. On success it returns
		/// false, since SaveAbandoned is never changed; failures surface as exceptions after the
		/// finally block closes the writer and stream.
		/// </summary>
		public bool Save( string filename )
		{
			if (!m_isInitialized)
				throw new ApplicationException( "This object is not initialized.");

			// Only the builder's starting capacity; longer text still grows the builder.
			const int MAX_CONFIG_LEN = 32000;

			bool SaveAbandoned = false;
			FileStream fs = null;
			XmlTextWriter xmlWriter = null;

			try
			{
				if( File.Exists( filename ) )
				{
					// The existing file is deleted first because FileMode.CreateNew throws if the
					// file already exists.
					File.Delete( filename );
				}

				fs = new FileStream( filename , FileMode.CreateNew , FileAccess.Write , FileShare.None );
				xmlWriter = new XmlTextWriter( fs , System.Text.Encoding.UTF8 );

				// Create Config Text
				System.Text.StringBuilder configText = new System.Text.StringBuilder( MAX_CONFIG_LEN );

				configText.Append( m_Scales.Save() );

				string ConfigTextString = configText.ToString();

				xmlWriter.Formatting = System.Xml.Formatting.Indented ;
				// Writes an XML declaration marked standalone.
				xmlWriter.WriteStartDocument( true );
				xmlWriter.WriteStartElement( HEADER_ROOT );
				{
					xmlWriter.WriteStartElement( HEADER_REV_VERSION );
					{
						xmlWriter.WriteAttributeString( "value" , Support.AppVersion );
					}
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement( HEADER_IND_MODEL );
					{
						xmlWriter.WriteAttributeString( "value" , m_ModelName );
					}
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement( HEADER_IND_VERSION );
					{
						xmlWriter.WriteAttributeString( "value" , m_SoftwareRev );
					}
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement( HEADER_ASSEMBLY_NAME );
					{
						xmlWriter.WriteAttributeString( "value" , Path.GetFileName( Support.AppEXEName ) );
					}
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement( HEADER_HASH );
					{
						// Hashes exactly the string written into the Config element below, so Load
						// can recompute the same hash.
						xmlWriter.WriteAttributeString( "value" , GenerateHash( ConfigTextString ) );
					}
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement( CONFIG_DATA_TAG );
					{
						xmlWriter.WriteString( ConfigTextString );
					}
					xmlWriter.WriteEndElement();

				}
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();

				// File state is updated only after the whole document has been written without an
				// exception.
				m_Filename	= filename;
				m_isNew		= false;
				m_isDirty	= false;
			}
			finally
			{
				if( xmlWriter != null )
					xmlWriter.Close();
				if( fs != null )
					fs.Close();
			}

			return SaveAbandoned;
		}

		#endregion

		#region " Parsing "

		/// <summary>
		/// Lines are separated by CR, and LF characters are removed. Lines without "=" are skipped,
		/// the key is trimmed and the value is not. A repeated key throws ArgumentException from
		/// ListDictionary.Add.
		/// </summary>
		private ListDictionary ParseConfigData( string configData )
		{
			// For example, "A=1\r\n B =x=y\r" becomes "A=1", " B =x=y" and "". That gives key "A"
			// with value "1" and key "B" with value "x=y", since only the first "=" splits a line.
			char lineSep = '\r';
			string newLine = "\n";

			string[] oFile = configData.Replace( newLine , string.Empty ).Split( lineSep );

			ListDictionary parsedConfig = new ListDictionary();
			string command , value;
			int chrEqu;
			
			foreach( string s in oFile )
			{
				chrEqu = s.IndexOf("=");

				if( chrEqu != -1 )
				{
					command		= s.Substring( 0 , chrEqu ).Trim();
					value		= s.Substring( chrEqu + 1 );

					// BusEnabled is only set by PostConnectVerification. With the bus on, each
					// value is stripped of its trailing "@@" marker.
					if( this.BusEnabled )
					{
						value = Indicator.FilterBusData( value );
					}

					if( command == EVTADOR.Revolution.Library.Constants.RevolutionLabel )
					{
						continue;
					}
					else if( command == EVTADOR.Revolution.Library.Constants.IndVersionLabel )
					{
						m_SoftwareRev = value;
						continue;
					}
					else
					{
						parsedConfig.Add( command , value );
					}
				}
			}

			return parsedConfig;
		}

		#endregion

		#region " Communications "

		/// <summary>
		/// Runs the whole download inside a modal form, which is disposed once the dialog closes.
		/// </summary>
		public void DownloadAll( Form parentForm , IIndicatorComm indicatorComm , System.Collections.Stack errorStack, bool msgOnComplete )
		{
			if (!m_isInitialized)
				throw new ApplicationException( "This object is not initialized.");

			using( DownloadForm dlForm = new DownloadForm( indicatorComm , this , errorStack , msgOnComplete ) )
			{
				dlForm.ShowDialog( parentForm );
			}
		}

		/// <summary>
		/// Requests the full dump with DUMPALL. An empty reply leaves the data untouched, but the
		/// completion beep still sounds if requested.
		/// </summary>
		public void Upload( Form parent , IIndicatorComm indicatorComm , bool beepOnComplete )
		{
			if (!m_isInitialized)
				throw new ApplicationException( "This object is not initialized.");

			string indData = indicatorComm.GetData( "DUMPALL" , false );

			if( indData.Length > 0 )
			{
				// The firmware revision is read before the dump is parsed.
				LoadFirmwareRevision( indicatorComm );

				// process data 
				ListDictionary configDictionary = ParseConfigData( indData );

				// send 
				LoadChildren( configDictionary );

				// raise event
				m_InterfaceHandler.UpdateChild();
			}

			if( beepOnComplete )
			{
				Indicator.Beep( 700 , 800 );
			}
		}

		#endregion

		#region " General "

		/// <summary>
		/// Same path as Upload, but from dump text supplied by the caller, with no link access and
		/// no firmware read.
		/// </summary>
		public void Convert( string dumpAllData )
		{
			if (!m_isInitialized)
				throw new ApplicationException( "This object is not initialized.");

			if( dumpAllData.Length <= 0 )
				return;

			ListDictionary configDictionary = ParseConfigData( dumpAllData );

			LoadChildren( configDictionary );
			
			m_InterfaceHandler.UpdateChild();
		}

		/// <summary>
		/// Reads GRADS and writes the same value back. A refused write is taken to mean the
		/// indicator is in configuration mode. With the bus on, the reply must start with "OK",
		/// compared without case. A link that is not connected gives false.
		/// </summary>
		public bool IsInConfigMode(IIndicatorComm indicatorComm)
		{
			if( indicatorComm.IsConnected )
			{
				string response = indicatorComm.GetData( "GRADS" , true , true );

				if (BusEnabled)
				{
					response = FilterBusData( response );

					string strCommand = "GRADS=" + response;

					string response2 = indicatorComm.GetData( strCommand, true, true );

					return ! response2.ToUpper().StartsWith( "OK" ) ;
				}
				else
				{
					string strCommand = "GRADS=" + response;
				
					return ! indicatorComm.SendCommand( strCommand );
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the configuration of the chosen file into the current document, which takes that
		/// file's name and is marked dirty rather than clean.
		/// </summary>
		public bool Import( string filename )
		{
			if( !File.Exists( filename ) )
				throw new System.IO.FileNotFoundException();

			try
			{
				string configData = "";

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load( filename );

				// Check for Import Data
				configData = ((XmlElement)xmlDoc.SelectSingleNode( @"//Indicator/Config" )).InnerText;;

				// Get Configuration
				ListDictionary configDictionary = ParseConfigData( configData );

				LoadChildren( configDictionary );


				// set class vars
				m_Filename = filename;
				m_isNew		= false;
				m_isDirty	= true;

				m_InterfaceHandler.UpdateChild();

				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Every exception is swallowed and the method returns true on each path; problems found
		/// are only shown to the user in message boxes.
		/// </summary>
		public bool PostConnectVerification(IIndicatorComm indicatorComm)
		{
			if( indicatorComm != null && indicatorComm.IsConnected )
			{
				try
				{
					LoadFirmwareRevision( indicatorComm );
				}
				catch
				{
				}

				//
				//	Test BUS state
				//
				try
				{
					string sResponse = indicatorComm.GetData( "EDP.BUS" , true , true );

					// remove any CRs or LFs in data
					sResponse = sResponse.Replace( "\r" , string.Empty ).Replace( "\n" , string.Empty );

					// The bus counts as on if the reply starts with "ON" or ends in the "@@"
					// marker. m_busEnabled is only ever set to true here, so it stays on for the
					// life of this object.
					if( sResponse.StartsWith( "ON" ) || sResponse.EndsWith( "@@" ) )
					{
						m_busEnabled = true;

						MessageBox.Show( "The EDP 'Bus' command is enabled. Please enter setup mode on the indicator and change it to 'OFF'.\r\nCommunications with the indicator may not work correctly with this parameter enabled." );
					}

					//
					//	Test End-Of-Line command
					//
					string sEolDly = indicatorComm.GetData( "EDP.EOLDLY" , true , true );

					if( sEolDly.Length > 0 )
					{
						try
						{
							// The end-of-line delay is parsed with invariant culture after the bus
							// marker is stripped; a reply that is not a number is ignored.
							if( System.Int32.Parse( Indicator.FilterBusData( sEolDly ) , System.Globalization.CultureInfo.InvariantCulture ) > 0 )
							{
								MessageBox.Show( "The EDP End Of Line command is set to a value greater than zero (0). Please enter setup mode on the indicator and change it to zero (0).\r\nCommunications with the indicator may not work correctly with this parameter configured in this way." );
							}
						}
						catch
						{}
					}

				}
				catch
				{
				}
			}
			return true;
		}

		/// <summary>
		/// Removes every CR and LF, then one trailing "@@". For example, "12@@\r\n" becomes "12",
		/// and "12" is returned unchanged.
		/// </summary>
		public static string FilterBusData( string indicatorData )
		{
			// do _NOT_ change this, or it'll break
			indicatorData = indicatorData.Replace( "\r" , string.Empty );
			indicatorData = indicatorData.Replace( "\n" , string.Empty );
			
			if(indicatorData .EndsWith( "@@" ) )
			{
				return indicatorData.Substring(0, indicatorData.Length - 2);
			}
			else
			{
				return indicatorData;
			}
		}

		/// <summary>
		/// Strips line breaks, the echoed "VERSION" text and the bus marker. For example,
		/// "VERSION1.2@@\r\n" gives "1.2". An empty reply leaves FirmwareRevision unchanged.
		/// </summary>
		private void LoadFirmwareRevision(IIndicatorComm indicatorComm )
		{
			string sVersion = indicatorComm.GetData( "VERSION" , true );

			if( sVersion.Length > 0 )
			{
				this.FirmwareRevision = FilterBusData( sVersion.Replace( "\n" , string.Empty ).Replace( "\r" , string.Empty ).Replace( "VERSION" , string.Empty ) );
			}
		}


		#endregion

		#region " Public Properties "

		public bool BusEnabled
		{
			get { return m_busEnabled; }
		}

		public string CommVerifyCommand
		{
			get { return m_commVerifyCommand; }
		}

		public string CommVerifyPattern
		{
			get { return m_commVerifyPattern; }
		}

		public string CurrentFilename
		{
			get { return m_Filename; }
		}

		public string Filename
		{
			get { return m_Filename; }
			set { m_Filename = value; }
		}

		public string FirmwareRevision
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to the help file in the "en" folder and switches to a folder named after the
		/// current culture's two-letter language code when that file exists, for example "de".
		/// </summary>
		public string HelpFilePath
		{
			get
			{
				string helpfile = Support.AppPath + DEFAULT_HELP_PATH + @"\" + HELP_FILE_NAME ;

				if( File.Exists( Support.AppPath + @"\"
					+ Application.CurrentCulture.TwoLetterISOLanguageName.ToString()
					+ @"\" + HELP_FILE_NAME ) )
				{
					helpfile = Support.AppPath + Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
				}
				
				return helpfile;
			}
		}

		/// <summary>
		/// Always false for this model.
		/// </summary>
		public bool IgnoreStreamCheck
		{
			get { return false; }
		}

		/// <summary>
		/// Dirty if this object or the scale data is dirty.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				// Reads m_Scales, so it throws after Dispose has set it to null.
				return m_Scales.IsDirty || m_isDirty;
			}
		}

		public bool IsNew
		{
			get { return m_isNew; }
		}

		public int ModelNumber
		{
			get { return IND_MODEL_NUMBER; }
		}

		public ScalesData ScalesChild
		{
			get { return m_Scales; }
		}

		public string SoftwareRevision
		{
			get { return m_SoftwareRev; }
			set { m_SoftwareRev = value; }
		}

		public Control UserInterfaceControl
		{
			// Throws before Initialize or after Dispose, when there is no interface handler.
			get { return m_InterfaceHandler.UserInterfaceControl; }
		}

		#endregion


	}
}
