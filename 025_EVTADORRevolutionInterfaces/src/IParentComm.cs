/*
 * Exposes a single getter that returns an IIndicatorComm reference.
 */
namespace EVTADOR.Revolution.Interfaces
{
	public interface IParentComm
	{
        IIndicatorComm GetCommReference();
	}
}
