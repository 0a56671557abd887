// From 046_EVTADORRevolutionrevcw90v313/src/Stream/CustomStream.cs, namespace renamed; fitted to this model's stream tokens, and a preset takes
// its format from the serial port or the Ethernet client or server it was saved from, as this model's StreamControl hands them in.
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using EVTADOR.Revolution.rev882d.v1;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Stream
{
  #region Class CustomStreams
  /// <summary>
  /// The XML root element is named customStreams, so renaming this attribute breaks reading preset
  /// files that were already saved.
  /// </summary>
  [XmlRoot("customStreams")]
  public class CustomStreams
  {
    /// <summary>
    /// ArrayList is untyped, so XmlArrayItem tells the serializer to write and read each entry as a
    /// userStream element of type UserStream. Any other item type in the list would make
    /// serialization fail.
    /// </summary>
    [XmlArray("UserStreams")]
    [XmlArrayItem("userStream", typeof(UserStream))]
    public ArrayList streamList;
    
    #region Constructors
    /// <summary>
    /// The serializer needs a parameterless constructor. It starts with an empty list so Add and
    /// ToArray work before any load.
    /// </summary>
    public CustomStreams()
    {
      streamList = new ArrayList();
    }

    /// <summary>
    /// Copies only the references of the given list, so later adds or removals on ar do not affect
    /// this collection. A null ar throws.
    /// </summary>
    public CustomStreams(ArrayList ar)
    {
      streamList = new ArrayList(ar);
    }
    #endregion

    /// <summary>
    /// Returns the index the preset was stored at, which is also the index the indexer accepts.
    /// </summary>
    public int Add(UserStream uStream)
    {
      return streamList.Add(uStream);
    }

    public virtual object[] ToArray()
    {
      return streamList.ToArray();
    }

    /// <summary>
    /// Later presets shift down by one, so any index held by the caller goes stale.
    /// </summary>
    public virtual void RemoveAt(int index)
    {
      streamList.RemoveAt(index);
    }

    public UserStream this[int index]
    {
      // The cast throws if an entry is not a UserStream. The only typed adder is Add.
      get{  return (UserStream)streamList[index];  }
    }

  }
  #endregion

  #region Stream Formatting Group
  ///	<summary>
  /// The stream tokens shared by every port's stream format.
  /// </summary>
  public class StreamData : EVTADOR.Revolution.rev882d.v1.Base.IndicatorChildBase, IChildPrint
  {
    /// <summary>
    /// Selects the stream dataset inside the indicator's configuration document that these
    /// parameters are bound to.
    /// </summary>
    const string XPATH = "//Revolution/Indicator/Dataset[@type='Stream']";

    public const string STR_POS                    = "STR.POS";
    public const string STR_NEG                    = "STR.NEG";
    public const string STR_OK                     = "STR.OK";
    public const string STR_RANGE                  = "STR.RANGE";
    public const string STR_INVALID                = "STR.INVALID";
    public const string STR_COZ                    = "STR.ZERO";

    public StreamData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
    {
    }

    /// <summary>
    /// Prints one section of the configuration report. It is a header line, one line per stream
    /// parameter, then a blank line that separates this section from the next.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			// Every line ends in CRLF so the report keeps its line breaks wherever it is printed.
			sb.Append( pc.SectionToken + "Stream Formatting " + CommandSuffix + "\r\n");
      
      sb.Append("Stream Positive Polarity: "     + Parameters[STR_POS].ToString()              + "\r\n");
      sb.Append("Stream Negative Polarity: "     + Parameters[STR_NEG].ToString()              + "\r\n");
      sb.Append("Stream OK Token: "            + Parameters[STR_OK].ToString()             + "\r\n");
      sb.Append("Stream Range Token: "         + Parameters[STR_RANGE].ToString()         + "\r\n");
      sb.Append("Stream Invalid Token: "         + Parameters[STR_INVALID].ToString()             + "\r\n");
      sb.Append("Stream Center of Zero Token: "          + Parameters[STR_COZ].ToString()              + "\r\n");
      
      // This empty line is the section separator. Removing it runs this section into the next one
      // in the report.
      sb.Append("\r\n");

			return sb.ToString();
		}

  }

  #endregion

}


