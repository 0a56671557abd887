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

namespace rev710.Tests
{
    /// <summary>
    /// Revolution as a user runs it: Revolution.exe from the program folder (bin/Revolution), its
    /// MainForm open under Xvfb with a new 710 document (File, New with the 710 picked: the
    /// picker's OK runs CreateNewFromDefault, which loads rev710.dll from that folder), driven
    /// through MainForm's own menu and toolbar handlers.
    /// </summary>
    internal sealed class Module : IDisposable
    {
        private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public const string Dll = "rev710.dll";
        public static readonly string Folder =
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Module).Assembly.Location), "..", "Revolution"));

        static Module()
        {
            // The program and the module are not copied beside the tests: they resolve to the
            // copies in the program folder, the ones Revolution itself loads.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string file = Path.Combine(Folder, new AssemblyName(args.Name).Name);
                foreach (string candidate in new[] { file + ".dll", file + ".exe" })
                {
                    if (File.Exists(candidate))
                        return Assembly.LoadFrom(candidate);
                }
                return null;
            };
        }

        /// <summary>Makes the program folder's assemblies resolvable (done once, by the static constructor).</summary>
        public static void ResolveFromProgramFolder()
        {
        }

        private static Form s_form;

        /// <summary>
        /// Revolution's main window, opened once for all the tests as a user keeps the program
        /// open; each test starts a new document in it.
        /// </summary>
        public readonly Form Form;

        public Module()
        {
            using (AppSettings settings = AppSettings.Create())
            {
                settings.ShowFirmwareSupportedDialog = false;
                settings.AudibleDownloadNotification = false;
                settings.LogCommunications = false;
                settings.SaveSettings();
            }
            if (s_form == null)
            {
                Assembly program = Assembly.LoadFrom(Path.Combine(Folder, "Revolution.exe"));
                s_form = (Form)Activator.CreateInstance(program.GetType("EVTADOR.Revolution.MainForm"));
                s_form.Show();
                Application.DoEvents();
            }
            Form = s_form;
            Call(Form, "CreateNewFromDefault", Dll);
            Application.DoEvents();
        }

        public IIndicator2 Indicator => Field<IIndicator2>(Form, "m_indicator");

        public IIndicator Document => (IIndicator)Indicator;

        public EVTADOR.Revolution.rev710.Indicator Rev710 => (EVTADOR.Revolution.rev710.Indicator)Indicator;

        public Control Screen => Indicator.UserInterfaceControl;

        public IIndicatorComm Comm => Field<IIndicatorComm>(Form, "m_indicatorComm");

        public UltraExplorerBar ExplorerBar => Field<UltraExplorerBar>(Form, "m_explorerBarControl");

        public UltraExplorerBarItem[] NavigationItems => ExplorerBar.Groups.SelectMany(g => g.Items).ToArray();

        public string StatusText => Field<StatusBar>(Form, "sbStatusbar").Panels[1].Text;

        public ToolBar Toolbar => Field<ToolBar>(Form, "tbToolbar");

        /// <summary>The toolbar buttons the module added (they follow MainForm's sixteen).</summary>
        public ToolBarButton[] ModuleButtons => Toolbar.Buttons.Cast<ToolBarButton>().Skip(16).ToArray();

        /// <summary>A click on a navigation item of MainForm's explorer bar.</summary>
        public Control Open(string itemText)
        {
            Call(Form, "UltraExplorerBar_ItemClick", ExplorerBar, new ItemEventArgs(NavigationItems.First(i => i.Text == itemText)));
            Application.DoEvents();
            return Screen;
        }

        /// <summary>The module's "Navigation" menu on MainForm's menu bar.</summary>
        public MenuItem NavigationMenu => Form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "&Navigation");

        /// <summary>Runs one of MainForm's menu handlers, e.g. "mnuCommUpload_Click".</summary>
        public void Click(string handler) => Call(Form, handler, null, EventArgs.Empty);

        /// <summary>A click on a toolbar button of MainForm's toolbar.</summary>
        public void ClickButton(ToolBarButton button) =>
            Call(Form, "tbToolbar_ButtonClick", Toolbar, new ToolBarButtonClickEventArgs(button));

        /// <summary>Points the program's TCP link at the stand-in, as the Connect form saves it, and connects.</summary>
        public void Connect(StandInDevice device)
        {
            int port = device.StartTcp(0);
            using (AppSettings settings = AppSettings.Create())
            {
                settings.CommunicationsType = CommunicationsTypesEnum.Ethernet;
                settings.LastTCPAddress = "127.0.0.1";
                settings.LastTCPPort = port.ToString();
                settings.SaveSettings();
            }
            Click("mnuCommConnect_Click");
            if (Comm == null || !Comm.IsConnected)
                throw new InvalidOperationException("Not connected to the stand-in");
        }

        /// <summary>File, Save As with the file name typed in the dialog.</summary>
        public void SaveAs(string path)
        {
            WhenShown("DialogForm", dialog => AnswerFileDialog(dialog, path));
            Click("mnuFileSaveAs_Click");
        }

        /// <summary>File, Open (or Import) with the file name typed in the dialog.</summary>
        public void OpenFile(string handler, string path)
        {
            WhenShown("DialogForm", dialog => AnswerFileDialog(dialog, path));
            Click(handler);
        }

        private static void AnswerFileDialog(Form dialog, string path)
        {
            ComboBox name = Descendants(dialog).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = path;
            Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
        }

        /// <summary>
        /// Leaves the document unchanged and disconnects, so the next test's File, New asks nothing.
        /// </summary>
        public void Dispose()
        {
            IIndicator2 indicator = Indicator;
            if (indicator != null)
            {
                foreach (object child in Field<System.Collections.IEnumerable>(indicator, "m_Children"))
                    Call(child, "MarkAsNotDirty");
                indicator.GetType().GetField("m_isDirty", ALL).SetValue(indicator, false);
            }
            if (Comm != null && Comm.IsConnected)
                Click("mnuCommDisconnect_Click");
            Application.DoEvents();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            if (found.Length == 0)
                throw new ArgumentException(parent.GetType().Name + " has no control " + name);
            return (T)found[0];
        }

        public static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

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

        /// <summary>
        /// Runs the action once a form of that type is shown (a dialog opened by what runs next),
        /// from the message loop the dialog runs.
        /// </summary>
        public static void WhenShown(string formType, Action<Form> action)
        {
            var timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null && ++ticks < 400)
                    return;
                timer.Stop();
                timer.Dispose();
                if (form != null)
                    action(form);
            };
            timer.Start();
        }
    }
}
