namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The five linearization points of a scale calibration (WLIN.Vn weights, WLIN.Fn counts),
	/// as the calibration screen reads and writes them.
	/// </summary>
	public interface ILinearCalibration
	{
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
