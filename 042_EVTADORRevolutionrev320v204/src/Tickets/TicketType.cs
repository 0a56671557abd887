// From 047_EVTADORRevolutionrev320isplus/src/Tickets/TicketType.cs, namespace renamed: TicketData uses it and no rev320 part holds it.
using System;

namespace EVTADOR.Revolution.rev320.v204.Tickets
{
	public enum TicketType {Gross, Net, Count, EDP, Setpoint, Header, TruckIn, TruckOut, Auxiliary, 
		/// <summary>
		/// None is the last member. The values follow declaration order, starting with Gross at
		/// zero.
		/// </summary>
		Header1, Header2, Accumulator, TruckRegister, Alert, Audit, Buffer, Pallet, Total, PartCount, None};
}
