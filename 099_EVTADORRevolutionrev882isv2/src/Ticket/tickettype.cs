/*
 * TicketType.cs
 * 
 * Ticket type enumeration for all 882 general purpose black-box ticket printing family.
 */

using System;

namespace EVTADOR.Revolution.rev882is.v2.Ticket 
{
	/// <summary>
	/// Type of print ticket to generate
	/// </summary>
	public enum TicketType
	{
		/// <summary>
		/// Values run implicitly from Gross = 0 to None = 19, so inserting shifts later members.
		/// </summary>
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
