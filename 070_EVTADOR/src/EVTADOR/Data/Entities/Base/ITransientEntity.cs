namespace EVTADOR.Data.Entities.Base
{
	/// <summary>
	/// An entity that knows whether it has been stored yet (has an identity).
	/// </summary>
	public interface ITransientEntity
	{
		bool IsTransient { get; }
	}
}
