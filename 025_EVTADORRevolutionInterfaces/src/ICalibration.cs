using System.Windows.Forms;

namespace EVTADOR.Revolution.Interfaces
{
	/// <summary>
	/// Interface for the IR-xx Calibration wizard contained in the Scale Setup interface. 
	/// </summary>
	public interface ICalibration
	{
		/// <summary>
		/// The wizard uses the given connection for all calibration commands; it must already be
		/// connected.
		/// </summary>
		void Show(IIndicatorComm indicatorComm);
	}
}
