/*
 * A WinForms panel edits the serial settings held in a CommData object. It covers the EDP and
 * printer ports (baud, data bits, terminator, stop bits, end-of-line delay, echo) and the general
 * print destination and stream. LoadData fills each list from CommData's option arrays and selects
 * the stored values while m_isLoading is set, so the change handlers ignore those programmatic
 * events. Afterwards, each handler writes the user's choice straight into CommData, with no
 * separate save step. Defaults, printing and indicator sync are delegated to CommData, followed by
 * a reload of the controls; clipboard commands act only on a focused text box.
 */
using Controls.Revolution;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Library.Interop;
using EVTADOR.Revolution.Library.Revtilib;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Windows.Forms;

namespace EVTADOR.Revolution.rev420.v313
{
	public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Local Variables
		/// <summary>
		/// The CommData passed to the constructor; every handler writes into it directly, and
		/// LoadData reads back from it.
		/// </summary>
		private CommData m_Comm;
		/// <summary>
		/// Exists only while a non-graphics view is shown; SetView creates it on entering that view
		/// and disposes and nulls it on leaving.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		private AppSettings m_Settings;
		/// <summary>
		/// True only inside LoadData, so the SelectedIndexChanged, TextChanged and CheckedChanged
		/// events raised by filling the controls are not copied back into m_Comm.
		/// </summary>
		private bool m_isLoading;
		#endregion
		#region Controls
		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal ThemedTabPage TabPage1;
		internal ThemedLabel label1;
		internal System.Windows.Forms.ListBox lstEDPBaud;
		internal ThemedLabel label2;
		internal System.Windows.Forms.ListBox lstEDPBits;
		internal ThemedLabel label3;
		internal System.Windows.Forms.ListBox lstEDPTerm;
		internal ThemedLabel label5;
		internal System.Windows.Forms.TextBox txtEDPEOL;
		internal ThemedTabPage TabPage2;
		internal System.Windows.Forms.TextBox txtPRNEOL;
		internal ThemedLabel label11;
		internal System.Windows.Forms.ListBox lstPRNTerm;
		internal ThemedLabel label12;
		internal System.Windows.Forms.ListBox lstPRNBits;
		internal ThemedLabel label13;
		internal System.Windows.Forms.ListBox lstPRNBaud;
		internal ThemedLabel label14;
		internal ThemedTabPage TabPage3;
		internal System.Windows.Forms.ListBox lstPrintDest;
		internal ThemedLabel label18;
		internal System.Windows.Forms.ListBox lstStream;
		internal ThemedLabel label4;
		private ThemedCheckBox chkEDPEcho;
		private ThemedCheckBox chkPRNEcho;
		internal System.Windows.Forms.ListBox edpStopBits;
		internal ThemedLabel themedLabel1;
		internal System.Windows.Forms.ListBox prnStopBits;
		internal ThemedLabel themedLabel2;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Event Handlers
		#endregion
		#region Constructors,Destructors,and Cleanup
		/// <summary>
		/// InitializeComponent must run first because lblTitle and the lists are created there;
		/// LoadData comes last because it reads m_Comm.
		/// </summary>
		public CommControl(CommData CommObj)
		{
			InitializeComponent();
			m_Settings = AppSettings.Create();
			// Unsubscribed in Dispose so the settings object stops referencing this control once
			// it is disposed.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			m_Comm = CommObj;
			LoadData();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new ThemedTabPage();
			this.edpStopBits = new System.Windows.Forms.ListBox();
			this.themedLabel1 = new ThemedLabel();
			this.chkEDPEcho = new ThemedCheckBox();
			this.txtEDPEOL = new System.Windows.Forms.TextBox();
			this.label5 = new ThemedLabel();
			this.lstEDPTerm = new System.Windows.Forms.ListBox();
			this.label3 = new ThemedLabel();
			this.lstEDPBits = new System.Windows.Forms.ListBox();
			this.label2 = new ThemedLabel();
			this.lstEDPBaud = new System.Windows.Forms.ListBox();
			this.label1 = new ThemedLabel();
			this.TabPage2 = new ThemedTabPage();
			this.prnStopBits = new System.Windows.Forms.ListBox();
			this.themedLabel2 = new ThemedLabel();
			this.chkPRNEcho = new ThemedCheckBox();
			this.txtPRNEOL = new System.Windows.Forms.TextBox();
			this.label11 = new ThemedLabel();
			this.lstPRNTerm = new System.Windows.Forms.ListBox();
			this.label12 = new ThemedLabel();
			this.lstPRNBits = new System.Windows.Forms.ListBox();
			this.label13 = new ThemedLabel();
			this.lstPRNBaud = new System.Windows.Forms.ListBox();
			this.label14 = new ThemedLabel();
			this.TabPage3 = new ThemedTabPage();
			this.lstStream = new System.Windows.Forms.ListBox();
			this.label4 = new ThemedLabel();
			this.lstPrintDest = new System.Windows.Forms.ListBox();
			this.label18 = new ThemedLabel();
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage3.SuspendLayout();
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
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Communications";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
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
			this.tabSections.Controls.Add(this.TabPage2);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.edpStopBits);
			this.TabPage1.Controls.Add(this.themedLabel1);
			this.TabPage1.Controls.Add(this.chkEDPEcho);
			this.TabPage1.Controls.Add(this.txtEDPEOL);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.lstEDPTerm);
			this.TabPage1.Controls.Add(this.label3);
			this.TabPage1.Controls.Add(this.lstEDPBits);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.lstEDPBaud);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "EDP Port";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// edpStopBits
			// 
			this.edpStopBits.Location = new System.Drawing.Point(272, 216);
			this.edpStopBits.Name = "edpStopBits";
			this.edpStopBits.Size = new System.Drawing.Size(168, 56);
			this.edpStopBits.TabIndex = 10;
			this.edpStopBits.SelectedIndexChanged += new System.EventHandler(this.edpStopBits_SelectedIndexChanged);
			// 
			// themedLabel1
			// 
			this.themedLabel1.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel1.Location = new System.Drawing.Point(272, 200);
			this.themedLabel1.Name = "themedLabel1";
			this.themedLabel1.Size = new System.Drawing.Size(168, 16);
			this.themedLabel1.TabIndex = 11;
			this.themedLabel1.Text = "Stop Bits";
			// 
			// chkEDPEcho
			// 
			this.chkEDPEcho.Location = new System.Drawing.Point(32, 272);
			this.chkEDPEcho.Name = "chkEDPEcho";
			this.chkEDPEcho.Size = new System.Drawing.Size(168, 16);
			this.chkEDPEcho.TabIndex = 9;
			this.chkEDPEcho.Text = " Echo Serial Commands";
			this.chkEDPEcho.CheckedChanged += new System.EventHandler(this.chkEDPEcho_CheckedChanged);
			// 
			// txtEDPEOL
			// 
			this.txtEDPEOL.Location = new System.Drawing.Point(32, 232);
			this.txtEDPEOL.Name = "txtEDPEOL";
			this.txtEDPEOL.Size = new System.Drawing.Size(168, 21);
			this.txtEDPEOL.TabIndex = 4;
			this.txtEDPEOL.TextChanged += new System.EventHandler(this.txtEDPEOL_TextChanged);
			this.txtEDPEOL.Leave += new System.EventHandler(this.txtEDPEOL_Leave);
			this.txtEDPEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEDPEOL_KeyPress);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(32, 216);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 18);
			this.label5.TabIndex = 6;
			this.label5.Text = "End of Line Delay";
			// 
			// lstEDPTerm
			// 
			this.lstEDPTerm.Location = new System.Drawing.Point(272, 128);
			this.lstEDPTerm.Name = "lstEDPTerm";
			this.lstEDPTerm.Size = new System.Drawing.Size(168, 56);
			this.lstEDPTerm.TabIndex = 3;
			this.lstEDPTerm.SelectedIndexChanged += new System.EventHandler(this.lstEDPTerm_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(272, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(168, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Line Termination";
			// 
			// lstEDPBits
			// 
			this.lstEDPBits.Location = new System.Drawing.Point(272, 40);
			this.lstEDPBits.Name = "lstEDPBits";
			this.lstEDPBits.Size = new System.Drawing.Size(168, 56);
			this.lstEDPBits.TabIndex = 2;
			this.lstEDPBits.SelectedIndexChanged += new System.EventHandler(this.lstEDPBits_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(272, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data Bits";
			// 
			// lstEDPBaud
			// 
			this.lstEDPBaud.Location = new System.Drawing.Point(32, 40);
			this.lstEDPBaud.Name = "lstEDPBaud";
			this.lstEDPBaud.Size = new System.Drawing.Size(168, 160);
			this.lstEDPBaud.TabIndex = 1;
			this.lstEDPBaud.SelectedIndexChanged += new System.EventHandler(this.lstEDPBaud_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.Color.Transparent;
			this.TabPage2.Controls.Add(this.prnStopBits);
			this.TabPage2.Controls.Add(this.themedLabel2);
			this.TabPage2.Controls.Add(this.chkPRNEcho);
			this.TabPage2.Controls.Add(this.txtPRNEOL);
			this.TabPage2.Controls.Add(this.label11);
			this.TabPage2.Controls.Add(this.lstPRNTerm);
			this.TabPage2.Controls.Add(this.label12);
			this.TabPage2.Controls.Add(this.lstPRNBits);
			this.TabPage2.Controls.Add(this.label13);
			this.TabPage2.Controls.Add(this.lstPRNBaud);
			this.TabPage2.Controls.Add(this.label14);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(476, 394);
			this.TabPage2.TabIndex = 3;
			this.TabPage2.Text = "Printer Port";
			this.TabPage2.UseVisualStyleBackColor = true;
			// 
			// prnStopBits
			// 
			this.prnStopBits.Location = new System.Drawing.Point(272, 216);
			this.prnStopBits.Name = "prnStopBits";
			this.prnStopBits.Size = new System.Drawing.Size(168, 56);
			this.prnStopBits.TabIndex = 15;
			this.prnStopBits.SelectedIndexChanged += new System.EventHandler(this.prnStopBits_SelectedIndexChanged);
			// 
			// themedLabel2
			// 
			this.themedLabel2.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel2.Location = new System.Drawing.Point(272, 200);
			this.themedLabel2.Name = "themedLabel2";
			this.themedLabel2.Size = new System.Drawing.Size(168, 16);
			this.themedLabel2.TabIndex = 14;
			this.themedLabel2.Text = "Stop Bits";
			// 
			// chkPRNEcho
			// 
			this.chkPRNEcho.Location = new System.Drawing.Point(32, 272);
			this.chkPRNEcho.Name = "chkPRNEcho";
			this.chkPRNEcho.Size = new System.Drawing.Size(168, 16);
			this.chkPRNEcho.TabIndex = 13;
			this.chkPRNEcho.Text = " Echo Serial Commands";
			this.chkPRNEcho.CheckedChanged += new System.EventHandler(this.chkPRNEcho_CheckedChanged);
			// 
			// txtPRNEOL
			// 
			this.txtPRNEOL.Location = new System.Drawing.Point(32, 232);
			this.txtPRNEOL.Name = "txtPRNEOL";
			this.txtPRNEOL.Size = new System.Drawing.Size(168, 21);
			this.txtPRNEOL.TabIndex = 12;
			this.txtPRNEOL.TextChanged += new System.EventHandler(this.txtPRNEOL_TextChanged);
			this.txtPRNEOL.Leave += new System.EventHandler(this.txtPRNEOL_Leave);
			this.txtPRNEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPRNEOL_KeyPress);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Location = new System.Drawing.Point(32, 216);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(168, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "End of Line Delay";
			// 
			// lstPRNTerm
			// 
			this.lstPRNTerm.Location = new System.Drawing.Point(272, 128);
			this.lstPRNTerm.Name = "lstPRNTerm";
			this.lstPRNTerm.Size = new System.Drawing.Size(168, 56);
			this.lstPRNTerm.TabIndex = 11;
			this.lstPRNTerm.SelectedIndexChanged += new System.EventHandler(this.lstPRNTerm_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(272, 112);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(168, 16);
			this.label12.TabIndex = 4;
			this.label12.Text = "Line Termination";
			// 
			// lstPRNBits
			// 
			this.lstPRNBits.Location = new System.Drawing.Point(272, 40);
			this.lstPRNBits.Name = "lstPRNBits";
			this.lstPRNBits.Size = new System.Drawing.Size(168, 56);
			this.lstPRNBits.TabIndex = 10;
			this.lstPRNBits.SelectedIndexChanged += new System.EventHandler(this.lstPRNBits_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(272, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(168, 18);
			this.label13.TabIndex = 2;
			this.label13.Text = "Data Bits";
			// 
			// lstPRNBaud
			// 
			this.lstPRNBaud.Location = new System.Drawing.Point(32, 40);
			this.lstPRNBaud.Name = "lstPRNBaud";
			this.lstPRNBaud.Size = new System.Drawing.Size(168, 160);
			this.lstPRNBaud.TabIndex = 9;
			this.lstPRNBaud.SelectedIndexChanged += new System.EventHandler(this.lstPRNBaud_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(32, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(168, 18);
			this.label14.TabIndex = 0;
			this.label14.Text = "Baud Rate";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.lstStream);
			this.TabPage3.Controls.Add(this.label4);
			this.TabPage3.Controls.Add(this.lstPrintDest);
			this.TabPage3.Controls.Add(this.label18);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 4;
			this.TabPage3.Text = "General";
			this.TabPage3.UseVisualStyleBackColor = true;
			// 
			// lstStream
			// 
			this.lstStream.Location = new System.Drawing.Point(272, 40);
			this.lstStream.Name = "lstStream";
			this.lstStream.Size = new System.Drawing.Size(168, 160);
			this.lstStream.TabIndex = 18;
			this.lstStream.SelectedIndexChanged += new System.EventHandler(this.lstStream_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(272, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(168, 16);
			this.label4.TabIndex = 17;
			this.label4.Text = "Stream";
			// 
			// lstPrintDest
			// 
			this.lstPrintDest.Location = new System.Drawing.Point(32, 40);
			this.lstPrintDest.Name = "lstPrintDest";
			this.lstPrintDest.Size = new System.Drawing.Size(168, 160);
			this.lstPrintDest.TabIndex = 16;
			this.lstPrintDest.SelectedIndexChanged += new System.EventHandler(this.lstPrintDest_SelectedIndexChanged);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(32, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(168, 16);
			this.label18.TabIndex = 2;
			this.label18.Text = "Print Destination";
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.TabPage2.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region Class specific Procedures
		/// <summary>
		/// Rebuilds every list from scratch, so it can be called again after defaults are reloaded
		/// or settings are fetched from the indicator.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;
			
			// EDP Baud Rates
			lstEDPBaud.Items.Clear();
			lstEDPBaud.Items.AddRange(m_Comm.BaudRates.HumanReadableArray);
			// FindStringExact returns the index of the stored text in the freshly added items; if
			// the stored value is not among them it returns -1, which leaves the list with no
			// selection.
			lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_Comm.EDPBaud);

			// EDP Bits/Parity
			lstEDPBits.Items.Clear();
			lstEDPBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			lstEDPBits.SelectedIndex = lstEDPBits.FindStringExact(m_Comm.EDPBits);

			// EDP Terminator
			lstEDPTerm.Items.Clear();
			lstEDPTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			lstEDPTerm.SelectedIndex = lstEDPTerm.FindStringExact(m_Comm.EDPTerminator);

			// EDP Stop Bits
			edpStopBits.Items.Clear();
			edpStopBits.Items.AddRange(m_Comm.StopBitsList.HumanReadableArray);
			edpStopBits.SelectedIndex = edpStopBits.FindStringExact(m_Comm.EDPStopBits);

			// EDP EOL Delay and Echo Off/On
			txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();
			// Echo is kept as text; only a value equal to "ON" after upper-casing checks the box,
			// and any other string leaves it unchecked.
			bool isChecked = (m_Comm.EDPEcho.ToUpper() == "ON" ? true : false);
			chkEDPEcho.Checked = isChecked;

			// PRN Baud Rates
			lstPRNBaud.Items.Clear();
			lstPRNBaud.Items.AddRange(m_Comm.BaudRates.HumanReadableArray);
			lstPRNBaud.SelectedIndex = lstPRNBaud.FindStringExact(m_Comm.PRNBaud);

			// PRN Bits/Parity
			lstPRNBits.Items.Clear();
			lstPRNBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			lstPRNBits.SelectedIndex = lstPRNBits.FindStringExact(m_Comm.PRNBits);

			// PRN Terminator
			lstPRNTerm.Items.Clear();
			lstPRNTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			lstPRNTerm.SelectedIndex = lstPRNTerm.FindStringExact(m_Comm.PRNTerminator);

			// PRN Stop Bits
			prnStopBits.Items.Clear();
			prnStopBits.Items.AddRange(m_Comm.StopBitsList.HumanReadableArray);
			prnStopBits.SelectedIndex = prnStopBits.FindStringExact(m_Comm.PRNStopBits);

			// PRN EOL Delay and Echo Off/On
			txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();
			isChecked = (m_Comm.PRNEcho.ToUpper() == "ON" ? true : false);
			chkPRNEcho.Checked = isChecked;

			// General Settings
			lstPrintDest.Items.Clear();
			lstPrintDest.Items.AddRange(m_Comm.PrintDestinations.HumanReadableArray);
			lstPrintDest.SelectedIndex = lstPrintDest.FindStringExact(m_Comm.PrintDestination);

			lstStream.Items.Clear();
			lstStream.Items.AddRange(m_Comm.Streams.HumanReadableArray);
			lstStream.SelectedIndex = lstStream.FindStringExact(m_Comm.Stream);

			// Cleared only after every control is filled, so no partial state is written back
			// during the load.
			m_isLoading = false;
		}
		#region Interface Method Handlers
		/// <summary>
		/// Passed to CommData.SendToIndicator as the download error callback; it does nothing and
		/// returns false for every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
		#endregion
		#endregion
		#region Event handlers
		private void prnStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// Uses the list's Text, which for a ListBox is the selected item's text, matching
				// the form LoadData searches for.
				m_Comm.PRNStopBits = prnStopBits.Text;
			}
		}

		private void edpStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.EDPStopBits = edpStopBits.Text;
			}
		}
		
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
		
		private void lstEDPBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// Stores the displayed string itself, so the next LoadData finds it again with
				// FindStringExact.
				m_Comm.EDPBaud = lstEDPBaud.SelectedItem.ToString();

			}
		}

		private void lstEDPBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.EDPBits = lstEDPBits.SelectedItem.ToString();
			}
		}

		private void lstEDPTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.EDPTerminator = lstEDPTerm.SelectedItem.ToString();
			}
		}


		/// <summary>
		/// Parses on every keystroke. Convert.ToInt32 throws on empty, non-numeric or overflowing
		/// text, and any exception from the EDPEolDelay setter lands here too. In both cases the
		/// last accepted value stays in m_Comm and an error icon appears instead.
		/// </summary>
		private void txtEDPEOL_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(!m_isLoading)
				{
					m_Comm.EDPEolDelay = Convert.ToInt32(txtEDPEOL.Text);
					ErrorProvider1.SetError(txtEDPEOL, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtEDPEOL, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
				// The same message is shown whatever the cause, including a blank box.
				ErrorProvider1.SetError(txtEDPEOL, "Value out of range");
			}
		}

		private void txtEDPEOL_Leave(object sender, System.EventArgs e)
		{
			// Restores the last accepted value on focus loss; if the text was invalid, the change
			// raises TextChanged, which parses the good value and clears the error icon.
			txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();
		}

		/// <summary>
		/// Caps typed length at the digit count of MaxEOLDelay; for example, a maximum of 255
		/// allows three characters. Backspace (character 8) is always let through so the user can
		/// still delete.
		/// </summary>
		private void txtEDPEOL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar != 8)
			{
				if(txtEDPEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length)
				{
					e.Handled = true;
				}
			}
		}

		private void lstPRNBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.PRNBaud = lstPRNBaud.SelectedItem.ToString();
			}
		}

		private void lstPRNBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.PRNBits = lstPRNBits.SelectedItem.ToString();
			}
		}

		private void lstPRNTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.PRNTerminator = lstPRNTerm.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Same parse-and-flag logic as the EDP box, applied to PRNEolDelay.
		/// </summary>
		private void txtPRNEOL_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(!m_isLoading)
				{
					m_Comm.PRNEolDelay = Convert.ToInt32(txtPRNEOL.Text);
					ErrorProvider1.SetError(txtPRNEOL, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtPRNEOL, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtPRNEOL, "Value out of range");
			}
		}

		private void txtPRNEOL_Leave(object sender, System.EventArgs e)
		{
			txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();
		}

		/// <summary>
		/// Same length cap as the EDP box, based on the same MaxEOLDelay.
		/// </summary>
		private void txtPRNEOL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar != 8)
			{
				if(txtPRNEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length)
				{
					e.Handled = true;
				}
			}
		}

		private void lstStream_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.Stream = lstStream.SelectedItem.ToString();
			}
		}

		private void lstPrintDest_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.PrintDestination = lstPrintDest.SelectedItem.ToString();
			}
		}

		private void chkEDPEcho_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				// Convert.ToInt32 maps false to 0 and true to 1, so this relies on the Echos array
				// holding the off text at index 0 and the on text at index 1.
				int index = Convert.ToInt32(chkEDPEcho.Checked);
				m_Comm.EDPEcho = m_Comm.Echos.HumanReadableArray[index].ToString();
			}
		}

		private void chkPRNEcho_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				int index = Convert.ToInt32(chkPRNEcho.Checked);
				m_Comm.PRNEcho = m_Comm.Echos.HumanReadableArray[index].ToString();
			}
		}

		#endregion
		#region Revolution interface implementations
		#region IChildView

		/// <summary>
		/// ControllerGraphics shows the tabs and discards any text view; every other view hides the
		/// tabs and shows CommData's text dump. The text is read only when the box is first
		/// created, so repeated calls in text view do not refresh it.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			
			
			// Layout is suspended so that removing and adding the text box and toggling the tabs
			// are laid out in one pass by the ResumeLayout below.
			this.SuspendLayout();
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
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
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					String TextData = m_Comm.GetTextViewData();
					m_rtfTextView.Text = TextData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		#endregion
		#region IReloadDefaults

		/// <summary>
		/// CommData is reset first and the controls are refilled afterwards; reversing the order
		/// would show the old values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Comm).ReloadDefaults();
			LoadData();
		}
		#endregion
		#region IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Printing is handled entirely by CommData through its own IChildPrint implementation.
			return ((IChildPrint)m_Comm).GetPrintData(pc);
		}
		#endregion
		#region IChildSync
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Wraps DownloadScreenErrHandler in a delegate so CommData can report download errors
			// back through it.
			DownloadErrorHandlerCallback dloadErrorFunctionRef = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_Comm.SendToIndicator(indicatorComm, dloadErrorFunctionRef);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The controls are reloaded whatever the result, so whatever CommData holds after a
			// partial fetch is what the user sees.
			bool retval = m_Comm.GetFromIndicator(indicatorComm);
			LoadData();
			return retval;
		}
		#endregion
		#region IClipBoard
		/// <summary>
		/// ActiveControl is a TextBoxBase only when an EOL delay box or the text view has focus;
		/// lists and check boxes are ignored.
		/// </summary>
		void IClipboard.Cut()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if(tb.SelectionLength > 0)
				{
					tb.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if(tb.SelectionLength > 0)
				{
					tb.Copy();
				}
			}
		}
		
		void IClipboard.Paste()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				// Pasting happens only when the clipboard holds text, so other clipboard formats
				// are never inserted.
				if(System.Windows.Forms.Clipboard.ContainsText())
				{
					((TextBoxBase)this.ActiveControl).Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				// CanUndo guards against calling Undo when the box has no undo history.
				if(tb.CanUndo)
				{
					tb.Undo();
				}
			}
		}


		bool IClipboard.CanCut
		{
			get
			{
				// Cut is offered only when a text box has focus and a non-empty selection, the
				// same test Cut itself applies.
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}
		bool IClipboard.CanCopy
		{
			get
			{
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}
		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike Paste, this checks only the clipboard and not the focus, so it can report
				// true when Paste would do nothing.
				return (System.Windows.Forms.Clipboard.ContainsText());
			}
		}
		bool IClipboard.CanUndo
		{
			get
			{
				// Mirrors the Undo method's own check, so the command is offered exactly when Undo
				// would act.
				return ((this.ActiveControl is TextBoxBase) && ((TextBoxBase)this.ActiveControl).CanUndo);
			}
		}
		#endregion
		#endregion
	}
}
