using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Revolution.Tests
{
    /// <summary>Reaches the forms' private handlers and answers their modal dialogs, as a user would.</summary>
    internal static class Ui
    {
        private const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A failure inside a dialog's action, rethrown when the handler that opened it returns.</summary>
        private static Exception s_failure;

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
            target.GetType().GetField(name, ALL).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(ALL).First(m => m.Name == method && m.GetParameters().Length == args.Length);
            object result;
            try
            {
                result = info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            Exception failure = s_failure;
            s_failure = null;
            if (failure != null)
                throw new Exception("In a dialog: " + failure.Message, failure);
            return result;
        }

        /// <summary>Runs a menu or button handler: handler(sender, EventArgs.Empty).</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Once a form of the given type is open and visible (a modal dialog opened by what runs
        /// next), runs the action on it from inside the dialog's message loop.
        /// </summary>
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
                if (form == null)
                    return;
                try
                {
                    action(form);
                }
                catch (Exception ex)
                {
                    // Closing the dialog lets the handler that opened it return and report this.
                    s_failure = s_failure ?? ex;
                    form.Close();
                }
            };
            timer.Start();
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

        /// <summary>Answers a Mono file dialog: types the file name and presses its Open/Save button.</summary>
        public static void AnswerFileDialog(Form dialog, string path)
        {
            ComboBox name = Find<ComboBox>(dialog, c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = path;
            Find<Button>(dialog, b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
        }

        /// <summary>Presses the button with the given text (e.g. "OK", "&amp;Yes").</summary>
        public static void Press(Form dialog, string text)
        {
            Find<Button>(dialog, b => b.Text.Replace("&", "") == text).PerformClick();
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
