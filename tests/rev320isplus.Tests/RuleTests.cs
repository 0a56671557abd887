using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev320isplus.Setpoints;
using Revolution.Testing;
using Xunit;

namespace rev320isplus.Tests
{
    /// <summary>
    /// The rules of the 320IS Plus module's own classes that its jobs rest on: the setpoints' config
    /// text, the setup file's checks and custom data, the setpoint list's changes and moves, and the
    /// scale's secondary multiplier.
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

        /// <summary>Each setpoint kind sends its own settings (band or hysteresis, the learn preact's fields, the relative's reference, the timer's start and end, none past an Off's kind); Save and Open bring every setpoint back, its notes with it.</summary>
        [Fact]
        public void EachSetpointKindSendsItsOwnSettingsAndSaveAndOpenBringThemBackWithTheirNotes()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev320isplus.Indicator>();
                SetpointsData setpoints = rev.Setpoints;
                app.Open("Setpoint Definition");
                setpoints.ActivateSetpoint(1);
                setpoints.ChangeKind(SetpointKind.Gross);
                setpoints.Value = 100;
                setpoints.Trip = "In Band";
                setpoints.BandValue = 5;
                setpoints.Preact = "Learn";
                Ui.WhenShown("SetpointNotesForm", notes =>
                {
                    Ui.Find<TextBox>(notes, "txtNotes").Text = "Fill the hopper";
                    Ui.Find<Button>(notes, "btnOK").PerformClick();
                });
                Ui.Call(app.Screen, "btnNotes_Click", null, EventArgs.Empty);
                setpoints.ActivateSetpoint(2);
                setpoints.ChangeKind(SetpointKind.PositiveRelative);
                setpoints.RelativeNumber = "1";
                setpoints.ActivateSetpoint(3);
                setpoints.ChangeKind(SetpointKind.Timer);
                setpoints.Value = 50;
                setpoints.End = "2";
                setpoints.ActivateSetpoint(4);
                setpoints.ChangeKind(SetpointKind.Pause);
                app.SaveAs(file);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            string gross = Block(config, 1);
            Assert.Contains("BANDVAL=5\r\n", gross);
            Assert.DoesNotContain("HYSTER=", gross);
            Assert.Contains("PREACT=LEARN\r\nPREVAL=0\r\nPREADJ=50\r\nPREBAND=0\r\nPRESTAB=0\r\nPRECOUNT=1\r\n", gross);
            Assert.Contains("RELNUM=1\r\n", Block(config, 2));
            Assert.DoesNotContain("RELNUM=", gross);
            string timer = Block(config, 3);
            Assert.Contains("VALUE=50\r\nSTART=1\r\nEND=2\r\n", timer);
            Assert.DoesNotContain("TRIP=", timer);
            string pause = Block(config, 4);
            Assert.DoesNotContain("VALUE=", pause);
            Assert.Contains("PSHACCM=", pause);
            Assert.Equal("SETPOINT=5\r\nKIND=OFF\r\n", Block(config, 5));
            Assert.Contains("SPTDETAILS#1=Fill the hopper", saved.SelectSingleNode("//CustomData/Printers").InnerText);

            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                SetpointsData setpoints = ((EVTADOR.Revolution.rev320isplus.Indicator)app.Indicator).Setpoints;
                Setpoint first = setpoints.GetSetpoint(1);
                Assert.Equal(new object[] { SetpointKind.Gross, 100f, "INBAND", 5f, "LEARN", "Fill the hopper" },
                    new object[] { first.Kind, first.Value, first.Trip, first.BandValue, first.Preact, first.SetpointDetails });
                Assert.Equal(1, setpoints.GetSetpoint(2).RelativeNumber);
                Assert.Equal(new object[] { SetpointKind.Timer, 50f, 2 }, new object[] { setpoints.GetSetpoint(3).Kind, setpoints.GetSetpoint(3).Value, setpoints.GetSetpoint(3).End });
                Assert.Equal("ON", setpoints.GetSetpoint(4).Batch);
                Assert.Equal(4, setpoints.ConfiguredCount);
            }
        }

        /// <summary>A fractional setpoint value is sent with a point on a comma-decimal PC.</summary>
        [Fact]
        public void AFractionalSetpointValueIsSentWithAPointOnACommaDecimalPc()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var app = new RevolutionApp(JobTests.Dll))
                {
                    SetpointsData setpoints = app.NewDocument<EVTADOR.Revolution.rev320isplus.Indicator>().Setpoints;
                    setpoints.ActivateSetpoint(1);
                    setpoints.ChangeKind(SetpointKind.Gross);
                    setpoints.Value = 2.5f;
                    Assert.Contains("VALUE=2.5\r\n", Block(setpoints.GetTextViewData(), 1));
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private static void AddSetpoint(RevolutionApp app, string kind)
        {
            Ui.WhenShown("SetpointAddForm", add =>
            {
                Ui.Find<ListBox>(add, "lstKinds").SelectedIndex = Ui.Find<ListBox>(add, "lstKinds").FindStringExact(kind);
                Ui.Find<Button>(add, "btnOK").PerformClick();
            });
            Ui.Call(app.Screen, "btnNew_Click", null, EventArgs.Empty);
        }

        /// <summary>Drags one flow chart node onto another with the mouse, as the chart reports it to the screen.</summary>
        private static void Drag(Control chart, int fromX, int toX)
        {
            Ui.Call(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, fromX, 27, 0));
            Ui.Call(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, toX, 27, 0));
            Ui.Call(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, toX, 27, 0));
        }

        /// <summary>New takes the first free setpoint; kind changes keep or clear its settings; a drag on the flow chart moves or swaps setpoints with the references to them; Remove shows the nearest one left; File, New starts afresh.</summary>
        [Fact]
        public void NewKindChangesDragsAndRemoveKeepTheSetpointListInOrder()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev320isplus.Indicator>();
                SetpointsData setpoints = rev.Setpoints;
                Control screen = app.Open("Setpoint Definition");
                AddSetpoint(app, "Net");
                Ui.Find<TextBox>(screen, "txtValueWt").Text = "40";
                AddSetpoint(app, "+Relative");
                Assert.Equal(new[] { SetpointKind.Net, SetpointKind.PositiveRelative, SetpointKind.Off }, new[] { 1, 2, 3 }.Select(n => setpoints.GetSetpoint(n).Kind).ToArray());
                Assert.Equal(1, setpoints.GetSetpoint(2).RelativeNumber);

                // A change between weight kinds keeps the settings; any other change starts the
                // setpoint afresh, and a batch-control kind is always batched.
                setpoints.ActivateSetpoint(1);
                setpoints.ChangeKind(SetpointKind.Gross);
                Assert.Equal(40f, setpoints.GetSetpoint(1).Value);
                setpoints.ChangeKind(SetpointKind.Delay);
                Assert.Equal(new object[] { 0f, "ON" }, new object[] { setpoints.GetSetpoint(1).Value, setpoints.GetSetpoint(1).Batch });
                setpoints.ChangeKind(SetpointKind.Gross);
                Ui.Call(screen, "LoadCurrentSetpoint");
                Ui.Call(screen, "DrawFlowChart");

                // Dropping #2 on #1 in Insert mode moves it to #1, and the relative setpoint's
                // reference follows the Gross setpoint to #2; Swap mode exchanges them back.
                Control chart = Ui.Field<Control>(screen, "m_flowChart");
                Drag(chart, 120, 40);
                Assert.Equal(new[] { SetpointKind.PositiveRelative, SetpointKind.Gross }, new[] { 1, 2 }.Select(n => setpoints.GetSetpoint(n).Kind).ToArray());
                Assert.Equal(2, setpoints.GetSetpoint(1).RelativeNumber);
                app.ClickButton(app.ModuleButtons.Single(b => b.ToolTipText == "Swap Mode"));
                Drag(chart, 120, 40);
                Assert.Equal(new[] { SetpointKind.Gross, SetpointKind.PositiveRelative }, new[] { 1, 2 }.Select(n => setpoints.GetSetpoint(n).Kind).ToArray());
                Assert.Equal(1, setpoints.GetSetpoint(2).RelativeNumber);

                // A Timer's value is a time, refused above 999; Remove shows the nearest
                // configured setpoint below the removed one.
                setpoints.ActivateSetpoint(3);
                setpoints.ChangeKind(SetpointKind.Timer);
                Ui.Call(screen, "LoadCurrentSetpoint");
                Ui.Find<TextBox>(screen, "txtValueOvr").Text = "5000";
                Assert.Equal("Value out of range", Ui.Field<ErrorProvider>(screen, "ErrorProvider1").GetError(Ui.Find<TextBox>(screen, "txtValueOvr")));
                Assert.Equal(0f, setpoints.GetSetpoint(3).Value);
                Ui.Call(screen, "btnRemove_Click", null, EventArgs.Empty);
                Assert.Equal(SetpointKind.Off, setpoints.GetSetpoint(3).Kind);
                Assert.Equal(2, setpoints.GetActiveSetpoint().Number);

                // File, New starts from the template's setpoints, whatever the last setup held.
                rev = app.NewDocument<EVTADOR.Revolution.rev320isplus.Indicator>();
                Assert.Equal(0, rev.Setpoints.ConfiguredCount);
            }
        }

        /// <summary>Open refuses a file of another model or module revision; changed custom data (the setpoints' notes) is left out while the setup loads.</summary>
        [Fact]
        public void OpenRefusesAnotherModelsFileAndSkipsChangedCustomData()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev320isplus.Indicator>();
                rev.Setpoints.GetSetpoint(1).SetpointDetails = "Fill";
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                app.SaveAs(file);

                string saved = File.ReadAllText(file);
                string other = Path.Combine(m_folder, "other.rev");
                File.WriteAllText(other, saved.Replace("<IndicatorModel value=\"320IS Plus\"", "<IndicatorModel value=\"320\""));
                Assert.False(app.Indicator.Load(other));
                File.WriteAllText(other, saved.Replace("<IndicatorVersion value=\"1.0\"", "<IndicatorVersion value=\"2.0\""));
                Assert.False(app.Indicator.Load(other));

                rev.Setpoints.GetSetpoint(1).SetpointDetails = "";
                File.WriteAllText(other, saved.Replace("SPTDETAILS#1=Fill", "SPTDETAILS#1=Empty"));
                Assert.True(app.Indicator.Load(other));
                Assert.Equal(5000, rev.ScalesChild.Graduations);
                Assert.Equal("", rev.Setpoints.GetSetpoint(1).SetpointDetails);
            }
        }

        /// <summary>The secondary multiplier is sent with six digits, cut, not rounded.</summary>
        [Fact]
        public void TheSecondaryMultiplierIsSentCutToSixDigits()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev320isplus.Indicator>();
                Control screen = app.Open("Scale");
                Ui.Find<TextBox>(screen, "txtSecMultiplier").Text = "12.3456789";
                Assert.Equal(12.3456789, rev.ScalesChild.SecondaryMultiplier, 7);
                app.SaveAs(file);
                Assert.Contains("SEC.MULT=12.3456\r\n", File.ReadAllText(file).Replace("\n", "\r\n").Replace("\r\r", "\r"));
            }
        }
    }
}
