namespace EVTADOR.Revolution.rev1280.v308
{
    partial class FeatureFlagsForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.featureFlagEntry = new System.Windows.Forms.TextBox();
            this.submit = new System.Windows.Forms.Button();
            this.appStylistRuntime1 = new Infragistics.Win.AppStyling.Runtime.AppStylistRuntime(this.components);
            this.featureFlagList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // featureFlagEntry
            // 
            this.featureFlagEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.featureFlagEntry.Location = new System.Drawing.Point(13, 13);
            this.featureFlagEntry.Name = "featureFlagEntry";
            this.featureFlagEntry.Size = new System.Drawing.Size(150, 20);
            this.featureFlagEntry.TabIndex = 0;
            // 
            // submit
            // 
            this.submit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.submit.Location = new System.Drawing.Point(172, 12);
            this.submit.Name = "submit";
            this.submit.Size = new System.Drawing.Size(75, 23);
            this.submit.TabIndex = 1;
            this.submit.Text = "Submit";
            this.submit.UseVisualStyleBackColor = true;
            this.submit.Click += new System.EventHandler(this.submit_Click);
            // 
            // featureFlagList
            // 
            this.featureFlagList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.featureFlagList.FormattingEnabled = true;
            this.featureFlagList.Location = new System.Drawing.Point(13, 40);
            this.featureFlagList.Name = "featureFlagList";
            this.featureFlagList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.featureFlagList.Size = new System.Drawing.Size(234, 212);
            this.featureFlagList.Sorted = true;
            this.featureFlagList.TabIndex = 2;
            // 
            // FeatureFlagsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 271);
            this.Controls.Add(this.featureFlagList);
            this.Controls.Add(this.submit);
            this.Controls.Add(this.featureFlagEntry);
            this.Name = "FeatureFlagsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FeatureFlagsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox featureFlagEntry;
        private System.Windows.Forms.Button submit;
        private Infragistics.Win.AppStyling.Runtime.AppStylistRuntime appStylistRuntime1;
        private System.Windows.Forms.ListBox featureFlagList;
    }
}
