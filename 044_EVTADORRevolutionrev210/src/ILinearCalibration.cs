/*
 * Declares a contract of ten read-write strings: five value entries and five count entries, each
 * numbered one to five.
 */
namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// Summary description for ILinearCalibration.
	/// </summary>
	public interface ILinearCalibration
	{
		string LinearValue1 {get; set;}
		string LinearValue2 {get; set;}
		string LinearValue3 {get; set;}
		string LinearValue4 {get; set;}
		string LinearValue5 {get; set;}
		string LinearCounts1 {get; set;}
		string LinearCounts2 {get; set;}
		string LinearCounts3 {get; set;}
		string LinearCounts4 {get; set;}
		string LinearCounts5 {get; set;}
	}
}
