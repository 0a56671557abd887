// From 016_EVTADORRevolutionrev880v302/src/Ticket/TicketEditorControl.designer.cs, namespace renamed.
using System;
using System.ComponentModel;
using AxRVTICKETLib;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev882d.v1.Ticket
{
    public partial class TicketEditorControl : System.Windows.Forms.UserControl
    {
        #region Member variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox m_rtfTextView;
        #endregion Member variables
        
        internal System.Windows.Forms.Panel Panel1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal System.Windows.Forms.ListView lvwTktType;
        internal System.Windows.Forms.Splitter splVsplitter;
        internal System.Windows.Forms.Panel Panel3;
        private System.Windows.Forms.ImageList imageList1;
        internal AxRVTICKETLib.AxRvTicket AXRevTicket;
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketEditorControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.AXRevTicket = new AxRVTICKETLib.AxRvTicket();
            this.splVsplitter = new System.Windows.Forms.Splitter();
            this.lvwTktType = new System.Windows.Forms.ListView();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AXRevTicket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(675, 36);
            this.Panel1.TabIndex = 1;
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
            this.lblTitle.Size = new System.Drawing.Size(675, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Ticket Editor";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.Panel3);
            this.Panel2.Controls.Add(this.splVsplitter);
            this.Panel2.Controls.Add(this.lvwTktType);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(675, 450);
            this.Panel2.TabIndex = 2;
            // 
            // Panel3
            // 
            this.Panel3.AutoScroll = true;
            this.Panel3.Controls.Add(this.AXRevTicket);
            this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel3.Location = new System.Drawing.Point(134, 4);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(533, 438);
            this.Panel3.TabIndex = 2;
            // 
            // AXRevTicket
            // 
            this.AXRevTicket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AXRevTicket.Enabled = true;
            this.AXRevTicket.Location = new System.Drawing.Point(0, 0);
            this.AXRevTicket.Name = "AXRevTicket";
            this.AXRevTicket.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("AXRevTicket.OcxState")));
            this.AXRevTicket.Size = new System.Drawing.Size(533, 438);
            this.AXRevTicket.TabIndex = 1;
            this.AXRevTicket.CoordDisplay += new AxRVTICKETLib._DRvTicketEvents_CoordDisplayEventHandler(this.AXRevTicket_CoordDisplay);
            this.AXRevTicket.GetHeader += new AxRVTICKETLib._DRvTicketEvents_GetHeaderEventHandler(this.AXRevTicket_GetHeader);
            this.AXRevTicket.TicketTruncated += new AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEventHandler(this.AXRevTicket_TicketTruncated);
            this.AXRevTicket.SignalUpdate += new EventHandler(this.AXRevTicket_SignalUpdate);
            this.AXRevTicket.PrtCodeButtonPress += new EventHandler(this.AXRevTicket_PrtCodeButtonPress);
            this.AXRevTicket.Enter += new EventHandler(this.AXRevTicket_Enter);
            this.AXRevTicket.Leave += new EventHandler(this.AXRevTicket_Leave);
            // 
            // splVsplitter
            // 
            this.splVsplitter.Location = new System.Drawing.Point(128, 4);
            this.splVsplitter.Name = "splVsplitter";
            this.splVsplitter.Size = new System.Drawing.Size(6, 438);
            this.splVsplitter.TabIndex = 1;
            this.splVsplitter.TabStop = false;
            // 
            // lvwTktType
            // 
            this.lvwTktType.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwTktType.Location = new System.Drawing.Point(4, 4);
            this.lvwTktType.Name = "lvwTktType";
            this.lvwTktType.Size = new System.Drawing.Size(124, 438);
            this.lvwTktType.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwTktType.TabIndex = 0;
            this.lvwTktType.UseCompatibleStateImageBehavior = false;
            this.lvwTktType.View = System.Windows.Forms.View.List;
            this.lvwTktType.SelectedIndexChanged += new System.EventHandler(this.lvwTktType_SelectedIndexChanged);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // TicketEditorControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "TicketEditorControl";
            this.Size = new System.Drawing.Size(675, 486);
            this.Load += new System.EventHandler(this.TicketEditorControl_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AXRevTicket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
