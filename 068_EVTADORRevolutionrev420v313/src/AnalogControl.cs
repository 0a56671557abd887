/*
 * Edits one AnalogData object through a designer-built form. The constructor lays out the
 * controls, subscribes to settings changes and calls LoadData, which fills the list boxes, combo
 * boxes and text boxes from the object's lists and current values. While m_isLoading is set, the
 * change handlers do nothing. After that, every selection or text edit is written straight into
 * the object, and text that fails to convert shows an error icon instead. Interface members switch
 * to a rich-text view, reload defaults, print, exchange data with an indicator, and route
 * clipboard commands to the focused text box.
 */
#region "Imports"

using System;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Resources;
using EVTADOR.Windows.Forms;
using System.Windows.Forms;

#endregion

namespace EVTADOR.Revolution.rev420.v313
{
    public class AnalogControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region Fields

        /// <summary>
        /// Every handler reads from and writes to this object; it is set once in the constructor
        /// and never replaced.
        /// </summary>
        private AnalogData m_Analog;
        /// <summary>
        /// Built on demand by SetView for the text view; null while the form view is shown.
        /// </summary>
        private RichTextBox m_rtfTextView;
        /// <summary>
        /// True only while LoadData fills the controls. The SelectedIndexChanged and TextChanged
        /// events that filling raises then skip writing back, including a SelectedIndex of -1 whose
        /// SelectedItem is null.
        /// </summary>
        private bool m_isLoading;
        private AppSettings m_Settings;
        private ResourceManager m_Resources;
        /// <summary>
        /// Largest text length, in characters, that the KeyPress handlers of the minimum and
        /// maximum boxes let the user type past.
        /// </summary>
        private const int MAX_MIN_LIMIT = 8;
        /// <summary>
        /// Same length cap for the zero and span calibration boxes.
        /// </summary>
        private const int TWEAK_LIMIT = 7;


        #endregion

        #region Constructors

        #region Constructor

        /// <summary>
        /// The object must be assigned before LoadData, because LoadData reads all its lists and
        /// values; Dispose removes the SettingsChanged handler added here.
        /// </summary>
        public AnalogControl(AnalogData AnalogObj)
        {
            InitializeComponent();
            m_Resources = new ResourceManager(GetType());

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += SettingsChanged;

            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            m_Analog = AnalogObj;
            LoadData();
        }
        #endregion

