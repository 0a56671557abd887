// From 021_EVTADORRevolutionrevcounterpart/src/Stream/Streamcontrol.cs, namespace renamed (its ASCII editor and stream help are the Library's); its clipboard tests are Clipboard.ContainsText, which Mono answers for an empty clipboard too.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;

using System.Diagnostics;
using System.IO;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.rev720.Communications;

namespace EVTADOR.Revolution.rev720.Stream
{
	/// <summary>
	/// Summary description for StreamControl.
	/// </summary>
	public class StreamControl : UserControl, IChildPrint, IChildView, IReloadDefaults, IClipboard, IChildSync
	{ 
		/// <summary>
		/// Null while the tabbed editors are shown. SetView creates it for the text view and
		/// disposes it on the way back, so its null state tells SetView which view is current.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		/// <summary>
		/// Subscribed to in the constructor and unsubscribed in Dispose, so the title tile follows
		/// changes to the settings only while this control is alive.
		/// </summary>
		private AppSettings m_Settings;
        /// <summary>
        /// True only while LoadStreamData pushes port values into the controls. Every TextChanged
        /// and SelectedIndexChanged handler checks it, so loading does not write the same values
        /// straight back into the port.
        /// </summary>
        private bool m_isLoading = false;

        /// <summary>
        /// The same file name is looked up in two places: the common application data folder and,
        /// as a fallback, the application path. LoadUserStreams copies it from the second to the
        /// first.
        /// </summary>
        private const string USER_STREAM_FILENAME = "streams_counterpart.dat";
        /// <summary>
        /// Null until a preset file loads or Save As creates an empty collection. While it is null,
        /// the load and delete buttons do nothing, and the save button falls through to Save As.
        /// </summary>
        private CustomStreams userStreams = null;
        /// <summary>
        /// Receives the list read by the binary fallback in LoadUserStreams. It is only used there
        /// to build userStreams.
        /// </summary>
        private ArrayList loadedStreams;

		// The indicator configuration
		private Indicator m_indicator;
		/// <summary>
		/// Set only when a port is picked in lvwPorts. LoadStreamData returns early while it is
		/// null. The other handlers dereference it directly, so they rely on a port having been
		/// selected first.
		/// </summary>
		private CommPort  m_currentCommPort;

		// Toolbar drop down menus
		private System.Windows.Forms.ContextMenu m_PolarityMenu;
		/// <summary>
		/// Each menu caption starts with its token in angle brackets. ChildMenuItem_Click inserts
		/// that token by cutting the caption at the first '&gt;'.
		/// </summary>
		private System.Windows.Forms.MenuItem activePolarity;
		private System.Windows.Forms.MenuItem grossPolarity;
		private System.Windows.Forms.MenuItem netPolarity;
		private System.Windows.Forms.MenuItem tarePolarity;
		private System.Windows.Forms.ContextMenu m_ModeMenu;
		private System.Windows.Forms.MenuItem activeMode;
		private System.Windows.Forms.MenuItem grossMode;
		private System.Windows.Forms.MenuItem netMode;
		private System.Windows.Forms.MenuItem tareMode;
		private System.Windows.Forms.ContextMenu m_UnitsMenu;
		private System.Windows.Forms.MenuItem activeUnits;
		private System.Windows.Forms.MenuItem primaryUnits;
		private System.Windows.Forms.MenuItem secondaryUnits;

		// Child editors
		private AsciiEditorControl asciiEditorControl;
		/// <summary>
		/// The toolbar handler disposes every open child editor through ChildController(None)
		/// before it creates the next one. Only the constructor creates the help panel without that
		/// step.
		/// </summary>
		private StreamHelpControl streamHelp;
		private WeightEditorControl weightEditor;
		private BitEditorControl bitEditor;

		private System.Windows.Forms.Panel panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.Panel panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Items are the UserStream objects of userStreams, added in the same order. A list index
		/// is therefore also the index for the CustomStreams indexer, and the text shown comes from
		/// each item's ToString.
		/// </summary>
		private System.Windows.Forms.ListBox lstFormats;
		private System.Windows.Forms.Button btnLoadFormat;
		private System.Windows.Forms.Button btnDeleteFormat;
		private System.Windows.Forms.Button btnSaveFormat;
		private System.Windows.Forms.Button btnSaveFormatAs;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label13;
		private System.Windows.Forms.ComboBox cboPositivePolarity;
		private System.Windows.Forms.ComboBox cboNegativePolarity;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Label label5;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.Label label11;
		internal System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.ToolBarButton tbbPolarity;
		private System.Windows.Forms.ToolBarButton tbbUnits;
		private System.Windows.Forms.ToolBarButton tbbMode;
		private System.Windows.Forms.ToolBarButton tbbStatus;
		private System.Windows.Forms.ToolBarButton tbbBits;
		private System.Windows.Forms.ToolBarButton tbbWeight;
		private System.Windows.Forms.ToolBarButton tbbCR;
		private System.Windows.Forms.ToolBarButton tbbLF;
		private System.Windows.Forms.ToolBarButton tbbASCII;
		private System.Windows.Forms.ToolBarButton tbbHelp;
		/// <summary>
		/// Shows and edits the port's EDP.SFMT value. Tokens go in at the caret through
		/// InsertToken, and the designer caps the text at 200 characters.
		/// </summary>
		private System.Windows.Forms.TextBox txtFormat;
		private System.Windows.Forms.TextBox txtRange;
		private System.Windows.Forms.TextBox txtOK;
		private System.Windows.Forms.TextBox txtMotion;
		private System.Windows.Forms.TextBox txtNet;
		private System.Windows.Forms.TextBox txtTare;
		private System.Windows.Forms.TextBox txtSecondaryUnits;
		private System.Windows.Forms.TextBox txtGross;
		private System.Windows.Forms.TextBox txtPrimaryUnits;
		private System.Windows.Forms.TextBox txtInvalid;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine2;
		private System.Windows.Forms.TextBox txtTertiaryUnits;
		internal System.Windows.Forms.Label label8;
		/// <summary>
		/// Marks a token box with "Invalid Entry" when the port throws on the typed value. The mark
		/// is cleared on the next value that the port accepts.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel panel4;
		/// <summary>
		/// Each item's Tag holds the port's CommandSuffix string. lvwPorts_SelectedIndexChanged
		/// uses it to look the port up again.
		/// </summary>
		internal System.Windows.Forms.ListView lvwPorts;
		internal System.Windows.Forms.Splitter splVSplitter;
		private System.Windows.Forms.ImageList imageList2;
		private System.ComponentModel.IContainer components;

