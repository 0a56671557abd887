using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.rev720.Communications;
using EVTADOR.Revolution.rev720.General;
using EVTADOR.Revolution.rev720.Scale;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev720 = EVTADOR.Revolution.rev720.Indicator;

namespace rev720.Tests
{
    /// <summary>
    /// The rules of the 720's own classes (032 and 051: the comm port, scale, analog output,
    /// general and industrial mode sections, the Indicator's reading of files and dumps, the Go To
    /// dialog and the Analog Output screen), on the document Revolution loads from the template.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_revolution = new RevolutionApp(JobTests.Dll);

        public void Dispose() => m_revolution.Dispose();

        /// <summary>Communications, Connect to the stand-in answering as a 720 (the template's VerifyPattern).</summary>
        private void Connect(StandInDevice device)
        {
            device.Version = "720 1.00";
            m_revolution.Connect(device);
        }

        private static string[] Sent(StandInDevice device, int from) => device.Commands.Skip(from).ToArray();

        /// <summary>A section's send with a callback that stops at a refused setting (a section given as object: module types stay out of member signatures).</summary>
        private static bool Send(object section, IIndicatorComm comm) => ((IndicatorChildBase)section).SendToIndicator(comm, failed => true);

        /// <summary>
        /// An alias is 1 to 8 letters, digits or underscores, not starting with a digit and not an
        /// iRite keyword; port #2 takes commands only, and only port #7 offers RS-485.
        /// </summary>
        [Fact]
        public void ACommPortsAliasAndListsFollowItsPort()
        {
            var module = m_revolution.NewDocument<Rev720>();
            CommPort port = module.CommPorts.GetCommPort("#1");
            port["EDP.ALIAS"].Value = "ends";
            foreach (string refused in new[] { "end", "1abc", "", "ABCDEFGHI" })
                Assert.ThrowsAny<ArgumentException>(() => port["EDP.ALIAS"].Value = refused);
            port["EDP.ALIAS"].Value = "END";
            Assert.Equal("END", port["EDP.ALIAS"].ToString());
            Assert.Throws<ArgumentException>(() => module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "while");

            Assert.Equal(new[] { "Command Processor" }, ((SerialCommandList)module.CommPorts.GetCommPort("#2")["EDP.INPUT"]).ParameterList.HumanReadableArray);
            Assert.Contains("LFT Serial Scale", ((SerialCommandList)port["EDP.INPUT"]).ParameterList.HumanReadableArray);
            Assert.Equal(new[] { "RS-232", "RS-485" }, ((SerialCommandList)module.CommPorts.GetCommPort("#7")["EDP.TYPE"]).ParameterList.HumanReadableArray);
            Assert.Equal(new[] { "RS-232" }, ((SerialCommandList)module.CommPorts.GetCommPort("#8")["EDP.TYPE"]).ParameterList.HumanReadableArray);
        }

        /// <summary>
        /// A port sends its stream settings as its input type asks (none for a stream that is off,
        /// the tokens only for a custom format, the format and tokens for a serial scale input);
        /// the dual card's ports #7 and #8 and the analog output are sent only when HARDWARE reports
        /// their card, and a refused setting stops the section.
        /// </summary>
        [Fact]
        public void APortSendsTheStreamSettingsItsInputUsesAndTheCardsOnlyWhatTheIndicatorHolds()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                Connect(device);
                IIndicatorComm comm = m_revolution.Comm;
                CommPort port = module.CommPorts.GetCommPort("#1");
                int from = device.Commands.Length;
                Assert.True(Send(port, comm));
                string[] sent = Sent(device, from);
                Assert.Equal("EDP.BAUD#1=9600", sent[0]);
                Assert.Equal("EDP.STREAM#1=OFF", sent.Last());
                Assert.DoesNotContain(sent, c => c.StartsWith("EDP.SOURCE") || c.StartsWith("STR."));

