using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
	/// <summary>
	/// The setpoint screen's digital input mask dialog: one check box per point of the slot the
	/// setpoint's SP.DISLOT names (eight onboard, 24 in slot 2), point n being bit n-1 of the mask.
	/// Only points set up as inputs can be ticked. OK keeps the ticked points as the mask.
	/// </summary>
	public class DigitalInputMaskForm : Form
	{
		private readonly int m_originalMask;
		private readonly CheckBox[] m_points;

		public DigitalInputMaskForm(Indicator indicator, Setpoint setpoint)
		{
			m_originalMask = Convert.ToInt32(setpoint["SP.MASK"].Value, CultureInfo.InvariantCulture);
			bool slot2 = string.Compare(((SerialCommandList)setpoint["SP.DISLOT"]).MachineValue, "SLOT2", true) == 0;
			string pointCommand = slot2 ? DigitalIO.DigitalIO.SLOT_DIGIO_COMMAND : DigitalIO.DigitalIO.ONBOARD_DIGIO_COMMAND;
			m_points = new CheckBox[slot2 ? DigitalIO.DigitalIO.MAX_SLOT_IO : DigitalIO.DigitalIO.MAX_ONBOARD_IO];

			Text = "Digital Input Mask - Setpoint " + setpoint.CommandSuffix.TrimStart('#');
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			for (int i = 0; i < m_points.Length; i++)
			{
				string function = ((SerialCommandList)indicator.DigitalIO[string.Format(pointCommand, i + 1)]).MachineValue;
				m_points[i] = new CheckBox
				{
					Text = "BIT" + (i + 1).ToString(CultureInfo.CurrentCulture),
					Location = new Point(12 + (i % 4) * 90, 12 + (i / 4) * 26),
					AutoSize = true,
					Enabled = string.Compare(function, "INPUT", true) == 0,
					Checked = (m_originalMask & (1 << i)) != 0
				};
				Controls.Add(m_points[i]);
			}
			int bottom = 12 + ((m_points.Length + 3) / 4) * 26 + 8;
			var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(196, bottom) };
			var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(277, bottom) };
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new Size(370, bottom + 35);
		}

		/// <summary>
		/// The ticked points as a bit mask; the mask the setpoint had when the dialog was cancelled.
		/// </summary>
		public int Mask
		{
			get
			{
				if (DialogResult != DialogResult.OK)
				{
					return m_originalMask;
				}
				int mask = 0;
				for (int i = 0; i < m_points.Length; i++)
				{
					if (m_points[i].Checked)
					{
						mask |= 1 << i;
					}
				}
				return mask;
			}
		}
	}
}
