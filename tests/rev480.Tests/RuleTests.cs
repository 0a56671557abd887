using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev480 = EVTADOR.Revolution.rev480.v311.Indicator;
using SerialCommandList = EVTADOR.Revolution.rev480.v311.Base.SerialCommandList;

namespace rev480.Tests
{
    /// <summary>
    /// The rules of the 480's own sections and screens that the jobs rest on, with the module
    /// loaded by Revolution's MainForm.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_app = new RevolutionApp(JobTests.Dll);
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev480-" + Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>Port 1 and port 2 each build their own trigger list and echo default; a setting keeps to the template's range and list.</summary>
        [Fact]
        public void CommPortsHaveTheirOwnTriggersAndEchoAndSettingsKeepToTheTemplate()
        {
            var module = m_app.NewDocument<Rev480>();
            var port1 = module.CommPorts.GetCommPort("#1");
            var port2 = module.CommPorts.GetCommPort("#2");
            Assert.Equal(new[] { "Command", "Demand", "Print", "None" }, ((SerialCommandList)port1["EDP.TRIGER"]).ParameterList.HumanReadableArray);
            Assert.Equal("DEMAND", port1["EDP.TRIGER"].MachineValue);
            Assert.Equal("ON", port1["EDP.ECHO"].MachineValue);
            Assert.Equal("Cardinal 738", ((SerialCommandList)port2["EDP.TRIGER"]).ParameterList.HumanReadableArray[4]);
            Assert.Equal("NONE", port2["EDP.TRIGER"].MachineValue);
            Assert.Equal("OFF", port2["EDP.ECHO"].MachineValue);
            Assert.Contains("EDP.TRIGER#2=NONE\r\nEDP.ECHO#2=OFF\r\n", module.CommPorts.Save());

            Control comm = m_app.Open("Comm Ports");
            Assert.True(Ui.Find<CheckBox>(comm, "commandEcho").Checked);
            ListView ports = Ui.Find<ListView>(comm, "lvwPorts");
            ports.Items[0].Selected = false;
            ports.Items[1].Selected = true;
            Assert.False(Ui.Find<CheckBox>(comm, "commandEcho").Checked);
            Assert.Equal("None", Ui.Find<ListBox>(comm, "printTriggerList").Text);

            Assert.Throws<ArgumentException>(() => port1["EDP.BAUD"].Value = "300");
            Assert.Throws<ArgumentOutOfRangeException>(() => port1["EDP.EOLDLY"].Value = 256);
            Assert.Throws<ArgumentOutOfRangeException>(() => module.GeneralFeatures["UID"].Value = "1234567");
            port1["EDP.BAUD"].Value = "19200";
            Assert.Equal("19200", port1["EDP.BAUD"].MachineValue);
        }

        /// <summary>
        /// A dump imported from a text file: the lines after SETPOINT=n are setpoint n's until
        /// HARDWARE, a widget line's commas are kept apart, and the version lines go to the
        /// indicator rather than to a section.
        /// </summary>
        [Fact]
        public void ADumpFileLoadsEachSectionUnderItsNameAndSetpointNumber()
        {
            var module = m_app.NewDocument<Rev480>();
            string dump = Path.Combine(m_folder, "dump.txt");
            File.WriteAllText(dump, "SC.GRADS=2000\r\nSETPOINT=3\r\nSP.KIND=NET\r\nSP.VALUE=12.5\r\nSETPOINT=5\r\nSP.KIND=DELAY\r\n" +
                "HARDWARE=000\r\nUID=7\r\nRevolutionVersion=2.0\r\nIndicatorVersion=3.09\r\nWDGT.1=A,B\r\n");
            m_app.ImportFile(dump);

            Assert.Equal(2000, module.Scales.GetScaleData("#1")["SC.GRADS"].Value);
            Assert.Equal("NET", module.Setpoints.GetSetpoint(3)["SP.KIND"].MachineValue);
            Assert.Equal(12.5, module.Setpoints.GetSetpoint(3)["SP.VALUE"].Value);
            // A delay setpoint is a batch setpoint, whatever the dump says.
            Assert.Equal("ON", module.Setpoints.GetSetpoint(5)["SP.BATSEQ"].MachineValue);
            Assert.Equal("7", module.GeneralFeatures["UID"].MachineValue);
            Assert.Equal("2.0", module.OldRevolutionVersion);
            Assert.Equal("3.09", module.SoftwareRevision);
            Assert.Equal(dump, module.CurrentFilename);
            Assert.True(module.IsDirty);
        }

