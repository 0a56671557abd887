/*
 * Stores named sets of stream-format settings and moves them between an indicator's stream
 * parameters and a list that can be saved and reloaded. StreamData binds fourteen parameter keys
 * to the indicator's stream dataset and prints their values. UserStream copies those values into
 * its fields with Update and writes them back with SetStreamData, so one stored entry can be
 * applied to the indicator later. CustomStreams holds the UserStream entries under an XML root for
 * XmlSerializer.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using EVTADOR.Revolution.revcw90.v313;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90.v313.Stream
{
  #region Class CustomStreams
  /// <summary>
  /// XmlSerializer writes the list below as a UserStreams element with one userStream element per
  /// entry.
  /// </summary>
  [XmlRoot("customStreams")]
  public class CustomStreams
  {
    /// <summary>
    /// ArrayList is untyped, so the XmlArrayItem type tells the serializer what to create when it
    /// reads entries back; the field is public so the serializer can reach it.
    /// </summary>
    [XmlArray("UserStreams")]
    [XmlArrayItem("userStream", typeof(UserStream))]
    public ArrayList streamList;
    
    #region Constructors
    /// <summary>
    /// XmlSerializer needs a parameterless constructor; this one starts with an empty list.
    /// </summary>
    public CustomStreams()
    {
      streamList = new ArrayList();
    }

    /// <summary>
    /// Copies the given list's entries into a new ArrayList, so adding or removing on either list
    /// does not change the other, though both lists refer to the same UserStream objects.
    /// </summary>
    public CustomStreams(ArrayList ar)
    {
      streamList = new ArrayList(ar);
    }
    #endregion

    /// <summary>
    /// Returns the zero-based index of the new entry, for example 0 for the first stream added.
    /// </summary>
    public int Add(UserStream uStream)
    {
      return streamList.Add(uStream);
    }

    public virtual object[] ToArray()
    {
      return streamList.ToArray();
    }

    public virtual void RemoveAt(int index)
    {
      streamList.RemoveAt(index);
    }

    /// <summary>
    /// Read-only and casts on each read, so an entry that was put into streamList directly and is
    /// not a UserStream throws InvalidCastException; an index outside 0..Count-1 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public UserStream this[int index]
    {
      get{  return (UserStream)streamList[index];  }
    }

  }
  #endregion

  #region Stream Formatting Group
  ///	<summary>
  /// Summary Description for StreamData.
  /// </summary>
  public class StreamData : EVTADOR.Revolution.revcw90.v313.Base.IndicatorChildBase, IChildPrint
  {
    /// <summary>
    /// The base constructor receives this XPath to select the stream Dataset element in the
    /// supplied document.
    /// </summary>
    const string XPATH = "//Revolution/Indicator/Dataset[@type='Stream']";

    /// <summary>
    /// These are the keys into the parameter collection, and UserStream uses the same keys. A new
    /// key needs matching lines in GetPrintData, Update and SetStreamData, or it is left out of
    /// printing and of saved streams.
    /// </summary>
    public const string STREAM_SFMT_COMMAND        = "STRM.FMT";	
    public const string STR_POS                    = "STR.POS";
    public const string STR_NEG                    = "STR.NEG";
    public const string STR_PRI                    = "STR.PRI";
    public const string STR_SEC                    = "STR.SEC";
    public const string STR_TER                    = "STR.TER";
    public const string STR_GROSS                  = "STR.GROSS";
    public const string STR_TARE                   = "STR.TARE";
    public const string STR_NET                    = "STR.NET";
    public const string STR_MOTION                 = "STR.MOTION";
    public const string STR_OK                     = "STR.OK";
    public const string STR_RANGE                  = "STR.RANGE";
    public const string STR_INVALID                = "STR.INVALID";
    public const string STR_COZ                    = "STR.ZERO";

    public StreamData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
    {
    }

    /// <summary>
    /// Explicit interface implementation, so callers reach it only through an IChildPrint
    /// reference. It writes a header line built from the controller's section token and
    /// CommandSuffix, then one "label: value" line per key, each ending in CRLF.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append( pc.SectionToken + "Stream Formatting " + CommandSuffix + "\r\n");
      
      sb.Append("Custom Stream Format: "    + Parameters[STREAM_SFMT_COMMAND].ToString() + "\r\n");
      sb.Append("Stream Positive Polarity: "     + Parameters[STR_POS].ToString()              + "\r\n");
      sb.Append("Stream Negative Polarity: "     + Parameters[STR_NEG].ToString()              + "\r\n");
      sb.Append("Stream Primary Token: "      + Parameters[STR_PRI].ToString()             + "\r\n");
      sb.Append("Stream Secondary Token: "  + Parameters[STR_SEC].ToString()           + "\r\n");
      sb.Append("Stream Tertiary Token: "    + Parameters[STR_TER].ToString()             + "\r\n");
      sb.Append("Stream Gross Token: "  + Parameters[STR_GROSS].ToString()           + "\r\n");
      sb.Append("Stream Tare Token: "           + Parameters[STR_TARE].ToString()             + "\r\n");
      sb.Append("Stream Net Token: "         + Parameters[STR_NET].ToString()            + "\r\n");
      sb.Append("Stream Motion Token: "      + Parameters[STR_MOTION].ToString()              + "\r\n");
      sb.Append("Stream OK Token: "            + Parameters[STR_OK].ToString()             + "\r\n");
      sb.Append("Stream Range Token: "         + Parameters[STR_RANGE].ToString()         + "\r\n");
      sb.Append("Stream Invalid Token: "         + Parameters[STR_INVALID].ToString()             + "\r\n");
      sb.Append("Stream Center of Zero Token: "          + Parameters[STR_COZ].ToString()              + "\r\n");
      
      // The empty line closes this section, so the next printed section starts on its own line.
      sb.Append("\r\n");

			return sb.ToString();
		}

  }

  #endregion

}


namespace EVTADOR.Revolution.revcw90.v313.Stream
{
  [Serializable]
	public class UserStream
	{
		[XmlAttribute("m_Name")]
    private string m_Name;
    [XmlAttribute("m_StreamFormat")]
    private string m_StreamFormat;
    [XmlAttribute("m_PositivePolarity")] 
	  private string m_PositivePolarity;
    [XmlAttribute("m_NegativePolarity")] 
	  private string m_NegativePolarity;
    [XmlAttribute("Pri_Units_Token")]
    private string Pri_Units_Token;
    [XmlAttribute("Sec_Units_Token")]
    private string Sec_Units_Token;
    [XmlAttribute("Ter_Units_Token")]
    private string Ter_Units_Token;
    [XmlAttribute("Gross_Token")]
    private string Gross_Token;
    [XmlAttribute("Tare_Token")]
    private string Tare_Token;
    [XmlAttribute("Net_Token")]
    private string Net_Token;
    [XmlAttribute("Motion_Token")]
    private string Motion_Token;
    [XmlAttribute("Range_Token")]
    private string Range_Token;
    [XmlAttribute("OK_Token")]
    private string OK_Token;
    [XmlAttribute("Invalid_Token")]
    private string Invalid_Token;
    /// <summary>
    /// OptionalField lets runtime serialization read saved data that lacks this field, which leaves
    /// COZ_Token null. SetStreamData checks for that null and keeps the indicator's current value.
    /// </summary>
    [XmlAttribute("COZ_Token"), System.Runtime.Serialization.OptionalField]
    private string COZ_Token;
		
    /// <summary>
    /// Serializers that create the object first and then fill its fields use this constructor.
    /// </summary>
    public UserStream()
    {
    }
		
    /// <summary>
    /// Sets the name and sets most tokens to empty strings. COZ_Token is not assigned here and
    /// stays null, so SetStreamData later leaves the center-of-zero parameter unchanged.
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
    }

    /// <summary>
    /// Names the new entry and takes a snapshot of the indicator's current stream settings.
    /// </summary>
    public UserStream(string Name, StreamData streamData )
    {
      m_Name = Name;
      Update(streamData);
    }

    /// <summary>
    /// Any code that shows this object as text, such as a list display, shows its name.
    /// </summary>
    public override string ToString()
    {
      return Name;
    }


    /// <summary>
    /// Overwrites every setting field, COZ_Token included, with the string form of the matching
    /// parameter. Calling it again replaces earlier edits made through the properties.
    /// </summary>
    public void Update(StreamData streamData)
    {
      m_StreamFormat = streamData[StreamData.STREAM_SFMT_COMMAND].ToString();
      m_PositivePolarity = streamData[StreamData.STR_POS].ToString();
      m_NegativePolarity = streamData[StreamData.STR_NEG].ToString();
      Pri_Units_Token = streamData[StreamData.STR_PRI].ToString();
      Sec_Units_Token = streamData[StreamData.STR_SEC].ToString();
      Ter_Units_Token = streamData[StreamData.STR_TER].ToString();
      Gross_Token = streamData[StreamData.STR_GROSS].ToString();
      Tare_Token = streamData[StreamData.STR_TARE].ToString();
      Net_Token = streamData[StreamData.STR_NET].ToString();
      Motion_Token = streamData[StreamData.STR_MOTION].ToString();
      Range_Token = streamData[StreamData.STR_RANGE].ToString();
      OK_Token = streamData[StreamData.STR_OK].ToString();
      Invalid_Token = streamData[StreamData.STR_INVALID].ToString();
      COZ_Token = streamData[StreamData.STR_COZ].ToString();
    }

    /// <summary>
    /// Does the reverse of Update by assigning each field to its parameter's Value. For example, if
    /// Update and then SetStreamData run with no edits between them, each parameter gets back the
    /// string it already had.
    /// </summary>
    public void SetStreamData(StreamData streamData)
    {
      streamData[StreamData.STREAM_SFMT_COMMAND].Value = m_StreamFormat;
      streamData[StreamData.STR_POS].Value = m_PositivePolarity;
      streamData[StreamData.STR_NEG].Value = m_NegativePolarity;
      streamData[StreamData.STR_PRI].Value = Pri_Units_Token;
      streamData[StreamData.STR_SEC].Value = Sec_Units_Token;
      streamData[StreamData.STR_TER].Value = Ter_Units_Token;
      streamData[StreamData.STR_GROSS].Value = Gross_Token;
      streamData[StreamData.STR_TARE].Value = Tare_Token;
      streamData[StreamData.STR_NET].Value = Net_Token;
      streamData[StreamData.STR_MOTION].Value = Motion_Token;
      streamData[StreamData.STR_RANGE].Value = Range_Token;
      streamData[StreamData.STR_OK].Value = OK_Token;
      streamData[StreamData.STR_INVALID].Value = Invalid_Token;
      // COZ_Token is the only field checked for null, because the name-only constructor and older
      // serialized data can both leave it unset.
      if (COZ_Token != null)
        streamData[StreamData.STR_COZ].Value = COZ_Token;
    }

    /// <summary>
    /// The name is used as the entry's label and by ToString; SetStreamData does not write it to
    /// the indicator.
    /// </summary>
    public string Name
    {
      get{ return m_Name; }
      set{ m_Name = value; }
    }

    public string StreamFormat
    {
      get{ return m_StreamFormat; }
      set{ m_StreamFormat = value; }
    }

    public string PositivePolarityToken
    {
      get{ return m_PositivePolarity; }
      set{ m_PositivePolarity = value; }
    }

    public string NegativePolarityToken
    {
      get{ return m_NegativePolarity; }
      set{ m_NegativePolarity = value; }
    }

    public string PrimaryUnitsToken
    {
      get{ return Pri_Units_Token; }
      set{ Pri_Units_Token = value; }
    }

    public string SecondaryUnitsToken
    {
      get{ return Sec_Units_Token; }
      set{ Sec_Units_Token = value; }
    }

    public string TertiaryUnitsToken
    {
      get{ return Ter_Units_Token; }
      set{ Ter_Units_Token = value; }
    }

    public string GrossToken
    {
      get{ return Gross_Token; }
      set{ Gross_Token = value; }
    }

    public string NetToken
    {
      get{ return Net_Token; }
      set{ Net_Token = value; }
    }

    public string TareToken
    {
      get{ return Tare_Token; }
      set{ Tare_Token = value; }
    }

    public string MotionToken
    {
      get{ return Motion_Token; }
      set{ Motion_Token = value; }
    }

    public string RangeToken
    {
      get{ return Range_Token; }
      set{ Range_Token = value; }
    }

    public string OKToken
    {
      get{ return OK_Token; }
      set{ OK_Token = value; }
    }

    public string InvalidToken
    {
      get{ return Invalid_Token; }
      set{ Invalid_Token = value; }
    }

    public string CenterOfZeroToken
    {
      get{ return COZ_Token; }
      set{ COZ_Token = value; }
    }

  }//end class UserStream
}//end namespace
