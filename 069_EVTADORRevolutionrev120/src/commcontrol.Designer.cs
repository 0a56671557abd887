// From 085_EVTADORRevolutionrev120plus/src/commcontrol.Designer.cs (rev120plus), namespace renamed, with the fields commcontrol.cs changed (see there): the layout of the Comm Ports screen; no rev120 part holds it.
namespace EVTADOR.Revolution.rev120
{
	partial class CommControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lstEDPEcho = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lstEDPTerm = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstEDPBits = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstEDPBaud = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.lstPRNTerm = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.lstPRNBits = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.lstPRNBaud = new System.Windows.Forms.ListBox();
			this.label14 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.lstProtect = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lstStreamDelay = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lstStream = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lstPrintDest = new System.Windows.Forms.ListBox();
			this.label18 = new System.Windows.Forms.Label();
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
			this.TabPage1.Controls.Add(this.lstEDPEcho);
			this.TabPage1.Controls.Add(this.label6);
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
			// lstEDPEcho
			// 
			this.lstEDPEcho.Location = new System.Drawing.Point(24, 240);
			this.lstEDPEcho.Name = "lstEDPEcho";
			this.lstEDPEcho.Size = new System.Drawing.Size(128, 56);
			this.lstEDPEcho.TabIndex = 3;
			this.lstEDPEcho.SelectedIndexChanged += new System.EventHandler(this.lstEDPEcho_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Enabled = false;
			this.label6.Location = new System.Drawing.Point(24, 224);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Echo";
			// 
			// lstEDPTerm
			// 
			this.lstEDPTerm.Location = new System.Drawing.Point(328, 40);
			this.lstEDPTerm.Name = "lstEDPTerm";
			this.lstEDPTerm.Size = new System.Drawing.Size(128, 82);
			this.lstEDPTerm.TabIndex = 7;
			this.lstEDPTerm.SelectedIndexChanged += new System.EventHandler(this.lstEDPTerm_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(328, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Line Termination";
			// 
			// lstEDPBits
			// 
			this.lstEDPBits.Location = new System.Drawing.Point(176, 40);
			this.lstEDPBits.Name = "lstEDPBits";
			this.lstEDPBits.Size = new System.Drawing.Size(128, 82);
			this.lstEDPBits.TabIndex = 5;
			this.lstEDPBits.SelectedIndexChanged += new System.EventHandler(this.lstEDPBits_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Enabled = false;
			this.label2.Location = new System.Drawing.Point(176, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "Data Bits";
			// 
			// lstEDPBaud
			// 
			this.lstEDPBaud.Location = new System.Drawing.Point(24, 40);
			this.lstEDPBaud.Name = "lstEDPBaud";
			this.lstEDPBaud.Size = new System.Drawing.Size(128, 160);
			this.lstEDPBaud.TabIndex = 1;
			this.lstEDPBaud.SelectedIndexChanged += new System.EventHandler(this.lstEDPBaud_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Enabled = false;
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.Color.Transparent;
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
			// lstPRNTerm
			// 
			this.lstPRNTerm.Location = new System.Drawing.Point(328, 40);
			this.lstPRNTerm.Name = "lstPRNTerm";
			this.lstPRNTerm.Size = new System.Drawing.Size(128, 82);
			this.lstPRNTerm.TabIndex = 11;
			this.lstPRNTerm.SelectedIndexChanged += new System.EventHandler(this.lstPRNTerm_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Location = new System.Drawing.Point(328, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(128, 16);
			this.label12.TabIndex = 4;
			this.label12.Text = "Line Termination";
			// 
			// lstPRNBits
			// 
			this.lstPRNBits.Location = new System.Drawing.Point(176, 40);
			this.lstPRNBits.Name = "lstPRNBits";
			this.lstPRNBits.Size = new System.Drawing.Size(128, 82);
			this.lstPRNBits.TabIndex = 10;
			this.lstPRNBits.SelectedIndexChanged += new System.EventHandler(this.lstPRNBits_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(176, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(128, 18);
			this.label13.TabIndex = 2;
			this.label13.Text = "Data Bits";
			// 
			// lstPRNBaud
			// 
			this.lstPRNBaud.Location = new System.Drawing.Point(24, 40);
			this.lstPRNBaud.Name = "lstPRNBaud";
			this.lstPRNBaud.Size = new System.Drawing.Size(128, 160);
			this.lstPRNBaud.TabIndex = 9;
			this.lstPRNBaud.SelectedIndexChanged += new System.EventHandler(this.lstPRNBaud_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(24, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(128, 18);
			this.label14.TabIndex = 0;
			this.label14.Text = "Baud Rate";
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.lstProtect);
			this.TabPage3.Controls.Add(this.label5);
			this.TabPage3.Controls.Add(this.lstStreamDelay);
			this.TabPage3.Controls.Add(this.label4);
			this.TabPage3.Controls.Add(this.lstStream);
			this.TabPage3.Controls.Add(this.label7);
			this.TabPage3.Controls.Add(this.lstPrintDest);
			this.TabPage3.Controls.Add(this.label18);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 4;
			this.TabPage3.Text = "General";
			this.TabPage3.UseVisualStyleBackColor = true;
			// 
			// lstProtect
			// 
			this.lstProtect.Location = new System.Drawing.Point(328, 184);
			this.lstProtect.Name = "lstProtect";
			this.lstProtect.Size = new System.Drawing.Size(128, 69);
			this.lstProtect.TabIndex = 11;
			this.lstProtect.SelectedIndexChanged += new System.EventHandler(this.lstProtect_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(328, 168);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 22);
			this.label5.TabIndex = 10;
			this.label5.Text = "Protect";
			// 
			// lstStreamDelay
			// 
			this.lstStreamDelay.Location = new System.Drawing.Point(328, 40);
			this.lstStreamDelay.Name = "lstStreamDelay";
			this.lstStreamDelay.Size = new System.Drawing.Size(128, 121);
			this.lstStreamDelay.TabIndex = 9;
			this.lstStreamDelay.SelectedIndexChanged += new System.EventHandler(this.lstStreamDelay_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(328, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 22);
			this.label4.TabIndex = 8;
			this.label4.Text = "Stream Delay";
			// 
			// lstStream
			// 
			this.lstStream.Location = new System.Drawing.Point(176, 40);
			this.lstStream.Name = "lstStream";
			this.lstStream.Size = new System.Drawing.Size(128, 69);
			this.lstStream.TabIndex = 5;
			this.lstStream.SelectedIndexChanged += new System.EventHandler(this.lstStream_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(176, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 22);
			this.label7.TabIndex = 4;
			this.label7.Text = "Stream";
			// 
			// lstPrintDest
			// 
			this.lstPrintDest.Location = new System.Drawing.Point(24, 40);
			this.lstPrintDest.Name = "lstPrintDest";
			this.lstPrintDest.Size = new System.Drawing.Size(128, 69);
			this.lstPrintDest.TabIndex = 1;
			this.lstPrintDest.SelectedIndexChanged += new System.EventHandler(this.lstPrintDest_SelectedIndexChanged);
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(24, 24);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(128, 16);
			this.label18.TabIndex = 0;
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
			this.TabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListBox lstEDPBaud;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.ListBox lstEDPBits;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ListBox lstEDPTerm;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.ListBox lstPRNTerm;
		internal System.Windows.Forms.Label label12;
		internal System.Windows.Forms.ListBox lstPRNBits;
		internal System.Windows.Forms.Label label13;
		internal System.Windows.Forms.ListBox lstPRNBaud;
		internal System.Windows.Forms.Label label14;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.ListBox lstPrintDest;
		internal System.Windows.Forms.Label label18;
		internal System.Windows.Forms.ListBox lstStream;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.ListBox lstStreamDelay;
		internal System.Windows.Forms.Label label4;
		internal System.Windows.Forms.ListBox lstProtect;
		internal System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox lstEDPEcho;
	}
}