        /// <summary>
        /// The settings handler is removed only on the disposing path, before the designer
        /// components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Settings.SettingsChanged -= SettingsChanged;
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Besides layout, this wires TextChanged, KeyPress and Leave for the four text boxes and
        /// SelectedIndexChanged for the three list boxes and two combo boxes; it also binds the
        /// ErrorProvider to this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.txtTWSpan = new System.Windows.Forms.TextBox();
            this.label7 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtTWZero = new System.Windows.Forms.TextBox();
            this.label6 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.label5 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.label4 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstOffset = new System.Windows.Forms.ListBox();
            this.label3 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstErrorAction = new System.Windows.Forms.ListBox();
            this.label2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.lstSource = new System.Windows.Forms.ListBox();
            this.label1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.minNegList = new System.Windows.Forms.ComboBox();
            this.maxNegList = new System.Windows.Forms.ComboBox();
            this.themedLabel1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.themedLabel2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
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
            this.Panel1.Size = new System.Drawing.Size(504, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Analog Output";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(504, 440);
            this.Panel2.TabIndex = 1;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.maxNegList);
            this.TabPage1.Controls.Add(this.minNegList);
            this.TabPage1.Controls.Add(this.themedLabel2);
            this.TabPage1.Controls.Add(this.themedLabel1);
            this.TabPage1.Controls.Add(this.txtTWSpan);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.txtTWZero);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.txtMax);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.txtMin);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.lstOffset);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.lstErrorAction);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.lstSource);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // txtTWSpan
            // 
            this.txtTWSpan.Location = new System.Drawing.Point(261, 302);
            this.txtTWSpan.Name = "txtTWSpan";
            this.txtTWSpan.Size = new System.Drawing.Size(184, 21);
            this.txtTWSpan.TabIndex = 17;
            this.txtTWSpan.TextChanged += new System.EventHandler(this.txtTWSpan_TextChanged);
            this.txtTWSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWSpan_KeyPress);
            this.txtTWSpan.Leave += new System.EventHandler(this.txtTWSpan_Leave);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(261, 286);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 18);
            this.label7.TabIndex = 16;
            this.label7.Text = "Span Calibration";
            // 
            // txtTWZero
            // 
            this.txtTWZero.Location = new System.Drawing.Point(261, 254);
            this.txtTWZero.Name = "txtTWZero";
            this.txtTWZero.Size = new System.Drawing.Size(184, 21);
            this.txtTWZero.TabIndex = 15;
            this.txtTWZero.TextChanged += new System.EventHandler(this.txtTWZero_TextChanged);
            this.txtTWZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWZero_KeyPress);
            this.txtTWZero.Leave += new System.EventHandler(this.txtTWZero_Leave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(261, 238);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 18);
            this.label6.TabIndex = 14;
            this.label6.Text = "Zero Calibration";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(264, 88);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(184, 21);
            this.txtMax.TabIndex = 9;
            this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
            this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMax_KeyPress);
            this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(264, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 18);
            this.label5.TabIndex = 8;
            this.label5.Text = "Maximum Value Tracked";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(264, 40);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(184, 21);
            this.txtMin.TabIndex = 7;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMin_KeyPress);
            this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(264, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 18);
            this.label4.TabIndex = 6;
            this.label4.Text = "Minimum Value Tracked";
            // 
            // lstOffset
            // 
            this.lstOffset.Location = new System.Drawing.Point(32, 256);
            this.lstOffset.Name = "lstOffset";
            this.lstOffset.Size = new System.Drawing.Size(184, 69);
            this.lstOffset.TabIndex = 5;
            this.lstOffset.SelectedIndexChanged += new System.EventHandler(this.lstOffset_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(32, 238);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "Offset";
            // 
            // lstErrorAction
            // 
            this.lstErrorAction.Location = new System.Drawing.Point(32, 144);
            this.lstErrorAction.Name = "lstErrorAction";
            this.lstErrorAction.Size = new System.Drawing.Size(184, 69);
            this.lstErrorAction.TabIndex = 3;
            this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(32, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Error Action";
            // 
            // lstSource
            // 
            this.lstSource.Location = new System.Drawing.Point(32, 40);
            this.lstSource.Name = "lstSource";
            this.lstSource.Size = new System.Drawing.Size(184, 69);
            this.lstSource.TabIndex = 1;
            this.lstSource.SelectedIndexChanged += new System.EventHandler(this.lstSource_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(32, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // minNegList
            // 
            this.minNegList.FormattingEnabled = true;
            this.minNegList.Location = new System.Drawing.Point(264, 144);
            this.minNegList.Name = "minNegList";
            this.minNegList.Size = new System.Drawing.Size(181, 21);
            this.minNegList.TabIndex = 11;
            this.minNegList.SelectedIndexChanged += new System.EventHandler(this.minNegList_SelectedIndexChanged);
            // 
            // maxNegList
            // 
            this.maxNegList.FormattingEnabled = true;
            this.maxNegList.Location = new System.Drawing.Point(264, 192);
            this.maxNegList.Name = "maxNegList";
            this.maxNegList.Size = new System.Drawing.Size(181, 21);
            this.maxNegList.TabIndex = 13;
            this.maxNegList.SelectedIndexChanged += new System.EventHandler(this.maxNegList_SelectedIndexChanged);
            // 
            // themedLabel1
            // 
            this.themedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel1.Location = new System.Drawing.Point(261, 128);
            this.themedLabel1.Name = "themedLabel1";
            this.themedLabel1.Size = new System.Drawing.Size(184, 18);
            this.themedLabel1.TabIndex = 10;
            this.themedLabel1.Text = "Minimum Negative";
            // 
            // themedLabel2
            // 
            this.themedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.themedLabel2.Location = new System.Drawing.Point(262, 174);
            this.themedLabel2.Name = "themedLabel2";
            this.themedLabel2.Size = new System.Drawing.Size(184, 18);
            this.themedLabel2.TabIndex = 12;
            this.themedLabel2.Text = "Maximum Negative";
            // 
            // AnalogControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "AnalogControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal EVTADOR.Windows.Forms.ThemedTabPage TabPage1;
        internal EVTADOR.Windows.Forms.ThemedLabel label1;
        internal System.Windows.Forms.ListBox lstSource;
        internal EVTADOR.Windows.Forms.ThemedLabel label2;
        internal System.Windows.Forms.ListBox lstErrorAction;
        internal EVTADOR.Windows.Forms.ThemedLabel label3;
        internal System.Windows.Forms.ListBox lstOffset;
        internal EVTADOR.Windows.Forms.ThemedLabel label4;
        internal System.Windows.Forms.TextBox txtMin;
        internal EVTADOR.Windows.Forms.ThemedLabel label5;
        internal System.Windows.Forms.TextBox txtMax;
        internal EVTADOR.Windows.Forms.ThemedLabel label6;
        internal System.Windows.Forms.TextBox txtTWZero;
        internal EVTADOR.Windows.Forms.ThemedLabel label7;
        internal System.Windows.Forms.TextBox txtTWSpan;
        /// <summary>
        /// Shows the "Value out of range" icon beside a text box whose text failed to convert, and
        /// clears it on the next successful parse.
        /// </summary>
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        private System.Windows.Forms.ComboBox maxNegList;
        private System.Windows.Forms.ComboBox minNegList;
        internal EVTADOR.Windows.Forms.ThemedLabel themedLabel2;
        internal EVTADOR.Windows.Forms.ThemedLabel themedLabel1;
        /// <summary>
        /// Owns the ErrorProvider, so disposing it in Dispose releases that too.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Callback for downloading terminal error
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            // Returns false for every command it receives; SendToIndicator passes it to the data
            // object as the download error callback.
            return false;
        }


        /// <summary>
        /// Load the data for this screen
        /// </summary>
        private void LoadData()
        {
            // Must be set before any Items or SelectedIndex change below, since each raises a
            // handler that would otherwise write into m_Analog.
            m_isLoading = true;

            //Load our object
            lstSource.Items.Clear();
            // Lists are cleared first so later calls, after ReloadDefaults or GetFromIndicator, do
            // not add duplicates; if FindStringExact finds no exact match it returns -1 and
            // nothing is selected.
            lstSource.Items.AddRange(m_Analog.Sources.HumanReadableArray);
            lstSource.SelectedIndex = lstSource.FindStringExact(m_Analog.Source);

            lstErrorAction.Items.Clear();
            lstErrorAction.Items.AddRange(m_Analog.ErrActions.HumanReadableArray);
            lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(m_Analog.ErrAction);

            lstOffset.Items.Clear();
            lstOffset.Items.AddRange(m_Analog.Offsets.HumanReadableArray);
            lstOffset.SelectedIndex = lstOffset.FindStringExact(m_Analog.Offset);

            this.minNegList.Items.Clear();
            // Both combo boxes take their items from the same MinMaxNegList but select different
            // stored values.
            minNegList.Items.AddRange(m_Analog.MinMaxNegList.HumanReadableArray);
            this.minNegList.SelectedIndex = minNegList.FindStringExact(m_Analog.MinNeg);

            this.maxNegList.Items.Clear();
            maxNegList.Items.AddRange(m_Analog.MinMaxNegList.HumanReadableArray);
            maxNegList.SelectedIndex = maxNegList.FindStringExact(m_Analog.MaxNeg);

            // Numbers are shown with default ToString formatting, the same culture that the
            // Convert calls in the TextChanged handlers parse with.
            txtMin.Text = m_Analog.Minimum.ToString();
            txtMax.Text = m_Analog.Maximum.ToString();
            txtTWZero.Text = m_Analog.TweakZero.ToString();
            txtTWSpan.Text = m_Analog.TweakSpan.ToString();

            m_isLoading = false;
        }

        /// <summary>
        /// Handles settings changed
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            // Repeats the constructor's title setup so the tile image follows settings changes
            // made while the control is open.
            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        private void lstSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!m_isLoading))
            {
                // Stores the item's display string, the same form that LoadData matches back with
                // FindStringExact.
                m_Analog.Source = lstSource.SelectedItem.ToString();
            }
        }

        private void lstErrorAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!m_isLoading))
            {
                m_Analog.ErrAction = lstErrorAction.SelectedItem.ToString();
            }
        }

        private void lstOffset_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!m_isLoading))
            {
                m_Analog.Offset = lstOffset.SelectedItem.ToString();
            }
        }

        private void txtMin_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if ((!m_isLoading))
                {
                    m_Analog.Minimum = Convert.ToDouble(txtMin.Text);
                    ErrorProvider1.SetError(txtMin, "");
                }
            }
            catch
            {
                // Any exception from the conversion or the property setter lands here and gets the
                // same message.
                ErrorProvider1.SetIconAlignment(txtMin, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMin, "Value out of range");
            }
        }

        private void txtMin_Leave(object sender, EventArgs e)
        {
            // Discards whatever was typed and shows the stored value, so invalid text never
            // outlives focus. The TextChanged raised by this assignment parses the stored value
            // again and normally clears the icon.
            this.txtMin.Text = m_Analog.Minimum.ToString();
        }

        private void txtMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace, so deletion always works. Any other key is swallowed once
            // the text already has MAX_MIN_LIMIT characters: with "12345678" in the box, "9" is
            // ignored.
            if (e.KeyChar != 8 && txtMin.Text.Length >= MAX_MIN_LIMIT)
            {
                e.Handled = true;
            }
        }

        private void txtMax_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if ((!m_isLoading))
                {
                    m_Analog.Maximum = Convert.ToDouble(txtMax.Text);
                    ErrorProvider1.SetError(txtMax, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtMax, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMax, "Value out of range");
            }
        }

        private void txtMax_Leave(object sender, EventArgs e)
        {
            this.txtMax.Text = m_Analog.Maximum.ToString();
        }

        private void txtMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && txtMax.Text.Length >= MAX_MIN_LIMIT)
            {
                e.Handled = true;
            }
        }

        private void txtTWZero_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if ((!m_isLoading))
                {
                    // Convert.ToInt32 rejects decimals such as "1.5" and numbers beyond Int32
                    // range; both throw and are caught below. Seven digits, "9999999", always
                    // fits.
                    m_Analog.TweakZero = Convert.ToInt32(txtTWZero.Text);
                    ErrorProvider1.SetError(txtTWZero, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtTWZero, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtTWZero, "Value out of range");
            }
        }

        private void txtTWZero_Leave(object sender, EventArgs e)
        {
            this.txtTWZero.Text = m_Analog.TweakZero.ToString();
        }

        private void txtTWZero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule as the minimum box, but capped at TWEAK_LIMIT characters.
            if (e.KeyChar != 8 && txtTWZero.Text.Length >= TWEAK_LIMIT)
            {
                e.Handled = true;
            }
        }

        private void txtTWSpan_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if ((!m_isLoading))
                {
                    m_Analog.TweakSpan = Convert.ToInt32(txtTWSpan.Text);
                    ErrorProvider1.SetError(txtTWSpan, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtTWSpan, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtTWSpan, "Value out of range");
            }
        }

        private void txtTWSpan_Leave(object sender, EventArgs e)
        {
            this.txtTWSpan.Text = m_Analog.TweakSpan.ToString();
        }

        private void txtTWSpan_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && txtTWSpan.Text.Length >= TWEAK_LIMIT)
            {
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// ControllerGraphics removes and disposes the text view and shows the tabs. Any other view
        /// builds the text view only if none exists, so switching between two text views keeps the
        /// first text without refreshing it.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                // Change to control
                if ((m_rtfTextView != null))
                {
                    this.m_rtfTextView.Visible = false;
                    Panel2.Controls.Remove(m_rtfTextView);
                    this.m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
            }
            else if (m_rtfTextView == null)
            {
                // Change to Text View
                this.tabSections.Visible = false;
                m_rtfTextView = new RichTextBox();
                m_rtfTextView.Dock = DockStyle.Fill;
                m_rtfTextView.BorderStyle = BorderStyle.None;
                Panel2.Controls.Add(m_rtfTextView);
                // The text is taken at switch time; form edits are already in m_Analog because the
                // handlers write immediately.
                string Data = m_Analog.GetTextViewData();
                m_rtfTextView.Text = Data;
                m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
            this.ResumeLayout(true);
        }

        /// <summary>
        /// The data object resets itself first, then LoadData redraws the controls from the new
        /// values.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_Analog).ReloadDefaults();
            LoadData();
        }

        string IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
        {
            // Printing is delegated entirely to the data object, with no input from the controls.
            return ((IChildPrint)m_Analog).GetPrintData(pc);
        }

        bool IChildSync.SendToIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
        {
            DownloadErrorHandlerCallback Callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            // The controls hold no pending state, since every handler writes through at once, so
            // sending uses the object as it stands.
            return m_Analog.SendToIndicator(indicatorComm, Callback);
        }

        bool IChildSync.GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
        {
            // LoadData runs whatever ret is, so the controls show the object's state even after a
            // failed read.
            bool ret = m_Analog.GetFromIndicator(indicatorComm);
            LoadData();
            return ret;
        }

        #region Cut, copy, paste, undo

        void IClipboard.Cut()
        {
            // Only a focused TextBox or RichTextBox with selected text is cut; with a list or
            // combo box focused, nothing happens.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase TxtBox = (TextBoxBase)this.ActiveControl;
                if ((TxtBox.SelectionLength > 0))
                {
                    TxtBox.Cut();
                }
            }
        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase TxtBox = (TextBoxBase)this.ActiveControl;
                if ((TxtBox.SelectionLength > 0))
                {
                    TxtBox.Copy();
                }
            }
        }

        void IClipboard.Paste()
        {
            // Pasting needs both a focused text box and text on the clipboard.
            if (this.ActiveControl is TextBoxBase && Clipboard.ContainsText())
            {
                ((TextBoxBase)this.ActiveControl).Paste();
            }
        }

        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase TxtBox = (TextBoxBase)this.ActiveControl;
                if ((TxtBox.CanUndo))
                {
                    TxtBox.Undo();
                }
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                // Matches the condition Cut checks, so a menu enabled by this acts when invoked.
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Depends only on the clipboard; Paste also requires a focused text box.
                return Clipboard.ContainsText();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                // Uses the focused box's own undo buffer, which a programmatic Text assignment
                // such as the Leave handlers' may reset.
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
            }
        }

        #endregion

        private void minNegList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!m_isLoading))
            {
                // Writes the chosen display string back to the object, just as the list box
                // handlers do, and only outside LoadData.
                m_Analog.MinNeg = minNegList.SelectedItem.ToString();
            }
        }

        private void maxNegList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!m_isLoading))
            {
                // Same as the minimum combo, but for MaxNeg; both share one item list.
                m_Analog.MaxNeg = maxNegList.SelectedItem.ToString();
            }
        }


    }
}
