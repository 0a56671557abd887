// From 047_EVTADORRevolutionrev320isplus/src/Scales/ILinearCalibration.cs, namespace renamed: the calibration wizard asks for it and no rev320 part holds it.
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204.Scales
{
	/// <summary>
	/// Linear Calibration interface
	/// </summary>
	public interface ILinearCalibration {
		/// <summary>
		/// Calibration values and counts are held as strings, five of each.
		/// </summary>
		string LinearValue1 {get;set;}
		string LinearValue2 {get;set;}
		string LinearValue3 {get;set;}
		string LinearValue4 {get;set;}
		string LinearValue5 {get;set;}
		string LinearCounts1 {get;set;}
		string LinearCounts2 {get;set;}
		string LinearCounts3 {get;set;}
		string LinearCounts4 {get;set;}
		string LinearCounts5 {get;set;}
	}
}
