using System;
using System.Collections.Generic;
using System.Linq;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Scale;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev1280 = EVTADOR.Revolution.rev1280.v308.Indicator;

namespace rev1280.Tests
{
    /// <summary>
    /// The rules the module's settings and sections hold (Base: IndicatorChildBase,
    /// SerialCommandBase and its kinds), on the document Revolution loads from the template.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_revolution = new RevolutionApp(JobTests.Dll);

        public void Dispose() => m_revolution.Dispose();

        /// <summary>
        /// A number takes only values within the template's Min..Max, a list only its entries
        /// (shown or indicator form), a text at most Max characters; a refused value throws and
        /// the old one stays.
        /// </summary>
        [Fact]
        public void ASettingTakesOnlyValuesInItsRangeOrList()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            SerialCommandBase port = m_module.SysSettings["EMAIL.SERVER_PORT"];
            Assert.Equal(1, ((SerialCommandInt)port).MinValue);
            Assert.Equal(65535, ((SerialCommandInt)port).MaxValue);
            Assert.Throws<ArgumentOutOfRangeException>(() => port.Value = "70000");
            Assert.Throws<ArgumentOutOfRangeException>(() => port.Value = 0);
            Assert.Throws<FormatException>(() => port.Value = "twenty");
            port.Value = "587";
            Assert.Equal("587", port.MachineValue);

            var bits = (SerialCommandList)m_module.CommPorts.GetCommPort("#1")["EDP.BITS"];
            Assert.Equal(new[] { "8 None", "7 Even", "7 Odd" }, bits.ParameterList.HumanReadableArray);
            bits.Value = "7 Even";
            Assert.Equal("7EVEN", bits.MachineValue);
            bits.Value = "8NONE";
            Assert.Equal("8 None", bits.ToString());
            Assert.Throws<ArgumentException>(() => bits.Value = "9 Mark");
            Assert.Equal("8NONE", bits.MachineValue);

