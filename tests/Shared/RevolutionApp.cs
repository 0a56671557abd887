// The shared helper of the module tests (RevolutionApp.cs and Ui.cs, namespace Revolution.Testing).
// A module's test project links both files,
//     <Compile Include="../Shared/*.cs" Link="Shared/%(Filename)%(Extension)" />
// references 025, 088, stubs/Infragistics.Win, stubs/IndicatorStandIn, and Revolution.csproj and
// the module's csproj with Private="false" (both load from the program folder bin/Revolution, as on
// a user's machine); its test classes carry [Collection("Revolution")]. A test:
//     using (var app = new RevolutionApp("rev520.dll"))      // Revolution.exe's MainForm, shown
//     using (var device = new StandInDevice())
//     {
//         var module = app.NewDocument<EVTADOR.Revolution.rev520.Indicator>();   // File, New of the model
//         Control scale = app.Open("Scale");                 // its navigation item clicked
//         app.Connect(device);                               // over TCP (or app.Connect(device, ptyLink))
//         Ui.WhenShown("DownloadForm", form => Ui.Press(form, "Begin"));   // set before what opens it
//         app.Click("mnuCommDownload_Click");                // a MainForm menu handler
//     }
// Module types go in a test's locals and type arguments, not in its class's member signatures:
// xunit reads those before the program folder resolves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using Infragistics.Win.UltraWinExplorerBar;
using IndicatorStandIn;
using Xunit;

namespace System.Runtime.CompilerServices
{
    /// <summary>Lets C# run a module initializer on .NET Framework (the attribute is .NET 5's).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Revolution.Testing
{
    /// <summary>The tests share the program's settings files and one display, so they run one at a time.</summary>
    [CollectionDefinition("Revolution", DisableParallelization = true)]
    public class RevolutionCollection
    {
    }

    /// <summary>
    /// Revolution as a user runs it: Revolution.exe from the program folder, its MainForm open under
    /// Xvfb, a module's document made as File, New makes it, driven through MainForm's own menu
    /// handlers, navigation and toolbar; message boxes are answered with their first button.
    /// </summary>
    internal sealed class RevolutionApp : IDisposable
    {
        public static readonly string TestsFolder = Path.GetDirectoryName(typeof(RevolutionApp).Assembly.Location);

        /// <summary>bin/Revolution: the program, its libraries, the modules and their templates.</summary>
        public static readonly string ProgramFolder = Path.GetFullPath(Path.Combine(TestsFolder, "..", "Revolution"));

        /// <summary>Runs as the test assembly loads, before xunit reads its test classes.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Prepare()
        {
            // As the README starts the program: no font scaling, which would grow the saved window.
            Environment.SetEnvironmentVariable("MONO_MWF_SCALING", "disable");
            // Revolution's start registers a handler for the UI thread's errors before MainForm opens;
            // without one Mono ends the process on a paint error of its GDI+.
            Application.ThreadException += (sender, args) => Console.Error.WriteLine("UI thread: " + args.Exception);
            // With REVOLUTION_TEST_LOG set, what the program logs (log4net, Trace) is written out.
            if (Environment.GetEnvironmentVariable("REVOLUTION_TEST_LOG") != null)
            {
                log4net.Config.BasicConfigurator.Configure();
                System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener());
            }
            // The program and the modules are not copied beside the tests: they resolve to the
            // program folder's copies, the ones Revolution itself loads.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string file = Path.Combine(ProgramFolder, new AssemblyName(args.Name).Name);
                foreach (string candidate in new[] { file + ".dll", file + ".exe" })
                {
                    if (File.Exists(candidate))
                        return Assembly.LoadFrom(candidate);
                }
                return null;
            };
        }

        private readonly string m_programFolder;
        private readonly Timer m_messageBoxes = new Timer { Interval = 100 };
        private bool m_closing;

        /// <summary>The module's file name, as the model's template names it (ChildDLL), e.g. "rev710.dll".</summary>
        public readonly string ModuleDll;

        /// <summary>The texts of the message boxes shown ("caption: text"), each answered with its first button.</summary>
        public readonly List<string> Messages = new List<string>();

        public Form Form { get; private set; }

