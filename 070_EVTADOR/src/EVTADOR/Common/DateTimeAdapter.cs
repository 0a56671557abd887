namespace EVTADOR.Common
{
	/// <summary>
	/// IDateTime over the system clock.
	/// </summary>
	public class DateTimeAdapter : IDateTime
	{
	}
}
