/*
 * Lets the user view and edit the settings of one analog output at a time, chosen from a list
 * built from the AnalogOutCollection passed to the constructor. Picking an entry stores that
 * output in _analogOut, and LoadData copies its ALG.* command values into list boxes and text
 * boxes. The change handlers write each edit straight back to the same command object, and the
 * _isLoading flag keeps them quiet while LoadData fills the controls. The sync, reset and print
 * interfaces act on the selected output or the collection and then reload the screen. A text view
 * can replace the editing controls with a RichTextBox of the collection's text data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev680.v1.Base;
namespace EVTADOR.Revolution.rev680.v1.Analog
{
    /// <summary>
    /// Class that is responsible for displaying and reading/writing Analog Information in the indicator
    /// </summary>
    public class AnalogControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Answers false for every command it is given; SendToIndicator receives this method as its
        /// error handler.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        #region IChildView Members

        /// <summary>
        /// Switches between the editing controls and a text view, with layout suspended so the four
        /// visibility changes and the control swap are laid out once. ControllerGraphics disposes
        /// any text box and shows the editors again. Any other view builds the RichTextBox only
        /// when none exists, so moving between two non-graphics views keeps the first text box. Its
        /// text is a snapshot taken when it is created, and later edits appear only after switching
        /// to graphics and back.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // The text box is removed from Panel2 before it is disposed, and the field is
                    // then set to null so the next text view builds a fresh one.
                    Panel2.Controls.Remove(m_rtfTextView);

                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
                splVSplitter.Visible = true;
                entityList.Visible = true;
                panel3.Visible = true;

            }
            else if (m_rtfTextView == null)
            {
                tabSections.Visible = false;
                splVSplitter.Visible = false;
                entityList.Visible = false;
                panel3.Visible = false;

                m_rtfTextView = new RichTextBox();

                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;

                Panel2.Controls.Add(m_rtfTextView);

                // The text comes from the whole collection, not only from the selected output.
                String sTextData = _outputs.GetTextViewData();

                m_rtfTextView.Text = sTextData;

                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }

            ResumeLayout();
        }
        #endregion

        #region IClipboard Members

        /// <summary>
        /// When the focused control is not a TextBoxBase, the lifted comparison null &gt; 0 is
        /// false, so copy and cut are offered only for a non-empty text selection.
        /// </summary>
        bool IClipboard.CanCopy => (ActiveControl as TextBoxBase)?.SelectionLength > 0;

        bool IClipboard.CanCut => (ActiveControl as TextBoxBase)?.SelectionLength > 0;

        /// <summary>
        /// A null data object gives null == true, which is false, so paste is not offered.
        /// </summary>
        bool IClipboard.CanPaste => Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;

        bool IClipboard.CanUndo => (ActiveControl as TextBoxBase)?.CanUndo ?? false;

        void IClipboard.Copy()
        {
            if ((ActiveControl as TextBoxBase)?.SelectionLength > 0)
            {
                ((TextBoxBase) ActiveControl).Copy();
            }
        }

        void IClipboard.Cut()
        {
            if ((ActiveControl as TextBoxBase)?.SelectionLength > 0)
            {
                ((TextBoxBase) ActiveControl).Cut();
            }
        }

        void IClipboard.Paste()
        {
            // Checks again at call time because the focused control or the clipboard may have
            // changed since CanPaste was read.
            if ((ActiveControl is TextBoxBase) &&
               Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                ((TextBoxBase) ActiveControl).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if ((ActiveControl as TextBoxBase)?.CanUndo == true)
            {
                ((TextBoxBase) ActiveControl).Undo();
            }
        }

        #endregion

        /// <summary>
        /// The output whose commands the controls currently show and edit; it stays null until a
        /// list entry is selected.
        /// </summary>
        private AnalogOut _analogOut;
        /// <summary>
        /// Set only for the length of LoadData so the change events raised by filling the controls
        /// are not written back as user edits.
        /// </summary>
        private bool _isLoading;
        private readonly AnalogOutCollection _outputs;
        private AppSettings _settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogControl" /> class.
        /// </summary>
        /// <param name="outputs">The outputs.</param>
        public AnalogControl(AnalogOutCollection outputs)
        {
            // The designer controls must exist before lblTitle is styled, and _outputs must be set
            // before LoadChildren enumerates it.
            InitializeComponent();
            _settings = AppSettings.Create();
            _settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;
            _outputs = outputs;
            LoadChildren();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the entityList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void entityList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection also raises this event with no selected items; in that case
            // the previously chosen output stays in _analogOut.
            if (entityList.SelectedItems.Count > 0)
            {
                // The tag holds the output's CommandSuffix, which LoadChildren stored as the
                // lookup key for GetChild.
                var key = entityList.SelectedItems[0].Tag as string;
                if (!string.IsNullOrEmpty(key))
                {
                    _analogOut = _outputs.GetChild(key);
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Print data is taken from the whole collection rather than from the selected output.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint) _outputs).GetPrintData(pc);
        }

        /// <summary>
        /// Reloads the defaults.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults) _analogOut).ReloadDefaults();
            // Shows the restored values, with _isLoading suppressing write-back.
            LoadData();
        }

        /// <summary>
        /// Loads the children.
        /// </summary>
        private void LoadChildren()
        {
            // BeginUpdate and EndUpdate batch the redraws, and the finally block ends the update
            // even if enumeration throws.
            entityList.BeginUpdate();

            try
            {
                entityList.Items.Clear();
                foreach (AnalogOut analogOut in _outputs)
                {
                    // entityList sorts ascending by this text, so for example "Analog Output #10"
                    // is listed before "Analog Output #2".
                    var listItem = new ListViewItem(string.Format("Analog Output {0}", analogOut.CommandSuffix), 0);
                    listItem.Tag = analogOut.CommandSuffix;
                    entityList.Items.Add(listItem);
                    // Preselects the output whose suffix is "#1", so that entry starts out
                    // highlighted.
                    if (analogOut.CommandSuffix == "#1")
                    {
                        listItem.Selected = true;
                    }
                }
            }
            finally
            {
                entityList.EndUpdate();
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            // Setting SelectedIndex and Text below raises the same events that handle user edits,
            // and this flag makes those handlers skip the write.
            _isLoading = true;
            LoadList(lstErrorAction, (SerialCommandList) _analogOut["ALG.ERRACT"]);
            // FindStringExact returns -1 when the stored value matches no entry, and that index
            // leaves the list with no selection.
            lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(_analogOut["ALG.ERRACT"].Value.ToString());

            LoadList(modeList, (SerialCommandList) _analogOut["ALG.MODE"]);
            modeList.SelectedIndex = modeList.FindStringExact(_analogOut["ALG.MODE"].Value.ToString());

            LoadList(outputList, (SerialCommandList) _analogOut["ALG.OUTPUT"]);
            outputList.SelectedIndex = outputList.FindStringExact(_analogOut["ALG.OUTPUT"].Value.ToString());
            // Min and Max are shown with the current culture so that the double.Parse in their
            // TextChanged handlers reads them back the same way.
            txtMin.Text = _analogOut["ALG.MIN"].ToString(CultureInfo.CurrentCulture);
            txtMax.Text = _analogOut["ALG.MAX"].ToString(CultureInfo.CurrentCulture);

            LoadList(sourceList, (SerialCommandList) _analogOut["ALG.SOURCE"]);
            sourceList.SelectedIndex = sourceList.FindStringExact(_analogOut["ALG.SOURCE"].Value.ToString());

            txtTweakZero.Text = _analogOut["ALG.TWZERO"].ToString(CultureInfo.CurrentCulture);
            txtTweakSpan.Text = _analogOut["ALG.TWSPAN"].ToString(CultureInfo.CurrentCulture);

            _isLoading = false;
        }

        /// <summary>
        /// Loads the list.
        /// </summary>
        /// <param name="listControl">The list control.</param>
        /// <param name="command">The command.</param>
        /// <exception cref="System.ApplicationException">Control type must be a listbox or combobox</exception>
        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            // Only ListBox and ComboBox expose BeginUpdate and an Items collection here, so every
            // other ListControl is rejected.
            if (listControl is ListBox)
            {
                var listBox = listControl as ListBox;
                listBox.BeginUpdate();
                // Clearing first stops the entries from doubling each time LoadData runs for
                // another output.
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
            }
            else if (listControl is ComboBox)
            {
                var comboBox = listControl as ComboBox;
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                comboBox.EndUpdate();
            }
            else
            {
                throw new ApplicationException("Control type must be a listbox or combobox");
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lstErrorAction control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void lstErrorAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen entry's display text, the same human-readable form that LoadList
            // filled the list with.
            if (!_isLoading)
            {
                _analogOut["ALG.ERRACT"].Value = lstErrorAction.Text;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the modeList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void modeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _analogOut["ALG.MODE"].Value = modeList.Text;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the outputList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void outputList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _analogOut["ALG.OUTPUT"].Value = outputList.Text;
            }
        }

        /// <summary>
        /// Handles the SettingsChanged event of the _settings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Applies the tile settings again so the title follows changes made while the control
            // is open.
            lblTitle.TileImage = _settings.TileBackgrounds;
            lblTitle.TileImageIndex = _settings.TileImageIndex;
        }

        /// <summary>
        /// Gets the from indicator.
        /// </summary>
        /// <param name="indicatorComm">The indicator comm.</param>
        /// <returns></returns>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // With no output selected, returns false without touching the indicator.
            if(_analogOut != null)
            {
                // Only the selected output is read. LoadData then runs whatever the result is, so
                // the screen shows whatever values the output now holds.
                var bResult = _analogOut.GetFromIndicator(indicatorComm, true);
                LoadData();
                return bResult;
            }
            return false;
        }

        /// <summary>
        /// Sends to indicator.
        /// </summary>
        /// <param name="indicatorComm">The indicator comm.</param>
        /// <returns></returns>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // With no output selected, returns false without contacting the indicator.
            return _analogOut == null ? false : _analogOut.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
        }

        /// <summary>
        /// Handles the Leave event of the txtMax control.
        /// </summary>
        private void txtMax_Leave(object sender, EventArgs e)
        {
            // On leaving the box the text is reset to the stored value, so an entry that was
            // rejected goes back to the last accepted one. When the text changes, TextChanged runs
            // again and clears the error.
            txtMax.Text = _analogOut["ALG.MAX"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Handles the TextChanged event of the txtMax control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void txtMax_TextChanged(object sender, EventArgs e)
        {
            // Any exception is caught, whether from parsing or from storing the value, and it
            // marks the box instead of reaching the user.
            try
            {
                if (!_isLoading)
                {
                    // Each keystroke is parsed and stored. For example, "12.5" under a culture
                    // that uses a period as the decimal point stores 12.5, while "12." followed by
                    // "abc" stores nothing new and shows the error.
                    _analogOut["ALG.MAX"].Value = double.Parse(txtMax.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtMax, string.Empty);
                }
            }
            catch
            {
                // The icon is placed on the left of the box; clearing the error on the next good
                // parse hides it again.
                ErrorProvider1.SetIconAlignment(txtMax, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMax, "Value out of range");
            }
        }

        /// <summary>
        /// Handles the Leave event of the txtMin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void txtMin_Leave(object sender, EventArgs e)
        {
            txtMin.Text = _analogOut["ALG.MIN"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Handles the TextChanged event of the txtMin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void txtMin_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isLoading)
                {
                    // Min follows the same rules as Max: it is parsed with the current culture on
                    // every change and marked when it fails.
                    _analogOut["ALG.MIN"].Value = double.Parse(txtMin.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtMin, string.Empty);
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtMin, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMin, "Value out of range");
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the sourceList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void sourceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                _analogOut["ALG.SOURCE"].Value = sourceList.Text;
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtTweakZero control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void txtTweakZero_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isLoading)
                {
                    // Whole numbers only. "1.5" fails to parse, and 99999999999 overflows int;
                    // both end in the catch block.
                    _analogOut["ALG.TWZERO"].Value = int.Parse(txtTweakZero.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtTweakZero, string.Empty);
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtTweakZero, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtTweakZero, "Value out of range");
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the txtTweakSpan control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void txtTweakSpan_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_isLoading)
                {
                    // Parsed like Tweak Zero, as a current-culture int on each change.
                    _analogOut["ALG.TWSPAN"].Value = int.Parse(txtTweakSpan.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtTweakSpan, string.Empty);
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtTweakSpan, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtTweakSpan, "Value out of range");
            }
        }

        /// <summary>
        /// Handles the Leave event of the txtTweakZero control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void txtTweakZero_Leave(object sender, EventArgs e)
        {
            // Like the Min and Max boxes, rewrites the box from the stored value on focus loss,
            // which drops text that was rejected.
            txtTweakZero.Text = _analogOut["ALG.TWZERO"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Handles the Leave event of the txtTweakSpan control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void txtTweakSpan_Leave(object sender, EventArgs e)
        {
            txtTweakSpan.Text = _analogOut["ALG.TWSPAN"].ToString(CultureInfo.CurrentCulture);
        }


        /// <summary>
        /// Holds the text view while one is shown and is null while the editing controls are
        /// visible.
        /// </summary>
        private RichTextBox m_rtfTextView;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstErrorAction;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox txtMin;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox txtMax;
        internal System.Windows.Forms.ListBox modeList;
        internal System.Windows.Forms.Label label8;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ListBox outputList;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Splitter splVSplitter;
        internal System.Windows.Forms.ListView entityList;
        private System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.ListBox sourceList;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox txtTweakSpan;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox txtTweakZero;
        internal System.Windows.Forms.Label label3;
        /// <summary>
        /// Builds the layout: a title strip docked at the top and a bordered panel filling the
        /// rest. Inside that panel, entityList is docked left, beside a splitter and a panel that
        /// holds the tab of editors. The method also attaches every change and Leave handler used
        /// above. Its constructor call comes before any of those handlers can need _outputs,
        /// because no entry is selected until LoadChildren runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.txtTweakSpan = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTweakZero = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.sourceList = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.outputList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.modeList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstErrorAction = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.entityList = new System.Windows.Forms.ListView();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtTweakZero = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTweakSpan = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(846, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(846, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Analog Output";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.panel3);
            this.Panel2.Controls.Add(this.splVSplitter);
            this.Panel2.Controls.Add(this.entityList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(846, 509);
            this.Panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(134, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(704, 497);
            this.panel3.TabIndex = 5;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.txtTweakSpan);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.txtTweakZero);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.sourceList);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.outputList);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.modeList);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.txtMax);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.txtMin);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.lstErrorAction);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // txtTweakSpan
            // 
            this.txtTweakSpan.Location = new System.Drawing.Point(255, 234);
            this.txtTweakSpan.Name = "txtTweakSpan";
            this.txtTweakSpan.Size = new System.Drawing.Size(184, 21);
            this.txtTweakSpan.TabIndex = 15;
            this.txtTweakSpan.TextChanged += new System.EventHandler(this.txtTweakSpan_TextChanged);
            this.txtTweakSpan.Leave += new System.EventHandler(this.txtTweakSpan_Leave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(252, 217);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(193, 18);
            this.label6.TabIndex = 14;
            this.label6.Text = "Tweak Span (0-65535)";
            // 
            // txtTweakZero
            // 
            this.txtTweakZero.Location = new System.Drawing.Point(25, 234);
            this.txtTweakZero.Name = "txtTweakZero";
            this.txtTweakZero.Size = new System.Drawing.Size(184, 21);
            this.txtTweakZero.TabIndex = 13;
            this.txtTweakZero.TextChanged += new System.EventHandler(this.txtTweakZero_TextChanged);
            this.txtTweakZero.Leave += new System.EventHandler(this.txtTweakZero_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(25, 217);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 18);
            this.label3.TabIndex = 12;
            this.label3.Text = "Tweak Zero (0-65535)";
            // 
            // sourceList
            // 
            this.sourceList.Location = new System.Drawing.Point(25, 112);
            this.sourceList.Name = "sourceList";
            this.sourceList.Size = new System.Drawing.Size(184, 30);
            this.sourceList.TabIndex = 7;
            this.sourceList.SelectedIndexChanged += new System.EventHandler(this.sourceList_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(22, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 18);
            this.label7.TabIndex = 6;
            this.label7.Text = "Source";
            // 
            // outputList
            // 
            this.outputList.Location = new System.Drawing.Point(25, 40);
            this.outputList.Name = "outputList";
            this.outputList.Size = new System.Drawing.Size(184, 43);
            this.outputList.TabIndex = 5;
            this.outputList.SelectedIndexChanged += new System.EventHandler(this.outputList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(22, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "Output Type";
            // 
            // modeList
            // 
            this.modeList.Location = new System.Drawing.Point(25, 173);
            this.modeList.Name = "modeList";
            this.modeList.Size = new System.Drawing.Size(184, 30);
            this.modeList.TabIndex = 1;
            this.modeList.SelectedIndexChanged += new System.EventHandler(this.modeList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(25, 156);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 18);
            this.label8.TabIndex = 0;
            this.label8.Text = "Mode";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(255, 173);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(184, 21);
            this.txtMax.TabIndex = 11;
            this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
            this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(252, 156);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(193, 18);
            this.label5.TabIndex = 10;
            this.label5.Text = "Maximum Value Tracked  (+/-9999999)";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(255, 112);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(184, 21);
            this.txtMin.TabIndex = 9;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(252, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(193, 18);
            this.label4.TabIndex = 8;
            this.label4.Text = "Minimum Value Tracked  (+/-9999999 )";
            // 
            // lstErrorAction
            // 
            this.lstErrorAction.Location = new System.Drawing.Point(255, 40);
            this.lstErrorAction.Name = "lstErrorAction";
            this.lstErrorAction.Size = new System.Drawing.Size(184, 43);
            this.lstErrorAction.TabIndex = 3;
            this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(252, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Error Action";
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 497);
            this.splVSplitter.TabIndex = 4;
            this.splVSplitter.TabStop = false;
            // 
            // entityList
            // 
            this.entityList.Dock = System.Windows.Forms.DockStyle.Left;
            this.entityList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.entityList.HideSelection = false;
            this.entityList.Location = new System.Drawing.Point(4, 4);
            this.entityList.Name = "entityList";
            this.entityList.Size = new System.Drawing.Size(124, 497);
            this.entityList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.entityList.TabIndex = 0;
            this.entityList.UseCompatibleStateImageBehavior = false;
            this.entityList.View = System.Windows.Forms.View.List;
            this.entityList.SelectedIndexChanged += new System.EventHandler(this.entityList_SelectedIndexChanged);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // txtTweakZero
            // 
            this.txtTweakZero.Location = new System.Drawing.Point(25, 234);
            this.txtTweakZero.Name = "txtTweakZero";
            this.txtTweakZero.Size = new System.Drawing.Size(184, 21);
            this.txtTweakZero.TabIndex = 13;
            this.txtTweakZero.TextChanged += new System.EventHandler(this.txtTweakZero_TextChanged);
            this.txtTweakZero.Leave += new System.EventHandler(this.txtTweakZero_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(25, 217);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 18);
            this.label3.TabIndex = 12;
            this.label3.Text = "Tweak Zero (0-65535)";
            // 
            // txtTweakSpan
            // 
            this.txtTweakSpan.Location = new System.Drawing.Point(255, 234);
            this.txtTweakSpan.Name = "txtTweakSpan";
            this.txtTweakSpan.Size = new System.Drawing.Size(184, 21);
            this.txtTweakSpan.TabIndex = 15;
            this.txtTweakSpan.TextChanged += new System.EventHandler(this.txtTweakSpan_TextChanged);
            this.txtTweakSpan.Leave += new System.EventHandler(this.txtTweakSpan_Leave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(252, 217);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(193, 18);
            this.label6.TabIndex = 14;
            this.label6.Text = "Tweak Span (0-65535)";
            // 
            // AnalogControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "AnalogControl";
            this.Size = new System.Drawing.Size(846, 545);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Detaching the SettingsChanged handler removes the settings object's reference to this
        /// control, so no further setting changes reach a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    // Disposes the designer components container, which owns ErrorProvider1.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
