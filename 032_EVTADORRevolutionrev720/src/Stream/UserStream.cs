// From 033_EVTADORRevolutionrev820v314/src/Stream/UserStream.cs, namespace renamed; without the center-of-zero token, which the 720's comm ports do not have.
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using EVTADOR.Revolution.rev720.Communications;

namespace EVTADOR.Revolution.rev720.Stream
{
	/// <summary>
	/// A UserStream holds one named stream layout as strings: a format string plus markers for
	/// polarity, units, gross, tare, net, motion, range, OK and invalid. Update copies each value
	/// from a CommPort, and SetStreamData writes them back under the same setting keys, so a layout
	/// read from one connection can be stored and applied later. The properties expose each string
	/// one to one with its field for editing.
	/// </summary>
	[Serializable]
	public class UserStream
	{
		#region Fields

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

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every field null, Name included, so ToString returns null until Name is set.
		/// </summary>
		public UserStream()
		{}

		/// <summary>
		/// Every marker starts as an empty string rather than null, so SetStreamData on a fresh
		/// layout writes empty values.
		/// </summary>
		public UserStream(string Name)
		{
			m_Name = Name;
			m_StreamFormat = "";
			m_PositivePolarity = "";
			m_NegativePolarity = "";
			Pri_Units_Token = "";
			Sec_Units_Token = "";
			Ter_Units_Token = "";
			Gross_Token = "";
			Tare_Token = "";
			Net_Token = "";
			Motion_Token = "";
			Range_Token = "";
			OK_Token = "";
			Invalid_Token = "";
		}

		/// <summary>
		/// Name is set before Update, so a layout keeps its name even if reading the port throws
		/// part way through.
		/// </summary>
		public UserStream(string Name, CommPort commPort)
		{
			m_Name = Name;
			Update(commPort);
		}

		#endregion

		/// <summary>
		/// Any list or control that shows this object as text shows its Name.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Reads the keys in the same order and with the same names SetStreamData writes; a key
		/// changed here must be changed there too, or a stored layout will not round-trip. Each
		/// value is taken through ToString, so whatever type the port holds is kept as text.
		/// </summary>
		public void Update(CommPort commPort)
		{
			m_StreamFormat = commPort["EDP.SFMT"].ToString();
			m_PositivePolarity = commPort["STR.POS"].ToString();
			m_NegativePolarity = commPort["STR.NEG"].ToString();
			Pri_Units_Token = commPort["STR.PRI"].ToString();
			Sec_Units_Token = commPort["STR.SEC"].ToString();
			Ter_Units_Token = commPort["STR.TER"].ToString();
			Gross_Token = commPort["STR.GROSS"].ToString();
			Tare_Token = commPort["STR.TARE"].ToString();
			Net_Token = commPort["STR.NET"].ToString();
			Motion_Token = commPort["STR.MOTION"].ToString();
			Range_Token = commPort["STR.RANGE"].ToString();
			OK_Token = commPort["STR.OK"].ToString();
			Invalid_Token = commPort["STR.INVALID"].ToString();
		}

		/// <summary>
		/// Pushes every field to the connected indicator, stream format first and then each marker.
		/// An exception from any write stops the rest.
		/// </summary>
		public void SetStreamData(CommPort commPort)
		{
			commPort["EDP.SFMT"].Value = m_StreamFormat;
			commPort["STR.POS"].Value = m_PositivePolarity;
			commPort["STR.NEG"].Value = m_NegativePolarity;
			commPort["STR.PRI"].Value = Pri_Units_Token;
			commPort["STR.SEC"].Value = Sec_Units_Token;
			commPort["STR.TER"].Value = Ter_Units_Token;
			commPort["STR.GROSS"].Value = Gross_Token;
			commPort["STR.TARE"].Value = Tare_Token;
			commPort["STR.NET"].Value = Net_Token;
			commPort["STR.MOTION"].Value = Motion_Token;
			commPort["STR.RANGE"].Value = Range_Token;
			commPort["STR.OK"].Value = OK_Token;
			commPort["STR.INVALID"].Value = Invalid_Token;
		}

		/// <summary>
		/// The format string is kept and written as one opaque value, with no parsing or checks
		/// here.
		/// </summary>
		public string StreamFormat
		{
			get{ return m_StreamFormat; }
			set{ m_StreamFormat = value; }
		}

		public string Name
		{
			get{ return m_Name; }
			set{ m_Name = value; }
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

	}
}
