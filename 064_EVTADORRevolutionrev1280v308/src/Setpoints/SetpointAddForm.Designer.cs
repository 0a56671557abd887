using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.Setpoints
{
    partial class SetpointAddForm
    {
        
        

        internal Button btnAdd;

        internal Button btnCancel;

        internal GradientLabel lblDescription;

        internal Label lblRelative;

        private ListBox lstRelative;

        internal TreeView treeView1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ComboBox sptNumberList;
        private Label label1;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.lblRelative = new System.Windows.Forms.Label();
            this.lstRelative = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblDescription = new EVTADOR.Revolution.Library.GradientLabel();
            this.sptNumberList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // treeView1
            this.treeView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(8, 8);
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new System.Drawing.Size(296, 368);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            // lblRelative
            this.lblRelative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRelative.Location = new System.Drawing.Point(312, 8);
            this.lblRelative.Name = "lblRelative";
            this.lblRelative.Size = new System.Drawing.Size(124, 18);
            this.lblRelative.TabIndex = 1;
            this.lblRelative.Text = "Relative To Setpoint:";
            // lstRelative
            this.lstRelative.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstRelative.Location = new System.Drawing.Point(312, 24);
            this.lstRelative.Name = "lstRelative";
            this.lstRelative.Size = new System.Drawing.Size(128, 212);
            this.lstRelative.TabIndex = 2;
            this.lstRelative.SelectedIndexChanged += new System.EventHandler(this.lstRelative_SelectedIndexChanged);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(328, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnAdd
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(328, 299);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(96, 32);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "&Add Setpoint";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // lblDescription
            this.lblDescription.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblDescription.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblDescription.ColorLeft = System.Drawing.Color.White;
            this.lblDescription.ColorRight = System.Drawing.Color.OldLace;
            this.lblDescription.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblDescription.EnableColorBorder = true;
            this.lblDescription.EnableGradient = true;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(8, 384);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(432, 72);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // sptNumberList
            this.sptNumberList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sptNumberList.FormattingEnabled = true;
            this.sptNumberList.Location = new System.Drawing.Point(312, 272);
            this.sptNumberList.Name = "sptNumberList";
            this.sptNumberList.Size = new System.Drawing.Size(128, 21);
            this.sptNumberList.TabIndex = 6;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(312, 256);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Number";
            // SetpointAddForm
            this.AcceptButton = this.btnAdd;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 466);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sptNumberList);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstRelative);
            this.Controls.Add(this.lblRelative);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetpointAddForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Setpoint";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
