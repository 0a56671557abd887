using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace revqube3.Tests
{
    /// <summary>
    /// The qube3 module's jobs, each run through Revolution's own menu handlers with MainForm open
    /// under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "revqube3.dll";

        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revqube3-" + Path.GetRandomFileName())).FullName;

        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>Navigation item and the screen it opens.</summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Scale General", "ScaleGeneralControl" }, new[] { "Scales", "ScalesControl" },
            new[] { "Comm Ports", "CommControl" }, new[] { "System Config", "SystemConfigControl" },
        };

        /// <summary>File, New: the picker reads the template's header in the program folder, the module loads with its navigation groups and items and opens on the Scale General screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var template = new XmlDocument();
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "qube3.xml"));
                using (var picker = (Form)Activator.CreateInstance(app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    Assert.Equal(new[] { "0", "qube3", "1.00", "VERSION", "qube3", Dll },
                                 new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                         read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                }

                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                Assert.Equal("qube3", qube.IndicatorName);
                Assert.Equal(new[] { "Scale", "Base Configuration", "System" }, app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("ScaleGeneralControl", app.Screen.GetType().Name);
                Assert.Empty(app.Messages);
            }
        }
    }
}
