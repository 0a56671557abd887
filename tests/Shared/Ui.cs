using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Revolution.Testing
{
    /// <summary>
    /// Reaches the forms' private members and answers their modal dialogs, as a user would: the
    /// static half of the shared test helper (RevolutionApp.cs holds MainForm with its module).
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A failure inside a dialog's action, rethrown when the Call that opened the dialog returns.</summary>
        private static Exception s_failure;
        private static readonly List<Timer> s_waits = new List<Timer>();

        /// <summary>A field or property of the object or of one of its base classes.</summary>
        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, ALL | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, ALL | BindingFlags.DeclaredOnly);
                if (property != null)
                    return (T)property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static void SetField(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, ALL | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>
        /// Calls a method of the object's class or, failing that, of its nearest base class that has
        /// one of that name and argument count. A failure inside it keeps its own stack trace; a
        /// failure inside a dialog it opened (see WhenShown) is thrown once it returns.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = null;
            for (Type type = target.GetType(); info == null && type != null; type = type.BaseType)
                info = type.GetMethods(ALL | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            if (info == null)
                throw new MissingMethodException(target.GetType().Name, method);
            object result = null;
            try
            {
                result = info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            ThrowDialogFailure();
            return result;
        }

        /// <summary>Runs a menu or button handler: handler(null, EventArgs.Empty).</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Once a visible form of the given type name is open (a modal dialog opened by what runs
        /// next), runs the action on it from inside the dialog's message loop. The wait gives up
        /// after 30 s and ends with the test (EndWaits), so it never acts on a later test's dialog.
        /// A failure in the action closes the dialog and is thrown by the Call that opened it.
        /// </summary>
        public static void WhenShown(string formType, Action<Form> action)
        {
            var timer = new Timer { Interval = 50 };
            s_waits.Add(timer);
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null && ++ticks < 600)
                    return;
                timer.Stop();
                s_waits.Remove(timer);
                timer.Dispose();
                if (form == null)
                    return;
                try
                {
                    action(form);
                }
                catch (Exception ex)
                {
                    s_failure = s_failure ?? ex;
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>Ends the waits still open and throws a dialog's failure that no Call has reported.</summary>
        public static void EndWaits()
        {
            foreach (Timer timer in s_waits.ToArray())
                timer.Dispose();
            s_waits.Clear();
            ThrowDialogFailure();
        }

        private static void ThrowDialogFailure()
        {
            Exception failure = s_failure;
            s_failure = null;
            if (failure != null)
                throw new Exception("In a dialog: " + failure.Message, failure);
        }

        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            return Descendants(root).OfType<T>().FirstOrDefault(match);
        }

        /// <summary>The control of that name on the form or screen; throws when there is none.</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            if (found.Length == 0)
                throw new ArgumentException(root.GetType().Name + " has no control " + name);
            return (T)found[0];
        }

        public static IEnumerable<Control> Descendants(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>Chooses a text in a list box or combo box, as the user does.</summary>
        public static void Choose(Control root, string name, string text)
        {
            ListControl list = Find<ListControl>(root, name);
            if (list is ListBox)
                ((ListBox)list).SelectedItem = text;
            else
                ((ComboBox)list).SelectedItem = text;
            if (list.Text != text)
                throw new ArgumentException(name + " has no item " + text);
        }

        /// <summary>Presses the button with the given text ("OK", "&amp;Yes" and "Yes" alike).</summary>
        public static void Press(Form dialog, string text)
        {
            Find<Button>(dialog, b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>Answers a Mono file dialog (Open, Save As, Import): types the file name and presses its Open/Save button.</summary>
        public static void AnswerFileDialog(Form dialog, string path)
        {
            // A dialog given no start folder opens in the one last used (~/.mono/mwf_config, which
            // runs share and tests leave pointing at deleted folders), else in ~/Desktop, which may
            // not exist, and refuses every name while the folder shown is missing; so the file's
            // folder is picked first, as a user picks it in the dialog.
            Control view = Find<Control>(dialog, c => c.GetType().Name == "MWFFileView");
            Call(view, "ChangeDirectory", null, Path.GetDirectoryName(path));
            ComboBox name = Find<ComboBox>(dialog, c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
            Button accept = Find<Button>(dialog, b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save");
            // The process's first Mono file dialog may still be filling its folder view and ignore
            // the press, so it is pressed again until the dialog closes. Mono shows the same form
            // again for the program's next file dialog, so the presses stop as this one closes.
            var timer = new Timer { Interval = 500 };
            int presses = 0;
            EventHandler closed = null;
            closed = (s, e) =>
            {
                if (dialog.Visible)
                    return;
                timer.Stop();
                timer.Dispose();
                dialog.VisibleChanged -= closed;
            };
            dialog.VisibleChanged += closed;
            timer.Tick += (s, e) =>
            {
                if (++presses > 20)
                {
                    timer.Stop();
                    return;
                }
                WaitForFolderView(view);
                name.Text = path;
                accept.PerformClick();
            };
            WaitForFolderView(view);
            name.Text = path;
            accept.PerformClick();
            timer.Start();
        }

        /// <summary>
        /// Waits for Mono's file dialog to finish reading its folder: its reader thread hands the
        /// result to the dialog, and ends the process if the dialog has closed in the meantime.
        /// </summary>
        private static void WaitForFolderView(Control view)
        {
            System.Threading.Thread reader = Field<System.Threading.Thread>(Field<object>(view, "vfs"), "worker");
            while (reader != null && reader.IsAlive)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Runs the message loop for the given time (for work the program does on its timers).</summary>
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
