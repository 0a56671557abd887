/*
 * Implements a Windows Forms editor for the layout of a data stream: a set of named tokens, two
 * polarity choices and a format string, all held in a StreamData object. The constructor builds
 * the toolbar menus and shows the help panel. It then copies the StreamData values into the
 * controls through LoadStreamData and reads the user's saved formats from streams.dat through
 * LoadUserStreams. From then on, every text box and combo box writes its value straight back into
 * the StreamData. Toolbar buttons and menu items insert tokens at the caret of the format box or
 * swap the helper editor shown below it. The host interfaces hand print, default and sync work to
 * the StreamData and refresh the controls after any call that may change it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace EVTADOR.Revolution.rev520.v314
{
	/// <summary>
	/// Print, reload-defaults and sync requests are passed on to m_streamData. Clipboard requests
	/// act on whichever text box is active at the time.
	/// </summary>
	public class StreamControl : System.Windows.Forms.UserControl, IChildPrint, IChildView, IReloadDefaults, IClipboard , IChildSync
	{
		/// <summary>
		/// Selects which helper editor ChildController places under the format toolbar; None
		/// removes every helper instead of creating one.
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
		/// Null while the tabbed view is shown; SetView creates it only for a view other than
		/// ControllerGraphics.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		private AppSettings m_Settings;
		/// <summary>
		/// True only while LoadStreamData fills the controls, so the change handlers skip writing
		/// those values back into m_streamData.
		/// </summary>
		private bool m_isLoading = false;
		private const string USER_STREAM_FILENAME = "streams.dat";
		/// <summary>
		/// Stays null when no file could be read, until Save As creates an empty list; the load,
		/// delete and save buttons do nothing while it is null.
		/// </summary>
		private CustomStreams userStreams;

		//backwards compatibility
		private ArrayList loadedStreams;

		/// <summary>
		/// The data being edited: LoadStreamData reads from it and every change handler writes into
		/// it.
		/// </summary>
		private StreamData m_streamData;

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
		private System.Windows.Forms.TextBox txtSecondaryUnits;
		private System.Windows.Forms.TextBox txtGross;
		private System.Windows.Forms.TextBox txtPrimaryUnits;
		private System.Windows.Forms.TextBox txtInvalid;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;
		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine2;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run first because InitializeToolbar attaches menus to the
		/// toolbar buttons and ChildController adds to TabPage3. The Help panel can be created
		/// before m_streamData is assigned because only the Bits and Weight branches read it.
		/// </summary>
		public StreamControl(StreamData data)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Unsubscribed in Dispose, so the settings object keeps no reference to a disposed
			// control.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

			// Same two assignments as SettingsChanged, so the title looks right before any
			// settings change fires.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			InitializeToolbar();

			ChildController(ChildEditorStates.Help);

			m_streamData = data;
			// Runs before LoadUserStreams; loading the list of saved formats does not touch the
			// current stream data.
			LoadStreamData();
			LoadUserStreams();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate instance removes the earlier one because delegates compare equal
				// when their target and method match.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (components != null)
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
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.panel3.SuspendLayout();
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
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Custom Streams";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.tabSections);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 36);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(512, 452);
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
			this.TabPage2.UseVisualStyleBackColor = true;
			this.TabPage2.Visible = false;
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
			this.txtInvalid.TextChanged += new System.EventHandler(this.txtInvalid_TextChanged);
			// 
			// txtRange
			// 
			this.txtRange.Location = new System.Drawing.Point(32, 344);
			this.txtRange.Name = "txtRange";
			this.txtRange.Size = new System.Drawing.Size(184, 21);
			this.txtRange.TabIndex = 29;
			this.txtRange.TextChanged += new System.EventHandler(this.txtRange_TextChanged);
			// 
			// txtOK
			// 
			this.txtOK.Location = new System.Drawing.Point(264, 296);
			this.txtOK.Name = "txtOK";
			this.txtOK.Size = new System.Drawing.Size(184, 21);
			this.txtOK.TabIndex = 28;
			this.txtOK.TextChanged += new System.EventHandler(this.txtOK_TextChanged);
			// 
			// txtMotion
			// 
			this.txtMotion.Location = new System.Drawing.Point(32, 296);
			this.txtMotion.Name = "txtMotion";
			this.txtMotion.Size = new System.Drawing.Size(184, 21);
			this.txtMotion.TabIndex = 27;
			this.txtMotion.TextChanged += new System.EventHandler(this.txtMotion_TextChanged);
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
			this.txtNet.TextChanged += new System.EventHandler(this.txtNet_TextChanged);
			// 
			// txtTare
			// 
			this.txtTare.Location = new System.Drawing.Point(264, 168);
			this.txtTare.Name = "txtTare";
			this.txtTare.Size = new System.Drawing.Size(184, 21);
			this.txtTare.TabIndex = 20;
			this.txtTare.TextChanged += new System.EventHandler(this.txtTare_TextChanged);
			// 
			// txtSecondaryUnits
			// 
			this.txtSecondaryUnits.Location = new System.Drawing.Point(32, 168);
			this.txtSecondaryUnits.Name = "txtSecondaryUnits";
			this.txtSecondaryUnits.Size = new System.Drawing.Size(184, 21);
			this.txtSecondaryUnits.TabIndex = 19;
			this.txtSecondaryUnits.TextChanged += new System.EventHandler(this.txtSecondaryUnits_TextChanged);
			// 
			// txtGross
			// 
			this.txtGross.Location = new System.Drawing.Point(264, 120);
			this.txtGross.Name = "txtGross";
			this.txtGross.Size = new System.Drawing.Size(184, 21);
			this.txtGross.TabIndex = 18;
			this.txtGross.TextChanged += new System.EventHandler(this.txtGross_TextChanged);
			// 
			// txtPrimaryUnits
			// 
			this.txtPrimaryUnits.Location = new System.Drawing.Point(32, 120);
			this.txtPrimaryUnits.Name = "txtPrimaryUnits";
			this.txtPrimaryUnits.Size = new System.Drawing.Size(184, 21);
			this.txtPrimaryUnits.TabIndex = 17;
			this.txtPrimaryUnits.TextChanged += new System.EventHandler(this.txtPrimaryUnits_TextChanged);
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
			this.txtFormat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFormat_KeyUp);
			this.txtFormat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFormat_KeyPress);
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
			// StreamControl
			// 
			this.Controls.Add(this.panel2);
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
			this.ResumeLayout(false);

		}
		#endregion

		#region TokenGUIController
		private ContextMenu m_PolarityMenu;
		private MenuItem activePolarity;
		private MenuItem grossPolarity;
		private MenuItem netPolarity;
		private MenuItem tarePolarity;

		private ContextMenu m_ModeMenu;
		private MenuItem activeMode;
		private MenuItem grossMode;
		private MenuItem netMode;
		private MenuItem tareMode;
		private ContextMenu m_UnitsMenu;
		private MenuItem activeUnits;
		private MenuItem primaryUnits;
		private MenuItem secondaryUnits;

		/// <summary>
		/// Copies each token and the format into the controls. The combo items are cleared and
		/// re-added on every call so that repeated calls do not duplicate them.
		/// </summary>
		private void LoadStreamData()
		{
			m_isLoading = true;
			txtPrimaryUnits.Text = m_streamData.PrimaryUnitsToken;
			txtSecondaryUnits.Text = m_streamData.SecondaryUnitsToken;
			txtGross.Text = m_streamData.GrossToken;
			txtNet.Text = m_streamData.NetToken;
			txtTare.Text = m_streamData.TareToken;
			txtOK.Text = m_streamData.OKToken;
			txtInvalid.Text = m_streamData.InvalidToken;
			txtMotion.Text = m_streamData.MotionToken;
			txtRange.Text = m_streamData.RangeToken;
			txtFormat.Text = m_streamData.StreamFormat;
			// Places the caret at the end so that toolbar insertions append to the format instead
			// of landing at position 0.
			txtFormat.SelectionStart=txtFormat.Text.Length;
			cboPositivePolarity.Items.Clear();
			cboPositivePolarity.Items.Add("Plus");
			cboPositivePolarity.Items.Add("Space");
			cboPositivePolarity.Items.Add("None");
			// Plus maps to index 0 and Space to 1; every other value, including None, maps to 2.
			// The handler below uses the same order in reverse.
			if (m_streamData.PositivePolarityToken==StreamData.PositivePolarityTokens.Plus)
			{
				cboPositivePolarity.SelectedIndex=0;
			}
			else if (m_streamData.PositivePolarityToken==StreamData.PositivePolarityTokens.Space)
			{
				cboPositivePolarity.SelectedIndex=1;
			}
			else
			{
				cboPositivePolarity.SelectedIndex=2;
			}
			cboNegativePolarity.Items.Clear();
			cboNegativePolarity.Items.Add("Minus");
			cboNegativePolarity.Items.Add("Space");
			cboNegativePolarity.Items.Add("None");
			if (m_streamData.NegativePolarityToken==StreamData.NegativePolarityTokens.Minus)
			{
				cboNegativePolarity.SelectedIndex=0;
			}
			else if (m_streamData.NegativePolarityToken==StreamData.NegativePolarityTokens.Space)
			{
				cboNegativePolarity.SelectedIndex=1;
			}
			else
			{
				cboNegativePolarity.SelectedIndex=2;
			}
			m_isLoading = false;
		}

		/// <summary>
		/// Returns false for every command; it is passed as the error callback to SendToIndicator.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// First tries XML from the common application data folder. If that fails, it rewinds and
		/// tries a binary ArrayList. If the file is missing there but present in the application
		/// folder, the file is copied across and loaded. The list box is refilled only when
		/// userStreams ends up non-null, so a failed load leaves the earlier list in place.
		/// </summary>
		private void LoadUserStreams()
		{
			if (File.Exists(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME))
			{
				try
				{
					FileStream fs = new FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME,FileMode.Open);
					try
					{
						XmlSerializer xs = new XmlSerializer(typeof(CustomStreams));
						userStreams = (CustomStreams) xs.Deserialize(fs);
						fs.Close();
						fs=null;
					}
					catch
					{
						try
						{
							BinaryFormatter binaryformatter = new BinaryFormatter();
							try
							{
								// The XML attempt has already read part of the stream, so the
								// binary reader must start again from byte 0.
								fs.Seek(0,SeekOrigin.Begin);//reset to start
								// Simple assembly style lets stored type names resolve without an
								// exact assembly match. The binder assigned next is consulted by
								// the formatter to map those names to types.
								binaryformatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
								binaryformatter.Binder = new Version310ToVersion313DeserializationBinder();
								loadedStreams = (ArrayList)binaryformatter.Deserialize(fs);
								binaryformatter=null;
								fs.Close();
								fs=null;
								// Wraps the loose list in CustomStreams; the next SaveUserStreams
								// writes XML, so later loads take the XML path.
								userStreams = new CustomStreams(loadedStreams);
							}
							catch(Exception bf)
							{
								System.Diagnostics.Trace.WriteLine(bf.ToString());
								if (fs != null) fs.Close();
							}
						}
						catch(Exception bf)
						{
							// Reached only if something fails outside the inner try, such as
							// creating the formatter.
							System.Diagnostics.Trace.WriteLine(bf.ToString());
							MessageBox.Show("Unable to load the list of custom stream formats.");
						}
					}
					
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.ToString());
					MessageBox.Show("Unable to load the list of custom stream formats.");
				}
			}
			else
			{
				// Only reached when the common data folder has no streams.dat.
				if (File.Exists(Support.AppPath + USER_STREAM_FILENAME))
				{
					try
					{
						File.Copy(Support.AppPath + USER_STREAM_FILENAME, Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME);
						// After the copy the file exists, so this recursive call takes the first
						// branch and refills the list itself. The return skips the refill below.
						LoadUserStreams();
						return;
					}
					catch (Exception ex)
					{
						System.Diagnostics.Trace.WriteLine(ex.ToString());
						MessageBox.Show("Unable to load the list of custom stream formats.");
					}
				}

			}
			if (userStreams!=null) 
			{
				lstFormats.Items.Clear();
				lstFormats.Items.AddRange(userStreams.ToArray());
			}
		}

		/// <summary>
		/// Always writes XML, whatever format the file was read from. FileMode.Create replaces any
		/// existing file rather than appending to it.
		/// </summary>
		private void SaveUserStreams()
		{
			try
			{
				XmlSerializer xs = new XmlSerializer(typeof(CustomStreams));
				FileStream fs = new FileStream(Support.AddFinalSlash(Application.CommonAppDataPath) + USER_STREAM_FILENAME ,FileMode.Create);
				xs.Serialize(fs, userStreams);
				fs.Close();
				fs=null;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				MessageBox.Show("Unable to save the list of custom stream formats.");
			}
		}
		
		/// <summary>
		/// Each menu caption begins with its token in angle brackets, and ChildMenuItem_Click cuts
		/// the token from that caption. Editing a caption's prefix therefore changes the token it
		/// inserts.
		/// </summary>
		private void InitializeToolbar()
		{
			activePolarity = new MenuItem("<P> Active Polarity");
			activePolarity.Click += new EventHandler(ChildMenuItem_Click);

			grossPolarity = new MenuItem("<PG> Gross Polarity");
			grossPolarity.Click += new EventHandler(ChildMenuItem_Click);

			netPolarity = new MenuItem("<PN> Net Polarity");
			netPolarity.Click += new EventHandler(ChildMenuItem_Click);

			tarePolarity = new MenuItem("<PT> Tare Polarity");
			tarePolarity.Click += new EventHandler(ChildMenuItem_Click);

			m_PolarityMenu = new ContextMenu(
				new MenuItem[] {
								   activePolarity,
								   grossPolarity,
								   netPolarity,
								   tarePolarity
							   });

			tbbPolarity.DropDownMenu = m_PolarityMenu;

			activeMode = new MenuItem("<M> Active Mode");
			activeMode.Click += new EventHandler(ChildMenuItem_Click);

			grossMode = new MenuItem("<MG> Gross Mode");
			grossMode.Click += new EventHandler(ChildMenuItem_Click);

			netMode = new MenuItem("<MN> Net Mode");
			netMode.Click += new EventHandler(ChildMenuItem_Click);

			tareMode = new MenuItem("<MT> Tare Mode");
			tareMode.Click += new EventHandler(ChildMenuItem_Click);

			m_ModeMenu = new ContextMenu(
				new MenuItem[] {
								   activeMode,
								   grossMode,
								   netMode,
								   tareMode
							   });
			tbbMode.DropDownMenu = m_ModeMenu;

			activeUnits = new MenuItem("<U> Active Units");
			activeUnits.Click += new EventHandler(ChildMenuItem_Click);

			primaryUnits = new MenuItem("<UP> Primary Units");
			primaryUnits.Click += new EventHandler(ChildMenuItem_Click);

			secondaryUnits = new MenuItem("<US> Secondary Units");
			secondaryUnits.Click += new EventHandler(ChildMenuItem_Click);

			m_UnitsMenu = new ContextMenu(
				new MenuItem[] {
								   activeUnits,
								   primaryUnits,
								   secondaryUnits
							   });
			tbbUnits.DropDownMenu = m_UnitsMenu;
		}
		
		/// <summary>
		/// Assigning SelectedText replaces the current selection, or inserts at the caret when
		/// nothing is selected. The TextChanged that follows stores the new format in m_streamData.
		/// </summary>
		private void InsertToken(string token)
		{
			txtFormat.SelectedText= token;
		}
		#endregion

		#region ChildController
		/// <summary>
		/// The toolbar handler always calls ChildController with None before creating an editor, so
		/// at most one of these is live after a toolbar click.
		/// </summary>
		private AsciiEditorControl asciiEditorControl;
		private StreamHelpControl streamHelp;
		private WeightEditorControl weightEditor;
		private BitEditorControl bitEditor;

		/// <summary>
		/// Every helper shares the same location and size inside TabPage3, below panel3. A creating
		/// state does not remove an earlier helper, so callers pass None first. The Bits and Weight
		/// states read the indicator's help file path and need m_streamData set.
		/// </summary>
		private void ChildController(ChildEditorStates state)
		{
			if (state==ChildEditorStates.Ascii)
			{
				asciiEditorControl = new AsciiEditorControl();
				asciiEditorControl.Location = new System.Drawing.Point(18, 120);
				asciiEditorControl.Size = new System.Drawing.Size(440, 264);
				asciiEditorControl.BackColor = System.Drawing.Color.Transparent;
				this.TabPage3.Controls.Add(asciiEditorControl);
				asciiEditorControl.Parent= TabPage3;
				asciiEditorControl.InsertValue += new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
			}
			else if (state==ChildEditorStates.Bits)
			{
				string helpFile = m_streamData.Indicator.HelpFilePath;
				bitEditor = new BitEditorControl(helpFile);
				bitEditor.Location = new System.Drawing.Point(18, 120);
				bitEditor.Size = new System.Drawing.Size(440, 264);
				bitEditor.BackColor = System.Drawing.Color.Transparent;
				this.TabPage3.Controls.Add(bitEditor);
				bitEditor.Parent= TabPage3;
				bitEditor.InsertToken += new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
			}
			else if (state==ChildEditorStates.Help)
			{
				streamHelp = new StreamHelpControl();
				streamHelp.Location = new System.Drawing.Point(18, 120);
				streamHelp.Size = new System.Drawing.Size(440, 264);
				streamHelp.BackColor = System.Drawing.Color.Transparent;
				this.TabPage3.Controls.Add(streamHelp);
				streamHelp.Parent= TabPage3;
			}
			else if (state==ChildEditorStates.Weight)
			{
				string helpFile = m_streamData.Indicator.HelpFilePath;
				weightEditor= new WeightEditorControl(helpFile);
				weightEditor.Location = new System.Drawing.Point(18, 120);
				weightEditor.Size = new System.Drawing.Size(440, 264);
				weightEditor.BackColor = System.Drawing.Color.Transparent;
				this.TabPage3.Controls.Add(weightEditor);
				weightEditor.Parent= TabPage3;
				weightEditor.InsertToken += new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
			}
			else
			{
				// Unhooks each helper's insert event before disposing it. The help panel raises no
				// insert event, so it is only hidden and disposed.
				if (asciiEditorControl!=null)
				{
					asciiEditorControl.InsertValue -=new AsciiEditorControl.InsertValueEventHandler(asciiEditorControl_InsertValue);
					asciiEditorControl.Hide();
					asciiEditorControl.Dispose();
					asciiEditorControl=null;
				}
				if (streamHelp!=null)
				{
					streamHelp.Hide();
					streamHelp.Dispose();
					streamHelp=null;
				}
				if (weightEditor!=null)
				{
					weightEditor.InsertToken -= new WeightEditorControl.InsertTokenEventHandler(weightEditorControl_InsertToken);
					weightEditor.Hide();
					weightEditor.Dispose();
					weightEditor=null;
				}
				if (bitEditor!=null)
				{
					bitEditor.InsertToken -= new BitEditorControl.InsertTokenEventHandler(bitEditorControl_InsertToken);
					bitEditor.Hide();
					bitEditor.Dispose();
					bitEditor=null;
				}
			}
		}

		#endregion

		#region Revolution Event Handlers

		/// <summary>
		/// Layout is suspended while controls are added or removed, then resumed with an immediate
		/// layout pass.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			// Going back to graphics throws away the text view, so the next text view is rebuilt
			// with fresh data.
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
			else if (m_rtfTextView == null)
			{
				tabSections.Visible = false;
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.None;
				panel2.Controls.Add(m_rtfTextView);
				string topData = m_streamData.GetTextViewData();
				m_rtfTextView.Text = topData;
				m_rtfTextView.BackColor = SystemColors.Window;
				m_rtfTextView.Visible = true;
			}
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Defaults are reset in the data first, then copied into the controls.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_streamData).ReloadDefaults();
			LoadStreamData();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_streamData).GetPrintData(pc);
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Wraps DownloadScreenErrHandler as the error callback for the download.
			DownloadErrorHandlerCallback downloadErrorHandlerCallback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_streamData.SendToIndicator(indicatorComm, downloadErrorHandlerCallback);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The controls are refreshed whether or not the read succeeded, so they show whatever
			// the data now holds.
			bool success = m_streamData.GetFromIndicator(indicatorComm);
			LoadStreamData();
			return success;
		}

		#endregion

		#region IClipboard Members

		/// <summary>
		/// Cut and Copy need a focused text box with a non-empty selection; any other active
		/// control reports false.
		/// </summary>
		bool IClipboard.CanCut
		{
			get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0; }
		}

		bool IClipboard.CanCopy
		{
			get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).SelectionLength > 0; }
		}

		bool IClipboard.CanPaste
		{
			// Reports only whether the clipboard holds text; Paste below also requires a text box
			// to be active.
			get { return Clipboard.ContainsText(); }
		}

		bool IClipboard.CanUndo
		{
			get { return ActiveControl is TextBoxBase && ((TextBoxBase)ActiveControl).CanUndo; }
		}

		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txt = (TextBoxBase)ActiveControl;
				if (txt.SelectionLength > 0) txt.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txt = (TextBoxBase)ActiveControl;
				if (txt.SelectionLength > 0) txt.Copy();
			}
		}

		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase && Clipboard.ContainsText())
				((TextBoxBase)ActiveControl).Paste();
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase txt = (TextBoxBase)ActiveControl;
				if (txt.CanUndo) txt.Undo();
			}
		}

		#endregion

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Takes the caption up to and including the first '&gt;'. For example, "&lt;PG&gt; Gross
		/// Polarity" gives pos 3 and inserts "&lt;PG&gt;". Focus goes back to the format box either
		/// way.
		/// </summary>
		private void ChildMenuItem_Click(object sender, EventArgs e)
		{
			MenuItem temp = (MenuItem)sender;
			int pos = temp.Text.IndexOf(">", 0);
			if (pos >= 0)
			{
				InsertToken(temp.Text.Substring(0, pos+1));
			}
			txtFormat.Focus();
		}

		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Cases follow the button order set in InitializeComponent: index 9 is the separator
			// and has no case. Clicking the face of a drop-down button (0 to 2) inserts its
			// general token, while its arrow opens the menu.
			int ButtonClicked = toolBar1.Buttons.IndexOf(e.Button);

			switch (ButtonClicked)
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
				case 4:
					// None must come first, since creating a helper does not remove the one
					// already shown.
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
		}
		/// <summary>
		/// 13 and 10 become &lt;CR&gt; and &lt;LF&gt;. Any other value is written with at least
		/// three digits, so 7 gives "&lt;007&gt;" and 65 gives "&lt;065&gt;".
		/// </summary>
		private void asciiEditorControl_InsertValue(object sender, AsciiEditorControl.InsertValueEventArgs args)
		{
			if (args.asciiValue==13)
			{
				InsertToken("<CR>");
			}
			else if (args.asciiValue==10)
			{
				InsertToken("<LF>");
			}
			else
			{
				InsertToken("<"+string.Format("{0:000}",args.asciiValue)+">");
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
		/// Index 2 is the Format Editor tab; focusing the box there lets typing and toolbar
		/// insertions go straight into the format.
		/// </summary>
		private void tabSections_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabSections.SelectedIndex==2)
				txtFormat.Focus();
		}

		/// <summary>
		/// Together with the KeyUp and KeyPress handlers, this stops Enter from adding a line break
		/// to the multiline format box. Line breaks enter the format only as &lt;CR&gt; or
		/// &lt;LF&gt; tokens.
		/// </summary>
		private void txtFormat_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==System.Windows.Forms.Keys.Return||e.KeyCode==System.Windows.Forms.Keys.Return)
				e.Handled=true;
		}

		private void txtFormat_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==System.Windows.Forms.Keys.Return||e.KeyCode==System.Windows.Forms.Keys.Return)
				e.Handled=true;
		}

		private void txtFormat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Handling '\r' here is what actually keeps the character out of the text.
			if (e.KeyChar=='\r')
				e.Handled = true;
		}

		/// <summary>
		/// A list index matches the same index in userStreams, because the list is always filled
		/// from userStreams.ToArray in order. SetStreamData writes the stored format into
		/// m_streamData, and LoadStreamData then shows it.
		/// </summary>
		private void btnLoadFormat_Click(object sender, System.EventArgs e)
		{
			if (userStreams!=null) 
			{
				if (lstFormats.SelectedIndex!=-1)
				{
					int lstIndex = lstFormats.SelectedIndex;
					if (lstIndex>=0)
					{
						userStreams[lstIndex].SetStreamData(m_streamData);
						LoadStreamData();
						MessageBox.Show(this, "'" + lstFormats.SelectedItem.ToString() + "' stream format loaded.");
					}
					else
						MessageBox.Show(this, "Unable to locate the correct stored format");
				}
				else
					MessageBox.Show(this, "Please select a format from the list and try again.");
			}
		}

		/// <summary>
		/// The name is read before RemoveAt because the entry is gone afterwards. Saving and then
		/// reloading from disk refills the list box.
		/// </summary>
		private void btnDeleteFormat_Click(object sender, System.EventArgs e)
		{
			if (userStreams!=null)
			{
				if (lstFormats.SelectedIndex != -1)
				{
					int lstIndex = lstFormats.SelectedIndex;
					if (lstIndex>=0)
					{
						string itemName = userStreams[lstIndex].ToString();
						userStreams.RemoveAt(lstIndex);
						SaveUserStreams();
						LoadUserStreams();
						MessageBox.Show(this, "'" + itemName + "' stream format deleted.");
					}
					else
						MessageBox.Show(this, "Unable to locate the correct stored format");
				}
				else
					MessageBox.Show(this, "Please select a format from the list and try again.");
			}
		}

		/// <summary>
		/// Overwrites the selected entry with the current data. The list is rebuilt so it shows the
		/// updated entry. With no saved list yet, it falls through to Save As.
		/// </summary>
		private void btnSaveFormat_Click(object sender, System.EventArgs e)
		{
			if (userStreams!=null)
			{
				if (lstFormats.SelectedIndex != -1)
				{
					int lstIndex = lstFormats.SelectedIndex;
					if (lstIndex>=0)
					{
						userStreams[lstIndex].Update(m_streamData);
						lstFormats.Items.Clear();
						lstFormats.Items.AddRange(userStreams.ToArray());
						SaveUserStreams();
					}
					else
						MessageBox.Show(this, "Unable to locate the correct stored format");
				}
				else
					MessageBox.Show(this, "Please select a format from the list and try again.");
			}
			else
				btnSaveFormatAs_Click(null, new EventArgs());
		}

		/// <summary>
		/// An empty name adds nothing. A name equal to an existing entry is added as a separate
		/// entry.
		/// </summary>
		private void btnSaveFormatAs_Click(object sender, System.EventArgs e)
		{
			if (userStreams==null)
				userStreams = new CustomStreams();
			string newItemName = InputBox.Show(this, "Save Stream Format As",
				"Enter a name for the new format.", "");
			if (newItemName!="")
			{
				UserStream newStream = new UserStream(newItemName,m_streamData);
				userStreams.Add(newStream);
				lstFormats.Items.Clear();
				lstFormats.Items.AddRange(userStreams.ToArray());
				SaveUserStreams();
			}
		}

		/// <summary>
		/// Index 0 is Plus and 1 is Space; any other index, including -1, stores None.
		/// </summary>
		private void cboPositivePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				if (cboPositivePolarity.SelectedIndex==0)
				{
					m_streamData.PositivePolarityToken=StreamData.PositivePolarityTokens.Plus;
				}
				else if (cboPositivePolarity.SelectedIndex==1)
				{
					m_streamData.PositivePolarityToken=StreamData.PositivePolarityTokens.Space;
				}
				else
				{
					m_streamData.PositivePolarityToken=StreamData.PositivePolarityTokens.None;
				}
			}
		}

		/// <summary>
		/// Same mapping for the negative side: 0 is Minus, 1 is Space and anything else is None.
		/// </summary>
		private void cboNegativePolarity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				if (cboNegativePolarity.SelectedIndex==0)
				{
					m_streamData.NegativePolarityToken=StreamData.NegativePolarityTokens.Minus;
				}
				else if (cboNegativePolarity.SelectedIndex==1)
				{
					m_streamData.NegativePolarityToken=StreamData.NegativePolarityTokens.Space;
				}
				else
				{
					m_streamData.NegativePolarityToken=StreamData.NegativePolarityTokens.None;
				}
			}
		}

		/// <summary>
		/// The setter may throw to reject text. The catch puts back the last accepted value and
		/// selects it all. That assignment raises TextChanged again and stores the same accepted
		/// value once more.
		/// </summary>
		private void txtPrimaryUnits_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.PrimaryUnitsToken=txtPrimaryUnits.Text;
				}
				catch
				{
					txtPrimaryUnits.Text = m_streamData.PrimaryUnitsToken;
					txtPrimaryUnits.SelectAll();
				}
			}
		}

		/// <summary>
		/// Same reject-and-restore pattern as the primary units box, applied to the secondary units
		/// token.
		/// </summary>
		private void txtSecondaryUnits_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.SecondaryUnitsToken=txtSecondaryUnits.Text;
				}
				catch
				{
					txtSecondaryUnits.Text = m_streamData.SecondaryUnitsToken;
					txtSecondaryUnits.SelectAll();
				}
			}
		}

		/// <summary>
		/// Gross token; a value the setter rejects is replaced by the stored one.
		/// </summary>
		private void txtGross_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.GrossToken=txtGross.Text;
				}
				catch
				{
					txtGross.Text = m_streamData.GrossToken;
					txtGross.SelectAll();
				}
			}
		}

		/// <summary>
		/// Tare token, handled like the other token boxes.
		/// </summary>
		private void txtTare_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.TareToken=txtTare.Text;
				}
				catch
				{
					txtTare.Text = m_streamData.TareToken;
					txtTare.SelectAll();
				}
			}
		}

		/// <summary>
		/// Net token, handled like the other token boxes.
		/// </summary>
		private void txtNet_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.NetToken=txtNet.Text;
				}
				catch
				{
					txtNet.Text = m_streamData.NetToken;
					txtNet.SelectAll();
				}
			}
		}

		/// <summary>
		/// Motion token; the stored value comes back if the setter throws.
		/// </summary>
		private void txtMotion_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.MotionToken=txtMotion.Text;
				}
				catch
				{
					txtMotion.Text = m_streamData.MotionToken;
					txtMotion.SelectAll();
				}
			}
		}

		/// <summary>
		/// Range token, handled like the other token boxes.
		/// </summary>
		private void txtRange_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.RangeToken=txtRange.Text;
				}
				catch
				{
					txtRange.Text = m_streamData.RangeToken;
					txtRange.SelectAll();
				}
			}
		}

		/// <summary>
		/// OK token, handled like the other token boxes.
		/// </summary>
		private void txtOK_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.OKToken=txtOK.Text;
				}
				catch
				{
					txtOK.Text = m_streamData.OKToken;
					txtOK.SelectAll();
				}
			}
		}

		/// <summary>
		/// Invalid token, handled like the other token boxes.
		/// </summary>
		private void txtInvalid_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.InvalidToken=txtInvalid.Text;
				}
				catch
				{
					txtInvalid.Text = m_streamData.InvalidToken;
					txtInvalid.SelectAll();
				}
			}
		}

		/// <summary>
		/// Also runs after each InsertToken call, so tokens inserted from toolbars, menus or helper
		/// editors reach m_streamData at once. A rejected format restores the stored one and
		/// selects it all.
		/// </summary>
		private void txtFormat_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				try
				{
					m_streamData.StreamFormat=txtFormat.Text;
				}
				catch
				{
					txtFormat.Text = m_streamData.StreamFormat;
					txtFormat.SelectAll();
				}
			}
		}
	}
}
