// From 033_EVTADORRevolutionrev820v314/src/Ticket/TicketType.cs, namespace renamed.
namespace EVTADOR.Revolution.revcw90.v313.Ticket
{
	/// <summary>
	/// Lists the kinds of ticket, with None last; a field of this type that is never assigned holds
	/// Gross, because Gross is the zero value.
	/// </summary>
	public enum TicketType
	{
		Gross,
		Net,
		Count,
		EDP,
		Setpoint,
		Header,
		TruckIn,
		TruckOut,
		Auxiliary,
		Header1,
		Header2,
        Accumulator,
        TruckRegister,
        Alert,
        Audit,
        Buffer,
        Pallet,
        Total,
        PartCount,
        None
	}
}
