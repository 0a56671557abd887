using System;
using System.Linq;
using EVTADOR.Revolution.rev820.v314;
using EVTADOR.Revolution.rev820.v314.Base;
using EVTADOR.Revolution.rev820.v314.Setpoints;
using EVTADOR.Revolution.rev820.v314.Scale;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev820 = EVTADOR.Revolution.rev820.v314.Indicator;

namespace rev820.Tests
{
    /// <summary>
    /// The rules the 820's own sections hold, on the document Revolution loads from the template;
    /// what they send goes to the indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_revolution = new RevolutionApp(JobTests.Dll);
        private readonly StandInDevice m_device = new StandInDevice();

        public void Dispose()
        {
            m_revolution.Dispose();
            m_device.Dispose();
        }

        private void Connect()
        {
            m_device.Version = "3.14.00";
            m_revolution.Connect(m_device);
        }

        /// <summary>The commands a send (given a callback that stops at a failure) gives the stand-in.</summary>
        private string[] Sent(Func<bool> send)
        {
            int before = m_device.Commands.Length;
            Assert.True(send());
            return m_device.Commands.Skip(before).Select(c => c.Trim()).ToArray();
        }

        /// <summary>
        /// In a dump, a SETPOINT line numbers the setting lines after it until HARDWARE; a widget
        /// line's commas are kept as '~'; the lines are loaded into their sections.
        /// </summary>
        [Fact]
        public void ADumpsSetpointBlockNumbersItsLinesUntilHardware()
        {
            var module = m_revolution.NewDocument<Rev820>();

            module.Convert("UID=7\r\nSETPOINT=4\r\nSP.KIND=NET\r\nSP.VALUE=25\r\nHARDWARE=0,0,0\r\nPROMPT#1=Fill\r\nWDGT#1=1,2,3\r\n");

            Assert.Equal("7", module.GeneralFeatures["UID"].ToString());
            Assert.Equal("NET", ((SerialCommandList)module.Setpoints.GetSetpoint(4)["SP.KIND"]).MachineValue);
            Assert.Equal("25", module.Setpoints.GetSetpoint(4)["SP.VALUE"].ToString());
            Assert.Equal("OFF", ((SerialCommandList)module.Setpoints.GetSetpoint(1)["SP.KIND"]).MachineValue);
            Assert.Equal("Fill", module.Prompts["PROMPT#1"].ToString());
            Assert.Equal("1~2~3", module.GeneralFeatures["WDGT#1"].ToString());
        }

        /// <summary>
        /// What a section sends follows its settings: the Program section sends the industrial
        /// mode settings only in the industrial regulatory mode, and those in full only when their
        /// audit agency is industrial; a setpoint sends what its kind uses (an OFF setpoint only its
        /// kind, a digital output only with an output slot). A change between weight kinds keeps a
        /// setpoint's settings, any other change reloads the defaults, and a batch control kind
        /// always has batch ON. An alert server must be an IP address, a contact address an e-mail
        /// address and a setpoint alias no iRite keyword.
        /// </summary>
        [Fact]
        public void WhatASectionSendsFollowsItsSettings()
        {
            var module = m_revolution.NewDocument<Rev820>();
            Connect();
            DownloadErrorHandlerCallback stop = command => true;
            var general = module.GeneralFeatures;

            string[] ntep = Sent(() => general.SendToIndicator(m_revolution.Comm, stop));
            Assert.Contains("REGULAT=NTEP", ntep);
            Assert.DoesNotContain(ntep, c => c.StartsWith("REG.") || c.StartsWith("AUDIT.AGENCY"));
            general["REGULAT"].Value = "INDUST";
            string[] industrial = Sent(() => general.SendToIndicator(m_revolution.Comm, stop));
            Assert.Contains("AUDIT.AGENCY=NTEP", industrial);
            Assert.DoesNotContain(industrial, c => c.StartsWith("REG.HTARE"));
            general.IndustrialModeSettings["AUDIT.AGENCY"].Value = "INDUST";
            Assert.Contains("REG.HTARE=OFF", Sent(() => general.SendToIndicator(m_revolution.Comm, stop)));

            Setpoint setpoint = module.Setpoints.GetSetpoint(5);
            Assert.Equal(new[] { "SP.KIND#5=OFF" }, Sent(() => setpoint.SendToIndicator(m_revolution.Comm, stop)));
            setpoint.ChangeSetpointKind("GROSS");
            setpoint["SP.VALUE"].Value = "120";
            string[] gross = Sent(() => setpoint.SendToIndicator(m_revolution.Comm, stop));
            Assert.Contains("SP.VALUE#5=120", gross);
            Assert.DoesNotContain(gross, c => c.StartsWith("SP.DIGOUT"));
            setpoint["SP.DSLOT"].Value = "Onboard";
            Assert.Contains("SP.DIGOUT#5=BIT1", Sent(() => setpoint.SendToIndicator(m_revolution.Comm, stop)));

            setpoint.ChangeSetpointKind("NET");
            Assert.Equal("120", setpoint["SP.VALUE"].ToString());
            setpoint.ChangeSetpointKind("DELAY");
            Assert.Equal("0", setpoint["SP.VALUE"].ToString());
            Assert.Equal("ON", ((SerialCommandList)setpoint["SP.BATCH"]).MachineValue);

            Assert.Throws<ArgumentException>(() => general["ALERT.SERV"].Value = "mail.example");
            general["ALERT.SERV"].Value = "192.168.0.25";
            Assert.Throws<ArgumentException>(() => general["CONTACT.EMAIL"].Value = "scales");
            general["CONTACT.EMAIL"].Value = "scales@example.com";
            Assert.Throws<ArgumentException>(() => setpoint["SP.ALIAS"].Value = "while");
            setpoint["SP.ALIAS"].Value = "Fill";
        }

