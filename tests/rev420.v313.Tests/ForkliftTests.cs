using System.IO;
using System.Linq;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;

namespace rev420.v313.Tests
{
    /// <summary>
    /// The 420 forklift variant (041): its comm ports screen and data, started by the rev420 start,
    /// run through Revolution's menus against the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class ForkliftTests : System.IDisposable
    {
        private const string Dll = "rev420.forklift.dll";

        private readonly string m_folder = JobTests.Folder();

        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>File, New: the forklift model loads with its one navigation item, the Comm Ports screen, which shows the template's values and keeps an edit.</summary>
        [Fact]
        public void FileNewLoadsTheForkliftModelOnItsCommScreen()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.forklift.Indicator>();
                Assert.Equal("420 Forklift", rev.IndicatorName);
                Assert.Equal(new[] { "Comm Ports" }, app.NavigationItems.Select(i => i.Text));
                Assert.Equal("CommControl", app.Screen.GetType().Name);
                Assert.Equal("CommControl", app.Open("Comm Ports").GetType().Name);
                app.NavigationMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Comm Ports").PerformClick();
                Assert.Equal("9600", Ui.Find<ListBox>(app.Screen, "lstEDPBaud").Text);
                Assert.Equal("Off", Ui.Find<ListBox>(app.Screen, "serialScaleList").Text);
                Assert.False(rev.IsDirty);

                Ui.Choose(app.Screen, "lstEDPBaud", "2400");
                Assert.True(rev.IsDirty);
                Assert.Equal("2400", rev.CommChild.EDPBaud);
            }
        }

        /// <summary>Save and Open round trip the comm settings; Send Configuration sends them after the config-mode check and Get Configuration reads them back.</summary>
        [Fact]
        public void TheCommSettingsRoundTripThroughAFileAndTheIndicator()
        {
            string file = Path.Combine(m_folder, "forklift.rev");
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.forklift.Indicator>();
                Ui.Choose(app.Screen, "lstEDPBaud", "2400");
                app.SaveAs(file);
                Assert.Contains("EDP.BAUD=2400", File.ReadAllText(file));
                app.OpenFile(file);
                Assert.Equal("2400", Ui.Find<ListBox>(app.Screen, "lstEDPBaud").Text);

                app.Connect(device);
                string status = null;
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");
                Assert.Equal("Download Complete", status);
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "EDP.BAUD=2400" }, device.Commands.SkipWhile(c => c != "GRADS").Take(3));
                Assert.Equal("OFF", device.GetValue("SSCALE"));

                device.Seed(new[] { "EDP.BAUD=4800", "SSCALE=IS10" });
                app.Click("mnuCommUpload_Click");
                Assert.Equal("4800", Ui.Find<ListBox>(app.Screen, "lstEDPBaud").Text);
                Assert.Equal("IS-10", Ui.Find<ListBox>(app.Screen, "serialScaleList").Text);
            }
        }
    }
}
