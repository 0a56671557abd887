/*
 * Ticket kinds with implicit values counted from zero, from Gross (0) through None (19).
 */
namespace EVTADOR.Revolution.rev1280.v308.Ticket
{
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
