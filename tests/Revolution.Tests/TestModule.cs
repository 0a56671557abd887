/*
 * Indicator is a module that MainForm can load from this test assembly; it keeps its whole
 * configuration as NAME=VALUE lines in a ModuleView text box. Initialize must run first: it
 * creates the view, puts it in the host's control, adds one navigation group and item, and marks
 * the module new and clean. From then on, any edit marks it dirty. Save and Load move the text
 * through a small XML file. DownloadAll and ModuleView.SendToIndicator send the lines one by one.
 * Upload reads them back from a DUMPALL reply. The static Last and ReadFault let a test reach the
 * most recently created module and make reading from the indicator throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

// The namespace is the one MainForm.LoadChildAssembly builds from this DLL's name
// ("EVTADOR.Revolution." + "revolution.tests" + ".Indicator", matched without case).
namespace EVTADOR.Revolution.Revolution.Tests
{
    /// <summary>
    /// A minimal indicator module for the tests of the main program's host side, loaded by
    /// MainForm exactly as a module DLL is: its configuration is NAME=VALUE lines in a text box,
    /// saved in the .rev format the modules write, sent with SendCommand and read with DUMPALL.
    /// </summary>
    public class Indicator : IIndicator3, IChildPrint, IDisposable
    {
        /// <summary>
        /// The file name tests copy this assembly to; Save also writes it as the ChildAssembly
        /// value, so a saved file names this module.
        /// </summary>
        public const string DLL_NAME = "Revolution.Tests.dll";
        /// <summary>
        /// Set by every constructor and shared by all tests, so it always holds the most recently
        /// created module.
        /// </summary>
        public static Indicator Last;

        public ModuleView View;
        public string[] FeatureFlags;
        public INavigationItem NavigationItem;

        public Indicator() { Last = this; }

        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost)
        {
            // Forwards an empty array, so FeatureFlags is never null once either overload of
            // Initialize has run.
            Initialize(parentForm, navigationHost, childHost, new string[0]);
        }

        public void Initialize(Form parentForm, INavigationHost navigationHost, Control childHost, params string[] featureFlags)
        {
            FeatureFlags = featureFlags;
            // The view starts with DEFAULTS, and its TextChanged handler is attached only after
            // that text is set, so the initial text does not count as an edit.
            View = new ModuleView { Dock = DockStyle.Fill, Multiline = true, Text = ModuleView.DEFAULTS };
            View.TextChanged += (s, e) => IsDirty = true;
            childHost.Controls.Add(View);
            // The settings item is created under the group just added, so the host shows it within
            // "Test".
            INavigationGroup group = navigationHost.AddGroup(1, "Test", null);
            NavigationItem = navigationHost.AddItem(2, "Settings", null, group);
            IsNew = true;
            IsDirty = false;
        }

        public bool IgnoreStreamCheck { get { return false; } }
        public bool IsDirty { get; set; }
        public bool IsNew { get; set; }
        public Control UserInterfaceControl { get { return View; } }
        public string CurrentFilename { get; set; } = string.Empty;
        public string CommVerifyCommand { get { return "VERSION"; } }
        /// <summary>
        /// Anchored at the start with the dot escaped, so a reply such as "1.00.02" matches and
        /// "11.00" does not.
        /// </summary>
        public string CommVerifyPattern { get { return @"^1\.00"; } }
        public string SoftwareRevision { get { return "1.00"; } }
        public string FirmwareRevision { get; set; }
        public int ModelNumber { get { return 1; } }
        public string HelpFilePath { get { return string.Empty; } }

        /// <summary>
        /// Saves to the name last saved or loaded.
        /// </summary>
        public bool Save() { return Save(CurrentFilename); }

        public bool Save(string filename)
        {
            // Writes <Indicator> holding <IndicatorModel value="TEST"/>, <ChildAssembly
            // value="Revolution.Tests.dll"/> and <Config> with the view's text.
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Indicator");
            doc.AppendChild(root);
            foreach (var pair in new[] { new[] { "IndicatorModel", "TEST" }, new[] { "ChildAssembly", DLL_NAME } })
            {
                XmlElement element = doc.CreateElement(pair[0]);
                element.SetAttribute("value", pair[1]);
                root.AppendChild(element);
            }
            root.AppendChild(doc.CreateElement("Config")).InnerText = View.Text;
            doc.Save(filename);
            // A successful save makes the file current and marks the module neither new nor dirty.
            CurrentFilename = filename;
            IsNew = false;
            IsDirty = false;
            return true;
        }

        public bool Load(string filename)
        {
            var doc = new XmlDocument();
            doc.Load(filename);
            // Only Config is read back; the model and assembly entries are ignored. Setting the
            // text raises TextChanged, which sets IsDirty, so the flags are reset after it.
            View.Text = doc.SelectSingleNode("//Indicator/Config").InnerText;
            CurrentFilename = filename;
            IsNew = false;
            IsDirty = false;
            return true;
        }

        public bool Import(string filename)
        {
            // Import replaces the text with the file's raw contents and keeps the current file
            // name and IsNew; the change marks the module dirty through TextChanged.
            View.Text = File.ReadAllText(filename);
            return true;
        }

        /// <summary>
        /// The dump is taken as it stands, without the '=' filtering GetFromIndicator applies.
        /// </summary>
        public void Convert(string dumpAllData) { View.Text = dumpAllData; }

        public void Upload(Form parent, IIndicatorComm indicatorComm, bool beepOnComplete)
        {
            // Delegates to the view; its true or false result is dropped, and an exception set in
            // ReadFault reaches the caller.
            View.GetFromIndicator(indicatorComm);
        }

        public void DownloadAll(Form parentForm, IIndicatorComm indicatorComm, Stack errorStack, bool msgOnComplete)
        {
            // Every non-empty line is sent, in order, whatever happened to the earlier ones; a
            // refused line is pushed on errorStack only when a stack was given, so a null stack
            // just loses the record.
            foreach (string line in View.Lines)
                if (line.Length > 0 && !indicatorComm.SendCommand(line) && errorStack != null)
                    errorStack.Push(line);
        }

        public bool IsInConfigMode(IIndicatorComm indicatorComm)
        {
            // As the modules answer it: true when the indicator refuses the setup-mode command.
            return !indicatorComm.SendCommand("KNIX");
        }

        public bool PostConnectVerification(IIndicatorComm indicatorComm)
        {
            // The reply to VERSION is trimmed; an empty reply fails verification.
            FirmwareRevision = indicatorComm.GetData("VERSION", true, true).Trim();
            return FirmwareRevision.Length > 0;
        }

        public string GetPrintData(IPrintController pc) { return View.GetPrintData(pc); }

        public event LoadErrorEventHandler LoadError;
        public event ChildObjectChangeEventHandler ChildObjectChange;

        /// <summary>
        /// View is null when Initialize never ran, hence the null-conditional call.
        /// </summary>
        public void Dispose() { View?.Dispose(); }
    }

    /// <summary>The module's one screen: the configuration as text, with the host's optional interfaces.</summary>
    public class ModuleView : TextBox, IClipboard, IReloadDefaults, IChildView, IChildPrint, IChildSync, IScaleWizard, IBatchWizard, ICalibration
    {
        /// <summary>
        /// Two settings lines joined by CRLF; Initialize starts with this text and ReloadDefaults
        /// restores it.
        /// </summary>
        public const string DEFAULTS = "GRADS=10000\r\nSC.CAPAC#1=5000";
        /// <summary>When set, reading from the indicator fails with it, as a module's fault would.</summary>
        public static Exception ReadFault;
        /// <summary>
        /// Null until the host calls SetView, so a test can tell whether a view was ever chosen.
        /// </summary>
        public ChildViewType? CurrentView;
        /// <summary>
        /// The order in which the wizard and calibration entries were opened, one string per call.
        /// </summary>
        public readonly List<string> WizardsShown = new List<string>();

        public bool CanCut { get { return true; } }
        public bool CanCopy { get { return true; } }
        public bool CanPaste { get { return true; } }
        public bool CanUndo { get { return true; } }
        /// <summary>
        /// These hide the TextBox methods of the same name, so the IClipboard members resolve to
        /// them; each forwards to the TextBox behaviour.
        /// </summary>
        public new void Cut() { base.Cut(); }
        public new void Copy() { base.Copy(); }
        public new void Paste() { base.Paste(); }
        public new void Undo() { base.Undo(); }

        public void ReloadDefaults() { Text = DEFAULTS; }
        public void SetView(ChildViewType newView) { CurrentView = newView; }
        public string GetPrintData(IPrintController pc) { return Text; }

        public bool SendToIndicator(IIndicatorComm indicatorComm)
        {
            // "&=" does not short-circuit, so every non-empty line is sent even after a refusal;
            // the result is true only when all were accepted, and true when there are no lines.
            bool ok = true;
            foreach (string line in Lines)
                if (line.Length > 0)
                    ok &= indicatorComm.SendCommand(line);
            return ok;
        }

        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Thrown before any command is sent; the field is static, so it stays in force for
            // every later read until a test clears it.
            if (ReadFault != null)
                throw ReadFault;
            var lines = new StringBuilder();
            // Splitting on CR and LF leaves empty pieces between a CRLF pair, and those, like any
            // line without '=', are dropped; for example
            // "GRADS=10000\r\nOK\r\nSC.CAPAC#1=5000\r\n" becomes "GRADS=10000\r\nSC.CAPAC#1=5000".
            foreach (string line in indicatorComm.GetData("DUMPALL", true, true).Split('\r', '\n'))
                if (line.Contains("="))
                    lines.Append(line).Append("\r\n");
            Text = lines.ToString().TrimEnd();
            // False when the reply held no line with '='.
            return Text.Length > 0;
        }

        /// <summary>
        /// Implemented explicitly so the three Show methods do not clash with each other or with
        /// Control.Show; the calibration entry records the link state, for example
        /// "Calibration:True".
        /// </summary>
        void IScaleWizard.Show() { WizardsShown.Add("Scale"); }
        void IBatchWizard.Show() { WizardsShown.Add("Batch"); }
        void ICalibration.Show(IIndicatorComm indicatorComm) { WizardsShown.Add("Calibration:" + indicatorComm.IsConnected); }
    }
}
