/*
 * A WinForms panel edits the checkweigh ID registers of an indicator. The left list holds one
 * entry per register key, and selecting an entry sets m_currentId and copies that register's
 * parameters into the editor fields. Each TextChanged or SelectedIndexChanged handler writes an
 * edit back to the register. m_isLoading makes these handlers ignore the assignments that LoadData
 * makes itself, and each Leave handler redisplays the stored value. The interface members switch
 * between the editor and a read-only text view, sync with the device, reload defaults, print, and
 * route clipboard commands to the focused text box.
 */
namespace EVTADOR.Revolution.rev682.v114.IDs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;

    /// <summary>
    /// Shows one register at a time, the one held in m_currentId, and writes edits directly into
    /// that register's parameter objects.
    /// </summary>
    public class IdControl : UserControl, IChildView, IChildSync, IReloadDefaults
        , IChildPrint, IClipboard
    {
        #region variables

        private Indicator m_indicator;
        private IdCollection m_idCollection;
        private AppSettings m_settings;
        /// <summary>
        /// Null until a list entry is selected; every load and edit path checks it before use.
        /// </summary>
        private Id m_currentId;
        /// <summary>
        /// True only while LoadData fills the fields, so the change events it raises do not write
        /// back into the register.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Exists only while a non-graphics view is shown; SetView creates it and disposes of it.
        /// </summary>
        private RichTextBox m_rtfTextView;

        internal System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Splitter splVSplitter;
        internal System.Windows.Forms.ListView itemsList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lb_CW_ID_UNITS;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_CW_ID_UNDER;
        private System.Windows.Forms.TextBox tb_CW_ID_TARG;
        private System.Windows.Forms.TextBox tb_CW_ID_OVER;
        private System.Windows.Forms.TextBox tb_CW_ID_TARE;
        private System.Windows.Forms.TextBox tb_CW_ID_DESC1;
        private System.Windows.Forms.TextBox tb_CW_ID_DESC2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        private System.Windows.Forms.TextBox tb_CW_ID_PRODID;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.ComponentModel.IContainer components;
        #endregion

        #region constructors
        /// <summary>
        /// Controls must exist before SettingsChanged sets the title tiles. SettingsChanged is
        /// called once directly so the current settings apply before any change event. LoadIds
        /// fills and selects the list before LoadData runs, and LoadData does nothing if
        /// m_currentId is still null at that point.
        /// </summary>
        public IdControl(Indicator indicator)
        {
            this.InitializeComponent();
            m_indicator = indicator;
            m_idCollection = m_indicator.Ids;
            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += this.SettingsChanged;
            this.SettingsChanged(null, EventArgs.Empty);
            this.LoadIds();
            this.LoadData();
        }
        #endregion

        #region methods
        /// <summary>
        /// Rebuilds the register list from the collection's keys, wrapped in BeginUpdate/EndUpdate
        /// to avoid repainting per item.
        /// </summary>
        private void LoadIds()
        {
            itemsList.BeginUpdate();
            try
            {
                itemsList.Items.Clear();
                string[] keys = m_idCollection.Keys;
                for (int index = 0; index < keys.Length; index++)
                {
                    // A key "3" shows as "ID Register 3"; the raw key goes in Tag so
                    // itemsList_SelectedIndexChanged can look the register up again.
                    ListViewItem buildItem = new ListViewItem(string.Format("ID Register {0}",keys[index]), 0);
                    buildItem.Tag = keys[index];
                    // Registers whose values differ from their defaults are drawn in red, and
                    // default ones in black.
                    if (!(m_idCollection.GetId(keys[index])).IsDefault)
                    {
                        buildItem.ForeColor = Color.Red;
                    }
                    else
                    {
                        buildItem.ForeColor = Color.Black;
                    }
                    itemsList.Items.Add(buildItem);
                }
                // Assumes at least one key; with an empty collection, indexing item 0 throws.
                itemsList.Items[0].Selected = true;
            }
            finally
            {
                itemsList.EndUpdate();
            }
        }

        private void LoadData()
        {
            if (m_currentId != null)
            {
                // Every assignment below raises a change event; with the flag set, the handlers
                // skip writing the displayed text back.
                m_isLoading = true;
                TabPage1.Text = "ID Register " + m_currentId.CommandSuffix;
                // The units parameter is cast to a command list so its allowed values can fill the
                // list box before the current one is selected.
                LoadList(lb_CW_ID_UNITS, (EVTADOR.Revolution.rev682.v114.Base.SerialCommandList)m_currentId["CW.ID.UNITS"]);
                // FindStringExact returns -1 when the stored text is not among the options, which
                // leaves the list with no selection.
                lb_CW_ID_UNITS.SelectedIndex = lb_CW_ID_UNITS.FindStringExact(m_currentId["CW.ID.UNITS"].ToString());
                // Numbers are formatted with the current culture, matching the Double.Parse in
                // HandleDoubleTextChanged, so 12.5 shows as "12,5" under a comma-decimal culture
                // and parses back to the same value.
                tb_CW_ID_UNDER.Text = m_currentId["CW.ID.UNDER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                tb_CW_ID_TARG.Text = m_currentId["CW.ID.TARGET"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                tb_CW_ID_OVER.Text = m_currentId["CW.ID.OVER"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                tb_CW_ID_TARE.Text = m_currentId["CW.ID.TARE"].ToString(System.Globalization.CultureInfo.CurrentCulture);
                tb_CW_ID_DESC1.Text = m_currentId["CW.ID.DESC1"].ToString();
                tb_CW_ID_DESC2.Text = m_currentId["CW.ID.DESC2"].ToString();
                tb_CW_ID_PRODID.Text = m_currentId["CW.ID.PRODID"].ToString();
                m_isLoading = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: title strip on top, register list docked left, splitter, and the
        /// tab page holding the editor fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_CW_ID_PRODID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_CW_ID_DESC2 = new System.Windows.Forms.TextBox();
            this.tb_CW_ID_DESC1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_CW_ID_TARE = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_CW_ID_OVER = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_CW_ID_TARG = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_CW_ID_UNDER = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lb_CW_ID_UNITS = new System.Windows.Forms.ListBox();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.itemsList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(((TileLabel)(this.lblTitle)));
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(688, 36);
            this.Panel1.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12.0F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(688, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Checkweigh IDs";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.panel3);
            this.Panel2.Controls.Add(this.splVSplitter);
            this.Panel2.Controls.Add(this.itemsList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(688, 428);
            this.Panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(134, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(546, 416);
            this.panel3.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(8, 8);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(456, 384);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.tb_CW_ID_PRODID);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.tb_CW_ID_DESC2);
            this.TabPage1.Controls.Add(this.tb_CW_ID_DESC1);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.tb_CW_ID_TARE);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.tb_CW_ID_OVER);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.tb_CW_ID_TARG);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.tb_CW_ID_UNDER);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.lb_CW_ID_UNITS);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(448, 358);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "ID Information";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label8.Location = new System.Drawing.Point(8, 269);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(442, 64);
            this.label8.TabIndex = 15;
            this.label8.Text = "* Notes  - IDs are 1 to 4 numeric characters, not including \'0\'.\r\n              -" +
    " IDs must be unique.\r\n              - Making an ID blank will default its values." +
    "";
            // 
            // tb_CW_ID_PRODID
            // 
            this.tb_CW_ID_PRODID.Location = new System.Drawing.Point(24, 39);
            this.tb_CW_ID_PRODID.Name = "tb_CW_ID_PRODID";
            this.tb_CW_ID_PRODID.Size = new System.Drawing.Size(176, 21);
            this.tb_CW_ID_PRODID.TabIndex = 1;
            this.tb_CW_ID_PRODID.TextChanged += new System.EventHandler(this.tb_CW_ID_PRODID_TextChanged);
            this.tb_CW_ID_PRODID.Leave += new System.EventHandler(this.tb_CW_ID_PRODID_Leave);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(24, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Product ID  *";
            // 
            // tb_CW_ID_DESC2
            // 
            this.tb_CW_ID_DESC2.Location = new System.Drawing.Point(245, 224);
            this.tb_CW_ID_DESC2.MaxLength = 32;
            this.tb_CW_ID_DESC2.Name = "tb_CW_ID_DESC2";
            this.tb_CW_ID_DESC2.Size = new System.Drawing.Size(176, 21);
            this.tb_CW_ID_DESC2.TabIndex = 14;
            this.tb_CW_ID_DESC2.TextChanged += new System.EventHandler(this.tb_CW_ID_DESC2_TextChanged);
            this.tb_CW_ID_DESC2.Leave += new System.EventHandler(this.tb_CW_ID_DESC2_Leave);
            // 
            // tb_CW_ID_DESC1
            // 
            this.tb_CW_ID_DESC1.Location = new System.Drawing.Point(245, 200);
            this.tb_CW_ID_DESC1.MaxLength = 32;
            this.tb_CW_ID_DESC1.Name = "tb_CW_ID_DESC1";
            this.tb_CW_ID_DESC1.Size = new System.Drawing.Size(176, 21);
            this.tb_CW_ID_DESC1.TabIndex = 13;
            this.tb_CW_ID_DESC1.TextChanged += new System.EventHandler(this.tb_CW_ID_DESC1_TextChanged);
            this.tb_CW_ID_DESC1.Leave += new System.EventHandler(this.tb_CW_ID_DESC1_Leave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(245, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 16);
            this.label6.TabIndex = 12;
            this.label6.Text = "Description  (up to 32 Char each)";
            // 
            // tb_CW_ID_TARE
            // 
            this.tb_CW_ID_TARE.Location = new System.Drawing.Point(245, 145);
            this.tb_CW_ID_TARE.Name = "tb_CW_ID_TARE";
            this.tb_CW_ID_TARE.Size = new System.Drawing.Size(176, 21);
            this.tb_CW_ID_TARE.TabIndex = 11;
            this.tb_CW_ID_TARE.TextChanged += new System.EventHandler(this.tb_CW_ID_TARE_TextChanged);
            this.tb_CW_ID_TARE.Leave += new System.EventHandler(this.tb_CW_ID_TARE_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(245, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "Tare  (0.0 - 9999999.0)";
            // 
            // tb_CW_ID_OVER
            // 
            this.tb_CW_ID_OVER.Location = new System.Drawing.Point(24, 199);
            this.tb_CW_ID_OVER.Name = "tb_CW_ID_OVER";
            this.tb_CW_ID_OVER.Size = new System.Drawing.Size(176, 21);
            this.tb_CW_ID_OVER.TabIndex = 7;
            this.tb_CW_ID_OVER.TextChanged += new System.EventHandler(this.tb_CW_ID_OVER_TextChanged);
            this.tb_CW_ID_OVER.Leave += new System.EventHandler(this.tb_CW_ID_OVER_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(24, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Over  (0.0 - 9999999.0)";
            // 
            // tb_CW_ID_TARG
            // 
            this.tb_CW_ID_TARG.Location = new System.Drawing.Point(24, 145);
            this.tb_CW_ID_TARG.Name = "tb_CW_ID_TARG";
            this.tb_CW_ID_TARG.Size = new System.Drawing.Size(176, 21);
            this.tb_CW_ID_TARG.TabIndex = 5;
            this.tb_CW_ID_TARG.TextChanged += new System.EventHandler(this.tb_CW_ID_TARGET_TextChanged);
            this.tb_CW_ID_TARG.Leave += new System.EventHandler(this.tb_CW_ID_TARGET_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(24, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Target  (0.0 - 9999999.0)";
            // 
            // tb_CW_ID_UNDER
            // 
            this.tb_CW_ID_UNDER.Location = new System.Drawing.Point(24, 91);
            this.tb_CW_ID_UNDER.Name = "tb_CW_ID_UNDER";
            this.tb_CW_ID_UNDER.Size = new System.Drawing.Size(176, 21);
            this.tb_CW_ID_UNDER.TabIndex = 3;
            this.tb_CW_ID_UNDER.TextChanged += new System.EventHandler(this.tb_CW_ID_UNDER_TextChanged);
            this.tb_CW_ID_UNDER.Leave += new System.EventHandler(this.tb_CW_ID_UNDER_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(24, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Under  (0.0 - 9999999.0)";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(245, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Units";
            // 
            // lb_CW_ID_UNITS
            // 
            this.lb_CW_ID_UNITS.Location = new System.Drawing.Point(245, 39);
            this.lb_CW_ID_UNITS.Name = "lb_CW_ID_UNITS";
            this.lb_CW_ID_UNITS.Size = new System.Drawing.Size(176, 56);
            this.lb_CW_ID_UNITS.TabIndex = 9;
            this.lb_CW_ID_UNITS.SelectedIndexChanged += new System.EventHandler(this.lb_CW_ID_UNITS_SelectedIndexChanged);
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 416);
            this.splVSplitter.TabIndex = 2;
            this.splVSplitter.TabStop = false;
            // 
            // itemsList
            // 
            this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.itemsList.HideSelection = false;
            this.itemsList.Location = new System.Drawing.Point(4, 4);
            this.itemsList.Name = "itemsList";
            this.itemsList.Size = new System.Drawing.Size(124, 416);
            this.itemsList.SmallImageList = this.imageList1;
            this.itemsList.TabIndex = 1;
            this.itemsList.UseCompatibleStateImageBehavior = false;
            this.itemsList.View = System.Windows.Forms.View.Details;
            this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 120;
            // 
            // IdControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "IdControl";
            this.Size = new System.Drawing.Size(688, 464);
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Copies the tile background settings onto the title label; the constructor calls it with
        /// a null sender, which is not read.
        /// </summary>
        private void SettingsChanged(Object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        /// <summary>
        /// Refills a ListBox or ComboBox with the command's human-readable options; any other
        /// ListControl throws ApplicationException.
        /// </summary>
        private void LoadList(ListControl listControl, EVTADOR.Revolution.rev682.v114.Base.SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;
            if (listBox != null)
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
                listBox.EndUpdate();
            }
            else
            {
                ComboBox comboBox = listControl as ComboBox;
                if (comboBox != null)
                {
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
        }

        /// <summary>
        /// Passed as the error callback to the collection's SendToIndicator; it ignores the command
        /// text and returns false on every call.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        #endregion

        #region IChildView,IReloadDefaults, IClipboard, IChildPrint Interface Members
        /// <summary>
        /// ControllerGraphics disposes of any text view and shows the editor again. Any other view
        /// hides the editor and builds the text view from GetTextViewData, but only if no text view
        /// exists yet, so a repeat call keeps the old text. Suspend/ResumeLayout batches the
        /// docking changes into one layout pass.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            this.SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    this.Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }
                this.tabSections.Visible = true;
                this.splVSplitter.Visible = true;
                this.itemsList.Visible = true;
                this.panel3.Visible = true;
            }
            else
            {
                if (m_rtfTextView == null)
                {
                    this.tabSections.Visible = false;
                    this.splVSplitter.Visible = false;
                    this.itemsList.Visible = false;
                    this.panel3.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    this.Panel2.Controls.Add(m_rtfTextView);
                    StringBuilder stb = new StringBuilder();
                    stb.Append(m_idCollection.GetTextViewData());
                    m_rtfTextView.Text = stb.ToString();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Returns false without sending when there is no collection; otherwise returns the
        /// collection's own result.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            return ((m_idCollection != null) && m_idCollection.SendToIndicator(indicatorComm, this.DownloadScreenErrHandler));
        }

        /// <summary>
        /// Reports true whatever the collection did, then refreshes the fields of the register
        /// shown.
        /// </summary>
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            m_idCollection.GetFromIndicator(indicatorComm, true);
            LoadData();
            return true;
        }

        /// <summary>
        /// Resets every register in the collection and redisplays the current one.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_idCollection.ReloadDefaults();
            LoadData();
        }

        /// <summary>
        /// Looks up IChildPrint by name, ignoring case, on the collection's runtime type; if it is
        /// not implemented, the print data is an empty string.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string printData = "";
            if (m_idCollection.GetType().GetInterface("IChildPrint", true) != null)
                printData = ((IChildPrint)m_idCollection).GetPrintData(pc);

            return printData;
        }

        /// <summary>
        /// Acts only when focus is in a text box with a selection; otherwise it does nothing.
        /// </summary>
        void IClipboard.Cut()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txtControl = (TextBoxBase)ActiveControl;
                if (txtControl.SelectionLength > 0)
                    txtControl.Cut();
            }
        }

        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txtControl = (TextBoxBase)ActiveControl;
                if (txtControl.SelectionLength > 0)
                    txtControl.Copy();
            }
        }

        /// <summary>
        /// GetDataObject may return null, and the ?. with == true treats that the same as no text
        /// on the clipboard.
        /// </summary>
        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                if (Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true)
                {
                    TextBoxBase txtControl = (TextBoxBase)ActiveControl;
                    txtControl.Paste();
                }
            }
        }

        /// <summary>
        /// Delegates to the focused text box's own undo buffer, not to the register values.
        /// </summary>
        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase txtControl = (TextBoxBase)ActiveControl;
                if (txtControl.CanUndo)
                    txtControl.Undo();
            }
        }

        bool IClipboard.CanCut
        {
            get
            {
                return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0));
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0));
            }
        }

        /// <summary>
        /// Unlike the other Can* properties, this one ignores which control has focus and checks
        /// only the clipboard contents.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return
                    Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return ((this.ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).CanUndo);
            }
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Parses the box with the current culture and stores the number. A parse failure or a
        /// setter exception, for example typing "12a", leaves the stored value unchanged and shows
        /// "Invalid Value" beside the box. A successful write clears that error.
        /// </summary>
        private void HandleDoubleTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && (m_currentId != null) && (box != null))
            {
                try
                {
                    m_currentId[command].Value = Double.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// Stores text as typed; any exception the parameter raises for the value is shown as an
        /// error icon instead of being thrown.
        /// </summary>
        private void HandleStringTextChanged(TextBox box, string command)
        {
            if (!m_isLoading && (m_currentId != null) && (box != null))
            {
                try
                {
                    m_currentId[command].Value = box.Text;
                    ErrorProvider1.SetError(box, string.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(box, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// For a ListBox, Text is the selected option's display string, so the register receives
        /// the human-readable value.
        /// </summary>
        private void HandleListControlIndexChange(ListControl control, string command)
        {
            if (!m_isLoading && (m_currentId != null) && (control != null))
            {
                m_currentId[command].Value = control.Text;
            }
        }

        /// <summary>
        /// Replaces whatever the user left in the box with the stored value, so unparsable text
        /// such as "12a" reverts to the last accepted number and its error icon is cleared.
        /// </summary>
        private void HandleValueLeave(TextBox box, string command)
        {
            if (!m_isLoading && (m_currentId != null) && (box != null))
            {
                box.Text = m_currentId[command].ToString(System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(box, string.Empty);
            }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Checks the trimmed text before storing it. A blank value is stored as is. Otherwise the
        /// text must be 1 to 4 digits and not "0", and no other register may already hold it: " 42
        /// " becomes "42" and passes if it is unique, while "12345" fails. On any failure the
        /// method returns early, so the register keeps its previous product ID.
        /// </summary>
        private void tb_CW_ID_PRODID_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading && (m_currentId != null))
            {
                string prodId = tb_CW_ID_PRODID.Text.Trim();
                if (prodId.Length != 0)
                {
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^\d{1,4}$");
                    if (!r.IsMatch(prodId)
                        || prodId == "0")
                    {
                        ErrorProvider1.SetIconAlignment(tb_CW_ID_PRODID, ErrorIconAlignment.MiddleLeft);
                        ErrorProvider1.SetError(tb_CW_ID_PRODID, "Invalid Value - must be blank or between 1 and 4 numeric characters, and not 0");
                        return;
                    }
                    foreach (string key in m_idCollection.Keys)
                    {
                        Id buildId = m_idCollection.GetId(key);
                        // ReferenceEquals skips the register being edited, so retyping its own ID
                        // does not count as a duplicate.
                        if ((!Object.ReferenceEquals(buildId, m_currentId))
                            && (buildId["CW.ID.PRODID"].ToString() == prodId))
                        {
                            ErrorProvider1.SetIconAlignment(tb_CW_ID_PRODID, ErrorIconAlignment.MiddleLeft);
                            ErrorProvider1.SetError(tb_CW_ID_PRODID, "Invalid Value - duplicate Product ID");
                            return;
                        }
                    }
                }
                try
                {
                    m_currentId["CW.ID.PRODID"].Value = prodId;
                    ErrorProvider1.SetError(tb_CW_ID_PRODID, string.Empty);
                }
                catch (Exception)
                {
                    ErrorProvider1.SetIconAlignment(tb_CW_ID_PRODID, ErrorIconAlignment.MiddleLeft);
                    ErrorProvider1.SetError(tb_CW_ID_PRODID, "Invalid Value");
                }
            }
        }

        /// <summary>
        /// After the box is restored from the register, a stored ID that is empty or not a string
        /// resets that register to its defaults and redisplays every field.
        /// </summary>
        private void tb_CW_ID_PRODID_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox,"CW.ID.PRODID");
            if (string.IsNullOrEmpty(m_currentId["CW.ID.PRODID"].Value as string))
            {
                ((IReloadDefaults)m_currentId).ReloadDefaults();
                LoadData();
            }
        }

        private void lb_CW_ID_UNITS_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandleListControlIndexChange(sender as ListControl, "CW.ID.UNITS");
        }

        private void tb_CW_ID_UNDER_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "CW.ID.UNDER");
        }

        private void tb_CW_ID_UNDER_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "CW.ID.UNDER");
        }

        private void tb_CW_ID_TARGET_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "CW.ID.TARGET");
        }

        private void tb_CW_ID_TARGET_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "CW.ID.TARGET");
        }

        private void tb_CW_ID_OVER_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "CW.ID.OVER");
        }

        private void tb_CW_ID_OVER_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "CW.ID.OVER");
        }

        private void tb_CW_ID_TARE_TextChanged(object sender, EventArgs e)
        {
            HandleDoubleTextChanged(sender as TextBox, "CW.ID.TARE");
        }

        private void tb_CW_ID_TARE_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "CW.ID.TARE");
        }

        private void tb_CW_ID_DESC1_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "CW.ID.DESC1");
        }

        private void tb_CW_ID_DESC1_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "CW.ID.DESC1");
        }

        private void tb_CW_ID_DESC2_TextChanged(object sender, EventArgs e)
        {
            HandleStringTextChanged(sender as TextBox, "CW.ID.DESC2");
        }

        private void tb_CW_ID_DESC2_Leave(object sender, EventArgs e)
        {
            HandleValueLeave(sender as TextBox, "CW.ID.DESC2");
        }

        /// <summary>
        /// ListView raises this event with no selection while the selection moves, so the Count
        /// check keeps the current register until a new one is selected.
        /// </summary>
        private void itemsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (itemsList.SelectedItems.Count > 0)
            {
                string key = itemsList.SelectedItems[0].Tag as string;
                if (key != null)
                {
                    m_currentId = m_idCollection.GetId(key);
                    LoadData();
                }
            }
        }
        #endregion

    }
}
