/*
 * Drives the 710 module's tools through the main form's menus and toolbar: the Navigation menu and
 * its Go To dialog, the scale wizard, Edit Cut and Paste, the Macro Definition toolbar and the
 * Indicator Info time-and-date button. Each test opens a new RevolutionApp on ScreenTests.Dll and
 * calls NewDocument before anything else. A dialog is answered by registering a Ui.WhenShown
 * handler before the click that shows it. The last test also connects a StandInDevice and reads
 * back the commands it received.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev710.Tests
{
    /// <summary>The Navigation menu and Go To, the scale wizard, the clipboard and the module's toolbar items.</summary>
    [Collection("Revolution")]
    public class ToolTests
    {
        [Fact]
        public void EveryScreenOpensFromTheNavigationMenuAndFromGoTo()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                // The first entry is Go To... and separators carry the text "-"; dropping both
                // leaves one item per screen.
                MenuItem[] items = module.NavigationMenu.MenuItems.Cast<MenuItem>().Where(m => m.Text != "-").Skip(1).ToArray();
                Assert.Equal(ScreenTests.Screens.Length, items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].PerformClick();
                    // Index i pairs each menu item with the same row of ScreenTests.Screens, so
                    // the menu order must equal the table order.
                    Assert.Equal(ScreenTests.Screens[i][1], module.Screen.GetType().Name);
                }

                // Go To... opens the dialog; choosing a section's item and OK opens that screen.
                Ui.WhenShown("GoToForm", form =>
                {
                    TreeView tree = Ui.Find<TreeView>(form, "tvwSections");
                    // The tree has sections at the top and screens under them, so only the second
                    // level is searched for Prompts.
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Prompts");
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                // The handler registered above answers the dialog this click shows, so it must be
                // in place before the click.
                module.NavigationMenu.MenuItems[0].PerformClick();
                Assert.Equal("PromptsControl", module.Screen.GetType().Name);
                // Opening a screen through Go To also makes the explorer bar group holding it the
                // active one.
                Assert.Equal("Setpoints/Macros", module.ExplorerBar.ActiveGroup.Text);
            }
        }

        [Fact]
        public void TheScaleWizardSetsUnitsDivisionAndTheGraduationsOfTheCapacity()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Scale");
                Ui.WhenShown("ScaleWizardForm", form =>
                {
                    // Kilograms with division 5 and decimal point 8888.88 gives a step of 0.05, so
                    // a capacity of 500 is 500 / 0.05 = 10000 graduations, the value
                    // txtGraduations shows afterwards.
                    Ui.Choose(form, "cboUnits", "Kilograms");
                    Ui.Choose(form, "cboDisplayDivision", "5");
                    Ui.Choose(form, "cboDecimalPoint", "8888.88");
                    Ui.Find<TextBox>(form, "txtCapacity").Text = "500";
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                // The wizard is shown from the Tools menu handler and writes into the Scale screen
                // opened above.
                module.Click("mnuToolsScaleWizard_Click");
                Assert.Equal("10000", Ui.Find<TextBox>(screen, "txtGraduations").Text);
                Assert.Equal("Kilograms", Ui.Find<ListBox>(screen, "lstPriUnits").Text);
                Assert.Equal("5", Ui.Find<ListBox>(screen, "lstPriDspDiv").Text);
                // The wizard's values go into the indicator's data, so the document counts as
                // changed.
                Assert.True(module.Indicator.IsDirty);
            }
        }

        [Fact]
        public void EditCutAndPasteWorkInTheScreensTextBoxes()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Prompts");
                TextBox from = Ui.Find<TextBox>(screen, "txtPrompt1");
                TextBox to = Ui.Find<TextBox>(screen, "txtPrompt4");
                // Focus and a full selection must come first, because CanCut is reported by the
                // screen through IClipboard from the focused box's selection.
                from.Focus();
                from.SelectAll();
                Assert.True(((IClipboard)screen).CanCut);
                module.Click("mnuEditCut_Click");
                to.Focus();
                // Selecting all of txtPrompt4 makes the paste replace its text instead of
                // inserting into it, so it ends as exactly PROMPT1.
                to.SelectAll();
                module.Click("mnuEditPaste_Click");
                Assert.Equal("", from.Text);
                Assert.Equal("PROMPT1", to.Text);
            }
        }

        [Fact]
        public void TheMacroEditorsToolbarSwitchesDropModeAndCopiesAMacro()
        {
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Macro Definition");
                // Separators are dropped so that index 1 is Swap Mode and index 2 is Copy Macro.
                ToolBarButton[] buttons = module.ModuleButtons.Where(b => b.Style != ToolBarButtonStyle.Separator).ToArray();
                Assert.Equal(new[] { "Insert Mode", "Swap Mode", "Copy Macro" }, buttons.Select(b => b.ToolTipText));
                // The status text names the current drop mode, and Insert is the starting one.
                Assert.Equal("Insert", module.StatusText);
                module.ClickButton(buttons[1]);
                Assert.Equal("Swap", module.StatusText);

                // An On value is set so that copying macro 1 to macro 3 has something to carry,
                // which the saved Config then shows as MACRO3.STRTBAT=ON.
                Ui.Choose(screen, "cboStartBatch", "On");
                Ui.WhenShown("CopyMacroForm", form =>
                {
                    Ui.Find<RadioButton>(form, "sourceMacro1").Checked = true;
                    Ui.Find<RadioButton>(form, "destMacro3").Checked = true;
                    Ui.Find<Button>(form, "btnOK").PerformClick();
                });
                module.ClickButton(buttons[2]);

                // The setup is saved and read back as XML so the copy is checked in the Config
                // text and not only on screen.
                string file = FileTests.TempFile();
                module.Indicator.Save(file);
                var saved = new XmlDocument();
                saved.Load(file);
                Assert.Contains("MACRO3.STRTBAT=ON", saved.SelectSingleNode("//Indicator/Config").InnerText);

                module.Open("Prompts");
                // Leaving Macro Definition removes its toolbar buttons, and Prompts adds none of
                // its own.
                Assert.Empty(module.ModuleButtons);
            }
        }

        [Fact]
        public void TheInfoScreensToolbarButtonSetsTheIndicatorsTimeAndDate()
        {
            using (var device = new StandInDevice { Version = "710 V1.02" })
            using (var module = new RevolutionApp(ScreenTests.Dll))
            {
                module.NewDocument();
                // DATEFMT=DDMMYY is seeded before Connect, so the module sends the date day first,
                // as ddMMyy.
                device.Seed(new[] { "DATEFMT=DDMMYY" });
                module.Connect(device);
                module.Open("Indicator Info");
                ToolBarButton button = module.ModuleButtons.Single(b => b.ToolTipText == "Set Indicator Time and Date");
                // The button's Enabled state is refreshed on the application's Idle event, so Idle
                // is raised by hand before it is checked.
                Application.RaiseIdle(EventArgs.Empty);
                Assert.True(button.Enabled);

                module.ClickButton(button);
                string[] sent = device.Commands.Where(c => c.StartsWith("ST=") || c.StartsWith("SD=")).ToArray();
                Assert.Equal(2, sent.Length);
                // Only the HHMM shape of the time is checked, as the clock moves while the test
                // runs; the time goes before the date.
                Assert.Matches("^ST=[0-2][0-9][0-5][0-9]$", sent[0]);
                Assert.Equal("SD=" + DateTime.Now.ToString("ddMMyy"), sent[1]);
            }
        }
    }
}
