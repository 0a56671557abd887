/*
 * Holds the settings of three digital inputs for an indicator, each as a pair of factory default
 * and user value, both stored in machine-readable form. One shared TextList built from the DIGIN1
 * entry maps those codes to display names for all inputs. Values arrive from factory defaults, a
 * loaded configuration dictionary or the indicator, and leave as "DIGINn=value" lines, print text
 * or through the indexer used by the editor. Create hands out a single shared instance until
 * Dispose clears it.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Text;
using System.Diagnostics;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{
	public sealed class DigioData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		private const int MAX_DIGINS = 3;
		private string[,] m_DigIns = new string[MAX_DIGINS, 2];
		/// <summary>
		/// Static, so every instance shares the list last built by LoadLists.
		/// </summary>
		private static TextList m_Functions = null;

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
		private const string DIGINBASE = "DIGIN";

		#region Constructors
		private DigioData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}
		#endregion

		#region Create
		private static DigioData m_singletonInstance = null;
		/// <summary>
		/// After the first call the arguments are ignored and the existing instance is returned.
		/// </summary>
		public static DigioData Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new DigioData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		#endregion

		#region IDisposable interface
		public void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion

		#region Overrides and Abstracts
        protected internal override string ObjectName()
        {
            return "Digital I/O Data";
        }

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// ReloadDefaults marks the object dirty, so MarkAsNotDirty must come after it for freshly
		/// loaded defaults to read as unchanged.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				for (int i = 0; i < MAX_DIGINS; i++)
				{
					m_DigIns[i, DEFINDEX] = GetDefaultValue(DIGINBASE + (i + 1).ToString());
				}
				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch (Exception fatal)
			{
				Trace.WriteLine(fatal.ToString());
			}
		}

		private void LoadLists()
		{
			try
			{
				// The DIGIN1 lists serve as the function list for every input.
				m_Functions = new TextList(GetHRValue("DIGIN1"), GetMRValue("DIGIN1"));
			}
			catch (Exception fatal)
			{
				Trace.WriteLine(fatal.ToString());
			}
		}

        /// <summary>
        /// Produces one line per input, e.g. "DIGIN1=" followed by the user value and CRLF.
        /// </summary>
        protected internal override string GetConfigData()
		{
            StringBuilder buf = new StringBuilder(MaxDataLength);
			for (int i = 0; i < MAX_DIGINS; i++)
			{
				buf.Append(DIGINBASE + (i + 1).ToString() + "=" + m_DigIns[i, USRINDEX].ToString() + "\r\n");
			}
			return buf.ToString();
		}

		private bool VerifyParameters()
		{
			bool isGood = true;
			StringBuilder buf = new StringBuilder();
			for (int i = 0; i < MAX_DIGINS; i++)
			{
				if (m_DigIns[i, DEFINDEX].ToString().Length == 0)
				{
					buf.Append("Empty Parameter - DIGIN" + (i + 1).ToString() + "\n");
				}
			}

			// A list of one entry or fewer is reported as empty.
			if (m_Functions.Count <= 1)
			{
				buf.Append("Empty Textlist  - DIGIN\n");
			}

			if (buf.Length > 0)
			{
				Trace.WriteLine(buf.ToString());
				isGood = false;
			}
			return isGood;
		}

		#endregion

		#region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            for (int i = 0; i < MAX_DIGINS; i++)
            {
                m_DigIns[i, USRINDEX] = m_DigIns[i, DEFINDEX];
            }
            MarkAsDirty();
        }
		#endregion

		#region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
		{
            StringBuilder buf = new StringBuilder(MaxPrintLength);
			buf.Append(pc.SectionToken + "Digital I/O\r\n");
			buf.Append(pc.ElementToken + "Digital I/O\r\n");
			for (int i = 0; i < MAX_DIGINS; ++i)
			{
				buf.Append("Digital Input #" + (i + 1).ToString() + ": " + this[i].ToString() + "\r\n");
			}
			return buf.ToString();
		}

		#endregion

		#region Load/Save Methods

		/// <summary>
		/// Only values found in the function list replace the user value; a missing key yields
		/// null, whose Trim throws, and the catch then skips that input and all later ones while
		/// still returning true.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool result = false;

			if (dicConfig != null)
			{
				try
				{
					for (int i = 0; i < MAX_DIGINS; ++i)
					{
						string value = ((string)dicConfig[DIGINBASE + (i + 1).ToString()]).Trim();
						if (m_Functions.IsMachineReadablePresent(value))
						{
							m_DigIns[i, USRINDEX] = value;
						}
					}
				}
				catch
				{
					//ignore
				}
				MarkAsNotDirty();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Responses failing IsValidResponse leave the previous value in place; the result is true
		/// in every case.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool result = true;
			string value = "";
			for (int i = 0; i < MAX_DIGINS; i++)
			{
				value = GetIndicatorParm(IndicatorComm, DIGINBASE + (i + 1).ToString());

				if (IsValidResponse(value))
				{
					m_DigIns[i, USRINDEX] = value;
				}
			}
			MarkAsDirty();
			return result;
		}

		#endregion
		#region Public Members

		public int MaxDigitalInputs
		{
			get { return MAX_DIGINS; }
		}

		/// <summary>
		/// Reads and writes in display names: the getter maps the stored code to its name, and the
		/// setter maps a name to its code, throwing when the list has no code for it.
		/// </summary>
		public string this[int key]
		{
			get
			{
                return m_Functions.GetHumanReadable(m_DigIns[key, USRINDEX]);
			}
			set
			{
				string MachineReadableValue = m_Functions.GetMachineReadable(value);
				if (MachineReadableValue.Length > 0)
				{
					m_DigIns[key, USRINDEX] = MachineReadableValue;
					MarkAsDirty();
					return;
				}
				throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Functions
		{
			get { return m_Functions; }
		}
		#endregion
	}
}
