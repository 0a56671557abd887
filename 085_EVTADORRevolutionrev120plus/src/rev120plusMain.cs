/*
 * Support gives static helpers for path slashes and for formatting assembly versions and
 * locations, and TicketData keeps one shared ticket print format for an indicator configuration
 * and moves it between storage, the UI and the device. TicketData holds the format in two text
 * forms: a common tag form such as "<G>" or "<SP5>", and a native form such as "@G" or "@S5".
 * ConvertFormatString translates between the two. Defaults are loaded first and build the
 * TktFormat that every later load, reload and custom-persist step writes into. Sending builds the
 * native WWPF line, clears the device format with "WWPF=0", waits, then sends the format text one
 * character at a time.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.Win32;

using EVTADOR.Revolution.Interfaces;



namespace EVTADOR.Revolution.rev120plus
{
	/// <summary>
	/// Static helpers only; the private constructor keeps the class from being instantiated.
	/// </summary>
	public class Support
	{
		private Support()
		{
		}
		
		// Add a final slash to a path string if one is not there
		public static string AddFinalSlash(string data)
		{
			// A null argument throws here; an empty string becomes a lone backslash.
			if (!(data.EndsWith(@"\")))
			{
				data += @"\";
				return data;
			}
			else
				return data;
		}


		// Assembly Support
		
		public static string GetAssemblyVersion( Type typeName )
		{
			StringBuilder s = new StringBuilder();

			AssemblyName asm = Assembly.GetAssembly(typeName).GetName();
			s.Append(asm.Version.Major);
			s.Append(".");
			s.Append(asm.Version.Minor);
			s.Append(".");
			s.Append(asm.Version.Build);
			s.Append(".");
			s.Append(asm.Version.Revision);
			return s.ToString();
		}

		public static string GetAssemblyVersion( string assemblyName, string assemblyPath )
		{
			StringBuilder s = new StringBuilder();

			// LoadFrom loads the assembly at the combined path into the current process just to
			// read its name.
			AssemblyName asm  = System.Reflection.Assembly.LoadFrom( Path.Combine(assemblyPath,assemblyName) ).GetName();
			s.Append(asm.Version.Major);
			s.Append(".");
			s.Append(asm.Version.Minor);
			s.Append(".");
			s.Append(asm.Version.Build);
			s.Append(".");
			s.Append(asm.Version.Revision);
			return s.ToString();
		}

		public static string GetAssemblyVersion(AssemblyName asmName)
		{
			StringBuilder s = new StringBuilder();

			if (null != asmName)
			{
				s.Append(asmName.Version.Major);
				s.Append(".");
				s.Append(asmName.Version.Minor);
				s.Append(".");
				s.Append(asmName.Version.Build);
				s.Append(".");
				s.Append(asmName.Version.Revision);
				return s.ToString();
			}

			// A null name gives this fixed text instead of throwing.
			return "Unknown Version";
		}

		public static string AppPath
		{
			get{
				Assembly a = Assembly.GetExecutingAssembly(); 
				// The trailing backslash lets callers append a file name directly.
				return Support.AddFinalSlash(Path.GetDirectoryName(a.Location));
			}
		}

		public static string AppVersion
		{
			get{
				StringBuilder s = new StringBuilder();
				AssemblyName an = System.Reflection.Assembly.GetExecutingAssembly().GetName();
				s.Append(an.Version.Major);
				s.Append(".");
				s.Append(an.Version.Minor);
				s.Append(".");
				s.Append(an.Version.Build);
				s.Append(".");
				s.Append(an.Version.Revision);
				return s.ToString();
						}
		}

		public static string AppEXEName
		{
			get{
				Assembly appEXEName = System.Reflection.Assembly.GetExecutingAssembly(); 
				return appEXEName.Location;
			}
		}
	}
	
	/// <summary>
	/// Only one instance exists at a time, through Create; m_WWPF holds a default copy and a user
	/// copy of the format string, indexed by DEFINDEX and USRINDEX.
	/// </summary>
	public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
	{

		private int m_DefaultCols;
		private int m_DefaultRows;
		private string m_DefaultPrinter;
		/// <summary>
		/// This field is static but is replaced each time the constructor runs.
		/// </summary>
		private static EVTADOR.Revolution.Library.Printers m_Printers;

		/// <summary>
		/// This field is static and shared by all callers of Create until Dispose clears it.
		/// </summary>
		private static TicketData m_singletonInstance = null;

		private TktFormat m_Format = null;

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
		private const int MAX_CUSTOM_DATA = 1000;
		private const int MAX_TICKET_SIZE = 300;
		private const string FORMAT_NAME = "Print Format";
		private string[] m_WWPF = new string[2];

		private const string WWPF = "WWPF";

		//CUSTOM DATA CONFIG OPTIONS
		private const string REV_COLS = "REV.COLS";
		private const string REV_ROWS = "REV.ROWS";
		private const string REV_PRTR = "REV.PRTR";
		private const string TYPE = "TYPE";
		private const string PRTR = "PRTR";
		private const string COLS = "COLS";
		private const string ROWS = "ROWS";

		private TicketData(XmlDocument xmlDoc, IIndicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			m_Printers = new EVTADOR.Revolution.Library.Printers();
		}

		public static TicketData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// After the first call, later calls return the existing instance and ignore their
			// xmlDoc and indicator arguments.
			if (m_singletonInstance == null)
				m_singletonInstance = new TicketData (xmlDoc, indicator);
			return m_singletonInstance;
		}

		public void Dispose()
		{
			// Only the static reference is cleared, so the next Create builds a fresh instance.
			m_singletonInstance = null;
		}

		// winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
		static int timeGetTime() => Environment.TickCount;

		private bool SendTicket( IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			string configData = GetConfigData();
			
			char lf = (char)0x0A;
			char cr = (char)0x0D;

			configData.Replace(lf, cr);

			// Five characters are removed, which is the length of the "WWPF=" prefix that
			// GetConfigData puts in front, leaving the native format and its trailing CR LF.
			string s = configData.Remove(0, 5);
			if (s.Length > 0)
			{
				// The format is cleared on the device first, then the 200 ms pause is taken before
				// the new text is streamed.
				IndicatorComm.SendRawCommand("WWPF=0\r\n", false, true);
				Delay(200);

				// Each character goes out as its own raw command.
				for (int i = 0; i < s.Length; i ++ )
				{
					string t = s[i].ToString();
						IndicatorComm.SendRawCommand(t, false, true, 10);
				}
			}
			else	//should not happen
				return false;

			return true;
		}
			
		private void Delay( int milliseconds )
		{
			// The wait polls the tick counter, sleeps 1 ms per pass and pumps window messages
			// every tenth pass, so the UI keeps responding during the pause.
			int time = timeGetTime() + milliseconds;
			int x = 0;

			while ( timeGetTime() < time )
			{
				if ( x % 10 == 0 )
				{
					Application.DoEvents();
					x = 0;
				}

				System.Threading.Thread.Sleep(1);
				x ++;
			}
		}

		/// ////////////////////////////// ///
		/// Beginning of IIndicatorChild ///
		/// ////////////////////////////// ///

		//Name that will show up as a tree node
		protected internal override string ObjectName()
		{
			return "Ticket Data";
		}

		//Tickets data(Rev.Tkt and Usr.Tkt) are stored within a dataset in the Config.xml
		//therefor no child class are required
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		//Loads the default values from the Defaults.xml
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// Defaults are read from the WWPF, REV.COLS, REV.ROWS and REV.PRTR default
				// entries; a non-numeric column or row value throws and drops into the catch
				// below.
				m_WWPF[DEFINDEX] = GetDefaultValue(WWPF);
				m_DefaultCols = Convert.ToInt32( GetDefaultValue(REV_COLS), CultureInfo.InvariantCulture);
				m_DefaultRows = Convert.ToInt32( GetDefaultValue(REV_ROWS), CultureInfo.InvariantCulture);
				m_DefaultPrinter = GetDefaultValue(REV_PRTR);

				// m_Format has to exist before ReloadDefaults runs, because ReloadDefaults writes
				// its properties.
				m_Format = new TktFormat(this, eTicketType.eGROSS, m_WWPF[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows);
				((IReloadDefaults)this).ReloadDefaults();
				// ReloadDefaults marks the object dirty; this resets it so that loading factory
				// defaults by itself does not count as a change.
				MarkAsNotDirty();
			}
			catch (Exception e)
			{
				// A failure is only traced, so m_Format can stay null if the failure happens
				// before it is built.
				Trace.WriteLine(e.ToString());
			}
		}
		

		//Returns the 1.20 configData for Ticket printing
		protected internal override string GetConfigData()
		{
			StringBuilder s = new StringBuilder(MaxDataLength);

			// The user copy can be in the common or the native form; the native conversion passes
			// "@" codes through unchanged, so either form gives native output.
			string tempStr = ConvertFormatString(m_WWPF[USRINDEX].ToString(), eFormatStyle.e120NATIVE);
			s.Append ( WWPF + "="  + tempStr + "\r\n");

			return s.ToString();
		}

		//Returns the String Data to be displayed in TextView
		public override string GetTextViewData()
		{
			StringBuilder s = new StringBuilder(MaxDataLength);

			// The text view shows the same clear command that SendTicket sends before the format
			// itself.
			s.Append(WWPF + "=0" + "\r\n");

			string tempStr = ConvertFormatString(m_WWPF[USRINDEX].ToString(), eFormatStyle.e120NATIVE);
			s.Append(tempStr + "\r\n");

			return s.ToString();
		}

		/// ////////////////////////////// ///
		/// Beginning of IReloadDefaults ///
		/// ////////////////////////////// ///

		//Public Method call from Home Control
 		void IReloadDefaults.ReloadDefaults()
		{
			// The default copy replaces both the stored user string and the live TktFormat
			// settings.
			m_WWPF[USRINDEX] = m_WWPF[DEFINDEX];

			m_Format.FormatString = m_WWPF[DEFINDEX];
			m_Format.Columns = m_DefaultCols;
			m_Format.Rows = m_DefaultRows;
			m_Format.PrinterName = m_DefaultPrinter;

			MarkAsDirty();
		}




		/// ///////////////////////////// ///
		/// Beginning of IChildPrint ///
		/// ///////////////////////////// ///

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder s = new StringBuilder(MaxPrintLength);
			
			s.Append(pc.SectionToken + "Print Formats\r\n");
			s.Append(pc.ElementToken + "Tickets\r\n");
			// PrintFormat is printed as stored, without conversion.
			s.Append("Print Format: " + PrintFormat.ToString() + "\r\n");

			return s.ToString();
		}



		/// //////////////////////////////////// ///
		/// Beginning of IChildCustomPersist ///
		/// //////////////////////////////////// ///
 
		bool IChildCustomPersist.CustomLoad(string dataString)
		{
			char lineFeed = (char)0x0D;
			string removeStr = "\n";
			
			// Line feeds are removed and the text is split on carriage returns, so the CR LF lines
			// written by CustomSave come back as single KEY=VALUE entries.
			foreach( string d in dataString.Replace(removeStr, "").Split(lineFeed))
			{
				int equalCharacter = d.IndexOf("=");

				if (equalCharacter != -1)
				{
					// Only the key is trimmed; the value is kept exactly as written, spaces
					// included.
					string Key = d.Substring(0, equalCharacter).Trim();
					string Value = d.Substring( equalCharacter + 1);

					// Lines with unknown keys, or with no "=", are skipped.
					switch(Key)
					{

						case TYPE:
							// Only "eGROSS" is handled; any other type value leaves the format
							// unchanged.
							if (Value.ToString() == "eGROSS")
							{
								m_Format.TicketType = eTicketType.eGROSS;
								m_Format.FormatString = m_WWPF[USRINDEX].ToString();
							}
							break;

						case PRTR:
							m_Format.PrinterName = Value;
							break;

						case COLS:
							// A non-numeric value throws out of this method, with nothing caught
							// here.
							m_Format.Columns = Convert.ToInt32( Value, CultureInfo.InvariantCulture);
							break;

						case ROWS:
							m_Format.Rows = Convert.ToInt32( Value, CultureInfo.InvariantCulture);
							break;
					}
				}
			}
			
			MarkAsNotDirty();			
			return true;
		}

		string IChildCustomPersist.CustomSave()
		{

			// The four keys are written in the order and layout that CustomLoad parses back.
			StringBuilder s = new StringBuilder(MAX_CUSTOM_DATA);

			s.Append(TYPE + "=" + m_Format.TicketType.ToString() + "\r\n");
			s.Append(PRTR + "=" + m_Format.PrinterName.ToString() + "\r\n");
			s.Append(COLS + "=" + m_Format.Columns.ToString() + "\r\n");
			s.Append(ROWS + "=" + m_Format.Rows.ToString() + "\r\n");

			return s.ToString();
		}



		/// ///////////////////////////// ///
		/// Beginning of Indictor Methods ///
		/// ///////////////////////////// ///

		public override bool Load(ListDictionary dicConfig)	
		{
			bool bResult = false;
            //converts a config into myvars
			if( dicConfig != null )	//config was valid
			{
				//Get the WWPF configuration
				try
				{
					// A missing WWPF entry makes ToString throw on null, which the empty catch
					// absorbs, so the current format is kept.
					string WWPFConfig = (dicConfig[WWPF]).ToString();

					// A value of "0" means the device has no format, so the current format is
					// kept.
					if(WWPFConfig != "0")
					{
						string tempStr = ConvertFormatString(WWPFConfig, eFormatStyle.eREVCOMMON);
						m_WWPF[ USRINDEX] = tempStr;
						m_Format.FormatString = m_WWPF[USRINDEX].ToString();
					}
				}
				catch
				{
					//do nothing
				}

				MarkAsNotDirty();

				// The result is true whenever a dictionary was given, even if the WWPF entry could
				// not be used.
				bResult = true;
			}
			return bResult;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			string rawData = IndicatorComm.GetData(WWPF, false);
			// A successful upload marks the object dirty because the format now differs from what
			// was saved.
			bool bResult = ProcessUploadedTicket(rawData);
			if(bResult == true)
				MarkAsDirty();
			return bResult;
		}

		public bool ProcessUploadedTicket(string rawFormat)
		{
			bool bResult = true;
			try
			{
				string stringToProcess = rawFormat.Replace("\r\n", "\r");

				// The text after the "WWPF" reply marker is taken as the format body.
				int index = stringToProcess.IndexOf("WWPF\r") + "WWPF\r".Length;

				// Carriage returns inside the body become "<NL>" tags before conversion. For
				// example, "WWPF\r\nABC@S2\r\n" becomes "ABC@S2<NL>" and then "ABC<SP2><NL>".
				string formatStr = stringToProcess.Substring(index).Replace("\r", "<NL>");
				string tempStr = ConvertFormatString(formatStr, eFormatStyle.eREVCOMMON);
				m_WWPF[USRINDEX] = tempStr;
				m_Format.FormatString = m_WWPF[USRINDEX].ToString();
			}
			catch (Exception exception)
			{
				Trace.WriteLine(exception.ToString( ));
				bResult = false;
			}
			return bResult;
		}

		public override bool SendToIndicator( IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			return SendTicket( IndicatorComm, callbackFunc);

		}

		public TktFormat GetFormat()
		{
			return m_Format;
		}

		public void SaveFormat(string FormatStr)
		{
			
			// Only the user string is updated here; m_Format.FormatString is left as it was.
			string tempStr = ConvertFormatString(FormatStr, eFormatStyle.e120NATIVE);
			m_WWPF[USRINDEX] = tempStr ;

			MarkAsDirty();
		}

		private string ConvertFormatString(string FormatStr, eFormatStyle outputFormat)
		{

			StringBuilder strResult = new StringBuilder();

			switch (outputFormat)
			{
				case eFormatStyle.e120NATIVE:
				{
					StringBuilder sbTemp = new StringBuilder();

					//Convert all common(4.60, 5.60) strings to native(1.20) strings first
					FormatStr = FormatStr.Replace("<G>","@G");
					FormatStr = FormatStr.Replace("<N>","@N");
					FormatStr = FormatStr.Replace("<T>","@T");
					FormatStr = FormatStr.Replace("<CN>","@C");
					FormatStr = FormatStr.Replace("<TI>","@t");
					FormatStr = FormatStr.Replace("<DA>","@d");
					FormatStr = FormatStr.Replace("<SU>","@M");

					for (int i=0; i < FormatStr.Length; i++)
					{
						if (FormatStr[i] == '<')
						{
							if ( (i + 1 < FormatStr.Length) && ((FormatStr[ i+1 ] == 'S') || (FormatStr[i+1] == 'N')) )
							{
								sbTemp.Remove(0, sbTemp.Length);

								int j;
								// The characters from '<' up to, but not including, '>' are
								// collected; if no '>' follows, j ends at the string length and
								// the '<' is copied through literally.
								for (j = i; j < FormatStr.Length;j++)
								{
									if (FormatStr[j] == '>')
										break;
									else
										sbTemp.Append( FormatStr[j] );
								}

								// Together with its closing '>', the collected tag is 4 to 6
								// characters long in the cases handled: "<SP>" gives "@S1",
								// "<SP5>" gives "@S5" and "<NL12>" gives "@L12". Any tag starting
								// with 'N' maps to "@L".
								if (sbTemp.Length < 7 && j < FormatStr.Length)
								{
									sbTemp.Append( FormatStr[j] );
									string s = ((sbTemp[1] == 'S') ? "@S" : "@L" );

									String tempStr2;
									switch ( sbTemp.Length )
									{
										case 4 :	//Single spacing
											tempStr2 = s + "1";
											strResult.Append(tempStr2);
											// The scan index is moved to the closing '>', and the
											// loop increment then steps past it.
											i+=sbTemp.Length -1;
											break;
										case 5 :	//spacing 1-9
											string t =  sbTemp[3].ToString();
											
											try
											{
												Int32.Parse(t, CultureInfo.InvariantCulture.NumberFormat);

												tempStr2 = s + t;
												strResult.Append(tempStr2);
												i+=sbTemp.Length-1;
											}
											catch
											{
												// If the count is not numeric, only the '<' is
												// emitted and the scan goes on from the next
												// character, so the rest of the tag is copied as
												// plain text.
												strResult.Append( FormatStr[i] );
											}
											break;

										case 6 :	//spacing 10-99
										{
											string u = sbTemp[3].ToString() + sbTemp[4].ToString();

											try
											{
												Int32.Parse(u, CultureInfo.InvariantCulture.NumberFormat);

												tempStr2 = s + u;
												strResult.Append(tempStr2);
												i+=sbTemp.Length-1;
											}
											catch
											{
												strResult.Append( FormatStr[i] );
											}
											break;
										}

										default :
											strResult.Append( FormatStr[i] );
											break;
									}
								}
								else
									strResult.Append( FormatStr[i] );
							}
							else
								strResult.Append( FormatStr[i] );
						}
						else
							strResult.Append( FormatStr[i] );
					}
					break;
				}

				case eFormatStyle.eREVCOMMON:
				{
					// "@L1" not followed by a digit must become "<NL>" before the general @S/@L
					// handling below. That makes a single line feed read as <NL>, not <NL1>, while
					// "@L12" stays a count of 12.
					FormatStr = FormatStr.Replace("@G","<G>");
					FormatStr = FormatStr.Replace("@N","<N>");
					FormatStr = FormatStr.Replace("@T","<T>");
					FormatStr = FormatStr.Replace("@C","<CN>");
					FormatStr = FormatStr.Replace("@t","<TI>");
					FormatStr = FormatStr.Replace("@d","<DA>");
					FormatStr = FormatStr.Replace("@M","<SU>");
					FormatStr = Regex.Replace(FormatStr, "@L1(?![0-9])", "<NL>");

					// The remaining @S/@L codes are turned back into <SP..>/<NL..> tags. For
					// example, "@S5x" parses '5' as a digit and then fails on "5x", so it gives
					// "<SP5>" and skips two characters. A code with no digit after it gives just
					// "<SP>" or "<NL>".
					for (int i=0; i < FormatStr.Length; i++)
					{
						if (FormatStr[i] == '@')
						{
							// Both the letter after '@' and the character after it are read
							// outside the try blocks.
							if ( (FormatStr[ i+1 ] == 'S') || (FormatStr[i+1] == 'L') )
							{
								string s = ((FormatStr[i+1] == 'S') ? "<SP" : "<NL" );
								string tempStr2;
								
								string u = FormatStr[i+2].ToString();

								try
								{
									Int32.Parse(u, CultureInfo.InvariantCulture.NumberFormat);

									// If i+3 runs past the end, the inner catch takes the
									// single-digit branch; a two-digit code such as "@S12" gives
									// "<SP12>" and skips three characters.
									string t = FormatStr[i+2].ToString() + FormatStr[i+3].ToString();
									
									try
									{
										Int32.Parse(t, CultureInfo.InvariantCulture.NumberFormat);

										tempStr2 = s + t + ">";
										strResult.Append(tempStr2);
										i+=3;
									}
									catch
									{
										tempStr2 = s + u + ">";
										strResult.Append(tempStr2);
										i+=2;
									}
								}
								catch
								{
									// A code with no digit after it gives an empty count, and only
									// the '@' and the letter are consumed.
									tempStr2 = s + ">";
									strResult.Append(tempStr2);
									i+=1;
								}
							}
							else
								strResult.Append( FormatStr[i] );
						}
						else
							strResult.Append( FormatStr[i] );
					}
					break;
				}

				default :
					// An unknown style gives an empty string.
					Trace.WriteLine("Invalid Parameter passed to ConvertFormatString");
					break;
			}
			return strResult.ToString();
		}

		public void MarkAsChanged()
		{
			MarkAsDirty();
		}

		public EVTADOR.Revolution.Library.Printers PrinterData
		{
			get
			{
				return m_Printers;
			}
		}

		public string FormatName
		{
			get
			{
				return FORMAT_NAME;
			}
		}

		/// <summary>
		/// This is a fixed limit that callers can read; nothing in this class enforces it.
		/// </summary>
		public int MaxTicketSize
		{
			get
			{
				return MAX_TICKET_SIZE;
			}
		}

		public string PrintFormat
		{
			get
			{
				return m_WWPF[USRINDEX];
			}
			set
			{
				// The value is stored as given, with no conversion, and GetConfigData converts it
				// to the native form when sending.
				m_WWPF[USRINDEX] = value;
				MarkAsDirty();
			}
		}
	}
}
