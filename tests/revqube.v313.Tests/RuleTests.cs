using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Packet = EVTADOR.Revolution.revqube.v313.Packet;
using PacketError = EVTADOR.Revolution.revqube.v313.PacketError;

namespace revqube.v313.Tests
{
    /// <summary>
    /// The rules of the module's packets, as its data classes build and read them (sent to the
    /// stand-in and read back through the screens' Send and Get Section), and of its saved files.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly string m_folder = JobTests.Folder();

        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>
        /// Numbers travel in 7-bit bytes, low bits first (a fraction, a negative value, a 16-bit
        /// time beyond 127), text in its fixed width (a name filling all of it): each comes back
        /// from the cyleDex as it was sent.
        /// </summary>
        [Fact]
        public void NumbersAndTextComeBackAsTheyWereSent()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                app.Connect(device);
                Control cells = app.Open("Cells");
                var values = new[] { new[] { "cellName", "ABCDEFGHIJKLMNOP" }, new[] { "serialNumber", "SN-0042" }, new[] { "capacity", "0.001" },
                    new[] { "zeroValue", "-12.75" }, new[] { "normalizationValue", "1000000" } };
                foreach (string[] value in values)
                    Ui.Find<TextBox>(cells, value[0]).Text = value[1];
                app.Click("mnuCommDownloadSection_Click");
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("A1", rev.Cells.getCell(0, 0).Name);
                app.Click("mnuCommUploadSection_Click");
                foreach (string[] value in values)
                    Assert.Equal(value[1], Ui.Find<TextBox>(app.Screen, value[0]).Text);

