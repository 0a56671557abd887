/*
 * Two ticket editor states, AddEdit and CopyPaste, with implicit values 0 and 1.
 */
namespace EVTADOR.Revolution.rev1280.v308.Ticket
{
	public enum TicketEditorState
	{
		AddEdit,
		CopyPaste
	}
}
