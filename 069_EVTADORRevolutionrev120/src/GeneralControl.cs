/*
 * A WinForms user control for editing one GeneralData object. LoadData copies its powerup mode,
 * two consecutive numbers and regulatory mode into two list boxes and two text boxes. The change
 * handlers then write each edit straight back through the GeneralData setters. The m_isLoading
 * flag stays set while LoadData fills the controls, so the events this raises do not write back.
 * The interface members let a host switch to a read-only text view, reload defaults, print, drive
 * the clipboard on the focused text box, and send to or read from the indicator, calling LoadData
 * again wherever the data may have changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120
{
	/// <summary>
	/// Editing view for the general indicator settings.
	/// </summary>
	public class GeneralControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		private GeneralData m_General;
		/// <summary>
		/// Exists only while SetView shows the text view; it is disposed and set back to null when
		/// the graphics view returns.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		private AppSettings m_Settings;
		/// <summary>
		/// True only while LoadData runs; every change handler checks it, so filling the controls
		/// does not push values back into m_General and mark it dirty.
		/// </summary>
		private bool m_isLoading = false;
		/// <summary>
		/// KeyPress limit on characters in either consecutive-number box; the data setters
		/// separately reject anything above 999999, so a seven-digit entry such as 1234567 can be
		/// typed but is refused.
		/// </summary>
		private const int CONS_NUMBER_LEN = 7;

		#region Windows Form Designer generated code
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.ListBox lstPowerup;
		internal System.Windows.Forms.Label label8;
		internal System.Windows.Forms.TextBox txtConsNbr;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.TextBox txtConsNbrStart;
		internal System.Windows.Forms.ListBox lstRegulatory;
		internal System.Windows.Forms.Label label6;
		private System.ComponentModel.IContainer components;

		public GeneralControl(GeneralData GeneralObj)
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Keeps the title tiles in step with application settings; Dispose removes this
			// handler with an equal delegate (same target and method), so the settings object
			// stops referencing the control.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_General = GeneralObj;
			
			// Must follow the assignment of m_General, which LoadData reads.
			LoadData();
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

				if(this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage = new System.Windows.Forms.TabPage();
			this.txtConsNbrStart = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtConsNbr = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lstPowerup = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lstRegulatory = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			resources.ApplyResources(this.Panel1, "Panel1");
			this.Panel1.Name = "Panel1";
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Name = "lblTitle";
			// 
			// Panel2
			// 
			resources.ApplyResources(this.Panel2, "Panel2");
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Name = "Panel2";
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage);
			resources.ApplyResources(this.tabSections, "tabSections");
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			// 
			// TabPage
			// 
			this.TabPage.BackColor = System.Drawing.Color.Transparent;
			this.TabPage.Controls.Add(this.txtConsNbrStart);
			this.TabPage.Controls.Add(this.label9);
			this.TabPage.Controls.Add(this.txtConsNbr);
			this.TabPage.Controls.Add(this.label8);
			this.TabPage.Controls.Add(this.lstPowerup);
			this.TabPage.Controls.Add(this.label7);
			this.TabPage.Controls.Add(this.lstRegulatory);
			this.TabPage.Controls.Add(this.label6);
			resources.ApplyResources(this.TabPage, "TabPage");
			this.TabPage.Name = "TabPage";
			this.TabPage.UseVisualStyleBackColor = true;
			// 
			// txtConsNbrStart
			// 
			resources.ApplyResources(this.txtConsNbrStart, "txtConsNbrStart");
			this.txtConsNbrStart.Name = "txtConsNbrStart";
			this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
			this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
			this.txtConsNbrStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbrStart_KeyPress);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// txtConsNbr
			// 
			resources.ApplyResources(this.txtConsNbr, "txtConsNbr");
			this.txtConsNbr.Name = "txtConsNbr";
			this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
			this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
			this.txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// lstPowerup
			// 
			resources.ApplyResources(this.lstPowerup, "lstPowerup");
			this.lstPowerup.Name = "lstPowerup";
			this.lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// lstRegulatory
			// 
			resources.ApplyResources(this.lstRegulatory, "lstRegulatory");
			this.lstRegulatory.Name = "lstRegulatory";
			this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			resources.ApplyResources(this.ErrorProvider1, "ErrorProvider1");
			// 
			// GeneralControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "GeneralControl";
			resources.ApplyResources(this, "$this");
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage.ResumeLayout(false);
			this.TabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Data Formatting, Loading, and Error Detection

		/// <summary>
		/// Each list is refilled with display texts and the current value is selected by exact
		/// text; when nothing matches, FindStringExact gives -1, which clears the selection.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;

			// Powerup Modes
			lstPowerup.Items.Clear();
			lstPowerup.Items.AddRange(m_General.PowerupModes.HumanReadableArray);
			lstPowerup.SelectedIndex = lstPowerup.FindStringExact(m_General.PowerupMode);

			// Cons Numbers
			txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
			txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();

			// Regulatory Modes
			lstRegulatory.Items.Clear();
			lstRegulatory.Items.AddRange(m_General.Regulatorys.HumanReadableArray);
			lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.Regulatory);

			m_isLoading = false;
		}

		/// <summary> 
		/// Error handler passed along when sending to the Indicator; reports that no error was shown.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			bool ErrorShown = false;
			return ErrorShown;
		}

		#endregion

		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		private void lstPowerup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading == false)
				m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
		}

		/// <summary>
		/// Parses on every keystroke. Non-numeric or empty text makes Convert throw, and a number
		/// outside 0..999999 makes the setter throw. In both cases the catch shows the error icon
		/// and m_General keeps its last accepted value.
		/// </summary>
		private void txtConsNbrStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(m_isLoading == false)
				{
					m_General.ConsNumberStartup = Convert.ToInt32(txtConsNbrStart.Text, System.Globalization.CultureInfo.CurrentCulture);
					this.ErrorProvider1.SetError(txtConsNbrStart, "");
				}
			}
			catch
			{
				this.ErrorProvider1.SetIconAlignment(txtConsNbrStart, ErrorIconAlignment.MiddleLeft);
				this.ErrorProvider1.SetError(txtConsNbrStart, "Value out of range");
			}
		}

		private void txtConsNbrStart_Leave(object sender, System.EventArgs e)
		{
			// Rewrites the box from the stored value, so text left invalid (say "12a" after 12 was
			// accepted) reverts to "12"; that in turn raises TextChanged, which stores the same
			// number and clears the error icon.
			txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
		}

		private void txtConsNbrStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{			
			// Character 8 is backspace, so deleting always works; any other key is swallowed once
			// the box already holds CONS_NUMBER_LEN characters.
			if((e.KeyChar != (char)8) && (txtConsNbrStart.Text.Length >= CONS_NUMBER_LEN))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Same parse-and-flag scheme as txtConsNbrStart_TextChanged, for the consecutive number
		/// itself.
		/// </summary>
		private void txtConsNbr_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(m_isLoading == false)
				{
					m_General.ConsecutiveNumber = Convert.ToInt32(txtConsNbr.Text, System.Globalization.CultureInfo.CurrentCulture);
					this.ErrorProvider1.SetError(txtConsNbr, "");
				}
			}
			catch
			{
				this.ErrorProvider1.SetIconAlignment(txtConsNbr, ErrorIconAlignment.MiddleLeft);
				this.ErrorProvider1.SetError(txtConsNbr, "Value out of range");
			}
		}

		/// <summary>
		/// Reverts invalid text to the last accepted consecutive number when focus leaves.
		/// </summary>
		private void txtConsNbr_Leave(object sender, System.EventArgs e)
		{
			txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
		}

		/// <summary>
		/// Same seven-character limit, with backspace always allowed.
		/// </summary>
		private void txtConsNbr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{			
			if((e.KeyChar != (char)8) && (txtConsNbr.Text.Length >= CONS_NUMBER_LEN))
			{
				e.Handled = true;
			}
		}

		private void lstRegulatory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The setter maps the display text back to its machine-readable code.
			if(m_isLoading == false)
				m_General.Regulatory = lstRegulatory.SelectedItem.ToString();
		}
		
		#region Interface Methods

		#region IChildView

		/// <summary>
		/// ControllerGraphics tears down any text view and shows the tabs. Any other view builds
		/// the RichTextBox once, filled from GetTextViewData. Later calls while it exists change
		/// nothing, so its text reflects the data as it was when the view was built.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// Removed from the panel before Dispose so the panel holds no reference to a
					// disposed control.
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				if(m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);

					string TextData = m_General.GetTextViewData();
					m_rtfTextView.Text = TextData;

					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);			
		}

		#endregion IChildView

		#region IReloadDefaults

		/// <summary>
		/// Order matters: the data resets its user values first, then LoadData shows them.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_General).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_General).GetPrintData(pc);
		}

		#endregion

		#region IClipboard

		void IClipboard.Cut()
		{
			// The clipboard members act only when the focused control is a TextBoxBase; Cut and
			// Copy also need a non-empty selection.
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				TextBoxBase cntrl = (TextBoxBase)this.ActiveControl;
				if(cntrl.SelectionLength > 0)
					cntrl.Cut();
			}
		}

		void IClipboard.Copy()
		{
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				TextBoxBase cntrl = (TextBoxBase)this.ActiveControl;
				if(cntrl.SelectionLength > 0)
					cntrl.Copy();
			}
		}

		void IClipboard.Paste()
		{
			// Pastes only when the clipboard holds text.
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
				if(Clipboard.ContainsText() == true)
				((TextBoxBase)this.ActiveControl).Paste();
		}

		void IClipboard.Undo()
		{
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				TextBoxBase cntrl = (TextBoxBase)this.ActiveControl;
				if(cntrl.CanUndo == true)
					cntrl.Undo();
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
					if(((TextBoxBase)this.ActiveControl).SelectionLength > 0)
						return true;
				return false;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
					if(((TextBoxBase)this.ActiveControl).SelectionLength > 0)
						return true;
				return false;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Checks only the clipboard, whereas Paste also requires a focused text box.
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
					if(((TextBoxBase)this.ActiveControl).CanUndo == true)
						return true;
				return false;
			}
		}
		#endregion

		#region IChildSync

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Wraps DownloadScreenErrHandler, which always reports that no error was shown, as the
			// callback for the data's send.
			DownloadErrorHandlerCallback ErrorHandler = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);

			return m_General.SendToIndicator(indicatorComm, ErrorHandler);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Reads into the data first, then refreshes the controls; the data's success flag is
			// passed through.
			bool success = m_General.GetFromIndicator(indicatorComm);
			this.LoadData();

			return success;
		}

		#endregion IChildSync

		#endregion
	}
}