                rev.Algorithm.setZeroRefDelayTime(0, 300);
                byte[] written = JobTests.Body(rev.Algorithm.BuildWriteZeroReferenceConfig(0));
                Assert.Equal(new byte[] { 0x2C, 0x02, 0x00 }, written.Skip(written.Length - 3).ToArray());
            }
        }

        /// <summary>
        /// A list shorter than its maximum ends with the early-terminate token, a full one goes
        /// without (the auto-transmit systems, a platform's 16 cells), and a digital input mask
        /// travels as two 7-bit pieces: each comes back whole.
        /// </summary>
        [Fact]
        public void ListsAndMasksComeBackWhole()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                app.Connect(device);
                Control core = app.Open("Core");
                for (int i = 0; i < 4; i++)
                    Ui.Find<ListBox>(core, "systemsList").SetSelected(i, true);
                Ui.Find<ListBox>(core, "platformsList").SetSelected(2, true);
                Ui.Find<TextBox>(core, "offsetCycleTime").Text = "7";
                app.Click("mnuCommDownloadSection_Click");
                Assert.Contains(new byte[] { 0, 1, 2, 3, 2, Packet.PacketEarlyTerminateToken }, Windows(device.Packets.Single(p => p[1] == 0x89), 6));
                app.Click("mnuEditReloadDefaults_Click");
                app.Click("mnuCommUploadSection_Click");
                Assert.True(Enumerable.Range(0, 4).All(i => rev.Core.getSystemAutoTransmit(i)));
                Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => rev.Core.getPlatformAutoTransmit(i)));
                Assert.Equal("7", Ui.Find<TextBox>(app.Screen, "offsetCycleTime").Text);

                Control platforms = app.Open("Platforms");
                TreeView tree = Ui.Find<TreeView>(platforms, "tvwAvailableCells");
                for (int i = 0; i < 16; i++)
                {
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(b => b.Nodes.Count > 0).Nodes[0];
                    Ui.Click(platforms, "btnAdd_Click");
                }
                Ui.Find<TextBox>(platforms, "stabilityValue").Text = "2.5";
                app.Click("mnuCommDownloadSection_Click");
                Assert.DoesNotContain(Packet.PacketEarlyTerminateToken, device.Packets.Single(p => p[0] == 0x62));
                rev.Platforms.GetPlatform(0).StabilityValue = 1;
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal(16, Ui.Find<ListView>(app.Screen, "lvwAssignedCells").Items.Count);
                Assert.Equal("2.5", Ui.Find<TextBox>(app.Screen, "stabilityValue").Text);

                app.Open("Digital I/O");
                EVTADOR.Revolution.revqube.v313.DigitalIO io = rev.DigitalIOs[0];
                io.Mode = "Multiple Inputs Trigger Digital Output";
                io.TriggerDigitalInputMask = 0xA5;
                app.Click("mnuCommDownloadSection_Click");
                io.TriggerDigitalInputMask = 0;
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal(0xA5, io.TriggerDigitalInputMask);
            }
        }

        /// <summary>A system's snap-to-zero and manual tare, which follow its platform list, come back from the cyleDex.</summary>
        [Fact]
        public void ASystemsTareSettingsComeBack()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Control systems = app.Open("Systems");
                Ui.Find<TextBox>(systems, "snapToZero").Text = "3";
                Ui.Find<TextBox>(systems, "manualTare").Text = "4.5";
                app.Click("mnuCommDownloadSection_Click");
                app.Click("mnuEditReloadDefaults_Click");
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal("3", Ui.Find<TextBox>(app.Screen, "snapToZero").Text);
                Assert.Equal("4.5", Ui.Find<TextBox>(app.Screen, "manualTare").Text);
            }
        }

        /// <summary>A digital I/O point that triggers serial output for every system and platform (full lists, sent without terminators) comes back with its name.</summary>
        [Fact]
        public void FullTriggerListsComeBackWithTheName()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                app.Connect(device);
                app.Open("Digital I/O");
                EVTADOR.Revolution.revqube.v313.DigitalIO io = rev.DigitalIOs[0];
                io.Mode = "Input Triggers Serial Output";
                for (int i = 0; i < 4; i++)
                {
                    io.AddTriggerSerialSystem(rev.Systems.GetSystem(i));
                    io.AddTriggerSerialPlatform(rev.Platforms.GetPlatform(i));
                }
                io.Name = "Gate";
                app.Click("mnuCommDownloadSection_Click");
                io.Name = "Exit";
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal("Gate", io.Name);
                Assert.Empty(app.Messages);
            }
        }

        private static byte[][] Windows(byte[] bytes, int size) =>
            Enumerable.Range(0, bytes.Length - size + 1).Select(i => bytes.Skip(i).Take(size).ToArray()).ToArray();

        /// <summary>
        /// Only one whole packet is a reply: a wrong checksum, a packet whose start runs on into
        /// another (the cyleDex was reset while answering) or no packet at all is refused, and a
        /// NAK is told by its reason.
        /// </summary>
        [Fact]
        public void AReplyIsOneWholePacketElseItIsRefused()
        {
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                EVTADOR.Revolution.revqube.v313.Cell cell = rev.Cells.getCell(0, 0);
                byte[] reply = cell.TEST_CreateReceivedReadPacket();
                Assert.Equal(PacketError.Success, cell.ParseReadPacket(reply));

                byte[] badChecksum = (byte[])reply.Clone();
                badChecksum[badChecksum.Length - 2] ^= 0x01;
                Assert.Equal(PacketError.BadCRC, cell.ParseReadPacket(badChecksum));
                byte[] runOn = reply.Take(10).Concat(reply).ToArray();
                Assert.Equal(PacketError.ContainedStartupPacket, cell.ParseReadPacket(runOn));
                Assert.Equal(PacketError.ContainedStartupPacket, rev.Calibrations[0].ParseReadCalPacket(runOn));
                Assert.Equal(PacketError.MalformedPacket, cell.ParseReadPacket(Encoding.ASCII.GetBytes("??\r\n")));
                Assert.Equal(PacketError.BadCommand, cell.ParseReadPacket(rev.Platforms.GetPlatform(0).BuildInitPacket()));

                string nak = Encoding.GetEncoding(1252).GetString(Packet.WrapPacket(new byte[] { 0x15, 0x8B }));
                Assert.False(Packet.IsAckPacket(Packet.ConvertTo(nak)));
                Assert.Equal("Calibration out of sequence. (x8B)", EVTADOR.Revolution.revqube.v313.PacketSupport.ExtractNAKreason(nak));
            }
        }

        /// <summary>A cyleDex that refuses every packet: Send Configuration collects each refused section and offers the list, Get Configuration asks whether to go on.</summary>
        [Fact]
        public void ARefusingCyleDexIsReportedBySendAndGetConfiguration()
        {
            using (var device = JobTests.Device())
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                app.Connect(device);
                device.Refuse = true;
                string status = null;
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Press(form, "Begin");
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                Ui.WhenShown("DisplayDownloadErrorsForm", form => form.Close());
                app.Click("mnuCommDownload_Click");
                Assert.Equal("Download Complete", status);
                Assert.Contains("There were errors", string.Join(" | ", app.Messages));

                app.Messages.Clear();
                app.Click("mnuCommUpload_Click");
                Assert.Equal(new[] { "Upload Error: The cyleDex did not respond to an upload command. Do you wish to attempt further upload commands?" }, app.Messages);
            }
        }

        /// <summary>A file whose setup was saved under the v3.12 module's names opens in v3.13 (its types rebound to v3.13's).</summary>
        [Fact]
        public void AFileSavedUnderVersion312NamesOpens()
        {
            string file = Path.Combine(m_folder, "v313.rev"), older = Path.Combine(m_folder, "v312.rev");
            using (var app = new RevolutionApp(JobTests.Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(app.Open("Systems"), "units").Text = "kg";
                app.SaveAs(file);

                var xml = new XmlDocument();
                xml.Load(file);
                XmlNode config = xml.SelectSingleNode("//Indicator/Config");
                byte[] data = Convert.FromBase64String(config.InnerText);
                string text = Encoding.GetEncoding(28591).GetString(data);
                Assert.Contains("revqube.v313", text);
                config.InnerText = Convert.ToBase64String(Encoding.GetEncoding(28591).GetBytes(text.Replace("revqube.v313", "revqube.v312")));
                xml.SelectSingleNode("//Indicator/ConfigHash/@value").Value = Hash(config.InnerText);
                xml.Save(older);

                app.NewDocument();
                app.OpenFile(older);
                Assert.Empty(app.Messages);
                Assert.Equal("kg", Ui.Find<TextBox>(app.Open("Systems"), "units").Text);
            }
        }

        /// <summary>The saved file's ConfigHash of a Config text: its UTF-16 bytes' SHA-1, each byte in decimal and a space.</summary>
        private static string Hash(string config)
        {
            using (var sha1 = SHA1.Create())
                return string.Concat(sha1.ComputeHash(Encoding.Unicode.GetBytes(config)).Select(b => b + " "));
        }
    }
}
