/*
 * Shows that saving AppSettings through one live instance raises SettingsChanged on another and
 * writes SettingsFile, which a later instance reads back. It also shows that XMLSettings in a
 * temporary folder keeps each key's last saved value in its file, where a new instance finds it,
 * and returns the given default for a key never saved.
 */
using System;
using System.IO;
using EVTADOR.Revolution.Library;
using Xunit;

namespace Library.Tests
{
    [Collection("AppSettings")]
    public class SettingsTests
    {
        [Fact]
        public void SavedAppSettingsReachLiveInstancesAndAreReadBackFromTheFile()
        {
            using (AppSettings screen = AppSettings.Create())
            using (AppSettings options = AppSettings.Create())
            {
                int changed = 0;
                // Counting on screen while options saves shows that one instance's save reaches
                // another: exactly one event fires.
                screen.SettingsChanged += (s, e) => changed++;

                options.CommunicationsType = CommunicationsTypesEnum.Ethernet;
                options.LastTCPPort = "10002";
                options.DownloadErrHandling = DownloadErrorHandling.ContinueOnError;
                options.TileImageIndex = 3;
                options.BodyFontSize = 11.5f;
                options.SaveSettings();

                Assert.Equal(1, changed);
                Assert.Equal(CommunicationsTypesEnum.TCP, screen.CommunicationsType);
                Assert.Equal(3, screen.TileImageIndex);
            }

            Assert.True(File.Exists(AppSettings.SettingsFile));
            using (AppSettings later = AppSettings.Create())
            {
                Assert.Equal(CommunicationsTypesEnum.TCPIP, later.CommunicationsType);
                Assert.Equal("10002", later.LastTCPPort);
                Assert.Equal(DownloadErrorHandling.Log, later.DownloadErrHandling);
                Assert.Equal(11.5f, later.BodyFontSize);

                // The file is saved again with Rs232, leaving that value in place for whatever
                // reads the settings next.
                later.CommunicationsType = CommunicationsTypesEnum.Rs232;
                later.SaveSettings();
            }
        }

        [Fact]
        public void XmlSettingsKeepValuesInTheirFileAndGiveTheDefaultForAMissingKey()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "mrulist.xml");
            try
            {
                var first = new XMLSettings("Revolution", file);
                // Before any save the file does not exist, so the default comes back.
                Assert.Equal("none", first.GetSettingStr("MRULIST", "MRU1", "none"));
                first.SaveSettingStr("MRULIST", "MRU1", "/data/a.rev");
                first.SaveSettingStr("MRULIST", "MRU1", "/data/b.rev");
                first.SaveSettingStr("MacroKeys", "Text0", "");

                var second = new XMLSettings("Revolution", file);
                // The second save of MRU1 replaced the first. An empty string is kept as empty
                // rather than replaced by the default, and a key never saved still gives the
                // default.
                Assert.Equal("/data/b.rev", second.GetSettingStr("MRULIST", "MRU1", "none"));
                Assert.Equal("", second.GetSettingStr("MacroKeys", "Text0", "none"));
                Assert.Equal("none", second.GetSettingStr("MRULIST", "MRU2", "none"));
            }
            finally
            {
                // Deletes the folder recursively, removing the XML file with it.
                Directory.Delete(folder, true);
            }
        }
    }
}
