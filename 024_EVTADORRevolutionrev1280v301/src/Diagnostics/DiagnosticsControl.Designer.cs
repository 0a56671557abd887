using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v301.Diagnostics
{
    public partial class DiagnosticsControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        internal ErrorProvider ErrorProvider1;
        private HelpProvider helpProvider1;
        internal Panel Panel1;
        internal Panel Panel2;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        private Splitter splitter1;
        private ListView itemsList;
        private ColumnHeader itemNameColumn;
        private Panel tabPanel;
        private TabPage deviceTabPage;
        internal ListBox sampleRateList1;
        private ImageList imageList1;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsControl));
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.deviceTabPage = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.itemsList = new System.Windows.Forms.ListView();
            this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sampleRateList1 = new System.Windows.Forms.ListBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.SuspendLayout();
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(802, 36);
            this.Panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(802, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Diagnostics";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabPanel);
            this.Panel2.Controls.Add(this.splitter1);
            this.Panel2.Controls.Add(this.itemsList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(802, 517);
            this.Panel2.TabIndex = 1;
            // 
            // tabPanel
            // 
            this.tabPanel.AutoScroll = true;
            this.tabPanel.Controls.Add(this.tabSections);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(152, 4);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Size = new System.Drawing.Size(642, 505);
            this.tabPanel.TabIndex = 7;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.deviceTabPage);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 495);
            this.tabSections.TabIndex = 4;
            // 
            // deviceTabPage
            // 
            this.deviceTabPage.Location = new System.Drawing.Point(4, 22);
            this.deviceTabPage.Name = "deviceTabPage";
            this.deviceTabPage.Size = new System.Drawing.Size(476, 469);
            this.deviceTabPage.TabIndex = 1;
            this.deviceTabPage.Text = "Device";
            this.deviceTabPage.UseVisualStyleBackColor = true;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(144, 4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 505);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // itemsList
            // 
            this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemNameColumn});
            this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.itemsList.HideSelection = false;
            this.itemsList.LargeImageList = this.imageList1;
            this.itemsList.Location = new System.Drawing.Point(4, 4);
            this.itemsList.Name = "itemsList";
            this.itemsList.Size = new System.Drawing.Size(140, 505);
            this.itemsList.SmallImageList = this.imageList1;
            this.itemsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.itemsList.TabIndex = 0;
            this.itemsList.UseCompatibleStateImageBehavior = false;
            this.itemsList.View = System.Windows.Forms.View.Details;
            this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
            this.itemsList.Resize += new System.EventHandler(this.itemsList_Resize);
            // 
            // itemNameColumn
            // 
            this.itemNameColumn.Width = 130;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Board.ico");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // sampleRateList1
            // 
            this.sampleRateList1.IntegralHeight = false;
            this.sampleRateList1.Location = new System.Drawing.Point(232, 120);
            this.sampleRateList1.Name = "sampleRateList1";
            this.sampleRateList1.Size = new System.Drawing.Size(184, 79);
            this.sampleRateList1.TabIndex = 22;
            // 
            // DiagnosticsControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "DiagnosticsControl";
            this.Size = new System.Drawing.Size(802, 553);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
