/*
 * Modal dialog that lets the user pick one of four source macros and one of four destination
 * macros, each from its own group of radio buttons. The OK and Cancel buttons close the dialog
 * with their DialogResult. Each group's CheckedChanged handler records a zero-based index, which
 * the caller reads back through SourceIndex and DestinationIndex after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev710 {

	/// <summary>
	/// Dialog for selecting the source and destination macros of a copy.
	/// </summary>
	public class CopyMacroForm : System.Windows.Forms.Form {

		/// <summary>
		/// Zero-based source choice. Its default of 0 agrees with sourceMacro1 being checked at
		/// start; that check is set before the handler is attached, so no event supplies the value.
		/// </summary>
		private int m_sourceIndex;
		private int m_destIndex;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpSource;
		private System.Windows.Forms.GroupBox grpDestination;
		private System.Windows.Forms.RadioButton sourceMacro1;
		private System.Windows.Forms.RadioButton sourceMacro2;
		private System.Windows.Forms.RadioButton sourceMacro3;
		private System.Windows.Forms.RadioButton sourceMacro4;
		private System.Windows.Forms.RadioButton destMacro1;
		private System.Windows.Forms.RadioButton destMacro2;
		private System.Windows.Forms.RadioButton destMacro3;
		private System.Windows.Forms.RadioButton destMacro4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public CopyMacroForm () {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpSource = new System.Windows.Forms.GroupBox();
			this.grpDestination = new System.Windows.Forms.GroupBox();
			this.sourceMacro1 = new System.Windows.Forms.RadioButton();
			this.sourceMacro2 = new System.Windows.Forms.RadioButton();
			this.sourceMacro3 = new System.Windows.Forms.RadioButton();
			this.sourceMacro4 = new System.Windows.Forms.RadioButton();
			this.destMacro1 = new System.Windows.Forms.RadioButton();
			this.destMacro2 = new System.Windows.Forms.RadioButton();
			this.destMacro3 = new System.Windows.Forms.RadioButton();
			this.destMacro4 = new System.Windows.Forms.RadioButton();
			this.grpSource.SuspendLayout();
			this.grpDestination.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(16, 168);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(104, 168);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// grpSource
			// 
			this.grpSource.Controls.Add(this.sourceMacro4);
			this.grpSource.Controls.Add(this.sourceMacro3);
			this.grpSource.Controls.Add(this.sourceMacro2);
			this.grpSource.Controls.Add(this.sourceMacro1);
			this.grpSource.Location = new System.Drawing.Point(16, 16);
			this.grpSource.Name = "grpSource";
			this.grpSource.Size = new System.Drawing.Size(80, 128);
			this.grpSource.TabIndex = 2;
			this.grpSource.TabStop = false;
			this.grpSource.Text = "Source";
			// 
			// grpDestination
			// 
			this.grpDestination.Controls.Add(this.destMacro4);
			this.grpDestination.Controls.Add(this.destMacro3);
			this.grpDestination.Controls.Add(this.destMacro2);
			this.grpDestination.Controls.Add(this.destMacro1);
			this.grpDestination.Location = new System.Drawing.Point(104, 16);
			this.grpDestination.Name = "grpDestination";
			this.grpDestination.Size = new System.Drawing.Size(80, 128);
			this.grpDestination.TabIndex = 3;
			this.grpDestination.TabStop = false;
			this.grpDestination.Text = "Destination";
			// 
			// sourceMacro1
			// 
			this.sourceMacro1.Checked = true;
			this.sourceMacro1.Location = new System.Drawing.Point(8, 24);
			this.sourceMacro1.Name = "sourceMacro1";
			this.sourceMacro1.Size = new System.Drawing.Size(64, 16);
			this.sourceMacro1.TabIndex = 0;
			this.sourceMacro1.TabStop = true;
			this.sourceMacro1.Text = "Macro 1";
			this.sourceMacro1.CheckedChanged += new System.EventHandler(this.Source_CheckChanged);
			// 
			// sourceMacro2
			// 
			this.sourceMacro2.Location = new System.Drawing.Point(8, 48);
			this.sourceMacro2.Name = "sourceMacro2";
			this.sourceMacro2.Size = new System.Drawing.Size(64, 16);
			this.sourceMacro2.TabIndex = 1;
			this.sourceMacro2.Text = "Macro 2";
			this.sourceMacro2.CheckedChanged += new System.EventHandler(this.Source_CheckChanged);
			// 
			// sourceMacro3
			// 
			this.sourceMacro3.Location = new System.Drawing.Point(8, 72);
			this.sourceMacro3.Name = "sourceMacro3";
			this.sourceMacro3.Size = new System.Drawing.Size(64, 16);
			this.sourceMacro3.TabIndex = 2;
			this.sourceMacro3.Text = "Macro 3";
			this.sourceMacro3.CheckedChanged += new System.EventHandler(this.Source_CheckChanged);
			// 
			// sourceMacro4
			// 
			this.sourceMacro4.Location = new System.Drawing.Point(8, 96);
			this.sourceMacro4.Name = "sourceMacro4";
			this.sourceMacro4.Size = new System.Drawing.Size(64, 16);
			this.sourceMacro4.TabIndex = 3;
			this.sourceMacro4.Text = "Macro 4";
			this.sourceMacro4.CheckedChanged += new System.EventHandler(this.Source_CheckChanged);
			// 
			// destMacro1
			// 
			this.destMacro1.Checked = true;
			this.destMacro1.Location = new System.Drawing.Point(8, 24);
			this.destMacro1.Name = "destMacro1";
			this.destMacro1.Size = new System.Drawing.Size(64, 16);
			this.destMacro1.TabIndex = 0;
			this.destMacro1.TabStop = true;
			this.destMacro1.Text = "Macro 1";
			this.destMacro1.CheckedChanged += new System.EventHandler(this.Dest_CheckChanged);
			// 
			// destMacro2
			// 
			this.destMacro2.Location = new System.Drawing.Point(8, 48);
			this.destMacro2.Name = "destMacro2";
			this.destMacro2.Size = new System.Drawing.Size(64, 16);
			this.destMacro2.TabIndex = 1;
			this.destMacro2.Text = "Macro 2";
			this.destMacro2.CheckedChanged += new System.EventHandler(this.Dest_CheckChanged);
			// 
			// destMacro3
			// 
			this.destMacro3.Location = new System.Drawing.Point(8, 72);
			this.destMacro3.Name = "destMacro3";
			this.destMacro3.Size = new System.Drawing.Size(64, 16);
			this.destMacro3.TabIndex = 2;
			this.destMacro3.Text = "Macro 3";
			this.destMacro3.CheckedChanged += new System.EventHandler(this.Dest_CheckChanged);
			// 
			// destMacro4
			// 
			this.destMacro4.Location = new System.Drawing.Point(8, 96);
			this.destMacro4.Name = "destMacro4";
			this.destMacro4.Size = new System.Drawing.Size(64, 16);
			this.destMacro4.TabIndex = 3;
			this.destMacro4.Text = "Macro 4";
			this.destMacro4.CheckedChanged += new System.EventHandler(this.Dest_CheckChanged);
			// 
			// CopyMacroForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(202, 208);
			this.Controls.Add(this.grpDestination);
			this.Controls.Add(this.grpSource);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "CopyMacroForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Copy Macros";
			this.grpSource.ResumeLayout(false);
			this.grpDestination.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Maps the radio button that raised the event to its zero-based position, so "Macro 3"
		/// gives 2. The final else covers sourceMacro4, because only the four source buttons are
		/// wired to this handler.
		/// </summary>
		private void Source_CheckChanged ( object sender, System.EventArgs e)
		{
			if ( sender == sourceMacro1)
			{
				m_sourceIndex = 0;
			}
			else if (sender == sourceMacro2)
			{
				m_sourceIndex = 1;
			}
			else if (sender == sourceMacro3)
			{
				m_sourceIndex = 2;
			}
			else
			{
				m_sourceIndex = 3;
			}
		}
		//***********************************************************************
		//
		//***********************************************************************
		private void Dest_CheckChanged ( object sender, System.EventArgs e)
		{
			// Same mapping for the destination group, with destMacro4 falling to the final else;
			// the default 0 matches destMacro1 being checked at start.
			if ( sender == destMacro1)
			{
				m_destIndex = 0;
			}
			else
			if (sender == destMacro2)
			{
				m_destIndex = 1;
			}
			else if (sender == destMacro3)
			{
				m_destIndex = 2;
			}
			else
			{
				m_destIndex = 3;
			}
		}
		//***********************************************************************
		//
		//***********************************************************************
		public int SourceIndex
		{
			get {return m_sourceIndex;}
		}
		//***********************************************************************
		//
		//***********************************************************************
		public int DestinationIndex
		{
			get {return m_destIndex;}
		}
	}
}
