/*
 * Edits per-loadcell settings for an indicator's loadcell collection. A list view names each
 * loadcell by its command suffix, and selecting an item makes that loadcell current and fills the
 * text boxes from it. Text-box edits are parsed and written straight into the current loadcell's
 * parameters, and leaving a box shows the stored value again. The m_isLoading flag blocks those
 * writes while the code itself fills the boxes. The sync, print, defaults and clipboard interfaces
 * act on the current loadcell or on the focused text box.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Loadcell
{
	/// <summary>
	/// This control shows the up to 24 loadcells.
	/// </summary>
	public partial class LoadcellsControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Member Variables

		/// <summary>
		/// Same collection object the indicator exposes, so edits and the apply-to-all loop change
		/// the indicator's data.
		/// </summary>
		private readonly LoadcellCollection m_Loadcells;
		/// <summary>
		/// Null until the list view selection handler sets it, so the sync methods and apply-to-all
		/// need a selection first.
		/// </summary>
		private LoadcellData m_currentLoadcell;
		/// <summary>
		/// While true, the TextChanged handlers skip writing, so filling the boxes from data does
		/// not write the same values back or flag errors.
		/// </summary>
		private bool m_isLoading;
		private AppSettings m_Settings;
		/// <summary>
		/// Exists only while the text view is shown and is null in normal view, which is how
		/// SetView tells which view is active.
		/// </summary>
		private RichTextBox m_rtfTextView;

		#endregion

		#region Forms Designer auto generated code

		/// <summary>
		/// Constructor - initializes the forms designer variables
		/// </summary>
		public LoadcellsControl(Indicator indicator)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Dispose removes this handler, so the settings object keeps no reference to a
			// disposed control.
			m_Settings.SettingsChanged += SettingsChanged;
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Loadcells = indicator.Loadcell;

			// No loadcell is current yet, so this call does nothing and the boxes stay empty until
			// a list item is selected.
			LoadData();
			LoadLoadcellList();
		}

		#endregion

		#region Communication Methods

		/// <summary>
		/// Handles the download of calibration data for an error other than "not supported" and "transmit command first".
		/// </summary>
		/// <param name="Command">The command that failed.</param>
		/// <returns>Set to true to cancel to download.</returns>
		private bool DownloadScreenErrHandler(string Command)
		{
			// Returning false means no error on this path ever cancels the download.
			return false;
		}
		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Gets the text data for an entire screen.
		/// </summary>
		/// <param name="pc">The print controller.</param>
		/// <returns>The formatted data.</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			string text = string.Empty;

			// The loadcell's print text is used only if its runtime type implements IChildPrint,
			// matched by name without regard to case; otherwise the result is an empty string.
			if (m_currentLoadcell != null && m_currentLoadcell.GetType().GetInterface("IChildPrint", true) != null)
			{
				text = ((IChildPrint) m_currentLoadcell).GetPrintData(pc);
			}

			return text;
		}

		#endregion

		#region IChildSync

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Reads from the indicator into the current loadcell, then refreshes the boxes from
			// it. The method reports true whatever the read did.
			m_currentLoadcell.GetFromIndicator(indicatorComm, true);
			LoadData();
			return true;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return m_currentLoadcell.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		#endregion

		#region IChildView Members

		/// <summary>
		/// Sets the view of the screen to normal or text view.
		/// </summary>
		/// <param name="newView">The type of view the screen should display.</param>
		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended so removing and adding the text view and hiding the tabs cause
			// one relayout.
			SuspendLayout();

			if (newView == ChildViewType.NormalView)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					tabPanel.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else
			{
				// The text view is built once per switch, so it shows a snapshot taken at that
				// moment, and a repeat text-view request leaves it unchanged.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D};
					tabPanel.Controls.Add(m_rtfTextView);

					// Text for the whole collection, not just the current loadcell.
					string sTextData = m_Loadcells.GetTextViewData();
					m_rtfTextView.Text = sTextData;
					m_rtfTextView.BackColor = SystemColors.Window;

					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout(true);
		}

		#endregion

		#region IClipboard Members

		/// <summary>
		/// Copies the selected text to the clipboard.
		/// </summary>
		void IClipboard.Copy()
		{
			// Only TextBoxBase controls are handled, which covers the edit boxes and the
			// RichTextBox text view; for any other focused control nothing happens.
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase) ActiveControl;
				if (t.SelectionLength > 0)
				{
					t.Copy();
				}
			}
		}


		/// <summary>
		/// Cuts the selected text to the clipboard.
		/// </summary>
		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase) ActiveControl;
				if (t.SelectionLength > 0)
				{
					t.Cut();
				}
			}
		}


		/// <summary>
		/// Pastes the data in the clipboard to the active control.
		/// </summary>
		void IClipboard.Paste()
		{
			// Paste runs only when the clipboard holds text and a text box has focus.
			if (ActiveControl is TextBoxBase && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				((TextBoxBase) ActiveControl).Paste();
			}
		}


		/// <summary>
		/// Undo the last operation.
		/// </summary>
		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase t = (TextBoxBase) ActiveControl;
				if (t.CanUndo)
				{
					t.Undo();
				}
			}
		}


		/// <summary>
		/// Determines if an copy is possible.
		/// </summary>
		bool IClipboard.CanCopy
		{
			get { return ActiveControl is TextBoxBase && ((TextBoxBase) ActiveControl).SelectionLength > 0; }
		}


		/// <summary>
		/// Determines if an cut is possible.
		/// </summary>
		bool IClipboard.CanCut
		{
			get { return ActiveControl is TextBoxBase && ((TextBoxBase) ActiveControl).SelectionLength > 0; }
		}


		/// <summary>
		/// Determines if an paste is possible.
		/// </summary>
		bool IClipboard.CanPaste
		{
			// Depends only on the clipboard contents, not on which control has focus.
			get { return Clipboard.GetDataObject().GetDataPresent(DataFormats.Text); }
		}


		/// <summary>
		/// Determines if an undo is possible.
		/// </summary>
		bool IClipboard.CanUndo
		{
			get { return ActiveControl is TextBoxBase && ((TextBoxBase) ActiveControl).CanUndo; }
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// Reloads the default values for the active loadcell.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// Defaults are applied first; then an empty ID or serial number gets a per-loadcell
			// value, because one default cannot tell loadcells apart.
			if (m_currentLoadcell != null)
			{
				//load cell defaults
				((IReloadDefaults) m_currentLoadcell).ReloadDefaults();

				//id and serial number are special cases (need to change with each load cell)
				if (m_currentLoadcell["IQ3.LC.ID"].ToString().Length == 0)
				{
					// TrimStart removes all leading '#' characters, so suffix "#3" gives ID "LC3"
					// and serial number "S/N#3".
					m_currentLoadcell["IQ3.LC.ID"].Value = "LC" + m_currentLoadcell.CommandSuffix.TrimStart(new[] {'#'});
				}
				if (m_currentLoadcell["IQ3.LC.SRLNUM"].ToString().Length == 0)
				{
					m_currentLoadcell["IQ3.LC.SRLNUM"].Value = "S/N#" +
															   m_currentLoadcell.CommandSuffix.TrimStart(new[] {'#'});
				}

				// Pushes the reloaded values into the text boxes.
				LoadData();
			}
		}

		#endregion

		#region Methods

		private void LoadData()
		{
			if (m_currentLoadcell != null)
			{
				m_isLoading = true;
				LoadGeneralControls();
				m_isLoading = false;
			}
		}


		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#endregion

		#region Multi-Use Change Handlers

		private void HandleIntegerTextChanged(TextBox box, string command)
		{
			if (!m_isLoading && m_currentLoadcell != null && box != null)
			{
				try
				{
					// Parsing uses the current culture. Empty text, non-numbers or values out of
					// int range throw, so the parameter keeps its last accepted value and the box
					// shows an error icon.
					m_currentLoadcell[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}


		private void HandleDoubleTextChanged(TextBox box, string command)
		{
			if (!m_isLoading && m_currentLoadcell != null && box != null)
			{
				try
				{
					// Current culture decides the decimal separator, so "1,5" parses as 1.5 under
					// a culture that uses commas and fails under one that uses points.
					m_currentLoadcell[command].Value = double.Parse(box.Text, CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}


		private void HandleStringTextChanged(TextBox box, string command)
		{
			if (!m_isLoading && m_currentLoadcell != null && box != null)
			{
				try
				{
					// Any exception from the assignment, such as a rejected string, is shown as
					// the same error on the box.
					m_currentLoadcell[command].Value = box.Text;
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch (Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}


		private void HandleValueLeave(TextBox box, string command)
		{
			if (!m_isLoading && m_currentLoadcell != null && box != null)
			{
				// Rewrites the box from the stored value on leave. Text that failed to parse
				// therefore reverts to the last accepted value, and the error icon is cleared.
				box.Text = m_currentLoadcell[command].ToString(CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(box, string.Empty);
			}
		}

		#endregion

		#region Load of Controls

		private void LoadGeneralControls()
		{
			if (m_currentLoadcell != null)
			{
				// The previous flag is saved and restored rather than set to false, so when
				// LoadData calls this method the flag stays true until LoadData clears it.
				bool wasLoading = m_isLoading;
				m_isLoading = true;

				// Set the Screen Name
				TabPage1.Text = "Load Cell " + m_currentLoadcell.CommandSuffix;

				tb_CMD_LC_CAPACITY.Text = m_currentLoadcell["IQ3.LC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
				tb_CMD_LC_TRIM.Text = m_currentLoadcell["IQ3.LC.TRIM"].ToString(CultureInfo.CurrentCulture);
				tb_CMD_LC_ID.Text = m_currentLoadcell["IQ3.LC.ID"].ToString(CultureInfo.CurrentCulture);
				tb_CMD_LC_SENS.Text = m_currentLoadcell["IQ3.LC.SENS"].ToString(CultureInfo.CurrentCulture);
				tb_CMD_LC_SRLNUM.Text = m_currentLoadcell["IQ3.LC.SRLNUM"].ToString(CultureInfo.CurrentCulture);

				m_isLoading = wasLoading;
			}
		}

		private void tb_CMD_LC_CAPACITY_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.LC.CAPACITY");
		}


		private void tb_CMD_LC_CAPACITY_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.LC.CAPACITY");
		}

		private void tb_CMD_LC_ID_TextChanged(object sender, EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "IQ3.LC.ID");
		}


		private void tb_CMD_LC_ID_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.LC.ID");
		}

		private void tb_CMD_LC_SENS_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.LC.SENS");
		}


		private void tb_CMD_LC_SENS_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.LC.SENS");
		}

		private void tb_CMD_LC_TRIM_TextChanged(object sender, EventArgs e)
		{
			HandleDoubleTextChanged(sender as TextBox, "IQ3.LC.TRIM");
		}


		private void tb_CMD_LC_TRIM_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.LC.TRIM");
		}

		private void tb_CMD_LC_SRLNUM_TextChanged(object sender, EventArgs e)
		{
			HandleStringTextChanged(sender as TextBox, "IQ3.LC.SRLNUM");
		}


		private void tb_CMD_LC_SRLNUM_Leave(object sender, EventArgs e)
		{
			HandleValueLeave(sender as TextBox, "IQ3.LC.SRLNUM");
		}

		#endregion

		/// <summary>
		/// Copies capacity and sensitivity from the current loadcell to every suffix "#1" through
		/// "#MAX_LOADCELLS", the current one included. The button is visible only while "#1" is
		/// selected, so the source is loadcell 1.
		/// </summary>
		private void btn_ApplyToAll_Click(object sender, EventArgs e)
		{
			// assign all 24 load cells the capacity and sensitivity of Load Cell 1.
			for (int iCount = 1; iCount <= LoadcellCollection.MAX_LOADCELLS; iCount++)
			{
				LoadcellData LC = m_Loadcells.GetLoadcell($"#{iCount}");
				LC["IQ3.LC.CAPACITY"].Value = m_currentLoadcell["IQ3.LC.CAPACITY"].Value;
				LC["IQ3.LC.SENS"].Value = m_currentLoadcell["IQ3.LC.SENS"].Value;
			}

			MessageBox.Show("All load cells updated.", "Assignment complete", MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		#region Loadcell List View Implementation

		private void LoadLoadcellList()
		{
			lvwLoadcells.BeginUpdate();
			try
			{
				// The list is rebuilt from scratch. Each item's Tag holds the command suffix,
				// which the selection handler uses to find the loadcell.
				lvwLoadcells.Items.Clear();

				foreach (LoadcellData LC in m_Loadcells)
				{
					ListViewItem item;

					item = new ListViewItem("Loadcell " + LC.CommandSuffix, 0) {Tag = LC.CommandSuffix};
					lvwLoadcells.Items.Add(item);

					if (LC.CommandSuffix == "#1")
					{
						item.Selected = true;
					}
				}
			}
			finally
			{
				lvwLoadcells.EndUpdate();
			}
		}

		private void lvwLoadcells_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When the selection is cleared, the previous loadcell stays current and the boxes
			// keep showing it.
			if (lvwLoadcells.SelectedItems.Count > 0)
			{
				var commandSuffix = lvwLoadcells.SelectedItems[0].Tag as string;

				if (commandSuffix != null)
				{
					m_currentLoadcell = m_Loadcells.GetLoadcell(commandSuffix);
					LoadData();


					// The universal Load cell button should only be visible on LC 1.
					if (commandSuffix == "#1")
					{
						// Showing the button only for "#1" makes apply-to-all always copy from
						// loadcell 1.
						btn_ApplyToAll.Visible = true;
					}
					else
					{
						btn_ApplyToAll.Visible = false;
					}
				}
			}
		}

		#endregion
	}
}
