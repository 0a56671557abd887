// From 024_EVTADORRevolutionrev1280v301/src/Analog/AnalogControl.Designer.cs, namespace renamed; the Alias box left off the page (this model's analog outputs have no alias).
#pragma warning disable 1591

namespace EVTADOR.Revolution.rev882d.v1.Analog {
    partial class AnalogControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.lstOutput = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aliasTextbox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.modeList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstErrorAction = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstSource = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNoAnalog = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.analogCardsListView = new System.Windows.Forms.ListView();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.panel3.SuspendLayout();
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
            this.Panel1.Size = new System.Drawing.Size(795, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(795, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = " Analog Output";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.panel4);
            this.Panel2.Controls.Add(this.splitter1);
            this.Panel2.Controls.Add(this.panel3);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(795, 555);
            this.Panel2.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tabSections);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(205, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(586, 551);
            this.panel4.TabIndex = 18;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(586, 551);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.AutoScroll = true;
            this.TabPage1.Controls.Add(this.lstOutput);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.modeList);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.txtMax);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.txtMin);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.lstErrorAction);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.lstSource);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.txtNoAnalog);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(578, 525);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // lstOutput
            // 
            this.lstOutput.Location = new System.Drawing.Point(284, 40);
            this.lstOutput.Name = "lstOutput";
            this.lstOutput.Size = new System.Drawing.Size(184, 43);
            this.lstOutput.TabIndex = 7;
            this.lstOutput.SelectedIndexChanged += new System.EventHandler(this.lstOutput_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(284, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 18);
            this.label3.TabIndex = 6;
            this.label3.Text = "Output";
            // 
            // aliasTextbox
            // 
            this.aliasTextbox.Location = new System.Drawing.Point(32, 112);
            this.aliasTextbox.Name = "aliasTextbox";
            this.aliasTextbox.Size = new System.Drawing.Size(184, 21);
            this.aliasTextbox.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(32, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 18);
            this.label9.TabIndex = 2;
            this.label9.Text = "Alias";
            // 
            // modeList
            // 
            this.modeList.Location = new System.Drawing.Point(284, 112);
            this.modeList.Name = "modeList";
            this.modeList.Size = new System.Drawing.Size(184, 43);
            this.modeList.TabIndex = 9;
            this.modeList.SelectedIndexChanged += new System.EventHandler(this.modeList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(284, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 18);
            this.label8.TabIndex = 8;
            this.label8.Text = "Mode";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(284, 232);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(184, 21);
            this.txtMax.TabIndex = 13;
            this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
            this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMax_KeyPress);
            this.txtMax.Leave += new System.EventHandler(this.txtMax_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(284, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 18);
            this.label5.TabIndex = 12;
            this.label5.Text = "Maximum Value Tracked";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(284, 184);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(184, 21);
            this.txtMin.TabIndex = 11;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMin_KeyPress);
            this.txtMin.Leave += new System.EventHandler(this.txtMin_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(284, 168);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 18);
            this.label4.TabIndex = 10;
            this.label4.Text = "Minimum Value Tracked";
            // 
            // lstErrorAction
            // 
            this.lstErrorAction.Location = new System.Drawing.Point(32, 160);
            this.lstErrorAction.Name = "lstErrorAction";
            this.lstErrorAction.Size = new System.Drawing.Size(184, 43);
            this.lstErrorAction.TabIndex = 5;
            this.lstErrorAction.SelectedIndexChanged += new System.EventHandler(this.lstErrorAction_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(32, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 18);
            this.label2.TabIndex = 4;
            this.label2.Text = "Error Action";
            // 
            // lstSource
            // 
            this.lstSource.Location = new System.Drawing.Point(32, 40);
            this.lstSource.Name = "lstSource";
            this.lstSource.Size = new System.Drawing.Size(184, 43);
            this.lstSource.TabIndex = 1;
            this.lstSource.SelectedIndexChanged += new System.EventHandler(this.lstSource_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(32, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source";
            // 
            // txtNoAnalog
            // 
            this.txtNoAnalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNoAnalog.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoAnalog.Location = new System.Drawing.Point(0, 0);
            this.txtNoAnalog.Name = "txtNoAnalog";
            this.txtNoAnalog.Size = new System.Drawing.Size(578, 525);
            this.txtNoAnalog.TabIndex = 0;
            this.txtNoAnalog.Text = "Add an Analog Output card to the Hardware Configuration to enable this section";
            this.txtNoAnalog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 551);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.analogCardsListView);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 551);
            this.panel3.TabIndex = 4;
            // 
            // analogCardsListView
            // 
            this.analogCardsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analogCardsListView.Location = new System.Drawing.Point(0, 0);
            this.analogCardsListView.Name = "analogCardsListView";
            this.analogCardsListView.Size = new System.Drawing.Size(200, 551);
            this.analogCardsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.analogCardsListView.TabIndex = 2;
            this.analogCardsListView.UseCompatibleStateImageBehavior = false;
            this.analogCardsListView.View = System.Windows.Forms.View.List;
            this.analogCardsListView.SelectedIndexChanged += new System.EventHandler(this.analogCardsListView_SelectedIndexChanged);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // AnalogControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "AnalogControl";
            this.Size = new System.Drawing.Size(795, 591);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox lstSource;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstErrorAction;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox txtMin;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox txtMax;
        internal System.Windows.Forms.ListBox modeList;
        internal System.Windows.Forms.Label label8;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListView analogCardsListView;
        private System.Windows.Forms.Label txtNoAnalog;
        internal System.Windows.Forms.TextBox aliasTextbox;
        internal System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        internal System.Windows.Forms.ListBox lstOutput;
        internal System.Windows.Forms.Label label3;
    }
}
