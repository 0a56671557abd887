/*
 * Wraps the CustomParms dataset of a Revolution indicator XML document as one shared object that
 * Create builds once and Dispose releases, and prints only a section heading for it.
 */
namespace EVTADOR.Revolution.rev820.v311.v311 
{
	using System;
	using System.Xml;
	using System.Text;
	using System.Windows.Forms;
	using EVTADOR.Base;
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.rev820.v311.Base;
	using EVTADOR.Revolution.rev820.v311.Globals;
	using EVTADOR.Revolution.rev820.v311.Controls.Forms;
	using EVTADOR.Revolution.rev820.v311.Controls;
	using EVTADOR.Revolution.rev820.v311.Components;
public class CustomParameters : IndicatorChildBase, IChildPrint, IDisposable {
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CustomParms']";
		private static CustomParameters m_singletonInstance = null;

		private CustomParameters ( XmlDocument xmlDoc, Indicator indicator ) : base ( xmlDoc, XPATH, indicator, 32 ) {}
		public static CustomParameters Create ( XmlDocument xmlDoc, Indicator indicator ) {
			// Later calls return the first instance unchanged, so their xmlDoc and indicator
			// arguments are ignored until Dispose resets the field.
			if ( m_singletonInstance == null ) { m_singletonInstance = new CustomParameters ( xmlDoc, indicator ); }
			return m_singletonInstance;
		}

		#region IChildPrint Members
		string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData ( IPrintController pc ) {
			StringBuilder sb = new StringBuilder ( IndicatorChildBase.MaxPrintLength );

			// The output is the controller's section token, the heading and a CRLF; no parameter
			// values are printed.
			sb.Append ( pc.SectionToken + "Custom Parameters\r\n" );
			return sb.ToString ();
		}
		#endregion

		#region IDisposable Members
		public void Dispose () {
			// Clearing the field lets the next Create build a new instance from its arguments.
			m_singletonInstance = null;
		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns the number of CustomParameters (sub-nodes) available.
		/// </summary>
		public int MaxCustomParameters { get { return Parameters.Count; } }
		#endregion
	}
}
