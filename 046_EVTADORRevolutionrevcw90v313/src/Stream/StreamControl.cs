/*
 * Edits an indicator's custom serial stream: the token strings for units, modes, polarity and
 * status, plus the format string that arranges them. Every control is bound to a named entry of
 * the indicator's StreamData. The constructor builds the toolbar menus, shows the help child,
 * reads the user's saved-format library from a file, and then copies the stream data into the
 * controls. While LoadStreamData refills the controls, m_isLoading stops the change handlers from
 * writing the same values back. After that, each edit is written to its StreamData entry straight
 * away, and leaving a box shows the stored value again. Child editors on the Format Editor tab are
 * created one at a time by ChildController, and each inserts its tokens at txtFormat's caret.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revcw90.v313.Stream
{
	/// <summary>
	/// Editor for the indicator's custom stream format.
	/// </summary>
	public class StreamControl : System.Windows.Forms.UserControl, EVTADOR.Revolution.Interfaces.IChildPrint, EVTADOR.Revolution.Interfaces.IChildView, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IClipboard, EVTADOR.Revolution.Interfaces.IChildSync
	{
		#region Private Attributes

		/// <summary>
		/// Passing None tears down whichever child editors exist. Every other value creates one new
		/// child in the shared area below the format toolbar.
		/// </summary>
		private enum ChildEditorStates{None, Help, Bits, Ascii, Weight};

		/// <summary>
		/// Exists only while a non-graphics view is shown. It is null otherwise, and SetView uses
		/// that null to decide whether to build or discard it.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		/// <summary>
		/// The constructor subscribes to SettingsChanged and Dispose unsubscribes, so the shared
		/// settings object does not keep this control alive.
		/// </summary>
		private EVTADOR.Revolution.Library.AppSettings	m_Settings;
		
		// Stream Format variables
		private bool m_isLoading;

		// User defined stream format filename
		private const string USER_STREAM_FILENAME = "streamscw90.dat";
		/// <summary>
		/// Stays null until a library file loads or Save As creates one. The load, delete and save
		/// buttons do nothing while it is null, apart from Save Format, which falls through to Save
		/// As. Its order matches lstFormats, which is always refilled from userStreams.ToArray().
		/// </summary>
		private CustomStreams userStreams;
		// deprecated - retained for backwards compatibility only
		private ArrayList loadedStreams;
		
		/// <summary>
		/// The indicator's stream settings, indexed by keys such as "STR.PRI" and "STRM.FMT". Each
		/// entry converts to text with ToString and accepts new text through Value.
		/// </summary>
		private StreamData m_streamData;
		
		/// <summary>
		/// Drop-down menu attached to tbbPolarity. Each item's text begins with its token in angle
		/// brackets, and ChildMenuItem_Click cuts the token out of that text.
		/// </summary>
		private ContextMenu m_PolarityMenu;
		private MenuItem activePolarity;
		private MenuItem grossPolarity;
		private MenuItem netPolarity;
		private MenuItem tarePolarity;
		/// <summary>
		/// Drop-down menu attached to tbbMode; its items follow the same token-first text
		/// convention.
		/// </summary>
		private ContextMenu m_ModeMenu;
		private MenuItem activeMode;
		private MenuItem grossMode;
		private MenuItem netMode;
		private MenuItem tareMode;
		
		/// <summary>
		/// Drop-down menu attached to tbbUnits; its items follow the same token-first text
		/// convention.
		/// </summary>
		private ContextMenu m_UnitsMenu;
		private MenuItem activeUnits;
		private MenuItem primaryUnits;
		private MenuItem secondaryUnits;
		private MenuItem tertiaryUnits;
                
        /// <summary>
        /// Child editors hosted on TabPage3 at the same location and size. Toolbar clicks always
        /// pass None first, so at most one is present after a toolbar click.
        /// </summary>
        private AsciiEditorControl asciiEditorControl;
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
		private System.Windows.Forms.TextBox txtFormat;
		private System.Windows.Forms.TextBox txtRange;
		private System.Windows.Forms.TextBox txtOK;
		private System.Windows.Forms.TextBox txtMotion;
		private System.Windows.Forms.TextBox txtNet;
		private System.Windows.Forms.TextBox txtTare;
		private System.Windows.Forms.TextBox txtAlternate1Units;
		private System.Windows.Forms.TextBox txtGross;
		private System.Windows.Forms.TextBox txtPrimaryUnits;
		private System.Windows.Forms.TextBox txtInvalid;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine2;
		private System.Windows.Forms.TextBox txtAlternate2Units;
		internal System.Windows.Forms.Label label8;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolBarButton tbbCheckweigh;
		internal System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtCenterOfZero;
		private System.ComponentModel.IContainer components;

		#endregion

        #region topWindow
		/// <summary>
		/// Creates the stream editor for the given indicator
		/// </summary>
		public StreamControl(Indicator indicator)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Needed to maintain application settings consistency when the user changes
			// from one application to another.
			m_Settings = EVTADOR.Revolution.Library.AppSettings.Create();
			// Keeps the title tile in step when the shared settings change while this control is
			// open.
			m_Settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			// Must follow InitializeComponent, because it attaches menus to toolbar buttons that
			// the designer code creates.
			InitializeToolbar();

			// Reload the help category
			ChildController(ChildEditorStates.Help);

			// Help is shown before this assignment, which is allowed only because the Help child
			// does not read m_streamData. The Bits and Weight children do read it.
			m_streamData = indicator.StreamData;

			// We are using a private file to maintain use-defined stream formats
			LoadUserStreams();

			// Runs after LoadUserStreams. The saved-format list is therefore filled before the
			// token boxes and format text are populated.
			LoadStreamData();
		}

		/// <summary>
		/// Override dispose so that we can do some stuff that needs to be done on dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Clean up some external objects before we actually dispose of the entire
			// object.
			if (disposing)
			{
				// A new delegate built from the same target and method compares equal to the
				// subscribed one, so this removes the earlier subscription.
				m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);	// Needed to maintain application settings consistency 
				// when the user changes from one application to another.

				if (components != null)
				{
					components.Dispose();
				}
			}

			// Finally, let the original dispose method finish.
			base.Dispose (disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StreamControl));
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
			this.txtCenterOfZero = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtAlternate2Units = new System.Windows.Forms.TextBox();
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
			this.txtAlternate1Units = new System.Windows.Forms.TextBox();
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
			this.tbbCheckweigh = new System.Windows.Forms.ToolBarButton();
			this.tbbCR = new System.Windows.Forms.ToolBarButton();
			this.tbbLF = new System.Windows.Forms.ToolBarButton();
			this.tbbASCII = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.tbbHelp = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.panel3.SuspendLayout();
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
			this.panel1.Size = new System.Drawing.Size(512, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(512, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Custom Stream";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.Controls.Add(this.tabSections);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(4, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(500, 440);
			this.panel2.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(8, 8);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			this.tabSections.SelectedIndexChanged += new System.EventHandler(this.tabSections_SelectedIndexChanged);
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
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.Color.Transparent;
			this.TabPage2.Controls.Add(this.txtCenterOfZero);
			this.TabPage2.Controls.Add(this.label14);
			this.TabPage2.Controls.Add(this.txtAlternate2Units);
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
			this.TabPage2.Controls.Add(this.txtAlternate1Units);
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
			this.txtCenterOfZero.Location = new System.Drawing.Point(32, 352);
			this.txtCenterOfZero.Name = "txtCenterOfZero";
			this.txtCenterOfZero.Size = new System.Drawing.Size(184, 21);
			this.txtCenterOfZero.TabIndex = 21;
			this.txtCenterOfZero.TextChanged += new System.EventHandler(this.txtCenterOfZero_TextChanged);
			this.txtCenterOfZero.Leave += new System.EventHandler(this.txtCenterOfZero_Leave);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label14.Location = new System.Drawing.Point(32, 336);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 16);
			this.label14.TabIndex = 20;
			this.label14.Text = "Center of Zero";
			// 
			// txtAlternate2Units
			// 
			this.txtAlternate2Units.Location = new System.Drawing.Point(32, 192);
			this.txtAlternate2Units.Name = "txtAlternate2Units";
			this.txtAlternate2Units.Size = new System.Drawing.Size(184, 21);
			this.txtAlternate2Units.TabIndex = 9;
			this.txtAlternate2Units.TextChanged += new System.EventHandler(this.txtAlternate2Units_TextChanged);
			this.txtAlternate2Units.Leave += new System.EventHandler(this.txtAlternate2Units_Leave);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(32, 176);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Tertiary Units";
			// 
			// seperatorLine2
			// 
			this.seperatorLine2.BackColor = System.Drawing.Color.Transparent;
			this.seperatorLine2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.seperatorLine2.Location = new System.Drawing.Point(32, 224);
			this.seperatorLine2.Name = "seperatorLine2";
			this.seperatorLine2.Size = new System.Drawing.Size(416, 8);
			this.seperatorLine2.TabIndex = 32;
			// 
			// seperatorLine1
			// 
			this.seperatorLine1.BackColor = System.Drawing.Color.Transparent;
			this.seperatorLine1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.seperatorLine1.Location = new System.Drawing.Point(32, 64);
			this.seperatorLine1.Name = "seperatorLine1";
			this.seperatorLine1.Size = new System.Drawing.Size(416, 8);
			this.seperatorLine1.TabIndex = 31;
			// 
			// txtInvalid
			// 
			this.txtInvalid.Location = new System.Drawing.Point(264, 304);
			this.txtInvalid.Name = "txtInvalid";
			this.txtInvalid.Size = new System.Drawing.Size(184, 21);
			this.txtInvalid.TabIndex = 25;
			this.txtInvalid.TextChanged += new System.EventHandler(this.txtInvalid_TextChanged);
			this.txtInvalid.Leave += new System.EventHandler(this.txtInvalid_Leave);
			// 
			// txtRange
			// 
			this.txtRange.Location = new System.Drawing.Point(32, 304);
			this.txtRange.Name = "txtRange";
			this.txtRange.Size = new System.Drawing.Size(184, 21);
			this.txtRange.TabIndex = 19;
			this.txtRange.TextChanged += new System.EventHandler(this.txtRange_TextChanged);
			this.txtRange.Leave += new System.EventHandler(this.txtRange_Leave);
			// 
			// txtOK
			// 
			this.txtOK.Location = new System.Drawing.Point(264, 256);
			this.txtOK.Name = "txtOK";
			this.txtOK.Size = new System.Drawing.Size(184, 21);
			this.txtOK.TabIndex = 23;
			this.txtOK.TextChanged += new System.EventHandler(this.txtOK_TextChanged);
			this.txtOK.Leave += new System.EventHandler(this.txtOK_Leave);
			// 
			// txtMotion
			// 
			this.txtMotion.Location = new System.Drawing.Point(32, 256);
			this.txtMotion.Name = "txtMotion";
			this.txtMotion.Size = new System.Drawing.Size(184, 21);
			this.txtMotion.TabIndex = 17;
			this.txtMotion.TextChanged += new System.EventHandler(this.txtMotion_TextChanged);
			this.txtMotion.Leave += new System.EventHandler(this.txtMotion_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(264, 288);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 16);
			this.label9.TabIndex = 24;
			this.label9.Text = "Invalid";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(32, 288);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 18;
			this.label10.Text = "Range";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label11.Location = new System.Drawing.Point(264, 240);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 22;
			this.label11.Text = "OK";
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label12.Location = new System.Drawing.Point(32, 240);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 16);
			this.label12.TabIndex = 16;
			this.label12.Text = "Motion";
			// 
			// txtNet
			// 
			this.txtNet.Location = new System.Drawing.Point(264, 192);
			this.txtNet.Name = "txtNet";
			this.txtNet.Size = new System.Drawing.Size(184, 21);
			this.txtNet.TabIndex = 15;
			this.txtNet.TextChanged += new System.EventHandler(this.txtNet_TextChanged);
			this.txtNet.Leave += new System.EventHandler(this.txtNet_Leave);
			// 
			// txtTare
			// 
			this.txtTare.Location = new System.Drawing.Point(264, 144);
			this.txtTare.Name = "txtTare";
			this.txtTare.Size = new System.Drawing.Size(184, 21);
			this.txtTare.TabIndex = 13;
			this.txtTare.TextChanged += new System.EventHandler(this.txtTare_TextChanged);
			this.txtTare.Leave += new System.EventHandler(this.txtTare_Leave);
			// 
			// txtAlternate1Units
			// 
			this.txtAlternate1Units.Location = new System.Drawing.Point(32, 144);
			this.txtAlternate1Units.Name = "txtAlternate1Units";
			this.txtAlternate1Units.Size = new System.Drawing.Size(184, 21);
			this.txtAlternate1Units.TabIndex = 7;
			this.txtAlternate1Units.TextChanged += new System.EventHandler(this.txtAlternate1Units_TextChanged);
			this.txtAlternate1Units.Leave += new System.EventHandler(this.txtAlternate1Units_Leave);
			// 
			// txtGross
			// 
			this.txtGross.Location = new System.Drawing.Point(264, 96);
			this.txtGross.Name = "txtGross";
			this.txtGross.Size = new System.Drawing.Size(184, 21);
			this.txtGross.TabIndex = 11;
			this.txtGross.TextChanged += new System.EventHandler(this.txtGross_TextChanged);
			this.txtGross.Leave += new System.EventHandler(this.txtGross_Leave);
			// 
			// txtPrimaryUnits
			// 
			this.txtPrimaryUnits.Location = new System.Drawing.Point(32, 96);
			this.txtPrimaryUnits.Name = "txtPrimaryUnits";
			this.txtPrimaryUnits.Size = new System.Drawing.Size(184, 21);
			this.txtPrimaryUnits.TabIndex = 5;
			this.txtPrimaryUnits.TextChanged += new System.EventHandler(this.txtPrimaryUnits_TextChanged);
			this.txtPrimaryUnits.Leave += new System.EventHandler(this.txtPrimaryUnits_Leave);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(264, 176);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 14;
			this.label7.Text = "Net";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(264, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Tare";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(32, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 16);
			this.label6.TabIndex = 6;
			this.label6.Text = "Secondary Units";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(264, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "Gross";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(32, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Primary Units";
			// 
			// cboNegativePolarity
			// 
			this.cboNegativePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNegativePolarity.ItemHeight = 13;
			this.cboNegativePolarity.Location = new System.Drawing.Point(264, 32);
			this.cboNegativePolarity.Name = "cboNegativePolarity";
			this.cboNegativePolarity.Size = new System.Drawing.Size(184, 21);
			this.cboNegativePolarity.TabIndex = 3;
			this.cboNegativePolarity.SelectedIndexChanged += new System.EventHandler(this.cboNegativePolarity_SelectedIndexChanged);
			// 
			// cboPositivePolarity
			// 
			this.cboPositivePolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPositivePolarity.ItemHeight = 13;
			this.cboPositivePolarity.Location = new System.Drawing.Point(32, 32);
			this.cboPositivePolarity.Name = "cboPositivePolarity";
			this.cboPositivePolarity.Size = new System.Drawing.Size(184, 21);
			this.cboPositivePolarity.TabIndex = 1;
			this.cboPositivePolarity.SelectedIndexChanged += new System.EventHandler(this.cboPositivePolarity_SelectedIndexChanged);
			// 
			// Label4
			// 
			this.Label4.BackColor = System.Drawing.Color.Transparent;
			this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label4.Location = new System.Drawing.Point(264, 16);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(184, 16);
			this.Label4.TabIndex = 2;
			this.Label4.Text = "Negative Polarity";
			// 
			// Label13
			// 
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label13.Location = new System.Drawing.Point(32, 16);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(184, 16);
			this.Label13.TabIndex = 0;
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
																					this.tbbCheckweigh,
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
		// tbbCheckweigh
		// 
		this.tbbCheckweigh.ImageIndex = 11;
		this.tbbCheckweigh.Name = "tbbCheckweigh";
		this.tbbCheckweigh.ToolTipText = "Checkweigh Status";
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
		this.imageList1.Images.SetKeyName(11, "");
		// 
		// errorProvider1
		// 
		this.errorProvider1.ContainerControl = this;
		// 
		// panel4
		// 
		this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.panel4.Controls.Add(this.panel2);
		this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel4.Location = new System.Drawing.Point(0, 36);
		this.panel4.Name = "panel4";
		this.panel4.Padding = new System.Windows.Forms.Padding(4);
		this.panel4.Size = new System.Drawing.Size(512, 452);
		this.panel4.TabIndex = 4;
		// 
		// imageList2
		// 
		this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
		this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
		this.imageList2.Images.SetKeyName(0, "");
		// 
		// StreamControl
		// 
		this.Controls.Add(this.panel4);
		this.Controls.Add(this.panel1);
		this.Font = new System.Drawing.Font("Tahoma", 8.25F);
		this.Name = "StreamControl";
		this.Size = new System.Drawing.Size(512, 488);
		this.panel1.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.tabSections.ResumeLayout(false);
		this.TabPage1.ResumeLayout(false);
		this.TabPage2.ResumeLayout(false);
		this.TabPage2.PerformLayout();
		this.TabPage3.ResumeLayout(false);
		this.panel3.ResumeLayout(false);
		this.panel3.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
		this.panel4.ResumeLayout(false);
		this.ResumeLayout(false);

	}
		#endregion

		#region CW90-Specific

		#region Private Functions
		/// <summary>
		/// Fills a ListBox or ComboBox with the readable names from a serial command's parameter
		/// list. BeginUpdate and EndUpdate stop the control repainting once per item. Any other
		/// ListControl type makes the method throw.
		/// </summary>
		private void LoadListControl(ListControl listControl, EVTADOR.Revolution.revcw90.v313.Base.SerialCommandList command)
		{
			ListBox lb = listControl as ListBox;

			if(lb != null)
			{
				lb.BeginUpdate();
				lb.Items.Clear();
				lb.Items.AddRange(command.ParameterList.HumanReadableArray);
				lb.EndUpdate();
			}
			else
			{
				ComboBox cb = listControl as ComboBox;
				if(cb != null)
				{
					cb.BeginUpdate();
					cb.Items.Clear();
					cb.Items.AddRange(command.ParameterList.HumanReadableArray);
					cb.EndUpdate();
				}
				else
				{
					// Reached only when the control is neither a ListBox nor a ComboBox.
					throw new System.ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}


		/// <summary>
		/// Copies every StreamData entry into its control. With no stream data it returns at once
		/// and leaves the controls as they are.
		/// </summary>
		private void LoadStreamData()
		{
			if (m_streamData == null) return;

			// Each assignment below raises TextChanged or SelectedIndexChanged. The handlers check
			// this flag, so the values are not written back and no error marks are set.
			m_isLoading = true;

			txtPrimaryUnits.Text = m_streamData["STR.PRI"].ToString();
			txtAlternate1Units.Text = m_streamData["STR.SEC"].ToString();
			txtAlternate2Units.Text = m_streamData["STR.TER"].ToString();
			txtGross.Text = m_streamData["STR.GROSS"].ToString();
			txtNet.Text = m_streamData["STR.NET"].ToString();
			txtTare.Text = m_streamData["STR.TARE"].ToString();
			txtOK.Text = m_streamData["STR.OK"].ToString();
			txtInvalid.Text = m_streamData["STR.INVALID"].ToString();
			txtMotion.Text = m_streamData["STR.MOTION"].ToString();
			txtRange.Text = m_streamData["STR.RANGE"].ToString();
			txtCenterOfZero.Text = m_streamData["STR.ZERO"].ToString();
			txtFormat.Text = m_streamData["STRM.FMT"].ToString();
			txtFormat.SelectionStart = txtFormat.Text.Length; // Move cursor to end.  Required for .NET Shift-Home key processing.

			// The combo list comes from the entry's own parameter list. The current value is then
			// selected by exact text. FindStringExact returns -1 when nothing matches, which
			// leaves the combo with no selection.
			LoadListControl(cboPositivePolarity, (EVTADOR.Revolution.revcw90.v313.Base.SerialCommandList)m_streamData["STR.POS"]);
			cboPositivePolarity.SelectedIndex = cboPositivePolarity.FindStringExact(m_streamData["STR.POS"].ToString());

			LoadListControl(cboNegativePolarity, (EVTADOR.Revolution.revcw90.v313.Base.SerialCommandList)m_streamData["STR.NEG"]);
			cboNegativePolarity.SelectedIndex = cboNegativePolarity.FindStringExact(m_streamData["STR.NEG"].ToString());

			// From here on, control events write user edits into m_streamData.
			m_isLoading = false;
		}

		/// <summary>
		/// Callback for DownloadScreen 
		/// Do nothing if there are duplicates
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			// Returns false for every command it is handed. SendToIndicator decides what that
			// answer means.
			return false;
		}

		/// <summary>
		/// Limits what the legacy binary library file may instantiate. Types from this control's
		/// own assembly are accepted. From the core library, only primitives, enums, strings,
		/// objects, decimals, DateTime and ArrayList are accepted, or arrays of them. Anything else
		/// throws, so Deserialize fails.
		/// </summary>
		private sealed class LegacyStreamBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only the simple assembly name is compared, so the version and public key in the
				// stored name do not affect the match.
				string asmName = new System.Reflection.AssemblyName(assemblyName).Name;
				Type t = null;
				if (asmName == typeof(StreamControl).Assembly.GetName().Name)
					t = typeof(StreamControl).Assembly.GetType(typeName, false);
				else if (asmName == typeof(object).Assembly.GetName().Name)
				{
					t = typeof(object).Assembly.GetType(typeName, false);
					// For arrays the element type is tested. For example, "System.Int32[]"
					// resolves to an array of Int32, which is primitive and accepted, while an
					// array of any other core-library class is refused.
					Type el = (t != null && t.IsArray) ? t.GetElementType() : t;
					if (el == null || !(el.IsPrimitive || el.IsEnum || el == typeof(string) || el == typeof(object) || el == typeof(decimal) || el == typeof(DateTime) || el == typeof(ArrayList)))
						t = null;
				}
				// Covers three cases: unknown assemblies, type names that do not resolve, and
				// core-library types outside the list.
				if (t == null)
					throw new System.Runtime.Serialization.SerializationException("Unexpected type in stream format file: " + typeName);
				return t;
			}
		}

		/// <summary>
		/// Reads the saved-format library. It tries XML in common app data first, then the legacy
		/// binary layout of the same file, and finally copies a file found in the application
		/// folder into common app data. When a library ends up loaded, the format list is refilled
		/// from it.
		/// </summary>
		private void LoadUserStreams()
		{
			// ************************************************************
			// Check for existance of new custom stream format file.
			// ************************************************************
			if (File.Exists(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME))
			{
				// New custom stream format file found.
				try
				{
					// The same FileStream serves both attempts. It stays open after an XML failure
					// so the binary attempt can rewind it.
					FileStream  AFS                    = new FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME, FileMode.Open);
					try
					{
						XmlSerializer AXmlSerlzr			= new XmlSerializer(typeof(CustomStreams));

						// Any exception from the XML reader, such as a file in the old binary
						// layout, sends control to the binary fallback below.
						userStreams = (CustomStreams) AXmlSerlzr.Deserialize(AFS);
						AFS.Close();
						AFS = null;
					}
					catch
					{
						// XML Deserialize check failed.  Try binary deserialize method
						try
						{
							BinaryFormatter  ABinFmt               = new BinaryFormatter ();
							try
							{
								// Move back to the start of the file.
								AFS.Seek(0, SeekOrigin.Begin);
								// Simple assembly style resolves stored types by assembly name
								// alone. The binder then decides which of those types are allowed.
								ABinFmt.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
								ABinFmt.Binder = new LegacyStreamBinder();

								// Save the array straight into the arraylist
								loadedStreams = (ArrayList)ABinFmt.Deserialize(AFS);
								ABinFmt	= null;
								AFS.Close();
								AFS = null;
								// The legacy list is converted into the same CustomStreams type
								// the XML path produces. Later saves therefore write it back as
								// XML.
								userStreams = new CustomStreams(loadedStreams);
							}
							catch (Exception e)
							{
								Trace.WriteLine(e.ToString());
								// If the binary read fails too, the error is only traced and
								// userStreams keeps its previous value, which is null during
								// construction.
								if (AFS != null) AFS.Close();
							}
						}
						catch (Exception e)
						{
							Trace.WriteLine(e.ToString());
							MessageBox.Show("Unable to load the list of custom stream formats.");
						}
					}
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
					MessageBox.Show("Unable to load the list of custom stream formats.");
				}
			}
				// ************************************************************
				// Check for existance of old custom stream format file.
				// ************************************************************
			else if (File.Exists(Support.AppPath + USER_STREAM_FILENAME))
			{
				// Old custom stream format file found.
				try
				{
					// Copy file from old location to new location.
					File.Copy(Support.AppPath + USER_STREAM_FILENAME, Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME);
					// The copy now sits where the first branch looks, so this call loads it. The
					// return skips the list refill because the inner call already did it.
					LoadUserStreams();
					return;
				}
				catch (Exception e)
				{
					Trace.WriteLine(e.ToString());
					MessageBox.Show("Unable to load the list of custom stream formats.");
				}
			}

			// Add user defined streams to display list
			if(userStreams != null)
			{
				// After a failed load the list is not cleared and keeps whatever items it already
				// showed.
				lstFormats.Items.Clear();
				lstFormats.Items.AddRange(userStreams.ToArray());
			}
		}

		/// <summary>
		/// Always writes XML. FileMode.Create replaces any existing file, including one in the old
		/// binary layout. Failures are traced and reported, and the in-memory library is kept.
		/// </summary>
		private void SaveUserStreams()
		{
			try
			{
				XmlSerializer xmls = new XmlSerializer(typeof(CustomStreams));

				// Writes to the common app data path that LoadUserStreams checks first. The next
				// load therefore reads this file.
				FileStream outfile = new FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME, FileMode.Create);
				xmls.Serialize(outfile, userStreams);
				outfile.Close();
				outfile = null;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
				MessageBox.Show("Unable to save the list of custom stream formats.");
			}
		}

		/// <summary>
		/// Builds the three drop-down menus. Every item routes to ChildMenuItem_Click, which
		/// inserts the leading "&lt;...&gt;" part of the item's text.
		/// </summary>
		private void InitializeToolbar()
		{
			// Setup the polarity menu/dropdown button
			activePolarity = new MenuItem("<P> Active Polarity");
			// For example "<P> Active Polarity" inserts "<P>". Changing an item's text therefore
			// changes the token it inserts.
			activePolarity.Click += new EventHandler(ChildMenuItem_Click);

			grossPolarity = new MenuItem("<PG> Gross Polarity");
			grossPolarity.Click += new EventHandler(ChildMenuItem_Click);

			netPolarity = new MenuItem("<PN> Net Polarity");
			netPolarity.Click += new EventHandler(ChildMenuItem_Click);

			tarePolarity = new MenuItem("<PT> Tare Polarity");
			tarePolarity.Click += new EventHandler(ChildMenuItem_Click);

			// Order here sets the order of items in the drop-down only, not the token inserted.
			m_PolarityMenu = new ContextMenu(new MenuItem[]{activePolarity, grossPolarity, netPolarity, tarePolarity});
			tbbPolarity.DropDownMenu = m_PolarityMenu;

			// Setup the mode menu/dropdown button
			activeMode = new MenuItem("<M> Active Mode");
			activeMode.Click += new EventHandler(ChildMenuItem_Click);

			grossMode = new MenuItem("<MG> Gross Mode");
			grossMode.Click += new EventHandler(ChildMenuItem_Click);

			netMode = new MenuItem("<MN> Net Mode");
			netMode.Click += new EventHandler(ChildMenuItem_Click);

			tareMode = new MenuItem("<MT> Tare Mode");
			tareMode.Click += new EventHandler(ChildMenuItem_Click);

			m_ModeMenu = new ContextMenu(new MenuItem[]{activeMode, grossMode, netMode, tareMode});
			tbbMode.DropDownMenu = m_ModeMenu;

			
			// Setup the units menu/dropdown button
			activeUnits = new MenuItem("<U> Active Units");
			activeUnits.Click += new EventHandler(ChildMenuItem_Click);

			primaryUnits = new MenuItem("<UP> Primary Units");
			primaryUnits.Click += new EventHandler(ChildMenuItem_Click);

			secondaryUnits = new MenuItem("<US> Secondary Units");
			secondaryUnits.Click += new EventHandler(ChildMenuItem_Click);

			tertiaryUnits = new MenuItem("<UT> Tertiary Units");
			tertiaryUnits.Click += new EventHandler(ChildMenuItem_Click);

			m_UnitsMenu = new ContextMenu(new MenuItem[]{activeUnits, primaryUnits, secondaryUnits, tertiaryUnits});
			tbbUnits.DropDownMenu = m_UnitsMenu;
		}

		/// <summary>
		/// Replaces the current selection, or inserts at the caret when nothing is selected. The
		/// designer sets HideSelection to false, so the selection survives the toolbar click. The
		/// change raises TextChanged, which writes the new format into STRM.FMT.
		/// </summary>
		private void InsertToken(string token)
		{
			txtFormat.SelectedText = token;
		}

		/// <summary>
		/// Creates one child editor for the given state in the area under the format toolbar. Any
		/// other state, None included, removes and disposes all existing children. Creating without
		/// removing first replaces the field reference but leaves the old control on the tab, so
		/// callers pass None first.
		/// </summary>
		private void ChildController(ChildEditorStates state)
		{
			if(state == ChildEditorStates.Ascii)
			{
				// Create instance of AsciiEditorControl
				asciiEditorControl = new AsciiEditorControl();
				asciiEditorControl.Location = new Point(18,120);
				asciiEditorControl.Size = new Size(440,264);
				asciiEditorControl.BackColor = Color.Transparent;
				// Added to TabPage3 itself, not panel3, so it sits below the format box and
				// toolbar.
				this.TabPage3.Controls.Add(asciiEditorControl);
				asciiEditorControl.Parent = this.TabPage3;
				// The ASCII editor raises InsertValue with a character code, and
				// asciiEditorControl_InsertValue turns that code into a token.
				asciiEditorControl.InsertValue += new AsciiEditorControl.InsertValueEventHandler(this.asciiEditorControl_InsertValue);
			}
			else if(state == ChildEditorStates.Bits)
			{
                // The bit and weight editors need the indicator's help file path, so they must not
                // be created before m_streamData is set.
                string Path = m_streamData.Indicator.HelpFilePath;

				// Create instance of BitEditorControl
                bitEditor = new BitEditorControl(Path);
                
				bitEditor.Location = new Point(18,120);
				bitEditor.Size = new Size(440,264);
				bitEditor.BackColor = Color.Transparent;
				this.TabPage3.Controls.Add(bitEditor);
				bitEditor.Parent = this.TabPage3;
				// The bit editor hands over a complete token string, which is inserted unchanged.
				bitEditor.InsertToken += new BitEditorControl.InsertTokenEventHandler(this.bitEditorControl_InsertToken);
			}
			else if(state == ChildEditorStates.Help)
			{
				// Create instance of StreamHelpControl
				streamHelp = new StreamHelpControl();
				streamHelp.Location = new Point(18,120);
				streamHelp.Size = new Size(440,264);
				streamHelp.BackColor = Color.Transparent;

				// The help child raises no events, so nothing is wired to it here or unwired
				// below.
				this.TabPage3.Controls.Add(streamHelp);
				streamHelp.Parent = this.TabPage3;
			}
			else if (state == ChildEditorStates.Weight)
			{
				string Path = m_streamData.Indicator.HelpFilePath;

				// Create instance of WeightEditorControl
				weightEditor = new WeightEditorControl(Path);
				weightEditor.Location = new Point(18,120);
				weightEditor.Size = new Size(440,264);
				weightEditor.BackColor = Color.Transparent;
				this.TabPage3.Controls.Add(weightEditor);
				weightEditor.Parent = this.TabPage3;
				// The weight editor also hands over a complete token string.
				weightEditor.InsertToken += new WeightEditorControl.InsertTokenEventHandler(this.weightEditorControl_InsertToken);
			}
			else
			{
				// Remove children
				if(asciiEditorControl != null)
				{
					// Handlers are removed before Dispose so that a disposed editor cannot insert
					// text into txtFormat.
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
					weightEditor.InsertToken -= new WeightEditorControl.InsertTokenEventHandler(this.weightEditorControl_InsertToken);
					weightEditor.Hide();
					weightEditor.Dispose();
					weightEditor = null;
				}
				if(bitEditor != null)
				{
					bitEditor.InsertToken -= new BitEditorControl.InsertTokenEventHandler(this.bitEditorControl_InsertToken);
					bitEditor.Hide();
					bitEditor.Dispose();
					bitEditor = null;
				}
			}
		}
		#endregion

		#region IChildView interface methods
		/// <summary>
		/// ControllerGraphics shows the tab pages and discards any text view. Every other view
		/// hides the tabs and shows a rich text box filled from GetTextViewData.
		/// </summary>
		void EVTADOR.Revolution.Interfaces.IChildView.SetView(EVTADOR.Revolution.Interfaces.ChildViewType newView)
		{
			// Layout is suspended so that swapping the tab control and the text box causes one
			// layout pass, at ResumeLayout.
			this.SuspendLayout();

			if(newView == EVTADOR.Revolution.Interfaces.ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					this.panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else
			{
				// The text is built only when the text box is created. Switching again to a
				// non-graphics view while it exists leaves its contents unchanged.
				if(m_rtfTextView == null)
				{
					tabSections.Visible = false;
					
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;

					this.panel2.Controls.Add(m_rtfTextView);

					string theData = m_streamData.GetTextViewData();

					m_rtfTextView.Text = theData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults interface methods
		/// <summary>
		/// Resets the stream data to its defaults, then refreshes the controls so they show the
		/// reset values.
		/// </summary>
		void EVTADOR.Revolution.Interfaces.IReloadDefaults.ReloadDefaults()
		{
			((EVTADOR.Revolution.Interfaces.IReloadDefaults)m_streamData).ReloadDefaults();
			LoadStreamData();
		}
		#endregion

		#region IChildPrint interface methods
		/// <summary>
		/// Print text comes entirely from the stream data, not from what the controls currently
		/// show.
		/// </summary>
		string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
		{
			return ((EVTADOR.Revolution.Interfaces.IChildPrint)m_streamData).GetPrintData(pc);
		}
		#endregion

		#region IChildSync interface methods
		/// <summary>
		/// Sends the stream data as last written by the change handlers. A box showing an error
		/// mark holds text that was never stored.
		/// </summary>
		bool EVTADOR.Revolution.Interfaces.IChildSync.SendToIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback ErrorHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_streamData.SendToIndicator(indicatorComm, ErrorHandler);
		}

		bool EVTADOR.Revolution.Interfaces.IChildSync.GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
		{
			// The controls are reloaded whatever the result, so they show whatever the read left
			// in m_streamData.
			bool retValue = m_streamData.GetFromIndicator(indicatorComm);
			LoadStreamData();

			return retValue;
		}
		#endregion

		#region IClipboard members
		/// <summary>
		/// The clipboard actions apply only when the focused control is a text box or rich text
		/// box, and only when text is selected.
		/// </summary>
		void EVTADOR.Revolution.Interfaces.IClipboard.Cut()
		{
			if(ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = ActiveControl as TextBoxBase;
				if(tb.SelectionLength > 0)
				{
					tb.Cut();
				}
			}
		}

		void EVTADOR.Revolution.Interfaces.IClipboard.Copy()
		{
			if(ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = ActiveControl as TextBoxBase;
				if(tb.SelectionLength > 0)
				{
					tb.Copy();
				}
			}
		}

		void EVTADOR.Revolution.Interfaces.IClipboard.Paste()
		{
			// Pasting requires text on the clipboard. Other clipboard formats are ignored.
			if((ActiveControl is TextBoxBase) && Clipboard.ContainsText())
			{
				(ActiveControl as TextBoxBase).Paste();
			}
		}

		void  EVTADOR.Revolution.Interfaces.IClipboard.Undo()
		{
			if(ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = ActiveControl as TextBoxBase;
				if(tb.CanUndo)
				{
					tb.Undo();
				}
			}
		}

		bool EVTADOR.Revolution.Interfaces.IClipboard.CanCut
		{
			get
			{
				return  (ActiveControl is TextBoxBase) && ((ActiveControl as TextBoxBase).SelectionLength > 0);
			}
		}

		bool EVTADOR.Revolution.Interfaces.IClipboard.CanCopy
		{
			get
			{
				return (ActiveControl is TextBoxBase) && ((ActiveControl as TextBoxBase).SelectionLength > 0);
			}
		}

		bool EVTADOR.Revolution.Interfaces.IClipboard.CanPaste
		{
			get
			{
				// Unlike Paste, this does not check the focused control. It can report true even
				// when Paste would do nothing.
				return  Clipboard.ContainsText();
			}
		}

		bool EVTADOR.Revolution.Interfaces.IClipboard.CanUndo
		{
			get
			{
				return (ActiveControl is TextBoxBase) && (ActiveControl as TextBoxBase).CanUndo;
			}
		}
		#endregion
		#endregion

		#region Event Handlers

		/// <summary>
		/// Raised by the shared settings object; re-applies the tile image and style to the title.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			// React to changes to the tile image and style.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}


		/// <summary>
		/// Inserts the text up to and including the first '&gt;'. For example "&lt;UT&gt; Tertiary
		/// Units" gives "&lt;UT&gt;". An item without '&gt;' inserts nothing, but focus still
		/// returns to the format box.
		/// </summary>
		private void ChildMenuItem_Click(object sender, EventArgs e)
		{
			MenuItem mnuItem = (MenuItem)sender;
			int tagPos = mnuItem.Text.IndexOf(">",0);
			if(tagPos >= 0)
			{
				InsertToken(mnuItem.Text.Substring(0,tagPos+1));
			}
			txtFormat.Focus();
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Cases use each button's position in toolBar1.Buttons, so reordering the buttons
			// changes what each one does. Position 10 is the separator and falls to default.
			// Clicking the main part of a drop-down button inserts its active-value token.
			switch(toolBar1.Buttons.IndexOf(e.Button))
			{
				case 0:
					// Insert Polarity Token
					InsertToken("<P>");
					break;
				case 1:
					// Insert Units Token
					InsertToken("<U>");
					break;
				case 2:
					// Insert Mode Token
					InsertToken("<M>");
					break;                        
				case 3:
					// Insert Status Token
					InsertToken("<S>");
					break;
				case 4:
					// Setup Bit Field editor, close others
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Bits);
					break;
				case 5:
					// Setup Weight editor, close others
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Weight);
					break;
				case 6:
					// Insert Checkweigh Token
					InsertToken("<CW>");
					break;
				case 7:
					// Insert Carriage Return Token
					InsertToken("<CR>");
					break;
				case 8:
					// Insert Line Feed Token
					InsertToken("<LF>");
					break;
				case 9:
					// Setup Ascii Value Editor, close others
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Ascii);
					break;
				case 11:
					// Setup Format Editor Help, close others
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Help);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Codes 13 and 10 become "&lt;CR&gt;" and "&lt;LF&gt;". Any other code becomes three
		/// zero-padded digits, for example 2 gives "&lt;002&gt;" and 65 gives "&lt;065&gt;".
		/// </summary>
		private void asciiEditorControl_InsertValue(object sender, AsciiEditorControl.InsertValueEventArgs args)
		{
			// Insert token into format
			if(args.asciiValue == 13)
				InsertToken("<CR>");
			else if(args.asciiValue == 10)
				InsertToken("<LF>");
			else
				InsertToken(string.Format("<{0:000}>", args.asciiValue));

			// Focus returns to the format box so typing resumes at the caret after the inserted
			// token.
			txtFormat.Focus();
		}

		private void weightEditorControl_InsertToken(object sender, WeightEditorControl.InsertTokenEventArgs args)
		{
			// Insert weight token into format
			InsertToken(args.weightToken);
			txtFormat.Focus();
		}

		private void bitEditorControl_InsertToken(object sender, BitEditorControl.InsertTokenEventArgs args)
		{
			// Insert bit token into format
			InsertToken(args.bitToken);
			txtFormat.Focus();
		}

		private void tabSections_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 2 is the Format Editor tab, so the caret is ready in txtFormat when that tab
			// opens.
			if(tabSections.SelectedIndex == 2)
			{
				txtFormat.Focus();
			}
		}

		/// <summary>
		/// Together with the KeyUp and KeyPress handlers, this stops Enter from putting a line
		/// break into the multiline format box. Line endings go in only as the "&lt;CR&gt;" and
		/// "&lt;LF&gt;" tokens.
		/// </summary>
		private void txtFormat_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
				e.Handled = true;
		}		

		private void txtFormat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
				e.Handled = true;
		}

		/// <summary>
		/// The carriage-return character is swallowed here, so it never reaches the text.
		/// </summary>
		private void txtFormat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				e.Handled = true;
		}

		/// <summary>
		/// The selected list index is used directly as an index into userStreams, which holds
		/// because the list is always filled from userStreams in the same order.
		/// </summary>
		private void btnLoadFormat_Click(object sender, System.EventArgs e)
		{
			if(userStreams != null)
			{
				if(lstFormats.SelectedIndex != -1)
				{
					int nStreamIdx = lstFormats.SelectedIndex;
					if(nStreamIdx >= 0)
					{
						// Copies the stored format into the live stream data, then reloads the
						// controls so they show it.
						userStreams[nStreamIdx].SetStreamData(m_streamData);
						LoadStreamData();
						MessageBox.Show(this, "'" + lstFormats.SelectedItem.ToString() + "' stream format loaded.");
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
		/// Removes the entry, writes the library, then rereads the file to rebuild the list. If the
		/// write failed, the reread brings back the file's previous contents.
		/// </summary>
		private void btnDeleteFormat_Click(object sender, System.EventArgs e)
		{
			if(userStreams != null)
			{
				if(lstFormats.SelectedIndex != -1)
				{
					int nStreamIdx = lstFormats.SelectedIndex;
					if(nStreamIdx >= 0)
					{
						string streamName = userStreams[nStreamIdx].ToString();
						userStreams.RemoveAt(nStreamIdx);
						SaveUserStreams();
						LoadUserStreams();
						MessageBox.Show(this, "'" + streamName + "' stream format deleted.");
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
		/// Overwrites the selected stored format with the current stream data. The list is refilled
		/// so the display picks up any change in the entry's text.
		/// </summary>
		private void btnSaveFormat_Click(object sender, System.EventArgs e)
		{
			// With no library loaded there is nothing to overwrite, so the click falls through to
			// Save As.
			if(userStreams != null)
			{
				if(lstFormats.SelectedIndex != -1)
				{
					int nStreamIdx = lstFormats.SelectedIndex;
					if(nStreamIdx >= 0)
					{
						userStreams[nStreamIdx].Update(m_streamData);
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
				// We don't have a file yet!
				btnSaveFormatAs_Click(null, new System.EventArgs());
			}
		}

		/// <summary>
		/// Creates the library on first use and adds the current stream data under the entered
		/// name. An empty name adds nothing. Names are not checked, so a repeated name becomes a
		/// second entry.
		/// </summary>
		private void btnSaveFormatAs_Click(object sender, System.EventArgs e)
		{
			if(userStreams == null)
			{
				userStreams = new CustomStreams();
			}

			string txtName = EVTADOR.Revolution.Library.InputBox.Show(this, "Save Stream Format As", "Enter a name for the new format.", "");
			if(txtName != "")
			{
				// Built from m_streamData at this moment, so later edits do not change this entry
				// until Save Format updates it.
				UserStream newStream = new UserStream(txtName, m_streamData);
				userStreams.Add(newStream);
				lstFormats.Items.Clear();
				lstFormats.Items.AddRange(userStreams.ToArray());
				SaveUserStreams();
			}
		}

		/// <summary>
		/// Writes the chosen readable name back as the entry's value. These combo handlers have no
		/// error handling.
		/// </summary>
		private void cboPositivePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
				m_streamData["STR.POS"].Value = cboPositivePolarity.Text;
		}

		/// <summary>
		/// Same as the positive polarity handler, for the STR.NEG entry.
		/// </summary>
		private void cboNegativePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
				m_streamData["STR.NEG"].Value = cboNegativePolarity.Text;
		}

		/// <summary>
		/// Each keystroke is written to the entry. If the entry's setter throws, the box gets an
		/// error mark and the stored value stays as before.
		/// </summary>
		private void txtPrimaryUnits_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.PRI"].Value = txtPrimaryUnits.Text;
					errorProvider1.SetError(txtPrimaryUnits, "");
				}
				catch
				{
					errorProvider1.SetError(txtPrimaryUnits, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Replaces whatever was typed with the stored value's text, which discards rejected input.
		/// That assignment raises TextChanged and writes the same text back. If that write
		/// succeeds, the error mark is cleared.
		/// </summary>
		private void txtPrimaryUnits_Leave(object sender, System.EventArgs e)
		{
			txtPrimaryUnits.Text = m_streamData["STR.PRI"].ToString();
		}

		/// <summary>
		/// The secondary-units box is bound to STR.SEC.
		/// </summary>
		private void txtAlternate1Units_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.SEC"].Value = txtAlternate1Units.Text;
					errorProvider1.SetError(txtAlternate1Units, "");
				}
				catch
				{
					errorProvider1.SetError(txtAlternate1Units, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.SEC value when focus moves away.
		/// </summary>
		private void txtAlternate1Units_Leave(object sender, System.EventArgs e)
		{
			txtAlternate1Units.Text = m_streamData["STR.SEC"].ToString();
		}

		/// <summary>
		/// The tertiary-units box is bound to STR.TER.
		/// </summary>
		private void txtAlternate2Units_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.TER"].Value = txtAlternate2Units.Text;
					errorProvider1.SetError(txtAlternate2Units, "");
				}
				catch
				{
					errorProvider1.SetError(txtAlternate2Units, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.TER value.
		/// </summary>
		private void txtAlternate2Units_Leave(object sender, System.EventArgs e)
		{
			txtAlternate2Units.Text = m_streamData["STR.TER"].ToString();
		}

		/// <summary>
		/// Gross-mode token, written to STR.GROSS on every keystroke.
		/// </summary>
		private void txtGross_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.GROSS"].Value = txtGross.Text;
					errorProvider1.SetError(txtGross, "");
				}
				catch
				{
					errorProvider1.SetError(txtGross, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.GROSS value.
		/// </summary>
		private void txtGross_Leave(object sender, System.EventArgs e)
		{
			txtGross.Text = m_streamData["STR.GROSS"].ToString();
		}

		/// <summary>
		/// Tare-mode token, written to STR.TARE on every keystroke.
		/// </summary>
		private void txtTare_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.TARE"].Value = txtTare.Text;
					errorProvider1.SetError(txtTare, "");
				}
				catch
				{
					errorProvider1.SetError(txtTare, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.TARE value.
		/// </summary>
		private void txtTare_Leave(object sender, System.EventArgs e)
		{
			txtTare.Text = m_streamData["STR.TARE"].ToString();
		}

		/// <summary>
		/// Net-mode token, written to STR.NET on every keystroke.
		/// </summary>
		private void txtNet_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.NET"].Value = txtNet.Text;
					errorProvider1.SetError(txtNet, "");
				}
				catch
				{
					errorProvider1.SetError(txtNet, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.NET value.
		/// </summary>
		private void txtNet_Leave(object sender, System.EventArgs e)
		{
			txtNet.Text = m_streamData["STR.NET"].ToString();
		}

		/// <summary>
		/// Motion status token, written to STR.MOTION on every keystroke.
		/// </summary>
		private void txtMotion_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.MOTION"].Value = txtMotion.Text;
					errorProvider1.SetError(txtMotion, "");
				}
				catch
				{
					errorProvider1.SetError(txtMotion, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.MOTION value.
		/// </summary>
		private void txtMotion_Leave(object sender, System.EventArgs e)
		{
			txtMotion.Text = m_streamData["STR.MOTION"].ToString();
		}

		/// <summary>
		/// Range status token, written to STR.RANGE on every keystroke.
		/// </summary>
		private void txtRange_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.RANGE"].Value = txtRange.Text;
					errorProvider1.SetError(txtRange, "");
				}
				catch
				{
					errorProvider1.SetError(txtRange, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.RANGE value.
		/// </summary>
		private void txtRange_Leave(object sender, System.EventArgs e)
		{
			txtRange.Text = m_streamData["STR.RANGE"].ToString();
		}

		/// <summary>
		/// Center-of-zero token, written to STR.ZERO on every keystroke.
		/// </summary>
		private void txtCenterOfZero_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.ZERO"].Value = txtCenterOfZero.Text;
					errorProvider1.SetError(txtCenterOfZero, "");
				}
				catch
				{
					errorProvider1.SetError(txtCenterOfZero, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.ZERO value.
		/// </summary>
		private void txtCenterOfZero_Leave(object sender, System.EventArgs e)
		{
			txtCenterOfZero.Text = m_streamData["STR.ZERO"].ToString();
		}

		/// <summary>
		/// OK status token, written to STR.OK on every keystroke.
		/// </summary>
		private void txtOK_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.OK"].Value = txtOK.Text;
					errorProvider1.SetError(txtOK, "");
				}
				catch
				{
					errorProvider1.SetError(txtOK, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.OK value.
		/// </summary>
		private void txtOK_Leave(object sender, System.EventArgs e)
		{
			txtOK.Text = m_streamData["STR.OK"].ToString();
		}

		/// <summary>
		/// Invalid status token, written to STR.INVALID on every keystroke.
		/// </summary>
		private void txtInvalid_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STR.INVALID"].Value = txtInvalid.Text;
					errorProvider1.SetError(txtInvalid, "");
				}
				catch
				{
					errorProvider1.SetError(txtInvalid, "Invalid Entry");
				}
			}
		}

		/// <summary>
		/// Restores the last accepted STR.INVALID value.
		/// </summary>
		private void txtInvalid_Leave(object sender, System.EventArgs e)
		{
			txtInvalid.Text = m_streamData["STR.INVALID"].ToString();
		}

		/// <summary>
		/// Unlike the token boxes, a rejected format is undone at once. The box reverts to the
		/// stored format, which raises TextChanged again and rewrites that same value. The whole
		/// text is then selected, so the caret position is lost.
		/// </summary>
		private void txtFormat_TextChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				try
				{
					m_streamData["STRM.FMT"].Value = txtFormat.Text;
				}
				catch
				{
					txtFormat.Text = m_streamData["STRM.FMT"].ToString();
					txtFormat.SelectAll();
				}
			}
		}
		#endregion
	}
}