                port["EDP.STREAM"].Value = "LFT";
                port["EDP.FORMAT"].Value = "Custom";
                from = device.Commands.Length;
                Send(port, comm);
                Assert.Contains("EDP.SFMT#1=<2><P><W7.><U><M><S><CR><LF>", Sent(device, from));
                Assert.Contains("STR.INVALID#1=I", Sent(device, from));

                CommPort scalePort = module.CommPorts.GetCommPort("#4");
                scalePort["EDP.INPUT"].Value = "SCALE";
                from = device.Commands.Length;
                Send(scalePort, comm);
                Assert.Contains("STR.POS#4=SPACE", Sent(device, from));
                Assert.DoesNotContain(Sent(device, from), c => c.StartsWith("EDP.SOURCE"));

                device.Seed(new[] { "HARDWARE=0,4,0" });
                from = device.Commands.Length;
                Assert.True(Send(module.CommPorts.GetCommPort("#7"), comm));
                Assert.True(Send(module.AnalogOut, comm));
                Assert.Equal(new[] { "HARDWARE", "HARDWARE", "ALG.SOURCE#2=SCALE1", "ALG.ALIAS#2=" }, Sent(device, from).Take(4));
                Assert.DoesNotContain(Sent(device, from), c => c.StartsWith("EDP") || c.StartsWith("ALG.MINNEG"));

                device.Seed(new[] { "HARDWARE=0,01,0" });
                from = device.Commands.Length;
                Assert.True(Send(module.CommPorts.GetCommPort("#8"), comm));
                Assert.True(Send(module.AnalogOut, comm));
                Assert.Contains("EDP.BAUD#8=9600", Sent(device, from));
                Assert.DoesNotContain(Sent(device, from), c => c.StartsWith("ALG"));

