/*
 * Shows read-only details of an Indicator: model name, software revision, file name and date, and
 * the version of the running assembly. The constructor builds the layout first, then subscribes to
 * the settings' change event so the title tile follows the current settings, and last copies the
 * indicator's fields into labels through LoadData. Three link labels open a web page, show an
 * embedded picture in a modal viewer, or start an updater found under the startup folder. Dispose
 * removes the settings handler.
 */
using System;
using System.Drawing;
using System.IO;

namespace EVTADOR.Revolution.revlaserlt
{
	public class IndicatorInfoControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Obtained from AppSettings.Create; it is subscribed to in the constructor and
		/// unsubscribed in Dispose, so it holds this control's handler for the control's lifetime.
		/// </summary>
		private EVTADOR.Revolution.Library.AppSettings m_Settings;
		private  Indicator m_indicator;
		private System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.LinkLabel updateFirmwareLinkLabel;
        private System.Windows.Forms.PictureBox PictureBox1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.PictureBox pictureBox3;
        internal System.Windows.Forms.Label lblModelName;
        internal System.Windows.Forms.Label lblSoftwareRev;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label lblFilename;
        internal System.Windows.Forms.Label Label2;
		private System.Windows.Forms.Label lblNotes;
		internal System.Windows.Forms.Label lblFiledate;
		internal System.Windows.Forms.Label Label3;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.LinkLabel linkSerial;
		internal System.Windows.Forms.PictureBox pictureBox2;
		internal System.Windows.Forms.PictureBox PictureBox5;
		private System.Windows.Forms.LinkLabel linkIndicatorHome;
		internal System.Windows.Forms.Label lblAssemblyVersion;
		internal System.Windows.Forms.Label label4;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public IndicatorInfoControl(Indicator indicator)
		{
			// Must run first: every label written below is null until InitializeComponent creates
			// it.
			InitializeComponent();
			
			m_Settings = EVTADOR.Revolution.Library.AppSettings.Create();
			// Balanced by the matching removal in Dispose.
			m_Settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

			//set tile label background
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			//set up the version info
			System.Reflection.Assembly assy = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName assyName = assy.GetName();
			// Takes the version of the assembly that contains this code, not the calling
			// program's.
			lblAssemblyVersion.Text=assyName.Version.ToString();

			// Must be set before LoadData, which reads every value from it.
			m_indicator = indicator;

			//Initialize the controls
			LoadData();
		}

