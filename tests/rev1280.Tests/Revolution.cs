using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using Infragistics.Win.UltraWinExplorerBar;
using IndicatorStandIn;
using Xunit;

namespace rev1280.Tests
{
    /// <summary>The tests share the program's settings files and one display, so they run one at a time.</summary>
    [CollectionDefinition("Revolution", DisableParallelization = true)]
    public class RevolutionCollection
    {
    }

    /// <summary>
    /// Revolution as a user runs it: Revolution.exe from the program folder (bin/Revolution), its
    /// MainForm open under Xvfb and driven through its own menu handlers; the rev1280.v308 module is
    /// the one it loads from that folder.
    /// </summary>
    internal sealed class Revolution : IDisposable
    {
        private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public const string MODULE = "rev1280.v308.dll";
        public static readonly string ProgramFolder =
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Revolution).Assembly.Location), "..", "Revolution")) + Path.DirectorySeparatorChar;

        static Revolution()
        {
            if (Environment.GetEnvironmentVariable("REV1280_LOG") != null)
            {
                log4net.Config.BasicConfigurator.Configure();
                System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener());
            }
            // Revolution's start registers a handler for the UI thread's errors before MainForm opens;
            // without one Mono ends the process on a paint error of its GDI+ (seen at form close).
            Application.ThreadException += (sender, args) => Console.Error.WriteLine("UI thread: " + args.Exception);
            // The program and the module are not copied beside the tests: they resolve to the copies
            // the program folder holds, the ones Revolution itself loads.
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

        public readonly Form Form;

        /// <summary>The texts of the message boxes shown, each answered with its first button.</summary>
        public readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();
        private readonly Timer m_messageBoxes = new Timer { Interval = 100 };

        public Revolution()
        {
            using (AppSettings settings = AppSettings.Create())
            {
                settings.ShowFirmwareSupportedDialog = false;
                settings.LogCommunications = false;
                settings.SaveSettings();
            }
            // MainForm takes its last place and size from formpos.xml, which every Revolution run
            // under the test runner shares (and other suites leave grown); each run starts from
            // the form's own designed size.
            var formPos = new XMLSettings("Revolution", Path.Combine(Application.LocalUserAppDataPath, "formpos.xml"));
            formPos.SaveSettingStr("FormPos", "MainForm.Top", "50");
            formPos.SaveSettingStr("FormPos", "MainForm.Left", "50");
            formPos.SaveSettingStr("FormPos", "MainForm.Width", "768");
            formPos.SaveSettingStr("FormPos", "MainForm.Height", "529");
            Assembly program = Assembly.LoadFrom(ProgramFolder + "Revolution.exe");
            Form = (Form)Activator.CreateInstance(program.GetType("EVTADOR.Revolution.MainForm"));
            Form.Show();
            Application.DoEvents();
            m_messageBoxes.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                {
                    Messages.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text).Where(t => t.Length > 0)) + Field<string>(box, "msgbox_text"));
                    Find<Button>(box, b => true)?.PerformClick();
                }
            };
            m_messageBoxes.Start();
        }

        public IIndicator2 Indicator => Field<IIndicator2>(Form, "m_indicator");

        public EVTADOR.Revolution.rev1280.v308.Indicator Module => (EVTADOR.Revolution.rev1280.v308.Indicator)Indicator;

        public Control Screen => Indicator.UserInterfaceControl;

        public IIndicatorComm Comm => Field<IIndicatorComm>(Form, "m_indicatorComm");

        /// <summary>File, New with the 1280 picked in the model list (CreateNewFromDefault is what the picker's OK runs).</summary>
        public EVTADOR.Revolution.rev1280.v308.Indicator NewDocument()
        {
            Call(Form, "CreateNewFromDefault", MODULE);
            Application.DoEvents();
            Assert.True(Indicator != null, string.Join(" | ", Messages));
            return Module;
        }

        public UltraExplorerBar ExplorerBar => Field<UltraExplorerBar>(Form, "m_explorerBarControl");

        public UltraExplorerBarItem[] NavigationItems => ExplorerBar.Groups.SelectMany(g => g.Items).ToArray();

        /// <summary>A click on a navigation item of MainForm's explorer bar.</summary>
        public Control Open(string itemText)
        {
            UltraExplorerBarItem item = NavigationItems.First(i => i.Text == itemText);
            Call(Form, "UltraExplorerBar_ItemClick", ExplorerBar, new ItemEventArgs(item));
            Application.DoEvents();
            return Screen;
        }

        /// <summary>The InterfaceHandler feature a navigation item stands for (its item ID).</summary>
        public static string FeatureOf(Revolution revolution, string itemText)
        {
            int id = Field<int>(revolution.NavigationItems.First(i => i.Text == itemText), "ID");
            return Enum.GetName(typeof(EVTADOR.Revolution.rev1280.v308.InterfaceHandler.IndicatorFeature), id);
        }

        public void Click(string handler) => Call(Form, handler, null, EventArgs.Empty);

        /// <summary>The sections that count as changed, for a failure message.</summary>
        public string DirtySections()
        {
            return string.Join(",", Field<System.Collections.IEnumerable>(Module, "m_children").Cast<object>()
                .Where(child => Field<bool>(child, "IsDirty")).Select(child => child.GetType().Name));
        }

        /// <summary>Leaves the document unchanged, so closing asks nothing.</summary>
        public void MarkClean()
        {
            if (Indicator == null)
                return;
            foreach (object child in Field<System.Collections.IEnumerable>(Module, "m_children"))
                Call(child, "MarkAsNotDirty");
            SetField(Module, "m_isDirty", false);
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                m_messageBoxes.Stop();
                MarkClean();
                IIndicator2 indicator = Indicator;
                Form.Close();
                Form.Dispose();
                // Each document's sections are shared per process until the document is
                // disposed, as LoadChildAssembly disposes the previous one.
                (indicator as IDisposable)?.Dispose();
            }
        }

        /// <summary>Points the program's TCP connection at the stand-in, as the Connect form saves it.</summary>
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

        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, ALL);
                if (field != null)
                    return (T)field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, ALL);
                if (property != null)
                    return (T)property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static void SetField(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, ALL);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = null;
            for (Type type = target.GetType(); info == null && type != null; type = type.BaseType)
                info = type.GetMethods(ALL | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Once a form of the type is shown (a dialog opened by what runs next), runs the action on it.</summary>
        public static void WhenShown(string formType, Action<Form> action)
        {
            var timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null && ++ticks < 300)
                    return;
                timer.Stop();
                timer.Dispose();
                if (form != null)
                    action(form);
            };
            timer.Start();
        }

        /// <summary>Answers a Mono file dialog: types the file name and presses its Open/Save button.</summary>
        public static void AnswerFileDialog(Form dialog, string path)
        {
            // A dialog given no start folder opens in the one last used (~/.mono/mwf_config, which
            // every run here shares and tests leave pointing at deleted folders), else in ~/Desktop,
            // which does not exist here, and refuses every name while the folder shown is missing;
            // so the file's folder is picked first, as a user picks it in the dialog.
            Call(Find<Control>(dialog, c => c.GetType().Name == "MWFFileView"), "ChangeDirectory", null, Path.GetDirectoryName(path));
            ComboBox name = Find<ComboBox>(dialog, c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
            Button accept = Find<Button>(dialog, b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save");
            // The process's first Mono file dialog may still be filling its folder view and ignore
            // the press, so it is pressed again until the dialog closes.
            var timer = new Timer { Interval = 500 };
            int presses = 0;
            timer.Tick += (s, e) =>
            {
                if (!dialog.Visible || ++presses > 20)
                {
                    timer.Stop();
                    timer.Dispose();
                    return;
                }
                name.Text = path;
                accept.PerformClick();
            };
            name.Text = path;
            accept.PerformClick();
            timer.Start();
        }

        /// <summary>Presses the button with the given text (e.g. "OK").</summary>
        public static void Press(Form dialog, string text)
        {
            Find<Button>(dialog, b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>File, Save As with the file name typed into the save dialog.</summary>
        public string SaveAs(string path)
        {
            WhenShown("DialogForm", dialog => AnswerFileDialog(dialog, path));
            Click("mnuFileSaveAs_Click");
            return path;
        }

        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T && match((T)child))
                    return (T)child;
                T found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
