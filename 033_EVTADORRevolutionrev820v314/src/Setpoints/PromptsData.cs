using System;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Data;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
	/// <summary>
	/// Prompt Data Class
	/// </summary>
	public sealed class PromptsData : IndicatorChildBase, IChildPrint, IDisposable
	{
		/// <summary>
		/// Selects the Prompts dataset from the indicator XML document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";

		/// <summary>
		/// Create the PromptsData constructor
		/// </summary>
		/// <param name="xmlDoc">Indicator XML Data</param>
		/// <param name="indicator">indicator entity</param>
		private PromptsData(System.Xml.XmlDocument xmlDoc, Indicator indicator) 
			: base(xmlDoc, XPATH, indicator, 60)
		{
		}

		// Singleton Instance
		private static PromptsData m_singletonInstance=null;
		/// <summary>
		/// Use this method to create the Prompts Data. This will ensure that only one instance of the
		/// prompts data classes will exist at any given time.
		/// </summary>
		/// <param name="xmlDoc">Indicator XML Data</param>
		/// <param name="indicator">indicator entity</param>
		/// <returns>An indicator prompts data class</returns>
		public static PromptsData Create(System.Xml.XmlDocument xmlDoc, Indicator indicator)
		{
			// Later calls return the first instance and ignore their arguments until Dispose
			// clears it.
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new PromptsData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Setup the String Builder
			System.Text.StringBuilder t = new System.Text.StringBuilder(IndicatorChildBase.MaxPrintLength);

			// Setup the Print Header and Title information
			t.Append(pc.SectionToken + "Prompts\r\n");

			// Print the Options
			for (int i=0; i<Parameters.Count; i++)
			{
				t.Append("Prompt#" + (i+1).ToString() + ": ");
				t.Append(Parameters[String.Format("PROMPT#{0}", i+1)].ToString());
				t.Append("\r\n");
			}
			t.Append("\r\n");

			// Return the Print Information
			return t.ToString();
		}
		#endregion

		public void Dispose()
		{
			// Only clears the shared instance, so the next Create builds a new one from its own
			// arguments.
			m_singletonInstance = null;
		}

		/// <summary>
		/// Get the number of prompts in the class
		/// </summary>
		public int MaxPrompts
		{
			// Equals the number of parameters, so every parameter in the dataset counts as one
			// prompt.
			get {return Parameters.Count;}
		}

	}

}
