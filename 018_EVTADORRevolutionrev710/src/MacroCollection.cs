/*
 * Groups the four Macro children of an indicator's configuration, bound to the Macro dataset of
 * the XML document, into one process-wide instance that Create hands out under a mutex. Each
 * collection-level operation walks the four macros in index order and combines their results:
 * loading from a config dictionary, reading from or sending to the indicator, building print and
 * config text, dirty tracking and reloading defaults. CreateMyChildren fills the array, and
 * because the loops call every slot, all four must be set before use.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Threading;
using System.Collections;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev710
{
	public class MacroCollection : 
		IndicatorChildBase, System.IDisposable, IReloadDefaults, IEnumerable, IChildPrint
	{
        /// <summary>
        /// Static mutex serialises Create, so two threads cannot both see a null instance and each
        /// build a collection.
        /// </summary>
        static private System.Threading.Mutex m_mutex = new Mutex();
		private const string XPATH = "//Revolution/Indicator/Dataset"
            + "[@type='Macro']";
		private static MacroCollection m_sharedInstance; 

		private MacroCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator) 
		{
		}

		public static MacroCollection Create(
            XmlDocument xmlDoc, Indicator indicator)
		{
			/**************************************************************
			 * Create the singleton data set.
			 *************************************************************/

            m_mutex.WaitOne();
			// Later calls return the first instance and ignore their own xmlDoc and indicator
			// arguments.
			if (m_sharedInstance == null)
				m_sharedInstance = new MacroCollection(xmlDoc, indicator);
            m_mutex.ReleaseMutex();

			return m_sharedInstance;
		} // Create
        private const int TOTAL_NUMBER_OF_MACROS = 4;
        private Macro[] m_macros = new Macro[TOTAL_NUMBER_OF_MACROS];

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // Each macro gets its index 0 to 3, matching its array slot and the indexer below.
            m_macros[0] = new Macro(0, xmlDoc, this.Indicator);
            m_macros[1] = new Macro(1, xmlDoc, this.Indicator);
            m_macros[2] = new Macro(2, xmlDoc, this.Indicator);
            m_macros[3] = new Macro(3, xmlDoc, this.Indicator);
        }

		protected internal override string GetConfigData()
		{
			StringBuilder strConfigData = 
				new StringBuilder(MaxPrintLength);			
			foreach (Macro macro in m_macros)
			{
				strConfigData.Append(macro.GetConfigData());				
			}			
			return strConfigData.ToString();	
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
		}

		internal override void MarkAsNotDirty()
		{
			foreach (Macro macro in m_macros)
			{
				macro.MarkAsNotDirty();
			}

			base.MarkAsNotDirty();
		}

		public void ReloadDefaults()
		{
			foreach (Macro macro in m_macros)
			{
				macro.ReloadDefaults();
			}
		}

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder strPrintString = 
				new StringBuilder(MaxPrintLength);		

			strPrintString.Append( "\r\n");	
			strPrintString.Append(pc.SectionToken + "Macro Configuration" + "\r\n");
			strPrintString.Append( "\r\n");	

			foreach (Macro macro in m_macros)
			{
				strPrintString.Append(macro.GetPrintData(pc));				
			}
			return strPrintString.ToString();
		}

		public void Dispose()
		{
			// Clears the shared reference so the next Create builds a new collection; the macros
			// themselves are not touched here.
			m_sharedInstance = null;
		}//Dispose

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new MacroEnumerator(m_macros);
		}

		public override bool Load(ListDictionary dicConfig)
		{
			bool bData = false;

			foreach (Macro macro in m_macros)
			{
				bool bTemp = macro.Load(dicConfig);

				// Uses |= rather than || so every macro still loads after an earlier one reports
				// data; for example false, true, false, false gives true.
				bData |= bTemp;
			}			
			return bData;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool bData = false;

			foreach (Macro macro in m_macros)
			{
				bool bTemp = macro.GetFromIndicator(IndicatorComm);

				bData |= bTemp;
			}			
			return bData;		

		}

		public override bool SendToIndicator(
            IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			foreach (Macro macro in m_macros)
			{
				// Stops at the first macro that fails, so later macros are not sent and the caller
				// gets false.
				if (!macro.SendToIndicator(IndicatorComm, callbackFunc))
                {
					return false;
                }
			}
			return true;
		}

		public override bool IsDirty 
		{
			get 
			{
				bool bData = false;
				foreach (Macro macro in m_macros)
				{
					// The || short-circuits, so once one macro is dirty the remaining macros are
					// not queried.
					bData = bData || macro.IsDirty;					
				}
				return bData;
			}
		}

		public Macro this[int index]
		{
			get 
			{ 
				// Valid indexes are 0 to 3; any other index makes the array access throw
				// IndexOutOfRangeException.
				return m_macros[index]; 
			}
		}

		public static int NumberOfMacros
		{
			get 
			{ 
				return TOTAL_NUMBER_OF_MACROS; 
			}
		}

		
	} // class MacroCollection
}
