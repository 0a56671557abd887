/*
 * Drives the FirmwareUpdater88x form without showing it. Through reflection, the tests fill its
 * private file and port boxes, invoke its Program button handler and read its status label.
 * WriteS19 builds a small S19 file whose S0 header records name the device, the file type and how
 * it runs. Device starts a StandInDevice on a pseudo-terminal linked at a temporary path that goes
 * in the port box; it records every command the form sends. The tests cover a file for another
 * device, a full update, a failed attempt followed by a good one, and a display update the device
 * refuses.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using _88xFirmwareUpdater;
using IndicatorStandIn;
using Xunit;

namespace Tools.Tests
{
    public class FirmwareUpdaterTests
    {
        /// <summary>An S0 record carrying <paramref name="text"/> the way LoadSRecords decodes it.</summary>
        internal static string S0(string text)
        {
            var hex = string.Concat(Encoding.ASCII.GetBytes(text).Select(b => b.ToString("X2")));
            // The count byte covers the two address bytes, the data and the checksum byte, so it
            // is the text length plus 3; for "TYPE-APPLICATION" (16 characters) that is 19,
            // written "13".
            return "S0" + (text.Length + 3).ToString("X2") + "0000" + hex + "00";
        }

        internal static string WriteS19(string device)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".S19");
            // Three S0 headers, one data record and an end record; the full-update test expects
            // every one of these lines to be sent as written.
            File.WriteAllLines(path, new[] { S0("DEVICE-" + device), S0("TYPE-APPLICATION"), S0("RUNS_VIA-BOOTLOADER"),
                "S1130000285F245F2212226A000424290008237C2A", "S9030000FC" });
            return path;
        }

        /// <summary>The stand-in device on a pseudo-terminal linked at a temporary path, as the port box names it.</summary>
        internal static StandInDevice Device(out string link)
        {
            link = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var device = new StandInDevice { Version = "880_BOOT" };
            device.StartPty(link);
            return device;
        }

        /// <summary>
        /// Finds public or non-public instance fields; GetField gives null for an unknown name, so
        /// a misspelt name fails with a NullReferenceException.
        /// </summary>
        internal static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);

        /// <summary>
        /// Invokes a non-public handler with a null sender; anything the handler throws arrives
        /// wrapped in TargetInvocationException, which the empty-port test expects.
        /// </summary>
        internal static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, System.EventArgs.Empty });

        [Fact]
        public void UpdateRefusesAFileForAnotherDevice()
        {
            using (var form = new FirmwareUpdater88x())
            {
                Field<TextBox>(form, "Box_S19File").Text = WriteS19("1280CPU");
                // No port is set, so the device check on the file's header happens before the port
                // is opened; a wrong device also clears the file box.
                Click(form, "button_Program_Click");
                Assert.Equal("Error - File not meant for this device", Field<Label>(form, "Box_Status").Text);
                Assert.Equal("", Field<TextBox>(form, "Box_S19File").Text);
            }
        }

        [Fact]
        public void UpdateSendsEveryRecordToTheBootloader()
        {
            var file = WriteS19("880CPU");
            using (var device = Device(out var link))
            using (var form = new FirmwareUpdater88x())
            {
                Field<TextBox>(form, "Box_S19File").Text = file;
                Field<ComboBox>(form, "Box_CommPort").Text = link;
                Click(form, "button_Program_Click");

                Assert.Equal("Success", Field<Label>(form, "Box_Status").Text);
                Assert.True(Field<ProgressBar>(form, "progressBar1").Value > 0);
                // Expected order: VERSION, UPDATECPUSTART, every file line (headers included) as
                // UPDATECPUDATA=<line>, then UPDATECPUEND.
                var expected = new[] { "VERSION", "UPDATECPUSTART" }
                    .Concat(File.ReadAllLines(file).Select(line => "UPDATECPUDATA=" + line)).Concat(new[] { "UPDATECPUEND" });
                // Blank commands are ignored in the comparison.
                Assert.Equal(expected, device.Commands.Where(c => c.Trim().Length > 0));
            }
        }

        [Fact]
        public void AnUpdateThatFailsOnAnEmptyPortBoxLeavesTheFormUsable()
        {
            var file = WriteS19("880CPU");
            using (var device = Device(out var link))
            using (var form = new FirmwareUpdater88x())
            {
                Field<TextBox>(form, "Box_S19File").Text = file;
                // With the port box empty the handler throws; the same form then succeeds once a
                // port is given, so the failed attempt leaves nothing that blocks a second one.
                Assert.Throws<TargetInvocationException>(() => Click(form, "button_Program_Click"));

                Field<ComboBox>(form, "Box_CommPort").Text = link;
                Click(form, "button_Program_Click");
                Assert.Equal("Success", Field<Label>(form, "Box_Status").Text);
            }
        }

        [Fact]
        public void DisplayUpdateRetriesAt9600AndStopsWhenTheDeviceRefuses()
        {
            using (var device = Device(out var link))
            using (var form = new FirmwareUpdater88x())
            {
                device.Refuse = true;
                // The private IndicatorType field is set to take the display-update path.
                form.GetType().GetField("IndicatorType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, "880Display");
                Field<TextBox>(form, "Box_S19File").Text = WriteS19("880DISPLAY");
                Field<ComboBox>(form, "Box_CommPort").Text = link;
                Click(form, "button_Program_Click");

                Assert.Equal("Fail - CPU Board not detected or not in Setup Mode", Field<Label>(form, "Box_Status").Text);
                // The device refuses, so exactly two KNIX commands are sent and the update goes no
                // further.
                Assert.Equal(new[] { "KNIX", "KNIX" }, device.Commands.Where(c => c.Trim().Length > 0));
            }
        }
    }
}
