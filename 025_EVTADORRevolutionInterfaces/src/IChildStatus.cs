/*
 * Lets a caller hand a child a status text string through one method.
 */
namespace EVTADOR.Revolution.Interfaces
{
	public interface IChildStatus
	{
		void UpdateStatusText(string content);
	}
}
