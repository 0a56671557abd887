using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v308.Ticket;
using Revolution.Testing;
using Xunit;
using Rev1280 = EVTADOR.Revolution.rev1280.v308.Indicator;

namespace rev1280.Tests
{
    /// <summary>
    /// Jobs that run through the sibling parts' classes linked into the module (007, 022, 073), through
    /// Revolution's own menu handlers with the module loaded from the program folder.
    /// </summary>
    [Collection("Revolution")]
    public class LinkedSiblingTests : IDisposable
    {
        private readonly RevolutionApp m_revolution = new RevolutionApp(JobTests.Dll);
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev1280-" + Path.GetRandomFileName());

        public LinkedSiblingTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        private void Import920File(string content, string section)
        {
            string config920 = Path.Combine(m_folder, "scale.920");
            File.WriteAllText(config920, content);
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, config920));
            Ui.WhenShown("ImportFileForm", form =>
            {
                Ui.Field<CheckBox>(form, section).Checked = true;
                Ui.Call(form, "btnImport_Click", null, EventArgs.Empty);
            });
            m_revolution.Form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().First(m => m.Text == "Import 920i File").PerformClick();
        }

        /// <summary>Import 920i File, Ticket Formats: the audit ticket, which has no format, takes the file's audit port.</summary>
        [Fact]
        public void A920iImportWithAnAuditFormatTakesTheAuditPort()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Import920File("HARDWARE=0,0,0,0,0,0\r\nAUD.FMT=AUDIT\r\nAUD.FMT.PORT=PORT2\r\n", "chkTickets");
            Assert.Equal("Port 2", module.Tickets.Cast<Ticket>().Single(t => t.TicketType == TicketType.Audit).Port1);
        }

        /// <summary>7 Inch Display Editor: dropping the widget list's "No Selection" entry on the screen adds no widget.</summary>
        [Fact]
        public void DroppingNoSelectionOnTheDisplayEditorAddsNoWidget()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("7 Inch Display Editor");
            var noSelection = new DataObject(Ui.Field<ListView>(screen, "widgetList").Items[0]);
            Ui.Call(screen, "displayEditor_DragDrop", Ui.Field<PictureBox>(screen, "displayEditor"),
                    new DragEventArgs(noSelection, 0, 200, 200, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Empty(module.Widgets);
        }

        /// <summary>
        /// Scale, the secondary multiplier's Select button: Grains -> Kilograms gives the screen
        /// 0.0000648 kg a grain, not a six-decimal 0.000065.
        /// </summary>
        [Fact]
        public void TheMultiplierDialogGivesGrainsToKilogramsInFull()
        {
            m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("Scale");
            Ui.WhenShown("ScaleFormatMultiplierForm", form =>
            {
                Ui.Field<ListView>(form, "lvwUnits").Items.Cast<ListViewItem>().First(i => i.Text == "Grains -> Kilograms").Selected = true;
                Ui.Press(form, "OK");
            });
            Ui.Call(screen, "btnSelectSecMultiplier_Click", null, EventArgs.Empty);
            Assert.Equal(6.479891E-5, double.Parse(Ui.Field<TextBox>(screen, "txtSecMultiplier").Text, CultureInfo.CurrentCulture), 7);
        }

        /// <summary>
        /// Comm Ports, the cyleDex on port 1 under a decimal-comma culture: its scale's zero range
        /// is saved with a point, as the template and a reload read it.
        /// </summary>
        [Fact]
        public void ACyleDexZeroRangeIsSavedWithAPointUnderACommaCulture()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                module.JunctionBoxes.GetJunctionBox("#PORT1").CyleDex.ScalesChild[0].ZeroRange = 1.5;
                string saved = File.ReadAllText(m_revolution.SaveAs(Path.Combine(m_folder, "cyledex.rev")));
                Assert.Contains("ZRANGE=1.5", saved);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
