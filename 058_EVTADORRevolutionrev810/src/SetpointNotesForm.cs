// From 047_EVTADORRevolutionrev320isplus/src/Setpoints/SetpointNotesForm.cs, namespace renamed.
namespace EVTADOR.Revolution.rev810
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The Setpoint Definition screen's "..." dialog: the notes (details) of the active setpoint,
	/// kept with the setup as SPTDETAILS#n. One line, since the saved details end at a line end.
	/// </summary>
	public class SetpointNotesForm : Form
	{
		private TextBox txtNotes;
		private Button btnOK;
		private Button btnCancel;

		public SetpointNotesForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Label label = new Label();
			txtNotes = new TextBox();
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();

			label.Location = new Point(8, 8);
			label.Size = new Size(360, 16);
			label.Text = "Setpoint notes:";

			txtNotes.Location = new Point(8, 28);
			txtNotes.Name = "txtNotes";
			txtNotes.Size = new Size(360, 21);

			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(208, 60);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 24);
			btnOK.Text = "OK";

			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(293, 60);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 24);
			btnCancel.Text = "Cancel";

			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(376, 92);
			Controls.AddRange(new Control[] { label, txtNotes, btnOK, btnCancel });
			Font = new Font("Tahoma", 8.25F);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SetpointNotesForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Setpoint Notes";
			ResumeLayout(false);
		}

		/// <summary>
		/// The notes shown for editing; after OK, the text as the user left it.
		/// </summary>
		public string Notes
		{
			get { return txtNotes.Text; }
			set { txtNotes.Text = value; }
		}
	}
}
