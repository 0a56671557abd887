using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxRVTICKETLib;
using Xunit;

namespace RvTicket.Tests
{
    /// <summary>
    /// The RvTicket ticket-format editor as the ticket screens drive it: ChangeFormat loads a
    /// ticket, keys move the cursor on the grid, edits and print codes go in at the cursor, and
    /// SignalUpdate/GetFormatString hand the edited format back.
    /// </summary>
    public class RvTicketTests
    {
        private static TicketGrid Grid(AxRvTicket ticket)
        {
            return (TicketGrid)ticket.Controls["grid"];
        }

        private static void Keys(AxRvTicket ticket, params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Assert.True(Grid(ticket).HandleKey(key));
            }
        }

        [Fact]
        public void ChangeFormat_GivesTheFormatBackExactly_AndATypedCharacterLandsAtTheCursor()
        {
            const string format = "<H1><NL>GROSS<SP3><G/A><NL>TARE  <T><NL2>\x1bq<TI> < <DA><NL>";
            var headers = new List<short>();
            var updates = new List<string>();
            using (var ticket = new AxRvTicket())
            {
                ticket.GetHeader += (s, e) => { headers.Add(e.iHeaderNbr); e.sHeaderFmt = "ACME<NL>MAIN ST"; };
                ticket.SignalUpdate += (s, e) => updates.Add(ticket.GetFormatString());
                ticket.IndicatorModel(1280);

                ticket.ChangeFormat(0, 30, 12, format);
                Assert.Equal(format, ticket.GetFormatString());
                Assert.Equal(new short[] { 1 }, headers);
                Assert.Equal(new[] { format }, updates);

                // The header takes two rows; past it, down into <SP3>, then the end of the GROSS row.
                Keys(ticket, System.Windows.Forms.Keys.Down, System.Windows.Forms.Keys.Down, System.Windows.Forms.Keys.End);
                Assert.True(Grid(ticket).HandleChar('X'));

                string edited = "<H1><NL>GROSS<SP3><G/A>X<NL>TARE  <T><NL2>\x1bq<TI> < <DA><NL>";
                Assert.Equal(edited, ticket.GetFormatString());
                Assert.Equal(edited, updates.Last());
            }
        }

        [Fact]
        public void InsertPrintCodes_GoesInAtTheCursorCell_PaddingFreeCells()
        {
            var coords = new List<string>();
            using (var ticket = new AxRvTicket())
            {
                ticket.CoordDisplay += (s, e) => coords.Add(e.nRow + "," + e.nColumn);
                ticket.ChangeFormat(0, 30, 10, "GROSS<G><NL>TARE<T><NL2>NET<N><NL>");

                // On <T>: the codes go in before it and the cursor stays on it.
                Keys(ticket, System.Windows.Forms.Keys.Down, System.Windows.Forms.Keys.Right, System.Windows.Forms.Keys.Right,
                     System.Windows.Forms.Keys.Right, System.Windows.Forms.Keys.Right);
                Assert.True(ticket.InsertPrintCodes("<27><64>"));
                Assert.Equal("GROSS<G><NL>TARE<27><64><T><NL2>NET<N><NL>", ticket.GetFormatString());
                Assert.Equal("2,13", coords.Last());

                // On the empty row inside <NL2>: the break is split and the gap filled with spaces.
                Keys(ticket, System.Windows.Forms.Keys.Down);
                Assert.True(ticket.InsertPrintCodes("\x1b@"));
                Assert.Equal("GROSS<G><NL>TARE<27><64><T><NL>            \x1b@<NL>NET<N><NL>", ticket.GetFormatString());

                // A cancelled codes dialog inserts nothing.
                Assert.False(ticket.InsertPrintCodes(""));
            }
        }

        [Fact]
        public void DeleteAndBackspace_RemoveWholeCodesAndLineBreaks()
        {
            using (var ticket = new AxRvTicket())
            {
                ticket.ChangeFormat(0, 30, 10, "AB<G><NL2>C<NL>");
                Keys(ticket, System.Windows.Forms.Keys.Right, System.Windows.Forms.Keys.Right, System.Windows.Forms.Keys.Delete);
                Assert.Equal("AB<NL2>C<NL>", ticket.GetFormatString());
                Keys(ticket, System.Windows.Forms.Keys.Delete);
                Assert.Equal("AB<NL>C<NL>", ticket.GetFormatString());
                // At the start of the next row Backspace joins the rows.
                Keys(ticket, System.Windows.Forms.Keys.Down, System.Windows.Forms.Keys.Home, System.Windows.Forms.Keys.Back);
                Assert.Equal("ABC<NL>", ticket.GetFormatString());
            }
        }

        [Fact]
        public void TicketTruncated_CutsAnOverlongFormatAtACode_AndReportsATooSmallGridApart()
        {
            var overruns = new List<short>();
            using (var ticket = new AxRvTicket())
            {
                ticket.TicketTruncated += (s, e) => overruns.Add(e.nOverrun);
                ticket.IndicatorModel(420);

                // 420 formats hold 300 characters; the cut does not leave half a code behind.
                ticket.ChangeFormat(0, 400, 5, new string('A', 299) + "<G><NL>");
                Assert.Equal(new short[] { 1 }, overruns);
                Assert.Equal(new string('A', 299), ticket.GetFormatString());

                // A grid too small for the ticket keeps the format whole.
                overruns.Clear();
                ticket.ChangeFormat(0, 10, 1, "GROSS<G><NL>NET<N><NL>");
                Assert.Equal(new short[] { 2 }, overruns);
                Assert.Equal("GROSS<G><NL>NET<N><NL>", ticket.GetFormatString());
            }
        }

        [Fact]
        public void CutThenUndo_TakesTheSelectionOutAndPutsTheFormatBack()
        {
            using (var ticket = new AxRvTicket())
            {
                ticket.ChangeFormat(0, 30, 10, "GROSS<G><NL>TARE<T><NL>");
                Keys(ticket, System.Windows.Forms.Keys.Down, System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.End);
                Assert.Equal("TARE<T>", ticket.GetSelection());

                ticket.CutToClipboard();
                Assert.Equal("GROSS<G><NL><NL>", ticket.GetFormatString());
                Assert.Equal("GROSS<G><NL>TARE<T><NL>", ticket.GetSavedFormat());

                ticket.UndoClipboardAction();
                Assert.Equal("GROSS<G><NL>TARE<T><NL>", ticket.GetFormatString());
                Assert.Equal("", ticket.GetSavedFormat());
            }
        }
    }
}
