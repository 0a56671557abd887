/*
 * Tests the main program's rules through its own forms and classes. It covers the model picker
 * reading model XML files placed in Application.StartupPath, File > New loading the picked module
 * with feature flags read from a text file, the recent-files list kept in an XML file, and the
 * saved window position. Every file a test writes beside the program is recorded in m_programFiles
 * so Dispose can delete it. Model and file names carry the random m_id, so models already in that
 * shared folder are filtered out. The class joins the "Revolution" xunit collection, so it does
 * not run in parallel with other classes in that collection while it writes to the shared program
 * folder and settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Library;
using Revolution.Testing;
using Xunit;
using TestIndicator = EVTADOR.Revolution.Revolution.Tests.Indicator;

namespace Revolution.Tests
{
    /// <summary>
    /// The rules the main program's jobs rest on: the model picker's reading of the model files
    /// beside the program, the recent-files list and the saved window position.
    /// </summary>
    [Collection("Revolution")]
    public class RulesTests : IDisposable
    {
        /// <summary>Files put in the program folder the picker reads (Application.StartupPath), removed after.</summary>
        private readonly List<string> m_programFiles = new List<string>();
        /// <summary>
        /// A fresh temporary folder for each test instance (xunit creates one per test), holding
        /// the recent-files and window-position files; Dispose deletes it with everything in it.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "revrules-" + Path.GetRandomFileName());
        /// <summary>
        /// The random file name with its dot removed, so it can prefix file names and model names;
        /// the picker test keeps only the entries whose module name starts with it.
        /// </summary>
        private readonly string m_id = Path.GetRandomFileName().Replace(".", "");

        public RulesTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // Program-folder files are deleted one by one first, because they live outside
            // m_folder and the recursive delete below does not reach them.
            foreach (string file in m_programFiles)
                File.Delete(file);
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// Writes a model file where the picker looks for them, overwriting any file of that name,
        /// and records it for Dispose.
        /// </summary>
        private void ProgramFile(string name, string contents)
        {
            string path = Path.Combine(Application.StartupPath, name);
            m_programFiles.Add(path);
            File.WriteAllText(path, contents);
        }

        /// <summary>
        /// Makes a module file present under the given name by copying the assembly that holds
        /// TestIndicator, overwriting any earlier copy.
        /// </summary>
        private void ModuleDll(string name)
        {
            string path = Path.Combine(Application.StartupPath, name);
            m_programFiles.Add(path);
            File.Copy(typeof(TestIndicator).Assembly.Location, path, true);
        }

        [Fact]
        public void PickerListsTheModelsWhoseModuleIsPresent()
        {
            // Four model files: "a" is complete, "b" has a model number that is no integer and no
            // name or revision, "c" names a module that is never copied, and "d" is cut off
            // mid-element.
            ModuleDll(m_id + "a.dll");
            ProgramFile(m_id + "a.xml", "<Revolution><ModelNbr Number=\"520\"/><ModelName Name=\"Alpha" + m_id + "\"/><ModelRev Version=\"v3.14\"/><ChildDLL Name=\"" + m_id + "a.dll\"/></Revolution>");
            ProgramFile(m_id + "b.xml", "<Revolution><ModelNbr Number=\"1.5\"/><ChildDLL Name=\"" + m_id + "a.dll\"/></Revolution>");
            ProgramFile(m_id + "c.xml", "<Revolution><ModelName Name=\"Gone" + m_id + "\"/><ChildDLL Name=\"" + m_id + "missing.dll\"/></Revolution>");
            // This file is not well-formed XML and gives no module name; the test only requires
            // that it does not stop the picker from building its list.
            ProgramFile(m_id + "d.xml", "<Revolution><ModelName");

            using (var picker = new SelectIndicatorForm())
            {
                ListView list = Ui.Field<ListView>(picker, "lvwIndicators");
                // Only entries whose module name starts with m_id are this test's, so "a" and "b"
                // (both on a.dll) should remain and "c" (module absent) should not.
                var mine = list.Items.Cast<IndicatorListViewItem>().Where(i => i.IndicatorMetaType.ChildDll.StartsWith(m_id)).ToList();
                // A missing element reads as empty and a model number that is no integer as 0.
                Assert.Equal(new[] { " ", "Alpha" + m_id + " v3.14" }, mine.Select(i => i.Text).OrderBy(t => t));
                // "b" has neither name nor revision, so its text is "" + " " + "" = " ", while "a"
                // gives "Alpha<id>" + " " + "v3.14"; the space entry is therefore "b", whose "1.5"
                // reads as 0.
                Assert.Equal(0, mine.Single(i => i.Text == " ").IndicatorMetaType.ModelNumber);
                // "a" carries the integer 520, which is read as it stands.
                Assert.Equal(520, mine.Single(i => i.Text != " ").IndicatorMetaType.ModelNumber);
                // A model whose module is not there is not listed, not even by the search.
                Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => i.Text.StartsWith("Gone"));
                // Typing in the filter box narrows the list; even a search for the unlisted
                // model's own name leaves the list empty.
                Ui.Field<TextBox>(picker, "IndicatorFilter").Text = "Gone" + m_id;
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void FileNewLoadsTheModelPickedWithTheFeatureFlags()
        {
            // The module is copied under DLL_NAME, the name the main form uses to find the
            // module's namespace and Indicator class.
            ModuleDll(TestIndicator.DLL_NAME);
            ProgramFile(m_id + ".xml", "<Revolution><ModelNbr Number=\"1\"/><ModelName Name=\"Test" + m_id + "\"/><ModelRev Version=\"v1\"/><ChildDLL Name=\"" + TestIndicator.DLL_NAME + "\"/></Revolution>");
            string flagsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Contoso Scale Company", "Revolution",
                System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(3) + ".0");
            Directory.CreateDirectory(flagsFolder);
            // The flags file is recorded for Dispose like the program-folder files; the folder
            // created above is left in place.
            m_programFiles.Add(Path.Combine(flagsFolder, "featureflags.txt"));
            // The blank line and the mixed CRLF and LF endings check that only the non-empty lines
            // become flags, in file order.
            File.WriteAllText(m_programFiles.Last(), "WIDGETS\r\n\r\nSCALES\n");

            using (var app = new RevolutionApp(TestIndicator.DLL_NAME, RevolutionApp.TestsFolder))
            {
                // The handler is registered before the click because the click opens the picker,
                // and the handler must act on the picker once it appears.
                Ui.WhenShown("SelectIndicatorForm", picker =>
                {
                    Ui.Field<ListView>(picker, "lvwIndicators").Items.Cast<ListViewItem>().First(i => i.Text == "Test" + m_id + " v1").Selected = true;
                    Ui.Press(picker, "OK");
                });
                // Invokes the main form's File > New handler by its name.
                app.Click("mnuFileNew_Click");

                // The cast gives null when the loaded module is not the test assembly's Indicator,
                // so the NotNull check also proves which module was loaded.
                var module = app.Indicator as TestIndicator;
                Assert.NotNull(module);
                Assert.Equal(new[] { "WIDGETS", "SCALES" }, module.FeatureFlags);
                // The module's view must be among the controls of the main form's host panel, the
                // childHost that Initialize adds it to.
                Assert.Contains(module.View, Ui.Field<Panel>(app.Form, "pnlHost").Controls.Cast<Control>());
                Assert.Equal("Revolution 1 - New", app.Form.Text);
            }
        }

        [Fact]
        public void RecentFilesKeepsFourNewestFirstWithoutRepeats()
        {
            var menu = new MenuItem("Recent Files");
            var mru = new MRUList(menu, "Revolution", Path.Combine(m_folder, "mrulist.xml"));
            // The last name differs from "b.rev" only in case, so it tests whether a repeat is
            // matched without case.
            foreach (string file in new[] { "a.rev", "b.rev", "c.rev", "d.rev", "e.rev", "B.REV" })
                mru.SaveMRUList(file, "/docs/" + file);

            // Traced: after a to d the list is d, c, b, a; e pushes a out (e, d, c, b); B.REV
            // replaces b.rev and goes first (B.REV, e, d, c). The "&" before each digit makes that
            // digit the menu item's access key.
            Assert.Equal(new[] { "&1. B.REV", "&2. e.rev", "&3. d.rev", "&4. c.rev" }, menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));

            string opened = null;
            var menuAfterRestart = new MenuItem("Recent Files");
            // A second list on the same file, as the program builds it on restart, reads the saved
            // entries back with GetMRUList.
            var reloaded = new MRUList(menuAfterRestart, "Revolution", Path.Combine(m_folder, "mrulist.xml"));
            reloaded.GetMRUList();
            // The handler is attached after the menu is rebuilt and still receives the click, and
            // the path it gets is the stored full path, not the file name shown in the menu.
            reloaded.MenuItemClicked += (sender, e) => opened = e.FilePath;
            menuAfterRestart.MenuItems.Cast<MenuItem>().Last().PerformClick();
            Assert.Equal("/docs/c.rev", opened);
        }

        [Fact]
        public void WindowPositionIsRestoredOnlyWhenSavedAndWanted()
        {
            string file = Path.Combine(m_folder, "formpos.xml");
            using (var first = new Form { Name = "Main", StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(300, 200) })
            {
                var pos = new FormPos(first, "Revolution", file);
                // No position file exists yet, so restoring reports false and leaves the form's
                // start position as it was.
                Assert.False(pos.RestoreForm(false));
                Assert.Equal(FormStartPosition.CenterScreen, first.StartPosition);
                first.Location = new Point(40, 60);
                first.ClientSize = new Size(420, 310);
                // The moved and resized form is written to the file under the form's name "Main"
                // and the name "Revolution".
                pos.SaveForm();
            }

            using (AppSettings settings = AppSettings.Create())
            {
                // Restoring also depends on the saved MainFormPosition option, so it is turned on
                // and saved before the second form reads it.
                settings.MainFormPosition = true;
                settings.SaveSettings();
            }
            using (var second = new Form { Name = "Main", StartPosition = FormStartPosition.CenterScreen })
            {
                Assert.True(new FormPos(second, "Revolution", file).RestoreForm(true));
                // The start position becomes Manual, which WinForms needs before it will honour
                // Location instead of centring the window.
                Assert.Equal(FormStartPosition.Manual, second.StartPosition);
                Assert.Equal(new Point(40, 60), second.Location);
                Assert.Equal(new Size(420, 310), second.ClientSize);
            }

            // With the option off the saved place is not used: the window opens centred.
            using (AppSettings settings = AppSettings.Create())
            {
                settings.MainFormPosition = false;
                settings.SaveSettings();
            }
            using (var third = new Form { Name = "Main", StartPosition = FormStartPosition.CenterScreen })
            {
                // The return value is not checked here; only that the form stays centred with the
                // option off.
                new FormPos(third, "Revolution", file).RestoreForm(true);
                Assert.Equal(FormStartPosition.CenterScreen, third.StartPosition);
            }
            using (AppSettings settings = AppSettings.Create())
            {
                // Turns the saved option back on, so the test does not leave it off for whatever
                // reads the settings next.
                settings.MainFormPosition = true;
                settings.SaveSettings();
            }
        }
    }
}