        /// <summary>
        /// Starts Revolution.exe from the program folder (another folder only for a module built
        /// beside the tests, as Revolution.Tests' own) with its toolbar and status bar shown, no
        /// firmware notice, the download sound on (the program's default) and the window at its
        /// designed place and size.
        /// </summary>
        public RevolutionApp(string moduleDll, string programFolder = null)
        {
            ModuleDll = moduleDll;
            m_programFolder = programFolder ?? ProgramFolder;
            using (AppSettings settings = AppSettings.Create())
            {
                settings.ShowFirmwareSupportedDialog = false;
                settings.AudibleDownloadNotification = true;
                settings.LogCommunications = false;
                settings.ViewToolbar = true;
                settings.ViewStatusbar = true;
                settings.SaveSettings();
            }
            File.Delete(Path.Combine(Application.LocalUserAppDataPath, "formpos.xml"));
            Start();
            m_messageBoxes.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                {
                    Messages.Add(box.Text + ": " + Ui.Field<string>(box, "msgbox_text"));
                    // Closing, a changed document is not saved.
                    (Ui.Find<Button>(box, b => m_closing && b.Text.Replace("&", "") == "No") ?? Ui.Find<Button>(box, b => true)).PerformClick();
                }
            };
            m_messageBoxes.Start();
        }

        private void Start()
        {
            Assembly program = Assembly.LoadFrom(Path.Combine(m_programFolder, "Revolution.exe"));
            Form = (Form)Activator.CreateInstance(program.GetType("EVTADOR.Revolution.MainForm"));
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>Closes the program (it saves its window place and lists) and starts it again.</summary>
        public void Restart()
        {
            Close();
            Start();
        }

        private void Close()
        {
            m_closing = true;
            Form.Close();
            Form.Dispose();
            m_closing = false;
        }

        /// <summary>
        /// File, New with the model picked: the picker's OK runs CreateNewFromDefault with the
        /// template's ChildDLL, which loads the module from the program folder.
        /// </summary>
        public IIndicator2 NewDocument()
        {
            Ui.Call(Form, "CreateNewFromDefault", ModuleDll);
            Application.DoEvents();
            Assert.True(Indicator != null, ModuleDll + " did not load. " + string.Join(" | ", Messages));
            return Indicator;
        }

        public T NewDocument<T>() where T : class => (T)NewDocument();

        public IIndicator2 Indicator => Ui.Field<IIndicator2>(Form, "m_indicator");

        /// <summary>The screen shown (the module's current child control).</summary>
        public Control Screen => Indicator.UserInterfaceControl;

        public IIndicatorComm Comm => Ui.Field<IIndicatorComm>(Form, "m_indicatorComm");

        public UltraExplorerBar ExplorerBar => Ui.Field<UltraExplorerBar>(Form, "m_explorerBarControl");

        public UltraExplorerBarItem[] NavigationItems => ExplorerBar.Groups.SelectMany(g => g.Items).ToArray();

        /// <summary>A click on a navigation item of MainForm's explorer bar; returns the screen it opens.</summary>
        public Control Open(string itemText)
        {
            Ui.Call(Form, "UltraExplorerBar_ItemClick", ExplorerBar, new ItemEventArgs(NavigationItems.First(i => i.Text == itemText)));
            Application.DoEvents();
            return Screen;
        }

        /// <summary>The module's "Navigation" menu on MainForm's menu bar (Go To... first).</summary>
        public MenuItem NavigationMenu => Form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "&Navigation");

        /// <summary>Navigation, Go To...: picks the section's item in the dialog's tree and presses OK.</summary>
        public Control GoTo(string itemText)
        {
            Ui.WhenShown("GoToForm", form =>
            {
                TreeView tree = Ui.Find<TreeView>(form, "tvwSections");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == itemText);
                Ui.Press(form, "OK");
            });
            Ui.Call(NavigationMenu.MenuItems[0], "OnClick", EventArgs.Empty);
            return Screen;
        }

        /// <summary>Runs one of MainForm's menu handlers, e.g. "mnuCommUpload_Click".</summary>
        public void Click(string handler) => Ui.Click(Form, handler);

        public ToolBar Toolbar => Ui.Field<ToolBar>(Form, "tbToolbar");

        /// <summary>The toolbar buttons the module added (they follow MainForm's sixteen).</summary>
        public ToolBarButton[] ModuleButtons => Toolbar.Buttons.Cast<ToolBarButton>().Skip(16).ToArray();

        /// <summary>A click on a button of MainForm's toolbar.</summary>
        public void ClickButton(ToolBarButton button)
        {
            Ui.Call(Form, "tbToolbar_ButtonClick", Toolbar, new ToolBarButtonClickEventArgs(button));
            Application.DoEvents();
        }

        /// <summary>A click on the toolbar button with this tool tip.</summary>
        public void ClickButton(string toolTip) => ClickButton(Toolbar.Buttons.Cast<ToolBarButton>().Single(b => b.ToolTipText == toolTip));

        /// <summary>The status bar's message panel.</summary>
        public string StatusText => Ui.Field<StatusBar>(Form, "sbStatusbar").Panels[1].Text;

        /// <summary>Points the program's TCP link at the stand-in, as the Connect form saves it.</summary>
        public static void UseTcp(StandInDevice device)
        {
            int port = device.StartTcp(0);
            using (AppSettings settings = AppSettings.Create())
            {
                settings.CommunicationsType = CommunicationsTypesEnum.Ethernet;
                settings.LastTCPAddress = "127.0.0.1";
                settings.LastTCPPort = port.ToString();
                settings.SaveSettings();
            }
        }

        /// <summary>Points the program's RS-232 link at the stand-in's pty, made at the link path (9600,N,8,1).</summary>
        public static void UseRs232(StandInDevice device, string link)
        {
            device.StartPty(link);
            using (AppSettings settings = AppSettings.Create())
            {
                settings.CommunicationsType = CommunicationsTypesEnum.Rs232;
                settings.CommPort = link;
                settings.CommPortSettings = "9600,N,8,1";
                settings.AutoDetectCommunications = false;
                settings.SaveSettings();
            }
        }

        /// <summary>Communications, Connect to the stand-in over TCP, or over its pty when a link path is given.</summary>
        public void Connect(StandInDevice device, string ptyLink = null)
        {
            if (ptyLink == null)
                UseTcp(device);
            else
                UseRs232(device, ptyLink);
            Click("mnuCommConnect_Click");
            Assert.True(Comm != null && Comm.IsConnected, "Not connected to the stand-in. " + string.Join(" | ", Messages));
        }

        /// <summary>File, Save As with the file name typed in the dialog.</summary>
        public string SaveAs(string path)
        {
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Click("mnuFileSaveAs_Click");
            return path;
        }

        /// <summary>File, Open with the file name typed in the dialog.</summary>
        public void OpenFile(string path)
        {
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Click("mnuFileOpen_Click");
        }

        /// <summary>File, Import with the file name typed in the dialog.</summary>
        public void ImportFile(string path)
        {
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Click("importMenuItem_Click");
        }

        /// <summary>Edit, Copy with the text of <paramref name="from"/> selected, then Edit, Paste over the text of <paramref name="to"/>.</summary>
        public void CopyAndPaste(ContainerControl screen, TextBoxBase from, TextBoxBase to)
        {
            screen.ActiveControl = from;
            from.SelectAll();
            Click("mnuEditCopy_Click");
            screen.ActiveControl = to;
            to.SelectAll();
            Click("mnuEditPaste_Click");
        }

        /// <summary>
        /// Runs a print handler, prints to the file <paramref name="output"/> in the print dialog and
        /// returns the text of the printed pages (Ghostscript's ps2ascii reads the PostScript Mono writes).
        /// </summary>
        public string PrintToFile(string handler, string output)
        {
            Ui.WhenShown("DialogForm", print =>
            {
                Ui.Find<CheckBox>(print, c => c.Text.Replace("&", "") == "Print to file").Checked = true;
                Ui.WhenShown("DialogForm", file => Ui.AnswerFileDialog(file, output));
                Ui.Press(print, "OK");
            });
            Click(handler);
            Assert.StartsWith("%!PS", File.ReadAllText(output));
            var ps2ascii = new System.Diagnostics.ProcessStartInfo("ps2ascii", "\"" + output + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = System.Diagnostics.Process.Start(ps2ascii))
                return process.StandardOutput.ReadToEnd();
        }

        /// <summary>
        /// The page renderer of the program's printing library, which is also the token source it
        /// hands every section as Print and Print Section ask them for their text.
        /// </summary>
        public static IPrintController PrintDocumentOf(IChildPrint child)
        {
            Assembly printing = Assembly.LoadFrom(Path.Combine(ProgramFolder, "EVTADOR.Revolution.Printing.dll"));
            return (IPrintController)Activator.CreateInstance(printing.GetType("EVTADOR.Revolution.Printing.CustomPrintDocument"), child, "setup.rev");
        }

        /// <summary>
        /// Ends the test's dialog waits and closes the program; a changed document is closed
        /// unsaved (its prompt answered No).
        /// </summary>
        public void Dispose()
        {
            if (Form.IsDisposed)
                return;
            try
            {
                Ui.EndWaits();
            }
            finally
            {
                Close();
                m_messageBoxes.Dispose();
            }
        }
    }
}
