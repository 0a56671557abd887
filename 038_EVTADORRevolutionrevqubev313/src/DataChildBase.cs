/*
 * Base for configuration sections that are built from a shared XML definition document. Each
 * section reads default, HR and MR values for named EDPcmd entries under its own XPath. The
 * constructor stores the document and path, then lets the derived type create its children and
 * load factory defaults, in that order. Downloading encodes the derived packet as code page 1252
 * text, sends it over the indicator link and checks the reply for an acknowledgement. Edits go
 * through MarkAsDirty, which sets the dirty flag and raises DataChanged, and the owner clears the
 * flag with MarkAsNotDirty.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	[Serializable]
	abstract public class DataChildBase
	{
		//---------------------------------------------------
		// MEMBERS
		//---------------------------------------------------
		private bool m_isDirty = false;
		/// <summary>
		/// Excluded from serialization, so a deserialized instance has no document, and every
		/// lookup below then returns an empty string.
		/// </summary>
		[NonSerialized] private XmlDocument m_xmlDoc = null;
		private string m_XPath = "";

		/// <summary>
		/// Limits exposed through the static read-only properties further down.
		/// </summary>
		private const int MAX_CONFIG_DATA_LEN = 10000;
		private const int MAX_PRINTOUT_LEN = 2000;
		private const int MAX_WEIGHT_VALUE = 9999999;


		//---------------------------------------------------
		// ABSTRACT METHODS
		//---------------------------------------------------
		public abstract byte[] BuildInitPacket();
		protected internal abstract string GetConfigData();
		protected abstract void CreateMyChildren(XmlDocument xmlDoc);
		protected abstract void LoadFactoryDefaults(XmlDocument xmlDoc);
		public abstract bool GetFromIndicator( IIndicatorComm IndicatorComm );


		/// <summary>
		/// A missing node makes SelectSingleNode return null; the exception that follows is traced
		/// and turned into an empty string, so a missing entry and an empty default look the same
		/// to callers.
		/// </summary>
		protected virtual string GetDefaultValue(string Parameter)
		{
			try
			{
				return this.m_xmlDoc.SelectSingleNode( m_XPath + "/EDPcmd[@name='"+ Parameter + "']/DefValue" ).InnerText;	
			}
			catch(Exception e)
			{	
				Trace.WriteLine(e.ToString());
				return "";
			}
		}
		

		protected virtual string GetHRValue(string Parameter)
		{
			try
			{
				XmlNode node = this.m_xmlDoc.SelectSingleNode( m_XPath + "/EDPcmd[@name='" + Parameter + "']/HRvalues" );

				// An empty HRvalues element falls back to the MRvalues entry of the same
				// parameter, while a missing one ends in the catch and yields an empty string.
				if( node.InnerText.Length == 0)
				{
					return GetMRValue(Parameter);
				}

				return  node.InnerText;
			}
			catch(Exception e)
			{	
				Trace.WriteLine(e.ToString());
				return "";
			}
		}

		protected virtual string GetMRValue(string Parameter)
		{
			try
			{
				return this.m_xmlDoc.SelectSingleNode( m_XPath + "/EDPcmd[@name='" + Parameter + "']/MRvalues" ).InnerText;
			}
			catch(Exception e)
			{	
				Trace.WriteLine(e.ToString());
				return "";
			}
		}

		public virtual string GetTextViewData()
		{
			return GetConfigData();
		}

		public virtual bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
            bool passed = false;
			IIndicatorComm comm = IndicatorComm;
            
            // Code page 1252 is a single-byte encoding, so each packet byte becomes one character
            // of the string handed to SendRawCommand.
            string packetAsString = System.Text.Encoding.GetEncoding(1252).GetString(this.BuildInitPacket());
			string buffer = comm.SendRawCommand(packetAsString, false, true);
			// An empty reply counts as a failed download.
			if (buffer.Length > 0)
			{
				passed = Packet.IsAckPacket( Packet.ConvertTo(buffer) );
			}
			else
			{
				passed = false;				
			}

			// On failure the callback decides the result: if it returns true the method returns
			// false, and if it returns false the download goes on and the method still returns
			// true.
			if(!passed)
				if( callbackFunc( this.ObjectName() + " failed download."))
					return false;

			return true;
		}

		protected internal virtual string ObjectName()
		{
			return GetType().Name;
		}

		//---------------------------------------------------
		// CONSTRUCTOR
		//---------------------------------------------------
		protected DataChildBase(XmlDocument xmlDoc, string XPath)
		{
			m_xmlDoc = xmlDoc;
			m_XPath = XPath;			
			// The fields are set first because these overrides run before the derived constructor
			// body does, and children are created before factory defaults are loaded.
			CreateMyChildren(xmlDoc);
			LoadFactoryDefaults(xmlDoc);
		}

		//---------------------------------------------------
		// OVERRIDES
		//---------------------------------------------------
		public override string ToString()
		{
			return this.GetConfigData();
		}

		//---------------------------------------------------
		// DIRTY FLAG
		//---------------------------------------------------
		protected void MarkAsDirty(string propertyName)
		{
			m_isDirty = true;
			// The flag is set before the event is raised, so handlers already see IsDirty as true.
			this.OnDataChanged( new DataChangedEventArgs(propertyName) );
		}

		protected void MarkAsDirty()
		{
			m_isDirty = true;
			this.OnDataChanged( new DataChangedEventArgs("") );
		}

		internal void MarkAsNotDirty()
		{
			m_isDirty = false;
		}

		public virtual bool IsDirty
		{
			get { return this.m_isDirty; }
		}

		//---------------------------------------------------
		// READ ONLY PROPERTIES
		//---------------------------------------------------
		public static int MaxDataLength
		{
			get{return MAX_CONFIG_DATA_LEN;}
		}

		public static int MaxPrintLength
		{
			get{return MAX_PRINTOUT_LEN;}
		}

		public static int MaxWeightValue
		{
			get{return MAX_WEIGHT_VALUE;}
		}

		//---------------------------------------------------
		// EVENTS
		//---------------------------------------------------
		public class DataChangedEventArgs : EventArgs 
		{
			public readonly string propertyName;
			public DataChangedEventArgs(string propertyName) 
			{ 
				this.propertyName = propertyName;  
			}
		}

		public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs args); 

		/// <summary>
		/// Backing delegate for DataChanged; it is not serialized, so handlers must be attached
		/// again after deserialization.
		/// </summary>
		[NonSerialized] private DataChangedEventHandler DataChangedEventHandlerDelegate;   
		public event DataChangedEventHandler DataChanged
		{
			add 
			{
				DataChangedEventHandlerDelegate += value;
			}
			remove 
			{ 
				DataChangedEventHandlerDelegate -= value;
			}
		}

		protected virtual void OnDataChanged(DataChangedEventArgs e)
		{ 
			// Raising the event with no handler attached is skipped rather than invoking a null
			// delegate.
			if( DataChangedEventHandlerDelegate != null) 
			{
				DataChangedEventHandlerDelegate( this, e);
			}
		}
	}
}
