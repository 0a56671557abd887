// From 097_EVTADORRevolutionrev680v116/src/Ticket/TicketType.cs, namespace renamed.
namespace EVTADOR.Revolution.revcounterpart.Ticket
{
	/// <summary>
	/// Ticket kinds. None comes last as the no-ticket value.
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
	}//End of Enumeration
}
