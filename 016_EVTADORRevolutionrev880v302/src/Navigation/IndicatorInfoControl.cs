// From 030_EVTADORRevolutionrev680v1/src/Navigation/IndicatorInfoControl.cs (taken there from 073 rev1280.v307.cyleDex), namespace renamed to rev880.v302: the v3.02 InterfaceHandler opens it first and no rev880 part holds it.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Utility;

namespace EVTADOR.Revolution.rev880.v302.Navigation
{
    public class IndicatorInfoControl : UserControl
    {
        /// <summary>
        /// The indicator whose name this page shows; only LoadData reads it.
        /// </summary>
        private readonly Indicator m_indicator;
        /// <summary>
        /// Supplies the tile image and index for the title bar. Its SettingsChanged event is
        /// subscribed in the constructor and removed in Dispose.
        /// </summary>
        private readonly AppSettings m_settings;

        private Panel Panel1;
        private Panel Panel2;
        private PictureBox PictureBox1;
        internal Label lblModelName;
        internal TileLabel lblTitle;
        private Label lblNotes;
        private GroupBox groupBox1;
        internal PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        internal ImageList imlParentToolbar;
        private LinkLabel linkAllDiagrams;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// The v1 InterfaceHandler hands in the parent form's comm services as well; the page shows
        /// the model and needs no connection.
        /// </summary>
        public IndicatorInfoControl(Indicator indicator, IParentComm parentComm)
            : this(indicator)
        {
        }

        public IndicatorInfoControl(Indicator indicator)
        {
            // InitializeComponent must run first, because the settings lines below write to
            // lblTitle, which it creates.
            InitializeComponent();
            m_settings = AppSettings.Create();
            // The handler is subscribed before the first apply, so later changes to the tile
            // settings restyle the title without reloading the page.
            m_settings.SettingsChanged += SettingsChanged;
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            // m_indicator is set before LoadData because LoadData reads it.
            m_indicator = indicator;
            LoadData();
        }

        private void LoadData()
        {
            // Only the model name comes from the indicator. The other labels and pictures keep
            // their designer contents.
            lblModelName.Text = m_indicator.IndicatorName;
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            // Repeats the constructor's two assignments, so the title follows the settings
            // whenever they change.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        private void linkAllDiagrams_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Looks up an image embedded in this assembly by its manifest name. A null stream
            // means there is no such resource, and the click then does nothing.
            var stream = GetType().Assembly.GetManifestResourceStream("EVTADOR.Revolution.rev880.v302.Resources.popups.109344_cyleDex2_label.jpg");
            if (stream != null)
            {
                var picture = Image.FromStream(stream);

                using (var form = new ImageViewerForm("All Diagrams", picture))
                {
                    // ShowDialog blocks until the viewer closes and uses the parent control as
                    // owner. The using block disposes the form afterwards.
                    form.ShowDialog(Parent);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler stops the settings event from reaching this control once it
                // is disposed.
                m_settings.SettingsChanged -= SettingsChanged;
                components?.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorInfoControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.linkAllDiagrams = new System.Windows.Forms.LinkLabel();
            this.lblNotes = new System.Windows.Forms.Label();
            this.lblModelName = new System.Windows.Forms.Label();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(664, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(664, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Indicator Information";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BackColor = System.Drawing.Color.White;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.groupBox1);
            this.Panel2.Controls.Add(this.lblNotes);
            this.Panel2.Controls.Add(this.lblModelName);
            this.Panel2.Controls.Add(this.PictureBox1);
            this.Panel2.Controls.Add(this.pictureBox8);
            this.Panel2.Controls.Add(this.pictureBox9);
            this.Panel2.Controls.Add(this.pictureBox3);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(664, 484);
            this.Panel2.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.linkAllDiagrams);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(358, 280);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(252, 128);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connector Diagrams";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox2.Location = new System.Drawing.Point(16, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 43;
            this.pictureBox2.TabStop = false;
            // 
            // linkAllDiagrams
            // 
            this.linkAllDiagrams.BackColor = System.Drawing.Color.White;
            this.linkAllDiagrams.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkAllDiagrams.Location = new System.Drawing.Point(40, 24);
            this.linkAllDiagrams.Name = "linkAllDiagrams";
            this.linkAllDiagrams.Size = new System.Drawing.Size(188, 16);
            this.linkAllDiagrams.TabIndex = 42;
            this.linkAllDiagrams.TabStop = true;
            this.linkAllDiagrams.Text = "View Diagram";
            this.linkAllDiagrams.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllDiagrams_LinkClicked);
            // 
            // lblNotes
            // 
            this.lblNotes.BackColor = System.Drawing.Color.White;
            this.lblNotes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNotes.Location = new System.Drawing.Point(42, 252);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(356, 20);
            this.lblNotes.TabIndex = 29;
            // 
            // lblModelName
            // 
            this.lblModelName.BackColor = System.Drawing.Color.White;
            this.lblModelName.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Bold);
            this.lblModelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblModelName.Location = new System.Drawing.Point(64, 72);
            this.lblModelName.Name = "lblModelName";
            this.lblModelName.Size = new System.Drawing.Size(236, 48);
            this.lblModelName.TabIndex = 18;
            this.lblModelName.Text = "Model Name";
            this.lblModelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PictureBox1
            // 
            this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
            this.PictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PictureBox1.Location = new System.Drawing.Point(324, 24);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(308, 200);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureBox1.TabIndex = 0;
            this.PictureBox1.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(144, 0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(496, 24);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox8.TabIndex = 45;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(0, 168);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(26, 280);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox9.TabIndex = 46;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(151, 172);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 44;
            this.pictureBox3.TabStop = false;
            // 
            // imlParentToolbar
            // 
            this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
            this.imlParentToolbar.TransparentColor = System.Drawing.Color.Magenta;
            this.imlParentToolbar.Images.SetKeyName(0, "");
            // 
            // IndicatorInfoControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "IndicatorInfoControl";
            this.Size = new System.Drawing.Size(664, 520);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
