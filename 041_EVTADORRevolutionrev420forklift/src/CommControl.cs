/*
 * Shows the communications settings held in a CommData object in three tabs of list boxes, text
 * boxes and check boxes, and writes each user change straight back to that object. LoadData fills
 * every control from CommData while m_isLoading is raised, and every change handler checks that
 * flag, so filling the controls never writes values back. The interface members hand printing,
 * default reloading and indicator transfer to CommData, then call LoadData again where the data
 * may have changed. SetView swaps the tabs for a plain text view, and a theme settings event keeps
 * the title tile in step.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Drawing;
using System.IO;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Library.EventArguments;
using EVTADOR.Windows.Forms;

namespace EVTADOR.Revolution.rev420.forklift
{
	public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Local Variables
		/// <summary>
		/// The object this control edits. Every handler reads or writes through it, so it must be
		/// assigned before LoadData first runs.
		/// </summary>
		private	CommData		m_Comm;
		/// <summary>
		/// Exists only while a non-graphics view is shown. SetView uses null to tell which view is
		/// active.
		/// </summary>
		private RichTextBox		m_rtfTextView;
		/// <summary>
		/// Shared settings whose SettingsChanged event is hooked in the constructor and unhooked in
		/// Dispose.
		/// </summary>
		private AppSettings		m_Settings;
		/// <summary>
		/// Raised while code itself changes the controls, so the SelectedIndexChanged, TextChanged
		/// and CheckedChanged handlers skip writing to m_Comm.
		/// </summary>
		private bool			m_isLoading;
		#endregion

		#region Designer Generated code
		
		internal Panel Panel1;

		#region Components
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		private System.ComponentModel.Container components = null;

		#endregion
		
		internal Panel	Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal EVTADOR.Windows.Forms.ThemedTabPage TabPage1;
		internal EVTADOR.Windows.Forms.ThemedLabel label1;
		internal System.Windows.Forms.ListBox lstEDPBaud;
		internal EVTADOR.Windows.Forms.ThemedLabel label2;
		internal System.Windows.Forms.ListBox lstEDPBits;
		internal EVTADOR.Windows.Forms.ThemedLabel label3;
		internal System.Windows.Forms.ListBox lstEDPTerm;
		internal EVTADOR.Windows.Forms.ThemedLabel label5;
		internal System.Windows.Forms.TextBox txtEDPEOL;
		internal EVTADOR.Windows.Forms.ThemedTabPage TabPage2;
		internal System.Windows.Forms.TextBox txtPRNEOL;
		internal EVTADOR.Windows.Forms.ThemedLabel label11;
		internal System.Windows.Forms.ListBox lstPRNTerm;
		internal EVTADOR.Windows.Forms.ThemedLabel label12;
		internal System.Windows.Forms.ListBox lstPRNBits;
		internal EVTADOR.Windows.Forms.ThemedLabel label13;
		internal System.Windows.Forms.ListBox lstPRNBaud;
		internal EVTADOR.Windows.Forms.ThemedLabel label14;
		internal EVTADOR.Windows.Forms.ThemedTabPage TabPage3;
		internal System.Windows.Forms.ListBox lstPrintDest;
		internal EVTADOR.Windows.Forms.ThemedLabel label18;
		internal System.Windows.Forms.ListBox lstStream;
		internal EVTADOR.Windows.Forms.ThemedLabel label4;
		private EVTADOR.Windows.Forms.ThemedCheckBox chkEDPEcho;
		private EVTADOR.Windows.Forms.ThemedCheckBox chkPRNEcho;
		internal System.Windows.Forms.ListBox edpStopBits;
		internal EVTADOR.Windows.Forms.ThemedLabel themedLabel1;
		internal System.Windows.Forms.ListBox prnStopBits;
		internal EVTADOR.Windows.Forms.ThemedLabel themedLabel2;
		internal EVTADOR.Windows.Forms.ThemedLabel themedLabel3;
		internal System.Windows.Forms.ListBox serialScaleList;
		#endregion

		public CommControl(CommData CommObj)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// hook the Theme change event
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			
			// set the tile images
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			// Assigned before LoadData, which reads every value from m_Comm.
			m_Comm = CommObj;
			
			LoadData();
		}
	
		
		/// <summary>
		///    Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The handler is removed with a new delegate instance, which works because delegates
			// compare equal by target and method.
			if(disposing)
			{
				// unhook the Theme change event
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		///    Required method for Designer support - do not modify
		///    the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
			this.edpStopBits = new System.Windows.Forms.ListBox();
			this.themedLabel1 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.chkEDPEcho = new EVTADOR.Windows.Forms.ThemedCheckBox();
			this.txtEDPEOL = new System.Windows.Forms.TextBox();
			this.label5 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstEDPTerm = new System.Windows.Forms.ListBox();
			this.label3 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstEDPBits = new System.Windows.Forms.ListBox();
			this.label2 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstEDPBaud = new System.Windows.Forms.ListBox();
			this.label1 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.TabPage2 = new EVTADOR.Windows.Forms.ThemedTabPage();
			this.prnStopBits = new System.Windows.Forms.ListBox();
			this.themedLabel2 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.chkPRNEcho = new EVTADOR.Windows.Forms.ThemedCheckBox();
			this.txtPRNEOL = new System.Windows.Forms.TextBox();
			this.label11 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstPRNTerm = new System.Windows.Forms.ListBox();
			this.label12 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstPRNBits = new System.Windows.Forms.ListBox();
			this.label13 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstPRNBaud = new System.Windows.Forms.ListBox();
			this.label14 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.TabPage3 = new EVTADOR.Windows.Forms.ThemedTabPage();
			this.serialScaleList = new System.Windows.Forms.ListBox();
			this.themedLabel3 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstStream = new System.Windows.Forms.ListBox();
			this.label4 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.lstPrintDest = new System.Windows.Forms.ListBox();
			this.label18 = new EVTADOR.Windows.Forms.ThemedLabel();
			this.Panel1.SuspendLayout();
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
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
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
			this.txtEDPEOL.Text = "";
			this.txtEDPEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEDPEOL_KeyPress);
			this.txtEDPEOL.TextChanged += new System.EventHandler(this.txtEDPEOL_TextChanged);
			this.txtEDPEOL.Leave += new System.EventHandler(this.txtEDPEOL_Leave);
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
			this.lstEDPBaud.Leave += new System.EventHandler(this.lstEDPBaud_Leave);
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
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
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
			this.txtPRNEOL.Text = "";
			this.txtPRNEOL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPRNEOL_KeyPress);
			this.txtPRNEOL.TextChanged += new System.EventHandler(this.txtPRNEOL_TextChanged);
			this.txtPRNEOL.Leave += new System.EventHandler(this.txtPRNEOL_Leave);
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
			this.TabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage3.Controls.Add(this.serialScaleList);
			this.TabPage3.Controls.Add(this.themedLabel3);
			this.TabPage3.Controls.Add(this.lstStream);
			this.TabPage3.Controls.Add(this.label4);
			this.TabPage3.Controls.Add(this.lstPrintDest);
			this.TabPage3.Controls.Add(this.label18);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 4;
			this.TabPage3.Text = "General";
			// 
			// serialScaleList
			// 
			this.serialScaleList.Location = new System.Drawing.Point(32, 232);
			this.serialScaleList.Name = "serialScaleList";
			this.serialScaleList.Size = new System.Drawing.Size(168, 69);
			this.serialScaleList.TabIndex = 20;
			this.serialScaleList.SelectedIndexChanged += new System.EventHandler(this.serialScaleList_SelectedIndexChanged);
			// 
			// themedLabel3
			// 
			this.themedLabel3.BackColor = System.Drawing.Color.Transparent;
			this.themedLabel3.Location = new System.Drawing.Point(32, 216);
			this.themedLabel3.Name = "themedLabel3";
			this.themedLabel3.Size = new System.Drawing.Size(168, 16);
			this.themedLabel3.TabIndex = 19;
			this.themedLabel3.Text = "Serial Scale (For cyleDex CLS)";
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
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region LoadData
		/// <summary>
		/// For each list, the items are replaced by the human-readable array and the selection is
		/// found by exact text match of the stored value. If nothing matches, FindStringExact
		/// returns -1 and the list is left with no selection.
		/// </summary>
		private void LoadData()
		{
			// Raised before any control changes, so the events fired by Items.Clear, SelectedIndex
			// and Text assignments do not push half-loaded values into m_Comm.
			m_isLoading	= true;

			// EDP Port
			lstEDPBaud.Items.Clear();
			lstEDPBaud.Items.AddRange(m_Comm.BaudRates.HumanReadableArray);
			lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_Comm.EDPBaud);

			lstEDPBits.Items.Clear();
			lstEDPBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			lstEDPBits.SelectedIndex = lstEDPBits.FindStringExact(m_Comm.EDPBits);

			lstEDPTerm.Items.Clear();
			lstEDPTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			lstEDPTerm.SelectedIndex = lstEDPTerm.FindStringExact(m_Comm.EDPTerminator);

			edpStopBits.Items.Clear();
			edpStopBits.Items.AddRange(m_Comm.StopBitsList.HumanReadableArray);
			edpStopBits.SelectedIndex = edpStopBits.FindStringExact(m_Comm.EDPStopBits);
			
			txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();

			// The box is checked only when the stored value upper-cases to "ON", so "on" and "On"
			// count too. Any other value leaves it unchecked.
			bool bEcho = ( m_Comm.EDPEcho.ToUpper() == "ON" ) ? true : false;
			chkEDPEcho.Checked = bEcho;

			// Printer Port
			lstPRNBaud.Items.Clear();
			lstPRNBaud.Items.AddRange(m_Comm.BaudRates.HumanReadableArray);
			lstPRNBaud.SelectedIndex = lstPRNBaud.FindStringExact(m_Comm.PRNBaud);

			lstPRNBits.Items.Clear();
			lstPRNBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			lstPRNBits.SelectedIndex = lstPRNBits.FindStringExact(m_Comm.PRNBits);

			lstPRNTerm.Items.Clear();
			lstPRNTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			lstPRNTerm.SelectedIndex = lstPRNTerm.FindStringExact(m_Comm.PRNTerminator);

			prnStopBits.Items.Clear();
			prnStopBits.Items.AddRange(m_Comm.StopBitsList.HumanReadableArray);
			prnStopBits.SelectedIndex = prnStopBits.FindStringExact(m_Comm.PRNStopBits);

			txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();

			bEcho = ( m_Comm.PRNEcho.ToUpper() == "ON" ) ? true : false;
			chkPRNEcho.Checked = bEcho;

			// General
			lstPrintDest.Items.Clear();
			lstPrintDest.Items.AddRange(m_Comm.PrintDestinations.HumanReadableArray);
			lstPrintDest.SelectedIndex = lstPrintDest.FindStringExact(m_Comm.PrintDestination);

			lstStream.Items.Clear();
			lstStream.Items.AddRange(m_Comm.Streams.HumanReadableArray);
			lstStream.SelectedIndex = lstStream.FindStringExact(m_Comm.Stream);

			serialScaleList.Items.Clear();
			serialScaleList.Items.AddRange(m_Comm.SerialScales.HumanReadableArray);
			serialScaleList.SelectedIndex = serialScaleList.FindStringExact(m_Comm.SerialScale);

			m_isLoading	= false;
		}

		#endregion

		#region DownloadScreenErrHandler
		/// <summary>
		/// Passed as the callback to SendToIndicator, and returns false for every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
		#endregion
		
		#region lstEDPBaud_Leave
		/// <summary>
		/// When focus leaves the baud list, the selection is reset to m_Comm.EDPBaud under the
		/// loading flag. The list then shows what the data object holds after the edit, without
		/// writing it back again.
		/// </summary>
		private void lstEDPBaud_Leave(object sender, EventArgs e)
		{
			m_isLoading = true;
			lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_Comm.EDPBaud);
			m_isLoading = false;
		}
		#endregion


		/// <summary>
		/// Stores the chosen scale, then re-selects the EDP baud from m_Comm under the loading
		/// flag. Whatever EDP baud is held after the scale change is then shown without being
		/// written back.
		/// </summary>
		private void serialScaleList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Comm.SerialScale = serialScaleList.Text;
				m_isLoading = true;
				lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_Comm.EDPBaud);
				m_isLoading = false;
			}
		}


		/// <summary>
		/// ListBox.Text is the selected item's text, or empty when nothing is selected.
		/// </summary>
		private void prnStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Comm.PRNStopBits = prnStopBits.Text;
			}
		}


		private void edpStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_Comm.EDPStopBits = edpStopBits.Text;
			}
		}


		#region SettingsChanged
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
		#endregion
		
		#region lstEDPBaud_SelectedIndexChanged
		/// <summary>
		/// Unlike the other list handlers, this one reads Text rather than SelectedItem.
		/// </summary>
		private void lstEDPBaud_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPBaud = lstEDPBaud.Text;
			}
		}
		#endregion

		#region lstEDPBits_SelectedIndexChanged
		private void lstEDPBits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPBits = lstEDPBits.SelectedItem.ToString();
			}
		}
		#endregion

		#region lstEDPTerm_SelectedIndexChanged
		private void lstEDPTerm_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.EDPTerminator = lstEDPTerm.SelectedItem.ToString();
			}
		}
		#endregion

		#region txtEDPEOL_TextChanged
		/// <summary>
		/// Parses the text in the current culture on each change. On success it stores the number
		/// and clears the error icon. If parsing throws, for example on "" or "1a" or a number past
		/// Int32 range, the icon shows "Value out of range" and nothing is assigned. "25" stores
		/// 25.
		/// </summary>
		private void txtEDPEOL_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if( !m_isLoading )
				{
					m_Comm.EDPEolDelay = Convert.ToInt32(txtEDPEOL.Text,CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtEDPEOL,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtEDPEOL, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtEDPEOL, "Value out of range");
			}
		}
		#endregion

		#region txtEDPEOL_Leave
		/// <summary>
		/// Replaces the text with the last accepted delay. The assignment raises TextChanged with
		/// m_isLoading false, which parses that valid number, stores the same value and clears any
		/// error icon.
		/// </summary>
		private void txtEDPEOL_Leave(object sender, EventArgs e)
		{
			txtEDPEOL.Text = m_Comm.EDPEolDelay.ToString();
		}
		#endregion
		
		#region txtEDPEOL_KeyPress
		/// <summary>
		/// Caps the typed length at the digit count of MaxEOLDelay. For example, with 9999 the cap
		/// is 4 characters, and once the box holds 4 every key except backspace is swallowed. Only
		/// length is checked here; bad characters are caught later by TextChanged.
		/// </summary>
		private void txtEDPEOL_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( e.KeyChar != '\b' )
			{
				if( txtEDPEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length )
				{
					e.Handled = true;
				}
			}
		}
		#endregion
		
		#region lstPRNBaud_SelectedIndexChanged
		private void lstPRNBaud_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNBaud = lstPRNBaud.SelectedItem.ToString();
			}
		}
		#endregion

		#region lstPRNBits_SelectedIndexChanged
		private void lstPRNBits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNBits = lstPRNBits.SelectedItem.ToString();
			}
		}
		#endregion

		#region lstPRNTerm_SelectedIndexChanged
		private void lstPRNTerm_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PRNTerminator = lstPRNTerm.SelectedItem.ToString();
			}
		}
		#endregion

		#region txtPRNEOL_TextChanged
		/// <summary>
		/// Same parsing and error handling as the EDP delay box. A failed parse leaves PRNEolDelay
		/// unassigned and shows the error icon.
		/// </summary>
		private void txtPRNEOL_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if( !m_isLoading )
				{
					m_Comm.PRNEolDelay = Convert.ToInt32(txtPRNEOL.Text,CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtPRNEOL,"");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtPRNEOL, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtPRNEOL, "Value out of range");
			}
		}
		#endregion

		#region txtPRNEOL_Leave
		/// <summary>
		/// Restores the last accepted value; the resulting TextChanged clears the error icon.
		/// </summary>
		private void txtPRNEOL_Leave(object sender, EventArgs e)
		{
			txtPRNEOL.Text = m_Comm.PRNEolDelay.ToString();
		}
		#endregion
		
		#region txtPRNEOL_KeyPress
		/// <summary>
		/// Same length cap as the EDP box, measured against the digit count of MaxEOLDelay.
		/// </summary>
		private void txtPRNEOL_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( e.KeyChar != '\b' )
			{
				if( txtPRNEOL.Text.Length >= m_Comm.MaxEOLDelay.ToString().Length )
				{
					e.Handled = true;
				}
			}
		}
		#endregion
		
		#region lstStream_SelectedIndexChanged
		private void lstStream_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.Stream = lstStream.SelectedItem.ToString();
			}
		}
		#endregion
		
		#region lstPrintDest_SelectedIndexChanged
		private void lstPrintDest_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !m_isLoading )
			{
				m_Comm.PrintDestination = lstPrintDest.SelectedItem.ToString();
			}
		}
		#endregion
		
		#region chkEDPEcho_CheckedChanged
		/// <summary>
		/// Convert.ToInt32 turns unchecked into 0 and checked into 1. That index picks the string
		/// from the Echos array, so the array's order decides which text means on.
		/// </summary>
		private void chkEDPEcho_CheckedChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				int iIndex = Convert.ToInt32(chkEDPEcho.Checked);
				m_Comm.EDPEcho = m_Comm.Echos.HumanReadableArray[iIndex];
			}
		}
		#endregion

		#region chkPRNEcho_CheckedChanged
		private void chkPRNEcho_CheckedChanged(object sender, System.EventArgs e)
		{
			if( !m_isLoading )
			{
				int iIndex = Convert.ToInt32(chkPRNEcho.Checked);
				m_Comm.PRNEcho = m_Comm.Echos.HumanReadableArray[iIndex];
			}
		}
		#endregion

		#region IChildView implementation
        /// <summary>
        /// ControllerGraphics removes and disposes any text view and shows the tabs. Any other view
        /// builds the text box once from GetTextViewData and keeps it while it is not null, so
        /// later calls do not refresh its text. SuspendLayout and ResumeLayout batch the control
        /// swaps into one layout pass.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
			this.SuspendLayout();
			if( newView == ChildViewType.ControllerGraphics )
			{
				if( null != m_rtfTextView )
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
				if( null == m_rtfTextView )
				{
					// hide the normal view
					tabSections.Visible = false;
					// create a new textbox
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					// get data
					string s = m_Comm.GetTextViewData();
					m_rtfTextView.Text = s;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
        }

        #endregion

		#region IReloadDefaults Members

		/// <summary>
		/// Resets the data object first, then reloads the controls so they show the defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Comm).ReloadDefaults();
			LoadData();
		}

		#endregion
		#region IChildPrint Members
		/// <summary>
		/// Print data comes entirely from the data object.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_Comm).GetPrintData(pc);
		}
		#endregion

		#region IChildSync Implementation
		/// <summary>
		/// Wraps DownloadScreenErrHandler as the download error callback handed to CommData.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			return m_Comm.SendToIndicator(indicatorComm, callback);
		}

		/// <summary>
		/// LoadData runs whatever the result, so the controls show whatever the transfer left in
		/// m_Comm.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool bResult = m_Comm.GetFromIndicator(indicatorComm);
			LoadData();
			return bResult;
		}
		#endregion
		#region IClipboard Implementation
		
		/// <summary>
		/// Acts only when the focused control is a text box with a non-empty selection.
		/// </summary>
		void IClipboard.Cut()
		{
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase actControl = (TextBoxBase)(this.ActiveControl);
				if( actControl.SelectionLength > 0 )
				{
					actControl.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase actControl = (TextBoxBase)(this.ActiveControl);
				if( actControl.SelectionLength > 0 )
				{
					actControl.Copy();
				}
			}
		}
		
		/// <summary>
		/// Pastes only when the focused control is a text box and the clipboard holds text.
		/// </summary>
		void IClipboard.Paste()
		{
            IDataObject dataObj = Clipboard.GetDataObject();
			
			if( (this.ActiveControl is TextBoxBase) &&
				Clipboard.ContainsText() )
			{
				TextBoxBase actControl = (TextBoxBase)(this.ActiveControl);
				actControl.Paste();
			}
		}
		
		void IClipboard.Undo()
		{
			if( this.ActiveControl is TextBoxBase )
			{
				TextBoxBase actControl = (TextBoxBase)(this.ActiveControl);
				if( actControl.CanUndo )
				{
					actControl.Undo();
				}
			}
		}

		/// <summary>
		/// Mirrors the check in Cut, so a menu can enable the command exactly when Cut would act.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				return ( this.ActiveControl is TextBoxBase &&
					((TextBoxBase)(this.ActiveControl)).SelectionLength > 0 );
			}
		}
		
		bool IClipboard.CanCopy
		{
			get
			{
				return ( this.ActiveControl is TextBoxBase &&
					((TextBoxBase)(this.ActiveControl)).SelectionLength > 0 );
			}
		}
		
		/// <summary>
		/// Unlike Paste, this looks only at the clipboard and not at which control has focus.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				IDataObject dataObj = Clipboard.GetDataObject();
				return Clipboard.ContainsText();
			}
		}
		
		/// <summary>
		/// True only when a text box has focus and has something to undo.
		/// </summary>
		bool IClipboard.CanUndo
		{
			get
			{
				return ( this.ActiveControl is TextBoxBase &&
					((TextBoxBase)(this.ActiveControl)).CanUndo );
			}
		}

		#endregion
    }
}
