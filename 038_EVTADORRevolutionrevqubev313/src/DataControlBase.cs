/*
 * Base user control that lays out a docked title label above a scrolling content panel and keeps
 * the title's tiled background in line with application settings. Derived controls call
 * Initialize, which gets the settings, subscribes to their change event and applies the current
 * values at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.revqube.v313
{
	public class DataControlBase : UserControl
	{
		protected AppSettings m_Settings;

		internal protected TileLabel lblTitle;
		internal protected Panel titlePanel;
		internal protected Panel contentPanel;

		private Container components = null;

		public DataControlBase()
		{
			InitializeComponent();
		}

		protected void Initialize()
		{
			this.m_Settings = AppSettings.Create();
			this.m_Settings.SettingsChanged +=new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			// Applies the current settings immediately instead of waiting for the first change.
			this.SettingsChanged(null, new EventArgs());
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataControlBase));
			this.titlePanel = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.contentPanel = new System.Windows.Forms.Panel();
			this.titlePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// titlePanel
			// 
			this.titlePanel.BackColor = System.Drawing.SystemColors.Control;
			this.titlePanel.Controls.Add(this.lblTitle);
			this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(720, 36);
			this.titlePanel.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Bitmap)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(720, 32);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Change Me";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// contentPanel
			// 
			this.contentPanel.AutoScroll = true;
			this.contentPanel.BackColor = System.Drawing.SystemColors.Control;
			this.contentPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contentPanel.DockPadding.All = 4;
			this.contentPanel.Location = new System.Drawing.Point(0, 36);
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(720, 564);
			this.contentPanel.TabIndex = 2;
			// 
			// DataControlBase
			// 
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.titlePanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DataControlBase";
			this.Size = new System.Drawing.Size(720, 600);
			this.titlePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = this.m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = this.m_Settings.TileImageIndex;
		}
	}
}
