/*
 * Holds one 820 configuration as a set of child sections (scales, prompts, general, digital I/O,
 * analog outputs, comm ports, junction boxes, setpoints, tickets), which are created from an XML
 * definition file at construction. Configuration text, taken either from a device's DUMPALL reply
 * or from the Config element of a saved file, is parsed by ParseConfigData into a keyed dictionary
 * and handed to every child by LoadChildren, after which the interface handler is refreshed.
 * Saving reverses this: each child's text is concatenated, hashed and written with version and
 * model headers. Initialize must be called before Load, Save, Convert, Upload, DownloadAll or
 * GetPrintData, which otherwise throw ApplicationException.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.General;

namespace EVTADOR.Revolution.rev820.v314
{
    public class Indicator : IDisposable, IIndicator, IChildPrint, IIndicator2
    {

		#region Private Fields

        /// <summary>
        /// Read by LoadMyData from the XML definition file; it stays empty when the element or
        /// attribute is absent.
        /// </summary>
        private string m_commVerifyCommand = string.Empty;
        private string m_commVerifyPattern = string.Empty;
        /// <summary>
        /// Holds the placeholder "(New File)" until Load, Import or Save sets a real path.
        /// </summary>
        private string m_filename = string.Empty;
        private EVTADOR.Revolution.rev820.v314.Analog.AnalogCollection m_analogOutputs;
        /// <summary>
        /// Holds the children in creation order, which fixes the order of saved text, print text
        /// and the IsDirty scan.
        /// </summary>
        private EVTADOR.Revolution.rev820.v314.Base.IndicatorChildBaseCollection m_children;
        private EVTADOR.Revolution.rev820.v314.Communications.CommPortCollection m_commPorts;
        private EVTADOR.Revolution.rev820.v314.DigitalIO.DigitalIO m_digitalIO;
        private EVTADOR.Revolution.rev820.v314.General.GeneralData m_general;
        private EVTADOR.Revolution.rev820.v314.Setpoints.PromptsData m_prompts;
        private EVTADOR.Revolution.rev820.v314.Scale.ScaleDataCollection m_scales;
        private EVTADOR.Revolution.rev820.v314.Setpoints.SetpointCollection m_setpoints;
        private EVTADOR.Revolution.rev820.v314.Ticket.TicketCollection m_tickets;
        private EVTADOR.Revolution.rev820.v314.Communications.JunctionBoxCollection m_junctionBoxes;
        private InterfaceHandler m_interfaceHandler;

        private bool m_disposed = false;
        /// <summary>
        /// This is the indicator's own dirty flag, OR-ed with each child's flag in IsDirty. Import
        /// sets it so imported data counts as unsaved.
        /// </summary>
        private bool m_isDirty = false;
        private bool m_isInitialized = false;
        /// <summary>
        /// Stays true until Load, Import or Save succeeds, and the parameterless Save refuses to
        /// run while it is true.
        /// </summary>
        private bool m_isNew = true;
        private string m_modelName = string.Empty;
        /// <summary>
        /// Set from the Revolution version line of parsed configuration text.
        /// </summary>
        private string m_oldRevolutionVersion = string.Empty;
        /// <summary>
        /// Starts from the XML definition file and is then overwritten by the indicator-version
        /// line of parsed text or by the SoftwareRevision setter. Load compares saved files against
        /// it.
        /// </summary>
        private string m_softwareRev = string.Empty;

        public int MAX_ANALOG_INPUTS=2;

        #endregion

        #region Private Constants
        private const string CONFIG_DATA_TAG = "Config";
        private const string CUSTOM_DATA_ROOT = "CustomData";
        private const string CUSTOM_HASH = "CustomHash";
        private const string DEFAULT_HELP_PATH = "en";
        private const string HEADER_ASSEMBLY_NAME = "ChildAssembly";
        private const string HEADER_HASH = "ConfigHash";
        private const string HEADER_IND_MODEL = "IndicatorModel";
        private const string HEADER_IND_VERSION = "IndicatorVersion";
        private const string HEADER_REV_VERSION = "Revision";
        private const string HEADER_ROOT = "Indicator";
        private const string HELP_FILE_NAME = "820Help.chm";
        private const int IND_MODEL_NUMBER=820;
        /// <summary>
        /// Only the starting capacity of the StringBuilder in Save, not a limit on the saved size.
        /// </summary>
        private const int MAX_FILE_SIZE=32000;
        /// <summary>
        /// A configuration line with this name ends the setpoint suffixing begun by a SETPOINT line
        /// in ParseConfigData.
        /// </summary>
        private const string PARM_FOLLOWING_SETPOINTS="HARDWARE";
        private const string PRINTERS_TAG="Printers";
        private const string XML_FILENAME= "820std.v314.xml";

        // kernel32.dll is absent under Mono; Console.Beep sounds the same tone.
        static bool Beep(int freq, int dur) { Console.Beep(freq, dur); return true; }



        #endregion

        #region Public Interfaces

        /// <summary>
        /// Raised with this indicator as sender whenever the interface handler reports a child
        /// change.
        /// </summary>
        public event ChildObjectChangeEventHandler ChildObjectChange;

		/// <summary>
		/// Load raises this for each header or hash mismatch, and the handler's Continue decides
		/// whether loading goes on.
		/// </summary>
		public event LoadErrorEventHandler LoadError;

        #region IChildPrint Members

        #region IChildPrint Members

        /// <summary>
        /// Concatenates each child's print text in m_children order. MaxPrintLength only sets the
        /// starting capacity.
        /// </summary>
        string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
        {
            if (!m_isInitialized)
            {
                throw new ApplicationException("This object is not initialized.");
            }

            StringBuilder PrintString = new StringBuilder(EVTADOR.Revolution.rev820.v314.Base.IndicatorChildBase.MaxPrintLength);
            foreach (EVTADOR.Revolution.rev820.v314.Base.IndicatorChildBase child in m_children)
            {
                PrintString.Append(((EVTADOR.Revolution.Interfaces.IChildPrint)child).GetPrintData(pc));
            }

            return PrintString.ToString();
        }

        #endregion

        #endregion

        #region IDisposable Members

        void System.IDisposable.Dispose()
        {
            // Forwards to the public Dispose, whose m_disposed guard makes repeated calls
            // harmless.
            Dispose();
        }

        #endregion

        #endregion

        #region Constructor etc.

        /// <summary>
        /// Public Constructor
        /// </summary>
        public Indicator()
        {
            m_filename = "(New File)";
            // Builds every child at construction, so a missing or bad XML definition file makes
            // the constructor throw.
            CreateChildren();
        }

        #endregion

        #region IIndicator Members

        bool EVTADOR.Revolution.Interfaces.IIndicator.IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // True only when the link is connected and sending the command reports false; a
            // disconnected link gives false without sending anything.
            return indicatorComm.IsConnected && !indicatorComm.SendCommand("KNIX");
        }

        #endregion

        #region Private Methods
        private void CreateChildren()
        {
            // The definition file is looked up in the application folder and not in the working
            // directory.
            string XmlDataFile = System.IO.Path.Combine(Support.AppPath,XML_FILENAME);

            try
            {
                m_children = new EVTADOR.Revolution.rev820.v314.Base.IndicatorChildBaseCollection();
                XmlDocument dataDoc = new XmlDocument();
                dataDoc.Load(XmlDataFile);
                // Model name, revision and verify strings come from the same document before the
                // children read it.
                LoadMyData(dataDoc);

                // Each Create receives the document and this indicator, and its result is added to
                // m_children at once, so the add order here is the order used by Save and
                // printing.
                m_scales = Scale.ScaleDataCollection.Create(dataDoc, this);
                m_children.Add(m_scales);

                m_prompts = EVTADOR.Revolution.rev820.v314.Setpoints.PromptsData.Create(dataDoc, this);
                m_children.Add(m_prompts);

                m_general = General.GeneralData.Create( dataDoc, this);
                m_children.Add(m_general);

                m_digitalIO = EVTADOR.Revolution.rev820.v314.DigitalIO.DigitalIO.Create( dataDoc, this );
                m_children.Add(m_digitalIO);

                m_analogOutputs = Analog.AnalogCollection.Create( dataDoc, this );
                m_children.Add( m_analogOutputs );

                m_commPorts = Communications.CommPortCollection.Create( dataDoc, this );
                m_children.Add(m_commPorts);

                m_junctionBoxes = Communications.JunctionBoxCollection.Create( dataDoc, this );
                m_children.Add( m_junctionBoxes );

                m_setpoints = EVTADOR.Revolution.rev820.v314.Setpoints.SetpointCollection.Create( dataDoc, this );
                m_children.Add(m_setpoints);

                m_tickets = Ticket.TicketCollection.Create( dataDoc, this );
                m_children.Add(m_tickets);

               
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by a child's Create, is rethrown as
                // FileNotFoundException naming the definition file, with the original kept as the
                // inner exception.
                throw new FileNotFoundException("XML Data File is missing or corrupt", XmlDataFile, ex);
            }
        }

        /// <summary>
        /// Generates a SHA1Managed hash value from a string.
        /// </summary>
        /// <param name="ContentString">A string containing the content to be hashed.</param>
        /// <returns>A delimited string containing the resulting hashed bytes.</returns>
        private string GenerateHash(string ContentString)
        {
            // Hashes the UTF-16 bytes of the text with SHA-1 and writes each of the 20 result
            // bytes in decimal followed by a space; for example, bytes 12 and 255 give "12 255 ".
            // Save stores this text with its trailing space, and Load trims both sides before
            // comparing.
            UnicodeEncoding nE = new UnicodeEncoding();
            byte [] bytMessage = nE.GetBytes(ContentString);
            System.Security.Cryptography.SHA1Managed nHash = new System.Security.Cryptography.SHA1Managed();
            byte [] bytHashValue = nHash.ComputeHash(bytMessage);
            StringBuilder nSB = new StringBuilder();
            foreach (byte b in bytHashValue)
            {
                nSB.Append( b.ToString() );
                nSB.Append(" ");
            }
            return nSB.ToString();
            
        }
        

        /// <summary>
        /// Returns the value of the first attribute on the first node matching the XPath whose name
        /// equals attrName exactly. It returns an empty string when the node is missing, has no
        /// attributes or lacks that attribute.
        /// </summary>
        private string GetAttributeValue( XmlDocument xmlDoc,string Xpath, string attrName ) 
        {
            XmlNode XNode = xmlDoc.SelectSingleNode(Xpath);
            if (( XNode != null ) && (XNode.Attributes.Count > 0 ) )
            {
                for (int I = 0; I < XNode.Attributes.Count; ++I )
                {
                    XmlAttribute tempAttr = XNode.Attributes[I];
                    if ( attrName == tempAttr.Name) 
                    {
                        return tempAttr.Value;
                    }
                }
            }

            return string.Empty;
            
            
        }
        

        private void InterfaceHandler_ChildChange(object sender, EventArgs e)
        {
            // Relays the handler's change with this indicator as sender, and does nothing when no
            // one subscribes.
            if (ChildObjectChange != null)
            {
                this.ChildObjectChange(this, new EventArgs());
            }
        }

        /// <summary>
        /// Every child receives the same dictionary and takes its own keys. This load order differs
        /// from the creation order kept in m_children.
        /// </summary>
        private void LoadChildren(ListDictionary configDictionary)
        {
            m_general.Load(configDictionary);
            m_commPorts.Load(configDictionary);
            m_junctionBoxes.Load(configDictionary);
            m_digitalIO.Load(configDictionary);
            m_scales.Load(configDictionary); 
            m_analogOutputs.Load(configDictionary);
            m_prompts.Load(configDictionary);
            m_setpoints.Load(configDictionary);
            m_tickets.Load(configDictionary);
        }

        /// <summary>
        /// Leaves FirmwareRevision unchanged when the link is null, disconnected or returns an
        /// empty reply.
        /// </summary>
        private void LoadFirmwareRevision(IIndicatorComm indicatorComm)
        {
            if (indicatorComm != null)
            {
                if (indicatorComm.IsConnected)
                {
                    string configResult = indicatorComm.GetData("VERSION", true);
                    if (configResult.Length > 0)
                    {
                        // Strips line breaks and the echoed command word, so only the revision
                        // text remains.
                        FirmwareRevision = configResult.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("VERSION", string.Empty);
                    }
                }
            }
        }

        private void LoadMyData( XmlDocument xmlDoc )
        {

            m_modelName = GetAttributeValue( xmlDoc, "//Revolution/ModelName", "Name" );

            m_softwareRev = GetAttributeValue( xmlDoc, "//Revolution/ModelRev", "Version" );

            m_commVerifyCommand = GetAttributeValue( xmlDoc, "//Revolution/VerifyCommand", "Value" );

            m_commVerifyPattern = GetAttributeValue( xmlDoc, "//Revolution/VerifyPattern", "Value" );


            
        }

        /// <summary>
        /// Parses dump/load all config data into a dictionary object that will be passed to child instances
        /// for loading into their config data
        /// </summary>
        /// <param name="configData">string representing the result of the DUMPALL command
        /// processed by the indicator.</param>
        private ListDictionary ParseConfigData(string configData)
        {
            const char LINE_DELIM = '\r';
            const string CR = "\n";

            // Removes every LF and splits on CR, so both CRLF and bare CR line ends produce one
            // entry per line. Lines without '=' are skipped.
            string[] ConfigLines = configData.Replace(CR, string.Empty).Split(LINE_DELIM);
            ListDictionary retVal = new ListDictionary();
            string ParamName;
            string ParamValue;
            string SectionName = string.Empty;

			//Get the Revolution and Ind versions once
			string RevolutionVersion = Revolution.Library.Constants.RevolutionLabel;
			string IndVersion = Revolution.Library.Constants.IndVersionLabel;

			int pos;
            foreach (string ConfigLine in ConfigLines)
            {
				pos=ConfigLine.IndexOf("=");
				if(pos != -1)
				{
					// Splits at the first '=' only. The name is trimmed, but the value keeps its
					// spacing and any further '=' characters.
					ParamName=ConfigLine.Substring(0,pos).Trim();
					ParamValue=ConfigLine.Substring(pos+1);

					// This check runs before the chain below, so the HARDWARE line itself is
					// stored without a suffix, and so are all lines after it.
					if (ParamName == PARM_FOLLOWING_SETPOINTS)
					{
						SectionName = string.Empty;
					}

					// A SETPOINT line is not stored itself; it makes later keys carry "#" plus its
					// value. For example, "SETPOINT=3" followed by "KIND=GROSS" stores key
					// "KIND#3" with value "GROSS".
					if (ParamName == "SETPOINT")
					{
						SectionName = "#" + ParamValue;
					}
					else if (ParamName == RevolutionVersion)
					{
						m_oldRevolutionVersion=ParamValue;
					}
					else if (ParamName==IndVersion)
					{
						m_softwareRev=ParamValue;
					}
					else if(ParamName.IndexOf("WDGT")>-1)
					{
						ParamValue = ParamValue.Replace(",","~");
						// ListDictionary.Add throws ArgumentException on a duplicate key, so a
						// name repeated within one section aborts parsing.
						retVal.Add(ParamName + SectionName,ParamValue);
					}
					else
					{
						retVal.Add(ParamName + SectionName,ParamValue);
					}
				}
            }
            return retVal;
        }

        #endregion

        #region IIndicator Members

        /// <summary>
        /// Converts the configuration currently stored in the indicator to the current version.
        /// </summary>
        public void Convert( string dumpAllData )
        {
            // Text from an older configuration passes through the same parse and load path as an
            // upload, which lets the current children accept it.
            if ( ! m_isInitialized )
            {
                throw new ApplicationException("This object is not initialized.");
            }


            // Empty dump text changes nothing and does not refresh the interface.
            if ( dumpAllData.Length > 0 )
            {
                ListDictionary dumpLines = ParseConfigData( dumpAllData );
                LoadChildren( dumpLines );

                m_interfaceHandler.UpdateChild();
            }

        }

        public void Dispose()
        {
            if ( !m_disposed )
            {
                // The collection is dropped first, and each child is then disposed through its own
                // field.
                m_children = null;
                m_tickets.Dispose(); m_tickets = null;
                m_prompts.Dispose();  m_prompts = null;
                m_general.Dispose(); m_general = null;

                m_digitalIO.Dispose(); m_digitalIO = null;
                m_analogOutputs.Dispose(); m_analogOutputs = null;
                m_commPorts.Dispose();
                m_commPorts = null;
                m_junctionBoxes.Dispose();
                m_junctionBoxes = null;
                m_scales.Dispose(); m_scales = null;
                m_setpoints.Dispose(); m_setpoints = null;
                // The handler exists only after Initialize, so this is skipped for an indicator
                // that was never initialized.
                if (m_interfaceHandler != null)
                {
                    // Unhooking the relay before disposing stops further ChildObjectChange events
                    // from this handler.
                    m_interfaceHandler.ChildChange -= new InterfaceHandler.ChildChangeEventHandler(this.InterfaceHandler_ChildChange);
                    m_interfaceHandler.Dispose(); m_interfaceHandler = null;
                }
                m_disposed = true;
            }
        }

		public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, System.Collections.Stack  errorStack, bool msgOnComplete)
		{
			if ( ! m_isInitialized )
			{
				throw new ApplicationException("This object is not initialized.");
			}


            // The download itself runs inside the modal DownloadForm, which receives the link,
            // this indicator and the caller's error stack.
            DownloadForm dlForm = new DownloadForm(indicatorComm, this, errorStack,msgOnComplete);
			dlForm.ShowDialog(parentForm);

		}



        /// <summary>
        /// Loads only the Config text of a saved file, skipping the version, model and hash checks
        /// that Load makes. It marks the data dirty so it must be saved again.
        /// </summary>
        public bool Import(string filename)
        {
			if (! System.IO.File.Exists(filename))
			{
				// A missing file throws here, before the try block. Every later error, including a
				// file without a Config element, returns false instead.
				throw new System.IO.FileNotFoundException();
			}
            try
            {
                string configData;
                XmlDocument xmlFile = new XmlDocument();
                xmlFile.Load(filename);

                configData = ((System.Xml.XmlElement)xmlFile.SelectSingleNode("//Indicator/Config")).InnerText;

                ListDictionary dumpLines = ParseConfigData(configData);
                LoadChildren(dumpLines);

                m_filename = filename;
                m_isNew = false;
                m_isDirty = true;

                m_interfaceHandler.UpdateChild();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Creates the UI handler and hooks its change event. Setting m_isInitialized last unlocks
        /// the guarded members.
        /// </summary>
        public void Initialize(Form parentForm,INavigationHost navigationHost, Control childHost)
        {
            m_interfaceHandler = new InterfaceHandler(this,parentForm, navigationHost, childHost);
            m_interfaceHandler.ChildChange += new InterfaceHandler.ChildChangeEventHandler(this.InterfaceHandler_ChildChange);

            m_isInitialized = true;
        }

        public bool Load(string filename)
        {
            if ( ! m_isInitialized )
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // Each check below runs only while doLoad is still true. A mismatch with no LoadError
            // subscriber is ignored and loading continues, while a subscriber stops the load by
            // leaving Continue false.
            bool doLoad = true;
            if (! System.IO.File.Exists(filename))
            {
                throw new System.IO.FileNotFoundException();
            }
            XmlDocument xmlFile = new XmlDocument();
            xmlFile.Load(filename);
            // SelectSingleNode returns null for a missing element, so a file lacking Revision,
            // IndicatorVersion, IndicatorModel, ConfigHash or Config throws here rather than
            // raising LoadError.
            if (((System.Xml.XmlElement)xmlFile.SelectSingleNode("//Indicator/Revision")).Attributes["value"].Value.Trim() != Support.AppVersion)
            {
                if (LoadError != null)
                {
                    LoadErrorEventArgs LoadArgs = new LoadErrorEventArgs();
                    LoadArgs.ErrorType = LoadErrors.AssemblyVersion;
                    LoadError(this, LoadArgs);
                    doLoad = LoadArgs.Continue;
                }
            }

            if ( doLoad )
            {
                // Compares against the revision currently held, which comes from the definition
                // file or from the last parsed dump.
                if (((System.Xml.XmlElement)xmlFile.SelectSingleNode("//Indicator/IndicatorVersion")).Attributes["value"].Value.Trim() != m_softwareRev)
                {
                    if (LoadError != null)
                    {
                        LoadErrorEventArgs LoadArgs = new LoadErrorEventArgs();
                        LoadArgs.ErrorType = LoadErrors.IndicatorVersion;
                        LoadError(this, LoadArgs);
                        doLoad = LoadArgs.Continue;
                    }
                }

            }

            if ( doLoad )
            {
                if (((System.Xml.XmlElement)xmlFile.SelectSingleNode("//Indicator/IndicatorModel")).Attributes["value"].Value.Trim() != this.IndicatorName)
                {
                    if (LoadError != null) 
                    {
                        LoadErrorEventArgs LoadArgs = new LoadErrorEventArgs();
                        LoadArgs.ErrorType = LoadErrors.IndicatorType;
                        LoadError(this, LoadArgs);
                        doLoad = LoadArgs.Continue;
                    }
                }

            }


            if ( doLoad )
            {
                string configHash = ((System.Xml.XmlElement)xmlFile.SelectSingleNode("//Indicator/ConfigHash")).Attributes["value"].Value.Trim();

                string configData = ((System.Xml.XmlElement)xmlFile.SelectSingleNode("//Indicator/Config")).InnerText;
                // The stored hash covers exactly the Config text, so any edit to that text changes
                // it.
                if ( this.GenerateHash(configData).Trim() != configHash )
                {
                    if ( LoadError != null )
                    {
                        LoadErrorEventArgs LoadArgs = new LoadErrorEventArgs();
                        LoadArgs.ErrorType = LoadErrors.HashValue;
                        LoadError( this, LoadArgs);
                        doLoad = LoadArgs.Continue;
                    }
                }
            }


            if (doLoad)
            {
                string configData = ((System.Xml.XmlElement)xmlFile.SelectSingleNode("//Indicator/Config")).InnerText;
                ListDictionary dumpLines = ParseConfigData(configData);
                // Children are loaded only when every check passed or was overridden, so a refused
                // file leaves the current configuration untouched.
                LoadChildren(dumpLines);
            }

            if ( doLoad )
            {
                m_filename = filename;
                m_isNew = false;
                // Unlike Import, a successful Load leaves the data clean.
                m_isDirty = false;
                m_interfaceHandler.UpdateChild();
            }


            return doLoad;
        }

        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            try
            {
                // Failures while reading the firmware revision are only logged, and the method
                // returns true in every case.
                LoadFirmwareRevision(indicatorComm);
            }
            catch (Exception Ex)
            {
				Utilities.DebugPrint(Ex);
            }

            return true;
        }

        /// <summary>
        /// Saves the file to the current filename.
        /// </summary>
        public bool Save()
        {
            if ( ! m_isInitialized )
            {
                throw new ApplicationException("This object is not initialized.");
            }

            if (m_isNew)
            {
                // A never-saved configuration has only the placeholder name, so a path must be
                // given through Save(string).
                throw new System.IO.FileNotFoundException("Save requires a file name");
            }
            return Save(m_filename);
        }

        public bool Save(string filename)
        {
            if ( ! m_isInitialized )
            {
                throw new ApplicationException("This object is not initialized.");
            }
         // Returns true on success. Any failure propagates as an exception after the finally block
         // closes the streams and removes the temporary file.
         bool retVal = false;
            FileStream SaveStream = null;
            XmlTextWriter SaveWriter= null;
            try
            {
                // The file is written beside the old one, which is replaced only once writing succeeds.
                if (System.IO.File.Exists(filename + ".tmp"))
                {
                    System.IO.File.Delete(filename + ".tmp");
                }

                // CreateNew fails if the temporary file exists, which is why a leftover one is
                // deleted first.
                SaveStream = new FileStream(filename + ".tmp", FileMode.CreateNew, FileAccess.Write, FileShare.None);
                SaveWriter = new XmlTextWriter(SaveStream, System.Text.Encoding.UTF8);

                StringBuilder configData = new StringBuilder(MAX_FILE_SIZE);
                // The Config text is the children's saved text joined in m_children order. The
                // same string is hashed and written, so Load's hash check matches it.
                foreach (EVTADOR.Revolution.rev820.v314.Base.IndicatorChildBase child in m_children)
                {
                    configData.Append(child.Save());
                }
                string cfgDataString = configData.ToString();

                SaveWriter.Formatting = System.Xml.Formatting.Indented;
                // The layout written here is what Load and Import read back: an Indicator root
                // with Revision, IndicatorModel, IndicatorVersion, ChildAssembly and ConfigHash
                // elements carrying value attributes, followed by the Config text.
                SaveWriter.WriteStartDocument(true);
                SaveWriter.WriteStartElement(HEADER_ROOT);
                    SaveWriter.WriteStartElement(HEADER_REV_VERSION);
                        SaveWriter.WriteAttributeString("value", EVTADOR.Revolution.rev820.v314.Support.AppVersion);
                    SaveWriter.WriteEndElement();
                    SaveWriter.WriteStartElement(HEADER_IND_MODEL);
                        SaveWriter.WriteAttributeString("value",this.IndicatorName);
                    SaveWriter.WriteEndElement();
                    SaveWriter.WriteStartElement(HEADER_IND_VERSION);
                        SaveWriter.WriteAttributeString("value", m_softwareRev );
                    SaveWriter.WriteEndElement();
                    SaveWriter.WriteStartElement(HEADER_ASSEMBLY_NAME);
                        SaveWriter.WriteAttributeString("value", Path.GetFileName( Support.AppEXEName ));
                    SaveWriter.WriteEndElement();

                    SaveWriter.WriteStartElement(HEADER_HASH);
                        SaveWriter.WriteAttributeString("value", this.GenerateHash(cfgDataString) );
                    SaveWriter.WriteEndElement();
                    SaveWriter.WriteStartElement(CONFIG_DATA_TAG);
                        SaveWriter.WriteString(cfgDataString);
                    SaveWriter.WriteEndElement();
                SaveWriter.WriteEndElement();
                SaveWriter.WriteEndDocument();
                // The writer must be closed before the temporary file can be renamed over the
                // target.
                SaveWriter.Close();
                // File.Replace swaps in the new content when a file already exists; File.Move is
                // used otherwise.
                if (System.IO.File.Exists(filename))
                    System.IO.File.Replace(filename + ".tmp", filename, null);
                else
                    System.IO.File.Move(filename + ".tmp", filename);

                m_filename = filename;
                m_isNew = false;
                m_isDirty = false;
                retVal = true;

            }
            finally
            {
                if (SaveWriter != null)
                {
                    SaveWriter.Close();
                }
                if (SaveStream != null)
                {
                    SaveStream.Close();
                }
                // On failure, only the temporary file is removed; an existing target file is left
                // untouched.
                if (!retVal && System.IO.File.Exists(filename + ".tmp"))
                    System.IO.File.Delete(filename + ".tmp");
            }
            return retVal;
        }

        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            if ( ! m_isInitialized )
            {
                throw new ApplicationException("This object is not initialized.");
            }

            // An empty reply loads nothing, but the completion beep still sounds.
            string configResult = indicatorComm.GetData("DUMPALL", false);
            if (configResult.Length > 0)
            {
                // The firmware revision is read before parsing, so FirmwareRevision matches the
                // dump being loaded.
                LoadFirmwareRevision(indicatorComm);
                ListDictionary dumpLines = ParseConfigData(configResult);
                LoadChildren(dumpLines);

                m_interfaceHandler.UpdateChild();

            }
            
            if ( beepOnComplete )
                Beep(700, 800);

        }
        #endregion

        #region IIndicator2 Members

        #region IIndicator2 Members

        public EVTADOR.Revolution.rev820.v314.Analog.AnalogCollection AnalogOutputs
        {
            get { return m_analogOutputs; }
        }

        public EVTADOR.Revolution.rev820.v314.Communications.CommPortCollection CommPorts
        {
            get { return m_commPorts; }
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
            get { return m_filename; }
        }

        public EVTADOR.Revolution.rev820.v314.DigitalIO.DigitalIO DigitalIO
        {
            get
            {
                return m_digitalIO;
            }
        }

        /// <summary>
        /// Returns the file's creation time as a string, "Not saved" for a new configuration, or an
        /// empty string when the time cannot be read.
        /// </summary>
        public string FileDate
        {
            get
            {
                DateTime Dt;
                string Retval;
                if(! m_isNew)
                {
                    try
                    {
                        Dt= System.IO.File.GetCreationTime(m_filename);
                        Retval=Dt.ToString();
                    }
                    catch (Exception Ex)
                    {
                        Utilities.DebugPrint(Ex);
                        Retval=string.Empty;
                    }
                }
                else
                {
                    return "Not saved";
                }
                return Retval;
            }
        }

        public string Filename
        {
            get
            {
                return m_filename;
            }
            set
            {
                m_filename = value;
            }
        }

        public string FirmwareRevision
        {
            get;
            set;
        }

        public GeneralData GeneralFeatures
        {
            get { return m_general; }
        }

        public string HelpFilePath
        {
            get
            {
                string HelpTemp;
                // The English help file is the default; a help file under the current culture's
                // two-letter folder, such as "fr", is preferred when it exists.
                HelpTemp = Support.AppPath + DEFAULT_HELP_PATH + @"\" + HELP_FILE_NAME;

                if (System.IO.File.Exists(Support.AppPath + @"\"+ System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString()+ @"\" + HELP_FILE_NAME))
                {
                    HelpTemp = Support.AppPath + System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName.ToString() + @"\" + HELP_FILE_NAME;
                }
                return HelpTemp;
            }
        }

        public bool IgnoreStreamCheck
        {
            get { return false; }
        }

        public string IndicatorName
        {
            get { return m_modelName; }
        }
        /// <summary>
        /// Dirty when any child or the indicator's own flag is dirty, and every child is checked.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                bool retVal = false;
                foreach (EVTADOR.Revolution.rev820.v314.Base.IndicatorChildBase child in m_children)
                {
                    retVal = retVal || child.IsDirty;
                }
                return retVal || m_isDirty;
            }
        }

        public bool IsNew
        {
            get
            {
                return m_isNew;
            }
        }

        public EVTADOR.Revolution.rev820.v314.Communications.JunctionBoxCollection JunctionBoxes
        {
            get { return m_junctionBoxes; }
        }

        public int ModelNumber
        {
            get
            {
                return IND_MODEL_NUMBER;
            }
        }

        public string OldRevolutionVersion
        {
            get
            {
                return m_oldRevolutionVersion;
            }
        }

        public EVTADOR.Revolution.rev820.v314.Setpoints.PromptsData Prompts
        {
            get
            {
                return m_prompts;
            }
        }

        public EVTADOR.Revolution.rev820.v314.Scale.ScaleDataCollection Scales
        {
            get
            {
                return m_scales;
            }
        }

        public EVTADOR.Revolution.rev820.v314.Setpoints.SetpointCollection Setpoints
        {
            get
            {
                return m_setpoints;
            }
        }

        public string SoftwareRevision
        {
            get
            {
                return m_softwareRev;
            }
            set
            {
                m_softwareRev = value;
            }
        }

        public EVTADOR.Revolution.rev820.v314.Ticket.TicketCollection Tickets
        {
            get { return m_tickets; }
        }

        public Control UserInterfaceControl
        {
            // Throws before Initialize, because the handler does not exist yet.
            get { return m_interfaceHandler.UserInterfaceControl; }
        }

        #endregion

        #endregion
    }
}