        /// <summary>
        /// A scale's alias is a name of up to eight word characters that is no iRite keyword; its
        /// source (SC.SRC) sets its type, a serial source by the role of its port; components are
        /// unique and limited by the type, and a scale with components keeps its type.
        /// </summary>
        [Fact]
        public void AScalesSourceSetsItsTypeAndItsComponentsAreChecked()
        {
            var module = m_revolution.NewDocument<Rev820>();
            ScaleData scale = module.Scales.GetScaleData("#1");
            scale["SC.ALIAS"].Value = "Hopper_1";
            Assert.Throws<ArgumentException>(() => scale["SC.ALIAS"].Value = "end");
            Assert.Throws<ArgumentException>(() => scale["SC.ALIAS"].Value = "1Hopper");
            Assert.Equal("Hopper_1", scale["SC.ALIAS"].ToString());

            module.Convert("EDP.INPUT#3=CYLEDEX\r\nEDP.INPUT#4=SCALE\r\nSC.SRC#1=S,3.1\r\nSC.SRC#2=S,4\r\nSC.SRC#3=T,1,2\r\n");
            Assert.Equal(ScaleData.ScaleOperatingType.cyleDex, scale.ScaleType);
            Assert.Equal(3, scale.GetScaleComponents()[0]);
            Assert.Equal(ScaleData.ScaleOperatingType.LegalSerial, module.Scales.GetScaleData("#2").ScaleType);
            ScaleData total = module.Scales.GetScaleData("#3");
            Assert.Equal(ScaleData.ScaleOperatingType.Total, total.ScaleType);
            Assert.Equal(2, total.ComponentCount);

            Assert.Throws<ArgumentException>(() => total.AddScaleComponent(2));
            Assert.Throws<ArgumentException>(() => total.ScaleType = ScaleData.ScaleOperatingType.LoadCell);
            total.RemoveScaleComponent(1);
            Assert.Equal("T,2", total["SC.SRC"].ToString());
            Assert.Throws<ArgumentException>(() => scale.AddScaleComponent(4));
        }

        /// <summary>A soft key added takes the next free key; one removed moves the keys after it up.</summary>
        [Fact]
        public void SoftKeysFillTheNextFreeKeyAndCloseUpOnRemove()
        {
            var softKeys = m_revolution.NewDocument<Rev820>().GeneralFeatures.SoftKeys;
            SerialCommandList first = softKeys.AddSoftkey("Time/Date");
            SerialCommandList second = softKeys.AddSoftkey("Display Tare");
            Assert.Equal("SK#1", first.EDPCommand);
            Assert.Equal("SK#2", second.EDPCommand);

            softKeys.RemoveSoftkey(first);
            Assert.Equal("DSPTAR", first.MachineValue);
            Assert.Equal("NONE", second.MachineValue);
            Assert.Equal("SK#2", softKeys.AddSoftkey("Diagnostics").EDPCommand);
        }

        /// <summary>A stone is 14 pounds.</summary>
        [Fact]
        public void StonesConvertToPounds()
        {
            Assert.Equal(14.0, ScaleFormatMultiplier.ConvertWeight(1, ScaleFormatMultiplier.ConversionWeights.Stones, ScaleFormatMultiplier.ConversionWeights.Pounds), 3);
        }
    }
}
