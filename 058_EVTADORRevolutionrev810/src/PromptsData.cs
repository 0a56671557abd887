/*
 * Holds the ten prompt strings for the Prompts section of the configuration XML, as one shared
 * instance made by Create. Every prompt has a current value and a factory default. Defaults are
 * loaded from XML and copied into the current values by ReloadDefaults. The current values are
 * what the indexer, config text, print text, file load and indicator read work on. Writes go
 * through the indexer, which checks the range and length and marks the data dirty.
 */
namespace EVTADOR.Revolution.rev810
{
	using System;
	using System.Text;
	using System.Xml;
	using System.Collections.Specialized;
	using System.Diagnostics;
	using Revolution.Interfaces;
	using Revolution.Library;

	/// <summary>
	/// Summary description for PromptsData.
	/// </summary>
	public sealed class PromptsData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region Constructor and Destructor
		private PromptsData( XmlDocument xmlDoc, Indicator indicator )
			:base(xmlDoc, XPATH, indicator)
		{
			m_Indicator = indicator;
		}

		/// <summary>
		/// Returns the existing instance and ignores its arguments if one exists; after Dispose the
		/// next call builds a new one.
		/// </summary>
		public static PromptsData Create( XmlDocument xmlDoc, Indicator indicator )
		{
			if(m_singletonInstance == null)
				m_singletonInstance = new PromptsData(xmlDoc, indicator);
			return m_singletonInstance;
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion

		#region Data Access
		protected internal override string ObjectName()
		{
			return "Prompts";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// This dataset has no children at this time
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				for (int k = 0; k < MAX_PROMPTS; ++k)
					m_Prompts[k, DEFINDEX] = GetDefaultValue(PROMPT + k.ToString());

				((IReloadDefaults)this).ReloadDefaults();
				// Copying the defaults marks the data dirty, so it is set clean again here.
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		#endregion

		#region GetConfigData implementation
		protected internal override string GetConfigData()
		{
			StringBuilder strData = new StringBuilder(MaxDataLength);

			for (int i = 0; i < MAX_PROMPTS; i++)
				strData.Append(PROMPT + i.ToString()  + "=" + m_Prompts[i, USRINDEX] + "\r\n");

			return strData.ToString();
		}
		#endregion

		#region IReloadDefaults implementation
		void IReloadDefaults.ReloadDefaults()
		{
			for (int k = 0; k < MAX_PROMPTS; ++k)
				m_Prompts[k, USRINDEX] = m_Prompts[k, DEFINDEX];
			
			MarkAsDirty();
		}
		#endregion

		#region IChildPrint implementation
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder strData = new StringBuilder(MaxPrintLength);
			strData.Append(pc.SectionToken + "Prompts\r\n");

			for (int i = 0; i < MAX_PROMPTS; i++)
				strData.Append("Prompt#" + (i+1).ToString() + ": " + m_Prompts[i, USRINDEX].Trim() + "\r\n");

			return strData.ToString();
		}
		#endregion

		#region Load from File/Indicator
		public override bool Load(ListDictionary dicConfig)
		{
			if (dicConfig != null)
			{
				for (int k = 0; k < MAX_PROMPTS; ++k)
				{
					try
					{
						string key = PROMPT + k.ToString();
						// A missing key yields null and throws at Trim, and a value over 7
						// characters throws in the setter. Both are caught, so that prompt keeps
						// its previous value.
						this[k] = ((string)dicConfig[key]).Trim();
					}
					catch{}
				}

				MarkAsNotDirty();
				return true;
			}

			return false;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool noExceptionOccurred = true;
			string strValue = "";

			for (int k = 0; k < MAX_PROMPTS; ++k)
			{
				strValue = GetIndicatorParm(IndicatorComm, (PROMPT + k.ToString()).ToString());
		
				// A reply starting with "??" is not stored, and the prompt keeps its old value.
				if(!strValue.StartsWith("??"))
				{
					try
					{
						this[k] = strValue;
					}
					catch{}
				}
			}
	
			// Since none of the above values get "set" internally, we have to 
			//	mark the data as dirty so a reload will cause it to update the GUI.
			MarkAsDirty(); 

			return noExceptionOccurred;
		}
		#endregion

		#region Info Access
		public int MaxPrompts
		{ get { return MAX_PROMPTS; } }

		public string this[ int index ] 
		{
			get
			{ 
				if ((index < 0) || (index >= MAX_PROMPTS)) 
					throw new ArgumentOutOfRangeException("Index out of range.");
				
				return m_Prompts[index, USRINDEX]; 
			}

			set
			{ 
				if ((index < 0) || (index >= MAX_PROMPTS)) 
					throw new ArgumentOutOfRangeException("Index out of range.");
				if (value.Length > MAX_LENGTH)
					throw new ArgumentOutOfRangeException("String too long.");

				m_Prompts[index, USRINDEX] = value; 
				MarkAsDirty();	// Mark this particular variable as dirty
			}
		}
		#endregion

		#region Data Members
		private const int MAX_PROMPTS	= 10;
		private const int MAX_LENGTH	= 7;
		private const string PROMPT = "SPNAME#";

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";

		private static PromptsData m_singletonInstance;
		private static IIndicator m_Indicator;

		/// <summary>
		/// One row per prompt; the column at USRINDEX holds the current value and the column at
		/// DEFINDEX holds the factory default.
		/// </summary>
		private string[,] m_Prompts = new string[MAX_PROMPTS, 2];
		#endregion

	} // End of class
} // End of namespace
