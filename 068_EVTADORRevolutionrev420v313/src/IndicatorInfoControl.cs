/*
 * A WinForms user control that shows an indicator's model name, software revision, file name, file
 * date and the module version, with links that open a web page or show connector diagrams from
 * embedded resources in a modal viewer. It follows the shared app settings so the title bar's tile
 * background stays current, subscribing in the constructor and unsubscribing in Dispose. When it
 * is built with a parent toolbar and a comm source, a nested helper adds a separator and a
 * set-time-and-date button to that toolbar. On each idle pass the helper ties the button's enabled
 * state to the connection, and it sends time and date commands when the button is clicked.
 * Disposing the control disposes the helper, which removes its buttons and handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Utility;

namespace EVTADOR.Revolution.rev420.v313
{
    /// <summary>
    /// Info page for one indicator; the labels are filled once at construction from the Indicator
    /// passed in.
    /// </summary>
    public class IndicatorInfoControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Source of the four values shown by LoadData; read only during construction.
        /// </summary>
        Indicator m_Indicator;
        AppSettings m_Settings;
        /// <summary>
        /// Toolbar and time/date helper; stays null when the single-argument constructor is used.
        /// </summary>
        IndicatorTimeDate m_indicatorDateTime;

        #region init
        /// <summary>
        /// InitializeComponent must run first because lblTitle and the version label are touched
        /// next, and m_Indicator must be assigned before LoadData reads it.
        /// </summary>
        public IndicatorInfoControl(Indicator Ind)
        {
            InitializeComponent();

            m_Settings = AppSettings.Create();
            // Removed again in Dispose with a new but equal delegate, since delegates with the
            // same target and method compare equal.
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            this.lblAssemblyVersion.Text = Support.AppVersion;

            m_Indicator = Ind;

            LoadData();
        }

        /// <summary>
        /// Chains to the other constructor, so by this point the labels are filled and
        /// imlParentToolbar already exists for the helper to take its button image from.
        /// </summary>
        public IndicatorInfoControl(Indicator indicator, IParentToolbar parentToolbar, IParentComm parentComm)
            : this(indicator)
        {
            m_indicatorDateTime = new IndicatorTimeDate(parentToolbar, parentComm, imlParentToolbar);
        }

        /// <summary>
        /// Unhooks the settings handler and disposes the helper, which takes its buttons and
        /// handlers off the parent toolbar and the connection.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

                // Null-checked because only the three-argument constructor creates the helper.
                if (m_indicatorDateTime != null)
                {
                    m_indicatorDateTime.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#endregion

        #region Windows Form Designer generated code
        private System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.PictureBox PictureBox1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        private PictureBox pictureBox3;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        internal global::EVTADOR.Windows.Forms.ThemedLabel lblModelName;
        internal global::EVTADOR.Windows.Forms.ThemedLabel lblSoftwareRev;
        internal global::EVTADOR.Windows.Forms.ThemedLabel Label1;
        internal global::EVTADOR.Windows.Forms.ThemedLabel lblFilename;
        internal global::EVTADOR.Windows.Forms.ThemedLabel Label2;
        private global::EVTADOR.Windows.Forms.ThemedLabel lblNotes;
        internal global::EVTADOR.Windows.Forms.ThemedLabel lblFiledate;
        internal global::EVTADOR.Windows.Forms.ThemedLabel Label3;
        private global::EVTADOR.Windows.Forms.ThemedGroupBox groupBox1;
        internal PictureBox pictureBox4;
        private LinkLabel linkSerial;
        internal PictureBox pictureBox2;
        private LinkLabel linkLoadCell;
        internal PictureBox PictureBox5;
        private LinkLabel linkIndicatorHome;
        internal global::EVTADOR.Windows.Forms.ThemedLabel lblAssemblyVersion;
        internal global::EVTADOR.Windows.Forms.ThemedLabel label4;
        internal PictureBox pictureBox7;
        private LinkLabel linkAnalog;
        private LinkLabel linkDigitalIO;
        internal PictureBox pictureBox6;
        /// <summary>
        /// Its image at index 0 becomes the set-time-and-date toolbar button's icon.
        /// </summary>
        internal ImageList imlParentToolbar;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds a title panel docked to the top and a scrolling white panel that fills the rest
        /// and holds the labels, pictures and connector link group. Layout is suspended while
        /// children are added and resumed at the end, and images come from this control's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IndicatorInfoControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.lblAssemblyVersion = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.label4 = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.PictureBox5 = new System.Windows.Forms.PictureBox();
            this.linkIndicatorHome = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new global::EVTADOR.Windows.Forms.ThemedGroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.linkDigitalIO = new System.Windows.Forms.LinkLabel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.linkAnalog = new System.Windows.Forms.LinkLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.linkSerial = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.linkLoadCell = new System.Windows.Forms.LinkLabel();
            this.lblFiledate = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.Label3 = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.lblNotes = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.lblFilename = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.Label2 = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.lblSoftwareRev = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.Label1 = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.lblModelName = new global::EVTADOR.Windows.Forms.ThemedLabel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(664, 32);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Indicator Information";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BackColor = System.Drawing.Color.White;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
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
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(664, 484);
            this.Panel2.TabIndex = 1;
            // 
            // lblAssemblyVersion
            // 
            this.lblAssemblyVersion.BackColor = System.Drawing.Color.White;
            this.lblAssemblyVersion.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblAssemblyVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAssemblyVersion.Location = new System.Drawing.Point(536, 436);
            this.lblAssemblyVersion.Name = "lblAssemblyVersion";
            this.lblAssemblyVersion.Size = new System.Drawing.Size(72, 16);
            this.lblAssemblyVersion.TabIndex = 59;
            this.lblAssemblyVersion.Text = "3.1.0.0";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(416, 436);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 60;
            this.label4.Text = "Module  Revision:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PictureBox5
            // 
            this.PictureBox5.BackColor = System.Drawing.Color.White;
            this.PictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox5.Image")));
            this.PictureBox5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PictureBox5.Location = new System.Drawing.Point(48, 386);
            this.PictureBox5.Name = "PictureBox5";
            this.PictureBox5.Size = new System.Drawing.Size(16, 16);
            this.PictureBox5.TabIndex = 58;
            this.PictureBox5.TabStop = false;
            // 
            // linkIndicatorHome
            // 
            this.linkIndicatorHome.BackColor = System.Drawing.Color.White;
            this.linkIndicatorHome.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkIndicatorHome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkIndicatorHome.LinkArea = new System.Windows.Forms.LinkArea(0, 30);
            this.linkIndicatorHome.Location = new System.Drawing.Point(72, 386);
            this.linkIndicatorHome.Name = "linkIndicatorHome";
            this.linkIndicatorHome.Size = new System.Drawing.Size(254, 16);
            this.linkIndicatorHome.TabIndex = 57;
            this.linkIndicatorHome.TabStop = true;
            this.linkIndicatorHome.Text = "More Indicator Information";
            this.linkIndicatorHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkIndicatorHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkIndicatorHome_LinkClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.pictureBox6);
            this.groupBox1.Controls.Add(this.linkDigitalIO);
            this.groupBox1.Controls.Add(this.pictureBox7);
            this.groupBox1.Controls.Add(this.linkAnalog);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Controls.Add(this.linkSerial);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.linkLoadCell);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.groupBox1.Location = new System.Drawing.Point(358, 280);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(252, 140);
            this.groupBox1.TabIndex = 56;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connector Diagrams";
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.White;
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox6.Location = new System.Drawing.Point(16, 84);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 53;
            this.pictureBox6.TabStop = false;
            // 
            // linkDigitalIO
            // 
            this.linkDigitalIO.BackColor = System.Drawing.Color.White;
            this.linkDigitalIO.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkDigitalIO.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkDigitalIO.LinkArea = new System.Windows.Forms.LinkArea(0, 21);
            this.linkDigitalIO.Location = new System.Drawing.Point(42, 84);
            this.linkDigitalIO.Name = "linkDigitalIO";
            this.linkDigitalIO.Size = new System.Drawing.Size(188, 16);
            this.linkDigitalIO.TabIndex = 52;
            this.linkDigitalIO.TabStop = true;
            this.linkDigitalIO.Text = "Digital I/O Connector";
            this.linkDigitalIO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDigitalIO_LinkClicked);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.White;
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox7.Location = new System.Drawing.Point(18, 110);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 16);
            this.pictureBox7.TabIndex = 51;
            this.pictureBox7.TabStop = false;
            // 
            // linkAnalog
            // 
            this.linkAnalog.BackColor = System.Drawing.Color.White;
            this.linkAnalog.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkAnalog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkAnalog.LinkArea = new System.Windows.Forms.LinkArea(0, 16);
            this.linkAnalog.Location = new System.Drawing.Point(42, 110);
            this.linkAnalog.Name = "linkAnalog";
            this.linkAnalog.Size = new System.Drawing.Size(188, 16);
            this.linkAnalog.TabIndex = 50;
            this.linkAnalog.TabStop = true;
            this.linkAnalog.Text = "Analog Connector";
            this.linkAnalog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAnalog_LinkClicked);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.White;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox4.Location = new System.Drawing.Point(16, 58);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 45;
            this.pictureBox4.TabStop = false;
            // 
            // linkSerial
            // 
            this.linkSerial.BackColor = System.Drawing.Color.White;
            this.linkSerial.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkSerial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkSerial.LinkArea = new System.Windows.Forms.LinkArea(0, 16);
            this.linkSerial.Location = new System.Drawing.Point(40, 30);
            this.linkSerial.Name = "linkSerial";
            this.linkSerial.Size = new System.Drawing.Size(188, 16);
            this.linkSerial.TabIndex = 44;
            this.linkSerial.TabStop = true;
            this.linkSerial.Text = "Serial Connector";
            this.linkSerial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSerial_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox2.Location = new System.Drawing.Point(16, 30);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 43;
            this.pictureBox2.TabStop = false;
            // 
            // linkLoadCell
            // 
            this.linkLoadCell.BackColor = System.Drawing.Color.White;
            this.linkLoadCell.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkLoadCell.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkLoadCell.LinkArea = new System.Windows.Forms.LinkArea(0, 19);
            this.linkLoadCell.Location = new System.Drawing.Point(40, 58);
            this.linkLoadCell.Name = "linkLoadCell";
            this.linkLoadCell.Size = new System.Drawing.Size(188, 16);
            this.linkLoadCell.TabIndex = 42;
            this.linkLoadCell.TabStop = true;
            this.linkLoadCell.Text = "Load Cell Connector";
            this.linkLoadCell.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLoadCell_LinkClicked);
            // 
            // lblFiledate
            // 
            this.lblFiledate.BackColor = System.Drawing.Color.White;
            this.lblFiledate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblFiledate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFiledate.Location = new System.Drawing.Point(120, 288);
            this.lblFiledate.Name = "lblFiledate";
            this.lblFiledate.Size = new System.Drawing.Size(162, 18);
            this.lblFiledate.TabIndex = 55;
            // 
            // Label3
            // 
            this.Label3.BackColor = System.Drawing.Color.White;
            this.Label3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(40, 288);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(68, 16);
            this.Label3.TabIndex = 54;
            this.Label3.Text = "File Date:";
            // 
            // lblNotes
            // 
            this.lblNotes.BackColor = System.Drawing.Color.White;
            this.lblNotes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblNotes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNotes.Location = new System.Drawing.Point(42, 252);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(356, 20);
            this.lblNotes.TabIndex = 53;
            // 
            // lblFilename
            // 
            this.lblFilename.BackColor = System.Drawing.Color.White;
            this.lblFilename.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblFilename.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFilename.Location = new System.Drawing.Point(120, 222);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(498, 18);
            this.lblFilename.TabIndex = 52;
            // 
            // Label2
            // 
            this.Label2.BackColor = System.Drawing.Color.White;
            this.Label2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(40, 222);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(68, 16);
            this.Label2.TabIndex = 51;
            this.Label2.Text = "File Name:";
            // 
            // lblSoftwareRev
            // 
            this.lblSoftwareRev.BackColor = System.Drawing.Color.White;
            this.lblSoftwareRev.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSoftwareRev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSoftwareRev.Location = new System.Drawing.Point(166, 152);
            this.lblSoftwareRev.Name = "lblSoftwareRev";
            this.lblSoftwareRev.Size = new System.Drawing.Size(148, 16);
            this.lblSoftwareRev.TabIndex = 50;
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.Color.White;
            this.Label1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(40, 152);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(112, 16);
            this.Label1.TabIndex = 49;
            this.Label1.Text = "Software Revision:";
            // 
            // lblModelName
            // 
            this.lblModelName.BackColor = System.Drawing.Color.White;
            this.lblModelName.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Bold);
            this.lblModelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblModelName.Location = new System.Drawing.Point(64, 72);
            this.lblModelName.Name = "lblModelName";
            this.lblModelName.Size = new System.Drawing.Size(236, 48);
            this.lblModelName.TabIndex = 48;
            this.lblModelName.Text = "Model Name";
            this.lblModelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox9.Location = new System.Drawing.Point(0, 168);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(26, 280);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox9.TabIndex = 47;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox8.Location = new System.Drawing.Point(144, 0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(496, 24);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox8.TabIndex = 46;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(151, 172);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 45;
            this.pictureBox3.TabStop = false;
            // 
            // PictureBox1
            // 
            this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
            this.PictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PictureBox1.Location = new System.Drawing.Point(342, 30);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(200, 190);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureBox1.TabIndex = 0;
            this.PictureBox1.TabStop = false;
            // 
            // imlParentToolbar
            // 
            this.imlParentToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imlParentToolbar.ImageSize = new System.Drawing.Size(16, 16);
            this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
            this.imlParentToolbar.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // IndicatorInfoControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "IndicatorInfoControl";
            this.Size = new System.Drawing.Size(664, 520);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Copies the indicator's values into the labels once; later changes to the Indicator are
        /// not reflected.
        /// </summary>
        private void LoadData()
        {
            lblSoftwareRev.Text = m_Indicator.SoftwareRevision;
            lblModelName.Text = m_Indicator.IndicatorName;
            lblFilename.Text = m_Indicator.Filename;
            lblFiledate.Text = m_Indicator.FileDate;
        }

        /// <summary>
        /// Reapplies the tile background settings whenever AppSettings raises SettingsChanged, so
        /// the title matches the rest of the app.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }

        /// <summary>
        /// Process.Start with a web address hands it to the shell, which opens it in the default
        /// browser.
        /// </summary>
        private void linkIndicatorHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.indicator-vendor.example/products/420-plus-indicator#/information");
        }

        /// <summary>
        /// Loads a GIF embedded in the assembly by its manifest resource name and shows it in a
        /// modal viewer owned by the parent; the using block disposes the viewer once the dialog
        /// closes.
        /// </summary>
        private void linkLoadCell_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("EVTADOR.Revolution.rev420.v313.Resources.popups.loadcell.gif"));
            using (ImageViewerForm viewer = new ImageViewerForm("Load Cell Connector", image))
            {
                viewer.ShowDialog(this.Parent);
            }
        }

        /// <summary>
        /// Same pattern as the load cell link, with the serial connector diagram.
        /// </summary>
        private void linkSerial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("EVTADOR.Revolution.rev420.v313.Resources.popups.serial.gif"));
            using (ImageViewerForm viewer = new ImageViewerForm("Serial Connector", image))
            {
                viewer.ShowDialog(this.Parent);
            }
        }

        /// <summary>
        /// Same pattern, with the analog connector diagram.
        /// </summary>
        private void linkAnalog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("EVTADOR.Revolution.rev420.v313.Resources.popups.analog.gif"));
            using (ImageViewerForm viewer = new ImageViewerForm("Analog Connector", image))
            {
                viewer.ShowDialog(this.Parent);
            }
        }

        /// <summary>
        /// Same pattern, with the digital I/O connector diagram.
        /// </summary>
        private void linkDigitalIO_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Image image = Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("EVTADOR.Revolution.rev420.v313.Resources.popups.digitalio.gif"));
            using (ImageViewerForm viewer = new ImageViewerForm("Digital I/O Connector", image))
            {
                viewer.ShowDialog(this.Parent);
            }
        }

        /// <summary>
        /// Owns the set-time-and-date toolbar button on the parent toolbar and keeps it in step
        /// with the indicator connection.
        /// </summary>
        private class IndicatorTimeDate : IDisposable
        {
            private IParentToolbar m_parentToolbar;
            private IParentComm m_parentComm;
            private ToolBarButton m_setTimeDateButton;
            private ToolBarButton m_seperatorButton;
            /// <summary>
            /// Current connection; it is null until the parent supplies one, and it is cleared on
            /// disconnect so Application_Idle fetches it again.
            /// </summary>
            private IIndicatorComm m_comm;
            /// <summary>
            /// A value of -1 means no toolbar image was added, so the button is left without one.
            /// </summary>
            private int m_imageIdxSetTimeDate = -1;
            private bool m_disposed;

            /// <summary>
            /// Handles the connection first so the button's initial enabled state can read m_comm.
            /// Either parent may be null, and each part is skipped if so.
            /// </summary>
            public IndicatorTimeDate(IParentToolbar parentToolbar, IParentComm parentComm, ImageList imageList)
            {
                if (parentComm != null)
                {
                    m_parentComm = parentComm;
                    // May be null here; Application_Idle keeps asking the parent until it gets a
                    // reference.
                    m_comm = parentComm.GetCommReference();
                    if (m_comm != null)
                    {
                        m_comm.Disconnected += new DisconnectedEventHandler(m_comm_Disconnected);
                    }
                }

                if (parentToolbar != null)
                {
                    m_parentToolbar = parentToolbar;
                    m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);
                
                    m_seperatorButton = new ToolBarButton();
                    m_seperatorButton.Style = ToolBarButtonStyle.Separator;
                
                    // add images for toolbar buttons
                    try
                    {
                        // If adding the image throws, the index stays -1 and the button is created
                        // without an image.
                        m_imageIdxSetTimeDate = m_parentToolbar.AddImage(imageList.Images[0], Color.Transparent);
                    }
                    catch (Exception) { /* ignore */ }

                    // Create set time and date toolbar button
                    m_setTimeDateButton = new ToolBarButton();
                    m_setTimeDateButton.Style = ToolBarButtonStyle.PushButton;
                    m_setTimeDateButton.ToolTipText = "Set Indicator Time and Date";
                    if (m_imageIdxSetTimeDate != -1)
                    {
                        m_setTimeDateButton.ImageIndex = m_imageIdxSetTimeDate;
                    }

                    // The separator is added before the button, so it sits between the existing
                    // buttons and this one.
                    m_parentToolbar.AddToolbarButton(m_seperatorButton);
                    m_parentToolbar.AddToolbarButton(m_setTimeDateButton);

                    // Disabled unless a connection exists and reports itself connected.
                    m_setTimeDateButton.Enabled = ( m_comm != null ? m_comm.IsConnected : false );
                }

                // Application.Idle is a static event, so it keeps this helper reachable until
                // Dispose(true) unsubscribes.
                Application.Idle += Application_Idle;
            }

            /// <summary>
            /// Finalization only marks the object disposed; toolbar and event cleanup happen only
            /// through Dispose().
            /// </summary>
            ~IndicatorTimeDate()
            {
                Dispose(false);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (!m_disposed)
                {
                    if (disposing)
                    {
                        if (m_parentToolbar != null)
                        {
                            m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(ToolBarButton_Clicked);

                            m_parentToolbar.RemoveToolbarButton(m_setTimeDateButton);
                            m_parentToolbar.RemoveToolbarButton(m_seperatorButton);

                            // remove images from toolbar
                            try { m_parentToolbar.RemoveImage(m_imageIdxSetTimeDate); }
                            catch (Exception) { /* ignore */ }
                        }

                        Application.Idle -= Application_Idle;
                    
                        if (m_comm != null)
                        {
                            m_comm.Disconnected -= new DisconnectedEventHandler(m_comm_Disconnected);
                        }
                    
                        // Once cleanup has run, the finalizer is no longer needed.
                        GC.SuppressFinalize(this);
                    }
                }

                m_disposed = true;
            }

            public void Dispose()
            {
                Dispose(true);
            }
            
            /// <summary>
            /// Sends the time as 24-hour hours and minutes, so at 14:05 the command is "ST=1405".
            /// It then asks the indicator for its date format and sends the date in that format,
            /// showing a message box when either step fails.
            /// </summary>
            private void SetIndicatorTimeDate()
            {
                string time = DateTime.Now.ToString("HHmm");

                // The default button is No, so pressing Enter on a failed time set stops without
                // trying the date.
                if( ! m_comm.SendCommand("ST=" + time ) )
                {
                    DialogResult result = MessageBox.Show("Unable to set the indicator time. Would you like to try to set the date?",
                                      "Set Time Failure",
                                      MessageBoxButtons.YesNo,
                                      MessageBoxIcon.Asterisk,
                                      MessageBoxDefaultButton.Button2 );
                    if( result == DialogResult.No )
                        return;
                }

                string date = string.Empty;

                // Upper-case Y and D are lowered so .NET reads them as year and day. M stays
                // upper-case, which .NET reads as month, while lower-case m would mean minutes.
                // For example, "MM/DD/YY" becomes "MM/dd/yy".
                string dateformat = m_comm.GetData("DATEFMT", true, true);

                // lower-case the year and day specifiers for .NET date formatting
                dateformat = dateformat.Replace( "Y", "y" ).Replace("D", "d");

                // An empty reply or "??" leaves date empty, so the command sent is just "SD=" with
                // nothing after it.
                if( dateformat.Length > 0 && dateformat.CompareTo("??") != 0 )
                {
                	date = DateTime.Now.ToString( dateformat );
                }

                if( ! m_comm.SendCommand("SD=" + date ) )
                {
                    MessageBox.Show("Unable to set the indicator date.",
                                      "Set Date Failure",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Asterisk );
                 
                    return;
                }

                MessageBox.Show("Set indicator time and date complete.", Application.ProductName );
            }

            /// <summary>
            /// The parent raises this for every toolbar button, so only clicks on this helper's own
            /// button are handled.
            /// </summary>
            private void ToolBarButton_Clicked(object sender, ToolBarButtonClickedEventArgs e)
            {
                if (e.button == m_setTimeDateButton)
                {
                    SetIndicatorTimeDate();
                }
            }

            /// <summary>
            /// Runs whenever the message loop goes idle, so the button follows connection changes
            /// without needing any other event.
            /// </summary>
            private void Application_Idle(object sender, EventArgs e)
            {
                if (m_parentComm != null && m_comm == null)
                {
                    m_comm = m_parentComm.GetCommReference();
                    if (m_comm != null)
                    {
                        // Subscribes once per held reference. The Disconnected handler
                        // nulls m_comm, so the next idle pass subscribes again to whatever the
                        // parent then returns.
                        m_comm.Disconnected += new DisconnectedEventHandler(m_comm_Disconnected);
                    }
                }

                if (m_comm != null)
                {
                    if (m_setTimeDateButton != null)
                    {
                        m_setTimeDateButton.Enabled = m_comm.IsConnected;
                    }
                }
                else if (m_setTimeDateButton != null)
                {
                    m_setTimeDateButton.Enabled = false;
                }
            }

            /// <summary>
            /// Unsubscribes from the connection that went away and clears m_comm, so the next idle
            /// pass fetches a new reference and subscribes to it.
            /// </summary>
            private void m_comm_Disconnected(object sender, EventArgs e)
            {
                if (m_setTimeDateButton != null)
                {
                    m_setTimeDateButton.Enabled = false;
                }
                m_comm.Disconnected -= new DisconnectedEventHandler(m_comm_Disconnected);
                m_comm = null;
            }
        }
    }
}
