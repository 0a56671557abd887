// From 047_EVTADORRevolutionrev320isplus/src/Setpoints/SetpointAddForm.cs, namespace renamed; the kinds as this module's SetpointsData names them (eSptKind, GetTypeName, GetTypeCode).
namespace EVTADOR.Revolution.rev810
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The Setpoint Definition screen's New dialog: the user picks the kind of the new setpoint
	/// from the kinds the template lists (all but Off), and OK gives it as SelectedSetpointType.
	/// </summary>
	public class SetpointAddForm : Form
	{
		private SetpointsData m_setpoints;
		private ListBox lstKinds;
		private Button btnOK;
		private Button btnCancel;

		public SetpointAddForm(SetpointsData setpoints)
		{
			m_setpoints = setpoints;
			InitializeComponent();

			for (eSptKind kind = eSptKind.eOff + 1; kind <= eSptKind.eBatchIP; kind++)
			{
				lstKinds.Items.Add(m_setpoints.GetTypeName(kind));
			}
			lstKinds.SelectedIndex = 0;
		}

		private void InitializeComponent()
		{
			Label label = new Label();
			lstKinds = new ListBox();
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();

			label.Location = new Point(8, 8);
			label.Size = new Size(240, 16);
			label.Text = "Kind of the new setpoint:";

			lstKinds.Location = new Point(8, 28);
			lstKinds.Name = "lstKinds";
			lstKinds.Size = new Size(240, 264);
			lstKinds.DoubleClick += new EventHandler(lstKinds_DoubleClick);

			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(92, 302);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 24);
			btnOK.Text = "OK";

			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(173, 302);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 24);
			btnCancel.Text = "Cancel";

			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(256, 334);
			Controls.AddRange(new Control[] { label, lstKinds, btnOK, btnCancel });
			Font = new Font("Tahoma", 8.25F);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SetpointAddForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "New Setpoint";
			ResumeLayout(false);
		}

		private void lstKinds_DoubleClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The kind picked in the list.
		/// </summary>
		public eSptKind SelectedSetpointType
		{
			get { return m_setpoints.GetTypeCode(lstKinds.Text); }
		}
	}
}
