using System;
using System.Collections.Specialized;
using System.Linq;
using Revolution.Testing;
using Xunit;

namespace revqube2.Tests
{
    /// <summary>
    /// Rules of the module's own sections, with the module loaded as File, New loads it.
    /// </summary>
    [Collection("Revolution")]
    public class RuleTests : IDisposable
    {
        private readonly RevolutionApp m_revolution = new RevolutionApp(JobTests.Dll);

        public void Dispose() => m_revolution.Dispose();

        /// <summary>A setting refuses a value outside its range or list, and the refusal leaves it and the changed mark as they were.</summary>
        [Fact]
        public void ASettingTakesOnlyValuesInItsRangeOrList()
        {
            var rev = m_revolution.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
            Action[] refused =
            {
                () => rev.GeneralChild.Warmup = 11,
                () => rev.CommChild[0].Address = 254,
                () => rev.CommChild[0].EolDelay = 26,
                () => rev.CommChild[0].BaudRate = "300",
                () => rev.MasterSlaveChild.Slave1Address = 253,
                () => rev.MasterSlaveChild.Slave1Id = "0A1B2C3G",
                () => rev.MasterSlaveChild.Slave1Id = "0A1B2C3",
                () => rev.LoadcellChild[0].Trim = 1.6,
                () => rev.ScaleLoadcellAssignmentChild[0].CalibrationType = "3-Point",
            };
            foreach (Action set in refused)
                Assert.Throws<ArgumentOutOfRangeException>(set);
            Assert.False(rev.IsDirty);
            Assert.Equal(1, rev.MasterSlaveChild.Slave1Address);

            rev.GeneralChild.Warmup = 10;
            rev.MasterSlaveChild.Slave1Id = "0a1b2c3d";
            Assert.Equal(10, rev.GeneralChild.Warmup);
            Assert.True(rev.IsDirty);
        }

        /// <summary>
        /// The cyleDex2 takes a secondary as "MSn id address" with one rescan after them, and only
        /// for a real id (an unused one is 00000000 in the setup file); a load cell's trim, zero and sample go only with
        /// the calibration; the total scale sends its totalled scales and the common settings.
        /// </summary>
        [Fact]
        public void TheIndicatorTakesSecondariesCalibrationAndTheTotalScaleInItsOwnForm()
        {
            var rev = m_revolution.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
            Assert.Equal("", rev.MasterSlaveChild.ToString());
            rev.MasterSlaveChild.Slave3Id = "0A1B2C3D";
            rev.MasterSlaveChild.Slave3Address = 7;
            Assert.Equal("MS3 0A1B2C3D 7\r\nMS.RESCAN\r\n", rev.MasterSlaveChild.ToString());
            Assert.Contains("MS1.ID=00000000\r\n", rev.MasterSlaveChild.Save());

            Assert.DoesNotContain("LC1.TRIM", rev.LoadcellChild.ToString());
            Assert.Contains("LC1.TRIM=1", rev.LoadcellChild[0].Save());

            string total = rev.ScalesChild[EVTADOR.Revolution.revqube2.Indicator.TotalScaleIndex].ToString();
            Assert.Contains("SC5.NSCALES=NONE", total);
            Assert.Contains("SC5.UID=1", total);
            Assert.DoesNotContain("SC5.GRADS", total);
            Assert.Contains("SC4.GRADS=10000", rev.ScalesChild[3].ToString());
        }

        /// <summary>An indicator whose screens were never opened is disposed.</summary>
        [Fact]
        public void AnIndicatorThatWasNeverOpenedIsDisposed()
        {
            var rev = new EVTADOR.Revolution.revqube2.Indicator();

            rev.Dispose();

            Assert.True(Ui.Field<bool>(rev, "m_disposed"));
        }

        /// <summary>A scale's cells are numbered from 1 in the setup (NONE for none): loading them assigns and marks those cells, and they are written back the same way.</summary>
        [Fact]
        public void AScalesLoadCellsAreListedFromOneOrNone()
        {
            var rev = m_revolution.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
            var assignment = rev.ScaleLoadcellAssignmentChild[1];
            Assert.Equal(0, assignment.AssignedCellCount());
            Assert.Contains("SC2.NCELLS=NONE", assignment.ToString());

            assignment.Load(new ListDictionary { { "SC2.CALTYPE", "SECTION" }, { "SC2.NCELLS", "3,5" }, { "SC2.SIM", "5" } });
            Assert.Equal(new[] { 2, 4 }, assignment.LoadCells.Where(c => c != null).Select(c => c.LoadcellNumber));
            Assert.True(rev.LoadcellChild[4].Used);
            Assert.Equal("Section Match", assignment.CalibrationType);
            Assert.Contains("SC2.NCELLS=3,5\r\n", assignment.ToString());
            Assert.False(rev.IsDirty);

            assignment.Load(new ListDictionary { { "SC2.CALTYPE", "SECTION" }, { "SC2.NCELLS", "NONE" }, { "SC2.SIM", "None" } });
            Assert.Equal(0, assignment.AssignedCellCount());
            Assert.Contains("SC2.NCELLS=NONE", assignment.ToString());
        }
    }
}
