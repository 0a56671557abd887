using System;
using System.Xml;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev120
{
	/// <summary>
	/// Summary description for TicketData.
	/// </summary>
	public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
	{

		const string WWPF  = "WWPF"; 
        // rev cfg
		const string REV_COLS  = "REV.COLS";
		const string REV_ROWS  = "REV.ROWS";
		const string REV_PRTR  = "REV.PRTR";

        // Ticket Formating
		const string TYPE  = "TYPE";
		const string PRTR  = "PRTR";
		const string COLS  = "COLS"; 
		const string ROWS  = "ROWS";

		// winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
		private static int timeGetTime() => Environment.TickCount;

		private int m_DefaultCols;
		private int m_DefaultRows;
		private string m_DefaultPrinter;
		private static Printers m_Printers;
        private static TicketData m_singletonInstance;
        
        private string[] m_WWPF = new string[2];

		private TktFormat m_Format;

		const string XPATH =  "//Revolution/Indicator/Dataset[@type='Tickets']";
		const int MAX_CUSTOM_DATA = 1000;
		const int MAX_TICKET_SIZE = 300;
		const string FORMAT_NAME = "Print Format";

        private TicketData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            m_Printers = new Printers();			
        }

        /// <summary>
        /// TicketData instance constructor.
        /// Singleton design pattern.
        /// </summary>
        /// <param name="xmlDoc">dataset configuration</param>
        /// <param name="indicator">an indicator instance</param>
        /// <returns>a newly created TicketData instance</returns>
        public static TicketData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            // The first call's document and indicator win. Later calls return that same instance
            // and ignore their arguments until Dispose clears it.
            if (m_singletonInstance == null)
                m_singletonInstance = new TicketData(xmlDoc, indicator);            
            return m_singletonInstance;
        }
        /// <summary>
        /// This method destroys the singleton and frees resources.
        /// </summary>
        public void Dispose()
        {
            // Only the static reference is released. m_Printers stays assigned.
            m_singletonInstance = null;
        }


		// at this time, need to include lots of delays.
		private bool SendTicket(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{  
            string formatString = this.GetConfigData();
            // I am converting the Carriage Return  and Line Feed to be the same, to make it
            // easy for the robotic interface to go thru
            char cr = (char)13;
            char lf = (char)10;

            // converting to all carriage Returns
            formatString = formatString.Replace(lf, cr);

            //Removing the WWPF= so that only the format is sent to indicator
            string data = formatString.Remove(0,5);
            
            // they have lost all coding and formatting, most likely, but we can loop thru it and send it out on robotics,
            // do a raw command, wait.
			if (data.Length > 0)
			{
                // Resets the format on the device first, then waits 200 ms before the
                // per-character stream begins.
                IndicatorComm.SendRawCommand("WWPF=0\r\n", false, true);
                Delay(200);
                // Each character goes out as its own raw command with the extra argument of 10, so
                // a 300-character ticket makes 300 separate sends.
                for (int charnum = 0; charnum < data.Length; charnum++)
                {
                    string cmdChar = data[charnum].ToString();
                    IndicatorComm.SendRawCommand(cmdChar, false, true, 10);
                }
			}
			else
			{
				// Reports failure only when nothing follows "WWPF=". The callback is never used.
				return false;
			}
            return true;
		}

        /// <summary>
        /// Raw delay function
        /// </summary>
        /// <param name="milliseconds">length of delay in ms</param>
        private void Delay(int milliseconds)
        {
            // Busy-waits on the multimedia timer. The comparison assumes the tick count does not
            // wrap during the wait.
            int endTime = timeGetTime() + milliseconds;
            int v = 0;
            while (timeGetTime() < endTime)
            {
                // need this or app will hang
                if (v % 10 == 0)
                {
                    Application.DoEvents();
                    v = 0;
                }
                System.Threading.Thread.Sleep(1);
                v++;
            }
        }

        /// <summary>
        /// implements IDataset
        /// </summary>        
        protected internal override string ObjectName()
		{
			return "Ticket Data";
		}

        /// <summary>
        /// implments IDataset
        /// </summary>
        /// <param name="xmlDoc"></param>
		protected override void CreateMyChildren(XmlDocument xmlDoc) 
		{
            // Add children here, if any.
            // Examples: SubGamesConfigs, TerminalConfigs
		}

        /// <summary>
        /// implements IDataset
        /// </summary>
        /// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc) 
		{
			try
			{
                // Any bad default, such as a non-numeric column count, is traced and the object is
                // left without m_Format.
                m_WWPF[DEFINDEX] = GetDefaultValue(WWPF);
                m_DefaultCols = System.Convert.ToInt32(GetDefaultValue(REV_COLS), CultureInfo.InvariantCulture);
                m_DefaultRows = System.Convert.ToInt32(GetDefaultValue(REV_ROWS), CultureInfo.InvariantCulture);
			    m_DefaultPrinter = GetDefaultValue(REV_PRTR);
            
                m_Format = new TktFormat(this, eTicketType.eGROSS, m_WWPF[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows);

                ((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}	
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

        /// <summary>
        /// implements IDataset
        /// </summary>
        /// <returns>data for configuration file</returns>
		protected internal override string GetConfigData()
		{
            StringBuilder builder = new StringBuilder(MaxDataLength);

            // The user slot holds the editor tag syntax, so it is converted to device codes before
            // being written out.
            string nativeFormat = ConvertFormatString(m_WWPF[USRINDEX].ToString(), eFormatStyle.e120NATIVE);
            builder.Append(String.Format("{0}={1}\r\n", WWPF, nativeFormat));

			return builder.ToString(); 
		}

        /// <summary>
        /// implements IDataset
        /// </summary>
        /// <returns>Text-View data</returns>
		public override string GetTextViewData()
		{
            StringBuilder builder = new StringBuilder(MaxDataLength);

            // After successfully uploading a ticket, the engine forces all tickets to start at position 0.
            // So just reset this on Text-View.
            builder.Append(String.Format("{0}=0\r\n", WWPF));

            string nativeFormat = ConvertFormatString(m_WWPF[USRINDEX].ToString(), eFormatStyle.e120NATIVE);
            builder.Append(String.Format("{0}\r\n", nativeFormat));

			return builder.ToString();
		}

        /// <summary>
        /// implements IReloadDefaults
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
		{
            m_WWPF[USRINDEX] = m_WWPF[DEFINDEX];
			m_Format.FormatString = m_WWPF[DEFINDEX];
			m_Format.Columns = m_DefaultCols;
			m_Format.Rows = m_DefaultRows;
			m_Format.PrinterName = m_DefaultPrinter;
			MarkAsDirty();
		}
		
        /// <summary>
        /// implements IChildPrint
        /// </summary>
        /// <param name="pc">IPrintController instance</param>
        /// <returns>print data</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder builder = new StringBuilder(MaxPrintLength);
			builder.Append(string.Format("{0}Print Formats\r\n", pc.SectionToken));
			builder.Append(string.Format("{0}Tickets\r\n", pc.ElementToken));
			builder.Append(string.Format("Print Format{0}{1}\r\n", ": ", this.PrintFormat));
			return builder.ToString();
		}
	
        /// <summary>
        /// implements IChildCustomPersist
        /// </summary>
        /// <param name="dataString">custom data string</param>
        /// <returns>true if success</returns>
		bool IChildCustomPersist.CustomLoad(string dataString)
		{
			// Records are split on CR after LF is stripped, so input with CRLF, CR-only or mixed
			// endings all parse the same way.
			char comma = '\r';
			string CR_LF = "\n";
			string command, data;
			int equalPos;

			// first clean up the CR+LF pairs in dataString
			foreach (string token in dataString.Replace(CR_LF, "").Split(new char[]{comma}))
			{
				equalPos = token.IndexOf("=");
				if (equalPos != -1)
				{
					command = token.Substring(0,equalPos).Trim();
					data = token.Substring(equalPos+1);
					switch(command)
					{
						case TYPE:
							// Only the eGROSS ticket type is accepted. For any other type the
							// record is skipped and the format keeps its current string.
							if (data.ToString() != "eGROSS")
								continue;
							m_Format.TicketType = eTicketType.eGROSS;
							m_Format.FormatString = m_WWPF[USRINDEX].ToString();
							break;
						case PRTR:
							m_Format.PrinterName = data;
							break;
						case COLS:
							// A non-numeric COLS or ROWS value throws out of CustomLoad, and the
							// remaining records are not read.
							m_Format.Columns = System.Convert.ToInt32(data, CultureInfo.InvariantCulture);
							break;
						case ROWS:
							m_Format.Rows = System.Convert.ToInt32(data, CultureInfo.InvariantCulture);
							break;
					}
				}
			}
			MarkAsNotDirty();
			return true;
		}

        /// <summary>
        /// implements IChildCustomPersist
        /// </summary>
        /// <returns>data string to be saved as custom data in config file</returns>
		string IChildCustomPersist.CustomSave()
		{
			StringBuilder builder = new StringBuilder(MAX_CUSTOM_DATA);
			builder.Append(string.Format("{0}={1}\r\n", TYPE, m_Format.TicketType));
			builder.Append(string.Format("{0}={1}\r\n", PRTR, m_Format.PrinterName));
			builder.Append(string.Format("{0}={1}\r\n", COLS, m_Format.Columns));
			builder.Append(string.Format("{0}={1}\r\n", ROWS, m_Format.Rows));
			return builder.ToString(); 
		}

        /// <summary>
        /// implements IDataset
        /// </summary>
        /// <param name="dicConfig">a settings dictionary from config file</param>
        /// <returns>true if successful</returns>
		public override bool Load(ListDictionary dicConfig) 
		{
			bool returnVal = false;
			if (dicConfig != null)
			{
				try 
				{
                    // A missing WWPF key throws NullReferenceException, which the empty catch
                    // swallows. "0" means no stored format, so the defaults stay in place.
                    string printFormat = dicConfig[WWPF].ToString();
                    if (printFormat != "0")
                    {
                        string convertedFormatString = ConvertFormatString(printFormat, eFormatStyle.eREVCOMMON);
                        m_WWPF[USRINDEX] = convertedFormatString;
                        m_Format.FormatString = m_WWPF[USRINDEX].ToString();
                    }
				}
				catch
				{
					// error reading values,
				}
				// Clears the dirty flag and returns true even when reading the values failed.
				MarkAsNotDirty();
				returnVal = true;
			}
			return returnVal;
		}


        /// <summary>
        /// This method retrieves the device's dataset from the indicator.
        /// Loads it up into memory and the object marks itself as 'dirty'
        /// so that it can be saved by the application.
        /// </summary>
        /// <param name="IndicatorComm">A comm instance</param>
        /// <returns>True if the operation was successful, false if not.</returns>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			string rawFormat = IndicatorComm.GetData(WWPF, false);
            bool result = ProcessUploadedTicket(rawFormat);
            if (result) MarkAsDirty();

            return result;
		}

        /// <summary>
        /// Converts native ticket format to format readable by REV
        /// rev ticket preview
        /// </summary>
        /// <param name="rawFormat"></param>
        /// <returns></returns>
        public bool ProcessUploadedTicket(string rawFormat)
        {
            bool result = true;
            try
            {
                //GetData for rev apparently just gets all the raw data
                //after WWPF - Example - WWPF=<SP21>1234567890<NL>
                //This next line replaces all the \r\n with just \r
                string processedFormat = rawFormat.Replace("\r\n", "\r");
                // If "WWPF\r" is not found, IndexOf returns -1 and the result is 4, so the text
                // from position 4 onward is used.
                int formatIndex = processedFormat.IndexOf("WWPF\r") + "WWPF\r".Length;
                string newFormat = processedFormat.Substring(formatIndex);
                // Each remaining line break becomes <NL>, which the conversion below leaves as it
                // stands.
                newFormat = newFormat.Replace("\r", "<NL>");

                string uploadedFormat = ConvertFormatString(newFormat, eFormatStyle.eREVCOMMON);
                m_WWPF[USRINDEX] = uploadedFormat;
                m_Format.FormatString = m_WWPF[USRINDEX].ToString();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// ISendDataset; for sending this type of dataset to the indicator
        /// </summary>
        /// <param name="IndicatorComm"></param>
		public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			return SendTicket(IndicatorComm, callbackFunc);
		}

		public TktFormat GetFormat()
		{
			return m_Format;
		}

		public void SaveFormat(string FormatStr)
		{
			// Converts to device codes when saving. This differs from PrintFormat and Load, which
			// store editor syntax, so m_WWPF[USRINDEX] can hold either form.
			string convertedFormatString = ConvertFormatString(FormatStr, eFormatStyle.e120NATIVE);
			m_WWPF[USRINDEX] = convertedFormatString;
			MarkAsDirty();
		}
		
		// private functions to convert between native (120) and REV
		private string ConvertFormatString(string FormatStr, eFormatStyle outputFormat)
		{
			StringBuilder output = new StringBuilder();

			switch(outputFormat)
			{

				case eFormatStyle.e120NATIVE: // converting REV style to indicator
					StringBuilder temp = new StringBuilder();
					// replace 'common' sub with 120 single-item syntax
					FormatStr = FormatStr.Replace("<G>",  "@G");
					FormatStr = FormatStr.Replace("<N>",  "@N");
					FormatStr = FormatStr.Replace("<T>",  "@T");
					FormatStr = FormatStr.Replace("<CN>", "@C");
					FormatStr = FormatStr.Replace("<TI>", "@t");
					FormatStr = FormatStr.Replace("<DA>", "@d");
					FormatStr = FormatStr.Replace("<SU>", "@M");
					
					// Walks the text once, turning <S..>/<N..> tags into @S/@L plus a length. Any
					// '<' that does not form a valid tag is copied through as it stands.
					for (int i = 0;i<FormatStr.Length; i++)
					{
						if (FormatStr[i] == '<')
						{
							// A '<' as the last character is copied as it stands.
							if (i + 1 < FormatStr.Length && (FormatStr[i+1]=='S'||FormatStr[i+1]=='N'))
							{
								temp.Remove(0, temp.Length);
								int j;
								// Collects from '<' up to but not including '>'. If no '>'
								// follows, j stops at FormatStr.Length and the '<' is copied
								// as it stands.
								for (j=i; j < FormatStr.Length && FormatStr[j] != '>'; j++)
								{
									temp.Append(FormatStr[j]);
								}
								// With the '>' appended, only tags of 4 to 6 characters convert:
								// "<SP>" maps to count 1, "<SP5>" to 5 and "<NL12>" to 12. Longer
								// text is copied as it stands.
								if (temp.Length < 7 && j < FormatStr.Length)
								{
                                    // append the closing '>'
                                    temp.Append(FormatStr[j]);
									// Any tag starting "<N" becomes a line feed code, whatever
									// follows the N.
									string identifier = (temp[1]=='S')? "@S" : "@L";
									int maxLength = temp.Length;
									string tempStr;
									switch(maxLength)
									{
										case 4:
											tempStr=identifier+System.Convert.ToString("1");
											output.Append(tempStr);
											// Skips the rest of the tag, since the loop's own i++
											// moves past the final '>'.
											i += temp.Length-1;
											break;
										case 5:
											string length = temp[3].ToString();
											try
											{
												int.Parse(length, CultureInfo.InvariantCulture); //if cannot convert to int, will throw exception
												tempStr=identifier+length;
												output.Append(tempStr);
												i += temp.Length-1;
											}
											catch
											{
												// If the length is not numeric, only the '<' is
												// copied and the scan goes on from the next
												// character, so the remaining tag text passes
												// through literally.
												output.Append(FormatStr[i]);
											}
											break;
										case 6:
											string length2 = temp[3].ToString() + temp[4].ToString();
											try
											{
												int.Parse(length2, CultureInfo.InvariantCulture); //if cannot convert to int, will throw exception
												tempStr=identifier+length2;
												output.Append(tempStr);
												i += temp.Length-1;
											}
											catch
											{
												output.Append(FormatStr[i]);
											}
											break;
										default:
											output.Append(FormatStr[i]);
											break;
									}
								}
								else
								{
									output.Append(FormatStr[i]);
								}
							}
							else
							{
								output.Append(FormatStr[i]);
							}
						}
						else
						{
							output.Append(FormatStr[i]);
						}
					}
					break;

				case eFormatStyle.eREVCOMMON: // converting indicator style to REV
					// replace native syntax with 'common' syntax to do all the search and replace
					FormatStr = FormatStr.Replace("@G", "<G>");
					FormatStr = FormatStr.Replace("@N", "<N>");
					FormatStr = FormatStr.Replace("@T", "<T>");
					FormatStr = FormatStr.Replace("@C", "<CN>");
					FormatStr = FormatStr.Replace("@t", "<TI>");
					FormatStr = FormatStr.Replace("@d", "<DA>");
					FormatStr = FormatStr.Replace("@M", "<SU>");
                    FormatStr = Regex.Replace(FormatStr, "@L1(?![0-9])", "<NL>");
 

                    for (int i = 0; i < FormatStr.Length; i++)
                    {
                        if (FormatStr[i] == '@')
                        {
                            // Reads up to i+2 with no bounds check, so an @S or @L near the end of
                            // the string can throw here.
                            if (FormatStr[i + 1] == 'S' || FormatStr[i + 1] == 'L')
                            {
                                string identifier = (FormatStr[i + 1] == 'S') ? "<SP" : "<NL";
                                string newChar;
                                string tempStr1 = FormatStr[i + 2].ToString();
                                try
                                {
                                    // Takes up to two digits after @S/@L: "@S21" gives "<SP21>",
                                    // "@S2x" gives "<SP2>", and "@Sx" gives "<SP>".
                                    int.Parse(tempStr1, CultureInfo.InvariantCulture); //if cannot convert to int, no length is given
                                    string tempStr2 = FormatStr[i + 2].ToString() + FormatStr[i + 3].ToString();
                                    try
                                    {
                                        int.Parse(tempStr2, CultureInfo.InvariantCulture);
                                        newChar = String.Format("{0}{1}>", identifier, tempStr2);
                                        output.Append(newChar);
                                        // Advances past the marker letter and both digits, and the
                                        // loop adds one more past the '@'.
                                        i += 3;
                                    }
                                    catch
                                    {
                                        newChar = String.Format("{0}{1}>", identifier, tempStr1);
                                        output.Append(newChar);
                                        i += 2;
                                    }
                                }
                                catch
                                {
                                    newChar = identifier + ">";
                                    output.Append(newChar);
                                    i++;
                                }
                            }
                            else
                            {
                                output.Append(FormatStr[i]);
                            }
                        }
                        else
                        {
                            output.Append(FormatStr[i]);
                        }
                    }

                    break;

                default:
                    Trace.WriteLine("Invalid Parameter passed to ConvertFormatString");
                    break;
			}

			return output.ToString();
		}
		public void MarkAsChanged()
		{
			MarkAsDirty();
		}

		//--Public Properties--

		public Printers PrinterData
		{
			get { return m_Printers; }		
		}

		public string FormatName
		{
			get { return FORMAT_NAME; }
		}

		public int MaxTicketSize
		{
			get
			{
				return MAX_TICKET_SIZE;
			}
		}

		public string PrintFormat
		{
			set
			{
                // Stores the value unconverted. GetConfigData converts it to device codes before
                // it is written.
                m_WWPF[USRINDEX] = value;
                MarkAsDirty();
			}
			get{ return m_WWPF[USRINDEX]; }
		}
	}
}
