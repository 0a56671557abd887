// From 097_EVTADORRevolutionrev680v116/src/Stream/Stream.cs (as rev680.v1 builds it), namespace renamed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using EVTADOR.Revolution.rev682.v114.Base;
using EVTADOR.Revolution.rev682.v114.Communications;
using EVTADOR.Revolution.rev682.v114.Properties;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v114.Stream
{
    #region Public Structures
    
    /// <summary>
    /// XmlSerializer maps this type to a root element named customStreams whose UserStreams element
    /// holds one userStream child per entry.
    /// </summary>
    [XmlRoot("customStreams")]
    public class CustomStreams
    {
        /// <summary>
        /// The list is untyped, so the XmlArrayItem attribute is what tells the serializer to read
        /// and write each item as a UserStream; the indexer below casts every element back to
        /// UserStream.
        /// </summary>
        [XmlArray("UserStreams"), XmlArrayItem("userStream", typeof(UserStream))]
        public ArrayList StreamList;
	    
        /// <summary>
        /// A public parameterless constructor is what XmlSerializer needs in order to create the
        /// object before it fills StreamList from XML.
        /// </summary>
        public CustomStreams()
	    {
		    StreamList = new ArrayList();
	    }
	    
        /// <summary>
        /// The ArrayList copy constructor copies the item references into a new list, so later Add
        /// or RemoveAt calls leave the caller's list unchanged, while the UserStream objects
        /// themselves are shared by both lists.
        /// </summary>
        public CustomStreams(ArrayList ar)
	    {
		    StreamList = new ArrayList(ar);
	    }
	
        /// <summary>
        /// Returns the zero-based position of the new entry. For example, adding to a list of two
        /// streams returns 2.
        /// </summary>
        public int Add(UserStream uStream)
	    {
		    return StreamList.Add(uStream);
	    }
	
        /// <summary>
        /// Returns a new object[] snapshot, so changes to the array do not alter StreamList.
        /// </summary>
        public virtual object[] ToArray()
	    {
		    return StreamList.ToArray();
	    }
	
        /// <summary>
        /// ArrayList shifts later entries down by one, so indexes taken before the call no longer
        /// point at the same streams.
        /// </summary>
        public virtual void RemoveAt(int index)
	    {
            StreamList.RemoveAt(index);
        }
	
	    /// <summary>
	    /// The indexer is read-only and casts on the way out, so any entry that is not a UserStream
	    /// throws InvalidCastException here rather than when it was added.
	    /// </summary>
	    public UserStream this[int index]
	    {
		    get 
		    { 
			    return (UserStream)StreamList[index];
		    }
	    }	
    }

    #endregion Public Structures

    #region CustomStreamFormat Class Interface

    /// <summary>
    /// One block of stream parameters, bound through the base class to the configuration node at
    /// XPATH and reached by the STRM keys below; UserStream copies these same parameters in and out
    /// by key.
    /// </summary>
    public sealed class StreamFormat : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// The path selects every Dataset element of type Stream under Revolution/Indicator in the
        /// configuration document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Stream']";

        #region Constants

        /// <summary>
        /// These strings are the keys into Parameters and into the base-class indexer that
        /// UserStream.Update and SetStreamData use, so renaming one here breaks those literal
        /// lookups.
        /// </summary>
        public const string STRM_FORMAT = "STRM.FORMAT";
        public const string STRM_UNITS = "STRM.UNITS";
        public const string STRM_DESTINATION = "STRM.DESTINATION";
        public const string STRM_GROSS = "STRM.GROSS";
        public const string STRM_NET = "STRM.NET";
        public const string STRM_PRI = "STRM.PRI";
        public const string STRM_SEC = "STRM.SEC";
        public const string STRM_INVALID = "STRM.INVALID";
        public const string STRM_MOTION = "STRM.MOTION";
        public const string STRM_POS = "STRM.POS";
        public const string STRM_NEG = "STRM.NEG";
        public const string STRM_OK = "STRM.OK";
        public const string STRM_TARE = "STRM.TARE";
        public const string STRM_RANGE = "STRM.RANGE";
        public const string STRM_ZERO = "STRM.ZERO";

        //customStream tokens
        public const string STRM_CUSTOM = "STRM.CUSTOM";
        //EDP
        public const string STRM_STREAM_920i = "EDP.STREAM";
        public const string STRM_FORMAT_920i = "EDP.FORMAT";
        public const string STRM_SOURCE_920i = "EDP.SOURCE";
        
        #endregion Constants

        #region Constructors

        /// <summary>
        /// Passes XPATH, the suffix and the value 20 to the base class; the overload below also
        /// takes a CommPort.
        /// </summary>
        public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
        }

        public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
            : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
        {
        }

        #endregion Constructors

        #region Instance Methods

        /// <summary>
        /// Builds a printable block: a header of SectionToken, "STREAM " and the suffix, then one
        /// "Label: value" line per token parameter, then a blank line. For suffix "#1" the header
        /// reads "STREAM #1".
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder data = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            data.Append(pc.SectionToken + "STREAM " + this.CommandSuffix + "\r\n");
            // The ": " separator is passed as {0}, so each line comes out as, for example, "Stream
            // Format: " followed by the parameter's text.
            data.Append(string.Format("Stream Format{0}{1}\r\n", ": ", this.Parameters[STRM_FORMAT]));
            data.Append(string.Format("Stream Units{0}{1}\r\n", ": ", this.Parameters[STRM_UNITS]));
            data.Append(string.Format("Stream Custom{0}{1}\r\n", ": ", this.Parameters[STRM_CUSTOM]));
            data.Append(string.Format("Stream Positive Token{0}{1}\r\n", ": ", this.Parameters[STRM_POS]));
            data.Append(string.Format("Stream Negative Token{0}{1}\r\n", ": ", this.Parameters[STRM_NEG]));
            data.Append(string.Format("Stream Primary Units Token{0}{1}\r\n", ": ", this.Parameters[STRM_PRI]));
            data.Append(string.Format("Stream Secondary Units Token{0}{1}\r\n", ": ", this.Parameters[STRM_SEC]));
            data.Append(string.Format("Stream Gross Token{0}{1}\r\n", ": ", this.Parameters[STRM_GROSS]));
            data.Append(string.Format("Stream Tare Token{0}{1}\r\n", ": ", this.Parameters[STRM_TARE]));
            data.Append(string.Format("Stream Motion Token{0}{1}\r\n", ": ", this.Parameters[STRM_MOTION]));
            data.Append(string.Format("Stream OK Token{0}{1}\r\n", ": ", this.Parameters[STRM_OK]));
            data.Append(string.Format("Stream Range Token{0}{1}\r\n", ": ", this.Parameters[STRM_RANGE]));
            data.Append(string.Format("Stream Invalid Token{0}{1}\r\n", ": ", this.Parameters[STRM_INVALID]));
            data.Append(string.Format("Stream Center of Zero Token{0}{1}\r\n", ": ", this.Parameters[STRM_ZERO]));
            // The trailing empty line keeps this block apart from the next one when the collection
            // joins several blocks.
            data.Append("\r\n");
            return data.ToString();
        }

        #endregion Instance Methods
    }

    #endregion CustomStreamFormat Class Interface

    #region CustomStreamFormatCollection Class Interface

    /// <summary>
    /// Holds the StreamFormat children keyed by command suffix, as one shared instance; loading,
    /// sending, config output and printing each pass through to every child in turn.
    /// </summary>
    public sealed class StreamFormatCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<StreamFormat>
    {
        #region Constants

        /// <summary>
        /// With a count of 1, CreateChildren builds a single child, so the dictionary holds only
        /// the key "#1".
        /// </summary>
        private const int MAX_STREAM_FORMATS = 1;

        #endregion Constants

        #region Class Instance

        /// <summary>
        /// The static field holds the one instance for the whole process. Create fills it, and
        /// Dispose clears it.
        /// </summary>
        private static StreamFormatCollection m_singletonInstance = null;

        #endregion Class Instance

        #region Instance Members

        /// <summary>
        /// The key equals the child's command suffix, so GetStreamFormat can look a child up by the
        /// suffix a caller already holds.
        /// </summary>
        private Dictionary<string, StreamFormat> m_streamFormats;

        #endregion Instance Members
        
        #region Constructors

        /// <summary>
        /// The constructor is private, so Create is the only way to make an instance. The children
        /// are built here, so they exist before any Load or Send call.
        /// </summary>
        private StreamFormatCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 4)
        {
            this.CreateChildren(xmlDoc, indicator);
        }

        #endregion Constructors

        #region Instance Methods

        public string GetPrintData(IPrintController pc)
        {
            StringBuilder data = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            
            // The resource text is formatted with the section token and a newline as its
            // arguments, and the blocks of the children follow it.
            data.AppendFormat(Resources.StreamFormatCollection_GetPrintData_Comm_Port_Configuration, pc.SectionToken, Environment.NewLine);
            foreach (StreamFormat streamFormat in m_streamFormats.Values)
            {
                data.Append(streamFormat.GetPrintData(pc));
            }
            return data.ToString();
        }
        
        #endregion Instance Methods

        #region IDisposable Members

        /// <summary>
        /// Only the static reference is cleared. The next Create therefore builds a new collection
        /// from the document and indicator passed at that time, while any reference still held to
        /// the old instance keeps working on the old children.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion IDisposable Members
        
        #region IEnumerable<StreamFormat> Members
        
        /// <summary>
        /// The non-generic and generic enumerators both walk the dictionary values, so foreach
        /// yields the StreamFormat children either way.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.m_streamFormats.Values.GetEnumerator();
        }
            
        IEnumerator<StreamFormat> IEnumerable<StreamFormat>.GetEnumerator()
        {
            return this.m_streamFormats.Values.GetEnumerator();
        }

        #endregion IEnumerable<StreamFormat> Members
        
        #region Class Methods

        /// <summary>
        /// This method implements the 'Singleton Pattern', guaranteeing that only one
        /// single instance of this class is ever created using the class constructor.
        /// </summary>
        /// <returns></returns>
        public static StreamFormatCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Once an instance exists, later calls ignore their xmlDoc and indicator arguments and
            // return the first instance, until Dispose clears it.
            if (m_singletonInstance == null)
                m_singletonInstance = new StreamFormatCollection(xmlDoc, indicator);
            return m_singletonInstance;
        }
        
        #endregion Class Methods

        #region Private Methods

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            this.m_streamFormats = new Dictionary<string, StreamFormat>();

            for (int i = 0; i < MAX_STREAM_FORMATS; i++)
            {
                // The same "#n" string serves as dictionary key and as command suffix. For i = 0
                // both are "#1".
                m_streamFormats.Add(string.Format("#{0}", i + 1), new StreamFormat(xmlDoc, indicator, string.Format("#{0}", i + 1)));
            }
        }

        #endregion Private Methods

        #region Base Class Method Implementation

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // Each child reads its own entries from the same configuration dictionary.
            foreach (StreamFormat streamFormat in this.m_streamFormats.Values)
            {
                streamFormat.Load(dicConfig);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // All stops at the first child whose send returns false, so the children after it are
            // not sent and the result is false.
            return m_streamFormats.Values.All(s => s.SendToIndicator(indicatorComm, callbackFunc));
        }
        
        /// <summary>
        /// The result is the children's config strings joined in dictionary order, with no
        /// separator added here.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder data = new StringBuilder(IndicatorChildBase.MaxDataLength);
            
            foreach (StreamFormat streamFormat in m_streamFormats.Values)
            {
                data.Append(streamFormat.GetConfigData());
            }
            return data.ToString();
        }

        #endregion Base Class Method Implementation

        /// <summary>
        /// Returns null rather than throwing for an unknown suffix. For example, "#2" gives null
        /// because only "#1" exists.
        /// </summary>
        public StreamFormat GetStreamFormat(string commandSuffix)
        {
            if (!m_streamFormats.ContainsKey(commandSuffix))
            {
                return null;
            }
            return m_streamFormats[commandSuffix];
        }
    }

    #endregion CustomStreamFormatCollection Class Interface

    #region UserStream Class Interface

    /// <summary>
    /// A named set of stream token strings that the user can save and reapply. Update copies the
    /// tokens in from a StreamFormat, and SetStreamData copies them back out.
    /// </summary>
    [Serializable]
    public class UserStream
    {
        [XmlAttribute("Gross_Token")]
        private string Gross_Token;
        [XmlAttribute("Invalid_Token")]
        private string Invalid_Token;
        [XmlAttribute("m_Name")]
        private string m_Name;
        [XmlAttribute("m_NegativePolarity")]
        private string m_NegativePolarity;
        [XmlAttribute("m_PositivePolarity")]
        private string m_PositivePolarity;
        [XmlAttribute("m_StreamFormat")]
        private string m_StreamFormat;
        [XmlAttribute("Motion_Token")]
        private string Motion_Token;
        [XmlAttribute("Net_Token")]
        private string Net_Token;
        [XmlAttribute("OK_Token")]
        private string OK_Token;
        [XmlAttribute("Pri_Units_Token")]
        private string Pri_Units_Token;
        [XmlAttribute("Range_Token")]
        private string Range_Token;
        [XmlAttribute("Sec_Units_Token")]
        private string Sec_Units_Token;
        [XmlAttribute("Tare_Token")]
        private string Tare_Token;
        [XmlAttribute("Ter_Units_Token")]
        private string Ter_Units_Token;
        [XmlAttribute("Center_Of_Zero_Token")]
        private string Center_Of_Zero_Token;
        /// <summary>
        /// The parameterless constructor lets serializers create an instance; every field stays
        /// null until it is set.
        /// </summary>
        public UserStream() { }

        /// <summary>
        /// Starts a named stream with the name set and the listed tokens set to empty strings, so
        /// SetStreamData writes empty values rather than nulls for them.
        /// </summary>
        public UserStream(string Name)
        {
            m_Name = Name;
            m_StreamFormat = "";
            m_PositivePolarity = "";
            m_NegativePolarity = "";
            Pri_Units_Token = "";
            Sec_Units_Token = "";
            Gross_Token = "";
            Tare_Token = "";
            Net_Token = "";
            Motion_Token = "";
            Range_Token = "";
            OK_Token = "";
            Invalid_Token = "";
            Center_Of_Zero_Token = "";
        }

        /// <summary>
        /// Takes its tokens from an existing StreamFormat, so the new stream is a snapshot of that
        /// format's current settings.
        /// </summary>
        public UserStream(string Name, StreamFormat commPort)
        {
            this.m_Name = Name;
            this.Update(commPort);
        }

        /// <summary>
        /// Returns Name, so list controls that show items by ToString display the stream's name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Reads each parameter through the StreamFormat indexer with literal keys that match its
        /// STRM constants, and stores the parameter's ToString text. A key missing from the format
        /// fails here.
        /// </summary>
        public void Update(StreamFormat format)
        {
            this.m_StreamFormat = format["STRM.CUSTOM"].ToString();
            this.m_PositivePolarity = format["STRM.POS"].ToString();
            this.m_NegativePolarity = format["STRM.NEG"].ToString();
            this.Pri_Units_Token = format["STRM.PRI"].ToString();
            this.Sec_Units_Token = format["STRM.SEC"].ToString();
            this.Gross_Token = format["STRM.GROSS"].ToString();
            this.Tare_Token = format["STRM.TARE"].ToString();
            this.Net_Token = format["STRM.NET"].ToString();
            this.Motion_Token = format["STRM.MOTION"].ToString();
            this.Range_Token = format["STRM.RANGE"].ToString();
            this.OK_Token = format["STRM.OK"].ToString();
            this.Invalid_Token = format["STRM.INVALID"].ToString();
            this.Center_Of_Zero_Token = format["STRM.ZERO"].ToString();
        }

        /// <summary>
        /// Writes each stored token back into the matching parameter of the given format, in the
        /// reverse direction of Update.
        /// </summary>
        public void SetStreamData(StreamFormat commPort)
        {
            commPort["STRM.CUSTOM"].Value = this.m_StreamFormat;
            commPort["STRM.POS"].Value = this.m_PositivePolarity;
            commPort["STRM.NEG"].Value = this.m_NegativePolarity;
            commPort["STRM.PRI"].Value = this.Pri_Units_Token;
            commPort["STRM.SEC"].Value = this.Sec_Units_Token;
            commPort["STRM.GROSS"].Value = this.Gross_Token;
            commPort["STRM.TARE"].Value = this.Tare_Token;
            commPort["STRM.NET"].Value = this.Net_Token;
            commPort["STRM.MOTION"].Value = this.Motion_Token;
            commPort["STRM.RANGE"].Value = this.Range_Token;
            commPort["STRM.OK"].Value = this.OK_Token;
            commPort["STRM.INVALID"].Value = this.Invalid_Token;
            // Only the center-of-zero token has a fallback: if storing it throws, the parameter is
            // set back to its default and the copy still completes. A failure on any earlier token
            // propagates and leaves the tokens before it already written.
            try
            {     // Fix for the problem of Saved Settings stop working after upgrade
                commPort["STRM.ZERO"].Value = this.Center_Of_Zero_Token;
            }
            catch (Exception)
            {
                commPort["STRM.ZERO"].ReloadDefault();
            }
        }

        /// <summary>
        /// The public properties read and write the private token fields directly, with no checks.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string StreamFormat
        {
            get { return m_StreamFormat; }
            set { m_StreamFormat = value; }
        }

        public string PositivePolarityToken
        {
            get { return m_PositivePolarity; }
            set { m_PositivePolarity = value; }
        }

        public string NegativePolarityToken
        {
            get { return m_NegativePolarity; }
            set { m_NegativePolarity = value; }
        }

        public string PrimaryUnitsToken
        {
            get { return Pri_Units_Token; }
            set { Pri_Units_Token = value; }
        }

        public string SecondaryUnitsToken
        {
            get { return Sec_Units_Token; }
            set { Sec_Units_Token = value; }
        }

        public string TertiaryUnitsToken
        {
            get { return Ter_Units_Token; }
            set { Ter_Units_Token = value; }
        }

        public string GrossToken
        {
            get { return Gross_Token; }
            set { Gross_Token = value; }
        }

        public string NetToken
        {
            get { return Net_Token; }
            set { Net_Token = value; }
        }

        public string TareToken
        {
            get { return Tare_Token; }
            set { Tare_Token = value; }
        }

        public string MotionToken
        {
            get { return Motion_Token; }
            set { Motion_Token = value; }
        }

        public string RangeToken
        {
            get { return Range_Token; }
            set { Range_Token = value; }
        }

        public string OKToken
        {
            get { return OK_Token; }
            set { OK_Token = value; }
        }

        public string InvalidToken
        {
            get { return Invalid_Token; }
            set { Invalid_Token = value; }
        }

        public string CenterOfZeroToken
        {
            get { return Center_Of_Zero_Token; }
            set { Center_Of_Zero_Token = value; }
        }
    }

    #endregion UserStream Class Interface
}
