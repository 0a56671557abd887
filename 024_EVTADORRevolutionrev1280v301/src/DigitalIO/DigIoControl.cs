/*
 * Shows and edits an indicator's digital I/O settings, one slot at a time. The constructor fills a
 * list with one entry per slot. Choosing an entry makes that slot current, clears the tab page,
 * and builds rows of editors for the slot's kind: onboard, relay card or add-on card. Each row has
 * a label, a drop-down of allowed values and an alias text box, and the current values are then
 * loaded into the drop-downs. Edits are written straight into the slot's parameters, found by the
 * key each editor keeps in its Tag. The m_isLoading flag stops values pushed in by code from being
 * written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Properties;

namespace EVTADOR.Revolution.rev1280.v301.DigitalIO
{
    /// <summary>
    /// Sending to and getting from the indicator act on the current slot only. Printing, the text
    /// view and reloading defaults use the whole collection.
    /// </summary>
    public class DigIoControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        private readonly DigitalIoCollection m_digitalIoCollection;
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        
        /// <summary>
        /// Slot being edited; null until a list entry is selected. LoadData, LoadControls and the
        /// editor handlers return early on null, but SendToIndicator and GetFromIndicator
        /// dereference it without a check, so a slot must be selected before they run.
        /// </summary>
        private DigitalIo m_currentDio;
        /// <summary>
        /// True while code, not the user, is putting values into editors, so the change handlers
        /// skip writing those values back into the parameters.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Non-null only while the plain-text view is shown; SetView creates and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        
        internal Panel Panel1;
        private ErrorProvider ErrorProvider1;
        internal TileLabel lblTitle;

        private Panel panel2;
        private ListView slotsListView;
        private Splitter splitter1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Panel panel3;
        private Panel panel4;
        private IContainer components;

        public DigIoControl(Indicator indicator)
        {
            // Raised before any controls exist, so change events fired while the view is being
            // built are not written into the parameters.
            m_isLoading = true;
            InitializeComponent();
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
            
            m_indicator = indicator;
            m_digitalIoCollection = m_indicator.DigitalIo;
            // InitControls adds the slot entries. LoadData below does nothing unless a selection
            // has already set m_currentDio.
            InitControls();
            LoadData();
            m_isLoading = false;
        }
        
        #region private methods

        /// <summary>
        /// Pushes the current slot's parameter values into the drop-downs built by LoadControls, so
        /// it must run after them. Alias boxes are not touched here; they get their text when they
        /// are built.
        /// </summary>
        private void LoadData()
        {
            if (m_currentDio == null)
                return;
            m_isLoading = true;
            string controlName;
            // The suffix "#0" marks the onboard slot. The branch chosen here must match the one in
            // LoadControls, because controls are looked up by the names the builders gave them.
            if (m_currentDio.CommandSuffix == "#0")
            {
                for (int i = 0; i < DigitalIo.MAX_ONBOARD_IO; i++)
                {
                    controlName = String.Format("onboardCombo{0}", i);
                    // Linear search of the page's controls for the one with the expected name. For
                    // i = 0 that is "onboardCombo0", paired with the parameter key "DIO.1#0".
                    for (int ctrl = 0; ctrl < tabPage1.Controls.Count; ctrl++)
                    {
                        Control control = tabPage1.Controls[ctrl];
                        if (control.Name == controlName)
                        {
                            ((ComboBox)control).SelectedIndex =
                                ((ComboBox)control).FindStringExact(
                                    m_currentDio[String.Format("DIO.{0}#0", (i + 1))]
                                        .ToString());
                            // FindStringExact returns -1 when the parameter's text matches no list
                            // entry, which leaves the drop-down with no selection.
                            break;
                        }
                    }
                }
            }
            else
            {
                // Relay and add-on cards build keys the same way, "DIO." + (i + 1) + suffix, and
                // differ only in row count and control names.
                if (m_currentDio.IsRelayCard)
                {
                    for (int i = 0; i < DigitalIo.MAX_RELAY_IO; i++)
                    {
                        controlName = String.Format("relayCombo{0}", i);
                        for (int ctrl = 0; ctrl < tabPage1.Controls.Count; ctrl++)
                        {
                            Control control = tabPage1.Controls[ctrl];
                            if (control.Name == controlName)
                            {
                                ((ComboBox)control).SelectedIndex =
                                    ((ComboBox)control).FindStringExact(
                                        m_currentDio[String.Format("DIO.{0}{1}", (i + 1), m_currentDio.CommandSuffix)]
                                            .ToString());
                                break;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < DigitalIo.MAX_ADDON_IO; i++)
                    {
                        controlName = String.Format("addonCombo{0}", i);
                        for (int ctrl = 0; ctrl < tabPage1.Controls.Count; ctrl++)
                        {
                            Control control = tabPage1.Controls[ctrl];
                            if (control.Name == controlName)
                            {
                                ((ComboBox)control).SelectedIndex =
                                    ((ComboBox)control).FindStringExact(
                                        m_currentDio[String.Format("DIO.{0}{1}", (i + 1), m_currentDio.CommandSuffix)]
                                            .ToString());
                                break;
                            }
                        }
                    }
                }
            }
            m_isLoading = false;
        }

        /// <summary>
        /// Builds MAX_RELAY_IO rows on tabPage1, each 32 pixels below the last, starting at y = 12;
        /// row 2 sits at 12 + 2 * 32 = 76. The columns are the label at x = 24, the drop-down at
        /// 130, the alias label at 295 and the alias box at 350.
        /// </summary>
        private void BuildRelayCardControls()
        {
            for (int i = 0; i < DigitalIo.MAX_RELAY_IO; i++)
            {
                Label lbl = new Label();
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(24, 12 + (i * 32));
                lbl.Name = String.Format("Relay (Slot {0}) #{1}", m_currentDio.CommandSuffix, (i + 1));
                lbl.Size = new Size(100, 21);
                lbl.TabIndex = 0;
                lbl.Text = String.Format(Resources.DigIoControl_LoadControls_DIO__Slot, m_currentDio.CommandSuffix, (i + 1));
                lbl.TextAlign = ContentAlignment.MiddleLeft;

                tabPage1.Controls.Add(lbl);

                // Key of the slot parameter for this row. The same string goes into the combo's
                // Tag, so cboDigIn_SelectedIndexChanged can find the parameter again.
                String paramName = String.Format("DIO.{0}{1}", (i+1), m_currentDio.CommandSuffix);
                ComboBox cbo = new ComboBox
                {
                    Tag = paramName,
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    Location = new Point(130, 12 + (i * 32)),
                    Name = "relayCombo" + i,
                    Size = new Size(150, 21),
                    TabIndex = i,
                    MaxDropDownItems = 20
                };
                // The drop-down has no items and no selection yet, and its name must be
                // "relayCombo" + i for LoadData to find it.
                cbo.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;

                tabPage1.Controls.Add(cbo);
                // The parameter is cast to SerialCommandList to get its list of allowed values;
                // any other parameter type throws here.
                LoadList(cbo, (SerialCommandList)m_currentDio[paramName]);

                lbl = new Label();
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(295, 12 + (i * 32));
                lbl.Name = "relayAlias" + (i + 1);
                lbl.Size = new Size(50, 21);
                lbl.TabIndex = 0;
                lbl.Text = Resources.DigIoControl_LoadControls_Alias;
                lbl.TextAlign = ContentAlignment.MiddleLeft;

                tabPage1.Controls.Add(lbl);

                // Alias parameters use the key "DIO.ALIAS." + (i + 1) + suffix.
                paramName = String.Format("DIO.ALIAS.{0}{1}", (i + 1), m_currentDio.CommandSuffix);
                TextBox aliasEntry = new TextBox
                {
                    Location = new Point(350, 12 + (i * 32)),
                    Name = "relayEntry" + i,
                    Size = new Size(80, 21),
                    TabIndex = i,
                    Tag = paramName,
                    Text = m_currentDio[paramName].ToString()
                };

                tabPage1.Controls.Add(aliasEntry);
                // Hooked after Text is set in the initializer, so the initial value is not written
                // back into the parameter.
                aliasEntry.TextChanged += aliasEntry_TextChanged;
                aliasEntry.Leave += aliasEntry_Leave;
                aliasEntry.Tag = paramName;
            }
        }

        /// <summary>
        /// Same row layout as the relay builder, but with MAX_ONBOARD_IO rows and keys fixed to the
        /// "#0" suffix. Here the drop-down is filled before it is added to the page.
        /// </summary>
        private void BuildOnboardControls()
        {
            for (int i = 0; i < DigitalIo.MAX_ONBOARD_IO; i++)
            {
                Label lbl = new Label();
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(24, 12 + (i * 32));
                lbl.Name = String.Format("DIO (onboard) #{0}", (i + 1));
                lbl.Size = new Size(100, 21);
                lbl.TabIndex = 0;
                lbl.Text = String.Format(Resources.DigIoControl_LoadControls_DIO__onboard, (i + 1));
                lbl.TextAlign = ContentAlignment.MiddleLeft;

                tabPage1.Controls.Add(lbl);

                ComboBox cbo = new ComboBox();
                string paramName = string.Format("DIO.{0}#0", i + 1);
                LoadList(cbo, (SerialCommandList)m_currentDio[paramName]);
                cbo.Tag = paramName;
                cbo.DropDownStyle = ComboBoxStyle.DropDownList;
                cbo.Location = new Point(130, 12 + (i * 32));
                cbo.Name = String.Format("onboardCombo{0}", i);
                cbo.Size = new Size(150, 21);
                cbo.TabIndex = i;
                cbo.MaxDropDownItems = 20;
                cbo.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;

                tabPage1.Controls.Add(cbo);

                lbl = new Label();
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(295, 12 + (i * 32));
                lbl.Name = "alias" + (i + 1);
                lbl.Size = new Size(50, 21);
                lbl.TabIndex = 0;
                lbl.Text = Resources.DigIoControl_LoadControls_Alias;
                lbl.TextAlign = ContentAlignment.MiddleLeft;

                tabPage1.Controls.Add(lbl);

                paramName = String.Format("DIO.ALIAS.{0}#0", (i + 1));
                TextBox aliasEntry = new TextBox
                {
                    Location = new Point(350, 12 + (i * 32)),
                    Name = "aliasEntry" + i,
                    Size = new Size(80, 21),
                    TabIndex = i,
                    Text = m_currentDio[paramName].ToString()
                };
                
                tabPage1.Controls.Add(aliasEntry);
                aliasEntry.TextChanged += aliasEntry_TextChanged;
                aliasEntry.Leave += aliasEntry_Leave;
                // Tag is set after the handlers are attached but before any user edit, and both
                // handlers depend on it to find the parameter.
                aliasEntry.Tag = paramName;
            }
        }

        /// <summary>
        /// Same row layout for add-on I/O cards: MAX_ADDON_IO rows, with names prefixed "addon" so
        /// they match LoadData's add-on branch.
        /// </summary>
        private void BuildDioCardControls()
        {
            for (int i = 0; i < DigitalIo.MAX_ADDON_IO; i++)
            {
                Label lbl = new Label();
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(24, 12 + (i * 32));
                lbl.Name = String.Format("DIO (Slot {0}) #{1}", m_currentDio.CommandSuffix, (i + 1));
                lbl.Size = new Size(100, 21);
                lbl.TabIndex = 0;
                lbl.Text = String.Format(Resources.DigIoControl_LoadControls_DIO__Slot, m_currentDio.CommandSuffix, (i + 1));
                lbl.TextAlign = ContentAlignment.MiddleLeft;

                tabPage1.Controls.Add(lbl);

                String paramName = String.Format("DIO.{0}{1}", (i+1), m_currentDio.CommandSuffix);
                ComboBox cbo = new ComboBox
                {
                    Tag = paramName,
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    Location = new Point(130, 12 + (i * 32)),
                    Name = "addonCombo" + i,
                    Size = new Size(150, 21),
                    TabIndex = i,
                    MaxDropDownItems = 20
                };
                cbo.SelectedIndexChanged += cboDigIn_SelectedIndexChanged;

                tabPage1.Controls.Add(cbo);
                LoadList(cbo, (SerialCommandList)m_currentDio[paramName]);

                lbl = new Label();
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(295, 12 + (i * 32));
                lbl.Name = "addonAlias" + (i + 1);
                lbl.Size = new Size(50, 21);
                lbl.TabIndex = 0;
                lbl.Text = Resources.DigIoControl_LoadControls_Alias;
                lbl.TextAlign = ContentAlignment.MiddleLeft;

                tabPage1.Controls.Add(lbl);

                paramName = String.Format("DIO.ALIAS.{0}{1}", (i + 1), m_currentDio.CommandSuffix);
                TextBox aliasEntry = new TextBox
                {
                    Location = new Point(350, 12 + (i * 32)),
                    Name = "addonEntry" + i,
                    Size = new Size(80, 21),
                    TabIndex = i,
                    Tag = paramName,
                    Text = m_currentDio[paramName].ToString()
                };

                tabPage1.Controls.Add(aliasEntry);
                aliasEntry.TextChanged += aliasEntry_TextChanged;
                aliasEntry.Leave += aliasEntry_Leave;
                aliasEntry.Tag = paramName;
            }
        }
        
        /// <summary>
        /// Builds the editors for the current slot's kind. Callers clear the page first with
        /// ClearControls, or the new rows would overlap the old ones.
        /// </summary>
        private void LoadControls()
        {
            if (m_currentDio == null)
                return;
            try
            {
                tabPage1.SuspendLayout();
                // Layout suspension only defers layout. Turning off redraw also keeps the page
                // from repainting as each control is added.
                NativeMethods.SuspendDrawing(tabPage1);
                if (m_currentDio.CommandSuffix == "#0")
                {
                    BuildOnboardControls();
                }
                else
                {
                    if (m_currentDio.IsRelayCard)
                    {
                        BuildRelayCardControls();
                    }
                    else
                    {
                        BuildDioCardControls();
                    }
                }
            }
            finally
            {
                // Inside finally, so drawing and layout come back even if a builder throws, for
                // example on a failed SerialCommandList cast.
                NativeMethods.ResumeDrawing(tabPage1);

                tabPage1.ResumeLayout();
            }
        }
        
        /// <summary>
        /// When focus leaves an alias box, its text is reset to the parameter's stored value and
        /// the error icon is cleared. Text that the parameter rejected therefore reverts to the
        /// last accepted value.
        /// </summary>
        private void aliasEntry_Leave(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentDio == null)
                return;
            TextBox t = sender as TextBox;
            if (t != null)
            {
                string name = t.Tag.ToString();
                // Assigning Text raises TextChanged, which writes the same stored value back into
                // the parameter.
                t.Text = m_currentDio[name].ToString(CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(t, "");
            }
        }
        
        /// <summary>
        /// Runs on every keystroke, assigning the whole text to the parameter at once.
        /// </summary>
        private void aliasEntry_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentDio == null)
                return;
            TextBox t = sender as TextBox;
            if (t != null)
            {
                try
                {
                    string name = t.Tag.ToString();
                    m_currentDio[name].Value = t.Text;
                    ErrorProvider1.SetError(t, "");
                }
                catch
                {
                    // Any exception from the setter is shown as an error icon next to the box.
                    // Leaving the box later restores the stored value.
                    ErrorProvider1.SetError(t, "Value out of range");
                }
            }
        }

        private void InitControls()
        {
            // The typed range variable casts each collection element to DigitalIo, so a
            // non-DigitalIo element throws. The query is lazy and runs in the foreach below. Each
            // item's Tag holds its slot for the selection handler.
            IEnumerable<ListViewItem> items = from DigitalIo digitalIo in m_digitalIoCollection
                                              select
                                                  new ListViewItem((
                                                      digitalIo.IsRelayCard
                                                          ? "Relay Card Slot "
                                                          : "Digital IO Slot ")
                                                      + digitalIo.CommandSuffix)
                                                  {
                                                      Tag = digitalIo
                                                  };
            foreach (ListViewItem i in items)
            {
                slotsListView.Items.Add(i);
                // Selecting items is what drives slotsListView_SelectedIndexChanged, which sets
                // m_currentDio and builds the editors. Because the list is sorted ascending, its
                // display order may differ from the collection's order.
                i.Selected = true;
            }
        }

        /// <summary>
        /// Replaces the items of a ListBox or ComboBox with the command's human-readable values.
        /// Any other control type throws.
        /// </summary>
        private static void LoadList(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                // OfType<object> turns the array into object[] for AddRange and drops null
                // entries. Matching is done later by text, not by index.
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }
        
        /// <summary>
        /// Keeps the title tile in step with the application's tile settings while the control is
        /// alive.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
        
        /// <summary>
        /// Writes the selected entry's text, not its index, into the parameter. LoadData maps the
        /// parameter's text back to an entry with FindStringExact, so the round trip relies on
        /// those texts matching. Exceptions from the setter are not caught here.
        /// </summary>
        private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_currentDio == null)
                return;
            ComboBox c = sender as ComboBox;
            if (c != null)
            {
                string name = c.Tag.ToString();
                m_currentDio[name].Value = c.Text;
            }
        }
        private void slotsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection moves, the list first reports an empty selection. That event is
            // ignored, so the previous slot stays current until the new one arrives.
            if (slotsListView.SelectedItems.Count == 0)
                return;
            m_currentDio = (DigitalIo)slotsListView.SelectedItems[0].Tag;
            // Order matters: old rows are removed, new ones are built, and only then can LoadData
            // find the new drop-downs by name.
            ClearControls();
            LoadControls();
            LoadData();
        }
        
        private void ClearControls()
        {
            try
            {
                NativeMethods.SuspendDrawing(tabPage1);
                // Clear removes the controls from the page but does not dispose them, so the
                // removed controls are disposed afterwards.
                Control[] oldControls = new Control[tabPage1.Controls.Count];
                tabPage1.Controls.CopyTo(oldControls, 0);
                tabPage1.Controls.Clear();
                foreach (Control oldControl in oldControls)
                    oldControl.Dispose();
            }
            finally
            {
                NativeMethods.ResumeDrawing(tabPage1);
            }
        }

        /// <summary>
        /// WM_SETREDRAW is an on/off flag, not a counter, so one ResumeDrawing undoes any number of
        /// SuspendDrawing calls.
        /// </summary>
        private class NativeMethods
        {
            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);
            
            private const int WM_SETREDRAW = 11;

            public static void SuspendDrawing(Control parent)
            {
                // Reading Handle creates the window handle if it does not exist yet.
                SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
            }

            public static void ResumeDrawing(Control parent)
            {
                SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
                // Nothing is repainted while redraw is off, so Refresh forces the page to show its
                // current controls.
                parent.Refresh();
            }
        }
        
        #endregion

        /// <summary>
        /// Sends only the current slot, with an error callback that answers false to every error it
        /// gets. If that step fails, nothing is committed and false is returned.
        /// </summary>
        public bool SendToIndicator(IIndicatorComm indicatorComm)
        {
            bool success = m_currentDio.SendToIndicator(indicatorComm, new DownloadErrorHandlerCallback(s => false));
            if (!success)
                return false;
            try
            {
                // Exceptions from the commit command are traced and reported to the user, and
                // false is returned. Exceptions from the slot send above are not caught here.
                return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                MessageBox.Show(Resources.DigIoControl_ToIndicator_An_error_occurred_when_attempting_to_communicate_with_the_device__Check_the_connection_and_try_again_, Application.ProductName);
            }
            return false;
        }

        /// <summary>
        /// Reads the current slot from the device, then rebuilds the page so both the drop-down
        /// lists and their selections come from the fetched parameters. Returns true whatever the
        /// read did.
        /// </summary>
        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_currentDio.GetFromIndicator(indicatorComm, true);
            ClearControls();
            LoadControls();
            LoadData();
            return true;
        }

        /// <summary>
        /// Printing covers every slot in the collection, not just the current one.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_digitalIoCollection.GetPrintData(pc);
        }

        /// <summary>
        /// Switches between the editors and a read-only-looking text dump of all slots. Entering
        /// the text view when it is already shown does not refresh its data.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControlView)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // The text box is removed before the remaining children are made visible
                    // again, so it is not re-shown.
                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    foreach (Control control in panel2.Controls)
                        control.Visible = true;
                    m_rtfTextView = null;
                }
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D };
                    // Hidden before the text box is added, so the loop does not hide the text box
                    // itself.
                    foreach (Control control in panel2.Controls)
                        control.Visible = false;
                    panel2.Controls.Add(m_rtfTextView);
                    // Reads the same collection as m_digitalIoCollection, through the indicator.
                    string data = m_indicator.DigitalIo.GetTextViewData();
                    m_rtfTextView.Text = data;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        #region IClipboard Members

        void IClipboard.Cut()
        {
            // Clipboard commands act only when the focused control is a TextBoxBase: an alias box
            // or the text-view box. Drop-downs are not TextBoxBase, so these commands do nothing
            // for them.
            TextBoxBase box = ActiveControl as TextBoxBase;
            if (box != null && box.SelectionLength > 0)
            {
                box.Cut();
            }
        }

        void IClipboard.Copy()
        {
            TextBoxBase box = ActiveControl as TextBoxBase;
            if (box != null && box.SelectionLength > 0)
            {
                box.Copy();
            }
        }

        void IClipboard.Paste()
        {
            TextBoxBase box = ActiveControl as TextBoxBase;
            if (box != null)
            {
                IDataObject o = Clipboard.GetDataObject();
                // Pastes only when the clipboard holds text.
                if (o != null && o.GetDataPresent(DataFormats.Text))
                {
                    box.Paste();
                }
            }
        }

        void IClipboard.Undo()
        {
            TextBoxBase box = ActiveControl as TextBoxBase;
            if (box != null && box.CanUndo)
            {
                box.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                TextBoxBase box = ActiveControl as TextBoxBase;
                return box != null && box.SelectionLength > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var box = ActiveControl as TextBoxBase;
                return box != null && box.SelectionLength > 0;
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Checks only the clipboard contents, not the focused control. Paste still does
                // nothing unless a text box has focus.
                var o = Clipboard.GetDataObject();
                return o != null && o.GetDataPresent(DataFormats.Text);
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                TextBoxBase box = ActiveControl as TextBoxBase;
                return box != null && box.CanUndo;
            }
        }

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Resets every slot to its defaults, then refreshes the current slot's drop-down
        /// selections. Alias boxes keep the text they were built with until the slot is rebuilt.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_digitalIoCollection.ReloadDefaults();
            LoadData();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Docking runs from the last-added control to the first. Panel1 takes the top 36 pixels
        /// and panel2 fills the rest. Inside panel2, panel3 docks left at x = 4 with width 130, the
        /// splitter follows at 134 with width 5, and panel4 starts at 139.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DigIoControl));
            this.Panel1 = new Panel();
            this.lblTitle = new TileLabel();
            this.ErrorProvider1 = new ErrorProvider(this.components);
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.splitter1 = new Splitter();
            this.panel3 = new Panel();
            this.slotsListView = new ListView();
            this.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = DockStyle.Top;
            this.Panel1.Location = new Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(741, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.lblTitle.ForeColor = SystemColors.ControlLightLight;
            this.lblTitle.Image = ((Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(741, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Digital I/O";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(4);
            this.panel2.Size = new Size(741, 569);
            this.panel2.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tabControl1);
            this.panel4.Dock = DockStyle.Left;
            this.panel4.Location = new Point(139, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(534, 557);
            this.panel4.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(534, 557);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(526, 531);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Digital I/O";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitter1
            // 
            this.splitter1.Location = new Point(134, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(5, 557);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.slotsListView);
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Location = new Point(4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(130, 557);
            this.panel3.TabIndex = 2;
            // 
            // slotsListView
            // 
            this.slotsListView.Dock = DockStyle.Fill;
            this.slotsListView.HeaderStyle = ColumnHeaderStyle.None;
            this.slotsListView.HideSelection = false;
            this.slotsListView.Location = new Point(0, 0);
            this.slotsListView.MultiSelect = false;
            this.slotsListView.Name = "slotsListView";
            this.slotsListView.Size = new Size(130, 557);
            this.slotsListView.Sorting = SortOrder.Ascending;
            this.slotsListView.TabIndex = 0;
            this.slotsListView.UseCompatibleStateImageBehavior = false;
            this.slotsListView.View = View.List;
            this.slotsListView.SelectedIndexChanged += new EventHandler(this.slotsListView_SelectedIndexChanged);
            // 
            // DigIoControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "DigIoControl";
            this.Size = new Size(741, 605);
            this.Panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribes so the settings object no longer calls SettingsChanged on a
                // disposed control.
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