		#region Child Editor Event Handlers
        /// <summary>
        /// None hides and disposes every open child editor. Each other state creates one editor in
        /// the Format Editor tab without removing existing ones.
        /// </summary>
        private enum ChildEditorStates
        {
            None = 0,
            Help = 1,
            Bits = 2,
            Ascii = 3,
            Weight = 4
        }
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The controls must exist before the settings and toolbar code touches lblTitle and
		/// tbbPolarity, so InitializeComponent runs first. The help panel needs no port, which is
		/// why it can be created before m_indicator is set.
		/// </summary>
		public StreamControl(Indicator indicator)
		{
			InitializeComponent();

			// The handler added here is removed in Dispose.
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		
			InitializeToolbar();
			// Help is the only child state that does not read m_currentCommPort, which is still
			// null at this point.
			ChildController(ChildEditorStates.Help);

			m_indicator = indicator;

			// Fills the port list and preselects the "#2" port. m_indicator must already be set,
			// because LoadCommPorts enumerates its CommPorts.
			LoadCommPorts();
            // Runs last so the preset list is filled once the rest of the control is built.
            LoadUserStreams();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup happens only on an explicit Dispose. A finalizer call skips straight
			// to the base class.
			if( disposing )
			{
				// A new delegate with the same target and method compares equal to the one added
				// in the constructor, so this removes it. Without this line, the settings event
				// would keep calling into and holding a disposed control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and lays out the three tabs, the port list and the format toolbar. It also wires
		/// each box's TextChanged and Leave handlers and the toolbar's ButtonClick handler, which
		/// the rest of the file depends on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StreamControl));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.btnSaveFormatAs = new System.Windows.Forms.Button();
			this.btnSaveFormat = new System.Windows.Forms.Button();
			this.btnDeleteFormat = new System.Windows.Forms.Button();
			this.btnLoadFormat = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lstFormats = new System.Windows.Forms.ListBox();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.txtTertiaryUnits = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.seperatorLine2 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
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
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.panel4 = new System.Windows.Forms.Panel();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwPorts = new System.Windows.Forms.ListView();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.panel3.SuspendLayout();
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
			this.lblTitle.Text = "Custom Streams";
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
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 1;
			this.tabSections.SelectedIndexChanged += new System.EventHandler(this.tabSections_SelectedIndexChanged);
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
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
			this.label1.Text = "Select a Pre-Built format from the list or create your own format using the Tokens and Format Editor tabs.";
			// 
			// lstFormats
			// 
			this.lstFormats.Location = new System.Drawing.Point(240, 16);
			this.lstFormats.Name = "lstFormats";
			this.lstFormats.Size = new System.Drawing.Size(224, 355);
			this.lstFormats.TabIndex = 0;
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage2.Controls.Add(this.txtTertiaryUnits);
			this.TabPage2.Controls.Add(this.label8);
			this.TabPage2.Controls.Add(this.seperatorLine2);
			this.TabPage2.Controls.Add(this.seperatorLine1);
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
			this.TabPage2.Visible = false;
			// 
			// txtTertiaryUnits
			// 
			this.txtTertiaryUnits.Location = new System.Drawing.Point(32, 216);
			this.txtTertiaryUnits.Name = "txtTertiaryUnits";
			this.txtTertiaryUnits.Size = new System.Drawing.Size(184, 21);
			this.txtTertiaryUnits.TabIndex = 34;
			this.txtTertiaryUnits.Text = "";
			this.txtTertiaryUnits.TextChanged += new System.EventHandler(this.txtTertiaryUnits_TextChanged);
			this.txtTertiaryUnits.Leave += new System.EventHandler(this.txtTertiaryUnits_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(32, 200);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 33;
			this.label8.Text = "Tertiary Units";
			// 
			// seperatorLine2
			// 
			this.seperatorLine2.BackColor = System.Drawing.Color.Transparent;
			this.seperatorLine2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.seperatorLine2.Location = new System.Drawing.Point(32, 256);
			this.seperatorLine2.Name = "seperatorLine2";
			this.seperatorLine2.Size = new System.Drawing.Size(416, 8);
			this.seperatorLine2.TabIndex = 32;
			// 
			// seperatorLine1
			// 
			this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
			this.seperatorLine1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.seperatorLine1.Location = new System.Drawing.Point(32, 80);
			this.seperatorLine1.Name = "seperatorLine1";
			this.seperatorLine1.Size = new System.Drawing.Size(416, 8);
			this.seperatorLine1.TabIndex = 31;
			// 
			// txtInvalid
			// 
			this.txtInvalid.Location = new System.Drawing.Point(264, 344);
			this.txtInvalid.Name = "txtInvalid";
			this.txtInvalid.Size = new System.Drawing.Size(184, 21);
			this.txtInvalid.TabIndex = 30;
			this.txtInvalid.Text = "";
			this.txtInvalid.TextChanged += new System.EventHandler(this.txtInvalid_TextChanged);
			this.txtInvalid.Leave += new System.EventHandler(this.txtInvalid_Leave);
			// 
			// txtRange
			// 
			this.txtRange.Location = new System.Drawing.Point(32, 344);
			this.txtRange.Name = "txtRange";
			this.txtRange.Size = new System.Drawing.Size(184, 21);
			this.txtRange.TabIndex = 29;
			this.txtRange.Text = "";
			this.txtRange.TextChanged += new System.EventHandler(this.txtRange_TextChanged);
			this.txtRange.Leave += new System.EventHandler(this.txtRange_Leave);
			// 
			// txtOK
			// 
			this.txtOK.Location = new System.Drawing.Point(264, 296);
			this.txtOK.Name = "txtOK";
			this.txtOK.Size = new System.Drawing.Size(184, 21);
			this.txtOK.TabIndex = 28;
			this.txtOK.Text = "";
			this.txtOK.TextChanged += new System.EventHandler(this.txtOK_TextChanged);
			this.txtOK.Leave += new System.EventHandler(this.txtOK_Leave);
			// 
			// txtMotion
			// 
			this.txtMotion.Location = new System.Drawing.Point(32, 296);
			this.txtMotion.Name = "txtMotion";
			this.txtMotion.Size = new System.Drawing.Size(184, 21);
			this.txtMotion.TabIndex = 27;
			this.txtMotion.Text = "";
			this.txtMotion.TextChanged += new System.EventHandler(this.txtMotion_TextChanged);
			this.txtMotion.Leave += new System.EventHandler(this.txtMotion_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(264, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 16);
			this.label9.TabIndex = 26;
			this.label9.Text = "Invalid";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(32, 328);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 25;
			this.label10.Text = "Range";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(264, 280);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 24;
			this.label11.Text = "OK";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label12.Location = new System.Drawing.Point(32, 280);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 16);
			this.label12.TabIndex = 23;
			this.label12.Text = "Motion";
			// 
			// txtNet
			// 
			this.txtNet.Location = new System.Drawing.Point(264, 216);
			this.txtNet.Name = "txtNet";
			this.txtNet.Size = new System.Drawing.Size(184, 21);
			this.txtNet.TabIndex = 22;
			this.txtNet.Text = "";
			this.txtNet.TextChanged += new System.EventHandler(this.txtNet_TextChanged);
			this.txtNet.Leave += new System.EventHandler(this.txtNet_Leave);
			// 
			// txtTare
			// 
			this.txtTare.Location = new System.Drawing.Point(264, 168);
			this.txtTare.Name = "txtTare";
			this.txtTare.Size = new System.Drawing.Size(184, 21);
			this.txtTare.TabIndex = 20;
			this.txtTare.Text = "";
			this.txtTare.TextChanged += new System.EventHandler(this.txtTare_TextChanged);
			this.txtTare.Leave += new System.EventHandler(this.txtTare_Leave);
			// 
			// txtSecondaryUnits
			// 
			this.txtSecondaryUnits.Location = new System.Drawing.Point(32, 168);
			this.txtSecondaryUnits.Name = "txtSecondaryUnits";
			this.txtSecondaryUnits.Size = new System.Drawing.Size(184, 21);
			this.txtSecondaryUnits.TabIndex = 19;
			this.txtSecondaryUnits.Text = "";
			this.txtSecondaryUnits.TextChanged += new System.EventHandler(this.txtSecondaryUnits_TextChanged);
			this.txtSecondaryUnits.Leave += new System.EventHandler(this.txtSecondaryUnits_Leave);
			// 
			// txtGross
			// 
			this.txtGross.Location = new System.Drawing.Point(264, 120);
			this.txtGross.Name = "txtGross";
			this.txtGross.Size = new System.Drawing.Size(184, 21);
			this.txtGross.TabIndex = 18;
			this.txtGross.Text = "";
			this.txtGross.TextChanged += new System.EventHandler(this.txtGross_TextChanged);
			this.txtGross.Leave += new System.EventHandler(this.txtGross_Leave);
			// 
			// txtPrimaryUnits
			// 
			this.txtPrimaryUnits.Location = new System.Drawing.Point(32, 120);
			this.txtPrimaryUnits.Name = "txtPrimaryUnits";
			this.txtPrimaryUnits.Size = new System.Drawing.Size(184, 21);
			this.txtPrimaryUnits.TabIndex = 17;
			this.txtPrimaryUnits.Text = "";
			this.txtPrimaryUnits.TextChanged += new System.EventHandler(this.txtPrimaryUnits_TextChanged);
			this.txtPrimaryUnits.Leave += new System.EventHandler(this.txtPrimaryUnits_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(264, 200);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "Net";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(264, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "Tare";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(32, 152);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 16);
			this.label6.TabIndex = 13;
			this.label6.Text = "Secondary Units";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(264, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "Gross";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(32, 104);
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
			this.cboPositivePolarity.TabIndex = 9;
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
			this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage3.Controls.Add(this.panel3);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Format Editor";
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
			this.txtFormat.Text = "";
			this.txtFormat.WordWrap = false;
			this.txtFormat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFormat_KeyDown);
			this.txtFormat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFormat_KeyPress);
			this.txtFormat.TextChanged += new System.EventHandler(this.txtFormat_TextChanged);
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
			this.tbbPolarity.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbPolarity.ToolTipText = "Polarity";
			// 
			// tbbUnits
			// 
			this.tbbUnits.ImageIndex = 9;
			this.tbbUnits.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbUnits.ToolTipText = "Units";
			// 
			// tbbMode
			// 
			this.tbbMode.ImageIndex = 5;
			this.tbbMode.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbMode.ToolTipText = "Mode";
			// 
			// tbbStatus
			// 
			this.tbbStatus.ImageIndex = 8;
			this.tbbStatus.ToolTipText = "Status";
			// 
			// tbbBits
			// 
			this.tbbBits.ImageIndex = 1;
			this.tbbBits.ToolTipText = "Bit Field";
			// 
			// tbbWeight
			// 
			this.tbbWeight.ImageIndex = 10;
			this.tbbWeight.ToolTipText = "Weight Token";
			// 
			// tbbCR
			// 
			this.tbbCR.ImageIndex = 2;
			this.tbbCR.ToolTipText = "Carriage Return";
			// 
			// tbbLF
			// 
			this.tbbLF.ImageIndex = 4;
			this.tbbLF.ToolTipText = "Line Feed";
			// 
			// tbbASCII
			// 
			this.tbbASCII.ImageIndex = 0;
			this.tbbASCII.ToolTipText = "ASCII Value";
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbHelp
			// 
			this.tbbHelp.ImageIndex = 3;
			this.tbbHelp.ToolTipText = "Help";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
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
			this.panel4.DockPadding.All = 4;
			this.panel4.Location = new System.Drawing.Point(0, 36);
			this.panel4.Name = "panel4";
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
			this.lvwPorts.View = System.Windows.Forms.View.List;
			this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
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
			this.TabPage1.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Display Helpers

		/// <summary>
		/// Fills either a ListBox or a ComboBox with the command's human-readable parameter names.
		/// Any other ListControl type throws ApplicationException.
		/// </summary>
		private void LoadListControl(ListControl listControl, SerialCommandList command)
        {
            ListBox listBox = listControl as ListBox;

            if (listBox != null)
            {
                // BeginUpdate and EndUpdate hold off repainting until the clear and refill are
                // both done.
                listBox.BeginUpdate();

                listBox.Items.Clear();
                // The old items are cleared first, so repeated calls replace the choices rather
                // than append to them.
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
		
		#endregion

		#region Indicator loading

		/// <summary>
		/// Builds one list item per indicator port, labelled with the port's suffix and using image
		/// 0. The item whose suffix is exactly "#2" is selected; if no port has that suffix,
		/// nothing is selected and m_currentCommPort stays null.
		/// </summary>
		void LoadCommPorts()
		{
			lvwPorts.BeginUpdate();

			// The finally block ensures EndUpdate runs even if enumerating the ports throws, so
			// the list does not stay frozen.
			try
			{
				lvwPorts.Items.Clear();

				foreach(CommPort commPort in m_indicator.CommPorts)
				{
					ListViewItem portItem = new ListViewItem(
						String.Format("Serial Port {0}", commPort.CommandSuffix), 0);

					// lvwPorts_SelectedIndexChanged reads this suffix back to find the port.
					portItem.Tag = commPort.CommandSuffix;
				
					lvwPorts.Items.Add(portItem);

					// String == compares values, so any port whose suffix is exactly "#2" is
					// selected.
					if(commPort.CommandSuffix == "#2")
					{
						portItem.Selected = true;
					}
				}
			}
			finally
			{
				lvwPorts.EndUpdate();
			}
		}

		/// <summary>
		/// Copies the current port's stream strings, format and polarity choices into the controls.
		/// It does nothing when no port is selected.
		/// </summary>
		void LoadStreamData()
		{
			if(m_currentCommPort == null)
			{
				return;
			}

			// Setting Text below fires each TextChanged handler. The flag makes those handlers
			// skip writing back to the port.
			m_isLoading = true;

			txtPrimaryUnits.Text		= m_currentCommPort["STR.PRI"].ToString();
			txtSecondaryUnits.Text		= m_currentCommPort["STR.SEC"].ToString();
			txtTertiaryUnits.Text		= m_currentCommPort["STR.TER"].ToString();
			txtGross.Text				= m_currentCommPort["STR.GROSS"].ToString();
			txtNet.Text					= m_currentCommPort["STR.NET"].ToString();
			txtTare.Text				= m_currentCommPort["STR.TARE"].ToString();
			txtOK.Text					= m_currentCommPort["STR.OK"].ToString();
			txtInvalid.Text				= m_currentCommPort["STR.INVALID"].ToString();
			txtMotion.Text				= m_currentCommPort["STR.MOTION"].ToString();
			txtRange.Text				= m_currentCommPort["STR.RANGE"].ToString();
			txtFormat.Text				= m_currentCommPort["EDP.SFMT"].ToString();
			// Moves the caret to the end, so a token inserted right after loading is appended
			// rather than placed at the start.
			txtFormat.SelectionStart	= txtFormat.Text.Length;


			// The cast requires the STR.POS entry to be a SerialCommandList. Its parameter list
			// supplies the combo choices, and its current text picks the selection.
			LoadListControl(cboPositivePolarity, (SerialCommandList)m_currentCommPort["STR.POS"]);
			// FindStringExact returns -1 when the port's text matches no choice, which leaves the
			// combo with no selection.
			cboPositivePolarity.SelectedIndex= 
				cboPositivePolarity.FindStringExact(m_currentCommPort["STR.POS"].ToString());

			LoadListControl(cboNegativePolarity, (SerialCommandList)m_currentCommPort["STR.NEG"]);
			cboNegativePolarity.SelectedIndex= 
				cboNegativePolarity.FindStringExact(m_currentCommPort["STR.NEG"].ToString());

			// Cleared only after the combo selections are set, because those selections fire the
			// SelectedIndexChanged handlers too.
			m_isLoading = false;
		}
		#endregion

		#region Container IReloadDefaults implementation
		/// <summary>
		/// The port resets its own values first. The controls are then refilled so they show the
		/// defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_currentCommPort).ReloadDefaults();
			LoadStreamData();
		}

		#endregion

		#region Container IChildPrint implementation
		/// <summary>
		/// The print text comes entirely from the selected port.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_currentCommPort).GetPrintData(pc);
		}
		#endregion

		#region Container IDownloadable implementation

		/// <summary>
		/// Passed as the download error callback. It answers false for every command it is given.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Sends only the currently selected port's settings.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback eh = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_currentCommPort.SendToIndicator(indicatorComm, eh);
		}
		
		/// <summary>
		/// The controls are reloaded even when the read fails, so they show whatever the port now
		/// holds. The read's result is returned unchanged.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool success = m_currentCommPort.GetFromIndicator(indicatorComm);
			LoadStreamData();
			return success;
		}
		#endregion

		#region Container IChildView implementation
		/// <summary>
		/// ControllerGraphics disposes any text view and shows the tabs again. Any other view type
		/// builds the read-only text view once. A second text-view call while one is shown keeps
		/// the earlier text instead of rereading the port.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is held off so the swap between the tabs and the text box lays out once at
			// ResumeLayout.
			this.SuspendLayout();

			if( newView == ChildViewType.ControllerGraphics )
			{
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// The text box is removed from panel2 before disposal, so panel2 holds no
					// disposed child.
					this.panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else
			{
				if(m_rtfTextView == null)
				{
					tabSections.Visible = false;

					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					panel2.Controls.Add(m_rtfTextView);

					// Taken from the port at the moment the view is switched. Later edits do not
					// appear until the view is rebuilt.
					string txtResult = m_currentCommPort.GetTextViewData();

					m_rtfTextView.Text = txtResult;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
		
			this.ResumeLayout( true );
		}
		#endregion

		#region Container IClipboard implementation
		/// <summary>
		/// Cut, copy and undo work only when the active control is a text box. A combo or list box
		/// with focus makes all three false.
		/// </summary>
		bool IClipboard.CanCut 
		{
			get
			{
				// The selection length must be above zero; a caret with no selection cannot be
				// cut.
				return this.ActiveControl is TextBoxBase && 
					((TextBoxBase)this.ActiveControl).SelectionLength > 0;
			}
		}

		bool IClipboard.CanCopy 
		{
			get
			{
				return this.ActiveControl is TextBoxBase && 
					((TextBoxBase)this.ActiveControl).SelectionLength > 0;
			}
		}

		bool IClipboard.CanPaste 
		{
			get
			{
				// Unlike the other Can properties, this one looks only at the clipboard. Paste
				// itself also requires a text box to be active.
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo 
		{
			get
			{
				return this.ActiveControl is TextBoxBase && 
					((TextBoxBase)this.ActiveControl).CanUndo;
			}
		}
		
		/// <summary>
		/// Acts only on a text box with a selection. Otherwise it does nothing rather than throw.
		/// </summary>
		void IClipboard.Cut()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;

				if(textBox.SelectionLength > 0)
				{
					textBox.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;

				if(textBox.SelectionLength > 0)
				{
					textBox.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			// Checks both conditions that CanPaste splits, so a paste with a non-text control
			// active is ignored.
			if(this.ActiveControl is TextBoxBase &&
				Clipboard.ContainsText())
			{
				((TextBoxBase)this.ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;

				if(textBox.CanUndo)
				{
					textBox.Undo();
				}
			}
		}
		#endregion

		#region Event Handlers
		
		/// <summary>
		/// Refreshes the title tile from the settings. The handler is attached in the constructor.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#endregion

		#region Toolbar setup

		/// <summary>
		/// Builds the three drop-down menus for the polarity, mode and units buttons. Every item
		/// shares ChildMenuItem_Click, which reads the token from the item's own caption.
		/// </summary>
		private void InitializeToolbar()
		{
			this.activePolarity = new MenuItem( "<P> Active Polarity" );
			this.activePolarity.Click += new EventHandler(ChildMenuItem_Click);
			this.grossPolarity = new MenuItem( "<PG> Gross Polarity" );
			this.grossPolarity.Click += new EventHandler(ChildMenuItem_Click);
			this.netPolarity = new MenuItem( "<PN> Net Polarity" );
			this.netPolarity.Click += new EventHandler(ChildMenuItem_Click);
			this.tarePolarity = new MenuItem( "<PT> Tare Polarity" );
			this.tarePolarity.Click += new EventHandler(ChildMenuItem_Click);
			this.m_PolarityMenu = new ContextMenu( new MenuItem[] {
				this.activePolarity, this.grossPolarity, 
				this.netPolarity, this.tarePolarity } );

			this.tbbPolarity.DropDownMenu = this.m_PolarityMenu;

			this.activeMode = new MenuItem( "<M> Active Mode" );
			this.activeMode.Click += new EventHandler(ChildMenuItem_Click);
			this.grossMode = new MenuItem( "<MG> Gross Mode" );
			this.grossMode.Click += new EventHandler(ChildMenuItem_Click);
			this.netMode = new MenuItem( "<MN> Net Mode" );
			this.netMode.Click += new EventHandler(ChildMenuItem_Click);
			this.tareMode = new MenuItem( "<MT> Tare Mode" );
			this.tareMode.Click += new EventHandler(ChildMenuItem_Click);
			this.m_ModeMenu = new ContextMenu( new MenuItem[] {
				this.activeMode, this.grossMode, 
				this.netMode, this.tareMode } );

			this.tbbMode.DropDownMenu = this.m_ModeMenu;

			this.activeUnits = new MenuItem( "<U> Active Units" );
			this.activeUnits.Click += new EventHandler(ChildMenuItem_Click);
			this.primaryUnits = new MenuItem( "<UP> Primary Units" );
			this.primaryUnits.Click += new EventHandler(ChildMenuItem_Click);
			this.secondaryUnits = new MenuItem( "<US> Secondary Units" );
			this.secondaryUnits.Click += new EventHandler(ChildMenuItem_Click);
			this.m_UnitsMenu = new ContextMenu( new MenuItem[] {
				this.activeUnits, this.primaryUnits, 
				this.secondaryUnits } );

			this.tbbUnits.DropDownMenu = this.m_UnitsMenu;
		}
		#endregion

		#region Child Editors
		/// <summary>
		/// Replaces the current selection of txtFormat, or inserts at the caret when nothing is
		/// selected. The resulting TextChanged writes the new format to the port.
		/// </summary>
		private void InsertToken(string token)
		{
			txtFormat.SelectedText = token;
		}

		/// <summary>
		/// Each non-None state creates a fresh editor at (18,120), size 440x264, under the format
		/// toolbar panel in the Format Editor tab, and hooks its insert event. Nothing is removed
		/// first, so callers pass None before switching editors.
		/// </summary>
		private void ChildController(ChildEditorStates state)
		{
            if(state == ChildEditorStates.Ascii)
            {
                this.asciiEditorControl = new AsciiEditorControl();

                this.asciiEditorControl.Location = new System.Drawing.Point(18, 120);
                this.asciiEditorControl.Size = new System.Drawing.Size(440, 264);
                this.asciiEditorControl.BackColor = Color.Transparent;
                this.TabPage3.Controls.Add(this.asciiEditorControl);

                this.asciiEditorControl.Parent = this.TabPage3;
                this.asciiEditorControl.InsertValue += new AsciiEditorControl.InsertValueEventHandler(this.asciiEditorControl_InsertValue);
            }
            else if(state == ChildEditorStates.Bits)
            {
                // Provide the path to the help file to use
                string path = m_currentCommPort.Indicator.HelpFilePath;

                this.bitEditor = new EVTADOR.Revolution.rev720.Stream.BitEditorControl(path);

                this.bitEditor.Location = new System.Drawing.Point(18, 120);
                this.bitEditor.Size = new System.Drawing.Size(440, 264);
                this.bitEditor.BackColor = Color.Transparent;
                this.TabPage3.Controls.Add(this.bitEditor);

                this.bitEditor.Parent = this.TabPage3;
                this.bitEditor.InsertToken += new EVTADOR.Revolution.rev720.Stream.BitEditorControl.InsertTokenEventHandler(this.bitEditorControl_InsertToken);
            }
            else if(state == ChildEditorStates.Help)
            {
                this.streamHelp = new StreamHelpControl();

                this.streamHelp.Location = new System.Drawing.Point(18, 120);
                this.streamHelp.Size = new System.Drawing.Size(440, 264);
                this.streamHelp.BackColor = Color.Transparent;
                this.TabPage3.Controls.Add(this.streamHelp);

                this.streamHelp.Parent = this.TabPage3;
            }
            else if(state == ChildEditorStates.Weight)
            {
                // Provide the path to the help file to use
                string path = m_currentCommPort.Indicator.HelpFilePath;

                this.weightEditor = new EVTADOR.Revolution.rev720.Stream.WeightEditorControl(path);

                this.weightEditor.Location = new System.Drawing.Point(18, 120);
                this.weightEditor.Size = new System.Drawing.Size(440, 264);
                this.weightEditor.BackColor = Color.Transparent;
                this.TabPage3.Controls.Add( this.weightEditor);

                this.weightEditor.Parent = this.TabPage3;
                this.weightEditor.InsertToken += new EVTADOR.Revolution.rev720.Stream.WeightEditorControl.InsertTokenEventHandler(this.weightEditorControl_InsertToken);
            }
            else
            {
                // Each editor's insert handler is removed before disposal, and the field is nulled
                // so the next None call skips it.
                if(asciiEditorControl != null)
                {
                    asciiEditorControl.InsertValue -= new AsciiEditorControl.InsertValueEventHandler(this.asciiEditorControl_InsertValue);
                    asciiEditorControl.Hide();
                    asciiEditorControl.Dispose();
                    asciiEditorControl = null;
                }

                if(streamHelp != null)
                {
                    streamHelp.Hide();
                    streamHelp.Dispose();
                    streamHelp = null;
                }

                if(weightEditor != null)
                {
                    weightEditor.InsertToken -= new EVTADOR.Revolution.rev720.Stream.WeightEditorControl.InsertTokenEventHandler(this.weightEditorControl_InsertToken);
                    weightEditor.Hide();
                    weightEditor.Dispose();
                    weightEditor = null;
                }

                if(bitEditor != null)
                {
                    bitEditor.InsertToken -= new EVTADOR.Revolution.rev720.Stream.BitEditorControl.InsertTokenEventHandler(this.bitEditorControl_InsertToken);
                    bitEditor.Hide();
                    bitEditor.Dispose();
                    bitEditor = null;
                }
            }
		}

		#endregion

		#region Custom Stream Format Handling
		/// <summary>
		/// Loads a list of user stored custom streams
		/// </summary>
		private void LoadUserStreams()
		{
			// AddFinalSlash makes sure a separator sits between the folder and the file name.
			string fileName = Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME;

            // The common data folder is tried first. The application path is checked only when no
            // file exists here.
            if(File.Exists(fileName))
            {
                try
                {
                    FileStream userStreamStream = new FileStream(
                        Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME,
                        FileMode.Open);

                    try
                    {
                        // XML is tried first. Anything this read throws, including a file that is
                        // not XML, goes to the binary fallback below.
                        XmlSerializer serializer = new XmlSerializer(typeof(CustomStreams));

                        // On success, the stream is closed here and nulled, so the outer code
                        // knows it is no longer open.
                        userStreams = (CustomStreams)serializer.Deserialize(userStreamStream);
                        userStreamStream.Close();
                        userStreamStream = null;
                    }
                    catch
                    {
                        // Fallback for a preset file that the XML reader rejected. The file is
                        // reread as a binary-serialized ArrayList of UserStream objects.
                        try
                        {
                            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin 
                                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            try
                            {
                                // The failed XML read has moved the position, so the stream is
                                // rewound before the binary read starts from byte 0.
                                userStreamStream.Seek(0, SeekOrigin.Begin);

                                // If we don't set the FormatterAssemblyStyle to simple, we get unusual errors 
                                //		(especially after making changes to this enum)
                                bin.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                                // The binder is given UserStream as the type to map stored type
                                // names onto when the file is read.
                                bin.Binder = new StreamFormatFileBinder(typeof(UserStream));

                                // The cast needs the file's root object to be an ArrayList.
                                loadedStreams = (ArrayList)bin.Deserialize(userStreamStream);
                                bin = null;
                                userStreamStream.Close();
                                userStreamStream = null;

                                // The CustomStreams constructor copies the list's references into
                                // a new list owned by userStreams.
                                userStreams = new CustomStreams(loadedStreams);
                            }
                            catch(Exception ex)
                            {
                                // A failed binary read is only traced. No message is shown, and
                                // userStreams keeps whatever value it had before.
                                Trace.WriteLine(ex.ToString());
                                if (userStreamStream != null) userStreamStream.Close();
                            }
                        }
                        catch(Exception ex)
                        {
                            Trace.WriteLine(ex.ToString());
                            MessageBox.Show("Unable to load the list of custom stream formats.");
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Reached when the file exists but cannot be opened. The user is told the list
                    // did not load.
                    Trace.WriteLine(ex.ToString());
                    MessageBox.Show("Unable to load the list of custom stream formats.");
                }

            }
		
			// Look for an old version in the app path.
			else if(File.Exists(Support.AppPath + USER_STREAM_FILENAME))
			{
				// And if one exists there:
				try
				{
					// After a successful copy, the file exists in the common folder, so the
					// recursive call takes the first branch. The recursion therefore goes at most
					// one level deep.
					File.Copy(Support.AppPath + USER_STREAM_FILENAME, 
						Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME);
				
					// start over after we copied the file to the right location.
					LoadUserStreams();
					// Returns here because the recursive call has already filled the list. Falling
					// through would fill it a second time from the same data.
					return;
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
					MessageBox.Show("Unable to load the list of custom stream formats.");
				}
			}

			// Null means no file was found or every read failed. The list box is then left as it
			// was.
			if(userStreams != null)
			{
				lstFormats.Items.Clear();
				// The list is rebuilt from the collection in order, which keeps list indexes and
				// collection indexes the same.
				lstFormats.Items.AddRange(userStreams.ToArray());
			}
		}

		/// <summary>
		/// Writes the whole collection as XML, replacing any existing file, so a preset file first
		/// read through the binary fallback is stored as XML from then on. Every caller has set
		/// userStreams before calling it.
		/// </summary>
		private void SaveUserStreams()
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(CustomStreams));
				FileStream stream = 
					new FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + 
						USER_STREAM_FILENAME,
						FileMode.Create);

				serializer.Serialize(stream, userStreams);
				stream.Close();
				stream = null;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				MessageBox.Show("Unable to save the list of custom stream formats.");
			}
		}
		#endregion

        #region UI Event Handlers

        /// <summary>
        /// Inserts a token into the text box.
        /// </summary>
		private void ChildMenuItem_Click(object sender, System.EventArgs e)
		{
			// Only the menu items built in InitializeToolbar use this handler, so the sender is
			// always a MenuItem.
			MenuItem menuItem = (MenuItem) sender;

			// For "<PG> Gross Polarity", the '>' is at index 3. The substring then takes 4
			// characters and inserts "<PG>".
			int endDelim = menuItem.Text.IndexOf(">", 0);

			// A caption without '>' inserts nothing, but focus still returns to the format box.
			if(endDelim >= 0)
			{
				InsertToken( menuItem.Text.Substring( 0, (endDelim + 1) ) );
			}

            // Returns focus to the format box so typing continues where the token went in.
            this.txtFormat.Focus();
		}

        /// <summary>
        /// Toolbar insert token button.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // The index counts the separator at position 9. Help is therefore 10, and adding or
            // reordering toolbar buttons shifts this mapping.
            int btnIndex = this.toolBar1.Buttons.IndexOf(e.Button);

		    // The polarity, units and mode buttons insert their active token on a direct click.
		    // Their drop-down menus offer the other tokens.
		    switch( btnIndex )
		    {
			    case 0:
				    InsertToken( "<P>" );
				    break;
			    case 1:
				    InsertToken( "<U>" );
				    break;
			    case 2:
				    InsertToken( "<M>" );
				    break;
			    case 3:
				    this.InsertToken( "<S>" );
				    break;
			    case 4:
				    // Clearing first ensures only the bits editor is left under the toolbar.
				    this.ChildController(ChildEditorStates.None);
				    this.ChildController(ChildEditorStates.Bits);
				    break;
			    case 5:
				    this.ChildController(ChildEditorStates.None);
				    this.ChildController(ChildEditorStates.Weight);
				    break;
			    case 6:
				    this.InsertToken( "<CR>" );
				    break;
			    case 7:
				    this.InsertToken( "<LF>" );
				    break;
			    case 8:
				    this.ChildController(ChildEditorStates.None);
				    this.ChildController(ChildEditorStates.Ascii);
				    break;
			    // Index 9 is the separator, which has no case.
			    case 10: // Help button
				    this.ChildController(ChildEditorStates.None);
				    this.ChildController(ChildEditorStates.Help);
				    break;
		    }
        }

        /// <summary>
        /// Load the currently selected com port.
        /// </summary>
        private void lvwPorts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared. A zero count then
            // leaves the current port as it is.
            if(lvwPorts.SelectedItems.Count > 0)
            {
                string commandExt = lvwPorts.SelectedItems[0].Tag as string;

                if(commandExt != null)
                {
                    // Swaps the port that every handler edits, then refills the controls from the
                    // new port.
                    m_currentCommPort = m_indicator.CommPorts.GetCommPort(commandExt);
                    LoadStreamData();
                }
            }
        }

        /// <summary>
        /// Insert a unicode value token
        /// </summary>
        private void asciiEditorControl_InsertValue(object sender, AsciiEditorControl.InsertValueEventArgs args)
        {
            // Codes 13 and 10 get their named tokens, as the CR and LF buttons insert. Every other
            // code becomes a numeric token.
            if(args.asciiValue == 13)
            { 
                InsertToken( "<CR>" ); 
            }
            else if(args.asciiValue == 10)
            { 
                InsertToken( "<LF>" ); 
            }
            else
            { 
                // The "000" format pads to three digits. For example, 65 gives "<065>" and 7 gives
                // "<007>".
                InsertToken( string.Format("<{0:000}>", args.asciiValue)); 
            }

            this.txtFormat.Focus();
        }

        /// <summary>
        /// Insert a weight token.
        /// </summary>
        private void weightEditorControl_InsertToken(object sender, EVTADOR.Revolution.rev720.Stream.WeightEditorControl.InsertTokenEventArgs args)
        {
            // The token text comes whole from the weight editor and is inserted unchanged.
            this.InsertToken(args.weightToken);
            this.txtFormat.Focus();
        }

        /// <summary>
        /// Insert a bit token.
        /// </summary>
        private void bitEditorControl_InsertToken(object sender, EVTADOR.Revolution.rev720.Stream.BitEditorControl.InsertTokenEventArgs args)
        {
            // The token text comes whole from the bit editor and is inserted unchanged.
            this.InsertToken(args.bitToken);
            this.txtFormat.Focus();
        }

        /// <summary>
        /// Puts the focus in the edit box when the tab is made visible.
        /// </summary>
        private void tabSections_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 2 is the Format Editor tab, the third page added to tabSections.
            if(this.tabSections.SelectedIndex == 2)
            {
                this.txtFormat.Focus();
            }
        }

        /// <summary>
        /// Disables the formatting of the edit text area
        /// </summary>
        private void txtFormat_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter share one value, so either test catches the Enter key.
            // Marking it handled keeps the multiline box from acting on it.
            if(e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disables the formatting of the edit text area
        /// </summary>
        private void txtFormat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Matches the KeyDown handler, so Enter is handled on both its down and up events.
            if(e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disables the formatting of the edit text area
        /// </summary>
        private void txtFormat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // 0x0D is the carriage-return character that Enter produces. Swallowing it keeps the
            // format on one line; a line break is entered as a "<CR>" token instead.
            if(e.KeyChar == 0x0D)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Load a Pre-Built Format
        /// </summary>
        private void btnLoadFormat_Click(object sender, System.EventArgs e)
        {
            // Without a preset collection the button does nothing, and no message is shown.
            if(userStreams != null)
            {
                if(lstFormats.SelectedIndex != -1)
                {
                    int index = lstFormats.SelectedIndex;

                    if(index >= 0)
                    {
                        // The selected preset writes its settings into the current port. The
                        // controls are then reloaded to show them.
                        userStreams[index].SetStreamData(m_currentCommPort);
                        LoadStreamData();
				
                        // The name in the message comes from the list item's ToString.
                        MessageBox.Show(this, "'" + lstFormats.SelectedItem.ToString() + "' stream format loaded.");
                    }
                    else
                    {
                        MessageBox.Show(this, "Unable to locate the correct stored format");
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please select a format from the list and try again." );
                }
            }
        }

        /// <summary>
        /// Delete a Pre-Built Format
        /// </summary>
        private void btnDeleteFormat_Click(object sender, System.EventArgs e)
        {
            if(userStreams != null)
            {
                if( lstFormats.SelectedIndex != -1)
                {
                    // The list index is also the collection index, because the list is always
                    // rebuilt from userStreams in order.
                    int index = lstFormats.SelectedIndex;

                    if(index >= 0)
                    {
                        // The name is read before removal, because the message is shown after the
                        // entry is gone.
                        string itemToDelete =  userStreams[index].ToString();
                        userStreams.RemoveAt(index);
                        // Saving and then reloading rebuilds userStreams and the list from the
                        // file just written.
                        SaveUserStreams();
                        LoadUserStreams();

                        MessageBox.Show(this, "'" + itemToDelete + "' stream format deleted.");
                    }
                    else
                    {
                        MessageBox.Show(this, "Unable to locate the correct stored format");
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please select a format from the list and try again.");
                }
            }
        }

        /// <summary>
        /// Save a Pre-Built Format
        /// </summary>
        private void btnSaveFormat_Click(object sender, System.EventArgs e)
        {
            if(userStreams != null)
            {
                if( lstFormats.SelectedIndex != -1)
                {
                    int index = lstFormats.SelectedIndex;

                    if(index >= 0)
                    {
                        // Overwrites the selected preset from the current port. Rebuilding the
                        // list shows any changed ToString text but clears the selection.
                        userStreams[index].Update(m_currentCommPort);
                        lstFormats.Items.Clear();
                        lstFormats.Items.AddRange(userStreams.ToArray());
                        SaveUserStreams();
                    }
                    else
                    {
                        MessageBox.Show(this, "Unable to locate the correct stored format");
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please select a format from the list and try again.");
                }
            }
            else
            {
                // With no collection yet, Save behaves like Save As and asks for a name.
                this.btnSaveFormatAs_Click(null, new System.EventArgs());
            }
        }

        /// <summary>
        /// Save a Pre-Built Format with a new name
        /// </summary>
        private void btnSaveFormatAs_Click(object sender, System.EventArgs e)
        {
            // Creates an empty collection on first use so Add below has a target.
            if(userStreams == null)
            {
                userStreams = new CustomStreams();
            }
		
            string customFormatName = InputBox.Show(
                this,
                "Save Stream Format As",
                "Enter a name for the new format.", "");
		
            // An empty name saves nothing and leaves the list as it was.
            if(customFormatName != "")
            {
                // The new preset is built from the entered name and the currently selected port.
                UserStream xmlCommand = new UserStream(customFormatName, m_currentCommPort);
                // Add appends, so the new preset takes the last index, which matches its position
                // once the list is rebuilt.
                userStreams.Add(xmlCommand);

                lstFormats.Items.Clear();
                lstFormats.Items.AddRange(userStreams.ToArray());
                SaveUserStreams();
            }
        }

        #endregion

        #region Simple text box processing.

        /// <summary>
        /// The combo's display text is written to the port; LoadStreamData matches this text on
        /// reload.
        /// </summary>
        private void cboPositivePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentCommPort["STR.POS"].Value = cboPositivePolarity.Text;
            }
        }

        private void cboNegativePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                m_currentCommPort["STR.NEG"].Value = cboNegativePolarity.Text;
            }
        }

        #region Units

        /// <summary>
        /// Every keystroke writes the box's text to STR.PRI. If the port throws on the value, the
        /// box is marked "Invalid Entry"; if it accepts, the mark is cleared.
        /// </summary>
        private void txtPrimaryUnits_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.PRI"].Value = txtPrimaryUnits.Text;
                    errorProvider1.SetError(txtPrimaryUnits, "");
                }
                catch
                {
                    errorProvider1.SetError(txtPrimaryUnits, "Invalid Entry");
                }
            }
        }

