/*
 * Edits the output stream formats of a connected indicator inside a Windows Forms user control.
 * Selecting a row in lvwPorts sets m_currentStreamFormat. LoadStreamData then copies that format's
 * STRM.* parameters into the General, Tokens and Format Editor tabs, with m_isLoading suppressing
 * the change handlers that otherwise write each edit straight back to its parameter. The Format
 * Editor builds a custom format string from angle-bracket tokens supplied by the toolbar, its
 * drop-down menus and one child editor at a time hosted on the same tab. Named presets are kept in
 * an XML file under the common application data folder, with a fallback reader for an older binary
 * list.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.rev680.v1.Communications;
using EVTADOR.Revolution.rev680.v1.Properties;

namespace EVTADOR.Revolution.rev680.v1.Stream
{
    public class StreamControl : UserControl, IChildPrint, IChildView, IReloadDefaults, IClipboard, IChildSync
    {
        /// <summary>
        /// File name shared by LoadUserStreams and SaveUserStreams. It is joined with
        /// Application.CommonAppDataPath for the current location and appended to Support.AppPath
        /// for the older location, which is copied over when the current file is missing.
        /// </summary>
        private const string USER_STREAM_FILENAME = "streams680.dat";
        /// <summary>
        /// Source of the stream formats listed in lvwPorts, of the comm ports and of the Ethernet
        /// TCP parameters read by LoadStreamDestinations. It is assigned only in the constructor.
        /// </summary>
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        /// <summary>
        /// Each drop-down menu item's text starts with the token it inserts, for example "&lt;M&gt;
        /// ...". ChildMenuItem_Click cuts the text at the first '&gt;' to get that token back, so
        /// the prefix must stay first in the text.
        /// </summary>
        private MenuItem m_activeMode;
        private MenuItem m_activePolarity;
        private MenuItem m_activeUnits;
        /// <summary>
        /// Null until a row in lvwPorts is selected. LoadStreamData returns at once when it is
        /// null, but the interface members, the Bits and Weight editors and the change handlers all
        /// dereference it and assume a format has been chosen.
        /// </summary>
        private StreamFormat m_currentStreamFormat;
        private MenuItem m_grossMode;

        private MenuItem m_grossPolarity;

        //used to track whether we are loading the data from the indicator to the screen
        private bool m_isLoading;

        //not used except for legacy conversion
        private System.Collections.ArrayList m_loadedStreams;
        private ContextMenu m_modeMenu;
        private MenuItem m_netMode;
        private MenuItem m_netPolarity;
        private ContextMenu m_polarityMenu;
        private MenuItem m_primaryUnits;
        private RichTextBox m_rtfTextView;
        private MenuItem m_secondaryUnits;
        private MenuItem m_tareMode;
        private MenuItem m_tarePolarity;
        private MenuItem m_tertiaryUnits;
        private ContextMenu m_unitsMenu;
        /// <summary>
        /// Named presets shown in lstFormats. It stays null when no file exists or loading fails,
        /// and btnSaveFormatAs_Click creates an empty list on first use.
        /// </summary>
        private CustomStreams m_userStreams;

        #region Child Editors

        /// <summary>
        /// At most one of asciiEditorControl, bitEditor, streamHelp and weightEditor is meant to
        /// exist at a time. ChildController creates them at the same spot on TabPage3 and disposes
        /// them all in its None case.
        /// </summary>
        private AsciiEditorControl asciiEditorControl;
        private BitEditorControl bitEditor;
        private Button btnDeleteFormat;
        private Button btnLoadFormat;
        private Button btnSaveFormat;
        private Button btnSaveFormatAs;
        private ComboBox cboNegativePolarity;
        private ComboBox cboPositivePolarity;
        private System.ComponentModel.IContainer components;
        private ColumnHeader destinationKey;
        private ErrorProvider errorProvider1;
        private ImageList imageList1;
        private ImageList imageList2;
        private Label label1;
        internal Label label10;
        internal Label label11;
        internal Label label12;
        internal Label Label13;
        private Label label16;
        private Label label17;
        internal Label label2;
        internal Label label3;
        internal Label Label4;
        internal Label label5;
        internal Label label6;
        internal Label label7;
        internal Label label9;
        internal TileLabel lblTitle;
        private ListBox lstFormats;
        internal ListView lvwPorts;
        private WeightEditorControl weightEditor;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private SeparatorLine separatorLine1;
        private SeparatorLine separatorLine2;
        #endregion

        #region Fields

        internal Splitter splVSplitter;
        private ListView streamDestinationsList;
        private ComboBox streamFormatList;

        private StreamHelpControl streamHelp;
        internal TabPage TabPage1;
        internal TabPage TabPage2;
        internal TabPage TabPage3;
        private TabPage tabPage4;
        internal TabControl tabSections;
        private ToolBarButton tbbASCII;
        private ToolBarButton tbbBits;
        private ToolBarButton tbbCR;
        private ToolBarButton tbbHelp;
        private ToolBarButton tbbLF;
        private ToolBarButton tbbMode;
        private ToolBarButton tbbPolarity;
        private ToolBarButton tbbStatus;
        private ToolBarButton tbbUnits;
        private ToolBarButton tbbWeight;
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton11;
        private TextBox txtFormat;
        private TextBox txtGross;
        private TextBox txtInvalid;
        private TextBox txtMotion;
        private TextBox txtNet;
        private TextBox txtOK;
        private TextBox txtPrimaryUnits;
        private TextBox txtRange;
        private TextBox txtSecondaryUnits;
        private TextBox txtTare;
        private TextBox txtCenterOfZero;
        internal Label label18;
        private ComboBox streamUnitModeList;
        private Label label8;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Order matters here: the settings and toolbar menus are set up first, then the help panel
        /// is shown, and only after that are the indicator stored and its formats and presets
        /// loaded.
        /// </summary>
        public StreamControl(Indicator indicator)
        {
            this.InitializeComponent();

            // Get the Application settings.
            m_settings = AppSettings.Create();
            // Keeps the title tile in step with later settings changes. Dispose removes this
            // handler again.
            m_settings.SettingsChanged += SettingsChanged;

            this.lblTitle.TileImage = m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_settings.TileImageIndex;

            this.InitializeToolbar();
            // The help editor is created before m_indicator is assigned, which works because the
            // Help case of ChildController never reads the current format. Bits or Weight could
            // not be chosen here.
            this.ChildController(ChildEditorStates.Help);

            this.m_indicator = indicator;
            // Fills lvwPorts and selects the "#1" row. m_currentStreamFormat is set only through
            // lvwFormats_SelectedIndexChanged reacting to a selection; the constructor itself
            // never assigns it.
            this.LoadStreamFormats();
            // Loads the saved presets and, if any load, fills lstFormats with them.
            this.LoadUserStreams();
        }

        #endregion

        #region IChildController

        /// <summary>
        /// Printing is handed entirely to the current stream format, so a format must be selected
        /// first.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return this.m_currentStreamFormat.GetPrintData(pc);
        }

        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // The && short-circuits, so KNIX is sent only after the format download reports
            // success. DownloadScreenErrHandler is passed as the per-command error callback and
            // answers false for every command.
            return this.m_currentStreamFormat.SendToIndicator(indicatorComm, DownloadScreenErrHandler) && indicatorComm.SendCommand("KNIX", 0, 10000, 5, System.Text.Encoding.UTF8);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The result is kept so the screen can be refreshed from whatever was read, even on
            // failure, before the outcome is returned.
            var ret = this.m_currentStreamFormat.GetFromIndicator(indicatorComm, true);
            this.LoadStreamData();
            return ret;
        }

        #endregion

        #region IView

        /// <summary>
        /// The graphics view disposes any text view and shows the tabs again. Every other view
        /// swaps the tabs for a read-only-looking RichTextBox filled from GetTextViewData. Layout
        /// is suspended so the swap redraws once.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (this.m_rtfTextView != null)
                {
                    this.m_rtfTextView.Visible = false;
                    this.panel2.Controls.Remove(this.m_rtfTextView);
                    this.m_rtfTextView.Dispose();
                    this.m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
            }
            else
            {
                // The text box is built only when absent. Switching between two non-graphics views
                // therefore keeps the text captured the first time rather than rereading the
                // format.
                if (this.m_rtfTextView == null)
                {
                    this.tabSections.Visible = false;

                    this.m_rtfTextView = new RichTextBox();
                    this.m_rtfTextView.Dock = DockStyle.Fill;
                    this.m_rtfTextView.BorderStyle = BorderStyle.None;

                    this.panel2.Controls.Add(this.m_rtfTextView);
                    var txt = this.m_currentStreamFormat.GetTextViewData();
                    this.m_rtfTextView.Text = txt;
                    this.m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;

                    this.m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }

        #endregion

        #region IClipboard

        /// <summary>
        /// Each clipboard member acts only when the focused control is a TextBoxBase. For any other
        /// control the cast gives null and the call does nothing.
        /// </summary>
        void IClipboard.Cut()
        {
            var ctl = this.ActiveControl as TextBoxBase;
            if (ctl != null && ctl.SelectionLength > 0)
            {
                ctl.Cut();
            }
        }

        void IClipboard.Copy()
        {
            var ctl = this.ActiveControl as TextBoxBase;
            if (ctl != null && ctl.SelectionLength > 0)
            {
                ctl.Copy();
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds text, so non-text clipboard content is ignored
        /// rather than handed to the text box.
        /// </summary>
        void IClipboard.Paste()
        {
            var ctl = this.ActiveControl as TextBoxBase;
            if (ctl != null)
            {
                var iData = System.Windows.Forms.Clipboard.GetDataObject();
                if (iData != null && iData.GetDataPresent(DataFormats.Text))
                {
                    ctl.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var ctl = this.ActiveControl as TextBoxBase;
            if (ctl != null && ctl.CanUndo)
            {
                ctl.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var ctl = this.ActiveControl as TextBoxBase;
                return ctl != null && ctl.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var ctl = this.ActiveControl as TextBoxBase;
                return ctl != null && ctl.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Unlike the other Can* members, this one depends only on the clipboard and not on which
        /// control has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                var iData = System.Windows.Forms.Clipboard.GetDataObject();
                if (iData != null)
                {
                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var ctl = this.ActiveControl as TextBoxBase;
                return ctl != null && ctl.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults
        /// <summary>
        /// The explicit interface cast is needed because the format implements ReloadDefaults
        /// through IReloadDefaults. Reloading the screen afterwards shows the restored values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)this.m_currentStreamFormat).ReloadDefaults();
            this.LoadStreamData();
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Fills a ListBox or ComboBox with the parameter's human-readable choices, wrapping the
        /// fill in BeginUpdate/EndUpdate to avoid repeated redraws.
        /// OfType&lt;object&gt;().ToArray() turns the array into the object[] that AddRange takes.
        /// Any other ListControl throws an ApplicationException.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            var list = listControl as ListBox;
            if (list != null)
            {
                list.BeginUpdate();
                list.Items.Clear();
                list.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                list.EndUpdate();
            }
            else
            {
                var combo = listControl as ComboBox;
                if (combo != null)
                {
                    combo.BeginUpdate();
                    combo.Items.Clear();
                    combo.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                    combo.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// One row per stream format, with the row's Tag holding the command suffix that
        /// lvwFormats_SelectedIndexChanged later passes to GetStreamFormat. The finally block
        /// ensures EndUpdate runs even if reading a format throws.
        /// </summary>
        private void LoadStreamFormats()
        {
            this.lvwPorts.BeginUpdate();
            try
            {
                this.lvwPorts.Items.Clear();
                foreach (StreamFormat stream in this.m_indicator.StreamFormats)
                {
                    var item = new ListViewItem(string.Format(Resources.StreamControl_LoadStreamFormats_Stream_Format__0_, stream.CommandSuffix), 0) { Tag = stream.CommandSuffix };
                    this.lvwPorts.Items.Add(item);
                    // Only the "#1" row is preselected. If no format has that suffix, nothing is
                    // selected and m_currentStreamFormat stays null.
                    if (stream.CommandSuffix == "#1")
                    {
                        item.Selected = true;
                    }

                }
            }
            finally
            {
                this.lvwPorts.EndUpdate();
            }

        }

        /// <summary>
        /// Enables the Tokens and Format Editor tabs. It is called on every format or unit-mode
        /// change and never disables them.
        /// </summary>
        private void ConfigureTabs()
        {
            this.TabPage2.Enabled = true;
            this.TabPage3.Enabled = true;

        }

        /// <summary>
        /// Copies every displayed STRM.* parameter of the current format into its control. For each
        /// drop-down, the choices are loaded first and then the item whose text exactly matches the
        /// parameter's current text is selected. For example, if the parameter's text matches the
        /// third choice, SelectedIndex becomes 2. With no match FindStringExact returns -1 and the
        /// box shows no selection.
        /// </summary>
        private void LoadStreamData()
        {
            if (this.m_currentStreamFormat == null)
            {
                return;
            }
            // While this flag is true, the text and polarity handlers skip writing back to the
            // format. Without it, filling each box would push its value straight back into the
            // parameter and could flag errors mid-load.
            this.m_isLoading = true;

            // streamFormatList_SelectedIndexChanged does not check m_isLoading, so setting its
            // index here writes the just-loaded text back to STRM.FORMAT and enables the tabs.
            // streamUnitModeList behaves the same way for STRM.UNITS.
            LoadListControl(this.streamFormatList, (SerialCommandList)this.m_currentStreamFormat["STRM.FORMAT"]);
            this.streamFormatList.SelectedIndex =
                this.streamFormatList.FindStringExact(this.m_currentStreamFormat["STRM.FORMAT"].ToString());

            LoadListControl(this.streamUnitModeList, (SerialCommandList)this.m_currentStreamFormat["STRM.UNITS"]);
            this.streamUnitModeList.SelectedIndex =
                this.streamUnitModeList.FindStringExact(this.m_currentStreamFormat["STRM.UNITS"].ToString());

            this.LoadStreamDestinations();

            this.txtPrimaryUnits.Text = this.m_currentStreamFormat["STRM.PRI"].ToString();
            this.txtSecondaryUnits.Text = this.m_currentStreamFormat["STRM.SEC"].ToString();

            this.txtGross.Text = this.m_currentStreamFormat["STRM.GROSS"].ToString();
            this.txtNet.Text = this.m_currentStreamFormat["STRM.NET"].ToString();
            this.txtTare.Text = this.m_currentStreamFormat["STRM.TARE"].ToString();
            this.txtOK.Text = this.m_currentStreamFormat["STRM.OK"].ToString();
            this.txtInvalid.Text = this.m_currentStreamFormat["STRM.INVALID"].ToString();
            this.txtMotion.Text = this.m_currentStreamFormat["STRM.MOTION"].ToString();
            this.txtRange.Text = this.m_currentStreamFormat["STRM.RANGE"].ToString();

            this.txtCenterOfZero.Text = this.m_currentStreamFormat["STRM.ZERO"].ToString();

            this.txtFormat.Text = this.m_currentStreamFormat["STRM.CUSTOM"].ToString();
            // Puts the caret at the end so tokens inserted from the toolbar append to the loaded
            // format instead of landing at the start.
            this.txtFormat.SelectionStart = this.txtFormat.Text.Length;

            LoadListControl(this.cboPositivePolarity, (SerialCommandList)this.m_currentStreamFormat["STRM.POS"]);
            this.cboPositivePolarity.SelectedIndex =
                this.cboPositivePolarity.FindStringExact(this.m_currentStreamFormat["STRM.POS"].ToString());
            LoadListControl(this.cboNegativePolarity, (SerialCommandList)this.m_currentStreamFormat["STRM.NEG"]);
            this.cboNegativePolarity.SelectedIndex =
                this.cboNegativePolarity.FindStringExact(this.m_currentStreamFormat["STRM.NEG"].ToString());

            this.m_isLoading = false;
        }

        /// <summary>
        /// Rebuilds the read-only destination list: one row per comm port plus one for TCP client
        /// 1. A row is checked when that destination's input parameter reads "Legal Stream" or
        /// "Industrial Stream". Each row's Tag holds the port's MachineValue, or "TCPC1" for the
        /// TCP row.
        /// </summary>
        private void LoadStreamDestinations()
        {
            this.streamDestinationsList.Clear();
            foreach (CommPort commPort in this.m_indicator.CommPorts)
            {
                ListViewItem item;
                // Port "#4" (USB) holds no EDP.* settings; its input is read in its case below.
                var commOut = commPort.CommandSuffix == "#4" ? string.Empty : commPort["EDP.INPUT"].ToString();
                // "#3" and "#4" get their own resource labels, while every other port is labelled
                // by formatting its command suffix into a shared resource string.
                switch (commPort.CommandSuffix)
                {
                    case "#3":
                        item = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_Serial_Port__3__USB_Port_, 0) { Tag = commPort.MachineValue };
                        if (commOut == "Legal Stream" || commOut == "Industrial Stream")
                        {
                            item.Checked = true;
                        }
                        this.streamDestinationsList.Items.Add(item);
                        break;
                    case "#4":
                        item = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_SerialPort4_BTspp, 0) { Tag = commPort.MachineValue };
                        // Replaces the empty string chosen above with the USB.INPUT value, so "#4"
                        // is judged by the same two stream values as the other ports.
                        commOut = commPort["USB.INPUT"].ToString();
                        if (commOut == "Legal Stream" || commOut == "Industrial Stream")
                        {
                            item.Checked = true;
                        }
                        this.streamDestinationsList.Items.Add(item);
                        break;
                    default:
                        item = new ListViewItem(string.Format(Resources.StreamControl_LoadStreamDestinations_Serial_Port__0_, commPort.CommandSuffix), 0) { Tag = commPort.MachineValue };
                        if (commOut == "Legal Stream" || commOut == "Industrial Stream")
                        {
                            item.Checked = true;
                        }
                        this.streamDestinationsList.Items.Add(item);
                        break;
                }
            }

            {
                // The TCP client row is added after all comm ports and reads its input from the
                // indicator's Ethernet TCP parameters rather than from a comm port.
                var item = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_TCP_Client_1) { Tag = "TCPC1" };
                var commOut = this.m_indicator.EthernetTcp["TCPC1.INPUT"].ToString();
                if (commOut == "Legal Stream" || commOut == "Industrial Stream")
                {
                    item.Checked = true;
                }
                this.streamDestinationsList.Items.Add(item);
            }
            
            // The list only reflects the indicator's settings: it is disabled, and its ItemChecked
            // handler does nothing.
            this.streamDestinationsList.Enabled = false;
            this.streamFormatList.Enabled = true;
        }

        /// <summary>
        /// Error callback for SendToIndicator that answers false for every command string it
        /// receives.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        #endregion

        #region Utilities - Load/Save User Streams

        /// <summary>
        /// Restricts which types the legacy binary file may name. Returning null lets the formatter
        /// resolve the type normally. That happens for types from this assembly and, from mscorlib,
        /// for the ArrayList the presets are kept in. Generic type arguments must pass the same rules.
        /// Any other type throws, which ends the legacy load.
        /// </summary>
        private sealed class LegacyStreamsBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Before the assembly check, every generic type argument is pulled out of the brackets
            /// and passed back through BindToType; a disallowed argument throws and the return
            /// values are ignored. For example, "List`1[[Foo, Lib]]" gives the argument list "[Foo,
            /// Lib]", which leads to BindToType("Lib", "Foo"). Array suffixes such as "[]" or "[,]"
            /// yield only empty parts and are skipped.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var simpleName = new System.Reflection.AssemblyName(assemblyName).Name;
                var open = typeName.IndexOf('[');
                if (open >= 0)
                {
                    var depth = 0;
                    var close = open;
                    for (; close < typeName.Length; close++)
                    {
                        // Tracks bracket depth so the loop stops at the ']' matching the first
                        // '['. With "A`1[[B, C]]" it stops at the last character, skipping the
                        // inner ']'.
                        if (typeName[close] == '[') depth++;
                        else if (typeName[close] == ']' && --depth == 0) break;
                    }
                    // If no matching ']' is found, the rest of the name after the first '[' is
                    // taken as the argument list.
                    var argList = close < typeName.Length ? typeName.Substring(open + 1, close - open - 1) : typeName.Substring(open + 1);
                    foreach (var part in SplitTopLevel(argList))
                    {
                        if (part.Length == 0 || part == "*")
                        {
                            continue;
                        }
                        if (part.StartsWith("[", StringComparison.Ordinal) && part.EndsWith("]", StringComparison.Ordinal))
                        {
                            var names = SplitTopLevel(part.Substring(1, part.Length - 2));
                            this.BindToType(string.Join(",", names.Skip(1).ToArray()), names[0]);
                        }
                        else
                        {
                            // An unbracketed argument has no assembly of its own, so it is checked
                            // against the outer type's assembly.
                            this.BindToType(assemblyName, part);
                        }
                    }
                }
                // Types from this control's own assembly are let through, which covers the preset
                // classes written into the file.
                if (simpleName == typeof(StreamControl).Assembly.GetName().Name)
                {
                    return null;
                }

                // Generic type names carry their arguments in brackets; only the part before the
                // first '[' names the type.
                var baseName = typeName.Split('[')[0];
                // From mscorlib only ArrayList is allowed, compared on the name before any '[' so
                // a generic suffix cannot change the match.
                if (simpleName == "mscorlib" && baseName == typeof(System.Collections.ArrayList).FullName)
                {
                    return null;
                }

                throw new System.Runtime.Serialization.SerializationException("Unexpected type in stream file: " + typeName);
            }

            /// <summary>
            /// Splits text at commas outside brackets and trims each piece. "[A, X],[B, Y]" gives
            /// "[A, X]" and "[B, Y]", while "A, X" gives "A" and "X". Empty text gives a single
            /// empty string, which the caller skips.
            /// </summary>
            private static System.Collections.Generic.List<string> SplitTopLevel(string text)
            {
                var parts = new System.Collections.Generic.List<string>();
                var depth = 0;
                var start = 0;
                for (var i = 0; i < text.Length; i++)
                {
                    if (text[i] == '[') depth++;
                    else if (text[i] == ']') depth--;
                    else if (text[i] == ',' && depth == 0)
                    {
                        parts.Add(text.Substring(start, i - start).Trim());
                        start = i + 1;
                    }
                }
                parts.Add(text.Substring(start).Trim());
                return parts;
            }
        }

        /// <summary>
        /// Reads the presets file as XML first. If that throws, it rewinds the same stream and
        /// reads it as a binary ArrayList through LegacyStreamsBinder, then converts the result
        /// into CustomStreams. When the current file is missing, it copies the older file over and
        /// calls itself once more. lstFormats is refilled only when m_userStreams is not null.
        /// </summary>
        private void LoadUserStreams()
        {
            var streamFileName = Path.Combine(Application.CommonAppDataPath, USER_STREAM_FILENAME);

            if (File.Exists(streamFileName))
            {
                try
                {
                    // Opened with FileMode.Open because the file was just found to exist. If
                    // opening itself throws, the outermost catch shows the load-failure message.
                    var fs = new FileStream(streamFileName, FileMode.Open);
                    try
                    {
                        var xmlSer = new XmlSerializer(typeof(CustomStreams));
                        this.m_userStreams = (CustomStreams)xmlSer.Deserialize(fs);
                        fs.Close();
                        // Nulling the stream after closing it tells the fallback below whether an
                        // open stream is left to rewind.
                        fs = null;
                    }
                    catch
                    {
                        try
                        {
                            var bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            bFormatter.Binder = new LegacyStreamsBinder();
                            try
                            {
                                if (fs != null)
                                {
                                    // The failed XML read has moved the stream position, so it
                                    // must go back to the start before the binary attempt.
                                    fs.Seek(0, SeekOrigin.Begin);
                                    // Simple assembly style lets the formatter load the named
                                    // assemblies by simple name, and the binder still decides
                                    // which types may be created.
                                    bFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                                    this.m_loadedStreams = (System.Collections.ArrayList)bFormatter.Deserialize(fs);
                                    fs.Close();
                                }
                                // The legacy ArrayList is kept in m_loadedStreams only to build
                                // the CustomStreams list here.
                                this.m_userStreams = new CustomStreams(this.m_loadedStreams);

                            }
                            catch (Exception ex1)
                            {
                                // A failed binary read is only traced and the stream closed. No
                                // message is shown in this case, and m_userStreams keeps whatever
                                // value it had.
                                Trace.WriteLine(ex1.ToString());
                                if (fs != null) fs.Close();
                            }
                        }
                        catch (Exception ex2)
                        {
                            Trace.WriteLine(ex2.ToString());
                            MessageBox.Show(Resources.StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_);
                        }
                    }
                }
                catch (Exception ex3)
                {
                    Trace.WriteLine(ex3.ToString());
                    MessageBox.Show(Resources.StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_);
                }

            }
            else
            {
                // Plain concatenation, so Support.AppPath must already end with a path separator
                // for this to name a file inside that folder.
                var oldUserStreamFileName = Support.AppPath + USER_STREAM_FILENAME;
                if (File.Exists(oldUserStreamFileName))
                {
                    try
                    {
                        File.Copy(oldUserStreamFileName, streamFileName);
                        // After a successful copy the current file exists, so the recursive call
                        // takes the load branch and cannot recurse again. Returning avoids filling
                        // lstFormats a second time.
                        this.LoadUserStreams();
                        return;
                    }
                    catch (Exception ex4)
                    {
                        Trace.WriteLine(ex4.ToString());
                        MessageBox.Show(Resources.StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_);
                    }
                }
            }

            // When every load path failed or no file existed, m_userStreams is null and lstFormats
            // keeps its previous items.
            if (this.m_userStreams != null)
            {
                this.lstFormats.Items.Clear();
                this.lstFormats.Items.AddRange(this.m_userStreams.ToArray());
            }
        }

        /// <summary>
        /// FileMode.Create truncates or creates the file, so each save replaces the whole file with
        /// the current list. Errors are traced and reported, and the in-memory list stays as it is.
        /// </summary>
        private void SaveUserStreams()
        {
            try
            {
                var xmlSer = new XmlSerializer(typeof(CustomStreams));
                var fs = new FileStream(Path.Combine(Application.CommonAppDataPath, USER_STREAM_FILENAME), FileMode.Create);
                xmlSer.Serialize(fs, this.m_userStreams);
                fs.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                MessageBox.Show(Resources.StreamControl_SaveUserStreams_Unable_to_save_the_list_of_custom_stream_formats_);
            }
        }



        #endregion

        #region Initialization/Settings
        /// <summary>
        /// Builds the three drop-down menus for the Polarity, Mode and Units buttons. Each item's
        /// text is its token followed by a resource caption, and every item shares
        /// ChildMenuItem_Click, which recovers the token from that prefix.
        /// </summary>
        private void InitializeToolbar()
        {
            this.m_activePolarity = new MenuItem("<P> " + Resources.StreamControl_InitializeToolbar_Active_Polarity);
            this.m_activePolarity.Click += this.ChildMenuItem_Click;
            this.m_grossPolarity = new MenuItem("<PG> " + Resources.StreamControl_InitializeToolbar_Gross_Polarity);
            this.m_grossPolarity.Click += this.ChildMenuItem_Click;
            this.m_netPolarity = new MenuItem("<PN> " + Resources.StreamControl_InitializeToolbar_Net_Polarity);
            this.m_netPolarity.Click += this.ChildMenuItem_Click;
            this.m_tarePolarity = new MenuItem("<PT> " + Resources.StreamControl_InitializeToolbar_Tare_Polarity);
            this.m_tarePolarity.Click += this.ChildMenuItem_Click;
            this.m_polarityMenu = new ContextMenu(new[] { this.m_activePolarity, this.m_grossPolarity, this.m_netPolarity, this.m_tarePolarity });
            this.tbbPolarity.DropDownMenu = this.m_polarityMenu;

            this.m_activeMode = new MenuItem("<M> " + Resources.StreamControl_InitializeToolbar_Active_Mode);
            this.m_activeMode.Click += this.ChildMenuItem_Click;
            this.m_grossMode = new MenuItem("<MG> " + Resources.StreamControl_InitializeToolbar_Gross_Mode);
            this.m_grossMode.Click += this.ChildMenuItem_Click;
            this.m_netMode = new MenuItem("<MN> " + Resources.StreamControl_InitializeToolbar_Net_Mode);
            this.m_netMode.Click += this.ChildMenuItem_Click;
            this.m_tareMode = new MenuItem("<MT> " + Resources.StreamControl_InitializeToolbar_Tare_Mode);
            this.m_tareMode.Click += this.ChildMenuItem_Click;
            this.m_modeMenu = new ContextMenu(new[] { this.m_activeMode, this.m_grossMode, this.m_netMode, this.m_tareMode });
            this.tbbMode.DropDownMenu = this.m_modeMenu;

            this.m_activeUnits = new MenuItem("<U> " + Resources.StreamControl_InitializeToolbar_Active_Units);
            this.m_activeUnits.Click += this.ChildMenuItem_Click;
            this.m_primaryUnits = new MenuItem("<UP> " + Resources.StreamControl_InitializeToolbar_Primary_Units);
            this.m_primaryUnits.Click += this.ChildMenuItem_Click;
            this.m_secondaryUnits = new MenuItem("<US> " + Resources.StreamControl_InitializeToolbar_Secondary_Units);
            this.m_secondaryUnits.Click += this.ChildMenuItem_Click;
            this.m_tertiaryUnits = new MenuItem("<UT> " + Resources.StreamControl_InitializeToolbar_Tertiary_Units);
            this.m_tertiaryUnits.Click += this.ChildMenuItem_Click;
            this.m_unitsMenu = new ContextMenu(new[] { this.m_activeUnits, this.m_primaryUnits, this.m_secondaryUnits });
            this.tbbUnits.DropDownMenu = this.m_unitsMenu;
        }

        /// <summary>
        /// Assigning SelectedText replaces the current selection, or inserts at the caret when
        /// nothing is selected.
        /// </summary>
        private void InsertToken(string token)
        {
            this.txtFormat.SelectedText = token;
        }
        #endregion

        #region Child Editors
        /// <summary>
        /// Every non-None state creates a new editor at the same position on TabPage3 without
        /// removing an existing one. The toolbar therefore always calls None first so only one
        /// editor is attached. Bits and Weight read the help file path through
        /// m_currentStreamFormat, so they need a selected format.
        /// </summary>
        private void ChildController(ChildEditorStates state)
        {
            switch (state)
            {
                case ChildEditorStates.Ascii:
                    this.asciiEditorControl = new AsciiEditorControl
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440, 264),
                        BackColor = System.Drawing.Color.Transparent
                    };
                    this.TabPage3.Controls.Add(this.asciiEditorControl);
                    this.asciiEditorControl.Parent = this.TabPage3;
                    // The insert events route the editors' values into txtFormat through the
                    // handlers below. The None case removes each subscription before disposing.
                    this.asciiEditorControl.InsertValue += this.asciiEditorControl_InsertValue;
                    break;
                case ChildEditorStates.Bits:
                    var helpFilePath = this.m_currentStreamFormat.Indicator.HelpFilePath;
                    this.bitEditor = new BitEditorControl(helpFilePath)
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440, 264),
                        BackColor = System.Drawing.Color.Transparent
                    };
                    this.TabPage3.Controls.Add(this.bitEditor);
                    this.bitEditor.Parent = this.TabPage3;
                    this.bitEditor.InsertToken += this.bitEditorControl_InsertToken;
                    break;
                case ChildEditorStates.Help:
                    this.streamHelp = new StreamHelpControl
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440, 264),
                        BackColor = System.Drawing.Color.Transparent
                    };
                    this.TabPage3.Controls.Add(this.streamHelp);
                    this.streamHelp.Parent = this.TabPage3;
                    break;
                case ChildEditorStates.Weight:
                    var helpFilePath1 = this.m_currentStreamFormat.Indicator.HelpFilePath;
                    this.weightEditor = new WeightEditorControl(helpFilePath1)
                    {
                        Location = new System.Drawing.Point(18, 120),
                        Size = new System.Drawing.Size(440, 264),
                        BackColor = System.Drawing.Color.Transparent
                    };
                    this.TabPage3.Controls.Add(this.weightEditor);
                    this.weightEditor.Parent = this.TabPage3;
                    this.weightEditor.InsertToken += this.weightEditorControl_InsertToken;
                    break;
                // Tears down every editor that exists: it unsubscribes events, hides, disposes and
                // clears the field, so the next state starts from an empty tab.
                case ChildEditorStates.None:
                    if (this.asciiEditorControl != null)
                    {
                        this.asciiEditorControl.InsertValue -= this.asciiEditorControl_InsertValue;
                        this.asciiEditorControl.Hide();
                        this.asciiEditorControl.Dispose();
                        this.asciiEditorControl = null;
                    }
                    if (this.streamHelp != null)
                    {
                        this.streamHelp.Hide();
                        this.streamHelp.Dispose();
                        this.streamHelp = null;
                    }
                    if (this.weightEditor != null)
                    {
                        this.weightEditor.InsertToken -= this.weightEditorControl_InsertToken;
                        this.weightEditor.Hide();
                        this.weightEditor.Dispose();
                        this.weightEditor = null;
                    }
                    if (this.bitEditor != null)
                    {
                        this.bitEditor.InsertToken -= this.bitEditorControl_InsertToken;
                        this.bitEditor.Hide();
                        this.bitEditor.Dispose();
                        this.bitEditor = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// The states that ChildController can switch TabPage3's editor area into; None only
        /// removes the current editor.
        /// </summary>
        private enum ChildEditorStates
        {
            None,
            Help,
            Bits,
            Ascii,
            Weight
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Repeats the title styling from the constructor whenever the shared settings report a
        /// change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            this.lblTitle.TileImage = this.m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = this.m_settings.TileImageIndex;
        }

        /// <summary>
        /// Detaching from SettingsChanged stops the settings object from keeping this control alive
        /// or calling into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.m_settings.SettingsChanged -= this.SettingsChanged;
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Inserts the token at the start of the menu item's text, ending at the first '&gt;'. For
        /// example, "&lt;PG&gt; Gross Polarity" inserts "&lt;PG&gt;". Text without a '&gt;' inserts
        /// nothing but still returns focus to the format box.
        /// </summary>
        private void ChildMenuItem_Click(object sender, EventArgs e)
        {
            var item = (MenuItem)sender;
            int indx = item.Text.IndexOf(">", 0, StringComparison.Ordinal);
            if (indx >= 0)
            {
                this.InsertToken(item.Text.Substring(0, indx + 1));
            }
            this.txtFormat.Focus();
        }

        /// <summary>
        /// The case numbers are positions in toolBar1.Buttons, so they depend on the order the
        /// buttons are added in InitializeComponent. Position 9 is the separator and has no case.
        /// The three drop-down buttons insert their general token when clicked, and their menus
        /// offer the specific variants.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch (this.toolBar1.Buttons.IndexOf(e.Button))
            {
                //polarity
                case 0:
                    this.InsertToken("<P>");
                    break;

                //units
                case 1:
                    this.InsertToken("<U>");
                    break;

                //mode
                case 2:
                    this.InsertToken("<M>");
                    break;

                //status
                case 3:
                    this.InsertToken("<S>");
                    break;

                //bits
                case 4:
                    this.ChildController(ChildEditorStates.None);
                    this.ChildController(ChildEditorStates.Bits);
                    break;

                //weight
                case 5:
                    this.ChildController(ChildEditorStates.None);
                    this.ChildController(ChildEditorStates.Weight);
                    break;

                //cr
                case 6:
                    this.InsertToken("<CR>");
                    break;

                //lf
                case 7:
                    this.InsertToken("<LF>");
                    break;

                //ascii value
                case 8:
                    this.ChildController(ChildEditorStates.None);
                    this.ChildController(ChildEditorStates.Ascii);
                    break;

                //help
                case 10:
                    this.ChildController(ChildEditorStates.None);
                    this.ChildController(ChildEditorStates.Help);
                    break;
            }
        }

        /// <summary>
        /// Switches the control to the format named by the selected row's Tag and redisplays it.
        /// When the selection is cleared, the previous format stays current.
        /// </summary>
        private void lvwFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvwPorts.SelectedItems.Count > 0)
            {
                var item = this.lvwPorts.SelectedItems[0];
                var cmdSuffix = item.Tag as string;
                if (cmdSuffix != null)
                {
                    this.m_currentStreamFormat = this.m_indicator.StreamFormats.GetStreamFormat(cmdSuffix);
                    this.LoadStreamData();
                }
            }
        }

        /// <summary>
        /// Codes 13 and 10 become the named &lt;CR&gt; and &lt;LF&gt; tokens. Any other value is
        /// written as three zero-padded digits, so 9 becomes "&lt;009&gt;" and 65 becomes
        /// "&lt;065&gt;".
        /// </summary>
        private void asciiEditorControl_InsertValue(object sender, AsciiEditorControl.InsertValueEventArgs agrs)
        {
            if (agrs.asciiValue == 13)
            {
                this.InsertToken("<CR>");
            }
            else if (agrs.asciiValue == 10)
            {
                this.InsertToken("<LF>");
            }
            else
            {
                this.InsertToken(string.Format("<{0:000}>", agrs.asciiValue));
            }
            this.txtFormat.Focus();
        }

        private void weightEditorControl_InsertToken(object sender, WeightEditorControl.InsertTokenEventArgs agrs)
        {
            this.InsertToken(agrs.weightToken);
            this.txtFormat.Focus();
        }

        private void bitEditorControl_InsertToken(object sender, BitEditorControl.InsertTokenEventArgs agrs)
        {
            this.InsertToken(agrs.bitToken);
            this.txtFormat.Focus();
        }

        /// <summary>
        /// tabSections holds General, Tokens and Format Editor in that order, so index 2 is the
        /// Format Editor, and the format box takes focus when it opens.
        /// </summary>
        private void tabSections_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabSections.SelectedIndex == 2)
            {
                this.txtFormat.Focus();
            }

        }

        /// <summary>
        /// Together with KeyUp and KeyPress, this swallows Enter so the multiline format box never
        /// receives a real line break. Line ends are entered as &lt;CR&gt; and &lt;LF&gt; tokens
        /// instead.
        /// </summary>
        private void txtFormat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void txtFormat_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Blocks the carriage-return character itself, which KeyDown alone would not stop from
        /// reaching the text.
        /// </summary>
        private void txtFormat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Copies the selected preset into the current stream format with SetStreamData, then
        /// reloads the screen so every tab shows the preset's values. Nothing happens while no
        /// presets are loaded.
        /// </summary>
        private void btnLoadFormat_Click(object sender, EventArgs e)
        {
            if (this.m_userStreams != null)
            {
                if (this.lstFormats.SelectedIndex != -1)
                {
                    var ix = this.lstFormats.SelectedIndex;
                    if (ix >= 0)
                    {
                        this.m_userStreams[ix].SetStreamData(this.m_currentStreamFormat);
                        this.LoadStreamData();
                        MessageBox.Show(this, string.Format(Resources.StreamControl_btnLoadFormat_Click___0___stream_format_loaded_, this.lstFormats.SelectedItem));
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.StreamControl_btnLoadFormat_Click_Unable_to_locate_the_correct_stored_format);
                    }
                }
                else
                {
                    MessageBox.Show(this, Resources.StreamControl_btnLoadFormat_Click_Please_select_a_format_from_the_list_and_try_again_);
                }
            }
        }

        /// <summary>
        /// The preset name is read before RemoveAt, because afterwards index ix refers to a
        /// different entry or is out of range. Saving and then reloading rebuilds lstFormats from
        /// the file that was just written.
        /// </summary>
        private void btnDeleteFormat_Click(object sender, EventArgs e)
        {
            if (this.m_userStreams != null)
            {
                if (this.lstFormats.SelectedIndex != -1)
                {
                    var ix = this.lstFormats.SelectedIndex;
                    if (ix >= 0)
                    {
                        var formatName = this.m_userStreams[ix].ToString();
                        this.m_userStreams.RemoveAt(ix);
                        this.SaveUserStreams();
                        this.LoadUserStreams();
                        MessageBox.Show(this, string.Format(Resources.StreamControl_btnDeleteFormat_Click___0___stream_format_deleted_, formatName));
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.StreamControl_btnLoadFormat_Click_Unable_to_locate_the_correct_stored_format);
                    }
                }
                else
                {
                    MessageBox.Show(this, Resources.StreamControl_btnLoadFormat_Click_Please_select_a_format_from_the_list_and_try_again_);
                }
            }
        }

        /// <summary>
        /// Overwrites the selected preset with the current format's values, then refreshes the list
        /// and the file. Without any preset list it behaves exactly like Save As.
        /// </summary>
        private void btnSaveFormat_Click(object sender, EventArgs e)
        {
            if (this.m_userStreams != null)
            {
                if (this.lstFormats.SelectedIndex != -1)
                {
                    var ix = this.lstFormats.SelectedIndex;
                    if (ix >= 0)
                    {
                        this.m_userStreams[ix].Update(this.m_currentStreamFormat);
                        this.lstFormats.Items.Clear();
                        this.lstFormats.Items.AddRange(this.m_userStreams.ToArray());
                        this.SaveUserStreams();
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.StreamControl_btnLoadFormat_Click_Unable_to_locate_the_correct_stored_format);
                    }
                }
                else
                {
                    MessageBox.Show(this, Resources.StreamControl_btnLoadFormat_Click_Please_select_a_format_from_the_list_and_try_again_);
                }
            }
            else
            {
                this.btnSaveFormatAs_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// Adds a new preset built from the current format under the entered name. An empty or null
        /// answer adds nothing, and nothing checks for an existing preset with the same name, so a
        /// repeated name adds a second entry.
        /// </summary>
        private void btnSaveFormatAs_Click(object sender, EventArgs e)
        {
            if (this.m_userStreams == null)
            {
                this.m_userStreams = new CustomStreams();
            }

            var formatName = InputBox.Show(this, Resources.StreamControl_btnSaveFormatAs_Click_Save_Stream_Format_As,
                                           Resources.StreamControl_btnSaveFormatAs_Click_Enter_a_name_for_the_new_format_,
                                           "");
            if (!string.IsNullOrEmpty(formatName))
            {
                var newStream = new UserStream(formatName, this.m_currentStreamFormat);
                this.m_userStreams.Add(newStream);

                this.lstFormats.Items.Clear();
                this.lstFormats.Items.AddRange(this.m_userStreams.ToArray());
                this.SaveUserStreams();
            }
        }

        /// <summary>
        /// The polarity boxes are drop-down lists, so their text is always one of the choices
        /// loaded from the parameter.
        /// </summary>
        private void cboPositivePolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_currentStreamFormat["STRM.POS"].Value = this.cboPositivePolarity.Text;
            }

        }

        private void cboNegativePolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_currentStreamFormat["STRM.NEG"].Value = this.cboNegativePolarity.Text;
            }

        }

        /// <summary>
        /// Writes each keystroke's text to STRM.PRI. If the parameter's setter throws, the box is
        /// marked with the invalid-entry error and the parameter keeps its previous value. The
        /// other token text boxes follow this same pattern for their own parameters.
        /// </summary>
        private void txtPrimaryUnits_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_currentStreamFormat["STRM.PRI"].Value = this.txtPrimaryUnits.Text;
                    this.errorProvider1.SetError(this.txtPrimaryUnits, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtPrimaryUnits, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        /// <summary>
        /// Leaving the box replaces its text with the parameter's value, which discards rejected
        /// input. If the text changes, TextChanged runs again with m_isLoading false, writes that
        /// accepted value back and clears the error.
        /// </summary>
        private void txtPrimaryUnits_Leave(object sender, EventArgs e)
        {
            this.txtPrimaryUnits.Text = this.m_currentStreamFormat["STRM.PRI"].ToString();
        }

        /// <summary>
        /// Same write-and-flag pattern as primary units, applied to STRM.SEC.
        /// </summary>
        private void txtSecondaryUnits_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_currentStreamFormat["STRM.SEC"].Value = this.txtSecondaryUnits.Text;
                    this.errorProvider1.SetError(this.txtSecondaryUnits, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtSecondaryUnits, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }

        }

        /// <summary>
        /// Restores the stored STRM.SEC text on leave, dropping any rejected input.
        /// </summary>
        private void txtSecondaryUnits_Leave(object sender, EventArgs e)
        {
            this.txtSecondaryUnits.Text = this.m_currentStreamFormat["STRM.SEC"].ToString();
        }

        private void txtTertiaryUnits_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTertiaryUnits_Leave(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.GROSS. A rejected value stays visible until the box
        /// loses focus.
        /// </summary>
        private void txtGross_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {

                    this.m_currentStreamFormat["STRM.GROSS"].Value = this.txtGross.Text;
                    this.errorProvider1.SetError(this.txtGross, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtGross, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtGross_Leave(object sender, EventArgs e)
        {
            this.txtGross.Text = this.m_currentStreamFormat["STRM.GROSS"].ToString();
        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.TARE.
        /// </summary>
        private void txtTare_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_currentStreamFormat["STRM.TARE"].Value = this.txtTare.Text;
                    this.errorProvider1.SetError(this.txtTare, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtTare, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }

        }

        private void txtTare_Leave(object sender, EventArgs e)
        {
            this.txtTare.Text = this.m_currentStreamFormat["STRM.TARE"].ToString();
        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.NET.
        /// </summary>
        private void txtNet_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_currentStreamFormat["STRM.NET"].Value = this.txtNet.Text;
                    this.errorProvider1.SetError(this.txtNet, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtNet, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }


        }

        private void txtNet_Leave(object sender, EventArgs e)
        {
            this.txtNet.Text = this.m_currentStreamFormat["STRM.NET"].ToString();
        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.MOTION.
        /// </summary>
        private void txtMotion_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {

                    this.m_currentStreamFormat["STRM.MOTION"].Value = this.txtMotion.Text;
                    this.errorProvider1.SetError(this.txtMotion, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtMotion, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }


        }

        private void txtMotion_Leave(object sender, EventArgs e)
        {
            this.txtMotion.Text = this.m_currentStreamFormat["STRM.MOTION"].ToString();

        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.RANGE.
        /// </summary>
        private void txtRange_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {

                    this.m_currentStreamFormat["STRM.RANGE"].Value = this.txtRange.Text;
                    this.errorProvider1.SetError(this.txtRange, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtRange, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }


        }

        private void txtRange_Leave(object sender, EventArgs e)
        {
            this.txtRange.Text = this.m_currentStreamFormat["STRM.RANGE"].ToString();

        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.OK.
        /// </summary>
        private void txtOK_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_currentStreamFormat["STRM.OK"].Value = this.txtOK.Text;
                    this.errorProvider1.SetError(this.txtOK, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtOK, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtOK_Leave(object sender, EventArgs e)
        {
            this.txtOK.Text = this.m_currentStreamFormat["STRM.OK"].ToString();

        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.INVALID.
        /// </summary>
        private void txtInvalid_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_currentStreamFormat["STRM.INVALID"].Value = this.txtInvalid.Text;
                    this.errorProvider1.SetError(this.txtInvalid, "");
                }
                catch
                {
                    this.errorProvider1.SetError(this.txtInvalid, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtInvalid_Leave(object sender, EventArgs e)
        {
            this.txtInvalid.Text = this.m_currentStreamFormat["STRM.INVALID"].ToString();

        }

        /// <summary>
        /// Unlike the token boxes, a rejected format is undone at once. The stored text is put
        /// back, which re-enters this handler with a value the parameter already accepts, and all
        /// of it is selected so the next typing replaces it.
        /// </summary>
        private void txtFormat_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_currentStreamFormat["STRM.CUSTOM"].Value = this.txtFormat.Text;


                }
                catch
                {
                    this.txtFormat.Text = this.m_currentStreamFormat["STRM.CUSTOM"].ToString();
                    this.txtFormat.SelectAll();
                }
            }
        }

        private void streamDestinationsList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
        }

        /// <summary>
        /// Runs during LoadStreamData too, because it has no m_isLoading guard, so loading writes
        /// the same text back to STRM.FORMAT. It also needs a current format to exist.
        /// </summary>
        private void streamFormatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ConfigureTabs();
            this.m_currentStreamFormat["STRM.FORMAT"].Value = this.streamFormatList.Text;
        }

        /// <summary>
        /// Same as the format list, for STRM.UNITS, including running while a format is being
        /// loaded.
        /// </summary>
        private void streamUnitModeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ConfigureTabs();
            this.m_currentStreamFormat["STRM.UNITS"].Value = this.streamUnitModeList.Text;
        }

        /// <summary>
        /// Same write-and-flag pattern for STRM.ZERO, with an early return for the loading case.
        /// </summary>
        private void txtCenterOfZero_TextChanged(object sender, EventArgs e)
        {
            if ((this.m_isLoading))
            {
                return;
            }
            try
            {
                this.m_currentStreamFormat["STRM.ZERO"].Value = this.txtCenterOfZero.Text;
                this.errorProvider1.SetError(this.txtCenterOfZero, "");
            }
            catch
            {
                this.errorProvider1.SetError(this.txtCenterOfZero,
                    Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
            }
        }

        /// <summary>
        /// Restores the stored STRM.ZERO text on leave, so only accepted values remain in the box.
        /// </summary>
        private void txtCenterOfZero_Leave(object sender, EventArgs e)
        {
            this.txtCenterOfZero.Text = this.m_currentStreamFormat["STRM.ZERO"].ToString();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It fixes facts the code above relies on: tabSections holds General,
        /// Tokens and Format Editor in that order, toolBar1's button order gives ChildMenuItem-free
        /// clicks their case numbers, lvwPorts sorts its rows ascending, txtFormat is a multiline
        /// box capped at 200 characters, and the destination list starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(StreamControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.streamDestinationsList = new System.Windows.Forms.ListView();
            this.destinationKey = new System.Windows.Forms.ColumnHeader();
            this.streamFormatList = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.txtCenterOfZero = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.separatorLine2 = new EVTADOR.Revolution.Library.SeparatorLine();
            this.separatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
            this.txtInvalid = new System.Windows.Forms.TextBox();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.txtOK = new System.Windows.Forms.TextBox();
            this.txtMotion = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNet = new System.Windows.Forms.TextBox();
            this.txtTare = new System.Windows.Forms.TextBox();
            this.txtSecondaryUnits = new System.Windows.Forms.TextBox();
            this.txtGross = new System.Windows.Forms.TextBox();
            this.txtPrimaryUnits = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cboNegativePolarity = new System.Windows.Forms.ComboBox();
            this.cboPositivePolarity = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtFormat = new System.Windows.Forms.TextBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbPolarity = new System.Windows.Forms.ToolBarButton();
            this.tbbUnits = new System.Windows.Forms.ToolBarButton();
            this.tbbMode = new System.Windows.Forms.ToolBarButton();
            this.tbbStatus = new System.Windows.Forms.ToolBarButton();
            this.tbbBits = new System.Windows.Forms.ToolBarButton();
            this.tbbWeight = new System.Windows.Forms.ToolBarButton();
            this.tbbCR = new System.Windows.Forms.ToolBarButton();
            this.tbbLF = new System.Windows.Forms.ToolBarButton();
            this.tbbASCII = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.tbbHelp = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.btnSaveFormatAs = new System.Windows.Forms.Button();
            this.btnSaveFormat = new System.Windows.Forms.Button();
            this.btnDeleteFormat = new System.Windows.Forms.Button();
            this.btnLoadFormat = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFormats = new System.Windows.Forms.ListBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.lvwPorts = new System.Windows.Forms.ListView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.streamUnitModeList = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(856, 36);
            this.panel1.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(856, 32);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Stream Formats";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(134, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(714, 472);
            this.panel2.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tabPage4);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.TabPage3);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(3, 3);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 1;
            this.tabSections.SelectedIndexChanged += new System.EventHandler(this.tabSections_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.streamUnitModeList);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.streamDestinationsList);
            this.tabPage4.Controls.Add(this.streamFormatList);
            this.tabPage4.Controls.Add(this.label17);
            this.tabPage4.Controls.Add(this.label16);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(476, 394);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "General";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // streamDestinationsList
            // 
            this.streamDestinationsList.CheckBoxes = true;
            this.streamDestinationsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.destinationKey});
            this.streamDestinationsList.Enabled = false;
            this.streamDestinationsList.FullRowSelect = true;
            this.streamDestinationsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.streamDestinationsList.HideSelection = false;
            this.streamDestinationsList.Location = new System.Drawing.Point(239, 24);
            this.streamDestinationsList.Name = "streamDestinationsList";
            this.streamDestinationsList.Size = new System.Drawing.Size(231, 284);
            this.streamDestinationsList.TabIndex = 3;
            this.streamDestinationsList.UseCompatibleStateImageBehavior = false;
            this.streamDestinationsList.View = System.Windows.Forms.View.List;
            this.streamDestinationsList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.streamDestinationsList_ItemChecked);
            // 
            // destinationKey
            // 
            this.destinationKey.Text = "Destination";
            this.destinationKey.Width = 227;
            // 
            // streamFormatList
            // 
            this.streamFormatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.streamFormatList.FormattingEnabled = true;
            this.streamFormatList.Location = new System.Drawing.Point(11, 24);
            this.streamFormatList.Name = "streamFormatList";
            this.streamFormatList.Size = new System.Drawing.Size(222, 21);
            this.streamFormatList.TabIndex = 1;
            this.streamFormatList.SelectedIndexChanged += new System.EventHandler(this.streamFormatList_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 7);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(78, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "Stream Format";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(235, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(103, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "Stream Destinations";
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.txtCenterOfZero);
            this.TabPage2.Controls.Add(this.label18);
            this.TabPage2.Controls.Add(this.separatorLine2);
            this.TabPage2.Controls.Add(this.separatorLine1);
            this.TabPage2.Controls.Add(this.txtInvalid);
            this.TabPage2.Controls.Add(this.txtRange);
            this.TabPage2.Controls.Add(this.txtOK);
            this.TabPage2.Controls.Add(this.txtMotion);
            this.TabPage2.Controls.Add(this.label9);
            this.TabPage2.Controls.Add(this.label10);
            this.TabPage2.Controls.Add(this.label11);
            this.TabPage2.Controls.Add(this.label12);
            this.TabPage2.Controls.Add(this.txtNet);
            this.TabPage2.Controls.Add(this.txtTare);
            this.TabPage2.Controls.Add(this.txtSecondaryUnits);
            this.TabPage2.Controls.Add(this.txtGross);
            this.TabPage2.Controls.Add(this.txtPrimaryUnits);
            this.TabPage2.Controls.Add(this.label7);
            this.TabPage2.Controls.Add(this.label5);
            this.TabPage2.Controls.Add(this.label6);
            this.TabPage2.Controls.Add(this.label2);
            this.TabPage2.Controls.Add(this.label3);
            this.TabPage2.Controls.Add(this.cboNegativePolarity);
            this.TabPage2.Controls.Add(this.cboPositivePolarity);
            this.TabPage2.Controls.Add(this.Label4);
            this.TabPage2.Controls.Add(this.Label13);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 394);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Tokens";
            this.TabPage2.UseVisualStyleBackColor = true;
            this.TabPage2.Visible = false;
            // 
            // txtCenterOfZero
            // 
            this.txtCenterOfZero.Location = new System.Drawing.Point(32, 356);
            this.txtCenterOfZero.Name = "txtCenterOfZero";
            this.txtCenterOfZero.Size = new System.Drawing.Size(184, 21);
            this.txtCenterOfZero.TabIndex = 35;
            this.txtCenterOfZero.TextChanged += new System.EventHandler(this.txtCenterOfZero_TextChanged);
            this.txtCenterOfZero.Leave += new System.EventHandler(this.txtCenterOfZero_Leave);
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(32, 337);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(184, 16);
            this.label18.TabIndex = 34;
            this.label18.Text = "Center of Zero";
            // 
            // separatorLine2
            // 
            this.separatorLine2.BackColor = System.Drawing.Color.Transparent;
            this.separatorLine2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.separatorLine2.Location = new System.Drawing.Point(32, 227);
            this.separatorLine2.Name = "separatorLine2";
            this.separatorLine2.Size = new System.Drawing.Size(416, 8);
            this.separatorLine2.TabIndex = 32;
            // 
            // separatorLine1
            // 
            this.separatorLine1.BackColor = System.Drawing.Color.Transparent;
            this.separatorLine1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.separatorLine1.Location = new System.Drawing.Point(32, 73);
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.Size = new System.Drawing.Size(416, 8);
            this.separatorLine1.TabIndex = 31;
            // 
            // txtInvalid
            // 
            this.txtInvalid.Location = new System.Drawing.Point(264, 306);
            this.txtInvalid.Name = "txtInvalid";
            this.txtInvalid.Size = new System.Drawing.Size(184, 21);
            this.txtInvalid.TabIndex = 10;
            this.txtInvalid.TextChanged += new System.EventHandler(this.txtInvalid_TextChanged);
            this.txtInvalid.Leave += new System.EventHandler(this.txtInvalid_Leave);
            // 
            // txtRange
            // 
            this.txtRange.Location = new System.Drawing.Point(32, 306);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(184, 21);
            this.txtRange.TabIndex = 5;
            this.txtRange.TextChanged += new System.EventHandler(this.txtRange_TextChanged);
            this.txtRange.Leave += new System.EventHandler(this.txtRange_Leave);
            // 
            // txtOK
            // 
            this.txtOK.Location = new System.Drawing.Point(264, 258);
            this.txtOK.Name = "txtOK";
            this.txtOK.Size = new System.Drawing.Size(184, 21);
            this.txtOK.TabIndex = 9;
            this.txtOK.TextChanged += new System.EventHandler(this.txtOK_TextChanged);
            this.txtOK.Leave += new System.EventHandler(this.txtOK_Leave);
            // 
            // txtMotion
            // 
            this.txtMotion.Location = new System.Drawing.Point(32, 258);
            this.txtMotion.Name = "txtMotion";
            this.txtMotion.Size = new System.Drawing.Size(184, 21);
            this.txtMotion.TabIndex = 4;
            this.txtMotion.TextChanged += new System.EventHandler(this.txtMotion_TextChanged);
            this.txtMotion.Leave += new System.EventHandler(this.txtMotion_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(264, 290);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 16);
            this.label9.TabIndex = 26;
            this.label9.Text = "Invalid";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(32, 290);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(184, 16);
            this.label10.TabIndex = 25;
            this.label10.Text = "Range";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(264, 242);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 24;
            this.label11.Text = "OK";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(32, 242);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(184, 16);
            this.label12.TabIndex = 23;
            this.label12.Text = "Motion";
            // 
            // txtNet
            // 
            this.txtNet.Location = new System.Drawing.Point(264, 193);
            this.txtNet.Name = "txtNet";
            this.txtNet.Size = new System.Drawing.Size(184, 21);
            this.txtNet.TabIndex = 8;
            this.txtNet.TextChanged += new System.EventHandler(this.txtNet_TextChanged);
            this.txtNet.Leave += new System.EventHandler(this.txtNet_Leave);
            // 
            // txtTare
            // 
            this.txtTare.Location = new System.Drawing.Point(264, 145);
            this.txtTare.Name = "txtTare";
            this.txtTare.Size = new System.Drawing.Size(184, 21);
            this.txtTare.TabIndex = 7;
            this.txtTare.TextChanged += new System.EventHandler(this.txtTare_TextChanged);
            this.txtTare.Leave += new System.EventHandler(this.txtTare_Leave);
            // 
            // txtSecondaryUnits
            // 
            this.txtSecondaryUnits.Location = new System.Drawing.Point(32, 145);
            this.txtSecondaryUnits.Name = "txtSecondaryUnits";
            this.txtSecondaryUnits.Size = new System.Drawing.Size(184, 21);
            this.txtSecondaryUnits.TabIndex = 2;
            this.txtSecondaryUnits.TextChanged += new System.EventHandler(this.txtSecondaryUnits_TextChanged);
            this.txtSecondaryUnits.Leave += new System.EventHandler(this.txtSecondaryUnits_Leave);
            // 
            // txtGross
            // 
            this.txtGross.Location = new System.Drawing.Point(264, 97);
            this.txtGross.Name = "txtGross";
            this.txtGross.Size = new System.Drawing.Size(184, 21);
            this.txtGross.TabIndex = 6;
            this.txtGross.TextChanged += new System.EventHandler(this.txtGross_TextChanged);
            this.txtGross.Leave += new System.EventHandler(this.txtGross_Leave);
            // 
            // txtPrimaryUnits
            // 
            this.txtPrimaryUnits.Location = new System.Drawing.Point(32, 97);
            this.txtPrimaryUnits.Name = "txtPrimaryUnits";
            this.txtPrimaryUnits.Size = new System.Drawing.Size(184, 21);
            this.txtPrimaryUnits.TabIndex = 1;
            this.txtPrimaryUnits.TextChanged += new System.EventHandler(this.txtPrimaryUnits_TextChanged);
            this.txtPrimaryUnits.Leave += new System.EventHandler(this.txtPrimaryUnits_Leave);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(264, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 16;
            this.label7.Text = "Net";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(264, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 16);
            this.label5.TabIndex = 14;
            this.label5.Text = "Tare";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(32, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "Secondary Units";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(264, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "Gross";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(32, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "Primary Units";
            // 
            // cboNegativePolarity
            // 
            this.cboNegativePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNegativePolarity.ItemHeight = 13;
            this.cboNegativePolarity.Location = new System.Drawing.Point(264, 40);
            this.cboNegativePolarity.Name = "cboNegativePolarity";
            this.cboNegativePolarity.Size = new System.Drawing.Size(184, 21);
            this.cboNegativePolarity.TabIndex = 10;
            this.cboNegativePolarity.SelectedIndexChanged += new System.EventHandler(this.cboNegativePolarity_SelectedIndexChanged);
            // 
            // cboPositivePolarity
            // 
            this.cboPositivePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPositivePolarity.ItemHeight = 13;
            this.cboPositivePolarity.Location = new System.Drawing.Point(32, 40);
            this.cboPositivePolarity.Name = "cboPositivePolarity";
            this.cboPositivePolarity.Size = new System.Drawing.Size(184, 21);
            this.cboPositivePolarity.TabIndex = 0;
            this.cboPositivePolarity.SelectedIndexChanged += new System.EventHandler(this.cboPositivePolarity_SelectedIndexChanged);
            // 
            // Label4
            // 
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(264, 24);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(184, 16);
            this.Label4.TabIndex = 8;
            this.Label4.Text = "Negative Polarity";
            // 
            // Label13
            // 
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label13.Location = new System.Drawing.Point(32, 24);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(184, 16);
            this.Label13.TabIndex = 7;
            this.Label13.Text = "Positive Polarity";
            // 
            // TabPage3
            // 
            this.TabPage3.BackColor = System.Drawing.Color.Transparent;
            this.TabPage3.Controls.Add(this.panel3);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(476, 394);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Format Editor";
            this.TabPage3.UseVisualStyleBackColor = true;
            this.TabPage3.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.txtFormat);
            this.panel3.Controls.Add(this.toolBar1);
            this.panel3.Location = new System.Drawing.Point(18, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(440, 96);
            this.panel3.TabIndex = 1;
            // 
            // txtFormat
            // 
            this.txtFormat.HideSelection = false;
            this.txtFormat.Location = new System.Drawing.Point(16, 48);
            this.txtFormat.MaxLength = 200;
            this.txtFormat.Multiline = true;
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtFormat.Size = new System.Drawing.Size(408, 40);
            this.txtFormat.TabIndex = 1;
            this.txtFormat.WordWrap = false;
            this.txtFormat.TextChanged += new System.EventHandler(this.txtFormat_TextChanged);
            this.txtFormat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFormat_KeyDown);
            this.txtFormat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFormat_KeyPress);
            this.txtFormat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFormat_KeyUp);
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbPolarity,
            this.tbbUnits,
            this.tbbMode,
            this.tbbStatus,
            this.tbbBits,
            this.tbbWeight,
            this.tbbCR,
            this.tbbLF,
            this.tbbASCII,
            this.toolBarButton11,
            this.tbbHelp});
            this.toolBar1.ButtonSize = new System.Drawing.Size(23, 22);
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolBar1.Location = new System.Drawing.Point(8, 8);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(424, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbbPolarity
            // 
            this.tbbPolarity.ImageIndex = 6;
            this.tbbPolarity.Name = "tbbPolarity";
            this.tbbPolarity.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbPolarity.ToolTipText = "Polarity";
            // 
            // tbbUnits
            // 
            this.tbbUnits.ImageIndex = 9;
            this.tbbUnits.Name = "tbbUnits";
            this.tbbUnits.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbUnits.ToolTipText = "Units";
            // 
            // tbbMode
            // 
            this.tbbMode.ImageIndex = 5;
            this.tbbMode.Name = "tbbMode";
            this.tbbMode.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbMode.ToolTipText = "Mode";
            // 
            // tbbStatus
            // 
            this.tbbStatus.ImageIndex = 8;
            this.tbbStatus.Name = "tbbStatus";
            this.tbbStatus.ToolTipText = "Status";
            // 
            // tbbBits
            // 
            this.tbbBits.ImageIndex = 1;
            this.tbbBits.Name = "tbbBits";
            this.tbbBits.ToolTipText = "Bit Field";
            // 
            // tbbWeight
            // 
            this.tbbWeight.ImageIndex = 10;
            this.tbbWeight.Name = "tbbWeight";
            this.tbbWeight.ToolTipText = "Weight Token";
            // 
            // tbbCR
            // 
            this.tbbCR.ImageIndex = 2;
            this.tbbCR.Name = "tbbCR";
            this.tbbCR.ToolTipText = "Carriage Return";
            // 
            // tbbLF
            // 
            this.tbbLF.ImageIndex = 4;
            this.tbbLF.Name = "tbbLF";
            this.tbbLF.ToolTipText = "Line Feed";
            // 
            // tbbASCII
            // 
            this.tbbASCII.ImageIndex = 0;
            this.tbbASCII.Name = "tbbASCII";
            this.tbbASCII.ToolTipText = "ASCII Value";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Name = "toolBarButton11";
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbHelp
            // 
            this.tbbHelp.ImageIndex = 3;
            this.tbbHelp.Name = "tbbHelp";
            this.tbbHelp.ToolTipText = "Help";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.btnSaveFormatAs);
            this.TabPage1.Controls.Add(this.btnSaveFormat);
            this.TabPage1.Controls.Add(this.btnDeleteFormat);
            this.TabPage1.Controls.Add(this.btnLoadFormat);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.lstFormats);
            this.TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Pre-Built Formats";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSaveFormatAs
            // 
            this.btnSaveFormatAs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveFormatAs.Location = new System.Drawing.Point(128, 336);
            this.btnSaveFormatAs.Name = "btnSaveFormatAs";
            this.btnSaveFormatAs.Size = new System.Drawing.Size(96, 32);
            this.btnSaveFormatAs.TabIndex = 5;
            this.btnSaveFormatAs.Text = "Save As...";
            this.btnSaveFormatAs.Click += new System.EventHandler(this.btnSaveFormatAs_Click);
            // 
            // btnSaveFormat
            // 
            this.btnSaveFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveFormat.Location = new System.Drawing.Point(16, 336);
            this.btnSaveFormat.Name = "btnSaveFormat";
            this.btnSaveFormat.Size = new System.Drawing.Size(96, 32);
            this.btnSaveFormat.TabIndex = 4;
            this.btnSaveFormat.Text = "Save Format";
            this.btnSaveFormat.Click += new System.EventHandler(this.btnSaveFormat_Click);
            // 
            // btnDeleteFormat
            // 
            this.btnDeleteFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteFormat.Location = new System.Drawing.Point(128, 296);
            this.btnDeleteFormat.Name = "btnDeleteFormat";
            this.btnDeleteFormat.Size = new System.Drawing.Size(96, 32);
            this.btnDeleteFormat.TabIndex = 3;
            this.btnDeleteFormat.Text = "Delete Format";
            this.btnDeleteFormat.Click += new System.EventHandler(this.btnDeleteFormat_Click);
            // 
            // btnLoadFormat
            // 
            this.btnLoadFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLoadFormat.Location = new System.Drawing.Point(16, 296);
            this.btnLoadFormat.Name = "btnLoadFormat";
            this.btnLoadFormat.Size = new System.Drawing.Size(96, 32);
            this.btnLoadFormat.TabIndex = 2;
            this.btnLoadFormat.Text = "Load Format";
            this.btnLoadFormat.Click += new System.EventHandler(this.btnLoadFormat_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 112);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select a Pre-Built format from the list or create your own format using the Token" +
    "s and Format Editor tabs.";
            // 
            // lstFormats
            // 
            this.lstFormats.Location = new System.Drawing.Point(240, 16);
            this.lstFormats.Name = "lstFormats";
            this.lstFormats.Size = new System.Drawing.Size(224, 355);
            this.lstFormats.TabIndex = 0;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.splVSplitter);
            this.panel4.Controls.Add(this.lvwPorts);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 36);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(4);
            this.panel4.Size = new System.Drawing.Size(856, 484);
            this.panel4.TabIndex = 4;
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 472);
            this.splVSplitter.TabIndex = 5;
            this.splVSplitter.TabStop = false;
            // 
            // lvwPorts
            // 
            this.lvwPorts.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwPorts.HideSelection = false;
            this.lvwPorts.Location = new System.Drawing.Point(4, 4);
            this.lvwPorts.Name = "lvwPorts";
            this.lvwPorts.Size = new System.Drawing.Size(124, 472);
            this.lvwPorts.SmallImageList = this.imageList2;
            this.lvwPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwPorts.TabIndex = 4;
            this.lvwPorts.UseCompatibleStateImageBehavior = false;
            this.lvwPorts.View = System.Windows.Forms.View.List;
            this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwFormats_SelectedIndexChanged);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Stream Unit Mode";
            // 
            // streamUnitModeList
            // 
            this.streamUnitModeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.streamUnitModeList.FormattingEnabled = true;
            this.streamUnitModeList.Location = new System.Drawing.Point(11, 72);
            this.streamUnitModeList.Name = "streamUnitModeList";
            this.streamUnitModeList.Size = new System.Drawing.Size(222, 21);
            this.streamUnitModeList.TabIndex = 8;
            this.streamUnitModeList.SelectedIndexChanged += new System.EventHandler(this.streamUnitModeList_SelectedIndexChanged);
            // 
            // StreamControl
            // 
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "StreamControl";
            this.Size = new System.Drawing.Size(856, 520);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.TabPage2.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.TabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion




    }
}
