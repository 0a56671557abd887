/*
 * Exposes five value properties and five counts properties, all read-write strings, so any
 * conversion to numbers is left to implementers or callers.
 */
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Windows.Forms;
using EVTADOR.WiFi.WizardWorks;
 
namespace EVTADOR.Revolution.revqube2 {
	public interface ILinearCalibration {
		string LinearValue1 { get; set; }
		string LinearValue2 { get; set; }
		string LinearValue3 { get; set; }
		string LinearValue4 { get; set; }
		string LinearValue5 { get; set; }
		string LinearCounts1 { get; set; }
		string LinearCounts2 { get; set; }
		string LinearCounts3 { get; set; }
		string LinearCounts4 { get; set; }
		string LinearCounts5 { get; set; }
	}
}
