using System;
using System.Linq;
using System.Windows.Forms;
using Revolution.Testing;
using Xunit;
using Rev390 = EVTADOR.Revolution.rev390.Indicator;

namespace rev390.Tests
{
    /// <summary>The rules of the 390's Program settings, on its screen as Revolution shows it.</summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_revolution = new RevolutionApp(JobTests.Dll);

        public void Dispose()
        {
            m_revolution.Dispose();
        }

        /// <summary>
        /// A box takes a number in its setting's range (Standby Delay 1 to 120, Unit ID from 1,
        /// Consecutive Number from 0) and shows an error for any other text, keeping the last good
        /// value, which it shows again when left; it takes no eighth character. A list takes only
        /// its own texts.
        /// </summary>
        [Fact]
        public void ASettingTakesOnlyAValueInItsRangeOrList()
        {
            var module = m_revolution.NewDocument<Rev390>();
            Control screen = m_revolution.Screen;
            var errors = Ui.Field<ErrorProvider>(screen, "ErrorProvider1");
            TextBox delay = Ui.Find<TextBox>(screen, "txtStandbyDelay"), unit = Ui.Find<TextBox>(screen, "txtUnitID"), number = Ui.Find<TextBox>(screen, "txtConsNbr");

            foreach (string text in new[] { "0", "121", "x" })
            {
                delay.Text = text;
                Assert.Equal("Value out of range", errors.GetError(delay));
                Assert.Equal(10, module.GeneralChild.StandbyDelay);
            }
            Ui.Call(screen, "txtStandbyDelay_Leave", delay, EventArgs.Empty);
            Assert.Equal("10", delay.Text);
            delay.Text = "120";
            Assert.Equal("", errors.GetError(delay));
            Assert.Equal(120, module.GeneralChild.StandbyDelay);

            unit.Text = "0";
            Assert.Equal(1, module.GeneralChild.UnitID);
            number.Text = "0";
            Assert.Equal("", errors.GetError(number));

            unit.Text = "1234567";
            var key = new KeyPressEventArgs('8');
            Ui.Call(screen, "txtUnitID_KeyPress", unit, key);
            Assert.True(key.Handled);
            key = new KeyPressEventArgs('\b');
            Ui.Call(screen, "txtUnitID_KeyPress", unit, key);
            Assert.False(key.Handled);

            Assert.Throws<ArgumentOutOfRangeException>(() => module.GeneralChild.Regulatory = "Mexico");
            Assert.Equal("NTEP", module.GeneralChild.Regulatory);
        }

        /// <summary>
        /// Get Configuration takes a number as the indicator holds it, but a list setting only when
        /// the indicator's value is one of the list's; a setting the dump lacks keeps its value.
        /// </summary>
        [Fact]
        public void GetConfigurationSkipsAValueNotInASettingsList()
        {
            using (var device = JobTests.Device("UID=42", "REGULAT=MEXICO", "SAMPSIZ=7", "CNTMOD=ON"))
            {
                var module = m_revolution.NewDocument<Rev390>();
                m_revolution.Connect(device);
                m_revolution.Click("mnuCommUpload_Click");

                Assert.Equal(new[] { "42", "NTEP", "10", "On", "10" },
                    new[] { "txtUnitID", "lstRegulatory", "lstSampleSize", "lstCountMode", "txtStandbyDelay" }.Select(n => JobTests.Text(m_revolution.Screen, n)));
            }
        }
    }
}
