// From 016_EVTADORRevolutionrev880v302/src/Analog/AnalogControl.Designer.cs, namespace renamed: the v2 InterfaceHandler opens the Analog Outputs screen and no rev882is part holds it.
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
namespace EVTADOR.Revolution.rev882is.v2.Analog
{
    partial class AnalogControl
    {
        internal Panel Panel1;
        internal Panel Panel2;
        private ErrorProvider ErrorProvider1;
        internal TileLabel lblTitle;
        internal TabControl tabSections;
        internal TabPage TabPage1;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstErrorAction;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox txtMin;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox txtMax;
        internal System.Windows.Forms.ListBox modeList;
        internal System.Windows.Forms.Label label8;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ListBox minNegList;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.ListBox maxNegList;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListBox outputList;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Splitter splVSplitter;
        internal System.Windows.Forms.ListView entityList;
        private System.Windows.Forms.Panel panel3;


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.entityList = new System.Windows.Forms.ListView();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.minNegList = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.maxNegList = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.outputList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.modeList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstErrorAction = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(846, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(846, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Analog Output";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.panel3);
            this.Panel2.Controls.Add(this.splVSplitter);
            this.Panel2.Controls.Add(this.entityList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(846, 509);
            this.Panel2.TabIndex = 0;
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 497);
            this.splVSplitter.TabIndex = 4;
            this.splVSplitter.TabStop = false;
            // 
            // entityList
            // 
            this.entityList.Dock = System.Windows.Forms.DockStyle.Left;
            this.entityList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.entityList.HideSelection = false;
            this.entityList.Location = new System.Drawing.Point(4, 4);
            this.entityList.Name = "entityList";
            this.entityList.Size = new System.Drawing.Size(124, 497);
            this.entityList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.entityList.TabIndex = 0;
            this.entityList.UseCompatibleStateImageBehavior = false;
            this.entityList.View = System.Windows.Forms.View.List;
            this.entityList.SelectedIndexChanged += new System.EventHandler(this.entityList_SelectedIndexChanged);
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.minNegList);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.maxNegList);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.outputList);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.modeList);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.txtMax);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.txtMin);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.lstErrorAction);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // minNegList
            // 
            this.minNegList.Location = new System.Drawing.Point(264, 144);
            this.minNegList.Name = "minNegList";
            this.minNegList.Size = new System.Drawing.Size(184, 43);
            this.minNegList.TabIndex = 11;
            this.minNegList.SelectedIndexChanged += new System.EventHandler(this.minNegList_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(264, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 18);
            this.label6.TabIndex = 10;
            this.label6.Text = "Minimum is Negative";
            // 
            // maxNegList
            // 
            this.maxNegList.Location = new System.Drawing.Point(264, 224);
            this.maxNegList.Name = "maxNegList";
            this.maxNegList.Size = new System.Drawing.Size(184, 43);
            this.maxNegList.TabIndex = 13;
            this.maxNegList.SelectedIndexChanged += new System.EventHandler(this.maxNegList_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(264, 208);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 18);
            this.label3.TabIndex = 12;
            this.label3.Text = "Maximum is Negative";
            // 
            // outputList
            // 
            this.outputList.Location = new System.Drawing.Point(25, 185);
            this.outputList.Name = "outputList";
            this.outputList.Size = new System.Drawing.Size(184, 69);
            this.outputList.TabIndex = 5;
            this.outputList.SelectedIndexChanged += new System.EventHandler(this.outputList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(25, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "Output Type";
            // 
            // modeList
            // 
            this.modeList.Location = new System.Drawing.Point(25, 40);
            this.modeList.Name = "modeList";
            this.modeList.Size = new System.Drawing.Size(184, 43);
            this.modeList.TabIndex = 1;
            this.modeList.SelectedIndexChanged += new System.EventHandler(this.modeList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(25, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 18);
            this.label8.TabIndex = 0;
            this.label8.Text = "Mode";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(264, 88);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(184, 21);
            this.txtMax.TabIndex = 9;
            this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
            this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(264, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 18);
            this.label5.TabIndex = 8;
            this.label5.Text = "Maximum Value Tracked";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(264, 40);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(184, 21);
            this.txtMin.TabIndex = 7;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(264, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 18);
            this.label4.TabIndex = 6;
            this.label4.Text = "Minimum Value Tracked";
            // 
            // lstErrorAction
            // 
            this.lstErrorAction.Location = new System.Drawing.Point(25, 112);
            this.lstErrorAction.Name = "lstErrorAction";
            this.lstErrorAction.Size = new System.Drawing.Size(184, 43);
            this.lstErrorAction.TabIndex = 3;
            this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(25, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Error Action";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(134, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(704, 497);
            this.panel3.TabIndex = 5;
            // 
            // AnalogControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "AnalogControl";
            this.Size = new System.Drawing.Size(846, 545);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
