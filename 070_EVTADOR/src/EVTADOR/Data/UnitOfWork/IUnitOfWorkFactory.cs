/*
 * Contract for getting an IUnitOfWork through a single Create call.
 */
namespace EVTADOR.Data.UnitOfWork
{
	public interface IUnitOfWorkFactory
	{
		IUnitOfWork Create();
	}
}
