using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Xunit;

namespace rev710.Tests
{
    /// <summary>The Navigation menu and Go To, the scale wizard, the clipboard and the module's toolbar items.</summary>
    public class ToolTests
    {
        [Fact]
        public void EveryScreenOpensFromTheNavigationMenuAndFromGoTo()
        {
            using (var module = new Module())
            {
                MenuItem[] items = module.NavigationMenu.MenuItems.Cast<MenuItem>().Where(m => m.Text != "-").Skip(1).ToArray();
                Assert.Equal(ScreenTests.Screens.Length, items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].PerformClick();
                    Assert.Equal(ScreenTests.Screens[i][1], module.Screen.GetType().Name);
                }

                // Go To... opens the dialog; choosing a section's item and OK opens that screen.
                Module.WhenShown("GoToForm", form =>
                {
                    TreeView tree = Module.Find<TreeView>(form, "tvwSections");
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Prompts");
                    Module.Find<Button>(form, "btnOK").PerformClick();
                });
                module.NavigationMenu.MenuItems[0].PerformClick();
                Assert.Equal("PromptsControl", module.Screen.GetType().Name);
                Assert.Equal("Setpoints/Macros", module.ExplorerBar.ActiveGroup.Text);
            }
        }

        [Fact]
        public void TheScaleWizardSetsUnitsDivisionAndTheGraduationsOfTheCapacity()
        {
            using (var module = new Module())
            {
                Control screen = module.Open("Scale");
                Module.WhenShown("ScaleWizardForm", form =>
                {
                    FileTests.Choose(form, "cboUnits", "Kilograms");
                    FileTests.Choose(form, "cboDisplayDivision", "5");
                    FileTests.Choose(form, "cboDecimalPoint", "8888.88");
                    Module.Find<TextBox>(form, "txtCapacity").Text = "500";
                    Module.Find<Button>(form, "btnOK").PerformClick();
                });
                module.Click("mnuToolsScaleWizard_Click");
                Assert.Equal("10000", Module.Find<TextBox>(screen, "txtGraduations").Text);
                Assert.Equal("Kilograms", Module.Find<ListBox>(screen, "lstPriUnits").Text);
                Assert.Equal("5", Module.Find<ListBox>(screen, "lstPriDspDiv").Text);
                Assert.True(module.Document.IsDirty);
            }
        }

        [Fact]
        public void EditCutAndPasteWorkInTheScreensTextBoxes()
        {
            using (var module = new Module())
            {
                Control screen = module.Open("Prompts");
                TextBox from = Module.Find<TextBox>(screen, "txtPrompt1");
                TextBox to = Module.Find<TextBox>(screen, "txtPrompt4");
                from.Focus();
                from.SelectAll();
                Assert.True(((IClipboard)screen).CanCut);
                module.Click("mnuEditCut_Click");
                to.Focus();
                to.SelectAll();
                module.Click("mnuEditPaste_Click");
                Assert.Equal("", from.Text);
                Assert.Equal("PROMPT1", to.Text);
            }
        }

        [Fact]
        public void TheMacroEditorsToolbarSwitchesDropModeAndCopiesAMacro()
        {
            using (var module = new Module())
            {
                Control screen = module.Open("Macro Definition");
                ToolBarButton[] buttons = module.ModuleButtons.Where(b => b.Style != ToolBarButtonStyle.Separator).ToArray();
                Assert.Equal(new[] { "Insert Mode", "Swap Mode", "Copy Macro" }, buttons.Select(b => b.ToolTipText));
                Assert.Equal("Insert", module.StatusText);
                module.ClickButton(buttons[1]);
                Assert.Equal("Swap", module.StatusText);

                FileTests.Choose(screen, "cboStartBatch", "On");
                Module.WhenShown("CopyMacroForm", form =>
                {
                    Module.Find<RadioButton>(form, "sourceMacro1").Checked = true;
                    Module.Find<RadioButton>(form, "destMacro3").Checked = true;
                    Module.Find<Button>(form, "btnOK").PerformClick();
                });
                module.ClickButton(buttons[2]);

                string file = FileTests.TempFile();
                module.Document.Save(file);
                var saved = new XmlDocument();
                saved.Load(file);
                Assert.Contains("MACRO3.STRTBAT=ON", saved.SelectSingleNode("//Indicator/Config").InnerText);

                module.Open("Prompts");
                Assert.Empty(module.ModuleButtons);
            }
        }

        [Fact]
        public void TheInfoScreensToolbarButtonSetsTheIndicatorsTimeAndDate()
        {
            using (var device = new StandInDevice { Version = "710 V1.02" })
            using (var module = new Module())
            {
                device.Seed(new[] { "DATEFMT=DDMMYY" });
                module.Connect(device);
                module.Open("Indicator Info");
                ToolBarButton button = module.ModuleButtons.Single(b => b.ToolTipText == "Set Indicator Time and Date");
                Application.RaiseIdle(EventArgs.Empty);
                Assert.True(button.Enabled);

                module.ClickButton(button);
                string[] sent = device.Commands.Where(c => c.StartsWith("ST=") || c.StartsWith("SD=")).ToArray();
                Assert.Equal(2, sent.Length);
                Assert.Matches("^ST=[0-2][0-9][0-5][0-9]$", sent[0]);
                Assert.Equal("SD=" + DateTime.Now.ToString("ddMMyy"), sent[1]);
            }
        }
    }
}