            SerialCommandBase alias = m_module.Scales.GetScaleData("#1")["SC.ALIAS"];
            Assert.Throws<ArgumentOutOfRangeException>(() => alias.Value = "ABCDEFGHI");
            Assert.Equal("Scale1", alias.ToString());
        }

        /// <summary>A section's own check refuses a value before it is stored.</summary>
        [Fact]
        public void ASectionsCheckRefusesAValue()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            SerialCommandBase toAddress = m_module.SysSettings["EMAIL.DEFAULT_TOADDRESS"];
            Assert.Throws<ArgumentException>(() => toAddress.Value = "not an address");
            toAddress.Value = "scale@example.com";
            Assert.Equal("scale@example.com", toAddress.ToString());

            Assert.Throws<ArgumentException>(() => m_module.GeneralFeatures["CFGPWD"].Value = "999999");
            Assert.Equal("", m_module.GeneralFeatures["CFGPWD"].ToString());

            Assert.Throws<ArgumentException>(() => m_module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "1abc");
        }

        /// <summary>
        /// A change marks its setting, section and document changed; setting the same value does
        /// not; saving and loading make the values the clean state; Reload Defaults is a change.
        /// Numbered sections made from the first one's copy keep their own values.
        /// </summary>
        [Fact]
        public void ChangesAreTrackedUntilSavedOrLoaded()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            SerialCommandBase baud1 = m_module.CommPorts.GetCommPort("#1")["EDP.BAUD"];
            SerialCommandBase baud2 = m_module.CommPorts.GetCommPort("#2")["EDP.BAUD"];
            baud1.Value = baud1.Value;
            Assert.False(m_module.IsDirty);

            baud1.Value = "19200";
            Assert.True(baud1.IsDirty);
            Assert.True(m_module.CommPorts.IsDirty);
            Assert.True(m_module.IsDirty);
            Assert.Equal("9600", baud2.MachineValue);
            Assert.False(baud2.IsDirty);

            string saved = m_module.CommPorts.Save();
            Assert.False(m_module.CommPorts.IsDirty);
            Assert.Contains("EDP.BAUD#1=19200\r\n", saved);
            Assert.Contains("EDP.BAUD#2=9600\r\n", saved);

            m_module.SysSettings["BKLGHT"].Value = "9";
            m_module.SysSettings.Load(new Dictionary<string, string> { { "BKLGHT", "3" } });
            Assert.False(m_module.SysSettings.IsDirty);
            Assert.Equal("3", m_module.SysSettings["BKLGHT"].MachineValue);

            ((IReloadDefaults)m_module.SysSettings).ReloadDefaults();
            Assert.Equal("5", m_module.SysSettings["BKLGHT"].MachineValue);
            Assert.True(m_module.SysSettings.IsDirty);
        }

        /// <summary>
        /// A dump loads line by line ("\r\n" or "\r"), each line split at its first '=';
        /// "SETPOINT=n" numbers the setpoint lines after it until HARDWARE; the first of two equal
        /// names wins; a setting the dump does not name keeps its value.
        /// </summary>
        [Fact]
        public void ADumpLoadsByNameWithSetpointNumbering()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            m_module.Scales.GetScaleData("#2")["SC.ALIAS"].Value = "Bin";
            ((IIndicator)m_module).Convert("EMAIL.DEFAULT_SUBJECT=a=b\r\nSC.ALIAS#1=Hopper\rSC.ALIAS#1=Other\r\n" +
                                           "SETPOINT=3\r\nSP.KIND=GROSS\r\nSP.VALUE=250\r\nHARDWARE=0,0,0,0,0,0\r\nUID=12\r\n");

            Assert.Equal("a=b", m_module.SysSettings["EMAIL.DEFAULT_SUBJECT"].ToString());
            Assert.Equal("Hopper", m_module.Scales.GetScaleData("#1")["SC.ALIAS"].ToString());
            Assert.Equal("Bin", m_module.Scales.GetScaleData("#2")["SC.ALIAS"].ToString());
            Assert.Equal("GROSS", m_module.Setpoints.GetSetpoint(3)["SP.KIND"].MachineValue);
            Assert.Equal("250", m_module.Setpoints.GetSetpoint(3)["SP.VALUE"].MachineValue);
            Assert.Equal("OFF", m_module.Setpoints.GetSetpoint(1)["SP.KIND"].MachineValue);
            Assert.Equal("12", m_module.GeneralFeatures["UID"].MachineValue);
        }

        /// <summary>
        /// A legacy (920i) scale source sets the scale's kind: a serial source without its port
        /// makes no scale, an analog input source "B,n" an analog input at n's slot and channel, a
        /// serial source "S,n" a scale on port n.
        /// </summary>
        [Fact]
        public void ALegacyScaleSourceSetsTheScalesKind()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            ((IIndicator)m_module).Convert("SC.SRC#1=S\r\nSC.SRC#2=B,3\r\nSC.SRC#3=S,2\r\n");

            Assert.Equal("NONE", m_module.Scales.GetScaleData("#1")["SC.KIND"].MachineValue);
            ScaleData input = m_module.Scales.GetScaleData("#2");
            Assert.Equal(ScaleData.ScaleOperatingType.AnalogInput, input.ScaleType);
            Assert.Equal(new[] { "ANALOG-INPUT", "2", "1" }, new[] { input["SC.KIND"].MachineValue, input["SC.SLOT"].MachineValue, input["SC.CHANNEL"].MachineValue });
            Assert.Equal("PORT2", m_module.Scales.GetScaleData("#3")["SC.COMM"].MachineValue);
        }

        /// <summary>Removing one of a total scale's sources leaves a total of the others.</summary>
        [Fact]
        public void RemovingATotalScalesSourceLeavesATotalOfTheOthers()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            ScaleData total = m_module.Scales.GetScaleData("#1");
            total.ScaleType = ScaleData.ScaleOperatingType.Total;
            total.AddScaleComponent(2);
            total.AddScaleComponent(3);
            total.RemoveScaleComponent(2);

            Assert.Equal("TOTAL", total["SC.KIND"].MachineValue);
            Assert.Equal("3", total["SC.SOURCESCALES"].ToString());
        }

        /// <summary>
        /// An uploaded scale takes its sources from the indicator: a serial scale on TCP client 1
        /// that client's component, a total scale just the source scales it has now.
        /// </summary>
        [Fact]
        public void AnUploadedScaleTakesItsSourcesFromTheIndicator()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            using (var device = new StandInDevice { Version = "3.08.00" })
            {
                m_revolution.Connect(device);
                device.Seed(new[] { "HARDWARE=0,0,0,0,0,0", "SC.KIND#1=LFT-SERIAL", "SC.COMM#1=TCPC1", "SC.KIND#2=TOTAL", "SC.SOURCESCALES#2=3,4" });
                ScaleData serial = m_module.Scales.GetScaleData("#1"), total = m_module.Scales.GetScaleData("#2");

                Assert.True(serial.GetFromIndicator(m_revolution.Comm, true));
                Assert.Equal(ScaleData.TCPCLIENT1_COMPONENT_ID, serial.GetScaleComponents()[0]);
                Assert.True(total.GetFromIndicator(m_revolution.Comm, true));
                device.Seed(new[] { "SC.SOURCESCALES#2=5" });
                Assert.True(total.GetFromIndicator(m_revolution.Comm, true));
                Assert.Equal(1, total.ComponentCount);
                Assert.Equal(new[] { 5, 0, 0, 0, 0, 0, 0 }, total.GetScaleComponents());
            }
        }

        /// <summary>
        /// A section is sent as one "NAME=VALUE" command per setting, each ended by CR; when the
        /// indicator refuses a line the download goes on or stops as the error handler answers.
        /// </summary>
        [Fact]
        public void ASectionIsSentAsOneCommandPerSettingAndARefusalStopsItWhenTheHandlerSaysSo()
        {
            var m_module = m_revolution.NewDocument<Rev1280>();
            using (var device = new StandInDevice { Version = "3.08.00" })
            {
                m_revolution.Connect(device);
                IIndicatorComm comm = m_revolution.Comm;
                m_module.SysSettings["EMAIL.SERVER_PORT"].Value = "2525";
                int before = device.Commands.Length;

                Assert.True(m_module.SysSettings.SendToIndicator(comm, failed => true));
                string[] sent = device.Commands.Skip(before).ToArray();
                Assert.Equal(12, sent.Length);
                Assert.Contains("EMAIL.SERVER_PORT=2525", sent);
                Assert.Contains("BKLGHT=5", sent);

                device.Refuse = true;
                var failures = new List<string>();
                Assert.False(m_module.SysSettings.SendToIndicator(comm, failed => { failures.Add(failed); return true; }));
                Assert.Single(failures);
                failures.Clear();
                Assert.True(m_module.SysSettings.SendToIndicator(comm, failed => { failures.Add(failed); return false; }));
                Assert.Equal(12, failures.Count);
            }
        }
    }
}