        /// <summary>
        /// The Setpoint screen's New gives the first free setpoint the chosen kind and Remove turns
        /// it off; a kind change between weight kinds keeps the settings, any other reloads the
        /// defaults; moving and swapping renumber the setpoints and mark them changed.
        /// </summary>
        [Fact]
        public void SetpointsTakeTheirKindFromNewAndKeepOrReloadTheirSettings()
        {
            var module = m_app.NewDocument<Rev480>();
            Control screen = m_app.Open("Setpoint Definition");
            Ui.WhenShown("SetpointAddForm", form => Ui.Press(form, "Add Setpoint"));
            Ui.Click(screen, "btnNew_Click");
            Assert.Equal("GROSS", module.Setpoints.GetSetpoint(1)["SP.KIND"].MachineValue);
            Assert.Equal("Gross", Ui.Find<ComboBox>(screen, "cboKind").Text);
            Assert.Equal("#1", Ui.Find<Label>(screen, "lblSptNumber").Text);
            Ui.Find<TextBox>(screen, "txtValueWt").Text = "250";

            var setpoint = module.Setpoints.GetSetpoint(1);
            setpoint.ChangeSetpointKind("NET");
            Assert.Equal(250d, setpoint["SP.VALUE"].Value);
            setpoint.ChangeSetpointKind("DELAY");
            Assert.Equal(0d, setpoint["SP.VALUE"].Value);
            Assert.Equal("ON", setpoint["SP.BATSEQ"].MachineValue);
            Ui.Click(screen, "btnRemove_Click");
            Assert.Equal("OFF", setpoint["SP.KIND"].MachineValue);

            module.Setpoints.GetSetpoint(1).ChangeSetpointKind("GROSS");
            module.Setpoints.GetSetpoint(4).ChangeSetpointKind("-NET");
            m_app.SaveAs(Path.Combine(m_folder, "setup.rev"));
            module.Setpoints.MoveSetpoint(4, 2);
            Assert.True(module.IsDirty);
            Assert.Equal(new[] { "GROSS", "-NET", "OFF", "OFF" }, Enumerable.Range(1, 4).Select(n => module.Setpoints.GetSetpoint(n)["SP.KIND"].MachineValue));
            Assert.Equal("#2", module.Setpoints.GetSetpoint(2).CommandSuffix);
            module.Setpoints.SwapSetpoints(1, 3);
            Assert.Contains("SP.KIND#3=GROSS", module.Setpoints.Save());
            Assert.Same(module.Setpoints.GetSetpoint(1), module.Setpoints.GetFirstFreeSetpoint());
        }

        /// <summary>
        /// A scale's Send Section leaves its calibration out (it goes with the download's
        /// calibration data); the Ethernet section sends the IP address only with DHCP off.
        /// </summary>
        [Fact]
        public void TheScaleSendsNoCalibrationAndEthernetNoAddressUnderDhcp()
        {
            using (var device = JobTests.Device())
            {
                var module = m_app.NewDocument<Rev480>();
                m_app.Connect(device);
                m_app.Open("Scale");
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("10000", device.GetValue("SC.GRADS"));
                Assert.Null(device.GetValue("SC.WVAL"));
                Assert.Null(device.GetValue("SC.LC.CW"));

                Control ethernet = m_app.Open("Ethernet TCP");
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("ON", device.GetValue("ETH.DHCP"));
                Assert.Null(device.GetValue("ETH.IPADDRESS"));
                Ui.Choose(ethernet, "dhcpList", "Off");
                Ui.Find<TextBox>(ethernet, "ipAddressTextBox").Text = "10.1.2.3";
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("10.1.2.3", device.GetValue("ETH.IPADDRESS"));
            }
        }

        /// <summary>An edit in the Ticket Editor is kept as the format of the type chosen in Ticket Information.</summary>
        [Fact]
        public void ATicketEditGoesToTheFormatChosen()
        {
            var module = m_app.NewDocument<Rev480>();
            Control info = m_app.Open("Ticket Information");
            ListView types = Ui.Find<ListView>(info, "lvwTicketTypes");
            Assert.Equal(new[] { "Gross Format", "Net Format", "Accumulator Format", "Setpoint Format" }, types.Items.Cast<ListViewItem>().Select(i => i.Text));
            types.Items[0].Selected = false;
            types.Items[1].Selected = true;
            Assert.Equal("Net Format", module.Tickets.CurrentFormat.FormatName);

            Control editor = m_app.Open("Ticket Editor");
            var ticket = Ui.Find<AxRVTICKETLib.AxRvTicket>(editor, "AXRevTicket");
            ticket.ChangeFormat(1, 40, 20, "NET<N><NL>");
            Assert.Contains("NFMT=NET<N><NL>", module.Tickets.Save());
            Assert.DoesNotContain("GFMT=NET", module.Tickets.Save());
        }
    }
}
