/*
 * Checks File, New against the template in the program folder, then the module's navigation. That
 * covers its groups and items, every screen opened by item, by Go To and by the Navigation menu,
 * the template values each screen shows, and edits kept across screen changes. Screens is the one
 * table the tests walk, and its row order must match the navigation order because items are
 * compared with it by position. An empty control name in a row skips the value check for that
 * screen. Dll is the module name that the other test classes load as well.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Revolution.Testing;
using Xunit;

namespace rev320.v204.Tests
{
    /// <summary>File New, the navigation, Go To and the screens.</summary>
    [Collection("Revolution")]
    public class ScreenTests
    {
        internal const string Dll = "rev320.v204.dll";

        /// <summary>Navigation item text, the screen it opens, and a control on it with the template's value.</summary>
        internal static readonly string[][] Screens =
        {
            new[] { "Indicator Info", "IndicatorInfoControl", "", "" },
            new[] { "Scale", "ScalesControl", "txtGraduations", "10000" },
            new[] { "Calibration", "ScaleCalibrationControl", "", "" },
            new[] { "Program", "GeneralControl", "lstDateFormat", "MMDDYY" },
            new[] { "Comm Ports", "CommControl", "lstEDPBaud", "9600" },
            new[] { "Digital Inputs", "DigIOControl", "combo0", "Off" },
            new[] { "Analog Outputs", "AnalogControl", "txtMax", "10000" },
            new[] { "Ticket Information", "TicketInfoControl", "lstPrinterModel", "Generic" },
            new[] { "Ticket Editor", "TicketEditorControl", "", "" },
        };

        [Fact]
        public void FileNewListsTheModelLoadsItAndShowsItsNavigationAndFirstScreen()
        {
            // The picker lists a template whose ChildDLL stands beside it.
            var template = new XmlDocument();
            // The template is read as plain XML, apart from the app, to check its model number and
            // that the ChildDLL it names is present.
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "320ISStd.v204.xml"));
            Assert.Equal("320", template.SelectSingleNode("//Revolution/ModelNbr/@Number").Value);
            string dll = template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value;
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, dll)));

            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting" }, app.ExplorerBar.Groups.Select(g => g.Text));
                Assert.Equal(Screens.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
                Assert.Equal("320IS", Ui.Field<Label>(app.Screen, "lblModelName").Text);
                Assert.Equal("2.04", Ui.Field<Label>(app.Screen, "lblSoftwareRev").Text);
                Assert.Equal("Go To...", app.NavigationMenu.MenuItems[0].Text);
                Assert.Equal(320, app.Indicator.ModelNumber);
            }
        }

        [Fact]
        public void EveryScreenOpensFromTheNavigationTheMenuAndGoToAndShowsTheTemplateValues()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Walked from the last row so every Open changes the screen, the first one
                // included, since NewDocument leaves Indicator Info shown.
                foreach (string[] screen in Enumerable.Reverse(Screens))
                {
                    Control control = app.Open(screen[0]);
                    Assert.Equal(screen[1], control.GetType().Name);
                    // Every screen is placed in the main form's pnlHost panel.
                    Assert.Same(Ui.Field<Control>(app.Form, "pnlHost"), control.Parent);
                    if (screen[2].Length > 0)
                        Assert.Equal(screen[3], Ui.Find<Control>(control, screen[2]).Text);
                }
                // The ticket editor's format string comes from the template and starts with the
                // gross line.
                Assert.StartsWith("GROSS<G>", (string)Ui.Call(Ui.Find<Control>(app.Open("Ticket Editor"), "AXRevTicket"), "GetFormatString"));

                foreach (string[] screen in Screens)
                    Assert.Equal(screen[1], app.GoTo(screen[0]).GetType().Name);
                // After Go To has walked every row, the active explorer group is the one holding
                // the last screen.
                Assert.Equal("Ticket Formatting", app.ExplorerBar.ActiveGroup.Text);

                // The Navigation menu lists the same screens after its Go To... item.
                MenuItem[] items = app.NavigationMenu.MenuItems.Cast<MenuItem>().Where(m => m.Text != "-").Skip(1).ToArray();
                Assert.Equal(Screens.Length, items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].PerformClick();
                    Assert.Equal(Screens[i][1], app.Screen.GetType().Name);
                }
            }
        }

        [Fact]
        public void AnEditMarksTheDocumentChangedAndStaysWhenTheScreenIsOpenedAgain()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Assert.False(app.Indicator.IsDirty);
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "19200");
                Ui.Choose(app.Open("Digital Inputs"), "combo2", "Tare");
                // There is one edit on each of three screens; the checks below reopen each screen
                // to show the value stayed in the document.
                Assert.True(app.Indicator.IsDirty);

                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("19200", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Open("Digital Inputs"), "combo2").Text);
            }
        }
    }
}
