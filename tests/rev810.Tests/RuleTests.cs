using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.rev810;
using Revolution.Testing;
using Xunit;

namespace rev810.Tests
{
    /// <summary>
    /// The rules of the 810 module's own classes that its jobs rest on: the setpoints' config text
    /// and kind changes, the prompts as setpoint names, the setup file's checks, the scales (the
    /// total scale, ranges, the secondary multiplier) and the calibration kept per scale.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly string m_folder = JobTests.Folder();

        public void Dispose() => Directory.Delete(m_folder, true);

        private static string Block(string config, int setpoint)
        {
            string start = "SETPOINT=" + setpoint + "\r\n";
            int from = config.IndexOf(start);
            int to = config.IndexOf("SETPOINT=", from + start.Length);
            return config.Substring(from, (to < 0 ? config.Length : to) - from);
        }

        /// <summary>Each setpoint kind sends its own settings (band or hysteresis, the preact value only with a preact, the relative's reference, the timer's start and end, no value for a conditional, nothing past an Off's kind); Save and Open bring every setpoint back, its notes with it.</summary>
        [Fact]
        public void EachSetpointKindSendsItsOwnSettingsAndSaveAndOpenBringThemBackWithTheirNotes()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                SetpointsData setpoints = rev.Setpoints;
                app.Open("Setpoint Definition");
                setpoints.ActivateSetpoint(1);
                setpoints.ChangeType(eSptKind.eGross);
                setpoints.Value = 100;
                setpoints.Trip = "In Band";
                setpoints.BandVal = 5;
                setpoints.Preact = "On";
                Ui.WhenShown("SetpointNotesForm", notes =>
                {
                    Ui.Find<TextBox>(notes, "txtNotes").Text = "Fill <the> hopper";
                    Ui.Find<Button>(notes, "btnOK").PerformClick();
                });
                Ui.Call(app.Screen, "btnNotes_Click", null, EventArgs.Empty);
                setpoints.ActivateSetpoint(2);
                setpoints.ChangeType(eSptKind.ePosRel);
                setpoints.RelNbr = "1";
                setpoints.ActivateSetpoint(3);
                setpoints.ChangeType(eSptKind.eTimer);
                setpoints.Value = 50;
                setpoints.End = "2";
                setpoints.ActivateSetpoint(4);
                setpoints.ChangeType(eSptKind.eWaitSS);
                app.SaveAs(file);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            string gross = Block(config, 1);
            Assert.Contains("TRIP=INBAND\r\nVALUE=100\r\nBANDVAL=5\r\nPREACT=ON\r\nPREVAL=0\r\n", gross);
            Assert.DoesNotContain("HYSTER=", gross);
            Assert.DoesNotContain("RELNUM=", gross);
            Assert.Contains("RELNUM=1\r\n", Block(config, 2));
            Assert.DoesNotContain("PREVAL=", Block(config, 2));
            string timer = Block(config, 3);
            Assert.Contains("VALUE=50\r\nSTART=1\r\nEND=2\r\n", timer);
            Assert.DoesNotContain("TRIP=", timer);
            string wait = Block(config, 4);
            Assert.DoesNotContain("VALUE=", wait);
            Assert.Contains("PSHPRINT=", wait);
            Assert.Equal("SETPOINT=5\r\nKIND=OFF\r\n", Block(config, 5));

            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                var rev = (Indicator)app.Indicator;
                Setpoint first = rev.Setpoints.GetSetpoint(1);
                Assert.Equal(new object[] { eSptKind.eGross, 100f, "INBAND", 5f, "ON" }, new object[] { first.Kind, first.Value, first.Trip, first.BandVal, first.Preact });
                Assert.Equal("Fill <the> hopper", first.SetpointDetails);
                Assert.Equal(1, rev.Setpoints.GetSetpoint(2).RelNbr);
                Assert.Equal(2, rev.Setpoints.GetSetpoint(3).End);
                Assert.Equal(eSptKind.eWaitSS, rev.Setpoints.GetSetpoint(4).Kind);
            }
        }

        /// <summary>A change between weight kinds keeps the setpoint's settings, any other change clears them; a batch control kind turns the setpoint's batch on; the screen's New dialog lists every kind but Off and fills the first free setpoint.</summary>
        [Fact]
        public void ChangingASetpointsKindKeepsOrClearsItsSettings()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                SetpointsData setpoints = rev.Setpoints;
                app.Open("Setpoint Definition");
                setpoints.ActivateSetpoint(1);
                setpoints.ChangeType(eSptKind.eGross);
                setpoints.Value = 80;
                setpoints.ChangeType(eSptKind.eNet);
                Assert.Equal(80f, setpoints.GetSetpoint(1).Value);
                setpoints.ChangeType(eSptKind.eInMotion);
                Assert.Equal(0f, setpoints.GetSetpoint(1).Value);
                Assert.Equal("OFF", setpoints.GetSetpoint(1).Batch);
                setpoints.ChangeType(eSptKind.eDelay);
                Assert.Equal("ON", setpoints.GetSetpoint(1).Batch);

                Ui.WhenShown("SetpointAddForm", add =>
                {
                    ListBox kinds = Ui.Find<ListBox>(add, "lstKinds");
                    Assert.Equal(18, kinds.Items.Count);
                    Assert.DoesNotContain("Off", kinds.Items.Cast<string>());
                    kinds.SelectedItem = "-Net";
                    Ui.Find<Button>(add, "btnOK").PerformClick();
                });
                Ui.Call(app.Screen, "btnNew_Click", null, EventArgs.Empty);
                Assert.Equal(eSptKind.eNegNet, setpoints.GetSetpoint(2).Kind);
                Assert.Equal("-Net", Ui.Find<ComboBox>(app.Screen, "cboKind").Text);
            }
        }

        /// <summary>The prompts name the setpoints: the Setpoint Definition screen lists them by name, choosing one sends its number, and a prompt longer than seven characters is refused.</summary>
        [Fact]
        public void ThePromptsNameTheSetpointsAndKeepToSevenCharacters()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                TextBox prompt = Ui.Find<TextBox>(app.Open("Prompts"), "txtPrompt2");
                prompt.Text = "HOPPER";
                prompt.Text = "TOO LONG";
                Assert.Equal("HOPPER", rev.PromptsChild[2]);

                Control screen = app.Open("Setpoint Definition");
                Ui.Choose(screen, "cboKind", "Gross");
                ComboBox names = Ui.Find<ComboBox>(screen, "cmbName");
                Assert.Equal(new[] { "PROMPT1", "PROMPT2", "HOPPER", "PROMPT4" }, names.Items.Cast<string>().Take(4));
                names.SelectedItem = "HOPPER";
                Assert.Contains("NAME=3\r\n", Block(rev.Setpoints.Save(), 1));
            }
        }

        /// <summary>Open refuses a setup of another model, of another indicator version or from another Revolution, as it refuses a changed Config; the setup shown stays as it was.</summary>
        [Fact]
        public void OpenRefusesASetupOfAnotherModelVersionOrRevision()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                Ui.Find<TextBox>(JobTests.Scale(app, 1), "txtGraduations").Text = "5000";
                app.SaveAs(file);
                string changed = Rehashed(File.ReadAllText(file).Replace("GRADS#1=5000", "GRADS#1=7000"));
                string other = Path.Combine(m_folder, "other.rev");
                foreach (string[] header in new[] { new[] { "IndicatorModel value=\"810\"", "IndicatorModel value=\"820\"" },
                                                    new[] { "IndicatorVersion value=\"1.0\"", "IndicatorVersion value=\"2.0\"" },
                                                    new[] { "Revision value=\"", "Revision value=\"9." } })
                {
                    File.WriteAllText(other, changed.Replace(header[0], header[1]));
                    Assert.False(rev.Load(other));
                    Assert.Equal(5000, rev.ScalesChild[1].Grads);
                }
                File.WriteAllText(other, changed);
                Assert.True(rev.Load(other));
                Assert.Equal(7000, rev.ScalesChild[1].Grads);
            }
        }

        /// <summary>The setup with the ConfigHash its Config gives, as Save writes it.</summary>
        private static string Rehashed(string setup)
        {
            var doc = new XmlDocument();
            doc.LoadXml(setup);
            string config = doc.SelectSingleNode("//Indicator/Config").InnerText;
            byte[] hash = new System.Security.Cryptography.SHA1Managed().ComputeHash(new System.Text.UnicodeEncoding().GetBytes(config));
            return System.Text.RegularExpressions.Regex.Replace(setup, "<ConfigHash value=\"[^\"]*\"", "<ConfigHash value=\"" + string.Concat(hash.Select(b => b + " ")) + "\"");
        }

        /// <summary>The total scale (#0) carries only the display formats and rate of change; each scale's settings are keyed #n; graduations outside 1 to 999999 are refused; the secondary multiplier is written to six digits.</summary>
        [Fact]
        public void TheScalesKeepTheirOwnSettingsAndRanges()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                Control screen = JobTests.Scale(app, 0);
                Assert.False(Ui.Find<TextBox>(screen, "txtGraduations").Enabled);
                string total = rev.ScalesChild[0].Save();
                Assert.DoesNotContain("GRADS", total);
                Assert.DoesNotContain("WZERO", total);
                Assert.StartsWith("PRI.DECPNT#0=888888\r\n", total);

                TextBox grads = Ui.Find<TextBox>(JobTests.Scale(app, 4), "txtGraduations");
                grads.Text = "0";
                grads.Text = "1000000";
                Assert.Equal(10000, rev.ScalesChild[4].Grads);
                grads.Text = "999999";
                Assert.Equal(999999, rev.ScalesChild[4].Grads);
                Assert.Equal(10000, rev.ScalesChild[3].Grads);
                Assert.Throws<ArgumentOutOfRangeException>(() => rev.ScalesChild[4].SecondaryMultiplier = 0);

                rev.ScalesChild[4].SecondaryMultiplier = 2.20462262;
                Assert.Contains("SEC.MULT#4=2.20462\r\n", rev.ScalesChild[4].Save());
            }
        }

        /// <summary>Each scale keeps its own calibration: a new setup offers none to send; Get Configuration reads WZERO#n, WVAL#n and WSPAN#n into the Calibration screen, and Send Configuration's calibration section then sends each scale's (not the total scale's), last.</summary>
        [Fact]
        public void EachScaleKeepsItsOwnCalibrationAndSendsItLast()
        {
            using (var device = JobTests.Device("WZERO#2=8000", "WVAL#2=100", "WSPAN#2=80000"))
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<Indicator>();
                app.Connect(device);
                bool offeredNew = true;
                Ui.WhenShown("DownloadForm", form =>
                {
                    offeredNew = Ui.Find<CheckBox>(form, "chkCalibration").Enabled;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");
                Assert.False(offeredNew);
                app.Click("mnuCommUpload_Click");
                Assert.False(rev.ScalesChild[2].Calibration.IsNew);
                Control screen = app.Open("Calibration");
                ListView scales = Ui.Find<ListView>(screen, "itemsList");
                scales.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
                scales.Items.Cast<ListViewItem>().Single(i => i.Text == "Scale #2").Selected = true;
                Application.DoEvents();
                Assert.Equal("8000", Ui.Find<Label>(screen, "lblZeroCounts").Text);

                bool calibrationOffered = false;
                Ui.WhenShown("DownloadForm", form =>
                {
                    calibrationOffered = Ui.Find<CheckBox>(form, "chkCalibration").Enabled;
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");
                Assert.True(calibrationOffered);
                Assert.Equal(new[] { "WVAL#1=0", "WSPAN#1=0", "WZERO#1=0", "WVAL#2=100", "WSPAN#2=80000", "WZERO#2=8000", "WVAL#3=0", "WSPAN#3=0", "WZERO#3=0", "WVAL#4=0", "WSPAN#4=0", "WZERO#4=0" },
                    device.Commands.Skip(device.Commands.Length - 12));
            }
        }
    }
}
