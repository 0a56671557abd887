// From 073_EVTADORRevolutionrev1280v307cyle/src/DigitalIo.cs, namespace renamed; loaded from 017's ListDictionary, its dataset in the qube2 template, its base's members as 017's IndicatorChildBase names them.
using System.Collections.Specialized;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Diagnostics;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	public class DigitalIo : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		private const int MAX_DIO = 4;

		private int m_DioNumber;
		/// <summary>
		/// The lists are static, so every DigitalIo shares the ones loaded by the first instance
		/// built.
		/// </summary>
		private static TextList m_FunctionList;
		private static TextList m_ScaleSourceList;
		private static bool m_haveLoadedLists = false;

		string[,] m_DigIns = new string[MAX_DIO,2];		// dio list
		string[] m_Function = new string[2];
		string[] m_ScaleSource = new string[2];

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
		private const string DIGIOBASE = "DIGIO";
		private const string FUNCTION = "DIGIO";
		private const string SCALE = "SCALE";

		public DigitalIo(int DigitalIoNumber, XmlDocument xmlDoc, Indicator indicator)
		:base(xmlDoc, XPATH, indicator)
		{
			// set our digital i/o number
			m_DioNumber = DigitalIoNumber;

			// if we haven't loaded our function list... do it now
			if(!m_haveLoadedLists)
			{
				// If loading fails the flag stays false, and the next instance tries again.
				LoadLists();
			}
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// empty as we have no children
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// get the default Digital I/O factory defaults
			try
			{
				// get ALL the parameters
				m_Function[DEFINDEX] = GetDefaultValue(FUNCTION);
				// Each value array holds two slots: the factory default at DEFINDEX and the
				// working value at USRINDEX.
				m_ScaleSource[DEFINDEX] = GetDefaultValue(SCALE);

				// init our working values to default
				ReloadDefaults();

				// and reset our dirty flag
				MarkAsNotDirty();
			}
			catch(Exception e)
				{Trace.WriteLine(e.ToString());}
		}

		private void LoadLists()
		{
			// load our function and scale source lists
			try
			{
				m_FunctionList = new TextList(this.GetHRValue(FUNCTION), this.GetMRValue(FUNCTION));
				m_ScaleSourceList = new TextList(this.GetHRValue(SCALE), this.GetMRValue(SCALE));
				// Set only after both lists are built, so a partial failure does not block a later
				// retry.
				m_haveLoadedLists = true;
			}
			catch(Exception e)
				{Trace.WriteLine(e.ToString());}
		}	

		#region IIndicatorChild implementation
		protected internal override string GetConfigData(bool savingToFile)
		{
			// build us a string with our data
			StringBuilder sb = new StringBuilder(MaxDataLength);

			// Keys are one-based: number 0 writes "DIGIO1=..." and "DIGIO1.SCALE=...".
			sb.Append(DIGIOBASE + (m_DioNumber+1).ToString() + "=" + m_Function[USRINDEX] + "\r\n");
			sb.Append(DIGIOBASE + (m_DioNumber+1).ToString() + ".SCALE=" + m_ScaleSource[USRINDEX] + "\r\n");
			
			return sb.ToString();
		}

		public void ReloadDefaults()
		{
			// load ALL of our data
			m_Function[USRINDEX] = m_Function[DEFINDEX];
			m_ScaleSource[USRINDEX] = m_ScaleSource[DEFINDEX];

			MarkAsDirty();
		}

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			// add in a newline and print base
			sb.Append("\r\n");
			sb.Append(pc.ElementToken);
			sb.Append("Digital I/O #" + (m_DioNumber+1).ToString());
			sb.Append("\r\n");
			sb.Append("Type: " + Function + "\r\n");
			sb.Append("Source: " + Source + "\r\n");
		
			return sb.ToString();
		}

		public override bool Load(ListDictionary dicConfig)
		{
			// assume failure
			bool ret = false;

			// extract the individual options for this Digital I/O from the configuration
			if(dicConfig != null)
			{
				// See if we have a function for this Digital I/O
				LoadParmValueArray(dicConfig, m_FunctionList, DIGIOBASE + (m_DioNumber+1).ToString(), (Array)m_Function);

				// See if we have a scale source for this Digital I/O
				LoadParmValueArray(dicConfig, m_ScaleSourceList, DIGIOBASE + (m_DioNumber+1).ToString() + ".SCALE", (Array)m_ScaleSource);

				// Values read from a configuration match what was saved, so the object is clean
				// afterwards.
				MarkAsNotDirty();
				ret = true;
			}

			return ret;
		}

		public override bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool ret = true;
			
			// See if we have a function for this Digital I/O
			LoadParmValueArray(indicatorComm, DIGIOBASE + (m_DioNumber+1).ToString(), (Array)m_Function);

			// See if we have a scale source for this Digital I/O
			LoadParmValueArray(indicatorComm, DIGIOBASE + (m_DioNumber+1).ToString() + ".SCALE", (Array)m_ScaleSource);

			// and mark us as dirty
			MarkAsDirty();

			return ret;
		}
		#endregion

		#region Public properties
		public int MaxDigitalIo
		{
			get {return MAX_DIO;}
		}

		public int DigitalIoNumber
		{
			get {return m_DioNumber;}
		}

		public string this[int key]
		{
			get
			{
				// return our human readable value
				return m_FunctionList.GetHumanReadable(m_DigIns[key, USRINDEX]);
			}
			set
			{
				// ok, get the value
				string val = m_FunctionList.GetMachineReadable(value);
				// An empty machine value means the name has no match in the list, and the value is
				// rejected.
				if(val.Length > 0)
				{
					// ok, save it out to our list
					m_DigIns[key, USRINDEX] = val;

					// and mark us as dirty
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList FunctionList
		{
			get {return m_FunctionList;}
		}

		public TextList ScaleSourceList
		{
			get {return m_ScaleSourceList;}
		}

		public string Function
		{
			get
			{
				// return our human readable value
				return m_FunctionList.GetHumanReadable(m_Function[USRINDEX]);
			}
			set
			{
				// ok, get the value
				string val = m_FunctionList.GetMachineReadable(value);
				// The human-readable name is stored as its machine value, and a name not found in
				// the list throws.
				if(val.Length > 0)
				{
					// ok, save it out to our list
					m_Function[USRINDEX] = val;

					// and mark us as dirty
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string Source
		{
			get
			{
				// return our human readable value
				return m_ScaleSourceList.GetHumanReadable(m_ScaleSource[USRINDEX]);
			}
			set
			{
				// ok, get the value
				string val = m_ScaleSourceList.GetMachineReadable(value);
				// The same rule as Function applies: only names in the scale source list are
				// accepted.
				if(val.Length > 0)
				{
					// ok, save it out to our list
					m_ScaleSource[USRINDEX] = val;

					// and mark us as dirty
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		#endregion
	}
}
