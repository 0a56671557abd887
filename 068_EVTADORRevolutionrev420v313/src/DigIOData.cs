/*
 * Holds the digital input assignments for the indicator. Each input keeps a factory default and a
 * current value in machine-readable form, and these are converted to and from human-readable text
 * through a shared function list. Values arrive from a configuration dictionary, from the
 * indicator or from the defaults. They leave as configuration text, as print text or through the
 * indexer. One instance is shared through Create until Dispose clears it.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.v313
{
	public sealed class DigioData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Static, and rebuilt in LoadLists on every construction.
		/// </summary>
		private static TextList m_Functions;

		private const int MAX_DIGINS = 2;			
		/// <summary>
		/// One row per input; the second index picks DEFINDEX for the factory default or USRINDEX
		/// for the current value.
		/// </summary>
		private string[,] m_DigIns = new string[MAX_DIGINS, 2];

		//singleton support
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
		private static DigioData m_singletonInstance;

		private DigioData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}

		/// <summary>
		/// Returns the existing instance when there is one and ignores the given document and
		/// indicator; after Dispose, the next call builds a new instance.
		/// </summary>
		public static DigioData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new DigioData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		//support for the singleton design pattern
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		protected internal override string ObjectName()
		{
			return "Digital I/O Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				for (int i = 0; i < MAX_DIGINS; i++)
				{
					m_DigIns[i,DEFINDEX] = GetDefaultValue(DIGINBASE + (i+1).ToString());
				}
				
				//NOTE: This will reset from the defaults we just stored however, we don't
				//want to store it in XML because during construction we don't yet have
				//the factory defaults to go into the node.
				((IReloadDefaults)this).ReloadDefaults();
				// Clears the dirty mark set by ReloadDefaults, so factory values alone do not
				// count as a change.
				MarkAsNotDirty();

			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}


		private void LoadLists()
		{
			try
			{
				// The function list read for DIGIN1 serves every input.
				m_Functions = new TextList(GetHRValue("DIGIN1"), GetMRValue("DIGIN1"));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		

		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			for (int i = 0;  i < MAX_DIGINS;  i++)
			{
				// Emits one line per input, such as DIGIN1=value and then DIGIN2=value, each
				// ending in CR LF.
				sb.Append(DIGINBASE + (i+1).ToString() + "=" + m_DigIns[i, USRINDEX].ToString() +  "\r\n");
			}
			return sb.ToString();
		}

		private const string DIGINBASE = "DIGIN";

		private bool VerifyParameters()
		{
			bool retVal = true;
			StringBuilder msg = new StringBuilder();

			//make sure all parameters are present
			for (int i = 0;  i < MAX_DIGINS;  i++)
			{
				if (m_DigIns[i, DEFINDEX].ToString().Length == 0)
				{
					msg.Append("Empty Parameter - DIGIN" + (i+1).ToString() + "\n");
				}
			}

			//make sure we have populated all the tables
			if (m_Functions.Count <= 1)
			{
				msg.Append("Empty Textlist  - DIGIN\n");
			}

			if (msg.Length > 0)
			{
				Trace.WriteLine(msg.ToString());
				retVal = false;
			}

			return retVal;
		}
		
		#region Interface ReloadDefaults
		void IReloadDefaults.ReloadDefaults()
		{
			//set the current data equal to the factory defaults
			for (int i = 0;  i < MAX_DIGINS;  i++)
			{
				m_DigIns[i, USRINDEX] = m_DigIns[i, DEFINDEX];
			}

			MarkAsDirty();
		}
		#endregion

		#region Interface IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Digital I/O\r\n");
			sb.Append(pc.ElementToken + "Digital I/O\r\n");
			for (int i = 0;  i < MAX_DIGINS;  i++)
			{
				sb.Append("Digital Input #" + (i+1).ToString() + ": " + this[i].ToString() + "\r\n");
			}

			return sb.ToString();
		}
		#endregion

		public override bool Load(ListDictionary dicConfig)
		{
			bool loadSuccess = false;

			if (dicConfig != null)
			{
				try
				{
					string val;
					//Digital Input parameters
					for (int i = 0;  i < MAX_DIGINS;  i++)
					{
						// A missing key gives null, so Trim throws and the catch below ends the
						// loop early, leaving the later inputs unchanged. Values not in the
						// function list are skipped and keep their previous value.
						val = ((string)dicConfig[DIGINBASE + (i+1).ToString()]).Trim();
						if (m_Functions.IsMachineReadablePresent(val)) 
						{
							m_DigIns[i, USRINDEX] = val;
						}
					}
				}
				catch { }
				
				// Reached for any non-null dictionary, even after an exception, so the result is
				// then true.
				MarkAsNotDirty();
				loadSuccess = true;
			}

			return loadSuccess;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retVal = true;  //assume success
			string val = "";

			//DIGINs
			for (int i = 0;  i < MAX_DIGINS;  i++)
			{
				// Responses that fail IsValidResponse leave the current value as it was.
				val = IndicatorComm.GetData(DIGINBASE + (i+1).ToString(), false, true).Trim();
				if (IsValidResponse(val))
				{
					m_DigIns[i, USRINDEX] = val;
				}
			}
			
			// Marked dirty and reported as a success whatever the responses were.
			MarkAsDirty();

			return retVal;
		}

		public int MaxDigitalInputs
		{
			get { return MAX_DIGINS; }
		}

		public string this[int key]
		{
			get 
			{
				return m_Functions.GetHumanReadable(m_DigIns[key, USRINDEX]);
			}
			set 
			{
				// Takes human-readable text; text the function list cannot map gives an empty
				// machine value, and the setter then throws without changing anything.
				string machineValue = m_Functions.GetMachineReadable(value);
				if (machineValue.Length > 0)
				{
					m_DigIns[key, USRINDEX] = machineValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList Functions
		{
			get
			{
				return m_Functions;
			}
		}
	}
}
