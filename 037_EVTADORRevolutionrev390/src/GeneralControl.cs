/*
 * A WinForms user control that edits a GeneralData object. LoadData fills the list boxes, text
 * boxes and check box from the model while m_isLoading is set. Each change handler then writes the
 * edited value straight back to the model, and each Leave handler rewrites its text box from the
 * model. SetView swaps the tab pages for a read-only RichTextBox built from the model's text view.
 * The reload, print and indicator-sync interface members forward to m_General and then reload the
 * screen, and the clipboard members act on whichever text box is active. The SettingsChanged
 * subscription made in the constructor is removed again in Dispose.
 */
using System;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Globalization;

namespace EVTADOR.Revolution.rev390
{
	/// <summary>
	/// Summary description for GeneralControl.
	/// </summary>
	public partial class GeneralControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Local/Member Variables
		
		GeneralData m_General;
        private RichTextBox m_rtfTextView;
                
        AppSettings m_Settings;

		/// <summary>
		/// Raised while LoadData assigns control values, so the Changed handlers skip writing those
		/// programmatic values back to the model.
		/// </summary>
		bool m_isLoading = false;

		/// <summary>
		/// Typed-length caps enforced by the KeyPress handlers. Seven digits allow at most 9999999,
		/// which fits in an Int32.
		/// </summary>
		private const int CONS_NUMBER_LEN = 7;
		private const int UNIT_ID_LEN = 7;

		#endregion

        public GeneralControl(GeneralData GeneralObj)
		{
			// Must run first, because lblTitle and the other controls used below are created
			// there.
			InitializeComponent();

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_General = GeneralObj;
			// Runs only after m_General is assigned, because LoadData reads from it.
			LoadData();
		}

		
		#region Private Functions

		private void LoadData()
		{
			m_isLoading = true;

			lstPowerup.Items.Clear();
			lstPowerup.Items.AddRange(m_General.PowerupModes.HumanReadableArray);
			// FindStringExact returns -1 when the model's string is not in the list, and setting
			// SelectedIndex to -1 leaves nothing selected.
			lstPowerup.SelectedIndex = lstPowerup.FindStringExact(m_General.PowerupMode);

			txtStandbyDelay.Text = m_General.StandbyDelay.ToString();
			
			// Case-insensitive match on "YES"; any other value leaves the box unchecked.
			chkLastMode.Checked = (m_General.LastMode.ToUpper() == "YES");
			
			lstCountMode.Items.Clear();
			lstCountMode.Items.AddRange(m_General.CountModes.HumanReadableArray);
			lstCountMode.SelectedIndex = lstCountMode.FindStringExact(m_General.CountMode);

			lstSampleSize.Items.Clear();
			lstSampleSize.Items.AddRange(m_General.SampleSizes.HumanReadableArray);
			lstSampleSize.SelectedIndex = lstSampleSize.FindStringExact(m_General.SampleSize);

			txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
			
			txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
			
			txtUnitID.Text = m_General.UnitID.ToString();

			lstRegulatory.Items.Clear();			
			lstRegulatory.Items.AddRange(m_General.Regulatorys.HumanReadableArray);			
			lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.Regulatory);