namespace EVTADOR.Revolution.rev882d.v1.Stream
{
  using EVTADOR.Revolution.rev882d.v1.Communications;
  using EVTADOR.Revolution.rev882d.v1.Network;

  /// <summary>
  /// A named snapshot of a port's stream format and the stream tokens that can be stored in a
  /// CustomStreams file and applied back later.
  /// </summary>
  [Serializable]
	public class UserStream
	{
    private string m_Name;
    private string m_StreamFormat;
	  private string m_PositivePolarity;
	  private string m_NegativePolarity;
    private string Range_Token;
    private string OK_Token;
    private string Invalid_Token;
    private string CenterOfZero_Token;
		
    /// <summary>
    /// Used by the serializer when a preset is read back. All fields start as null.
    /// </summary>
    public UserStream()
    {
    }

    /// <summary>
    /// Captures a serial port's stream format and the stream tokens under the given name.
    /// </summary>
    public UserStream(string Name, StreamData streamData, CommPort commPort)
    {
      m_Name = Name;
      Update(streamData, commPort);
    }

    /// <summary>
    /// Captures the Ethernet client's or server's stream format (formatCommand) and the stream
    /// tokens under the given name.
    /// </summary>
    public UserStream(string Name, StreamData streamData, EthernetTcpData ethernet, string formatCommand)
    {
      m_Name = Name;
      Update(streamData, ethernet, formatCommand);
    }

    /// <summary>
    /// Lists and combo boxes show a preset by its name.
    /// </summary>
    public override string ToString()
    {
      return Name;
    }

    public void Update(StreamData streamData, CommPort commPort)
    {
      m_StreamFormat = commPort[CommPort.SFMT_COMMAND].ToString();
      UpdateTokens(streamData);
    }

    public void Update(StreamData streamData, EthernetTcpData ethernet, string formatCommand)
    {
      m_StreamFormat = ethernet[formatCommand].ToString();
      UpdateTokens(streamData);
    }

    /// <summary>
    /// Copies the indicator's current token values into this preset. The set of keys read here
    /// mirrors the set written in SetTokens, so a parameter added to one should be added to the
    /// other.
    /// </summary>
    private void UpdateTokens(StreamData streamData)
    {
      m_PositivePolarity = streamData[StreamData.STR_POS].ToString();
      m_NegativePolarity = streamData[StreamData.STR_NEG].ToString();
      Range_Token = streamData[StreamData.STR_RANGE].ToString();
      OK_Token = streamData[StreamData.STR_OK].ToString();
      Invalid_Token = streamData[StreamData.STR_INVALID].ToString();
      CenterOfZero_Token = streamData[StreamData.STR_COZ].ToString();
    }

    /// <summary>
    /// Writes the preset back into the port's format and the tokens. Only the values change here;
    /// nothing here sends them to the device.
    /// </summary>
    public void SetStreamData(StreamData streamData, CommPort commPort)
    {
      commPort[CommPort.SFMT_COMMAND].Value = m_StreamFormat;
      SetTokens(streamData);
    }

    public void SetStreamData(StreamData streamData, EthernetTcpData ethernet, string formatCommand)
    {
      ethernet[formatCommand].Value = m_StreamFormat;
      SetTokens(streamData);
    }

    private void SetTokens(StreamData streamData)
    {
      streamData[StreamData.STR_POS].Value = m_PositivePolarity;
      streamData[StreamData.STR_NEG].Value = m_NegativePolarity;
      streamData[StreamData.STR_RANGE].Value = Range_Token;
      streamData[StreamData.STR_OK].Value = OK_Token;
      streamData[StreamData.STR_INVALID].Value = Invalid_Token;
      streamData[StreamData.STR_COZ].Value = CenterOfZero_Token;
    }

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
      get{ return CenterOfZero_Token; }
      set{ CenterOfZero_Token = value; }
    }

  }//end class UserStream
}//end namespace
