/*
 * Provides a Windows Forms editor for the stream formats of an indicator. Picking an entry in the
 * left list selects one StreamFormat as m_currentStreamFormat. LoadStreamData then copies its
 * "STRM.*" parameters into the General, Tokens and Format Editor tabs while m_isLoading is set,
 * and each control's change handler writes user edits back to that same parameter. The Format
 * Editor tab builds the custom format string from tokens supplied by the toolbar, its drop-down
 * menus and the helper editors created by ChildController. Named user formats are kept as a
 * CustomStreams collection, saved as XML under the common application data folder, with a binary
 * reader for older files. The host reaches the control through the printing, view, defaults,
 * clipboard and sync interfaces, and every one of them works on m_currentStreamFormat.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Communications;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Stream
{
    /// <summary>
    /// The interface members below call m_currentStreamFormat without a null check, so they rely on
    /// a format having been selected through lvwPorts first; only LoadStreamData returns early when
    /// none is set.
    /// </summary>
    public class StreamControl : UserControl, IChildPrint, IChildView, IReloadDefaults, IClipboard, IChildSync
    {
        /// <summary>
        /// The file is read from and written to Application.CommonAppDataPath; LoadUserStreams also
        /// looks for a copy under Support.AppPath when that file is absent.
        /// </summary>
        private const string USER_STREAM_FILENAME = "streams1280.dat";
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        /// <summary>
        /// The menu items from here to m_unitsMenu are built in InitializeToolbar; each caption
        /// starts with the angle-bracket token that ChildMenuItem_Click inserts when the item is
        /// clicked.
        /// </summary>
        private MenuItem m_activeMode;
        private MenuItem m_activePolarity;
        private MenuItem m_activeUnits;
        /// <summary>
        /// All reads and edits go through this format, which is chosen by
        /// lvwFormats_SelectedIndexChanged from the command suffix stored in the selected lvwPorts
        /// item's Tag.
        /// </summary>
        private StreamFormat m_currentStreamFormat;
        private MenuItem m_grossMode;
        private MenuItem m_grossPolarity;
        /// <summary>
        /// Set for the whole of LoadStreamData so that the change handlers, which check it, do not
        /// write the values being displayed straight back into the format.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Holds the list read by BinaryFormatter from an older file, used only to build
        /// m_userStreams in LoadUserStreams.
        /// </summary>
        private ArrayList m_loadedStreams;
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
        /// Stays null until a file loads or Save As creates it; lstFormats is filled from ToArray()
        /// of this collection, so a list index is also an index into it.
        /// </summary>
        private CustomStreams m_userStreams;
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
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        internal Label label2;
        internal Label label3;
        internal Label Label4;
        internal Label label5;
        internal Label label6;
        internal Label label7;
        internal Label label8;
        internal Label label9;
        internal TileLabel lblTitle;
        private ListBox lstFormats;
        internal ListView lvwPorts;
        private WeightEditorControl weightEditor;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private SeparatorLine seperatorLine1;
        private SeparatorLine seperatorLine2;
        internal Splitter splVSplitter;
        private ListView streamDestinationsList;
        private ComboBox streamFormatList;
        private StreamHelpControl streamHelp;
        private ComboBox streamSourceList;
        private ComboBox streamTypeList;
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
        private TextBox txtTertiaryUnits;
        private TextBox txtCenterOfZero;
        internal Label label18;

        /// <summary>
        /// Order matters here: the designer controls must exist before the title, toolbar menus and
        /// help editor are set up; the Help editor is built before m_indicator is assigned because
        /// that case does not read m_currentStreamFormat.
        /// </summary>
        public StreamControl(Indicator indicator)
        {
            InitializeComponent();
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            InitializeToolbar();
            ChildController(ChildEditorStates.Help);
            m_indicator = indicator;
            // Fills lvwPorts and marks the "#1" entry selected; lvwFormats_SelectedIndexChanged is
            // the handler that turns an lvwPorts selection into the current format.
            LoadStreamFormats();
            LoadUserStreams();
        }

        /// <summary>
        /// The print text comes entirely from the current format object.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_currentStreamFormat.GetPrintData(pc);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so "KCOMMIT" is sent only after the format's own send
        /// returns true; DownloadScreenErrHandler returns false for every command it is given.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return m_currentStreamFormat.SendToIndicator(indicatorComm, DownloadScreenErrHandler)
                && indicatorComm.SendCommand("KCOMMIT");
        }

        /// <summary>
        /// The controls are refreshed from the format after reading, even when the read returns
        /// false, and that result is passed back to the caller unchanged.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            var result = m_currentStreamFormat.GetFromIndicator(indicatorComm, true);
            LoadStreamData();

            return result;
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout(true) bracket the swap so the tab control and text box
        /// are laid out once, after both have changed.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            // Returning to the graphics view removes and disposes the text box and shows the tabs
            // again.
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // Any other view builds the read-only text box only when none exists, so moving
                // between two non-graphics views keeps the text captured the first time.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox
                                        {
                                            Dock = DockStyle.Fill,
                                            BorderStyle = BorderStyle.None
                                        };
                    panel2.Controls.Add(m_rtfTextView);
                    var data = m_currentStreamFormat.GetTextViewData();
                    m_rtfTextView.Text = data;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        /// <summary>
        /// The clipboard members act only when the focused child is a TextBox or RichTextBox; Cut
        /// and Copy also need a non-empty selection.
        /// </summary>
        void IClipboard.Cut()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null && textBox.SelectionLength > 0)
            {
                textBox.Cut();
            }
        }

        void IClipboard.Copy()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null && textBox.SelectionLength > 0)
            {
                textBox.Copy();
            }
        }

        /// <summary>
        /// Text is pasted only when the clipboard holds data in the Text format; other formats are
        /// ignored.
        /// </summary>
        void IClipboard.Paste()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null)
            {
                var data = Clipboard.GetDataObject();
                if (data != null && data.GetDataPresent(DataFormats.Text))
                {
                    textBox.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var textBox = ActiveControl as TextBoxBase;
            if (textBox != null && textBox.CanUndo)
            {
                textBox.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var textBox = ActiveControl as TextBoxBase;
                return textBox != null && textBox.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var textBox = ActiveControl as TextBoxBase;
                return textBox != null && textBox.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Unlike Paste, this checks only the clipboard and not whether a text box has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                var data = Clipboard.GetDataObject();
                return data != null && data.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var textBox = ActiveControl as TextBoxBase;
                return textBox != null && textBox.CanUndo;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the current format does not implement
        /// IReloadDefaults; the controls are reloaded afterwards to show the restored values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            var rd = (IReloadDefaults)m_currentStreamFormat;

            rd.ReloadDefaults();
            LoadStreamData();
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the readable names of a command's
        /// parameter list; BeginUpdate and EndUpdate keep the control from repainting after each
        /// item.
        /// </summary>
        private static void LoadListControl(ListControl listControl, Base.SerialCommandList command)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                // OfType<object>() turns the array into the object[] that AddRange needs and drops
                // any null entries.
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
                return;
            }

            var comboBox = listControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                comboBox.EndUpdate();
                return;
            }

            // Reached only for ListControl types other than ListBox and ComboBox.
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Adds one item per indicator stream format, showing the format's command suffix in a
        /// resource text and keeping the suffix in Tag for lookup when the item is selected.
        /// </summary>
        private void LoadStreamFormats()
        {
            lvwPorts.BeginUpdate();
            try
            {
                lvwPorts.Items.Clear();
                foreach (StreamFormat streamFormat in m_indicator.StreamFormats)
                {
                    var listItem = new ListViewItem(string.Format(Resources.StreamControl_LoadStreamFormats_Stream_Format__0_, streamFormat.CommandSuffix), 0) { Tag = streamFormat.CommandSuffix };
                    lvwPorts.Items.Add(listItem);
                    // Only the "#1" entry starts selected; suffixes are compared ordinally and
                    // case-sensitively.
                    if (streamFormat.CommandSuffix == "#1")
                        listItem.Selected = true;
                }
            }
            finally
            {
                lvwPorts.EndUpdate();
            }
        }

        /// <summary>
        /// The Pre-Built Formats and Format Editor tabs are enabled only when the format list shows
        /// "Custom Format" and the stream type is anything but "Off"; for example Custom Format
        /// with Off leaves both disabled.
        /// </summary>
        private void ConfigureTabs()
        {
            if (string.CompareOrdinal(streamFormatList.Text, "Custom Format") == 0
                && string.CompareOrdinal(streamTypeList.Text, "Off") != 0)
            {
                TabPage1.Enabled = true;
                TabPage3.Enabled = true;
            }
            else
            {
                TabPage1.Enabled = false;
                TabPage3.Enabled = false;
            }
        }

        /// <summary>
        /// Copies every STRM parameter into its control. The type list is filled before the format
        /// list, so the tab enabling that runs when the format selection changes reads the new
        /// type.
        /// </summary>
        private void LoadStreamData()
        {
            if (m_currentStreamFormat == null)
                return;

            m_isLoading = true;

            LoadListControl(streamTypeList, (Base.SerialCommandList)m_currentStreamFormat["STRM.STREAM"]);
            // FindStringExact returns -1 when the stored text is not one of the list's names,
            // which leaves the combo with no selection.
            streamTypeList.SelectedIndex = streamTypeList.FindStringExact(m_currentStreamFormat["STRM.STREAM"].ToString());

            LoadListControl(streamFormatList, (Base.SerialCommandList)m_currentStreamFormat["STRM.FORMAT"]);
            streamFormatList.SelectedIndex = streamFormatList.FindStringExact(m_currentStreamFormat["STRM.FORMAT"].ToString());

            LoadListControl(streamSourceList, (Base.SerialCommandList)m_currentStreamFormat["STRM.SOURCE"]);
            streamSourceList.SelectedIndex = streamSourceList.FindStringExact(m_currentStreamFormat["STRM.SOURCE"].ToString());

            // Must run after streamTypeList is set, because it enables the destination, format and
            // source controls from that list's text.
            LoadStreamDestinations();

            txtPrimaryUnits.Text = m_currentStreamFormat["STRM.PRI"].ToString();
            txtSecondaryUnits.Text = m_currentStreamFormat["STRM.SEC"].ToString();
            txtTertiaryUnits.Text = m_currentStreamFormat["STRM.TER"].ToString();
            txtGross.Text = m_currentStreamFormat["STRM.GROSS"].ToString();
            txtNet.Text = m_currentStreamFormat["STRM.NET"].ToString();
            txtTare.Text = m_currentStreamFormat["STRM.TARE"].ToString();
            txtOK.Text = m_currentStreamFormat["STRM.OK"].ToString();
            txtInvalid.Text = m_currentStreamFormat["STRM.INVALID"].ToString();
            txtMotion.Text = m_currentStreamFormat["STRM.MOTION"].ToString();
            txtRange.Text = m_currentStreamFormat["STRM.RANGE"].ToString();
            txtCenterOfZero.Text = m_currentStreamFormat["STRM.ZERO"].ToString();

            txtFormat.Text = m_currentStreamFormat["STRM.CUSTOM"].ToString();
            // Puts the caret at the end of the format string so tokens inserted from the toolbar
            // are appended.
            txtFormat.SelectionStart = txtFormat.Text.Length;

            LoadListControl(cboPositivePolarity, (Base.SerialCommandList)m_currentStreamFormat["STRM.POS"]);
            cboPositivePolarity.SelectedIndex = cboPositivePolarity.FindStringExact(m_currentStreamFormat["STRM.POS"].ToString());

            LoadListControl(cboNegativePolarity, (Base.SerialCommandList)m_currentStreamFormat["STRM.NEG"]);
            cboNegativePolarity.SelectedIndex = cboNegativePolarity.FindStringExact(m_currentStreamFormat["STRM.NEG"].ToString());

            // Cleared only at the end; an exception thrown part way through leaves it true, and
            // the change handlers then stop writing edits.
            m_isLoading = false;
        }

        /// <summary>
        /// Rebuilds the destination list with one item per comm port, followed by the two TCP
        /// clients and the stream server, then checks the items named in STRM.DESTINATION.
        /// </summary>
        private void LoadStreamDestinations()
        {
            streamDestinationsList.Clear();

            foreach (CommPort port in m_indicator.CommPorts)
            {
                ListViewItem dest;
                // Ports "#3" and "#4" get their own resource captions; every other suffix is
                // formatted into the generic serial port caption. In every case Tag holds the
                // port's MachineValue, which is what gets matched and saved.
                switch (port.CommandSuffix)
                {
                    case "#3":
                        dest = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_Serial_Port__3__USB_Port_, 0) { Tag = port.MachineValue };
                        streamDestinationsList.Items.Add(dest);
                        break;
                    case "#4":
                        dest = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_SerialPort4_BTspp, 0) { Tag = port.MachineValue };
                        streamDestinationsList.Items.Add(dest);
                        break;
                    default:
                        dest = new ListViewItem(string.Format(Resources.StreamControl_LoadStreamDestinations_Serial_Port__0_, port.CommandSuffix), 0) { Tag = port.MachineValue };
                        streamDestinationsList.Items.Add(dest);
                        break;
                }
            }

            // These three items have no image index and carry fixed Tag strings that are written
            // to and read from the destination parameter.
            var dest1 = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_TCP_Client_1) { Tag = "TCPC1" };
            streamDestinationsList.Items.Add(dest1);

            var dest2 = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_TCP_Client_2) { Tag = "TCPC2" };
            streamDestinationsList.Items.Add(dest2);

            var dest3 = new ListViewItem(Resources.StreamControl_LoadStreamDestinations_Stream_Server) { Tag = "UDPS" };
            streamDestinationsList.Items.Add(dest3);

            // The same "Off" rule as streamTypeList_SelectedIndexChanged: with the stream type
            // Off, destinations, format and source are greyed out.
            streamDestinationsList.Enabled = string.CompareOrdinal(streamTypeList.Text, "Off") != 0;
            streamFormatList.Enabled = string.CompareOrdinal(streamTypeList.Text, "Off") != 0;
            streamSourceList.Enabled = string.CompareOrdinal(streamTypeList.Text, "Off") != 0;

            // Pairs every comma-separated stored name with every list item and keeps items whose
            // Tag matches ordinally. For "TCPC1,UDPS" the TCP Client 1 and Stream Server items are
            // checked; a name with a surrounding space, such as " UDPS", matches nothing.
            var item = m_currentStreamFormat["STRM.DESTINATION"].Value.ToString()
                        .Split(',')
                        .SelectMany(destination => streamDestinationsList.Items.Cast<ListViewItem>(),
                                    (destination, dest) => new { destination, dest })
                        .Where(e => string.CompareOrdinal(e.destination, e.dest.Tag as string) == 0)
                        .Select(e => e.dest);
            // Checking items raises ItemChecked, but m_isLoading is still true here, so the
            // handler does not rewrite the destination value.
            foreach (var streamDestinations in item)
            {
                streamDestinations.Checked = true;
            }
        }

        /// <summary>
        /// Passed to SendToIndicator as the per-command error callback and returns false for any
        /// command.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        /// <summary>
        /// Resolves type names found in a binary stream file: only types in assemblies already
        /// loaded in this AppDomain are considered, and anything outside the accepted set raises
        /// SerializationException so deserialization stops.
        /// </summary>
        private sealed class LegacyStreamBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is kept, so version and public key in the stored
                // name do not affect the match.
                var name = new System.Reflection.AssemblyName(assemblyName).Name;
                var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
                var type = assembly == null ? null : assembly.GetType(typeName, false);
                // For an array only the element type is checked; for example "System.String[]" is
                // accepted because its element is string.
                var check = type != null && type.IsArray ? type.GetElementType() : type;
                // Accepted types are primitives, string, ArrayList, Hashtable and any type whose
                // namespace starts with "EVTADOR."; a null type, from an unknown assembly or name,
                // is rejected too.
                if (check != null && (check.IsPrimitive || check == typeof(string) || check == typeof(ArrayList) || check == typeof(Hashtable)
                    || (check.Namespace != null && check.Namespace.StartsWith("EVTADOR.", StringComparison.Ordinal))))
                    return type;
                throw new SerializationException("Unexpected type in stream file: " + typeName);
            }
        }

        /// <summary>
        /// Loads the saved user formats into m_userStreams and lstFormats. It tries XML first, then
        /// the older binary layout, and copies a file from the old location when the current one is
        /// missing.
        /// </summary>
        private void LoadUserStreams()
        {
            string userStreamFilePath = Path.Combine(Application.CommonAppDataPath, USER_STREAM_FILENAME);
            if (File.Exists(userStreamFilePath))
            {
                try
                {
                    // Any failure to open the file lands in the outer catch, which logs it and
                    // shows the load-failure message.
                    var fileStream = new FileStream(userStreamFilePath, FileMode.Open);
                    try
                    {
                        var serializer = new XmlSerializer(typeof(CustomStreams));
                        // On success the stream is closed and set to null; the catch below only
                        // runs when XML reading failed, with the stream still open.
                        m_userStreams = (CustomStreams)serializer.Deserialize(fileStream);
                        fileStream.Close();
                        fileStream = null;
                    }
                    catch
                    {
                        // Old binary serialized format, use binary serialization to read old file
                        var binFormatter = new BinaryFormatter();
                        // A failed binary read is only traced: the stream is closed and
                        // m_userStreams keeps its previous value, null on first load, with no
                        // message shown.
                        try
                        {
                            if (fileStream != null)
                            {
                                // Rewinds because the failed XML attempt has already consumed part
                                // of the stream.
                                fileStream.Seek(0, SeekOrigin.Begin);
                                // Tell the formatter that it needs to ignore the differences between REv v1.1 and REv v1.0.
                                binFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                                // The binder limits which types the formatter may create from the
                                // file; see LegacyStreamBinder.
                                binFormatter.Binder = new LegacyStreamBinder();
                                m_loadedStreams = (ArrayList)binFormatter.Deserialize(fileStream);
                                fileStream.Close();
                            }

                            // Wraps the loaded ArrayList as a CustomStreams so the binary contents
                            // are handled like XML contents from here on; the next SaveUserStreams
                            // writes them out as XML.
                            m_userStreams = new CustomStreams(m_loadedStreams);
                        }
                        catch (Exception bex)
                        {
                            Trace.WriteLine(bex.ToString());
                            if (fileStream != null) fileStream.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                    MessageBox.Show(Resources.StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_);
                }
            }
            else
            {
                // Try to find it in old location
                var oldUserStreamFilePath = Support.AppPath + USER_STREAM_FILENAME;
                if (File.Exists(oldUserStreamFilePath))
                {
                    try
                    {
                        // After the copy the new path exists, so the recursive call takes the
                        // first branch and does not recurse again; it also fills lstFormats, which
                        // is why this returns at once.
                        File.Copy(oldUserStreamFilePath, userStreamFilePath);
                        LoadUserStreams();
                        return;
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                        MessageBox.Show(Resources.StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_);
                    }
                }
            }

            // The list is refreshed only when something loaded; when nothing did, lstFormats keeps
            // whatever items it already had.
            if (m_userStreams != null)
            {
                lstFormats.Items.Clear();
                lstFormats.Items.AddRange(m_userStreams.ToArray());
            }
        }

        /// <summary>
        /// Always writes XML, with FileMode.Create replacing any existing file, binary or not; a
        /// write error is traced and reported in a message box.
        /// </summary>
        private void SaveUserStreams()
        {
            try
            {
                var serializer = new XmlSerializer(typeof(CustomStreams));

                var streamWriter = new FileStream(Path.Combine(Application.CommonAppDataPath, USER_STREAM_FILENAME), FileMode.Create);
                serializer.Serialize(streamWriter, m_userStreams);
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                MessageBox.Show(Resources.StreamControl_SaveUserStreams_Unable_to_save_the_list_of_custom_stream_formats_);
            }

        }

        /// <summary>
        /// Builds the drop-down menus for the polarity, mode and units toolbar buttons. Every item
        /// shares ChildMenuItem_Click, which relies on the caption starting with a token that ends
        /// at the first '&gt;'.
        /// </summary>
        private void InitializeToolbar()
        {
            m_activePolarity = new MenuItem("<P> " + Resources.StreamControl_InitializeToolbar_Active_Polarity);
            m_activePolarity.Click += ChildMenuItem_Click;

            m_grossPolarity = new MenuItem("<PG> " + Resources.StreamControl_InitializeToolbar_Gross_Polarity);
            m_grossPolarity.Click += ChildMenuItem_Click;

            m_netPolarity = new MenuItem("<PN> " + Resources.StreamControl_InitializeToolbar_Net_Polarity);
            m_netPolarity.Click += ChildMenuItem_Click;

            m_tarePolarity = new MenuItem("<PT> " + Resources.StreamControl_InitializeToolbar_Tare_Polarity);
            m_tarePolarity.Click += ChildMenuItem_Click;

            m_polarityMenu = new ContextMenu { MenuItems = { m_activePolarity, m_grossPolarity, m_netPolarity, m_tarePolarity } };
            tbbPolarity.DropDownMenu = m_polarityMenu;

            m_activeMode = new MenuItem("<M> " + Resources.StreamControl_InitializeToolbar_Active_Mode);
            m_activeMode.Click += ChildMenuItem_Click;

            m_grossMode = new MenuItem("<MG> " + Resources.StreamControl_InitializeToolbar_Gross_Mode);
            m_grossMode.Click += ChildMenuItem_Click;

            m_netMode = new MenuItem("<MN> " + Resources.StreamControl_InitializeToolbar_Net_Mode);
            m_netMode.Click += ChildMenuItem_Click;

            m_tareMode = new MenuItem("<MT> " + Resources.StreamControl_InitializeToolbar_Tare_Mode);
            m_tareMode.Click += ChildMenuItem_Click;

            m_modeMenu = new ContextMenu { MenuItems = { m_activeMode, m_grossMode, m_netMode, m_tareMode } };
            tbbMode.DropDownMenu = m_modeMenu;

            m_activeUnits = new MenuItem("<U> " + Resources.StreamControl_InitializeToolbar_Active_Units);
            m_activeUnits.Click += ChildMenuItem_Click;

            m_primaryUnits = new MenuItem("<UP> " + Resources.StreamControl_InitializeToolbar_Primary_Units);
            m_primaryUnits.Click += ChildMenuItem_Click;

            m_secondaryUnits = new MenuItem("<US> " + Resources.StreamControl_InitializeToolbar_Secondary_Units);
            m_secondaryUnits.Click += ChildMenuItem_Click;

            m_tertiaryUnits = new MenuItem("<UT> " + Resources.StreamControl_InitializeToolbar_Tertiary_Units);
            m_tertiaryUnits.Click += ChildMenuItem_Click;

            m_unitsMenu = new ContextMenu { MenuItems = { m_activeUnits, m_primaryUnits, m_secondaryUnits } };
            tbbUnits.DropDownMenu = m_unitsMenu;
        }

        /// <summary>
        /// Replaces the current selection in txtFormat, or inserts at the caret when nothing is
        /// selected; the text change then reaches the format through txtFormat_TextChanged.
        /// </summary>
        private void InsertToken(string token)
        {
            txtFormat.SelectedText = token;
        }

        /// <summary>
        /// Each editor state except None creates one helper control on the Format Editor tab below
        /// the toolbar panel; None disposes all of them. Callers pass None first so only one helper
        /// exists at a time.
        /// </summary>
        private void ChildController(ChildEditorStates state)
        {
            switch (state)
            {
                case ChildEditorStates.Ascii:
                    asciiEditorControl = new AsciiEditorControl
                                             {
                                                 Location = new Point(18, 120),
                                                 Size = new Size(440, 264),
                                                 BackColor = Color.Transparent
                                             };
                    TabPage3.Controls.Add(asciiEditorControl);
                    asciiEditorControl.Parent = TabPage3;
                    asciiEditorControl.InsertValue += asciiEditorControl_InsertValue;
                    break;
                case ChildEditorStates.Bits:
                    // The Bits and Weight editors read the help path through
                    // m_currentStreamFormat, so a format must be selected before either is opened.
                    string helpFilePath = m_currentStreamFormat.Indicator.HelpFilePath;
                    bitEditor = new BitEditorControl(helpFilePath)
                                    {
                                        Location = new Point(18, 120),
                                        Size = new Size(440, 264),
                                        BackColor = Color.Transparent
                                    };
                    TabPage3.Controls.Add(bitEditor);
                    bitEditor.Parent = TabPage3;
                    bitEditor.InsertToken += bitEditorControl_InsertToken;
                    break;
                case ChildEditorStates.Help:
                    streamHelp = new StreamHelpControl
                                     {
                                         Location = new Point(18, 120),
                                         Size = new Size(440, 264),
                                         BackColor = Color.Transparent
                                     };
                    TabPage3.Controls.Add(streamHelp);
                    streamHelp.Parent = TabPage3;
                    break;
                case ChildEditorStates.Weight:
                    string helpFilePath1 = m_currentStreamFormat.Indicator.HelpFilePath;
                    weightEditor = new WeightEditorControl(helpFilePath1)
                                       {
                                           Location = new Point(18, 120),
                                           Size = new Size(440, 264),
                                           BackColor = Color.Transparent
                                       };
                    TabPage3.Controls.Add(weightEditor);
                    weightEditor.Parent = TabPage3;
                    weightEditor.InsertToken += weightEditorControl_InsertToken;
                    break;

                // Event handlers are removed before disposal so a disposed editor cannot still
                // call back into this control.
                default:
                    if (asciiEditorControl != null)
                    {
                        asciiEditorControl.InsertValue -= asciiEditorControl_InsertValue;
                        asciiEditorControl.Hide();
                        asciiEditorControl.Dispose();
                        asciiEditorControl = null;
                    }
                    if (streamHelp != null)
                    {
                        streamHelp.Hide();
                        streamHelp.Dispose();
                        streamHelp = null;
                    }
                    if (weightEditor != null)
                    {
                        weightEditor.InsertToken -= weightEditorControl_InsertToken;
                        weightEditor.Hide();
                        weightEditor.Dispose();
                        weightEditor = null;
                    }
                    if (bitEditor != null)
                    {
                        bitEditor.InsertToken -= bitEditorControl_InsertToken;
                        bitEditor.Hide();
                        bitEditor.Dispose();
                        bitEditor = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Keeps the title banner's tiling in step when the shared application settings change.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void ChildMenuItem_Click(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to MenuItem instances, as done in
            // InitializeToolbar.
            var menuItem = (MenuItem)sender;

            const string prompt = ">";

            // Get the pertinent part of the caption
            int i = menuItem.Text.IndexOf(prompt, 0, StringComparison.Ordinal);
            if (i >= 0)
            {
                // For the caption "<PG> Gross Polarity", IndexOf returns 3 and Substring(0, 4)
                // inserts "<PG>"; a caption with no '>' inserts nothing but still focuses the text
                // box.
                InsertToken(menuItem.Text.Substring(0, i + prompt.Length));
            }

            txtFormat.Focus();
        }

        /// <summary>
        /// The switch uses the button's position in toolBar1.Buttons, which is the order set in
        /// InitializeComponent: Polarity, Units, Mode, Status, Bits, Weight, CR, LF, ASCII,
        /// separator, Help. Reordering the buttons there means renumbering these cases.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch (toolBar1.Buttons.IndexOf(e.Button))
            {
                // Clicking the body of a drop-down button inserts its general token; the specific
                // variants come from the menu on its arrow.
                case 0:
                    InsertToken("<P>");
                    break;
                case 1:
                    InsertToken("<U>");
                    break;
                case 2:
                    InsertToken("<M>");
                    break;
                case 3:
                    InsertToken("<S>");
                    break;
                case 4:
                    ChildController(ChildEditorStates.None);
                    ChildController(ChildEditorStates.Bits);
                    break;
                case 5:
                    ChildController(ChildEditorStates.None);
                    ChildController(ChildEditorStates.Weight);
                    break;
                case 6:
                    InsertToken("<CR>");
                    break;
                case 7:
                    InsertToken("<LF>");
                    break;
                case 8:
                    ChildController(ChildEditorStates.None);
                    ChildController(ChildEditorStates.Ascii);
                    break;
                // Position 9 is the separator button, so there is nothing to do.
                case 9:
                    break;
                case 10:
                    ChildController(ChildEditorStates.None);
                    ChildController(ChildEditorStates.Help);
                    break;
            }
        }

        /// <summary>
        /// The event also fires when a selection is cleared, hence the count check; the Tag is the
        /// command suffix stored by LoadStreamFormats.
        /// </summary>
        private void lvwFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwPorts.SelectedItems.Count > 0)
            {
                var commandSuffix = lvwPorts.SelectedItems[0].Tag as string;
                if (commandSuffix != null)
                {
                    m_currentStreamFormat = m_indicator.StreamFormats.GetStreamFormat(commandSuffix);
                    LoadStreamData();
                }
            }
        }

        /// <summary>
        /// Carriage return and line feed use their named tokens; any other code becomes a
        /// three-digit token, so 9 gives "&lt;009&gt;" and 127 gives "&lt;127&gt;".
        /// </summary>
        private void asciiEditorControl_InsertValue(object sender, AsciiEditorControl.InsertValueEventArgs args)
        {
            if (args.asciiValue == 13)
            {
                InsertToken("<CR>");
            }
            else if (args.asciiValue == 10)
            {
                InsertToken("<LF>");
            }
            else
            {
                InsertToken(string.Format("<{0:000}>", args.asciiValue));
            }

            txtFormat.Focus();
        }

        private void weightEditorControl_InsertToken(object sender, WeightEditorControl.InsertTokenEventArgs args)
        {
            InsertToken(args.weightToken);
            txtFormat.Focus();
        }

        private void bitEditorControl_InsertToken(object sender, BitEditorControl.InsertTokenEventArgs args)
        {
            InsertToken(args.bitToken);
            txtFormat.Focus();
        }

        /// <summary>
        /// Tab indices follow the order the pages are added to tabSections in InitializeComponent:
        /// General, Pre-Built Formats, Tokens, Format Editor.
        /// </summary>
        private void tabSections_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabSections.SelectedIndex == 2)
                txtFormat.Focus();
        }

        /// <summary>
        /// These three key handlers keep Enter from putting a line break into the multiline format
        /// box; the KeyPress handler is the one that drops the '\r' character itself, so line ends
        /// go in as &lt;CR&gt; and &lt;LF&gt; tokens.
        /// </summary>
        private void txtFormat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        private void txtFormat_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        private void txtFormat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary>
        /// Copies the selected saved format into the current format and redisplays it. This relies
        /// on lstFormats and m_userStreams having the same order; with no saved collection the
        /// click does nothing.
        /// </summary>
        private void btnLoadFormat_Click(object sender, EventArgs e)
        {
            if (m_userStreams != null)
            {
                if (lstFormats.SelectedIndex != -1)
                {
                    var userStream = lstFormats.SelectedIndex;
                    if (userStream >= 0)
                    {
                        m_userStreams[userStream].SetStreamData(m_currentStreamFormat);
                        LoadStreamData();
                        MessageBox.Show(this, string.Format(Resources.StreamControl_btnLoadFormat_Click___0___stream_format_loaded_, lstFormats.SelectedItem));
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
        /// Removes the selected entry, writes the file, then reloads list and collection from disk
        /// so both reflect what was saved. The name is captured first because the entry is gone
        /// after RemoveAt.
        /// </summary>
        private void btnDeleteFormat_Click(object sender, EventArgs e)
        {
            if (m_userStreams != null)
            {
                if (lstFormats.SelectedIndex != -1)
                {
                    var userStream = lstFormats.SelectedIndex;
                    if (userStream >= 0)
                    {
                        var deletedStream = m_userStreams[userStream].ToString();
                        m_userStreams.RemoveAt(userStream);
                        SaveUserStreams();     // Save this file for this user
                        LoadUserStreams();
                        MessageBox.Show(this, string.Format(Resources.StreamControl_btnDeleteFormat_Click___0___stream_format_deleted_, deletedStream));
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
        /// Overwrites the selected saved entry with the current settings and rebuilds the list so a
        /// changed display name shows; with no saved collection at all it behaves as Save As.
        /// </summary>
        private void btnSaveFormat_Click(object sender, EventArgs e)
        {
            if (m_userStreams != null)
            {
                if (lstFormats.SelectedIndex != -1)
                {
                    var userStream = lstFormats.SelectedIndex;
                    if (userStream >= 0)
                    {
                        m_userStreams[userStream].Update(m_currentStreamFormat);
                        lstFormats.Items.Clear();
                        lstFormats.Items.AddRange(m_userStreams.ToArray());
                        SaveUserStreams();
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
                btnSaveFormatAs_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// Creates the collection on first use, then appends a new entry built from the current
        /// format under the entered name.
        /// </summary>
        private void btnSaveFormatAs_Click(object sender, EventArgs e)
        {
            // our collection does not exist, so create it
            if (m_userStreams == null)
                m_userStreams = new CustomStreams();

            string NewName = InputBox.Show(this, Resources.StreamControl_btnSaveFormatAs_Click_Save_Stream_Format_As, Resources.StreamControl_btnSaveFormatAs_Click_Enter_a_name_for_the_new_format_);

            // A cancelled or empty name saves nothing. Names are not compared with existing
            // entries, so the same name can appear twice.
            if (!string.IsNullOrEmpty(NewName))
            {
                var us = new UserStream(NewName, m_currentStreamFormat);
                m_userStreams.Add(us);
                lstFormats.Items.Clear();
                lstFormats.Items.AddRange(m_userStreams.ToArray());
                SaveUserStreams();     // Save this file for this user
            }
        }

        /// <summary>
        /// The polarity combos write their displayed text to the format; during LoadStreamData the
        /// guard stops the programmatic selection from being written back.
        /// </summary>
        private void cboPositivePolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_currentStreamFormat["STRM.POS"].Value = cboPositivePolarity.Text;
        }

        private void cboNegativePolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_currentStreamFormat["STRM.NEG"].Value = cboNegativePolarity.Text;
        }

        /// <summary>
        /// The text fields from here down share one pattern: while not loading, each keystroke is
        /// assigned to the matching parameter; a rejected value throws, and the error icon is shown
        /// until a later assignment succeeds.
        /// </summary>
        private void txtPrimaryUnits_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.PRI"].Value = txtPrimaryUnits.Text;
                    errorProvider1.SetError(txtPrimaryUnits, "");
                }
                catch
                {
                    errorProvider1.SetError(txtPrimaryUnits, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        /// <summary>
        /// On leaving, the box is reset to the stored value, so rejected text reverts to the last
        /// accepted one; that reset raises TextChanged again, which stores the accepted value and
        /// clears the error icon.
        /// </summary>
        private void txtPrimaryUnits_Leave(object sender, EventArgs e)
        {
            txtPrimaryUnits.Text = m_currentStreamFormat["STRM.PRI"].ToString();
        }

        private void txtSecondaryUnits_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.SEC"].Value = txtSecondaryUnits.Text;
                    errorProvider1.SetError(txtSecondaryUnits, "");
                }
                catch
                {
                    errorProvider1.SetError(txtSecondaryUnits, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtSecondaryUnits_Leave(object sender, EventArgs e)
        {
            txtSecondaryUnits.Text = m_currentStreamFormat["STRM.SEC"].ToString();
        }

        private void txtTertiaryUnits_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.TER"].Value = txtTertiaryUnits.Text;
                    errorProvider1.SetError(txtTertiaryUnits, "");
                }
                catch
                {
                    errorProvider1.SetError(txtTertiaryUnits, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtTertiaryUnits_Leave(object sender, EventArgs e)
        {
            txtTertiaryUnits.Text = m_currentStreamFormat["STRM.TER"].ToString();
        }

        private void txtGross_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.GROSS"].Value = txtGross.Text;
                    errorProvider1.SetError(txtGross, "");
                }
                catch
                {
                    errorProvider1.SetError(txtGross, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtGross_Leave(object sender, EventArgs e)
        {
            txtGross.Text = m_currentStreamFormat["STRM.GROSS"].ToString();
        }

        private void txtTare_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.TARE"].Value = txtTare.Text;
                    errorProvider1.SetError(txtTare, "");
                }
                catch
                {
                    errorProvider1.SetError(txtTare, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtTare_Leave(object sender, EventArgs e)
        {
            txtTare.Text = m_currentStreamFormat["STRM.TARE"].ToString();
        }

        private void txtNet_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.NET"].Value = txtNet.Text;
                    errorProvider1.SetError(txtNet, "");
                }
                catch
                {
                    errorProvider1.SetError(txtNet, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtNet_Leave(object sender, EventArgs e)
        {
            txtNet.Text = m_currentStreamFormat["STRM.NET"].ToString();
        }

        private void txtMotion_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.MOTION"].Value = txtMotion.Text;
                    errorProvider1.SetError(txtMotion, "");
                }
                catch
                {
                    errorProvider1.SetError(txtMotion, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtMotion_Leave(object sender, EventArgs e)
        {
            txtMotion.Text = m_currentStreamFormat["STRM.MOTION"].ToString();
        }

        private void txtRange_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.RANGE"].Value = txtRange.Text;
                    errorProvider1.SetError(txtRange, "");
                }
                catch
                {
                    errorProvider1.SetError(txtRange, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtRange_Leave(object sender, EventArgs e)
        {
            txtRange.Text = m_currentStreamFormat["STRM.RANGE"].ToString();
        }

        private void txtOK_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.OK"].Value = txtOK.Text;
                    errorProvider1.SetError(txtOK, "");
                }
                catch
                {
                    errorProvider1.SetError(txtOK, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtOK_Leave(object sender, EventArgs e)
        {
            txtOK.Text = m_currentStreamFormat["STRM.OK"].ToString();
        }

        private void txtInvalid_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.INVALID"].Value = txtInvalid.Text;
                    errorProvider1.SetError(txtInvalid, "");
                }
                catch
                {
                    errorProvider1.SetError(txtInvalid, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtInvalid_Leave(object sender, EventArgs e)
        {
            txtInvalid.Text = m_currentStreamFormat["STRM.INVALID"].ToString();
        }

        /// <summary>
        /// A rejected format string is replaced by the stored one and fully selected; setting Text
        /// re-enters this handler with that stored text.
        /// </summary>
        private void txtFormat_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.CUSTOM"].Value = txtFormat.Text;
                }
                catch
                {
                    txtFormat.Text = m_currentStreamFormat["STRM.CUSTOM"].ToString();
                    txtFormat.SelectAll();
                }
            }
        }

        /// <summary>
        /// Stores the chosen type, then applies the same rule as LoadStreamDestinations: "Off"
        /// disables destinations, format and source, anything else enables them; ConfigureTabs then
        /// updates the two format tabs.
        /// </summary>
        private void streamTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                m_currentStreamFormat["STRM.STREAM"].Value = streamTypeList.Text;
                if (string.CompareOrdinal(streamTypeList.Text, "Off") == 0)
                {
                    streamDestinationsList.Enabled = false;
                    streamFormatList.Enabled = false;
                    streamSourceList.Enabled = false;
                }
                else
                {
                    streamDestinationsList.Enabled = true;
                    streamFormatList.Enabled = true;
                    streamSourceList.Enabled = true;
                }
                ConfigureTabs();
            }
        }

        private void streamSourceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_currentStreamFormat["STRM.SOURCE"].Value = streamSourceList.Text;
        }

        /// <summary>
        /// Rebuilds STRM.DESTINATION from all checked items, not just the one that changed, as a
        /// comma-separated list of their Tags.
        /// </summary>
        private void streamDestinationsList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!m_isLoading)
            {
                string destinations;
                // With TCPC1 and UDPS checked the value is "TCPC1,UDPS". With nothing checked and
                // type "Off", string.Join gives an empty string; with nothing checked and any
                // other type, "NONE" is stored.
                if (streamDestinationsList.CheckedItems.Count > 0 || string.CompareOrdinal(streamTypeList.Text, "Off") == 0)
                {
                    var items = streamDestinationsList.CheckedItems.Cast<ListViewItem>().Select(destination => destination.Tag.ToString()).ToList();
                    destinations = string.Join(",", items);
                }
                else
                {
                    destinations = "NONE";
                }
                m_currentStreamFormat["STRM.DESTINATION"].Value = destinations;
            }
        }

        /// <summary>
        /// Unlike the other list handlers this runs while m_isLoading is set, so selecting the
        /// loaded format in LoadStreamData also refreshes the tab enabling and stores the same text
        /// again.
        /// </summary>
        private void streamFormatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigureTabs();
            m_currentStreamFormat["STRM.FORMAT"].Value = streamFormatList.Text;
        }

        private void txtCenterOfZero_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_currentStreamFormat["STRM.ZERO"].Value = txtCenterOfZero.Text;
                    errorProvider1.SetError(txtCenterOfZero, "");
                }
                catch
                {
                    errorProvider1.SetError(txtCenterOfZero, Resources.StreamControl_txtPrimaryUnits_TextChanged_Invalid_Entry);
                }
            }
        }

        private void txtCenterOfZero_Leave(object sender, EventArgs e)
        {
            txtCenterOfZero.Text = m_currentStreamFormat["STRM.ZERO"].ToString();
        }

        /// <summary>
        /// Designer layout code that creates every control, wires its events and docks the port
        /// list, splitter, tabs and title. Handlers elsewhere depend on its ordering: toolbar
        /// button positions drive toolBar1_ButtonClick and tab page order drives
        /// tabSections_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StreamControl));
            panel1 = new System.Windows.Forms.Panel();
            lblTitle = new TileLabel();
            panel2 = new System.Windows.Forms.Panel();
            tabSections = new System.Windows.Forms.TabControl();
            tabPage4 = new System.Windows.Forms.TabPage();
            streamDestinationsList = new System.Windows.Forms.ListView();
            destinationKey = new System.Windows.Forms.ColumnHeader();
            streamFormatList = new System.Windows.Forms.ComboBox();
            label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            streamSourceList = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            streamTypeList = new System.Windows.Forms.ComboBox();
            label14 = new System.Windows.Forms.Label();
            TabPage1 = new System.Windows.Forms.TabPage();
            btnSaveFormatAs = new System.Windows.Forms.Button();
            btnSaveFormat = new System.Windows.Forms.Button();
            btnDeleteFormat = new System.Windows.Forms.Button();
            btnLoadFormat = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            lstFormats = new System.Windows.Forms.ListBox();
            TabPage2 = new System.Windows.Forms.TabPage();
            txtTertiaryUnits = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            seperatorLine2 = new SeparatorLine();
            seperatorLine1 = new SeparatorLine();
            txtInvalid = new System.Windows.Forms.TextBox();
            txtRange = new System.Windows.Forms.TextBox();
            txtOK = new System.Windows.Forms.TextBox();
            txtMotion = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            txtNet = new System.Windows.Forms.TextBox();
            txtTare = new System.Windows.Forms.TextBox();
            txtSecondaryUnits = new System.Windows.Forms.TextBox();
            txtGross = new System.Windows.Forms.TextBox();
            txtPrimaryUnits = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            cboNegativePolarity = new System.Windows.Forms.ComboBox();
            cboPositivePolarity = new System.Windows.Forms.ComboBox();
            Label4 = new System.Windows.Forms.Label();
            Label13 = new System.Windows.Forms.Label();
            TabPage3 = new System.Windows.Forms.TabPage();
            panel3 = new System.Windows.Forms.Panel();
            txtFormat = new System.Windows.Forms.TextBox();
            toolBar1 = new System.Windows.Forms.ToolBar();
            tbbPolarity = new System.Windows.Forms.ToolBarButton();
            tbbUnits = new System.Windows.Forms.ToolBarButton();
            tbbMode = new System.Windows.Forms.ToolBarButton();
            tbbStatus = new System.Windows.Forms.ToolBarButton();
            tbbBits = new System.Windows.Forms.ToolBarButton();
            tbbWeight = new System.Windows.Forms.ToolBarButton();
            tbbCR = new System.Windows.Forms.ToolBarButton();
            tbbLF = new System.Windows.Forms.ToolBarButton();
            tbbASCII = new System.Windows.Forms.ToolBarButton();
            toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            tbbHelp = new System.Windows.Forms.ToolBarButton();
            imageList1 = new System.Windows.Forms.ImageList(components);
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            panel4 = new System.Windows.Forms.Panel();
            splVSplitter = new System.Windows.Forms.Splitter();
            lvwPorts = new System.Windows.Forms.ListView();
            imageList2 = new System.Windows.Forms.ImageList(components);
            txtCenterOfZero = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            tabSections.SuspendLayout();
            tabPage4.SuspendLayout();
            TabPage1.SuspendLayout();
            TabPage2.SuspendLayout();
            TabPage3.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(lblTitle);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(856, 36);
            panel1.TabIndex = 2;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(856, 32);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "Stream Formats";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            panel2.AutoScroll = true;
            panel2.Controls.Add(tabSections);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(134, 4);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(714, 472);
            panel2.TabIndex = 3;
            // 
            // tabSections
            // 
            tabSections.Controls.Add(tabPage4);
            tabSections.Controls.Add(TabPage1);
            tabSections.Controls.Add(TabPage2);
            tabSections.Controls.Add(TabPage3);
            tabSections.ItemSize = new System.Drawing.Size(49, 18);
            tabSections.Location = new System.Drawing.Point(4, 4);
            tabSections.Name = "tabSections";
            tabSections.SelectedIndex = 0;
            tabSections.Size = new System.Drawing.Size(484, 420);
            tabSections.TabIndex = 1;
            tabSections.SelectedIndexChanged += new System.EventHandler(tabSections_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(streamDestinationsList);
            tabPage4.Controls.Add(streamFormatList);
            tabPage4.Controls.Add(label17);
            tabPage4.Controls.Add(label16);
            tabPage4.Controls.Add(streamSourceList);
            tabPage4.Controls.Add(label15);
            tabPage4.Controls.Add(streamTypeList);
            tabPage4.Controls.Add(label14);
            tabPage4.Location = new System.Drawing.Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new System.Windows.Forms.Padding(3);
            tabPage4.Size = new System.Drawing.Size(476, 394);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "General";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // streamDestinationsList
            // 
            streamDestinationsList.CheckBoxes = true;
            streamDestinationsList.Columns.AddRange(new ColumnHeader[] { destinationKey });
            streamDestinationsList.FullRowSelect = true;
            streamDestinationsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            streamDestinationsList.Location = new System.Drawing.Point(239, 24);
            streamDestinationsList.Name = "streamDestinationsList";
            streamDestinationsList.Size = new System.Drawing.Size(231, 284);
            streamDestinationsList.TabIndex = 3;
            streamDestinationsList.UseCompatibleStateImageBehavior = false;
            streamDestinationsList.View = System.Windows.Forms.View.List;
            streamDestinationsList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(streamDestinationsList_ItemChecked);
            // 
            // destinationKey
            // 
            destinationKey.Text = "Destination";
            destinationKey.Width = 227;
            // 
            // streamFormatList
            // 
            streamFormatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            streamFormatList.FormattingEnabled = true;
            streamFormatList.Location = new System.Drawing.Point(10, 74);
            streamFormatList.Name = "streamFormatList";
            streamFormatList.Size = new System.Drawing.Size(222, 21);
            streamFormatList.TabIndex = 1;
            streamFormatList.SelectedIndexChanged += new System.EventHandler(streamFormatList_SelectedIndexChanged);
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(7, 57);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(78, 13);
            label17.TabIndex = 6;
            label17.Text = "Stream Format";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(235, 7);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(103, 13);
            label16.TabIndex = 4;
            label16.Text = "Stream Destinations";
            // 
            // streamSourceList
            // 
            streamSourceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            streamSourceList.FormattingEnabled = true;
            streamSourceList.Location = new System.Drawing.Point(10, 125);
            streamSourceList.Name = "streamSourceList";
            streamSourceList.Size = new System.Drawing.Size(222, 21);
            streamSourceList.TabIndex = 2;
            streamSourceList.SelectedIndexChanged += new System.EventHandler(streamSourceList_SelectedIndexChanged);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(7, 108);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(77, 13);
            label15.TabIndex = 2;
            label15.Text = "Stream Source";
            // 
            // streamTypeList
            // 
            streamTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            streamTypeList.FormattingEnabled = true;
            streamTypeList.Location = new System.Drawing.Point(10, 24);
            streamTypeList.Name = "streamTypeList";
            streamTypeList.Size = new System.Drawing.Size(222, 21);
            streamTypeList.TabIndex = 0;
            streamTypeList.SelectedIndexChanged += new System.EventHandler(streamTypeList_SelectedIndexChanged);
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(7, 7);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(68, 13);
            label14.TabIndex = 0;
            label14.Text = "Stream Type";
            // 
            // TabPage1
            // 
            TabPage1.BackColor = System.Drawing.Color.Transparent;
            TabPage1.Controls.Add(btnSaveFormatAs);
            TabPage1.Controls.Add(btnSaveFormat);
            TabPage1.Controls.Add(btnDeleteFormat);
            TabPage1.Controls.Add(btnLoadFormat);
            TabPage1.Controls.Add(label1);
            TabPage1.Controls.Add(lstFormats);
            TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            TabPage1.Location = new System.Drawing.Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Size = new System.Drawing.Size(476, 394);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "Pre-Built Formats";
            TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSaveFormatAs
            // 
            btnSaveFormatAs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSaveFormatAs.Location = new System.Drawing.Point(128, 336);
            btnSaveFormatAs.Name = "btnSaveFormatAs";
            btnSaveFormatAs.Size = new System.Drawing.Size(96, 32);
            btnSaveFormatAs.TabIndex = 5;
            btnSaveFormatAs.Text = "Save As...";
            btnSaveFormatAs.Click += new System.EventHandler(btnSaveFormatAs_Click);
            // 
            // btnSaveFormat
            // 
            btnSaveFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSaveFormat.Location = new System.Drawing.Point(16, 336);
            btnSaveFormat.Name = "btnSaveFormat";
            btnSaveFormat.Size = new System.Drawing.Size(96, 32);
            btnSaveFormat.TabIndex = 4;
            btnSaveFormat.Text = "Save Format";
            btnSaveFormat.Click += new System.EventHandler(btnSaveFormat_Click);
            // 
            // btnDeleteFormat
            // 
            btnDeleteFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnDeleteFormat.Location = new System.Drawing.Point(128, 296);
            btnDeleteFormat.Name = "btnDeleteFormat";
            btnDeleteFormat.Size = new System.Drawing.Size(96, 32);
            btnDeleteFormat.TabIndex = 3;
            btnDeleteFormat.Text = "Delete Format";
            btnDeleteFormat.Click += new System.EventHandler(btnDeleteFormat_Click);
            // 
            // btnLoadFormat
            // 
            btnLoadFormat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnLoadFormat.Location = new System.Drawing.Point(16, 296);
            btnLoadFormat.Name = "btnLoadFormat";
            btnLoadFormat.Size = new System.Drawing.Size(96, 32);
            btnLoadFormat.TabIndex = 2;
            btnLoadFormat.Text = "Load Format";
            btnLoadFormat.Click += new System.EventHandler(btnLoadFormat_Click);
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(8, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(224, 112);
            label1.TabIndex = 1;
            label1.Text = "Select a Pre-Built format from the list or create your own format using the Tokens " +
                "and Format Editor tabs.";
            // 
            // lstFormats
            // 
            lstFormats.Location = new System.Drawing.Point(240, 16);
            lstFormats.Name = "lstFormats";
            lstFormats.Size = new System.Drawing.Size(224, 355);
            lstFormats.TabIndex = 0;
            // 
            // TabPage2
            // 
            TabPage2.BackColor = System.Drawing.Color.Transparent;
            TabPage2.Controls.Add(txtCenterOfZero);
            TabPage2.Controls.Add(label18);
            TabPage2.Controls.Add(txtTertiaryUnits);
            TabPage2.Controls.Add(label8);
            TabPage2.Controls.Add(seperatorLine2);
            TabPage2.Controls.Add(seperatorLine1);
            TabPage2.Controls.Add(txtInvalid);
            TabPage2.Controls.Add(txtRange);
            TabPage2.Controls.Add(txtOK);
            TabPage2.Controls.Add(txtMotion);
            TabPage2.Controls.Add(label9);
            TabPage2.Controls.Add(label10);
            TabPage2.Controls.Add(label11);
            TabPage2.Controls.Add(label12);
            TabPage2.Controls.Add(txtNet);
            TabPage2.Controls.Add(txtTare);
            TabPage2.Controls.Add(txtSecondaryUnits);
            TabPage2.Controls.Add(txtGross);
            TabPage2.Controls.Add(txtPrimaryUnits);
            TabPage2.Controls.Add(label7);
            TabPage2.Controls.Add(label5);
            TabPage2.Controls.Add(label6);
            TabPage2.Controls.Add(label2);
            TabPage2.Controls.Add(label3);
            TabPage2.Controls.Add(cboNegativePolarity);
            TabPage2.Controls.Add(cboPositivePolarity);
            TabPage2.Controls.Add(Label4);
            TabPage2.Controls.Add(Label13);
            TabPage2.Location = new System.Drawing.Point(4, 22);
            TabPage2.Name = "TabPage2";
            TabPage2.Size = new System.Drawing.Size(476, 394);
            TabPage2.TabIndex = 1;
            TabPage2.Text = "Tokens";
            TabPage2.UseVisualStyleBackColor = true;
            TabPage2.Visible = false;
            // 
            // txtTertiaryUnits
            // 
            txtTertiaryUnits.Location = new System.Drawing.Point(32, 193);
            txtTertiaryUnits.Name = "txtTertiaryUnits";
            txtTertiaryUnits.Size = new System.Drawing.Size(184, 21);
            txtTertiaryUnits.TabIndex = 3;
            txtTertiaryUnits.TextChanged += new System.EventHandler(txtTertiaryUnits_TextChanged);
            txtTertiaryUnits.Leave += new System.EventHandler(txtTertiaryUnits_Leave);
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(32, 177);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(184, 16);
            label8.TabIndex = 33;
            label8.Text = "Tertiary Units";
            // 
            // seperatorLine2
            // 
            seperatorLine2.BackColor = System.Drawing.Color.Transparent;
            seperatorLine2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            seperatorLine2.Location = new System.Drawing.Point(32, 227);
            seperatorLine2.Name = "seperatorLine2";
            seperatorLine2.Size = new System.Drawing.Size(416, 8);
            seperatorLine2.TabIndex = 32;
            // 
            // seperatorLine1
            // 
            seperatorLine1.BackColor = System.Drawing.Color.Transparent;
            seperatorLine1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            seperatorLine1.Location = new System.Drawing.Point(32, 73);
            seperatorLine1.Name = "seperatorLine1";
            seperatorLine1.Size = new System.Drawing.Size(416, 8);
            seperatorLine1.TabIndex = 31;
            // 
            // txtInvalid
            // 
            txtInvalid.Location = new System.Drawing.Point(264, 306);
            txtInvalid.Name = "txtInvalid";
            txtInvalid.Size = new System.Drawing.Size(184, 21);
            txtInvalid.TabIndex = 10;
            txtInvalid.TextChanged += new System.EventHandler(txtInvalid_TextChanged);
            txtInvalid.Leave += new System.EventHandler(txtInvalid_Leave);
            // 
            // txtRange
            // 
            txtRange.Location = new System.Drawing.Point(32, 306);
            txtRange.Name = "txtRange";
            txtRange.Size = new System.Drawing.Size(184, 21);
            txtRange.TabIndex = 5;
            txtRange.TextChanged += new System.EventHandler(txtRange_TextChanged);
            txtRange.Leave += new System.EventHandler(txtRange_Leave);
            // 
            // txtOK
            // 
            txtOK.Location = new System.Drawing.Point(264, 258);
            txtOK.Name = "txtOK";
            txtOK.Size = new System.Drawing.Size(184, 21);
            txtOK.TabIndex = 9;
            txtOK.TextChanged += new System.EventHandler(txtOK_TextChanged);
            txtOK.Leave += new System.EventHandler(txtOK_Leave);
            // 
            // txtMotion
            // 
            txtMotion.Location = new System.Drawing.Point(32, 258);
            txtMotion.Name = "txtMotion";
            txtMotion.Size = new System.Drawing.Size(184, 21);
            txtMotion.TabIndex = 4;
            txtMotion.TextChanged += new System.EventHandler(txtMotion_TextChanged);
            txtMotion.Leave += new System.EventHandler(txtMotion_Leave);
            // 
            // label9
            // 
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label9.Location = new System.Drawing.Point(264, 290);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(184, 16);
            label9.TabIndex = 26;
            label9.Text = "Invalid";
            // 
            // label10
            // 
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label10.Location = new System.Drawing.Point(32, 290);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(184, 16);
            label10.TabIndex = 25;
            label10.Text = "Range";
            // 
            // label11
            // 
            label11.BackColor = System.Drawing.Color.Transparent;
            label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label11.Location = new System.Drawing.Point(264, 242);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(184, 16);
            label11.TabIndex = 24;
            label11.Text = "OK";
            // 
            // label12
            // 
            label12.BackColor = System.Drawing.Color.Transparent;
            label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label12.Location = new System.Drawing.Point(32, 242);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(184, 16);
            label12.TabIndex = 23;
            label12.Text = "Motion";
            // 
            // txtNet
            // 
            txtNet.Location = new System.Drawing.Point(264, 193);
            txtNet.Name = "txtNet";
            txtNet.Size = new System.Drawing.Size(184, 21);
            txtNet.TabIndex = 8;
            txtNet.TextChanged += new System.EventHandler(txtNet_TextChanged);
            txtNet.Leave += new System.EventHandler(txtNet_Leave);
            // 
            // txtTare
            // 
            txtTare.Location = new System.Drawing.Point(264, 145);
            txtTare.Name = "txtTare";
            txtTare.Size = new System.Drawing.Size(184, 21);
            txtTare.TabIndex = 7;
            txtTare.TextChanged += new System.EventHandler(txtTare_TextChanged);
            txtTare.Leave += new System.EventHandler(txtTare_Leave);
            // 
            // txtSecondaryUnits
            // 
            txtSecondaryUnits.Location = new System.Drawing.Point(32, 145);
            txtSecondaryUnits.Name = "txtSecondaryUnits";
            txtSecondaryUnits.Size = new System.Drawing.Size(184, 21);
            txtSecondaryUnits.TabIndex = 2;
            txtSecondaryUnits.TextChanged += new System.EventHandler(txtSecondaryUnits_TextChanged);
            txtSecondaryUnits.Leave += new System.EventHandler(txtSecondaryUnits_Leave);
            // 
            // txtGross
            // 
            txtGross.Location = new System.Drawing.Point(264, 97);
            txtGross.Name = "txtGross";
            txtGross.Size = new System.Drawing.Size(184, 21);
            txtGross.TabIndex = 6;
            txtGross.TextChanged += new System.EventHandler(txtGross_TextChanged);
            txtGross.Leave += new System.EventHandler(txtGross_Leave);
            // 
            // txtPrimaryUnits
            // 
            txtPrimaryUnits.Location = new System.Drawing.Point(32, 97);
            txtPrimaryUnits.Name = "txtPrimaryUnits";
            txtPrimaryUnits.Size = new System.Drawing.Size(184, 21);
            txtPrimaryUnits.TabIndex = 1;
            txtPrimaryUnits.TextChanged += new System.EventHandler(txtPrimaryUnits_TextChanged);
            txtPrimaryUnits.Leave += new System.EventHandler(txtPrimaryUnits_Leave);
            // 
            // label7
            // 
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(264, 177);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(184, 16);
            label7.TabIndex = 16;
            label7.Text = "Net";
            // 
            // label5
            // 
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label5.Location = new System.Drawing.Point(264, 129);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(184, 16);
            label5.TabIndex = 14;
            label5.Text = "Tare";
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(32, 129);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(184, 16);
            label6.TabIndex = 13;
            label6.Text = "Secondary Units";
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(264, 81);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(184, 16);
            label2.TabIndex = 12;
            label2.Text = "Gross";
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label3.Location = new System.Drawing.Point(32, 81);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(184, 16);
            label3.TabIndex = 11;
            label3.Text = "Primary Units";
            // 
            // cboNegativePolarity
            // 
            cboNegativePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboNegativePolarity.ItemHeight = 13;
            cboNegativePolarity.Location = new System.Drawing.Point(264, 40);
            cboNegativePolarity.Name = "cboNegativePolarity";
            cboNegativePolarity.Size = new System.Drawing.Size(184, 21);
            cboNegativePolarity.TabIndex = 10;
            cboNegativePolarity.SelectedIndexChanged += new System.EventHandler(cboNegativePolarity_SelectedIndexChanged);
            // 
            // cboPositivePolarity
            // 
            cboPositivePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPositivePolarity.ItemHeight = 13;
            cboPositivePolarity.Location = new System.Drawing.Point(32, 40);
            cboPositivePolarity.Name = "cboPositivePolarity";
            cboPositivePolarity.Size = new System.Drawing.Size(184, 21);
            cboPositivePolarity.TabIndex = 0;
            cboPositivePolarity.SelectedIndexChanged += new System.EventHandler(cboPositivePolarity_SelectedIndexChanged);
            // 
            // Label4
            // 
            Label4.BackColor = System.Drawing.Color.Transparent;
            Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Label4.Location = new System.Drawing.Point(264, 24);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(184, 16);
            Label4.TabIndex = 8;
            Label4.Text = "Negative Polarity";
            // 
            // Label13
            // 
            Label13.BackColor = System.Drawing.Color.Transparent;
            Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            Label13.Location = new System.Drawing.Point(32, 24);
            Label13.Name = "Label13";
            Label13.Size = new System.Drawing.Size(184, 16);
            Label13.TabIndex = 7;
            Label13.Text = "Positive Polarity";
            // 
            // TabPage3
            // 
            TabPage3.BackColor = System.Drawing.Color.Transparent;
            TabPage3.Controls.Add(panel3);
            TabPage3.Location = new System.Drawing.Point(4, 22);
            TabPage3.Name = "TabPage3";
            TabPage3.Size = new System.Drawing.Size(476, 394);
            TabPage3.TabIndex = 2;
            TabPage3.Text = "Format Editor";
            TabPage3.UseVisualStyleBackColor = true;
            TabPage3.Visible = false;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.Transparent;
            panel3.Controls.Add(txtFormat);
            panel3.Controls.Add(toolBar1);
            panel3.Location = new System.Drawing.Point(18, 16);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(440, 96);
            panel3.TabIndex = 1;
            // 
            // txtFormat
            // 
            txtFormat.HideSelection = false;
            txtFormat.Location = new System.Drawing.Point(16, 48);
            txtFormat.MaxLength = 200;
            txtFormat.Multiline = true;
            txtFormat.Name = "txtFormat";
            txtFormat.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            txtFormat.Size = new System.Drawing.Size(408, 40);
            txtFormat.TabIndex = 1;
            txtFormat.WordWrap = false;
            txtFormat.TextChanged += new System.EventHandler(txtFormat_TextChanged);
            txtFormat.KeyDown += new System.Windows.Forms.KeyEventHandler(txtFormat_KeyDown);
            txtFormat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtFormat_KeyPress);
            txtFormat.KeyUp += new System.Windows.Forms.KeyEventHandler(txtFormat_KeyUp);
            // 
            // toolBar1
            // 
            toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            toolBar1.Buttons.AddRange(new ToolBarButton[] {
            tbbPolarity,
            tbbUnits,
            tbbMode,
            tbbStatus,
            tbbBits,
            tbbWeight,
            tbbCR,
            tbbLF,
            tbbASCII,
            toolBarButton11,
            tbbHelp});
            toolBar1.ButtonSize = new System.Drawing.Size(23, 22);
            toolBar1.Dock = System.Windows.Forms.DockStyle.None;
            toolBar1.DropDownArrows = true;
            toolBar1.ImageList = imageList1;
            toolBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            toolBar1.Location = new System.Drawing.Point(8, 8);
            toolBar1.Name = "toolBar1";
            toolBar1.ShowToolTips = true;
            toolBar1.Size = new System.Drawing.Size(424, 28);
            toolBar1.TabIndex = 0;
            toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(toolBar1_ButtonClick);
            // 
            // tbbPolarity
            // 
            tbbPolarity.ImageIndex = 6;
            tbbPolarity.Name = "tbbPolarity";
            tbbPolarity.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            tbbPolarity.ToolTipText = "Polarity";
            // 
            // tbbUnits
            // 
            tbbUnits.ImageIndex = 9;
            tbbUnits.Name = "tbbUnits";
            tbbUnits.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            tbbUnits.ToolTipText = "Units";
            // 
            // tbbMode
            // 
            tbbMode.ImageIndex = 5;
            tbbMode.Name = "tbbMode";
            tbbMode.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            tbbMode.ToolTipText = "Mode";
            // 
            // tbbStatus
            // 
            tbbStatus.ImageIndex = 8;
            tbbStatus.Name = "tbbStatus";
            tbbStatus.ToolTipText = "Status";
            // 
            // tbbBits
            // 
            tbbBits.ImageIndex = 1;
            tbbBits.Name = "tbbBits";
            tbbBits.ToolTipText = "Bit Field";
            // 
            // tbbWeight
            // 
            tbbWeight.ImageIndex = 10;
            tbbWeight.Name = "tbbWeight";
            tbbWeight.ToolTipText = "Weight Token";
            // 
            // tbbCR
            // 
            tbbCR.ImageIndex = 2;
            tbbCR.Name = "tbbCR";
            tbbCR.ToolTipText = "Carriage Return";
            // 
            // tbbLF
            // 
            tbbLF.ImageIndex = 4;
            tbbLF.Name = "tbbLF";
            tbbLF.ToolTipText = "Line Feed";
            // 
            // tbbASCII
            // 
            tbbASCII.ImageIndex = 0;
            tbbASCII.Name = "tbbASCII";
            tbbASCII.ToolTipText = "ASCII Value";
            // 
            // toolBarButton11
            // 
            toolBarButton11.Name = "toolBarButton11";
            toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbHelp
            // 
            tbbHelp.ImageIndex = 3;
            tbbHelp.Name = "tbbHelp";
            tbbHelp.ToolTipText = "Help";
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "");
            imageList1.Images.SetKeyName(1, "");
            imageList1.Images.SetKeyName(2, "");
            imageList1.Images.SetKeyName(3, "");
            imageList1.Images.SetKeyName(4, "");
            imageList1.Images.SetKeyName(5, "");
            imageList1.Images.SetKeyName(6, "");
            imageList1.Images.SetKeyName(7, "");
            imageList1.Images.SetKeyName(8, "");
            imageList1.Images.SetKeyName(9, "");
            imageList1.Images.SetKeyName(10, "");
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // panel4
            // 
            panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel4.Controls.Add(panel2);
            panel4.Controls.Add(splVSplitter);
            panel4.Controls.Add(lvwPorts);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(0, 36);
            panel4.Name = "panel4";
            panel4.Padding = new System.Windows.Forms.Padding(4);
            panel4.Size = new System.Drawing.Size(856, 484);
            panel4.TabIndex = 4;
            // 
            // splVSplitter
            // 
            splVSplitter.Location = new System.Drawing.Point(128, 4);
            splVSplitter.Name = "splVSplitter";
            splVSplitter.Size = new System.Drawing.Size(6, 472);
            splVSplitter.TabIndex = 5;
            splVSplitter.TabStop = false;
            // 
            // lvwPorts
            // 
            lvwPorts.Dock = System.Windows.Forms.DockStyle.Left;
            lvwPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            lvwPorts.HideSelection = false;
            lvwPorts.Location = new System.Drawing.Point(4, 4);
            lvwPorts.Name = "lvwPorts";
            lvwPorts.Size = new System.Drawing.Size(124, 472);
            lvwPorts.SmallImageList = imageList2;
            lvwPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            lvwPorts.TabIndex = 4;
            lvwPorts.UseCompatibleStateImageBehavior = false;
            lvwPorts.View = System.Windows.Forms.View.List;
            lvwPorts.SelectedIndexChanged += new System.EventHandler(lvwFormats_SelectedIndexChanged);
            // 
            // imageList2
            // 
            imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            imageList2.TransparentColor = System.Drawing.Color.Magenta;
            imageList2.Images.SetKeyName(0, "");
            // 
            // txtCenterOfZero
            // 
            txtCenterOfZero.Location = new System.Drawing.Point(32, 356);
            txtCenterOfZero.Name = "txtCenterOfZero";
            txtCenterOfZero.Size = new System.Drawing.Size(184, 21);
            txtCenterOfZero.TabIndex = 35;
            txtCenterOfZero.TextChanged += new System.EventHandler(txtCenterOfZero_TextChanged);
            txtCenterOfZero.Leave += new System.EventHandler(txtCenterOfZero_Leave);
            // 
            // label18
            // 
            label18.BackColor = System.Drawing.Color.Transparent;
            label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label18.Location = new System.Drawing.Point(32, 337);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(184, 16);
            label18.TabIndex = 34;
            label18.Text = "Center of Zero";
            // 
            // StreamControl
            // 
            Controls.Add(panel4);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Tahoma", 8.25F);
            Name = "StreamControl";
            Size = new System.Drawing.Size(856, 520);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tabSections.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            TabPage1.ResumeLayout(false);
            TabPage2.ResumeLayout(false);
            TabPage2.PerformLayout();
            TabPage3.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
            panel4.ResumeLayout(false);
            ResumeLayout(false);

        }

        #region Nested type: ChildEditorStates

        /// <summary>
        /// Selects which helper editor ChildController shows on the Format Editor tab; None means
        /// remove whichever exists.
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

        /// <summary>
        /// Detaches from the settings object so it holds no reference back into a disposed control,
        /// then disposes the designer components such as image lists and the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
