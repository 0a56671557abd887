using System.Runtime.CompilerServices;

// The tests drive the grid's keyboard path (TicketGrid.HandleKey) as a key press does.
[assembly: InternalsVisibleTo("RvTicket.Tests")]
