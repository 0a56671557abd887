/*
 * Checks that the 710 module loads through File New and that each of its screens opens from the
 * navigation and shows its template values. Both tests build a RevolutionApp on the module's DLL
 * and call NewDocument before reading the explorer bar, the navigation items or the hosted screen.
 * The Screens table drives the second test and is reused by ToolTests, so its row order must stay
 * the navigation order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using Revolution.Testing;
using Xunit;

namespace rev710.Tests
{
    /// <summary>File New, the navigation and the screens.</summary>
    [Collection("Revolution")]
    public class ScreenTests
    {
        /// <summary>
        /// Shared with ToolTests, which loads the same module; the first test asserts that this
        /// file sits in RevolutionApp.ProgramFolder.
        /// </summary>
        internal const string Dll = "rev710.dll";

        /// <summary>Navigation item text, the screen it opens, and a control on it with the template's value.</summary>
        internal static readonly string[][] Screens =
        {
            new[] { "Indicator Info", "IndicatorInfoControl", "", "" },
            new[] { "Scale", "ScalesControl", "txtGraduations", "10000" },
            new[] { "Calibration", "ScaleCalibrationControl", "", "" },
            new[] { "Program", "GeneralControl", "lstDateFormat", "MMDDYY" },
            new[] { "Comm Ports", "CommControl", "lstEDPBaud", "9600" },
            new[] { "Digital Inputs", "DigIOControl", "cboDigitalInput1", "Off" },
            new[] { "Analog Outputs", "AnalogControl", "txtMaximum", "10000" },
            new[] { "Ticket Information", "TktInfoControl", "cboPrinterModel", "Generic" },
            new[] { "Ticket Editor", "TicketEditorControl", "cboTicketFormat", "Gross Format" },
            new[] { "Setpoint Definition", "SetpointsControl", "cboKind", "Off" },
            new[] { "Prompts", "PromptsControl", "txtPrompt1", "PROMPT1" },
            new[] { "Macro Definition", "MacroEditorControl", "cboStartBatch", "Off" },
        };

        /// <summary>
        /// The template is read on its own first, because the picker lists a model only when the
        /// DLL its ChildDLL attribute names is present.
        /// </summary>
        [Fact]
        public void FileNewListsTheModelLoadsItAndShowsItsNavigationAndFirstScreen()
        {
            // The picker lists a template whose ChildDLL stands beside it.
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "710std.xml"));
            // The XPath reads an attribute node, so Value is the model number itself.
            Assert.Equal("710", template.SelectSingleNode("//Revolution/ModelNbr/@Number").Value);
            string dll = template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value;
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, dll)));

            using (var module = new RevolutionApp(ScreenTests.Dll))
            {

                // Every assertion below reads the document that NewDocument creates.
                module.NewDocument();
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting", "Setpoints/Macros" },
                    module.ExplorerBar.Groups.Select(g => g.Text));
                // Item order must equal the Screens rows one for one, and the first row is the
                // screen shown first.
                Assert.Equal(Screens.Select(s => s[0]), module.NavigationItems.Select(i => i.Text));
                Assert.Equal("IndicatorInfoControl", module.Screen.GetType().Name);
                Assert.Equal("710", Ui.Field<Label>(module.Screen, "lblModelName").Text);
                Assert.Equal("Go To...", module.NavigationMenu.MenuItems[0].Text);
                Assert.Equal(710, module.Indicator.ModelNumber);
            }
        }

        [Fact]
        public void EveryScreenOpensFromTheNavigationAndShowsTheTemplateValues()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                // Reversed, so the walk starts on the last screen, away from the one File New
                // shows, and Indicator Info is reopened only after another screen has replaced it.
                foreach (string[] screen in Enumerable.Reverse(Screens))
                {
                    Control control = module.Open(screen[0]);
                    Assert.Equal(screen[1], control.GetType().Name);
                    // A screen counts as opened only when it is hosted in the form's pnlHost
                    // panel, not merely created.
                    Assert.Same(Ui.Field<Control>(module.Form, "pnlHost"), control.Parent);
                    // Rows with an empty control name, such as Indicator Info and Calibration,
                    // check the screen's class only.
                    if (screen[2].Length > 0)
                        Assert.Equal(screen[3], Ui.Find<Control>(control, screen[2]).Text);
                }
            }
        }
    }
}
