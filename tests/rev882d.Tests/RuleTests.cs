using System;
using System.IO;
using System.Linq;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev882d = EVTADOR.Revolution.rev882d.v1.Indicator;

namespace rev882d.Tests
{
    /// <summary>
    /// The rules the 882D's own sections hold (the configuration dump, the option cards and the
    /// sections they bring, the setpoints, the scale and pulse inputs, the database), on the
    /// document Revolution loads from the template.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_revolution = new RevolutionApp(JobTests.Dll);
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "rev882d-" + Path.GetRandomFileName() + ".txt");

        public void Dispose()
        {
            m_revolution.Dispose();
            File.Delete(m_file);
        }

        private static string[] SendOf(StandInDevice device, Func<IIndicatorComm, bool> send, IIndicatorComm comm)
        {
            int before = device.Commands.Length;
            Assert.True(send(comm));
            return device.Commands.Skip(before).ToArray();
        }

        /// <summary>
        /// A dump's lines are split at CR (LF dropped) and cut at their first '='; a line without
        /// one is skipped; after SETPOINT=n the keys are the setpoint's (name#n) until HARDWARE.
        /// </summary>
        [Fact]
        public void ADumpsLinesBelongToTheSetpointNamedBeforeThem()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            File.WriteAllText(m_file, "STR.OK=O=K\r\nnot a setting\r\nSETPOINT=3\r\nSP.KIND=RATE\r\nSP.NAME= fill\r\nHARDWARE=000,000,000\n\rSP.KIND=TOTAL\r\n");

            Assert.True(module.Import(m_file));

            Assert.Equal("O=K", module.StreamData["STR.OK"].ToString());
            Assert.Equal("Rate", module.Setpoints.GetSetpoint(3)["SP.KIND"].ToString());
            Assert.Equal(" fill", module.Setpoints.GetSetpoint(3)["SP.NAME"].ToString());
            Assert.Equal("Off", module.Setpoints.GetSetpoint(1)["SP.KIND"].ToString());
            Assert.True(module.IsDirty);

            File.WriteAllText(m_file, "SP.KIND#1=RATE\r\nSP.KIND#1=LOAD\r\n");
            Assert.Throws<ArgumentException>(() => module.Import(m_file));
        }

        /// <summary>
        /// The option cards are read as decimal codes or two hex digits (FF none, 8 to 12 and 16 a
        /// fieldbus) and written back as codes; each card brings its section: a digital I/O slot,
        /// an analog output channel (card n is channel 2n+1), a fieldbus card; another card in its
        /// place replaces it, with the new card's defaults.
        /// </summary>
        [Fact]
        public void TheOptionCardsBringTheirSections()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            module.HardwareCards.LoadCards("99,12");
            Assert.Equal("HARDWARE=000,153,170\r\n", module.HardwareCards.ToString());
            module.HardwareCards.LoadCards("FF,033");
            Assert.Equal("HARDWARE=000,000,033\r\n", module.HardwareCards.ToString());

            File.WriteAllText(m_file, "HARDWARE=000,032,153\r\nDIO.7#1=PRINT\r\nALG.MODE#3=NET\r\n");
            module.Import(m_file);
            var slot1 = module.DigitalIo.Cast<EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo>().Last();
            Assert.Equal(EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo.DIOTypes.DIO_24CHAN_CARD, slot1.DIOType);
            Assert.Equal("Print", slot1["DIO.7#1"].ToString());
            Assert.Equal("Net", module.AnalogOutputs.GetAnalogOut("#3")["ALG.MODE"].ToString());
            Assert.Empty(module.FieldBus.GetFieldbusCards());

            File.WriteAllText(m_file, "HARDWARE=000,085,170\r\nFB.BYTESWAP#2=ON\r\n");
            module.Import(m_file);
            slot1 = module.DigitalIo.Cast<EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo>().Last();
            Assert.Equal(EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo.DIOTypes.DIO_RELAY_CARD, slot1.DIOType);
            Assert.Equal(4, slot1.GetDIOBits(slot1.DIOType));
            Assert.Equal("Output", slot1["DIO.1#1"].ToString());
            Assert.Null(module.AnalogOutputs.GetAnalogOut("#3"));
            Assert.Equal("On", module.FieldBus.GetFieldbus("#2")["FB.BYTESWAP"].ToString());
        }

        /// <summary>
        /// A setpoint sends the settings of its kind: an OFF one its kind alone; a total its
        /// source and, on a higher or lower trip with preact, the preact value; without an output
        /// slot no output point. A new kind resets the other settings; a pause or delay is always
        /// in the batch sequence, also when it comes from a file.
        /// </summary>
        [Fact]
        public void ASetpointSendsTheSettingsOfItsKind()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev882d>();
                JobTests.Connect(m_revolution, device);
                var setpoint = module.Setpoints.GetSetpoint(4);
                Assert.Equal(new[] { "SP.KIND#4=OFF" }, SendOf(device, c => setpoint.SendToIndicator(c, f => true), m_revolution.Comm));

                setpoint.ChangeSetpointKind("TOTAL");
                setpoint["SP.PREACT"].Value = "On";
                setpoint["SP.VALUE"].Value = 500.0;
                string[] total = SendOf(device, c => setpoint.SendToIndicator(c, f => true), m_revolution.Comm).Select(c => c.Substring(0, c.IndexOf('='))).ToArray();
                Assert.Equal(new[] { "SP.KIND#4", "SP.ENABLE#4", "SP.VALUE#4", "SP.SOURCE#4", "SP.TRIP#4", "SP.PREACT#4", "SP.PREVAL#4", "SP.BATSEQ#4",
                                     "SP.PSHPRINT#4", "SP.ACCESS#4", "SP.NAME#4", "SP.DSLOT#4", "SP.SENSE#4" }, total);
                setpoint["SP.TRIP"].Value = "Inband";
                setpoint["SP.DSLOT"].Value = "Slot 1";
                string[] inband = SendOf(device, c => setpoint.SendToIndicator(c, f => true), m_revolution.Comm);
                Assert.DoesNotContain(inband, c => c.StartsWith("SP.PREACT"));
                Assert.Contains("SP.DIGOUT#4=1", inband);

                setpoint.ChangeSetpointKind("DELAY");
                Assert.Equal(new[] { "Delay", "0", "Off", "On" }, new[] { "SP.KIND", "SP.VALUE", "SP.PREACT", "SP.BATSEQ" }.Select(k => setpoint[k].ToString()));
                File.WriteAllText(m_file, "SP.KIND#5=PAUSE\r\nSP.BATSEQ#5=OFF\r\n");
                module.Import(m_file);
                Assert.Equal("On", module.Setpoints.GetSetpoint(5)["SP.BATSEQ"].ToString());
            }
        }

        /// <summary>
        /// The scale sends all but its calibration (span type, zero counts) and the zero error,
        /// and leaves out the speed type for firmware before 2.05.00; the calibration sends the
        /// span type, then the zero counts, then each pulse input's distance per pulse with its
        /// other settings, which a pulse input's own send leaves out.
        /// </summary>
        [Fact]
        public void TheScaleAndPulseInputsKeepTheirCalibrationApart()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev882d>();
                JobTests.Connect(m_revolution, device);
                Func<string[], string[]> names = commands => commands.Select(c => c.Substring(0, c.IndexOf('='))).ToArray();

                module.FirmwareRevision = "2.05.00 ";
                string[] scale = names(SendOf(device, c => module.Scale.SendToIndicator(c, f => true), m_revolution.Comm));
                Assert.Contains("SC.SPEEDTYPE#1", scale);
                Assert.Equal(36, scale.Length);
                Assert.DoesNotContain(scale, c => c == "SC.DYNAMICSPANTYPE#1" || c == "SC.ZEROCOUNTS#1" || c == "SC.ZEROERRORPERCENT#1");
                module.FirmwareRevision = "2.04.09 ";
                Assert.DoesNotContain("SC.SPEEDTYPE#1", names(SendOf(device, c => module.Scale.SendToIndicator(c, f => true), m_revolution.Comm)));

                Assert.Equal(new[] { "SC.DYNAMICSPANTYPE#1", "SC.ZEROCOUNTS#1" }, names(SendOf(device, c => module.Scale.SendCalibrationDataToIndicator(c, f => true), m_revolution.Comm)));
                string[] calibration = names(SendOf(device, c => module.PulseInputs.SendCalibrationDataToIndicator(c, f => true), m_revolution.Comm));
                Assert.Equal(new[] { "SPEED.SPEEDCALTYPE#1", "SPEED.DPP#1", "SPEED.PPR#1" }, calibration.Take(3));
                Assert.Equal(12, calibration.Length);
                Assert.DoesNotContain("SPEED.DPP#2", names(SendOf(device, c => module.PulseInputs.GetPulseInput("#2").SendToIndicator(c, f => true), m_revolution.Comm)));
            }
        }

        /// <summary>
        /// The database makes a table for each DB.SCHEMA.n#0 but a "999999,0" one; new tables take
        /// the first free number from 2, at most eight; removing one renumbers those after it, and
        /// their settings with them.
        /// </summary>
        [Fact]
        public void TheDatabasesTablesAreNumberedAndRenumbered()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            var database = module.Database.Single();
            File.WriteAllText(m_file, "DB.ALIAS.1#0=Trucks\r\nDB.SCHEMA.1#0=50,1,PLATE,6,12\r\nDB.SCHEMA.3#0=999999,0\r\n");
            module.Import(m_file);
            Func<EVTADOR.Revolution.rev882d.v1.Database.Table[]> tables = () => database.Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().ToArray();
            Assert.Equal(new[] { 1 }, tables().Select(t => t.Index));
            Assert.Equal(12, tables()[0].Schema.Single().Size);

            for (int i = 0; i < 9; i++)
                database.AddTable();
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, tables().Select(t => t.Index).OrderBy(i => i));

            database.RemoveTable(tables().First(t => t.Index == 2));
            var third = tables().Single(t => t.TableName == "Table3");
            Assert.Equal(2, third.Index);
            Assert.Contains("DB.ALIAS.2#0=Table3", third.ToString());
        }

        /// <summary>A table that a removal renumbered is the one a later removal takes away.</summary>
        [Fact]
        public void ARenumberedTableIsTheOneALaterRemovalTakes()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            var database = module.Database.Single();
            for (int i = 0; i < 3; i++)
                database.AddTable();
            Func<EVTADOR.Revolution.rev882d.v1.Database.Table[]> tables = () => database.Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().ToArray();

            database.RemoveTable(tables().Single(t => t.TableName == "Table2"));
            database.RemoveTable(tables().Single(t => t.TableName == "Table3"));

            var last = tables().Single();
            Assert.Equal(new object[] { "Table4", 2 }, new object[] { last.TableName, last.Index });
        }

        /// <summary>The second serial port (USB COM) triggers only on a command or a stream; the first also remotely.</summary>
        [Fact]
        public void TheUsbPortHasItsOwnTriggers()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            var usb = (EVTADOR.Revolution.rev882d.v1.Base.SerialCommandList)module.CommPorts.GetCommPort("#2")["EDP.TRIGGER"];
            var com = (EVTADOR.Revolution.rev882d.v1.Base.SerialCommandList)module.CommPorts.GetCommPort("#1")["EDP.TRIGGER"];
            Assert.Equal(new[] { "Command", "Legal Stream", "Industrial Stream" }, usb.ParameterList.HumanReadableArray);
            Assert.Contains("Remote", com.ParameterList.HumanReadableArray);
            Assert.Throws<ArgumentException>(() => usb.Value = "Remote");
        }
    }
}