			// Cleared so that later user edits flow back into the model.
			m_isLoading = false;
		}

		#endregion

		#region Download/Upload Methods

		/// <summary>
		/// Passed as the download error callback in SendToIndicator; it returns false for every
		/// command.
		/// </summary>
		bool DownloadScreenErrHandler(string Command)
		{
			bool retval = false;
			
			return retval;
		}

		#endregion
		
		#region Settings Changed

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#endregion
        
		/// <summary>
		/// Copies the displayed text of the chosen item into the model; the list boxes for sample
		/// size, count mode and regulatory follow the same pattern.
		/// </summary>
		private void lstPowerup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
				m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
		}

		/// <summary>
		/// Empty, non-numeric or overflowing text makes Convert.ToInt32 throw, so the model keeps
		/// its last good value and an error icon appears at the left. A successful parse clears the
		/// icon.
		/// </summary>
		private void txtConsNbrStart_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_General.ConsNumberStartup = Convert.ToInt32(txtConsNbrStart.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtConsNbrStart, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtConsNbrStart, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtConsNbrStart, "Value out of range");
			}
		}

		/// <summary>
		/// Reverts any invalid text to the last accepted value, for example "12a" back to 12. The
		/// assignment fires TextChanged, which parses the value cleanly and clears the error icon.
		/// </summary>
		private void txtConsNbrStart_Leave(object sender, EventArgs e)
		{
			txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
		}

		/// <summary>
		/// KeyChar 8 is backspace, which is always allowed. Any other key is dropped once the text
		/// already has seven characters, even when part of the text is selected.
		/// </summary>
		private void txtConsNbrStart_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar != 8) && (txtConsNbrStart.Text.Length >= CONS_NUMBER_LEN))
				e.Handled = true;
		}

		private void txtConsNbr_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_General.ConsecutiveNumber = Convert.ToInt32(txtConsNbr.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtConsNbr, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtConsNbr, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtConsNbr, "Value out of range");
			}
		}

		private void txtConsNbr_Leave(object sender, EventArgs e)
		{
			txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
		}

		private void txtConsNbr_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar != 8) && (txtConsNbr.Text.Length >= CONS_NUMBER_LEN))
				e.Handled = true;
		}

		private void lstRegulatory_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
				m_General.Regulatory = lstRegulatory.SelectedItem.ToString();
		}

		private void txtUnitID_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_General.UnitID = Convert.ToInt32(txtUnitID.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtUnitID, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtUnitID, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtUnitID, "Value out of range");
			}
		}

		private void txtUnitID_Leave(object sender, EventArgs e)
		{
			txtUnitID.Text = m_General.UnitID.ToString();
		}

		private void txtUnitID_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar != 8) && (txtUnitID.Text.Length >= UNIT_ID_LEN))
				e.Handled = true;
		}

		private void txtStandbyDelay_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!m_isLoading)
				{
					m_General.StandbyDelay = Convert.ToInt32(txtStandbyDelay.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(txtStandbyDelay, "");
				}
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(txtStandbyDelay, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(txtStandbyDelay, "Value out of range");
			}
		}

		private void txtStandbyDelay_Leave(object sender, EventArgs e)
		{
			txtStandbyDelay.Text = m_General.StandbyDelay.ToString();
		}

		private void txtStandbyDelay_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The standby delay uses the same seven-character cap as a literal rather than a named
			// constant.
			if ((e.KeyChar != 8) && (txtStandbyDelay.Text.Length >= 7))
				e.Handled = true;
		}

		private void chkLastMode_CheckedChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				// Convert.ToInt32 on a bool gives 0 when unchecked and 1 when checked, which is
				// used as the index into LastModes.HumanReadableArray.
				int value = Convert.ToInt32(chkLastMode.Checked);
			
				m_General.LastMode = m_General.LastModes.HumanReadableArray[value];
			}
		}

		private void lstCountMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
				m_General.CountMode = lstCountMode.SelectedItem.ToString();
		}

		private void lstSampleSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
				m_General.SampleSize = lstSampleSize.SelectedItem.ToString();
		}

		#region IChildView Members

		/// <summary>
		/// ControllerGraphics disposes any text view and shows the tabs. Any other view creates the
		/// RichTextBox only if none exists yet, so an existing text view is not refreshed.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;										
				}
				
				tabSections.Visible = true;
			}
			else if (m_rtfTextView == null)
			{
				tabSections.Visible = false;
         		m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;				
                m_rtfTextView.BorderStyle = BorderStyle.None;				 				
				Panel2.Controls.Add(m_rtfTextView);

				string rtfContents = m_General.GetTextViewData();
				// The text is assigned to Text rather than Rtf, so it is shown as plain
				// characters.
				m_rtfTextView.Text = rtfContents;

                m_rtfTextView.BackColor = SystemColors.Window;                
				m_rtfTextView.Visible = true;
			}

			ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// The model is reset first, so that LoadData then displays the restored defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_General).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_General).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The callback wraps DownloadScreenErrHandler.
			DownloadErrorHandlerCallback cb = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_General.SendToIndicator(indicatorComm, cb);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool retval = m_General.GetFromIndicator(indicatorComm);
			// The screen is reloaded whether or not the read succeeded.
			LoadData();
			return retval;
		}

		#endregion

		#region IClipboard Members

		void IClipboard.Cut()
		{
			// Clipboard actions apply only when the focused control is a TextBoxBase; otherwise
			// they do nothing.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if (tb.SelectionLength > 0)
				{
					tb.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if (tb.SelectionLength > 0)
				{
					tb.Copy();
				}
			}
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				// Pasting is skipped when the clipboard holds no text.
				if (Clipboard.ContainsText())
				{
					TextBoxBase tb = (TextBoxBase)this.ActiveControl;
					tb.Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)this.ActiveControl;
				if (tb.CanUndo)
				{
					tb.Undo();
				}
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				bool retval = false;
				if (this.ActiveControl is TextBoxBase)
				{
					TextBoxBase tb = (TextBoxBase)this.ActiveControl;
					if (tb.SelectionLength > 0)
					{
						retval = true;
					}
				}
				return retval;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				bool retval = false;
				if (this.ActiveControl is TextBoxBase)
				{
					TextBoxBase tb = (TextBoxBase)this.ActiveControl;
					if (tb.SelectionLength > 0)
					{
						retval = true;
					}
				}
				return retval;
			}
		}

		/// <summary>
		/// This checks only the clipboard contents, so it can return true while Paste does nothing
		/// because no text box is active.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				bool retval = false;
				if (this.ActiveControl is TextBoxBase)
				{
					TextBoxBase tb = (TextBoxBase)this.ActiveControl;
					retval = tb.CanUndo;
				}
				return retval;
			}
		}

		#endregion
	}
}
