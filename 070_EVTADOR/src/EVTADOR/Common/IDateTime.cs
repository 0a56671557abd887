namespace EVTADOR.Common
{
	/// <summary>
	/// The system clock as a service, so a class can be handed another clock (registered by the
	/// iRite Editor's container).
	/// </summary>
	public interface IDateTime
	{
	}
}
