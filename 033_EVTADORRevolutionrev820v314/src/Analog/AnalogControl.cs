/*
 * A WinForms user control that edits the settings of one analog output at a time, chosen from a
 * left-hand list built from an AnalogCollection. Selecting a list entry makes that output current,
 * and LoadData fills the list boxes, combo boxes and text boxes from its named settings. While
 * m_isLoading is set, the change handlers skip writing back, so only later selections and typed
 * text are stored into the output's setting values. Text boxes parse on every change, flag
 * failures with an error icon, and reformat from the stored value when focus leaves. The control
 * can swap its editing layout for a rich text view of the whole collection, and it forwards
 * reload-defaults, printing and indicator send/receive to the current output and clipboard
 * commands to the focused text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Analog
{
	/// <summary>
	/// View for editing the analog output settings.
	/// </summary>
    public class AnalogControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
        /// <summary>
        /// Collection supplied by the constructor; it feeds both the output list and the text view.
        /// </summary>
        private AnalogCollection    m_analogOutputs;
        /// <summary>
        /// Output being edited, set from the selected list item; LoadData and the Leave handlers do
        /// nothing while it is null.
        /// </summary>
        private AnalogOut           m_currentAnalogOut;
        /// <summary>
        /// Exists only while a non-graphical view is shown; it is null in the graphical view.
        /// </summary>
        private RichTextBox         m_rtfTextView;
        /// <summary>
        /// True for the whole of LoadData, because filling the controls raises change events whose
        /// handlers would otherwise write the displayed values straight back into the output.
        /// </summary>
        private bool                m_isLoading;

        /// <summary>
        /// Supplies the title tile image; SettingsChanged is subscribed in the constructor and
        /// unhooked in Dispose.
        /// </summary>
        private EVTADOR.Revolution.Library.AppSettings m_Settings;

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox lstSource;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstErrorAction;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListBox lstOffset;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox txtMin;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox txtMax;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox txtTWZero;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox txtTWSpan;
        internal System.Windows.Forms.ListBox modeList;
        internal System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox maxNegList;
        private System.Windows.Forms.ComboBox minNegList;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.Splitter splVSplitter;
        private System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.ListView itemList;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Length at which the min and max KeyPress handlers refuse any further key except
        /// backspace.
        /// </summary>
        private const int MAX_MIN_LIMIT = 8;
        /// <summary>
        /// Same length limit for the zero and span calibration boxes.
        /// </summary>
        private const int TWEAK_LIMIT = 7;

		/// <summary>
		/// InitializeComponent must run first because the following lines set properties on
		/// lblTitle and fill itemList.
		/// </summary>
		public AnalogControl(AnalogCollection analogOutputs)
		{
			this.InitializeComponent();

            // load settings
            m_Settings = EVTADOR.Revolution.Library.AppSettings.Create();
            // Later settings changes refresh the tile through SettingsChanged.
            m_Settings.SettingsChanged +=new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
            // set the tile image
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // store the analog out collection
            m_analogOutputs = analogOutputs;

            // Only the output list is filled here; the edit fields stay empty until an item is
            // selected and LoadData runs.
            LoadOutputsList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // When disposing is true the settings handler is removed, so the settings object's
            // event no longer references this control; removing a new delegate works because
            // delegates compare equal by target and method.
            if( disposing )
            {
                // unhook from settings
                m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnalogControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.maxNegList = new System.Windows.Forms.ComboBox();
			this.minNegList = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.modeList = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtTWSpan = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTWZero = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtMax = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMin = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstOffset = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstErrorAction = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstSource = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.itemList = new System.Windows.Forms.ListView();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(696, 36);
			this.Panel1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(696, 32);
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
			this.Panel2.Controls.Add(this.itemList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(696, 440);
			this.Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(134, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(554, 428);
			this.panel3.TabIndex = 4;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(8, 8);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.maxNegList);
			this.TabPage1.Controls.Add(this.minNegList);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.label10);
			this.TabPage1.Controls.Add(this.modeList);
			this.TabPage1.Controls.Add(this.label8);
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
			// 
			// maxNegList
			// 
			this.maxNegList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.maxNegList.Location = new System.Drawing.Point(264, 288);
			this.maxNegList.Name = "maxNegList";
			this.maxNegList.Size = new System.Drawing.Size(184, 21);
			this.maxNegList.TabIndex = 23;
			this.maxNegList.SelectedIndexChanged += new System.EventHandler(this.maxNegList_SelectedIndexChanged);
			// 
			// minNegList
			// 
			this.minNegList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.minNegList.Location = new System.Drawing.Point(264, 240);
			this.minNegList.Name = "minNegList";
			this.minNegList.Size = new System.Drawing.Size(184, 21);
			this.minNegList.TabIndex = 21;
			this.minNegList.SelectedIndexChanged += new System.EventHandler(this.minNegList_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(264, 272);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 18);
			this.label9.TabIndex = 22;
			this.label9.Text = "Maximum Negative";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Location = new System.Drawing.Point(264, 224);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 18);
			this.label10.TabIndex = 20;
			this.label10.Text = "Minimum Negative";
			// 
			// modeList
			// 
			this.modeList.Location = new System.Drawing.Point(32, 112);
			this.modeList.Name = "modeList";
			this.modeList.Size = new System.Drawing.Size(184, 43);
			this.modeList.TabIndex = 3;
			this.modeList.SelectedIndexChanged += new System.EventHandler(this.modeList_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(32, 96);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 18);
			this.label8.TabIndex = 2;
			this.label8.Text = "Mode";
			// 
			// txtTWSpan
			// 
			this.txtTWSpan.Location = new System.Drawing.Point(264, 192);
			this.txtTWSpan.Name = "txtTWSpan";
			this.txtTWSpan.Size = new System.Drawing.Size(184, 21);
			this.txtTWSpan.TabIndex = 15;
			this.txtTWSpan.Text = "";
			this.txtTWSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWSpan_KeyPress);
			this.txtTWSpan.TextChanged += new System.EventHandler(this.txtTWSpan_TextChanged);
			this.txtTWSpan.Leave += new System.EventHandler(this.txtTWSpan_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(264, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 18);
			this.label7.TabIndex = 14;
			this.label7.Text = "Span Calibration";
			// 
			// txtTWZero
			// 
			this.txtTWZero.Location = new System.Drawing.Point(264, 144);
			this.txtTWZero.Name = "txtTWZero";
			this.txtTWZero.Size = new System.Drawing.Size(184, 21);
			this.txtTWZero.TabIndex = 13;
			this.txtTWZero.Text = "";
			this.txtTWZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTWZero_KeyPress);
			this.txtTWZero.TextChanged += new System.EventHandler(this.txtTWZero_TextChanged);
			this.txtTWZero.Leave += new System.EventHandler(this.txtTWZero_Leave);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(264, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 18);
			this.label6.TabIndex = 12;
			this.label6.Text = "Zero Calibration";
			// 
			// txtMax
			// 
			this.txtMax.Location = new System.Drawing.Point(264, 88);
			this.txtMax.Name = "txtMax";
			this.txtMax.Size = new System.Drawing.Size(184, 21);
			this.txtMax.TabIndex = 11;
			this.txtMax.Text = "";
			this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMax_KeyPress);
			this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
			this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(264, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 18);
			this.label5.TabIndex = 10;
			this.label5.Text = "Maximum Value Tracked";
			// 
			// txtMin
			// 
			this.txtMin.Location = new System.Drawing.Point(264, 40);
			this.txtMin.Name = "txtMin";
			this.txtMin.Size = new System.Drawing.Size(184, 21);
			this.txtMin.TabIndex = 9;
			this.txtMin.Text = "";
			this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMin_KeyPress);
			this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
			this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(264, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 18);
			this.label4.TabIndex = 8;
			this.label4.Text = "Minimum Value Tracked";
			// 
			// lstOffset
			// 
			this.lstOffset.Location = new System.Drawing.Point(32, 256);
			this.lstOffset.Name = "lstOffset";
			this.lstOffset.Size = new System.Drawing.Size(184, 43);
			this.lstOffset.TabIndex = 7;
			this.lstOffset.SelectedIndexChanged += new System.EventHandler(this.lstOffset_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 240);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 18);
			this.label3.TabIndex = 6;
			this.label3.Text = "Offset";
			// 
			// lstErrorAction
			// 
			this.lstErrorAction.Location = new System.Drawing.Point(32, 184);
			this.lstErrorAction.Name = "lstErrorAction";
			this.lstErrorAction.Size = new System.Drawing.Size(184, 43);
			this.lstErrorAction.TabIndex = 5;
			this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(32, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "Error Action";
			// 
			// lstSource
			// 
			this.lstSource.Location = new System.Drawing.Point(32, 40);
			this.lstSource.Name = "lstSource";
			this.lstSource.Size = new System.Drawing.Size(184, 43);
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
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(128, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 428);
			this.splVSplitter.TabIndex = 3;
			this.splVSplitter.TabStop = false;
			// 
			// itemList
			// 
			this.itemList.Dock = System.Windows.Forms.DockStyle.Left;
			this.itemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemList.HideSelection = false;
			this.itemList.Location = new System.Drawing.Point(4, 4);
			this.itemList.Name = "itemList";
			this.itemList.Size = new System.Drawing.Size(124, 428);
			this.itemList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.itemList.TabIndex = 2;
			this.itemList.View = System.Windows.Forms.View.List;
			this.itemList.SelectedIndexChanged += new System.EventHandler(this.itemList_SelectedIndexChanged);
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// AnalogControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "AnalogControl";
			this.Size = new System.Drawing.Size(696, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void LoadOutputsList()
        {
            // BeginUpdate is paired with EndUpdate in the finally block, so drawing resumes even
            // if enumerating the collection throws.
            itemList.BeginUpdate();
            try
            {
                itemList.Items.Clear();
                // add all the analog outs to the list
                foreach(AnalogOut analogOut in m_analogOutputs)
                {
                    // A suffix of "#2" gives the text "Analog Output #2"; the Tag keeps the bare
                    // suffix so itemList_SelectedIndexChanged can look the output up again.
                    ListViewItem Item = new ListViewItem(String.Format("Analog Output {0}", analogOut.CommandSuffix), 0);
                    Item.Tag = analogOut.CommandSuffix;
                    itemList.Items.Add(Item);

                    // The entry with suffix "#2" starts selected; if no output has that suffix, no
                    // item starts selected.
                    if(analogOut.CommandSuffix == "#2") Item.Selected = true;
                }
            }
            finally
            {
                itemList.EndUpdate();
            }
        }

        /// <summary>
        /// Replaces the items of a list box or combo box with the human-readable choices of a
        /// setting; both branches clear first, so repeated calls never append, and any other
        /// ListControl type throws ApplicationException.
        /// </summary>
        private void LoadList(ListControl listControl, SerialCommandList command) 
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
        /// Each list setting is filled with its choices and then the item whose text exactly equals
        /// the stored value's string is selected; FindStringExact returns -1 when nothing matches,
        /// which leaves no item selected. Numeric settings are formatted with the current culture,
        /// the same culture the TextChanged handlers parse with.
        /// </summary>
        private void LoadData()
        {
            // Set before any control is touched, because assigning Items, SelectedIndex and Text
            // raises the change events.
            m_isLoading = true;

            // only load when an analog out is currently set
            if(m_currentAnalogOut != null)
            {
                LoadList(lstSource, (SerialCommandList)m_currentAnalogOut["ALG.SOURCE"]);
                lstSource.SelectedIndex = lstSource.FindStringExact(m_currentAnalogOut["ALG.SOURCE"].Value.ToString());

                LoadList(lstErrorAction, (SerialCommandList)m_currentAnalogOut["ALG.ERRACT"]);
                lstErrorAction.SelectedIndex = lstErrorAction.FindStringExact(m_currentAnalogOut["ALG.ERRACT"].Value.ToString());

                LoadList(lstOffset, (SerialCommandList)m_currentAnalogOut["ALG.OFFSET"]);
                lstOffset.SelectedIndex = lstOffset.FindStringExact(m_currentAnalogOut["ALG.OFFSET"].Value.ToString());

                LoadList(modeList, (SerialCommandList)m_currentAnalogOut["ALG.MODE"]);
                modeList.SelectedIndex = modeList.FindStringExact(m_currentAnalogOut["ALG.MODE"].Value.ToString());

                // Setting Text here raises TextChanged, but the m_isLoading check keeps these
                // values from being parsed and stored again.
                txtMin.Text = m_currentAnalogOut["ALG.MIN"].ToString(CultureInfo.CurrentCulture);
                txtMax.Text = m_currentAnalogOut["ALG.MAX"].ToString(CultureInfo.CurrentCulture);

                txtTWZero.Text = m_currentAnalogOut["ALG.ZERO"].ToString(CultureInfo.CurrentCulture);
                txtTWSpan.Text = m_currentAnalogOut["ALG.SPAN"].ToString(CultureInfo.CurrentCulture);

                LoadList(minNegList, (SerialCommandList)m_currentAnalogOut["ALG.MINNEG"]);
                minNegList.SelectedIndex = minNegList.FindStringExact(m_currentAnalogOut["ALG.MINNEG"].Value.ToString());

                LoadList(maxNegList, (SerialCommandList)m_currentAnalogOut["ALG.MAXNEG"]);
                maxNegList.SelectedIndex = maxNegList.FindStringExact(m_currentAnalogOut["ALG.MAXNEG"].Value.ToString());
            }

            m_isLoading = false;
        }

        /// <summary>
        /// Download error callback handed to SendToIndicator; it always returns false.
        /// </summary>
        private bool DownloadScreenErrHandler (string Command)
        {
            return false;
        }

        /// <summary>
        /// Only the first selected item counts, and items without a string Tag are ignored; when
        /// the selection becomes empty the previous output stays current and its values stay on
        /// screen.
        /// </summary>
        private void itemList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(itemList.SelectedItems.Count > 0)
            {
                string suffix = itemList.SelectedItems[0].Tag as string;
                if(suffix != null)
                {
                    m_currentAnalogOut = m_analogOutputs.GetAnalogOut(suffix);
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Each list handler stores the selected item's human-readable text as the setting's Value.
        /// </summary>
        private void minNegList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentAnalogOut["ALG.MINNEG"].Value = minNegList.Text;
            }
        }

        private void maxNegList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentAnalogOut["ALG.MAXNEG"].Value = maxNegList.Text;
            }
        }


        private void modeList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentAnalogOut["ALG.MODE"].Value = modeList.Text;
            }
        }

        /// <summary>
        /// Raised by the settings object; re-applies the tile image and index exactly as the
        /// constructor does.
        /// </summary>
        private void SettingsChanged(object sender, System.EventArgs e)
        {
            // set the tile image
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        private void lstSource_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentAnalogOut["ALG.SOURCE"].Value = lstSource.Text;
            }
        }

        private void lstErrorAction_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentAnalogOut["ALG.ERRACT"].Value = lstErrorAction.Text;
            }
        }

        private void lstOffset_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentAnalogOut["ALG.OFFSET"].Value = lstOffset.Text;
            }
        }

        private void txtMin_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(!m_isLoading)
                {
                    m_currentAnalogOut["ALG.MIN"].Value = Convert.ToDouble(txtMin.Text, CultureInfo.CurrentCulture);
                    // The error is cleared only after a successful store.
                    ErrorProvider1.SetError(txtMin, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtMin, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMin, "Value out of range");
            }
        }

        /// <summary>
        /// Replacing the text with the stored value discards an unparsed entry; the assignment
        /// raises TextChanged, which re-parses the valid text and clears any error icon.
        /// </summary>
        private void txtMin_Leave(object sender, System.EventArgs e)
        {
            if(m_currentAnalogOut != null) txtMin.Text = m_currentAnalogOut["ALG.MIN"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// With eight characters already present, typing a ninth is suppressed, even when text is
        /// selected; backspace is always let through.
        /// </summary>
        private void txtMin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(e.KeyChar != (char)Keys.Back)
            {
                if(txtMin.Text.Length >= MAX_MIN_LIMIT)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same parse, store and error flow as txtMin_TextChanged, for the maximum value.
        /// </summary>
        private void txtMax_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(!m_isLoading)
                {
                    m_currentAnalogOut["ALG.MAX"].Value = Convert.ToDouble(txtMax.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtMax, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtMax, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtMax, "Value out of range");
            }
        }

        /// <summary>
        /// Restores the last accepted maximum when focus leaves, clearing the error through
        /// TextChanged.
        /// </summary>
        private void txtMax_Leave(object sender, System.EventArgs e)
        {
            if(m_currentAnalogOut != null) txtMax.Text = m_currentAnalogOut["ALG.MAX"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Same eight-character typing limit as the minimum box.
        /// </summary>
        private void txtMax_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(e.KeyChar != (char)Keys.Back)
            {
                if(txtMax.Text.Length >= MAX_MIN_LIMIT)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Parsed with Convert.ToInt32, so a value such as "1.5" is rejected and flagged, unlike
        /// the min and max boxes.
        /// </summary>
        private void txtTWZero_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(!m_isLoading)
                {
                    m_currentAnalogOut["ALG.ZERO"].Value = Convert.ToInt32(txtTWZero.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtTWZero, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtTWZero, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtTWZero, "Value out of range");
            }
        }

        /// <summary>
        /// Restores the last accepted zero value when focus leaves.
        /// </summary>
        private void txtTWZero_Leave(object sender, System.EventArgs e)
        {
            if(m_currentAnalogOut != null) txtTWZero.Text = m_currentAnalogOut["ALG.ZERO"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Seven-character typing limit for the zero box.
        /// </summary>
        private void txtTWZero_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(e.KeyChar != (char)Keys.Back)
            {
                if(txtTWZero.Text.Length >= TWEAK_LIMIT)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Integer parse, store and error flow as for the zero box.
        /// </summary>
        private void txtTWSpan_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(!m_isLoading)
                {
                    m_currentAnalogOut["ALG.SPAN"].Value = Convert.ToInt32(txtTWSpan.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtTWSpan, "");
                }
            }
            catch
            {
                ErrorProvider1.SetIconAlignment(txtTWSpan, ErrorIconAlignment.MiddleLeft);
                ErrorProvider1.SetError(txtTWSpan, "Value out of range");
            }
        }

        /// <summary>
        /// Restores the last accepted span value when focus leaves.
        /// </summary>
        private void txtTWSpan_Leave(object sender, System.EventArgs e)
        {
            if(m_currentAnalogOut != null) txtTWSpan.Text = m_currentAnalogOut["ALG.SPAN"].ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Seven-character typing limit for the span box.
        /// </summary>
        private void txtTWSpan_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(e.KeyChar != (char)Keys.Back)
            {
                if(txtTWSpan.Text.Length >= TWEAK_LIMIT)
                {
                    e.Handled = true;
                }
            }
        }
        #region IChildView Members

		/// <summary>
		/// Any view type other than ControllerGraphics counts as the text view. That view is built
		/// once and then reused, so asking for it again while it exists does not refresh its text;
		/// switching back to graphics disposes it.
		/// </summary>
		void IChildView.SetView(ChildViewType newView) 
		{
            this.SuspendLayout();

			// if the new view is graphical make the list controls visible
			if(newView == ChildViewType.ControllerGraphics)
			{
                if(m_rtfTextView != null)
                {
                    // we need to remove the rich textbox that was created to implement the text view
                    m_rtfTextView.Visible = false;
                    // The rich text box is removed from the panel before being disposed, and the
                    // field is cleared so the next text-view request builds a fresh one.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
                splVSplitter.Visible = true;
                itemList.Visible = true;
                panel3.Visible = true;
			}
			else 
			{
                if(m_rtfTextView == null)
                {
                    // hide the list controls
                    tabSections.Visible = false;
                    splVSplitter.Visible = false;
                    itemList.Visible = false;
                    panel3.Visible = false;

                    // create the rich textbox and set its properties
                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // The text covers the whole collection, not only the current output.
                    m_rtfTextView.Text = m_analogOutputs.GetTextViewData();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
			}

            // Layout suspended at the start is applied once, after all visibility changes.
            this.ResumeLayout(true);
		}

		#endregion

        #region IReloadDefaults Members

        /// <summary>
        /// The current output resets its own values, then LoadData redisplays them under the
        /// loading guard so the handlers don't write them back.
        /// </summary>
        void IReloadDefaults.ReloadDefaults() 
        {
            ((IReloadDefaults)m_currentAnalogOut).ReloadDefaults();
            LoadData();
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Only the current output is printed, not the whole collection.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_currentAnalogOut).GetPrintData(pc);
        }

        #endregion

        #region IChildSync Members

        /// <summary>
        /// Sends only the current output, passing DownloadScreenErrHandler as the error callback.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // this module has no local errors to check for so ignore any they have to our callback
            DownloadErrorHandlerCallback handler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);

            return m_currentAnalogOut.SendToIndicator(indicatorComm, handler);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The view is reloaded whether or not the read succeeded, so it always shows what the
            // output now holds.
            bool bSuccess = m_currentAnalogOut.GetFromIndicator(indicatorComm, true);

            // reload visual representation
            LoadData();
            return bSuccess;
        }

        #endregion

        #region IClipboard Members

        /// <summary>
        /// Clipboard commands act only when the focused control is a text box, which includes the
        /// rich text view; Cut and Copy also need a non-empty selection.
        /// </summary>
        void IClipboard.Cut()
        {
            if(ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)ActiveControl;
                if(textBox.SelectionLength > 0)
                {
                    textBox.Cut();
                }
            }
        }

        void IClipboard.Copy()
        {
            if(ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)ActiveControl;
                if(textBox.SelectionLength > 0)
                {
                    textBox.Copy();
                }
            }
        }

        /// <summary>
        /// Paste runs only when the clipboard holds text.
        /// </summary>
        void IClipboard.Paste()
        {
            if(ActiveControl is TextBoxBase)
            {
                if(Clipboard.ContainsText())
                {
                    TextBoxBase textBox = (TextBoxBase)ActiveControl;
                    textBox.Paste();
                }
            }
        }

        /// <summary>
        /// Undo is forwarded only when the focused text box reports CanUndo.
        /// </summary>
        void IClipboard.Undo()
        {
            if(ActiveControl is TextBoxBase)
            {
                TextBoxBase textBox = (TextBoxBase)ActiveControl;
                if(textBox.CanUndo)
                {
                    textBox.Undo();
                }
            }
        }

        /// <summary>
        /// Mirrors the conditions Cut checks before acting.
        /// </summary>
        bool IClipboard.CanCut
        {
            get 
            {
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0); 
            }
        }

        bool IClipboard.CanCopy
        {
            get 
            {
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0); 
            }
        }

        /// <summary>
        /// Reports clipboard text regardless of which control has focus, while Paste itself also
        /// requires a focused text box.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get 
            {
                return Clipboard.ContainsText();
            }
        }

        /// <summary>
        /// Mirrors the conditions Undo checks before acting.
        /// </summary>
        bool IClipboard.CanUndo
        {
            get 
            {
                return (ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo); 
            }
        }

        #endregion
    }
}