		private void linkIndicatorHome_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("https://www.vendor.example/products/laserlt-remote-display");
		}

		private void linkSerial_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // The resource name must match the embedded resource exactly, including its namespace
            // prefix; GetManifestResourceStream returns null for an unknown name.
            Image img = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("EVTADOR.Revolution.revlaserlt.Resources.popups.serial.gif"));
            
			// The using block disposes the viewer once the modal ShowDialog returns; the parent
			// control serves as the dialog's owner.
			using (EVTADOR.Revolution.Utility.ImageViewerForm ivf = new EVTADOR.Revolution.Utility.ImageViewerForm("LaserLT Connections", img))
			{
				ivf.ShowDialog(this.Parent);
			}
		}

		#region Private Methods
		private void LoadData()
		{
			//Bind the controls to the indicator.
			lblSoftwareRev.Text = m_indicator.SoftwareRevision;
			lblModelName.Text = m_indicator.IndicatorName;
			lblFilename.Text = m_indicator.Filename;
			lblFiledate.Text = m_indicator.FileDate;

            // A non-empty OldRevolutionVersion marks an indicator converted from an older format;
            // the notes then show that version (for "3.1" the text ends in "3.1"), and the file
            // name shown by the code above is replaced because the converted data has no saved
            // file yet.
            if (m_indicator.OldRevolutionVersion.Length > 0)
			{
				lblNotes.Text = "Converted from Revolution ver:  " + m_indicator.OldRevolutionVersion;
				lblFilename.Text = "(New file - not saved)";
			}
		}
		#endregion

		#region Private Event Methods

		/// <summary>
		/// Keeps the title tile in step with settings changed while the control is open.
		/// </summary>
		private void SettingsChanged(Object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
		#endregion

		private void updateFirmwareLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The updater is looked for at StartupPath\legacy\LaserLTUpdater.exe; if that file is
			// absent the click does nothing.
			string updaterPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"legacy");
			updaterPath = System.IO.Path.Combine(updaterPath, @"LaserLTUpdater.exe");
			if(File.Exists(updaterPath))
			{
				System.Diagnostics.Process.Start(updaterPath);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorInfoControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.lblAssemblyVersion = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.PictureBox5 = new System.Windows.Forms.PictureBox();
			this.linkIndicatorHome = new System.Windows.Forms.LinkLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.linkSerial = new System.Windows.Forms.LinkLabel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblFiledate = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.lblNotes = new System.Windows.Forms.Label();
			this.lblFilename = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.lblSoftwareRev = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.lblModelName = new System.Windows.Forms.Label();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.updateFirmwareLinkLabel = new System.Windows.Forms.LinkLabel();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			resources.ApplyResources(this.Panel1, "Panel1");
			this.Panel1.Name = "Panel1";
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Name = "lblTitle";
			// 
			// Panel2
			// 
			resources.ApplyResources(this.Panel2, "Panel2");
			this.Panel2.BackColor = System.Drawing.Color.White;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.pictureBox7);
			this.Panel2.Controls.Add(this.updateFirmwareLinkLabel);
			this.Panel2.Controls.Add(this.lblAssemblyVersion);
			this.Panel2.Controls.Add(this.label4);
			this.Panel2.Controls.Add(this.PictureBox5);
			this.Panel2.Controls.Add(this.linkIndicatorHome);
			this.Panel2.Controls.Add(this.groupBox1);
			this.Panel2.Controls.Add(this.lblFiledate);
			this.Panel2.Controls.Add(this.Label3);
			this.Panel2.Controls.Add(this.lblNotes);
			this.Panel2.Controls.Add(this.lblFilename);
			this.Panel2.Controls.Add(this.Label2);
			this.Panel2.Controls.Add(this.lblSoftwareRev);
			this.Panel2.Controls.Add(this.Label1);
			this.Panel2.Controls.Add(this.lblModelName);
			this.Panel2.Controls.Add(this.pictureBox9);
			this.Panel2.Controls.Add(this.pictureBox8);
			this.Panel2.Controls.Add(this.pictureBox3);
			this.Panel2.Controls.Add(this.PictureBox1);
			this.Panel2.Name = "Panel2";
			// 
			// lblAssemblyVersion
			// 
			resources.ApplyResources(this.lblAssemblyVersion, "lblAssemblyVersion");
			this.lblAssemblyVersion.BackColor = System.Drawing.Color.White;
			this.lblAssemblyVersion.Name = "lblAssemblyVersion";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.Name = "label4";
			// 
			// PictureBox5
			// 
			resources.ApplyResources(this.PictureBox5, "PictureBox5");
			this.PictureBox5.BackColor = System.Drawing.Color.White;
			this.PictureBox5.Name = "PictureBox5";
			this.PictureBox5.TabStop = false;
			// 
			// linkIndicatorHome
			// 
			resources.ApplyResources(this.linkIndicatorHome, "linkIndicatorHome");
			this.linkIndicatorHome.BackColor = System.Drawing.Color.White;
			this.linkIndicatorHome.Name = "linkIndicatorHome";
			this.linkIndicatorHome.TabStop = true;
			this.linkIndicatorHome.UseCompatibleTextRendering = true;
			this.linkIndicatorHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkIndicatorHome_LinkClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.linkSerial);
			this.groupBox1.Controls.Add(this.pictureBox2);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// linkSerial
			// 
			resources.ApplyResources(this.linkSerial, "linkSerial");
			this.linkSerial.BackColor = System.Drawing.Color.White;
			this.linkSerial.Name = "linkSerial";
			this.linkSerial.TabStop = true;
			this.linkSerial.UseCompatibleTextRendering = true;
			this.linkSerial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSerial_LinkClicked);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.BackColor = System.Drawing.Color.White;
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// lblFiledate
			// 
			resources.ApplyResources(this.lblFiledate, "lblFiledate");
			this.lblFiledate.BackColor = System.Drawing.Color.White;
			this.lblFiledate.Name = "lblFiledate";
			// 
			// Label3
			// 
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.BackColor = System.Drawing.Color.White;
			this.Label3.Name = "Label3";
			// 
			// lblNotes
			// 
			resources.ApplyResources(this.lblNotes, "lblNotes");
			this.lblNotes.BackColor = System.Drawing.Color.White;
			this.lblNotes.Name = "lblNotes";
			// 
			// lblFilename
			// 
			resources.ApplyResources(this.lblFilename, "lblFilename");
			this.lblFilename.BackColor = System.Drawing.Color.White;
			this.lblFilename.Name = "lblFilename";
			// 
			// Label2
			// 
			resources.ApplyResources(this.Label2, "Label2");
			this.Label2.BackColor = System.Drawing.Color.White;
			this.Label2.Name = "Label2";
			// 
			// lblSoftwareRev
			// 
			resources.ApplyResources(this.lblSoftwareRev, "lblSoftwareRev");
			this.lblSoftwareRev.BackColor = System.Drawing.Color.White;
			this.lblSoftwareRev.Name = "lblSoftwareRev";
			// 
			// Label1
			// 
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.BackColor = System.Drawing.Color.White;
			this.Label1.Name = "Label1";
			// 
			// lblModelName
			// 
			resources.ApplyResources(this.lblModelName, "lblModelName");
			this.lblModelName.BackColor = System.Drawing.Color.White;
			this.lblModelName.Name = "lblModelName";
			// 
			// pictureBox9
			// 
			resources.ApplyResources(this.pictureBox9, "pictureBox9");
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.TabStop = false;
			// 
			// pictureBox8
			// 
			resources.ApplyResources(this.pictureBox8, "pictureBox8");
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.TabStop = false;
			// 
			// pictureBox3
			// 
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// PictureBox1
			// 
			resources.ApplyResources(this.PictureBox1, "PictureBox1");
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.TabStop = false;
			// 
			// pictureBox7
			// 
			resources.ApplyResources(this.pictureBox7, "pictureBox7");
			this.pictureBox7.BackColor = System.Drawing.Color.White;
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.TabStop = false;
			// 
			// updateFirmwareLinkLabel
			// 
			this.updateFirmwareLinkLabel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.updateFirmwareLinkLabel, "updateFirmwareLinkLabel");
			this.updateFirmwareLinkLabel.Name = "updateFirmwareLinkLabel";
			this.updateFirmwareLinkLabel.TabStop = true;
			this.updateFirmwareLinkLabel.UseCompatibleTextRendering = true;
			this.updateFirmwareLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.updateFirmwareLinkLabel_LinkClicked);
			// 
			// IndicatorInfoControl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "IndicatorInfoControl";
			resources.ApplyResources(this, "$this");
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox5)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				// Removing a newly built delegate works because delegates compare equal when
				// target and method match.
				m_Settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
				
			   if(components != null)
			   {
				  components.Dispose();
			   }
			}
			// Runs whether disposing is true or false.
			base.Dispose (disposing);
		}

	}
}
