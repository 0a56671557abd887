namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The 710's ticket formats. TicketData keeps one TktFormat of each kind; CustomSave writes the
	/// member names (eGROSS, ...) and CustomLoad matches them back.
	/// </summary>
	public enum eTicketType
	{
		eNONE	= -1,
		eGROSS	= 0,
		eNET	= 1,
		eEDP	= 2,
		eSPT	= 3,
		eHDR	= 4,
		eTRWIN	= 5,
		eTRWOUT	= 6
	}
}