        private void txtPrimaryUnits_Leave(object sender, System.EventArgs e)
        {
            // On leaving, the box is reset to the port's stored text. A rejected entry is replaced
            // by the last accepted value, and the reset fires TextChanged once more with that
            // value.
            txtPrimaryUnits.Text = m_currentCommPort["STR.PRI"].ToString();
        }

        /// <summary>
        /// The same write-and-mark pattern as the primary units box, for STR.SEC.
        /// </summary>
        private void txtSecondaryUnits_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.SEC"].Value = txtSecondaryUnits.Text;
                    errorProvider1.SetError(txtSecondaryUnits, "");
                }
                catch
                {
                    errorProvider1.SetError(txtSecondaryUnits, "Invalid Entry");
                }
            }
        }

        private void txtSecondaryUnits_Leave(object sender, System.EventArgs e)
        {
            // Resets the text to the port's STR.SEC value when focus leaves.
            txtSecondaryUnits.Text = m_currentCommPort["STR.SEC"].ToString();
        }

        /// <summary>
        /// The same write-and-mark pattern, for STR.TER.
        /// </summary>
        private void txtTertiaryUnits_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.TER"].Value = txtTertiaryUnits.Text;
                    errorProvider1.SetError(txtTertiaryUnits, "");
                }
                catch
                {
                    errorProvider1.SetError(txtTertiaryUnits, "Invalid Entry");
                }
            }
        }

        private void txtTertiaryUnits_Leave(object sender, System.EventArgs e)
        {
            txtTertiaryUnits.Text = m_currentCommPort["STR.TER"].ToString();
        }

        #endregion

        #region Gross, tare, net, motion.

        /// <summary>
        /// The same write-and-mark pattern, for STR.GROSS.
        /// </summary>
        private void txtGross_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.GROSS"].Value = txtGross.Text;
                    this.errorProvider1.SetError(txtGross, "");
                }
                catch
                {
                    this.errorProvider1.SetError(txtGross, "Invalid Entry");
                }
            }
        }

        private void txtGross_Leave(object sender, System.EventArgs e)
        {
            txtGross.Text= m_currentCommPort["STR.GROSS"].ToString();
        }

        /// <summary>
        /// The same write-and-mark pattern, for STR.TARE.
        /// </summary>
        private void txtTare_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.TARE"].Value = txtTare.Text;
                    errorProvider1.SetError(txtTare, "");
                }
                catch
                {
                    errorProvider1.SetError(txtTare, "Invalid Entry");
                }
            }
        }

        private void txtTare_Leave(object sender, System.EventArgs e)
        {
            txtTare.Text= m_currentCommPort["STR.TARE"].ToString();
        }

        /// <summary>
        /// The same write-and-mark pattern, for STR.NET.
        /// </summary>
        private void txtNet_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.NET"].Value = txtNet.Text;
                    errorProvider1.SetError(txtNet, "");
                }
                catch
                {
                    errorProvider1.SetError(txtNet, "Invalid Entry");
                }
            }
        }

        private void txtNet_Leave(object sender, System.EventArgs e)
        {
            txtNet.Text= m_currentCommPort["STR.NET"].ToString();
        }

        /// <summary>
        /// The same write-and-mark pattern, for STR.MOTION.
        /// </summary>
        private void txtMotion_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.MOTION"].Value = txtMotion.Text;
                    errorProvider1.SetError(txtMotion, "");
                }
                catch
                {
                    errorProvider1.SetError(txtMotion, "Invalid Entry");
                }
            }
        }

        private void txtMotion_Leave(object sender, System.EventArgs e)
        {
            txtMotion.Text= m_currentCommPort["STR.MOTION"].ToString();
        }

        #endregion

        #region Range, ok, invalid

        /// <summary>
        /// The same write-and-mark pattern, for STR.RANGE.
        /// </summary>
        private void txtRange_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.RANGE"].Value = txtRange.Text;
                    errorProvider1.SetError(txtRange, "");
                }
                catch
                {
                    errorProvider1.SetError(txtRange, "Invalid Entry");
                }
            }
        }

        private void txtRange_Leave(object sender, System.EventArgs e)
        {
            txtRange.Text = m_currentCommPort["STR.RANGE"].ToString();
        }

        /// <summary>
        /// The same write-and-mark pattern, for STR.OK.
        /// </summary>
        private void txtOK_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.OK"].Value = txtOK.Text;
                    errorProvider1.SetError(txtOK, "");
                }
                catch
                {
                    errorProvider1.SetError(txtOK, "Invalid Entry");
                }
            }
        }

        private void txtOK_Leave(object sender, System.EventArgs e)
        {
            txtOK.Text = m_currentCommPort["STR.OK"].ToString();
        }

        /// <summary>
        /// The same write-and-mark pattern, for STR.INVALID.
        /// </summary>
        private void txtInvalid_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["STR.INVALID"].Value = txtInvalid.Text;
                    errorProvider1.SetError(txtInvalid, "");
                }
                catch
                {
                    errorProvider1.SetError(txtInvalid, "Invalid Entry");
                }
            }
        }

        private void txtInvalid_Leave(object sender, System.EventArgs e)
        {
            txtInvalid.Text = m_currentCommPort["STR.INVALID"].ToString();
        }

        #endregion

        #region Format

        /// <summary>
        /// Unlike the token boxes, the format box has no error mark. A value the port rejects is
        /// undone at once.
        /// </summary>
        private void txtFormat_TextChanged(object sender, System.EventArgs e)
        {
            if(!m_isLoading)
            {
                try
                {
                    m_currentCommPort["EDP.SFMT"].Value = txtFormat.Text;
                }
                catch
                {
                    // Restores the last accepted format and selects all of it. A keystroke the
                    // port rejects therefore disappears, and the next keystroke replaces the whole
                    // selection.
                    txtFormat.Text = m_currentCommPort["EDP.SFMT"].ToString();
                    txtFormat.SelectAll();
                }
            }
        }

        #endregion

        #endregion

    }
}
