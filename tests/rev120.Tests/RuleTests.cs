using System;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;

namespace rev120.Tests
{
    /// <summary>The rules rev120's own classes hold: the ticket format's two notations and the consecutive numbers' range.</summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        [Fact]
        public void TheTicketGoesOutInNativeCodesAndComesBackFromAnUploadInTags()
        {
            using (var module = new RevolutionApp(JobTests.Dll))
            {
                var ticket = module.NewDocument<EVTADOR.Revolution.rev120.Indicator>().TicketChild;
                ticket.PrintFormat = "ID<SP5>#<CN><NL12><TI><DA><SU>";
                Assert.Equal("WWPF=ID@S5#@C@L12@t@d@M\r\n", ticket.ToString());

                // An upload answers the format after its WWPF echo, one line a row.
                Assert.True(ticket.ProcessUploadedTicket("WWPF\r\nGROSS@S2@G\r\nNET@N\r\n"));
                Assert.Equal("GROSS<SP2><G><NL>NET<N><NL>", ticket.PrintFormat);
                Assert.Equal("GROSS<SP2><G><NL>NET<N><NL>", Ui.Field<AxRVTICKETLib.AxRvTicket>(module.Open("Ticket Editor"), "AXRevTicket").GetFormatString());
            }
        }

        [Fact]
        public void TheConsecutiveNumbersTakeZeroTo999999AndKeepTheLastGoodValue()
        {
            using (var module = new RevolutionApp(JobTests.Dll))
            {
                var general = module.NewDocument<EVTADOR.Revolution.rev120.Indicator>().GeneralChild;
                Control screen = module.Open("Program");
                ErrorProvider errors = Ui.Field<ErrorProvider>(screen, "ErrorProvider1");
                foreach (string name in new[] { "txtConsNbr", "txtConsNbrStart" })
                {
                    TextBox box = Ui.Find<TextBox>(screen, name);
                    box.Text = "999999";
                    Assert.Equal("", errors.GetError(box));
                    foreach (string refused in new[] { "1000000", "-1", "ten" })
                    {
                        box.Text = refused;
                        Assert.Equal("Value out of range", errors.GetError(box));
                    }
                    Ui.Call(box, "OnLeave", EventArgs.Empty);
                    Assert.Equal("999999", box.Text);
                }
                Assert.Equal(999999, general.ConsecutiveNumber);
                Assert.Equal(999999, general.ConsNumberStartup);
            }
        }
    }
}
