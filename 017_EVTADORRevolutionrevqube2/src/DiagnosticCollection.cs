/*
 * A single shared object that owns one Diagnostic per scale and also holds two noise settings that
 * are common to all scales and carry no per-scale header. Load, GetFromIndicator, ReloadDefaults,
 * GetConfigData and GetPrintData first pass the call to every child in index order and then handle
 * the noise values. IsDirty combines this object's own flag with those of the children, and
 * MarkAsNotDirty clears them all. The noise defaults are parsed once in the constructor instead of
 * in LoadFactoryDefaults. Create returns the stored instance until Dispose clears it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	public class DiagnosticCollection : IndicatorChildBase, IDisposable,
		IReloadDefaults, IChildPrint, IEnumerable
	{
		private Diagnostic[] m_childList;						// Stores our decendants	
		private double[]m_noiseThreshold = new double[2];
		private int[]	m_noiseTime = new int[2];
		
		/// <summary>
		/// Allowed ranges
		/// </summary>
		private const double MIN_NOISE_THRESHOLD = 0.01;
		private const double MAX_NOISE_THRESHOLD = 1000.00;		// 0.01-1000.00 grams
		private const int MIN_NOISE_TIME = 1;
		private const int MAX_NOISE_TIME = 300;					// 1-300 seconds

		private const string NOISETHRESH 	= "DIA.NOISE.THRESH";
		private const string NOISETIME 		= "DIA.NOISE.TIME";
		
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Diagnostics']";
		/// <summary>
		/// Shared across all callers. It stays set until Dispose, so later Create calls reuse it.
		/// </summary>
		private static DiagnosticCollection m_singletonInstance;


		#region Constructor(s) and factory methods

		private DiagnosticCollection(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			// The children are numbered 0 to N-1, which gives the headers SC1 to SCN.
			m_childList = new Diagnostic[Indicator.NumberOfScaleDiagnostics];
			for (int i = 0; i < Indicator.NumberOfScaleDiagnostics; i++)
			{
				m_childList[i] = new Diagnostic(i, xmlDoc, indicator);
			}

			// These parses are not wrapped in a try block, so a bad default propagates out of
			// Create and no instance is stored.
			m_noiseThreshold[DEFINDEX] = Double.Parse(GetDefaultValue(NOISETHRESH), System.Globalization.CultureInfo.InvariantCulture);
			m_noiseTime[DEFINDEX] = int.Parse(GetDefaultValue(NOISETIME), System.Globalization.CultureInfo.InvariantCulture);
			m_noiseThreshold[USRINDEX] = m_noiseThreshold[DEFINDEX];
			m_noiseTime[USRINDEX] = m_noiseTime[DEFINDEX];
		}


		/// <summary>
		/// Singleton factory.
		/// </summary>
		/// <param name="xmlDoc">XML DOC containing the configuration info.</param>
		/// <param name="indicator">The indicator that we are working with.</param>
		/// <returns>DiagnosticCollection object.</returns>
		public static DiagnosticCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
			// Once an instance exists, the xmlDoc and indicator arguments of later calls are
			// ignored.
			if (m_singletonInstance == null)
				m_singletonInstance = new DiagnosticCollection(xmlDoc, indicator);

			return m_singletonInstance;
		}

		public void Dispose()
		{
			// Only drops the static reference, so the next Create builds a new collection from its
			// arguments.
			m_singletonInstance = null;
		}


		#endregion


		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		public override string Save()
		{
			// Clears this object and every child before the base Save runs.
			MarkAsNotDirty();
			return base.Save ();
		}

		/// <summary>
		/// Routine to return a string of data to configure this object.
		/// </summary>
		/// <param name="savingToFile"></param>
		/// <returns></returns>
		protected internal override string GetConfigData(bool savingToFile)
		{
			StringBuilder sbData = new StringBuilder(MaxPrintLength);

			// Each child's block is followed by a blank line. The two noise lines come last and
			// use bare mnemonics, for example "DIA.NOISE.TIME=5".
			foreach (Diagnostic child in m_childList)
			{
				sbData.Append(child.GetConfigData(false));
				sbData.Append("\r\n");
			}
			sbData.Append(NOISETHRESH + "=" + m_noiseThreshold[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
			sbData.Append(NOISETIME + "=" + m_noiseTime[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");

			return sbData.ToString();
		}

		internal override void MarkAsNotDirty()
		{
			// The children are cleared first because IsDirty is computed from them and this object.
			foreach (Diagnostic child in m_childList)
			{
				child.MarkAsNotDirty();
			}
			base.MarkAsNotDirty();
		}

		/// <summary>
		/// Does nothing: the noise defaults are set in the constructor, and each child loads its
		/// own defaults.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			return;
		}

		public override bool Load(ListDictionary dicConfig)
		{
			// Every child is loaded even after one of them fails, and the result is false if any
			// child returned false. The noise values are loaded afterwards but do not affect the
			// result.
			bool success = true;

			foreach (Diagnostic child in m_childList)
			{
				bool loadSuccess = child.Load(dicConfig);
				if (success && !loadSuccess)
				{
					success = false;
				}
			}

			LoadParmValueArray(dicConfig, NOISETHRESH, m_noiseThreshold);
  			LoadParmValueArray(dicConfig, NOISETIME, m_noiseTime);

			return success;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool success = true;

			foreach (Diagnostic child in m_childList)
			{
				bool loadSuccess = child.GetFromIndicator(IndicatorComm);
				if (success && !loadSuccess)
				{
					success = false;
				}
			}
			// Runs after all the children, whatever their results were.
			LoadParmValueArray(IndicatorComm, NOISETHRESH, m_noiseThreshold);
			LoadParmValueArray(IndicatorComm, NOISETIME, m_noiseTime);

			return success;
		}

		/// <summary>
		/// The children mark themselves dirty. The noise reset does not call MarkAsDirty, so
		/// IsDirty reports the reset through the children.
		/// </summary>
		public void ReloadDefaults()
		{
			foreach (Diagnostic child in m_childList)
			{
				child.ReloadDefaults();
			}

			m_noiseThreshold[USRINDEX]  = m_noiseThreshold[DEFINDEX];
			m_noiseTime[USRINDEX]		= m_noiseTime[DEFINDEX];
		}

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sbData = new StringBuilder(MaxPrintLength);

			sbData.Append(pc.SectionToken);
			sbData.Append("Diagnostic Configuration");
			sbData.Append("\r\n");
			foreach (Diagnostic child in m_childList)	
			{
				sbData.Append(child.GetPrintData(pc));
			}
			sbData.Append("Noise Threshold: " + NoiseThreshold.ToString() + "\r\n");
			sbData.Append("Noise Time: " + NoiseTime.ToString() + "\r\n");
			sbData.Append("\r\n\r\n");

			return sbData.ToString();
		}

		#region Enumerator member methods (and helper)

		public IEnumerator GetEnumerator() 
		{
			// The enumerator is given this collection's own array, so it walks the live children
			// in index order.
			return new DiagnosticEnumerator(m_childList);
		}

		#endregion


		#region Properties

		public Diagnostic this[int index]	//Default indexer property
		{
			// The index is zero-based; an index outside 0 to N-1 throws IndexOutOfRangeException.
			get {return m_childList[index];}
		}

		/// <summary>
		/// The children and this object are checked. A change to NoiseThreshold or NoiseTime alone
		/// makes this return true.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				/* We are dirty if we or any of our contained children are dirty */
				bool AmIDirty = base.IsDirty;
				foreach (Diagnostic child in m_childList)
				{
					AmIDirty = AmIDirty || child.IsDirty;
				}

				return AmIDirty;
			}	
		}

		public double NoiseThreshold
		{
			get { return m_noiseThreshold[USRINDEX]; }
			set 
			{
				// The minimum is 0.01, so a threshold of 0 throws.
				if ((value < MIN_NOISE_THRESHOLD) || (value > MAX_NOISE_THRESHOLD))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_noiseThreshold[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int NoiseTime
		{
			get { return m_noiseTime[USRINDEX]; }
			set 
			{
				if ((value < MIN_NOISE_TIME) || (value > MAX_NOISE_TIME))
					throw(new ArgumentOutOfRangeException("Value out of range"));
				m_noiseTime[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		#endregion


	}
}
