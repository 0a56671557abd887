using System.Linq;
using System.Windows.Forms;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Packet = EVTADOR.Revolution.revqube.v313.Packet;

namespace revqube.v313.Tests
{
    /// <summary>
    /// The module's Interactive menu (load cell matching, calibration, status monitoring): each
    /// dialog opened from MainForm's menu bar and run against the stand-in, on a setup whose
    /// Platform 1 carries cells A1 and A2; the stand-in holds what each dialog reads first.
    /// </summary>
    [Collection("Revolution")]
    public class InteractiveTests
    {
        private static RevolutionApp Start(StandInDevice device)
        {
            var app = new RevolutionApp(JobTests.Dll);
            app.NewDocument();
            JobTests.AssignCells(app, "Hopper");
            app.Connect(device);
            return app;
        }

        /// <summary>An item of one of the Interactive menu's submenus, clicked; its dialog's actions run first (set with WhenShown).</summary>
        private static void Choose(RevolutionApp app, string submenu, string item)
        {
            MenuItem interactive = app.Form.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "&Interactive");
            interactive.MenuItems.Cast<MenuItem>().Single(m => m.Text == submenu).MenuItems.Cast<MenuItem>().Single(m => m.Text == item).PerformClick();
            Ui.EndWaits();
        }

        /// <summary>Calibration: the linear calibration runs its steps (zero, then a weight) and finishes with the cyleDex's new calibration read back; the theoretical calibration, which the stand-in cannot perform, shows the reason of its NAK.</summary>
        [Fact]
        public void TheLinearAndTheoreticalCalibrationsRunFromTheInteractiveMenu()
        {
            using (var device = JobTests.Device())
            using (RevolutionApp app = Start(device))
            {
                device.KeepPacket(JobTests.Body(((EVTADOR.Revolution.revqube.v313.Indicator)app.Indicator).Calibrations[0].BuildCalWritePacket()));
                string started = null, zero = null, span = null, finished = null;
                Ui.WhenShown("FactoryCalibrationForm", form =>
                {
                    Ui.Find<ListView>(form, "platformList").Items[0].Selected = true;
                    Ui.Press(form, "Start");
                    started = Ui.Find<Label>(form, "startFeedback").Text;
                    Control[] rows = Enumerable.Range(1, 2).Select(i => Ui.Find<Control>(form, "factoryCalibrationControl" + i)).ToArray();
                    Ui.Find<Button>(rows[0], "btnMeasure").PerformClick();
                    zero = Ui.Find<Label>(rows[0], "lblStatus").Text;
                    Ui.Find<TextBox>(rows[1], "txtWeight").Text = "100";
                    Ui.Find<Button>(rows[1], "btnMeasure").PerformClick();
                    span = Ui.Find<Label>(rows[1], "lblStatus").Text;
                    Ui.Press(form, "Finish");
                    finished = Ui.Find<Label>(form, "finishFeedback").Text;
                    form.Close();
                });
                int before = device.Commands.Length;
                Choose(app, "&Calibration", "&Linear Platform Calibration...");
                Assert.Equal(new[] { "Completed", "Completed", "Completed", "Completed" }, new[] { started, zero, span, finished });
                byte[] weight;
                Packet.EncodeFloat(out weight, 100);
                Assert.Equal("68 82 80 02 " + System.BitConverter.ToString(weight).Replace('-', ' '), device.Commands[before + 5]);
                Assert.Equal("68 80 80", device.Commands.Last());

                string status = null;
                Ui.WhenShown("TheoreticalCalForm", form =>
                {
                    Ui.Press(form, "Calibrate");
                    status = Ui.Find<Label>(form, "lblStatus").Text;
                    form.Close();
                });
                Choose(app, "&Calibration", "&Theoretical Calibration...");
                Assert.Equal("Bad command. (x80)", status);
                Assert.Equal("68 83 80", device.Commands.Last());
            }
        }

        /// <summary>Load Cell Matching, Manual Adjustments: a cell's increase sends its raised normalization value to the cyleDex and reads the cell back.</summary>
        [Fact]
        public void ManualAdjustmentsSendTheCellsNewNormalization()
        {
            using (var device = JobTests.Device())
            using (RevolutionApp app = Start(device))
            {
                var rev = (EVTADOR.Revolution.revqube.v313.Indicator)app.Indicator;
                device.KeepPacket(JobTests.Body(rev.Cells.getCell(0, 0).BuildInitPacket()));
                device.KeepPacket(JobTests.Body(rev.Cells.getCell(1, 0).BuildInitPacket()));
                string feedback = null;
                Ui.WhenShown("LCMManualAdjustForm", form =>
                {
                    Ui.Find<ListView>(form, "lvwPlatform").Items[0].Selected = true;
                    Ui.Press(form, "Start");
                    feedback = Ui.Find<Label>(form, "lblFeedback").Text;
                    Ui.Find<Button>(form, "btnIncrease").PerformClick();
                    form.Close();
                });
                int before = device.Commands.Length;
                Choose(app, "&Load Cell Matching", "&Manual Adjustments...");
                Assert.Equal("Initialization complete", feedback);
                float raised = rev.Cells.getCell(0, 0).NormalizationValue;
                Assert.True(raised > 1f);
                Assert.Equal(new[] { "61 80 00", "61 80 01", "61 81 00", "61 80 00" }, device.Commands.Skip(before).Select(c => c.Substring(0, 8)));
                Assert.Contains(JobTests.Body(rev.Cells.getCell(0, 0).BuildInitPacket()), device.Packets);
            }
        }

        /// <summary>Status Monitoring: the cells, platforms and systems dialogs show the readings the cyleDex answers their status requests with.</summary>
        [Fact]
        public void StatusMonitoringShowsTheCyleDexsReadings()
        {
            using (var device = JobTests.Device())
            using (RevolutionApp app = Start(device))
            {
                byte[] value;
                Packet.EncodeFloat(out value, 1234.5f);
                device.KeepPacket(new byte[] { 0x61, 0x82, 0x00, 0x80, 0, 0 }.Concat(value).ToArray());
                device.KeepPacket(new byte[] { 0x62, 0x82, 0x80, 0x81, 0 }.Concat(value).ToArray());
                device.KeepPacket(new byte[] { 0x63, 0x82, 0x80, 0x81, 0 }.Concat(value).ToArray());
                foreach (var dialog in new[] { new[] { "&Load Cells...", "cellDiagForm", "cellsList" }, new[] { "&Platforms...", "platformDiagForm", "itemList" }, new[] { "&Systems...", "systemDiagForm", "itemList" } })
                {
                    string[] row = null;
                    Ui.WhenShown(dialog[1], form =>
                    {
                        Ui.Press(form, "Refresh");
                        row = Ui.Find<ListView>(form, dialog[2]).Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
                        form.Close();
                    });
                    Choose(app, "&Status Monitoring", dialog[0]);
                    Assert.Contains("1234.5", row);
                }
            }
        }
    }
}