                device.Refuse = true;
                from = device.Commands.Length;
                Assert.False(Send(module.DigitalIO, comm));
                Assert.Equal(new[] { "DIO#1=OFF" }, Sent(device, from));
            }
        }

        /// <summary>
        /// A scale's source (SC.SRC) gives its type: "A,n" a load cell on A/D n, "S,n" the kind of
        /// scale the input of port n makes (an LFT or industrial serial scale, or a cyleDex box,
        /// whose source keeps its node ".1"); anything else is no scale. A scale takes one source,
        /// and changing its type clears it.
        /// </summary>
        [Fact]
        public void AScalesSourceGivesItsTypeAndTakesOneComponent()
        {
            var module = m_revolution.NewDocument<Rev720>();
            ScaleData scale = module.Scales.GetScaleData("#1");
            module.CommPorts.GetCommPort("#3")["EDP.INPUT"].Value = "cyleDex";
            module.CommPorts.GetCommPort("#4")["EDP.INPUT"].Value = "IND SC";
            Func<string, ScaleData.ScaleOperatingType> typeOf = source =>
            {
                scale.Load(new ListDictionary { { "SC.SRC#1", source } });
                return scale.ScaleType;
            };
            Assert.Equal(ScaleData.ScaleOperatingType.LoadCell, typeOf("A,1"));
            Assert.Equal(new[] { 1 }, scale.GetScaleComponents());
            Assert.Equal(ScaleData.ScaleOperatingType.IndustrialSerial, typeOf("S,4"));
            Assert.Equal(ScaleData.ScaleOperatingType.cyleDex, typeOf("S,3.1"));
            Assert.Equal(new[] { 3 }, scale.GetScaleComponents());
            Assert.Equal(ScaleData.ScaleOperatingType.None, typeOf("S,1"));
            module.CommPorts.GetCommPort("#4")["EDP.INPUT"].Value = "SCALE";
            Assert.Equal(ScaleData.ScaleOperatingType.LegalSerial, typeOf("S,4"));
            Assert.Equal(ScaleData.ScaleOperatingType.None, typeOf("X,1"));
            Assert.False(scale.ScaleSupportsCalibration);

            scale.ScaleType = ScaleData.ScaleOperatingType.cyleDex;
            Assert.Equal("NONE", scale["SC.SRC"].ToString());
            scale.AddScaleComponent(3);
            Assert.Equal("S,3.1", scale["SC.SRC"].ToString());
            Assert.True(scale.ScaleSupportsCalibration);
            Assert.Throws<ArgumentException>(() => scale.AddScaleComponent(4));
            scale.RemoveScaleComponent(3);
            Assert.Equal("NONE", scale["SC.SRC"].ToString());
            scale.ScaleType = ScaleData.ScaleOperatingType.None;
            Assert.Throws<ArgumentException>(() => scale.AddScaleComponent(1));
        }

        /// <summary>
        /// A scale sends its source first and then the settings its type uses: a serial scale its
        /// alias and units, no scale nothing more; its calibration goes separately.
        /// </summary>
        [Fact]
        public void AScaleSendsTheSettingsOfItsType()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                Connect(device);
                ScaleData scale = module.Scales.GetScaleData("#2");
                int from = device.Commands.Length;
                Send(scale, m_revolution.Comm);
                Assert.Equal(new[] { "SC.SRC#2=NONE" }, Sent(device, from));

                module.CommPorts.GetCommPort("#4")["EDP.INPUT"].Value = "SCALE";
                scale.ScaleType = ScaleData.ScaleOperatingType.LegalSerial;
                scale.AddScaleComponent(4);
                from = device.Commands.Length;
                Send(scale, m_revolution.Comm);
                Assert.Equal(new[] { "SC.SRC#2=S,4", "SC.ALIAS#2=", "SC.PRI.UNITS#2=LB", "SC.PRI.CUNITS#2=", "SC.SEC.UNITS#2=KG",
                                     "SC.SEC.CUNITS#2=", "SC.TER.UNITS#2=G", "SC.TER.CUNITS#2=" }, Sent(device, from));

                from = device.Commands.Length;
                Assert.True(scale.SendCalibrationDataToIndicator(m_revolution.Comm, failed => true));
                Assert.Equal(14, Sent(device, from).Length);
                Assert.Contains("SC.LC.CW#2=808000", Sent(device, from));
            }
        }

        /// <summary>
        /// The general section sends the fieldbus byte swap as the indicator names it (YES/NO), and
        /// the industrial mode settings only in industrial regulatory mode (the shown value holding
        /// INDUST), and there all of them only for the industrial audit agency; it refuses a mail
        /// server that is no address.
        /// </summary>
        [Fact]
        public void TheGeneralSectionSendsTheByteSwapAsYesOrNoAndIndustrialSettingsOnlyInIndustrialMode()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                Connect(device);
                GeneralData general = module.GeneralFeatures;
                Assert.Throws<ArgumentException>(() => general[GeneralData.SMTP_ADDRESS].Value = "mail.example");
                general[GeneralData.SMTP_ADDRESS].Value = "10.0.0.5";
                general[GeneralData.FB_BYTESWAP].Value = "Byte Swap";
                int from = device.Commands.Length;
                Send(general, m_revolution.Comm);
                Assert.Equal("YES", device.GetValue("FB.BYTESWAP#2"));
                Assert.DoesNotContain(Sent(device, from), c => c.StartsWith("REG.") || c.StartsWith("AUDIT"));
                Assert.Contains("SK#32=NONE", Sent(device, from));

                general[GeneralData.REGULATORY_MODE].Value = "INDUST";
                general[GeneralData.FB_BYTESWAP].Value = "None";
                from = device.Commands.Length;
                Send(general, m_revolution.Comm);
                Assert.Equal("NO", device.GetValue("FB.BYTESWAP#2"));
                Assert.Equal(new[] { "AUDIT.AGENCY=NTEP" }, Sent(device, from).Where(c => c.StartsWith("REG.") || c.StartsWith("AUDIT")));

                general.IndustrialModeSettings[IndustrialModeData.AUDIT_AGENCY].Value = "INDUST";
                from = device.Commands.Length;
                Send(general, m_revolution.Comm);
                Assert.Equal(14, Sent(device, from).Count(c => c.StartsWith("REG.") || c.StartsWith("AUDIT")));
            }
        }

        /// <summary>
        /// A dump's lines after SETPOINT=n take the suffix #n until HARDWARE; the Revolution and
        /// indicator version lines are kept out of the settings; an opened file whose header names
        /// another model or version is reported, and loads when the handler lets it go on.
        /// </summary>
        [Fact]
        public void DumpsAndFilesAreReadAsTheIndicatorAndRevolutionWriteThem()
        {
            var module = m_revolution.NewDocument<Rev720>();
            module.Convert("EDP.BAUD#1=19200\r\nSETPOINT=2\r\nEDP.BAUD=38400\r\nHARDWARE=0,4\r\nEDP.BITS=7EVEN\r\nRevolutionVersion=3.0\r\nIndicatorVersion=1.05\r\n");
            Assert.Equal("19200", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].MachineValue);
            Assert.Equal("38400", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].MachineValue);
            Assert.Equal("8NONE", module.CommPorts.GetCommPort("#2")["EDP.BITS"].MachineValue);
            Assert.Equal("3.0", module.OldRevolutionVersion);
            Assert.Equal("1.05", module.SoftwareRevision);

            string path = Path.Combine(RevolutionApp.TestsFolder, "rev720-rule-" + Path.GetRandomFileName() + ".rev");
            try
            {
                module.SoftwareRevision = "1.00";
                module.Save(path);
                File.WriteAllText(path, File.ReadAllText(path).Replace("<IndicatorModel value=\"720\"", "<IndicatorModel value=\"820\""));
                var errors = new System.Collections.Generic.List<LoadErrors>();
                ((IIndicator)module).LoadError += (s, e) => { errors.Add(e.ErrorType); e.Continue = true; };
                module.SoftwareRevision = "1.05";
                Assert.True(module.Load(path));
                Assert.Equal(new[] { LoadErrors.IndicatorVersion, LoadErrors.IndicatorType }, errors.ToArray());
                Assert.Equal("38400", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].MachineValue);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Go To offers only the sections' items (a group heading leaves OK off) and grows to show
        /// them all; the Analog Output screen keeps the last number a box accepted and puts it back
        /// when the box is left.
        /// </summary>
        [Fact]
        public void GoToOffersOnlyItemsAndTheAnalogScreenKeepsTheLastGoodNumber()
        {
            var module = m_revolution.NewDocument<Rev720>();
            using (var goTo = new EVTADOR.Revolution.rev720.GoToForm())
            {
                goTo.Show();
                TreeView tree = Ui.Find<TreeView>(goTo, "tvwSections");
                Assert.Equal(306, tree.Height);
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                Assert.True(Ui.Find<Button>(goTo, "btnOK").Enabled);
                tree.SelectedNode = tree.Nodes[2];
                Assert.False(Ui.Find<Button>(goTo, "btnOK").Enabled);
                Assert.Equal(EVTADOR.Revolution.rev720.InterfaceHandler.IndicatorFeature.Scales, goTo.SelectedFeature);
            }

            Control screen = m_revolution.Open("Analog Outputs");
            TextBox zero = Ui.Find<TextBox>(screen, "txtTWZero");
            zero.Text = "125";
            zero.Text = "12.5";
            Assert.Equal("Value out of range", Ui.Field<ErrorProvider>(screen, "ErrorProvider1").GetError(zero));
            Assert.Equal("125", module.AnalogOut["ALG.ZERO#2"].MachineValue);
            Ui.Call(screen, "txtTWZero_Leave", zero, EventArgs.Empty);
            Assert.Equal("125", zero.Text);
        }
    }
}
