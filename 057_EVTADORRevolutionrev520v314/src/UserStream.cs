// From 046_EVTADORRevolutionrevcw90v313/src/Stream/CustomStream.cs (its UserStream), namespace renamed;
// the preset reads and writes the stream settings as 057's StreamData holds them (no tertiary units).
using System;
using System.Xml.Serialization;

namespace EVTADOR.Revolution.rev520.v314
{
  /// <summary>
  /// A named preset of stream formatting settings, all held as strings. Update copies the settings
  /// in from a StreamData, and SetStreamData copies them back out.
  /// </summary>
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
    /// A parameterless constructor, which XmlSerializer needs to create the object. It leaves every
    /// field null.
    /// </summary>
    public UserStream()
    {
    }
		
    /// <summary>
    /// Starts a blank preset with every setting set to an empty string instead of null. The empty
    /// polarity strings cannot be parsed by SetStreamData until they are given real member names.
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
    /// Captures streamData's current settings under the given name.
    /// </summary>
    public UserStream(string Name, StreamData streamData )
    {
      m_Name = Name;
      Update(streamData);
    }

    /// <summary>
    /// Returns the name, so lists that display items through ToString show the preset by its name.
    /// </summary>
    public override string ToString()
    {
      return Name;
    }


    /// <summary>
    /// Copies every setting from streamData. The two polarity enums are stored as their member
    /// names through ToString, so that SetStreamData can parse them back with Enum.Parse.
    /// </summary>
    public void Update(StreamData streamData)
    {
      m_StreamFormat = streamData.StreamFormat;
      m_PositivePolarity = streamData.PositivePolarityToken.ToString();
      m_NegativePolarity = streamData.NegativePolarityToken.ToString();
      Pri_Units_Token = streamData.PrimaryUnitsToken;
      Sec_Units_Token = streamData.SecondaryUnitsToken;
      Gross_Token = streamData.GrossToken;
      Tare_Token = streamData.TareToken;
      Net_Token = streamData.NetToken;
      Motion_Token = streamData.MotionToken;
      Range_Token = streamData.RangeToken;
      OK_Token = streamData.OKToken;
      Invalid_Token = streamData.InvalidToken;
    }

    /// <summary>
    /// Writes the preset back into the stream settings. Only the values change here; nothing here
    /// sends them to the device.
    /// </summary>
    public void SetStreamData(StreamData streamData)
    {
      streamData.StreamFormat = m_StreamFormat;
      // Enum.Parse throws ArgumentException when the stored string names no member of the enum,
      // e.g. the empty string left by the Name-only constructor. StreamFormat has already been
      // written by then, and the later settings are left as they were.
      streamData.PositivePolarityToken = (StreamData.PositivePolarityTokens)Enum.Parse(typeof(StreamData.PositivePolarityTokens), m_PositivePolarity);
      streamData.NegativePolarityToken = (StreamData.NegativePolarityTokens)Enum.Parse(typeof(StreamData.NegativePolarityTokens), m_NegativePolarity);
      streamData.PrimaryUnitsToken = Pri_Units_Token;
      streamData.SecondaryUnitsToken = Sec_Units_Token;
      streamData.GrossToken = Gross_Token;
      streamData.TareToken = Tare_Token;
      streamData.NetToken = Net_Token;
      streamData.MotionToken = Motion_Token;
      streamData.RangeToken = Range_Token;
      streamData.OKToken = OK_Token;
      streamData.InvalidToken = Invalid_Token;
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

    /// <summary>
    /// Holds an enum member name as plain text. A value that names no member is accepted here and
    /// fails only later, in SetStreamData.
    /// </summary>
    public string PositivePolarityToken
    {
      get{ return m_PositivePolarity; }
      set{ m_PositivePolarity = value; }
    }

    /// <summary>
    /// Same rule as the positive token: it must be a NegativePolarityTokens member name by the time
    /// SetStreamData runs.
    /// </summary>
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

  }//end class UserStream
}
