/*
 * Tests the rules of the rev710 model directly through the typed Indicator. Covered are range and
 * list checks that throw ArgumentOutOfRangeException and keep the held value, and the dirty flag
 * across edits, Save, ReloadDefaults and Load. Also covered are Convert's parsing of dump text,
 * the lines each setpoint kind emits, and SendToIndicator's handling of refusals through its
 * callback. ConfigText reads the emitted lines by saving to a temporary file and taking the Config
 * element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev710;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev710.Tests
{
    /// <summary>The rules the module's base classes hold: ranges and value lists, dirty tracking, loading a dump, the text a download sends.</summary>
    [Collection("Revolution")]
    public class RuleTests
    {
        /// <summary>
        /// Saving here also leaves the document clean, a side effect callers should allow for.
        /// </summary>
        private static string ConfigText(RevolutionApp module)
        {
            string file = FileTests.TempFile();
            module.Indicator.Save(file);
            var saved = new XmlDocument();
            saved.Load(file);
            return saved.SelectSingleNode("//Indicator/Config").InnerText;
        }

        [Fact]
        public void ASettingTakesOnlyValuesInItsRangeOrList()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                Indicator indicator = module.NewDocument<Indicator>();
                // 255 is accepted and 256 throws, so 255 is the inclusive upper limit; the failed
                // set leaves 255 in place.
                indicator.CommChild.EDPEolDelay = 255;
                Assert.Throws<ArgumentOutOfRangeException>(() => indicator.CommChild.EDPEolDelay = 256);
                Assert.Equal(255, indicator.CommChild.EDPEolDelay);
                Assert.Throws<ArgumentOutOfRangeException>(() => indicator.ScalesChild.Grads = 0);

                // A text not in the setting's list is refused and the value kept.
                Assert.Throws<ArgumentOutOfRangeException>(() => indicator.ScalesChild.MotionBand = "7 D");
                Assert.Equal("1 D", indicator.ScalesChild.MotionBand);
                // Launch is not a listed input function, so the set throws, and GetTypeCode maps
                // the unknown text to eOff.
                Assert.Throws<ArgumentOutOfRangeException>(() => indicator.DigIOChild[0] = "Launch");
                Assert.Equal(eSptKind.eOff, indicator.Setpoints.GetTypeCode("Launch"));

                // On the screen the refused entry is marked and the held value shown again.
                Control screen = module.Open("Comm Ports");
                TextBox eol = Ui.Find<TextBox>(screen, "txtEDPEOL");
                // A bad entry on the screen does not throw. ErrorProvider1 holds a non-empty error
                // for the box, and the model keeps 255.
                eol.Text = "300";
                Assert.NotEqual("", Ui.Field<ErrorProvider>(screen, "ErrorProvider1").GetError(eol));
                Assert.Equal(255, indicator.CommChild.EDPEolDelay);
            }
        }

        [Fact]
        public void TheDocumentIsDirtyAfterAnEditOrReloadOfDefaultsAndCleanAfterSaveOrLoad()
        {
            string file = FileTests.TempFile();
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                var model = module.NewDocument<Indicator>();
                var indicator = (IIndicator)module.Indicator;
                Assert.False(indicator.IsDirty);
                // Editing the model directly, without a screen, also marks the document dirty.
                model.PromptsChild[0] = "SALT";
                Assert.True(indicator.IsDirty);
                indicator.Save(file);
                Assert.False(indicator.IsDirty);
                ((IReloadDefaults)module.Open("Setpoint Definition")).ReloadDefaults();
                Assert.True(indicator.IsDirty);
                // Load restores the saved prompt SALT and leaves the document clean.
                indicator.Load(file);
                Assert.False(indicator.IsDirty);
                Assert.Equal("SALT", model.PromptsChild[0]);
            }
        }

        [Fact]
        public void ADumpNumbersSetpointParametersUntilTheMacrosAndSkipsValuesNotInTheList()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                var model = module.NewDocument<Indicator>();
                // MOTBAND=7D is not in the list, so MotionBand keeps "1 D"; ZRANGE=100% maps to
                // "100 %". The lines after SETPOINT=3 go to setpoint 3 until the first MACRO1
                // line, and +REL maps to ePosRel.
                model.Convert("MOTBAND=7D\r\nZRANGE=100%\r\nSETPOINT=3\r\nKIND=+REL\r\nRELNUM=2\r\nVALUE=12.5\r\n"
                    + "TRIP=OUTBAND\r\nMACRO1.STRTBAT=ON\r\nMACRO1.K03=TARE:NAME.2\r\n");
                ScalesData scales = model.ScalesChild;
                Assert.Equal("1 D", scales.MotionBand);
                Assert.Equal("100 %", scales.ZeroRange);

                Setpoint third = model.Setpoints.GetSetpoint(3);
                Assert.Equal(eSptKind.ePosRel, third.Kind);
                Assert.Equal(2, third.RelNbr);
                Assert.Equal(12.5f, third.Value);
                Assert.Equal("OUTBAND", third.Trip);
                // Setpoint 1 is never named in the dump, so it stays off.
                Assert.Equal(eSptKind.eOff, model.Setpoints.GetSetpoint(1).Kind);
                Assert.Equal("On", model.Macros[0].StartBatch);
                Assert.Equal("TARE:NAME.2", model.Macros[0][2].GetEDPCommandText());
            }
        }

        [Fact]
        public void ASetpointSendsOnlyTheParametersOfItsKind()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                var model = module.NewDocument<Indicator>();
                SetpointsData setpoints = model.Setpoints;
                // A setpoint is edited on a clone and committed through UpdateSetpoint.
                Setpoint spt = (Setpoint)setpoints.GetSetpoint(1).Clone();
                spt.Kind = eSptKind.eGross;
                spt.Value = 100;
                spt.Trip = "INBAND";
                spt.BandVal = 5;
                setpoints.UpdateSetpoint(spt);
                spt = (Setpoint)setpoints.GetSetpoint(2).Clone();
                spt.Kind = eSptKind.eWaitSS;
                setpoints.UpdateSetpoint(spt);

                // StringSplitOptions.None keeps empty entries, so every marker line is matched
                // exactly.
                string[] lines = ConfigText(module).Split(new[] { "\r\n" }, StringSplitOptions.None);
                // A Gross setpoint sends VALUE, TRIP, BANDVAL, PREACT and BATCH before the common
                // lines, while WaitSS sends only the common lines. An Off setpoint sends just
                // KIND=OFF, and SETPOINT=4 follows at once.
                string[] first = lines.SkipWhile(l => l != "SETPOINT=1").TakeWhile(l => l != "SETPOINT=2").ToArray();
                Assert.Equal(new[] { "SETPOINT=1", "KIND=GROSS", "VALUE=100", "TRIP=INBAND", "BANDVAL=5", "PREACT=OFF", "BATCH=OFF",
                    "NAME=0", "DIGOUT=NONE", "ACCESS=ON", "PSHACCM=NO", "PSHPRINT=NO", "PSHTARE=NO", "ALARM=OFF" }, first);
                string[] second = lines.SkipWhile(l => l != "SETPOINT=2").TakeWhile(l => l != "SETPOINT=3").ToArray();
                Assert.Equal(new[] { "SETPOINT=2", "KIND=WAITSS", "NAME=0", "DIGOUT=NONE", "ACCESS=ON",
                    "PSHACCM=NO", "PSHPRINT=NO", "PSHTARE=NO", "ALARM=OFF" }, second);
                Assert.Equal(new[] { "SETPOINT=3", "KIND=OFF" }, lines.SkipWhile(l => l != "SETPOINT=3").Take(2));
                Assert.Equal("SETPOINT=4", lines.SkipWhile(l => l != "SETPOINT=3").ElementAt(2));
            }
        }

        [Fact]
        public void ADownloadSendsEachLineAndARefusalStopsItWhenTheHandlerSaysSo()
        {
            using (var device = new StandInDevice { Version = "710 V1.02" })
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                var model = module.NewDocument<Indicator>();
                module.Connect(device);
                IIndicatorComm comm = module.Comm;
                // The log's length after connecting marks where the sends begin.
                int connect = device.Commands.Length;
                var refused = new List<string>();
                // With no refusal the send returns true and the handler is never called.
                Assert.True(model.DigIOChild.SendToIndicator(comm, cmd => { refused.Add(cmd); return true; }));
                Assert.Equal(new[] { "DIGIN1=OFF", "DIGIN2=OFF", "DIGIN3=OFF", "DIGIN4=OFF" }, device.Commands.Skip(connect));
                Assert.Empty(refused);

                device.Refuse = true;
                // When the handler returns true, the first refusal stops the send, which returns
                // false; the handler receives DIGIN1=OFF.
                Assert.False(model.DigIOChild.SendToIndicator(comm, cmd => { refused.Add(cmd); return true; }));
                Assert.Equal(new[] { "DIGIN1=OFF" }, refused);

                refused.Clear();
                // When the handler returns false, sending continues after each refusal: all four
                // lines are refused, and the result is still true.
                Assert.True(model.DigIOChild.SendToIndicator(comm, cmd => { refused.Add(cmd); return false; }));
                Assert.Equal(4, refused.Count);
            }
        }
    }
}
