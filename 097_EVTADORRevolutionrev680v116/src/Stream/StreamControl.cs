/*
 * Gives the user a screen for editing the stream formats of an indicator and for keeping a library
 * of named custom formats on disk. The left list view lists the indicator's stream formats;
 * picking one makes it m_currentStreamFormat, and LoadStreamData copies its "STRM.*" command
 * values into the combo boxes and text boxes. Edits flow back one field at a time through
 * HandleStringTextChanged and HandleListControlIndexChange, and m_isLoading stops that write-back
 * while the screen is being filled. The Format Editor tab builds the custom format string by
 * inserting tokens from the toolbar, its drop-down menus and one swappable helper editor. Custom
 * formats are read from and written to a file under the common application data folder, as XML,
 * with a restricted binary fallback when reading.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev680.v116.Base;
using EVTADOR.Revolution.rev680.v116.Properties;

namespace EVTADOR.Revolution.rev680.v116.Stream
{
    /// <summary>
    /// Hosted as a child view: it answers print, sync, view switching, default reloading and
    /// clipboard requests, always working on whichever stream format is currently selected.
    /// </summary>
    public class StreamControl : UserControl, IChildPrint, IChildView, IReloadDefaults, IClipboard, IChildSync
    {
        /// <summary>
        /// The order matters: designer controls must exist before the toolbar menus are attached to
        /// their buttons, and m_indicator must be assigned before LoadStreamFormats reads its
        /// StreamFormats. The Help editor can be created first because, unlike Bits and Weight, it
        /// does not touch m_currentStreamFormat.
        /// </summary>
        public StreamControl(Indicator indicator)
        {
            InitializeComponent();
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            InitializeToolbar();
            // Shows the help panel on the Format Editor tab as the starting helper editor.
            ChildController(ChildEditorStates.Help);
            m_indicator = indicator;
            LoadStreamFormats();
            LoadUserStreams();
        }

        #region IChildPrint Members

        /// <summary>
        /// Printing delegates entirely to the selected stream format, so a format must have been
        /// selected first.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) => m_currentStreamFormat.GetPrintData(pc);

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Short-circuits: the "KNIX" command is sent only when the format itself was sent
        /// successfully, and the result is true only when both steps succeed.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) => m_currentStreamFormat.SendToIndicator(indicatorComm, DownloadScreenErrHandler) &&
                                                                      indicatorComm.SendCommand("KNIX", 0, 10000, 5, System.Text.Encoding.UTF8);

        /// <summary>
        /// Reads the selected format back from the indicator, then refreshes the screen whatever
        /// the read returned, so partly read values still show up.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            var result = m_currentStreamFormat.GetFromIndicator(indicatorComm, true);
            LoadStreamData();
            return result;
        }

        #endregion

        #region IChildView Members

        /// <summary>
        /// Switches between the tabbed editor and a read-only-looking text dump of the selected
        /// format. The text box is created only when none exists, so its text is taken once when
        /// entering text view and is not refreshed by a second call with the same view.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.Graphical)
            {
                // Leaving text view removes and disposes the RichTextBox and nulls the field, so
                // the next switch to text view builds a fresh one with current data.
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
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.None};
                    panel2.Controls.Add(m_rtfTextView);
                    var text = m_currentStreamFormat.GetTextViewData();
                    m_rtfTextView.Text = text;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout();
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Each clipboard action works only when the focused control is a text box; other focused
        /// controls make these calls do nothing.
        /// </summary>
        void IClipboard.Cut()
        {
            var tbx = ActiveControl as TextBoxBase;
            if (tbx != null && tbx.SelectionLength > 0)
            {
                tbx.Cut();
            }
        }

        void IClipboard.Copy()
        {
            var tbx = ActiveControl as TextBoxBase;
            if (tbx != null && tbx.SelectionLength > 0)
            {
                tbx.Copy();
            }
        }

        void IClipboard.Paste()
        {
            var tbx = ActiveControl as TextBoxBase;
            if (tbx != null)
            {
                var dataObject = Clipboard.GetDataObject();
                if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
                {
                    tbx.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            var tbx = ActiveControl as TextBoxBase;
            if (tbx != null && tbx.CanUndo)
            {
                tbx.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                var tbx = ActiveControl as TextBoxBase;
                return tbx != null && tbx.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var tbx = ActiveControl as TextBoxBase;
                return tbx != null && tbx.SelectionLength > 0;
            }
        }

        /// <summary>
        /// Looks only at the clipboard, whereas Paste additionally needs a focused text box, so
        /// this can be true while Paste does nothing.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                var dataObject = Clipboard.GetDataObject();
                return dataObject != null && dataObject.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var tbx = ActiveControl as TextBoxBase;
                return tbx != null && tbx.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Resets the selected format to its defaults, then reloads the controls so they show the
        /// reset values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults) m_currentStreamFormat).ReloadDefaults();
            LoadStreamData();
        }

        #endregion

        /// <summary>
        /// Fills a ListBox or ComboBox with the human-readable choices of a list-type command. Any
        /// other ListControl raises ApplicationException. BeginUpdate and EndUpdate keep the
        /// control from repainting for each added item.
        /// </summary>
        private static void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            var listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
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
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Builds one list-view entry per stream format of the indicator, labelled from a resource
        /// pattern and tagged with the command suffix, which lvwFormats_SelectedIndexChanged later
        /// uses to look the format up. The "#1" entry is marked selected; m_currentStreamFormat
        /// itself is only assigned in that selection handler.
        /// </summary>
        private void LoadStreamFormats()
        {
            lvwPorts.BeginUpdate();
            try
            {
                lvwPorts.Items.Clear();
                foreach (StreamFormat streamFormat in m_indicator.StreamFormats)
                {
                    var item = new ListViewItem(string.Format(Resources.StreamControl_LoadStreamFormats_Stream_Format__0_, streamFormat.CommandSuffix), 0)
                    {
                        Tag = streamFormat.CommandSuffix
                    };
                    lvwPorts.Items.Add(item);
                    if (streamFormat.CommandSuffix == "#1")
                    {
                        item.Selected = true;
                    }
                }
            }
            finally
            {
                // EndUpdate in finally keeps the list view from staying frozen if reading the
                // formats throws.
                lvwPorts.EndUpdate();
            }
        }

        /// <summary>
        /// Enables the Tokens and Format Editor pages; called on every change of the format or
        /// unit-mode list.
        /// </summary>
        private void ConfigureTabs()
        {
            TabPage2.Enabled = true;
            TabPage3.Enabled = true;
        }

        /// <summary>
        /// Copies every field of the selected format into its control. Does nothing when no format
        /// is selected. Each assignment below can raise the control's change event; m_isLoading
        /// keeps those handlers from writing the values straight back into the format.
        /// </summary>
        private void LoadStreamData()
        {
            if (m_currentStreamFormat != null)
            {
                m_isLoading = true;

                LoadListControl(streamFormatList, (SerialCommandList) m_currentStreamFormat["STRM.FORMAT"]);
                // FindStringExact returns -1 when the stored value is not among the listed
                // choices, which leaves the combo box with no selection.
                streamFormatList.SelectedIndex = streamFormatList.FindStringExact(m_currentStreamFormat["STRM.FORMAT"].ToString());

                LoadListControl(streamUnitModeList, (SerialCommandList) m_currentStreamFormat["STRM.UNITS"]);
                streamUnitModeList.SelectedIndex = streamUnitModeList.FindStringExact(m_currentStreamFormat["STRM.UNITS"].ToString());

                txtPrimaryUnits.Text = m_currentStreamFormat["STRM.PRI"].ToString();
                txtSecondaryUnits.Text = m_currentStreamFormat["STRM.SEC"].ToString();
                txtGross.Text = m_currentStreamFormat["STRM.GROSS"].ToString();
                txtNet.Text = m_currentStreamFormat["STRM.NET"].ToString();
                txtTare.Text = m_currentStreamFormat["STRM.TARE"].ToString();
                txtOK.Text = m_currentStreamFormat["STRM.OK"].ToString();
                txtInvalid.Text = m_currentStreamFormat["STRM.INVALID"].ToString();
                txtMotion.Text = m_currentStreamFormat["STRM.MOTION"].ToString();
                txtRange.Text = m_currentStreamFormat["STRM.RANGE"].ToString();
                txtCenterOfZero.Text = m_currentStreamFormat["STRM.ZERO"].ToString();

                txtFormat.Text = m_currentStreamFormat["STRM.CUSTOM"].ToString();
                // Puts the caret at the end so the next toolbar token is appended rather than
                // inserted at the start.
                txtFormat.SelectionStart = txtFormat.Text.Length;

                LoadListControl(cboPositivePolarity, (SerialCommandList) m_currentStreamFormat["STRM.POS"]);
                cboPositivePolarity.SelectedIndex = cboPositivePolarity.FindStringExact(m_currentStreamFormat["STRM.POS"].ToString());

                LoadListControl(cboNegativePolarity, (SerialCommandList) m_currentStreamFormat["STRM.NEG"]);
                cboNegativePolarity.SelectedIndex = cboNegativePolarity.FindStringExact(m_currentStreamFormat["STRM.NEG"].ToString());


                m_isLoading = false;
            }
        }

        /// <summary>
        /// Passed to SendToIndicator as its per-command error callback; it answers false for every
        /// command it is given.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command) => false;

        /// <summary>
        /// Loads the saved custom formats and shows them in lstFormats. The XML reader is tried
        /// first; if it throws, the same open stream is rewound and read as a binary ArrayList
        /// through UserStreamBinder, then wrapped in CustomStreams. When the file is missing from
        /// the common data folder, a copy shipped beside the application is copied there and the
        /// method calls itself once, now finding the file.
        /// </summary>
        private void LoadUserStreams()
        {
            var path = Path.Combine(Application.CommonAppDataPath, USER_STREAM_FILENAME);
            if (File.Exists(path))
            {
                try
                {
                    var stream = new FileStream(path, FileMode.Open);
                    try
                    {
                        var serializer = new XmlSerializer(typeof (CustomStreams));
                        m_userStreams = (CustomStreams) serializer.Deserialize(stream);
                        stream.Close();
                        // Clearing the reference tells the fallback below that the XML read
                        // already succeeded and closed the stream.
                        stream = null;
                    }
                    catch
                    {
                        try
                        {
                            var bformatter = new BinaryFormatter();
                            try
                            {
                                if (stream != null)
                                {
                                    stream.Seek(0, SeekOrigin.Begin);
                                    // Simple assembly format lets a file written under another
                                    // assembly version still bind; the binder then limits which
                                    // types may be created.
                                    bformatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                                    bformatter.Binder = new UserStreamBinder();
                                    m_loadedStreams = (ArrayList) bformatter.Deserialize(stream);
                                    stream.Close();
                                }
                                // Runs even when stream is null, wrapping whatever m_loadedStreams
                                // already holds.
                                m_userStreams = new CustomStreams(m_loadedStreams);
                            }
                            catch (Exception ex1)
                            {
                                // A failed binary read is only traced; no message is shown and
                                // m_userStreams keeps its previous value.
                                Trace.WriteLine(ex1.ToString());
                                if (stream != null) stream.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.ToString());
                            MessageBox.Show(Resources.StreamControl_LoadUserStreams_Unable_to_load_the_list_of_custom_stream_formats_);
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
                // Built by plain concatenation, so Support.AppPath must already end with a
                // directory separator for this to name the file.
                var source = Support.AppPath + USER_STREAM_FILENAME;
                if (File.Exists(source))
                {
                    try
                    {
                        File.Copy(source, path);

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
            // When no file could be read the list box is left untouched; a null collection also
            // keeps the save buttons on their empty-collection paths.
            if (m_userStreams != null)
            {
                lstFormats.Items.Clear();
                lstFormats.Items.AddRange(m_userStreams.ToArray());
            }
        }

        /// <summary>
        /// Limits binary deserialization to types from three assemblies: the one holding
        /// UserStream, this one, and the core library. Types from the first two are accepted as
        /// found; core-library types are accepted only when their element type is primitive, string
        /// or ArrayList. Any other type, or a name that does not resolve, throws
        /// SerializationException and aborts the whole read. Example: "System.String[]" unwraps to
        /// string and passes, while "System.Collections.Hashtable" is refused.
        /// </summary>
        private sealed class UserStreamBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple name is compared, so version, culture and public key token in
                // the stored assembly name are ignored.
                var name = new System.Reflection.AssemblyName(assemblyName).Name;
                foreach (var assembly in new[] {typeof (UserStream).Assembly, typeof (StreamControl).Assembly, typeof (object).Assembly})
                {
                    if (assembly.GetName().Name != name) continue;
                    var type = assembly.GetType(typeName, false);
                    var element = type;
                    while (element != null && element.IsArray) element = element.GetElementType();
                    if (element != null && (assembly != typeof (object).Assembly || element.IsPrimitive || element == typeof (string) || element == typeof (ArrayList)))
                    {
                        return type;
                    }
                }
                throw new System.Runtime.Serialization.SerializationException("Type not permitted: " + typeName);
            }
        }

        /// <summary>
        /// Always writes XML and FileMode.Create truncates the old file, so a file first read
        /// through the binary fallback becomes XML after the next save. Failures are traced and
        /// reported in a message box.
        /// </summary>
        private void SaveUserStreams()
        {
            try
            {
                var serializer = new XmlSerializer(typeof (CustomStreams));
                var stream = new FileStream(Path.Combine(Application.CommonAppDataPath, USER_STREAM_FILENAME), FileMode.Create);
                serializer.Serialize(stream, m_userStreams);
                stream.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                MessageBox.Show(Resources.StreamControl_SaveUserStreams_Unable_to_save_the_list_of_custom_stream_formats_);
            }
        }

        /// <summary>
        /// Builds the drop-down menus for the polarity, mode and units buttons. Each item's text
        /// starts with the token it inserts, and ChildMenuItem_Click cuts that token back out of
        /// the text, so the "&lt;...&gt;" prefix must stay first in the caption.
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
            m_polarityMenu = new ContextMenu(new[] {m_activePolarity, m_grossPolarity, m_netPolarity, m_tarePolarity});
            tbbPolarity.DropDownMenu = m_polarityMenu;

            m_activeMode = new MenuItem("<M> " + Resources.StreamControl_InitializeToolbar_Active_Mode);
            m_activeMode.Click += ChildMenuItem_Click;
            m_grossMode = new MenuItem("<MG> " + Resources.StreamControl_InitializeToolbar_Gross_Mode);
            m_grossMode.Click += ChildMenuItem_Click;
            m_netMode = new MenuItem("<MN> " + Resources.StreamControl_InitializeToolbar_Net_Mode);
            m_netMode.Click += ChildMenuItem_Click;
            m_tareMode = new MenuItem("<MT> " + Resources.StreamControl_InitializeToolbar_Tare_Mode);
            m_tareMode.Click += ChildMenuItem_Click;
            m_modeMenu = new ContextMenu(new[] {m_activeMode, m_grossMode, m_netMode, m_tareMode});
            tbbMode.DropDownMenu = m_modeMenu;

            m_activeUnits = new MenuItem("<U> " + Resources.StreamControl_InitializeToolbar_Active_Units);
            m_activeUnits.Click += ChildMenuItem_Click;
            m_primaryUnits = new MenuItem("<UP> " + Resources.StreamControl_InitializeToolbar_Primary_Units);
            m_primaryUnits.Click += ChildMenuItem_Click;
            m_secondaryUnits = new MenuItem("<US> " + Resources.StreamControl_InitializeToolbar_Secondary_Units);
            m_secondaryUnits.Click += ChildMenuItem_Click;
            m_tertiaryUnits = new MenuItem("<UT> " + Resources.StreamControl_InitializeToolbar_Tertiary_Units);
            m_tertiaryUnits.Click += ChildMenuItem_Click;
            m_unitsMenu = new ContextMenu(new[] {m_activeUnits, m_primaryUnits, m_secondaryUnits});
            tbbUnits.DropDownMenu = m_unitsMenu;
        }

        /// <summary>
        /// Replaces the current selection in the format box, or inserts at the caret when nothing
        /// is selected; the resulting TextChanged pushes the new text into "STRM.CUSTOM".
        /// </summary>
        private void InsertToken(string token)
        {
            txtFormat.SelectedText = token;
        }

        /// <summary>
        /// None tears down whichever helper editor is showing; each other value creates one editor
        /// on the Format Editor tab.
        /// </summary>
        private enum ChildEditorStates
        {
            None,
            Help,
            Bits,
            Ascii,
            Weight
        }

        /// <summary>
        /// Creates or disposes the helper editor under the format box. The create branches do not
        /// remove an existing editor, so callers pass None first, as toolBar1_ButtonClick does.
        /// Bits and Weight read the help file path through m_currentStreamFormat, so they need a
        /// selected format. Every editor gets the same bounds, just below the toolbar panel.
        /// </summary>
        private void ChildController(ChildEditorStates state)
        {
            switch (state)
            {
                case ChildEditorStates.Ascii:
                    asciiEditorControl = new AsciiEditorControl(true)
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
                    var helpfilePath = m_currentStreamFormat.Indicator.HelpFilePath;
                    bitEditor = new BitEditorControl(helpfilePath)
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
                    var helpfile = m_currentStreamFormat.Indicator.HelpFilePath;

                    weightEditor = new WeightEditorControl(helpfile)
                    {
                        Location = new Point(18, 120),
                        Size = new Size(440, 264),
                        BackColor = Color.Transparent
                    };
                    TabPage3.Controls.Add(weightEditor);
                    weightEditor.Parent = TabPage3;
                    weightEditor.InsertToken += weightEditorControl_InsertToken;
                    break;
                // Unhooks each editor's insert event before disposing it so a disposed editor can
                // no longer insert tokens.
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
        /// Keeps the title banner's tiled background in step with the application settings.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Takes the caption up to and including the first "&gt;" as the token. Example:
        /// "&lt;PG&gt; Gross Polarity" gives IndexOf 3, so Substring(0, 4) inserts "&lt;PG&gt;". A
        /// caption without "&gt;" inserts nothing but still returns focus to the format box.
        /// </summary>
        private void ChildMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = (MenuItem) sender;
            var num = menuItem.Text.IndexOf(">", 0, StringComparison.Ordinal);
            if (num >= 0)
            {
                InsertToken(menuItem.Text.Substring(0, num + 1));
            }
            txtFormat.Focus();
        }

        /// <summary>
        /// Branches on the button's position in toolBar1.Buttons, so reordering the buttons in
        /// InitializeComponent changes what each click does. Positions 0 to 3 and 6 to 7 insert
        /// fixed tokens; 4, 5, 8 and 10 swap the helper editor. Position 9 is the separator and
        /// does nothing.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch (toolBar1.Buttons.IndexOf(e.Button))
            {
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
                default:
                    switch (toolBar1.Buttons.IndexOf(e.Button))
                    {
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
                        case 10:
                            ChildController(ChildEditorStates.None);
                            ChildController(ChildEditorStates.Help);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Switches the screen to the clicked format, using the command suffix stored in the item's
        /// Tag. An empty selection, which a list view reports while changing selection, leaves the
        /// current format in place.
        /// </summary>
        private void lvwFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwPorts.SelectedItems.Count > 0)
            {
                var item = lvwPorts.SelectedItems[0];
                var format = item.Tag as string;
                if (format != null)
                {
                    m_currentStreamFormat = m_indicator.StreamFormats.GetStreamFormat(format);
                    LoadStreamData();
                }
            }
        }

        /// <summary>
        /// Carriage return and line feed get named tokens; any other code is written as three
        /// zero-padded digits, for example 9 becomes "&lt;009&gt;" and 65 becomes "&lt;065&gt;".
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
                InsertToken($"<{args.asciiValue:000}>");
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
        /// Index 2 is the Format Editor page, the third page added to tabSections, so showing it
        /// puts the caret in the format box.
        /// </summary>
        private void tabSections_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabSections.SelectedIndex == 2)
            {
                txtFormat.Focus();
            }
        }

        /// <summary>
        /// Marks the Return key handled so the multiline format box keeps its text on one line.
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
        /// Swallowing '\r' here is what actually stops a carriage return from being typed into the
        /// format text.
        /// </summary>
        private void txtFormat_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the selected saved format into the current stream format and refreshes the
        /// screen. Does nothing when no custom formats were loaded.
        /// </summary>
        private void btnLoadFormat_Click(object sender, EventArgs e)
        {
            if (m_userStreams != null)
            {
                if (lstFormats.SelectedIndex != -1)
                {
                    var format = lstFormats.SelectedIndex;
                    if (format >= 0)
                    {
                        m_userStreams[format].SetStreamData(m_currentStreamFormat);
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
        /// Keeps the name before removal for the confirmation message, then saves and reloads from
        /// disk so the list box shows what was actually written.
        /// </summary>
        private void btnDeleteFormat_Click(object sender, EventArgs e)
        {
            if (m_userStreams != null)
            {
                if (lstFormats.SelectedIndex != -1)
                {
                    var format = lstFormats.SelectedIndex;
                    if (format >= 0)
                    {
                        var formatName = m_userStreams[format].ToString();

                        m_userStreams.RemoveAt(format);
                        SaveUserStreams();
                        LoadUserStreams();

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
        /// Overwrites the selected saved entry with the current format and redraws the list so a
        /// changed name shows. With no collection loaded it falls back to Save As.
        /// </summary>
        private void btnSaveFormat_Click(object sender, EventArgs e)
        {
            if (m_userStreams != null)
            {
                if (lstFormats.SelectedIndex != -1)
                {
                    var format = lstFormats.SelectedIndex;
                    if (format >= 0)
                    {
                        m_userStreams[format].Update(m_currentStreamFormat);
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
        /// Asks for a name and appends a new saved format built from the current one. An empty or
        /// cancelled answer stores nothing; a name already in the list is added again as a separate
        /// entry.
        /// </summary>
        private void btnSaveFormatAs_Click(object sender, EventArgs e)
        {
            if (m_userStreams == null)
            {
                m_userStreams = new CustomStreams();
            }
            var formatName = InputBox.Show(this, Resources.StreamControl_btnSaveFormatAs_Click_Save_Stream_Format_As, Resources.StreamControl_btnSaveFormatAs_Click_Enter_a_name_for_the_new_format_, "");
            if (!string.IsNullOrEmpty(formatName))
            {
                var item = new UserStream(formatName, m_currentStreamFormat);
                m_userStreams.Add(item);
                lstFormats.Items.Clear();
                lstFormats.Items.AddRange(m_userStreams.ToArray());
                SaveUserStreams();
            }
        }

        /// <summary>
        /// Stores the control's displayed text as the command value, the same human-readable form
        /// LoadListControl put in the list.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading && m_currentStreamFormat != null && control != null)
            {
                m_currentStreamFormat[command].Value = control.Text;
            }
        }

        /// <summary>
        /// An assignment that throws leaves the stored value unchanged and puts an "Invalid Value"
        /// marker beside the box; the next accepted value clears it.
        /// </summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && m_currentStreamFormat != null && box != null)
            {
                try
                {
                    m_currentStreamFormat[command].Value = box.Text;
                    errorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    errorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    errorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// On leaving a box, its text is rewritten from the stored value in the current culture, so
        /// an invalid entry is replaced by the last accepted value and its error marker is cleared.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (!m_isLoading && m_currentStreamFormat != null && box != null)
            {
                box.Text = m_currentStreamFormat[command].ToString(System.Globalization.CultureInfo.CurrentCulture);
                errorProvider1.SetError(box, string.Empty);
            }
        }

        private void cboPositivePolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "STRM.POS");
        }

        private void cboNegativePolarity_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "STRM.NEG");
        }

        private void txtPrimaryUnits_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.PRI");
        }

        private void txtPrimaryUnits_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.PRI");
        }

        private void txtSecondaryUnits_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.SEC");
        }

        private void txtSecondaryUnits_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.SEC");
        }

        private void txtGross_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.GROSS");
        }

        private void txtGross_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.GROSS");
        }

        private void txtTare_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.TARE");
        }

        private void txtTare_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.TARE");
        }

        private void txtNet_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.NET");
        }

        private void txtNet_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.NET");
        }

        private void txtMotion_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.MOTION");
        }

        private void txtMotion_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.MOTION");
        }

        private void txtRange_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.RANGE");
        }

        private void txtRange_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.RANGE");
        }

        private void txtOK_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.OK");
        }

        private void txtOK_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.OK");
        }

        private void txtInvalid_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.INVALID");
        }

        private void txtInvalid_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.INVALID");
        }

        private void txtFormat_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.CUSTOM");
        }

        /// <summary>
        /// Enables the other tabs before storing the choice; the enabling happens even while
        /// LoadStreamData is filling the list.
        /// </summary>
        private void streamFormatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigureTabs();
            HandleListControlIndexChange(sender as ListControl, "STRM.FORMAT");
        }

        private void streamUnitModeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigureTabs();
            HandleListControlIndexChange(sender as ListControl, "STRM.UNITS");
        }

        private void txtCenterOfZero_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "STRM.ZERO");
        }

        private void txtCenterOfZero_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "STRM.ZERO");
        }

        /// <summary>
        /// Designer-built layout. The order of buttons added to toolBar1 fixes the indices
        /// toolBar1_ButtonClick switches on, and the order of pages added to tabSections fixes the
        /// index tabSections_SelectedIndexChanged checks.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StreamControl));
            panel1 = new Panel();
            lblTitle = new TileLabel();
            panel2 = new Panel();
            tabSections = new TabControl();
            tabPage4 = new TabPage();
            streamUnitModeList = new ComboBox();
            label8 = new Label();
            streamFormatList = new ComboBox();
            label17 = new Label();
            TabPage2 = new TabPage();
            txtCenterOfZero = new TextBox();
            label18 = new Label();
            separatorLine2 = new SeparatorLine();
            separatorLine1 = new SeparatorLine();
            txtInvalid = new TextBox();
            txtRange = new TextBox();
            txtOK = new TextBox();
            txtMotion = new TextBox();
            label9 = new Label();
            label10 = new Label();
            label11 = new Label();
            label12 = new Label();
            txtNet = new TextBox();
            txtTare = new TextBox();
            txtSecondaryUnits = new TextBox();
            txtGross = new TextBox();
            txtPrimaryUnits = new TextBox();
            label7 = new Label();
            label5 = new Label();
            label6 = new Label();
            label2 = new Label();
            label3 = new Label();
            cboNegativePolarity = new ComboBox();
            cboPositivePolarity = new ComboBox();
            Label4 = new Label();
            Label13 = new Label();
            TabPage3 = new TabPage();
            panel3 = new Panel();
            txtFormat = new TextBox();
            toolBar1 = new ToolBar();
            tbbPolarity = new ToolBarButton();
            tbbUnits = new ToolBarButton();
            tbbMode = new ToolBarButton();
            tbbStatus = new ToolBarButton();
            tbbBits = new ToolBarButton();
            tbbWeight = new ToolBarButton();
            tbbCR = new ToolBarButton();
            tbbLF = new ToolBarButton();
            tbbASCII = new ToolBarButton();
            toolBarButton11 = new ToolBarButton();
            tbbHelp = new ToolBarButton();
            imageList1 = new ImageList(components);
            TabPage1 = new TabPage();
            btnSaveFormatAs = new Button();
            btnSaveFormat = new Button();
            btnDeleteFormat = new Button();
            btnLoadFormat = new Button();
            label1 = new Label();
            lstFormats = new ListBox();
            errorProvider1 = new ErrorProvider(components);
            panel4 = new Panel();
            splVSplitter = new Splitter();
            lvwPorts = new ListView();
            imageList2 = new ImageList(components);
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            tabSections.SuspendLayout();
            tabPage4.SuspendLayout();
            TabPage2.SuspendLayout();
            TabPage3.SuspendLayout();
            panel3.SuspendLayout();
            TabPage1.SuspendLayout();
            ((ISupportInitialize)(errorProvider1)).BeginInit();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(lblTitle);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(856, 36);
            panel1.TabIndex = 2;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = SystemColors.ControlDark;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lblTitle.ForeColor = SystemColors.ControlLightLight;
            lblTitle.Image = ((Image)(resources.GetObject("lblTitle.Image")));
            lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            lblTitle.ImeMode = ImeMode.NoControl;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(856, 32);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "Stream Formats";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            panel2.AutoScroll = true;
            panel2.Controls.Add(tabSections);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(134, 4);
            panel2.Name = "panel2";
            panel2.Size = new Size(714, 472);
            panel2.TabIndex = 3;
            // 
            // tabSections
            // 
            tabSections.Controls.Add(tabPage4);
            tabSections.Controls.Add(TabPage2);
            tabSections.Controls.Add(TabPage3);
            tabSections.ItemSize = new Size(49, 18);
            tabSections.Location = new Point(3, 3);
            tabSections.Name = "tabSections";
            tabSections.SelectedIndex = 0;
            tabSections.Size = new Size(484, 420);
            tabSections.TabIndex = 1;
            tabSections.SelectedIndexChanged += tabSections_SelectedIndexChanged;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(streamUnitModeList);
            tabPage4.Controls.Add(label8);
            tabPage4.Controls.Add(streamFormatList);
            tabPage4.Controls.Add(label17);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new Padding(3);
            tabPage4.Size = new Size(476, 394);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "General";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // streamUnitModeList
            // 
            streamUnitModeList.DropDownStyle = ComboBoxStyle.DropDownList;
            streamUnitModeList.FormattingEnabled = true;
            streamUnitModeList.Location = new Point(11, 72);
            streamUnitModeList.Name = "streamUnitModeList";
            streamUnitModeList.Size = new Size(222, 21);
            streamUnitModeList.TabIndex = 8;
            streamUnitModeList.SelectedIndexChanged += streamUnitModeList_SelectedIndexChanged;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(8, 56);
            label8.Name = "label8";
            label8.Size = new Size(92, 13);
            label8.TabIndex = 7;
            label8.Text = "Stream Unit Mode";
            // 
            // streamFormatList
            // 
            streamFormatList.DropDownStyle = ComboBoxStyle.DropDownList;
            streamFormatList.FormattingEnabled = true;
            streamFormatList.Location = new Point(11, 24);
            streamFormatList.Name = "streamFormatList";
            streamFormatList.Size = new Size(222, 21);
            streamFormatList.TabIndex = 1;
            streamFormatList.SelectedIndexChanged += streamFormatList_SelectedIndexChanged;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(8, 7);
            label17.Name = "label17";
            label17.Size = new Size(78, 13);
            label17.TabIndex = 6;
            label17.Text = "Stream Format";
            // 
            // TabPage2
            // 
            TabPage2.BackColor = Color.Transparent;
            TabPage2.Controls.Add(txtCenterOfZero);
            TabPage2.Controls.Add(label18);
            TabPage2.Controls.Add(separatorLine2);
            TabPage2.Controls.Add(separatorLine1);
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
            TabPage2.Location = new Point(4, 22);
            TabPage2.Name = "TabPage2";
            TabPage2.Size = new Size(476, 394);
            TabPage2.TabIndex = 1;
            TabPage2.Text = "Tokens";
            TabPage2.UseVisualStyleBackColor = true;
            TabPage2.Visible = false;
            // 
            // txtCenterOfZero
            // 
            txtCenterOfZero.Location = new Point(32, 356);
            txtCenterOfZero.Name = "txtCenterOfZero";
            txtCenterOfZero.Size = new Size(184, 21);
            txtCenterOfZero.TabIndex = 35;
            txtCenterOfZero.TextChanged += txtCenterOfZero_TextChanged;
            txtCenterOfZero.Leave += txtCenterOfZero_Leave;
            // 
            // label18
            // 
            label18.BackColor = Color.Transparent;
            label18.ImeMode = ImeMode.NoControl;
            label18.Location = new Point(32, 337);
            label18.Name = "label18";
            label18.Size = new Size(184, 16);
            label18.TabIndex = 34;
            label18.Text = "Center of Zero";
            // 
            // separatorLine2
            // 
            separatorLine2.BackColor = Color.Transparent;
            separatorLine2.ImeMode = ImeMode.NoControl;
            separatorLine2.Location = new Point(32, 227);
            separatorLine2.Name = "separatorLine2";
            separatorLine2.Size = new Size(416, 8);
            separatorLine2.TabIndex = 32;
            // 
            // separatorLine1
            // 
            separatorLine1.BackColor = Color.Transparent;
            separatorLine1.ImeMode = ImeMode.NoControl;
            separatorLine1.Location = new Point(32, 73);
            separatorLine1.Name = "separatorLine1";
            separatorLine1.Size = new Size(416, 8);
            separatorLine1.TabIndex = 31;
            // 
            // txtInvalid
            // 
            txtInvalid.Location = new Point(264, 306);
            txtInvalid.Name = "txtInvalid";
            txtInvalid.Size = new Size(184, 21);
            txtInvalid.TabIndex = 10;
            txtInvalid.TextChanged += txtInvalid_TextChanged;
            txtInvalid.Leave += txtInvalid_Leave;
            // 
            // txtRange
            // 
            txtRange.Location = new Point(32, 306);
            txtRange.Name = "txtRange";
            txtRange.Size = new Size(184, 21);
            txtRange.TabIndex = 5;
            txtRange.TextChanged += txtRange_TextChanged;
            txtRange.Leave += txtRange_Leave;
            // 
            // txtOK
            // 
            txtOK.Location = new Point(264, 258);
            txtOK.Name = "txtOK";
            txtOK.Size = new Size(184, 21);
            txtOK.TabIndex = 9;
            txtOK.TextChanged += txtOK_TextChanged;
            txtOK.Leave += txtOK_Leave;
            // 
            // txtMotion
            // 
            txtMotion.Location = new Point(32, 258);
            txtMotion.Name = "txtMotion";
            txtMotion.Size = new Size(184, 21);
            txtMotion.TabIndex = 4;
            txtMotion.TextChanged += txtMotion_TextChanged;
            txtMotion.Leave += txtMotion_Leave;
            // 
            // label9
            // 
            label9.BackColor = Color.Transparent;
            label9.ImeMode = ImeMode.NoControl;
            label9.Location = new Point(264, 290);
            label9.Name = "label9";
            label9.Size = new Size(184, 16);
            label9.TabIndex = 26;
            label9.Text = "Invalid";
            // 
            // label10
            // 
            label10.BackColor = Color.Transparent;
            label10.ImeMode = ImeMode.NoControl;
            label10.Location = new Point(32, 290);
            label10.Name = "label10";
            label10.Size = new Size(184, 16);
            label10.TabIndex = 25;
            label10.Text = "Range";
            // 
            // label11
            // 
            label11.BackColor = Color.Transparent;
            label11.ImeMode = ImeMode.NoControl;
            label11.Location = new Point(264, 242);
            label11.Name = "label11";
            label11.Size = new Size(184, 16);
            label11.TabIndex = 24;
            label11.Text = "OK";
            // 
            // label12
            // 
            label12.BackColor = Color.Transparent;
            label12.ImeMode = ImeMode.NoControl;
            label12.Location = new Point(32, 242);
            label12.Name = "label12";
            label12.Size = new Size(184, 16);
            label12.TabIndex = 23;
            label12.Text = "Motion";
            // 
            // txtNet
            // 
            txtNet.Location = new Point(264, 193);
            txtNet.Name = "txtNet";
            txtNet.Size = new Size(184, 21);
            txtNet.TabIndex = 8;
            txtNet.TextChanged += txtNet_TextChanged;
            txtNet.Leave += txtNet_Leave;
            // 
            // txtTare
            // 
            txtTare.Location = new Point(264, 145);
            txtTare.Name = "txtTare";
            txtTare.Size = new Size(184, 21);
            txtTare.TabIndex = 7;
            txtTare.TextChanged += txtTare_TextChanged;
            txtTare.Leave += txtTare_Leave;
            // 
            // txtSecondaryUnits
            // 
            txtSecondaryUnits.Location = new Point(32, 145);
            txtSecondaryUnits.Name = "txtSecondaryUnits";
            txtSecondaryUnits.Size = new Size(184, 21);
            txtSecondaryUnits.TabIndex = 2;
            txtSecondaryUnits.TextChanged += txtSecondaryUnits_TextChanged;
            txtSecondaryUnits.Leave += txtSecondaryUnits_Leave;
            // 
            // txtGross
            // 
            txtGross.Location = new Point(264, 97);
            txtGross.Name = "txtGross";
            txtGross.Size = new Size(184, 21);
            txtGross.TabIndex = 6;
            txtGross.TextChanged += txtGross_TextChanged;
            txtGross.Leave += txtGross_Leave;
            // 
            // txtPrimaryUnits
            // 
            txtPrimaryUnits.Location = new Point(32, 97);
            txtPrimaryUnits.Name = "txtPrimaryUnits";
            txtPrimaryUnits.Size = new Size(184, 21);
            txtPrimaryUnits.TabIndex = 1;
            txtPrimaryUnits.TextChanged += txtPrimaryUnits_TextChanged;
            txtPrimaryUnits.Leave += txtPrimaryUnits_Leave;
            // 
            // label7
            // 
            label7.BackColor = Color.Transparent;
            label7.ImeMode = ImeMode.NoControl;
            label7.Location = new Point(264, 177);
            label7.Name = "label7";
            label7.Size = new Size(184, 16);
            label7.TabIndex = 16;
            label7.Text = "Net";
            // 
            // label5
            // 
            label5.BackColor = Color.Transparent;
            label5.ImeMode = ImeMode.NoControl;
            label5.Location = new Point(264, 129);
            label5.Name = "label5";
            label5.Size = new Size(184, 16);
            label5.TabIndex = 14;
            label5.Text = "Tare";
            // 
            // label6
            // 
            label6.BackColor = Color.Transparent;
            label6.ImeMode = ImeMode.NoControl;
            label6.Location = new Point(32, 129);
            label6.Name = "label6";
            label6.Size = new Size(184, 16);
            label6.TabIndex = 13;
            label6.Text = "Secondary Units";
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.ImeMode = ImeMode.NoControl;
            label2.Location = new Point(264, 81);
            label2.Name = "label2";
            label2.Size = new Size(184, 16);
            label2.TabIndex = 12;
            label2.Text = "Gross";
            // 
            // label3
            // 
            label3.BackColor = Color.Transparent;
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new Point(32, 81);
            label3.Name = "label3";
            label3.Size = new Size(184, 16);
            label3.TabIndex = 11;
            label3.Text = "Primary Units";
            // 
            // cboNegativePolarity
            // 
            cboNegativePolarity.DropDownStyle = ComboBoxStyle.DropDownList;
            cboNegativePolarity.ItemHeight = 13;
            cboNegativePolarity.Location = new Point(264, 40);
            cboNegativePolarity.Name = "cboNegativePolarity";
            cboNegativePolarity.Size = new Size(184, 21);
            cboNegativePolarity.TabIndex = 10;
            cboNegativePolarity.SelectedIndexChanged += cboNegativePolarity_SelectedIndexChanged;
            // 
            // cboPositivePolarity
            // 
            cboPositivePolarity.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPositivePolarity.ItemHeight = 13;
            cboPositivePolarity.Location = new Point(32, 40);
            cboPositivePolarity.Name = "cboPositivePolarity";
            cboPositivePolarity.Size = new Size(184, 21);
            cboPositivePolarity.TabIndex = 0;
            cboPositivePolarity.SelectedIndexChanged += cboPositivePolarity_SelectedIndexChanged;
            // 
            // Label4
            // 
            Label4.BackColor = Color.Transparent;
            Label4.ImeMode = ImeMode.NoControl;
            Label4.Location = new Point(264, 24);
            Label4.Name = "Label4";
            Label4.Size = new Size(184, 16);
            Label4.TabIndex = 8;
            Label4.Text = "Negative Polarity";
            // 
            // Label13
            // 
            Label13.BackColor = Color.Transparent;
            Label13.ImeMode = ImeMode.NoControl;
            Label13.Location = new Point(32, 24);
            Label13.Name = "Label13";
            Label13.Size = new Size(184, 16);
            Label13.TabIndex = 7;
            Label13.Text = "Positive Polarity";
            // 
            // TabPage3
            // 
            TabPage3.BackColor = Color.Transparent;
            TabPage3.Controls.Add(panel3);
            TabPage3.Location = new Point(4, 22);
            TabPage3.Name = "TabPage3";
            TabPage3.Size = new Size(476, 394);
            TabPage3.TabIndex = 2;
            TabPage3.Text = "Format Editor";
            TabPage3.UseVisualStyleBackColor = true;
            TabPage3.Visible = false;
            // 
            // panel3
            // 
            panel3.BackColor = Color.Transparent;
            panel3.Controls.Add(txtFormat);
            panel3.Controls.Add(toolBar1);
            panel3.Location = new Point(18, 16);
            panel3.Name = "panel3";
            panel3.Size = new Size(440, 96);
            panel3.TabIndex = 1;
            // 
            // txtFormat
            // 
            txtFormat.HideSelection = false;
            txtFormat.Location = new Point(16, 48);
            txtFormat.MaxLength = 200;
            txtFormat.Multiline = true;
            txtFormat.Name = "txtFormat";
            txtFormat.ScrollBars = ScrollBars.Horizontal;
            txtFormat.Size = new Size(408, 40);
            txtFormat.TabIndex = 1;
            txtFormat.WordWrap = false;
            txtFormat.TextChanged += txtFormat_TextChanged;
            txtFormat.KeyDown += txtFormat_KeyDown;
            txtFormat.KeyPress += txtFormat_KeyPress;
            txtFormat.KeyUp += txtFormat_KeyUp;
            // 
            // toolBar1
            // 
            toolBar1.Appearance = ToolBarAppearance.Flat;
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
            toolBar1.ButtonSize = new Size(23, 22);
            toolBar1.Dock = DockStyle.None;
            toolBar1.DropDownArrows = true;
            toolBar1.ImageList = imageList1;
            toolBar1.ImeMode = ImeMode.NoControl;
            toolBar1.Location = new Point(8, 8);
            toolBar1.Name = "toolBar1";
            toolBar1.ShowToolTips = true;
            toolBar1.Size = new Size(424, 28);
            toolBar1.TabIndex = 0;
            toolBar1.ButtonClick += toolBar1_ButtonClick;
            // 
            // tbbPolarity
            // 
            tbbPolarity.ImageIndex = 6;
            tbbPolarity.Name = "tbbPolarity";
            tbbPolarity.Style = ToolBarButtonStyle.DropDownButton;
            tbbPolarity.ToolTipText = "Polarity";
            // 
            // tbbUnits
            // 
            tbbUnits.ImageIndex = 9;
            tbbUnits.Name = "tbbUnits";
            tbbUnits.Style = ToolBarButtonStyle.DropDownButton;
            tbbUnits.ToolTipText = "Units";
            // 
            // tbbMode
            // 
            tbbMode.ImageIndex = 5;
            tbbMode.Name = "tbbMode";
            tbbMode.Style = ToolBarButtonStyle.DropDownButton;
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
            toolBarButton11.Style = ToolBarButtonStyle.Separator;
            // 
            // tbbHelp
            // 
            tbbHelp.ImageIndex = 3;
            tbbHelp.Name = "tbbHelp";
            tbbHelp.ToolTipText = "Help";
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = Color.Transparent;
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
            // TabPage1
            // 
            TabPage1.BackColor = Color.Transparent;
            TabPage1.Controls.Add(btnSaveFormatAs);
            TabPage1.Controls.Add(btnSaveFormat);
            TabPage1.Controls.Add(btnDeleteFormat);
            TabPage1.Controls.Add(btnLoadFormat);
            TabPage1.Controls.Add(label1);
            TabPage1.Controls.Add(lstFormats);
            TabPage1.Font = new Font("Tahoma", 8.25F);
            TabPage1.Location = new Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Size = new Size(476, 394);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "Pre-Built Formats";
            TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSaveFormatAs
            // 
            btnSaveFormatAs.ImeMode = ImeMode.NoControl;
            btnSaveFormatAs.Location = new Point(128, 336);
            btnSaveFormatAs.Name = "btnSaveFormatAs";
            btnSaveFormatAs.Size = new Size(96, 32);
            btnSaveFormatAs.TabIndex = 5;
            btnSaveFormatAs.Text = "Save As...";
            btnSaveFormatAs.Click += btnSaveFormatAs_Click;
            // 
            // btnSaveFormat
            // 
            btnSaveFormat.ImeMode = ImeMode.NoControl;
            btnSaveFormat.Location = new Point(16, 336);
            btnSaveFormat.Name = "btnSaveFormat";
            btnSaveFormat.Size = new Size(96, 32);
            btnSaveFormat.TabIndex = 4;
            btnSaveFormat.Text = "Save Format";
            btnSaveFormat.Click += btnSaveFormat_Click;
            // 
            // btnDeleteFormat
            // 
            btnDeleteFormat.ImeMode = ImeMode.NoControl;
            btnDeleteFormat.Location = new Point(128, 296);
            btnDeleteFormat.Name = "btnDeleteFormat";
            btnDeleteFormat.Size = new Size(96, 32);
            btnDeleteFormat.TabIndex = 3;
            btnDeleteFormat.Text = "Delete Format";
            btnDeleteFormat.Click += btnDeleteFormat_Click;
            // 
            // btnLoadFormat
            // 
            btnLoadFormat.ImeMode = ImeMode.NoControl;
            btnLoadFormat.Location = new Point(16, 296);
            btnLoadFormat.Name = "btnLoadFormat";
            btnLoadFormat.Size = new Size(96, 32);
            btnLoadFormat.TabIndex = 2;
            btnLoadFormat.Text = "Load Format";
            btnLoadFormat.Click += btnLoadFormat_Click;
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new Point(8, 16);
            label1.Name = "label1";
            label1.Size = new Size(224, 112);
            label1.TabIndex = 1;
            label1.Text = "Select a Pre-Built format from the list or create your own format using the Tokens and Format Editor tabs.";
            // 
            // lstFormats
            // 
            lstFormats.Location = new Point(240, 16);
            lstFormats.Name = "lstFormats";
            lstFormats.Size = new Size(224, 355);
            lstFormats.TabIndex = 0;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // panel4
            // 
            panel4.BorderStyle = BorderStyle.Fixed3D;
            panel4.Controls.Add(panel2);
            panel4.Controls.Add(splVSplitter);
            panel4.Controls.Add(lvwPorts);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new Point(0, 36);
            panel4.Name = "panel4";
            panel4.Padding = new Padding(4);
            panel4.Size = new Size(856, 484);
            panel4.TabIndex = 4;
            // 
            // splVSplitter
            // 
            splVSplitter.Location = new Point(128, 4);
            splVSplitter.Name = "splVSplitter";
            splVSplitter.Size = new Size(6, 472);
            splVSplitter.TabIndex = 5;
            splVSplitter.TabStop = false;
            // 
            // lvwPorts
            // 
            lvwPorts.Dock = DockStyle.Left;
            lvwPorts.HeaderStyle = ColumnHeaderStyle.None;
            lvwPorts.HideSelection = false;
            lvwPorts.Location = new Point(4, 4);
            lvwPorts.Name = "lvwPorts";
            lvwPorts.Size = new Size(124, 472);
            lvwPorts.SmallImageList = imageList2;
            lvwPorts.Sorting = SortOrder.Ascending;
            lvwPorts.TabIndex = 4;
            lvwPorts.UseCompatibleStateImageBehavior = false;
            lvwPorts.View = View.List;
            lvwPorts.SelectedIndexChanged += lvwFormats_SelectedIndexChanged;
            // 
            // imageList2
            // 
            imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            imageList2.TransparentColor = Color.Magenta;
            imageList2.Images.SetKeyName(0, "");
            // 
            // StreamControl
            // 
            Controls.Add(panel4);
            Controls.Add(panel1);
            Font = new Font("Tahoma", 8.25F);
            Name = "StreamControl";
            Size = new Size(856, 520);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tabSections.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            TabPage2.ResumeLayout(false);
            TabPage2.PerformLayout();
            TabPage3.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            TabPage1.ResumeLayout(false);
            ((ISupportInitialize)(errorProvider1)).EndInit();
            panel4.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// Unsubscribing from the settings event drops the reference the long-lived settings object
        /// holds to this control through its handler.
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

        /// <summary>
        /// Source of the stream formats listed on the left; fixed for the life of the control.
        /// </summary>
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        /// <summary>
        /// Drop-down menu items whose caption prefix is the token inserted into the format box.
        /// </summary>
        private MenuItem m_activeMode;
        private MenuItem m_activePolarity;
        private MenuItem m_activeUnits;
        /// <summary>
        /// Format all editing, printing and syncing act on; null until a list-view item is
        /// selected.
        /// </summary>
        private StreamFormat m_currentStreamFormat;
        private MenuItem m_grossMode;
        private MenuItem m_grossPolarity;
        /// <summary>
        /// True while LoadStreamData fills the controls, so change handlers do not write values
        /// back into the format.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Raw list read by the binary fallback in LoadUserStreams before it is wrapped in
        /// CustomStreams.
        /// </summary>
        private ArrayList m_loadedStreams;
        private ContextMenu m_modeMenu;
        private MenuItem m_netMode;
        private MenuItem m_netPolarity;
        private ContextMenu m_polarityMenu;
        private MenuItem m_primaryUnits;
        /// <summary>
        /// Text view of the format; non-null only while the text view is shown.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private MenuItem m_secondaryUnits;
        private MenuItem m_tareMode;
        private MenuItem m_tarePolarity;
        private MenuItem m_tertiaryUnits;
        private ContextMenu m_unitsMenu;
        /// <summary>
        /// Saved custom formats shown in lstFormats; null until a file is read or Save As creates
        /// one.
        /// </summary>
        private CustomStreams m_userStreams;
        /// <summary>
        /// Helper editors for the Format Editor tab; at most one is meant to exist at a time,
        /// managed by ChildController.
        /// </summary>
        private AsciiEditorControl asciiEditorControl;
        private BitEditorControl bitEditor;
        private Button btnDeleteFormat;
        private Button btnLoadFormat;
        private Button btnSaveFormat;
        private Button btnSaveFormatAs;
        private ComboBox cboNegativePolarity;
        private ComboBox cboPositivePolarity;
        private IContainer components;
        private ErrorProvider errorProvider1;
        private ImageList imageList1;
        private ImageList imageList2;
        private Label label1;
        internal Label label10;
        internal Label label11;
        internal Label label12;
        internal Label Label13;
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
        internal Splitter splVSplitter;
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

        /// <summary>
        /// Custom formats file name, used both under the common application data folder and beside
        /// the application as the copy source.
        /// </summary>
        private const string USER_STREAM_FILENAME = "streams680.dat";
    }
}
