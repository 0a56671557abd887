/*
 * Child contract for sending data to and getting data from an indicator over IIndicatorComm, with
 * a bool result for each direction.
 */
namespace EVTADOR.Revolution.Interfaces
{
	public interface IChildSync
	{
		bool SendToIndicator(IIndicatorComm indicatorComm);		
		bool GetFromIndicator(IIndicatorComm indicatorComm);		
	}
}
