namespace EVTADOR.Data.UnitOfWork
{
	/// <summary>
	/// One unit of work against a data store (registered with the container by the program).
	/// </summary>
	public interface IUnitOfWork
	{
	}
}
