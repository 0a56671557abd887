/*
 * Edits the values of a GeneralData object through a tab of list boxes, text boxes and a check
 * box. LoadData copies the model into the controls while m_isLoading is set, so the change
 * handlers skip those programmatic updates. After that, each user edit is parsed and written back
 * into m_General, and parse failures are flagged with the error provider. Leave handlers then
 * rewrite the box from the model. SetView swaps the tab for a RichTextBox filled from
 * GetTextViewData. Reload, print and indicator sync are passed to the model, and reload and
 * GetFromIndicator refresh the controls afterwards.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// Summary description for GeneralControl.
	/// </summary>
	public class GeneralControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Character limit for the consecutive-number, start and standby-delay boxes, checked in
		/// their KeyPress handlers.
		/// </summary>
		const int CONS_NUMBER_LEN = 7;
		const int UNIT_ID_LEN = 7;
		GeneralData m_General;
		/// <summary>
		/// True only inside LoadData, so the TextChanged, SelectedIndexChanged and CheckedChanged
		/// handlers do not push the values being loaded back into m_General.
		/// </summary>
		bool m_isLoading;
		/// <summary>
		/// Supplies the title tiling; its SettingsChanged event is subscribed in the constructor
		/// and removed in Dispose.
		/// </summary>
		AppSettings m_Settings;

		#region IChildView
		/// <summary>
		/// Any view other than ControllerGraphics selects the text view. Returning to graphics
		/// disposes the RichTextBox and nulls it, so the next text view builds a new box and
		/// re-reads GetTextViewData. Repeated text-view calls keep the existing box and its old
		/// text.
		/// </summary>
		void IChildView.SetView( ChildViewType newView )
		{
			// Layout is suspended so the add or remove and the visibility change are laid out
			// once, at ResumeLayout.
			SuspendLayout();
			if ( newView == ChildViewType.ControllerGraphics )
			{
				if ( m_rtfTextView != null )
				{
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove( m_rtfTextView );
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else
			{
				if ( m_rtfTextView == null )
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add( m_rtfTextView );
					string text = m_General.GetTextViewData();
					m_rtfTextView.Text = text;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout( true );
		}
		#endregion IChildView

		#region IReloadDefaults Members

		/// <summary>
		/// The model resets first; LoadData then shows the reset values.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_General).ReloadDefaults();
			LoadData();
		}

		#endregion IReloadDefaults Members

		#region IChildPrint Members

		string IChildPrint.GetPrintData( IPrintController pc )
		{
			return ((IChildPrint)m_General).GetPrintData( pc );
		}

		#endregion

		#region IChildSync Members

		/// <summary>
		/// Controls are reloaded whatever the result, and the model's result is passed through
		/// unchanged.
		/// </summary>
		bool IChildSync.GetFromIndicator( IIndicatorComm indicatorComm )
		{
			bool result = m_General.GetFromIndicator( indicatorComm );
			LoadData();
			return result;
		}

		/// <summary>
		/// The callback passed here always returns false; how that answer is used is up to
		/// SendToIndicator.
		/// </summary>
		bool IChildSync.SendToIndicator( IIndicatorComm indicatorComm )
		{
			DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback( this.DownloadScreenErrHandler );
			return m_General.SendToIndicator( indicatorComm, errHandler );
		}

		#endregion

		#region IClipboard
		bool IClipboard.CanCopy
		{
			get
			{
				// Copy is offered only when the focused control is a text box with a non-empty
				// selection.
				return ActiveControl is TextBoxBase && ( (TextBoxBase)ActiveControl ).SelectionLength > 0;
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return ActiveControl is TextBoxBase && ( (TextBoxBase)ActiveControl ).SelectionLength > 0;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Only the clipboard is checked here; Paste also requires a focused text box.
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return ActiveControl is TextBoxBase && ( (TextBoxBase)ActiveControl ).CanUndo;
			}
		}

		void IClipboard.Copy()
		{
			if ( ActiveControl is TextBoxBase )
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				if ( textBox.SelectionLength > 0 )
				{
					textBox.Copy();
				}
			}
		}

		void IClipboard.Cut()
		{
			if ( ActiveControl is TextBoxBase )
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				if ( textBox.SelectionLength > 0 )
				{
					textBox.Cut();
				}
			}
		}

		void IClipboard.Paste()
		{
			if ( ActiveControl is TextBoxBase && Clipboard.ContainsText() )
			{
				( (TextBoxBase)ActiveControl ).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if ( ActiveControl is TextBoxBase )
			{
				TextBoxBase textBox = (TextBoxBase)ActiveControl;
				if ( textBox.CanUndo )
				{
					textBox.Undo();
				}
			}
		}
		#endregion
		#region GeneralControl
		/// <summary>
		/// InitializeComponent must run first so lblTitle and the other controls exist. m_General
		/// is assigned before LoadData, which reads it.
		/// </summary>
		public GeneralControl( GeneralData GeneralObj )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler (SettingsChanged );
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_General = GeneralObj;
			LoadData();
		}

		#endregion

		#region GeneralControl Events
		private void chkLastMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !m_isLoading )
			{
				// Convert.ToInt32 maps unchecked to 0 and checked to 1, which index
				// LastModes.HumanReadableArray; checked picks element 1. LoadData checks the box
				// only when LastMode upper-cased equals "YES", so the box keeps its state on
				// reload only if element 1 is that string.
				int iLastModeIndex = Convert.ToInt32( chkLastMode.Checked );
				m_General.LastMode = m_General.LastModes.HumanReadableArray[ iLastModeIndex ];
			}
		}

		private void displayModeList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( !m_isLoading )
			{
				// Text of a ListBox is the selected item's text.
				m_General.DisplayMode = this.displayModeList.Text;
			}
		}

		private bool DownloadScreenErrHandler( string Command )
		{
			return false;
		}

		/// <summary>
		/// On focus loss the box shows the model's value again, so text that failed to parse is
		/// replaced by the last value the model accepted.
		/// </summary>
		private void holdDeltaTextBox_Leave( object sender, System.EventArgs e )
		{
			holdDeltaTextBox.Text = m_General.HoldDelta.ToString( CultureInfo.CurrentCulture );
		}

		/// <summary>
		/// Convert.ToInt32 throws on empty, non-numeric or out-of-Int32 text, so "" or "12a" set
		/// the error icon. Any exception from the HoldDelta setter lands in the same catch. A valid
		/// entry clears the icon by setting an empty message.
		/// </summary>
		private void holdDeltaTextBox_TextChanged( object sender, System.EventArgs e )
		{
			try
			{
				if ( m_isLoading == false )
				{
					m_General.HoldDelta = Convert.ToInt32( holdDeltaTextBox.Text );
					ErrorProvider1.SetError ( holdDeltaTextBox, "" );
				}
			} 
			catch
			{
				this.ErrorProvider1.SetIconAlignment ( holdDeltaTextBox, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( holdDeltaTextBox, "Value out of range" );
			}
		}

		private void lstPowerup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( !m_isLoading )
			{
				// The text of the chosen item is stored, the same text LoadData looks up with
				// FindStringExact.
				m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
			}
		}

		private void lstRegulatory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( !m_isLoading )
			{
				m_General.Regulatory = lstRegulatory.SelectedItem.ToString();
			}
		}

		private void sampleTimeTextBox_Leave( object sender, System.EventArgs e )
		{
			sampleTimeTextBox.Text = m_General.SampleTime.ToString( CultureInfo.CurrentCulture );
		}

		/// <summary>
		/// Same parse-and-flag pattern as the hold delta box, writing SampleTime.
		/// </summary>
		private void sampleTimeTextBox_TextChanged( object sender, System.EventArgs e )
		{
			try
			{
				if ( !m_isLoading )
				{
					m_General.SampleTime = Convert.ToInt32( sampleTimeTextBox.Text );
					ErrorProvider1.SetError( sampleTimeTextBox, "" );
				}
			} 
			catch
			{
				this.ErrorProvider1.SetIconAlignment ( sampleTimeTextBox, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( sampleTimeTextBox, "Value out of range" );
			}
		}

		/// <summary>
		/// Reapplies the tiling when the shared settings change, keeping the title in step with the
		/// constructor's initial values.
		/// </summary>
		private void SettingsChanged( object sender, EventArgs e )
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

/// <summary>
/// Setting Handled drops the key. With "1234567" in the box, an eighth digit is refused but
/// backspace still works. The check counts the whole text, so typing over a selection at the limit
/// is refused too.
/// </summary>
private void txtConsNbr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Limit to 7 characters, backspace is always allowed
			if ( e.KeyChar != '\b' && txtConsNbr.Text.Length >= CONS_NUMBER_LEN )
			{
				e.Handled = true;
			}
		}

private void txtConsNbr_Leave(object sender, System.EventArgs e)
		{
			this.txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
		}

		/// <summary>
		/// Each keystroke that leaves valid digits updates ConsecutiveNumber at once; otherwise the
		/// model keeps its prior value until Leave restores the text.
		/// </summary>
		private void txtConsNbr_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ( !m_isLoading )
				{
					m_General.ConsecutiveNumber = Convert.ToInt32( txtConsNbr.Text );
					ErrorProvider1.SetError( txtConsNbr, "" );
				}
			} 
			catch
			{
				this.ErrorProvider1.SetIconAlignment ( txtConsNbr, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtConsNbr, "Value out of range" );
			}
		}

		private void txtConsNbrStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Limit to 7 characters, backspace is always allowed
			if ( e.KeyChar != '\b' && txtConsNbrStart.Text.Length >= CONS_NUMBER_LEN )
			{
				e.Handled = true;
			}
		}

private void txtConsNbrStart_Leave(object sender, System.EventArgs e)
		{
			this.txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
		}

		/// <summary>
		/// Same pattern, writing ConsNumberStartup.
		/// </summary>
		private void txtConsNbrStart_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ( !m_isLoading )
				{
					m_General.ConsNumberStartup = Convert.ToInt32( txtConsNbrStart.Text );
					ErrorProvider1.SetError( txtConsNbrStart, "" );
				}
			} 
			catch
			{
				this.ErrorProvider1.SetIconAlignment ( txtConsNbrStart, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtConsNbrStart, "Value out of range" );
			}
		}

/// <summary>
/// The standby delay box shares the consecutive-number length limit.
/// </summary>
private void txtStandbyDelay_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Limit to 7 characters, backspace is always allowed
			if (e.KeyChar != '\b' && txtStandbyDelay.Text.Length >= CONS_NUMBER_LEN)
			{
				e.Handled = true;
			}
		}

		private void txtStandbyDelay_Leave(object sender, System.EventArgs e)
		{
			this.txtStandbyDelay.Text = m_General.StandbyDelay.ToString();
		}

		private void txtStandbyDelay_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ( !m_isLoading )
				{
					// Same parse-and-flag pattern, writing StandbyDelay.
					m_General.StandbyDelay = Convert.ToInt32( txtStandbyDelay.Text );
					ErrorProvider1.SetError( txtStandbyDelay, "" );
				}
			} 
			catch
			{
				this.ErrorProvider1.SetIconAlignment ( txtStandbyDelay, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtStandbyDelay, "Value out of range" );
			}
		}

		/// <summary>
		/// Uses UNIT_ID_LEN, which has the same value as CONS_NUMBER_LEN.
		/// </summary>
		private void txtUnitID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Limit to 7 characters, backspace is always allowed
			if ( e.KeyChar != '\b' && txtUnitID.Text.Length >= UNIT_ID_LEN )
			{
				e.Handled = true;
			}
		}

		private void txtUnitID_Leave(object sender, System.EventArgs e)
		{
			this.txtUnitID.Text = m_General.UnitID.ToString();
		}

		private void txtUnitID_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ( !m_isLoading )
				{
					// Same parse-and-flag pattern, writing UnitID.
					m_General.UnitID = Convert.ToInt32( txtUnitID.Text );
					ErrorProvider1.SetError( txtUnitID, "" );
				}
			} 
			catch
			{
				this.ErrorProvider1.SetIconAlignment ( txtUnitID, ErrorIconAlignment.MiddleLeft );
				ErrorProvider1.SetError( txtUnitID, "Value out of range" );
			}
		}

		#endregion

		#region LoadData()
		/// <summary>
		/// Fills every control from m_General. Lists are rebuilt from each HumanReadableArray and
		/// the current value is selected with FindStringExact, which ignores case and returns -1
		/// when nothing matches, leaving no selection.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;
			// Clearing first keeps repeated reloads from appending duplicate items.
			lstPowerup.Items.Clear();
			lstPowerup.Items.AddRange( m_General.PowerupModes.HumanReadableArray );
			lstPowerup.SelectedIndex = lstPowerup.FindStringExact( m_General.PowerupMode );

			this.txtStandbyDelay.Text = m_General.StandbyDelay.ToString();

			// "yes" in any letter case checks the box; every other value clears it.
			bool LastModeIsYes = m_General.LastMode.ToUpper() == "YES" ? true : false;
			this.chkLastMode.Checked = LastModeIsYes;

			this.displayModeList.Items.Clear();
			this.displayModeList.Items.AddRange( m_General.DisplayModes.HumanReadableArray );
			this.displayModeList.SelectedIndex = this.displayModeList.FindStringExact( m_General.DisplayMode );

			this.holdDeltaTextBox.Text = m_General.HoldDelta.ToString( CultureInfo.CurrentCulture );
			this.sampleTimeTextBox.Text = m_General.SampleTime.ToString( CultureInfo.CurrentCulture );

			this.txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
			this.txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
			this.txtUnitID.Text = m_General.UnitID.ToString();

			this.lstRegulatory.Items.Clear();
			this.lstRegulatory.Items.AddRange( m_General.Regulatorys.HumanReadableArray );
			lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact( m_General.Regulatory );
			// The flag is cleared only after every control is set, so later user edits reach the
			// model.
			m_isLoading = false;
		}
		#endregion


		#region Windows Code
		/// <summary>
		/// Non-null only while the text view is shown; SetView creates and disposes it.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;

		#region Dispose()
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// A new delegate for the same target and method compares equal, so this removes
				// the constructor's subscription and the settings object stops calling into a
				// disposed control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		#region Labels, Lists, and Controls
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		#endregion

		#region Tab 1 Controls
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Label label8;
		internal System.Windows.Forms.TextBox txtConsNbr;
		internal System.Windows.Forms.Label label9;
		internal System.Windows.Forms.TextBox txtConsNbrStart;
		internal System.Windows.Forms.ListBox lstRegulatory;
		internal System.Windows.Forms.Label label6;
		internal System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.ListBox lstPowerup;
		internal System.Windows.Forms.Label label7;
		internal System.Windows.Forms.GroupBox groupBox2;
		internal System.Windows.Forms.Label lblStandbyDelay;
		internal System.Windows.Forms.TextBox txtStandbyDelay;
		internal System.Windows.Forms.TextBox txtUnitID;
		internal System.Windows.Forms.Label label10;
		internal System.Windows.Forms.CheckBox chkLastMode;
		internal System.Windows.Forms.TextBox holdDeltaTextBox;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListBox displayModeList;
		internal System.Windows.Forms.TextBox sampleTimeTextBox;
		internal System.Windows.Forms.Label label3;
		#endregion
		/// <summary>
		/// Builds the layout and wires the handlers. The hold delta and sample time boxes get
		/// TextChanged and Leave but no KeyPress length limit.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			tabSections = new System.Windows.Forms.TabControl();
			TabPage1 = new System.Windows.Forms.TabPage();
			txtUnitID = new System.Windows.Forms.TextBox();
			label10 = new System.Windows.Forms.Label();
			groupBox2 = new System.Windows.Forms.GroupBox();
			sampleTimeTextBox = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			holdDeltaTextBox = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			displayModeList = new System.Windows.Forms.ListBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			chkLastMode = new System.Windows.Forms.CheckBox();
			txtStandbyDelay = new System.Windows.Forms.TextBox();
			lblStandbyDelay = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			lstPowerup = new System.Windows.Forms.ListBox();
			txtConsNbrStart = new System.Windows.Forms.TextBox();
			label9 = new System.Windows.Forms.Label();
			txtConsNbr = new System.Windows.Forms.TextBox();
			label8 = new System.Windows.Forms.Label();
			lstRegulatory = new System.Windows.Forms.ListBox();
			label6 = new System.Windows.Forms.Label();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			tabSections.SuspendLayout();
			TabPage1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox1.SuspendLayout();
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
			this.Panel1.Size = new System.Drawing.Size(504, 36);
			this.Panel1.TabIndex = 0;
			//
			// lblTitle
			//
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ( (System.Drawing.Image)( resources.GetObject("lblTitle.Image") ) );
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Program";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Panel2
			//
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			//
			// tabSections
			//
			tabSections.Controls.Add(TabPage1);
			tabSections.ItemSize = new System.Drawing.Size(49, 18);
			tabSections.Location = new System.Drawing.Point(4, 4);
			tabSections.Name = "tabSections";
			tabSections.SelectedIndex = 0;
			tabSections.Size = new System.Drawing.Size(484, 420);
			tabSections.TabIndex = 0;
			//
			// TabPage1
			//
			TabPage1.BackColor = System.Drawing.Color.Transparent;
			TabPage1.Controls.Add(txtUnitID);
			TabPage1.Controls.Add(label10);
			TabPage1.Controls.Add(groupBox2);
			TabPage1.Controls.Add(groupBox1);
			TabPage1.Controls.Add(txtConsNbrStart);
			TabPage1.Controls.Add(label9);
			TabPage1.Controls.Add(txtConsNbr);
			TabPage1.Controls.Add(label8);
			TabPage1.Controls.Add(lstRegulatory);
			TabPage1.Controls.Add(label6);
			TabPage1.Location = new System.Drawing.Point(4, 22);
			TabPage1.Name = "TabPage1";
			TabPage1.Size = new System.Drawing.Size(476, 394);
			TabPage1.TabIndex = 1;
			TabPage1.Text = "General";
			TabPage1.UseVisualStyleBackColor = true;
			//
			// txtUnitID
			//
			txtUnitID.Location = new System.Drawing.Point(20, 358);
			txtUnitID.Name = "txtUnitID";
			txtUnitID.Size = new System.Drawing.Size(152, 21);
			txtUnitID.TabIndex = 7;
			txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
			txtUnitID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitID_KeyPress);
			txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
			//
			// label10
			//
			label10.BackColor = System.Drawing.Color.Transparent;
			label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label10.Location = new System.Drawing.Point(20, 342);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(152, 16);
			label10.TabIndex = 6;
			label10.Text = "Unit ID";
			//
			// groupBox2
			//
			groupBox2.Controls.Add(sampleTimeTextBox);
			groupBox2.Controls.Add(label3);
			groupBox2.Controls.Add(holdDeltaTextBox);
			groupBox2.Controls.Add(label2);
			groupBox2.Controls.Add(label1);
			groupBox2.Controls.Add(displayModeList);
			groupBox2.Location = new System.Drawing.Point(244, 14);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(218, 214);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "Animal Weighing";
			//
			// sampleTimeTextBox
			//
			sampleTimeTextBox.Location = new System.Drawing.Point(111, 144);
			sampleTimeTextBox.Name = "sampleTimeTextBox";
			sampleTimeTextBox.Size = new System.Drawing.Size(86, 21);
			sampleTimeTextBox.TabIndex = 5;
			sampleTimeTextBox.TextChanged += new System.EventHandler(this.sampleTimeTextBox_TextChanged);
			sampleTimeTextBox.Leave += new System.EventHandler(this.sampleTimeTextBox_Leave);
			//
			// label3
			//
			label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label3.Location = new System.Drawing.Point(19, 148);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(86, 16);
			label3.TabIndex = 4;
			label3.Text = "Sample Time:";
			label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// holdDeltaTextBox
			//
			holdDeltaTextBox.Location = new System.Drawing.Point(111, 117);
			holdDeltaTextBox.Name = "holdDeltaTextBox";
			holdDeltaTextBox.Size = new System.Drawing.Size(86, 21);
			holdDeltaTextBox.TabIndex = 3;
			holdDeltaTextBox.TextChanged += new System.EventHandler(this.holdDeltaTextBox_TextChanged);
			holdDeltaTextBox.Leave += new System.EventHandler(this.holdDeltaTextBox_Leave);
			//
			// label2
			//
			label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label2.Location = new System.Drawing.Point(19, 121);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(86, 16);
			label2.TabIndex = 2;
			label2.Text = "Hold Delta:";
			label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// label1
			//
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label1.Location = new System.Drawing.Point(22, 26);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(140, 16);
			label1.TabIndex = 0;
			label1.Text = "Display Mode";
			//
			// displayModeList
			//
			displayModeList.IntegralHeight = false;
			displayModeList.Location = new System.Drawing.Point(22, 42);
			displayModeList.Name = "displayModeList";
			displayModeList.Size = new System.Drawing.Size(175, 52);
			displayModeList.TabIndex = 1;
			displayModeList.SelectedIndexChanged += new System.EventHandler(this.displayModeList_SelectedIndexChanged);
			//
			// groupBox1
			//
			groupBox1.Controls.Add(chkLastMode);
			groupBox1.Controls.Add(txtStandbyDelay);
			groupBox1.Controls.Add(lblStandbyDelay);
			groupBox1.Controls.Add(label7);
			groupBox1.Controls.Add(lstPowerup);
			groupBox1.Location = new System.Drawing.Point(12, 14);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(218, 214);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Operation";
			//
			// chkLastMode
			//
			chkLastMode.BackColor = System.Drawing.Color.Transparent;
			chkLastMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			chkLastMode.Location = new System.Drawing.Point(18, 168);
			chkLastMode.Name = "chkLastMode";
			chkLastMode.Size = new System.Drawing.Size(150, 16);
			chkLastMode.TabIndex = 0;
			chkLastMode.Text = "Resume Last Mode";
			chkLastMode.UseVisualStyleBackColor = false;
			chkLastMode.CheckedChanged += new System.EventHandler(this.chkLastMode_CheckedChanged);
			//
			// txtStandbyDelay
			//
			txtStandbyDelay.Location = new System.Drawing.Point(132, 118);
			txtStandbyDelay.Name = "txtStandbyDelay";
			txtStandbyDelay.Size = new System.Drawing.Size(62, 21);
			txtStandbyDelay.TabIndex = 3;
			txtStandbyDelay.TextChanged += new System.EventHandler(this.txtStandbyDelay_TextChanged);
			txtStandbyDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStandbyDelay_KeyPress);
			txtStandbyDelay.Leave += new System.EventHandler(this.txtStandbyDelay_Leave);
			//
			// lblStandbyDelay
			//
			lblStandbyDelay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			lblStandbyDelay.Location = new System.Drawing.Point(18, 120);
			lblStandbyDelay.Name = "lblStandbyDelay";
			lblStandbyDelay.Size = new System.Drawing.Size(112, 16);
			lblStandbyDelay.TabIndex = 2;
			lblStandbyDelay.Text = "Standby Mode Delay:";
			//
			// label7
			//
			label7.BackColor = System.Drawing.Color.Transparent;
			label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label7.Location = new System.Drawing.Point(18, 26);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(140, 16);
			label7.TabIndex = 0;
			label7.Text = "Powerup Mode";
			//
			// lstPowerup
			//
			lstPowerup.IntegralHeight = false;
			lstPowerup.Location = new System.Drawing.Point(18, 42);
			lstPowerup.Name = "lstPowerup";
			lstPowerup.Size = new System.Drawing.Size(142, 52);
			lstPowerup.TabIndex = 1;
			lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
			//
			// txtConsNbrStart
			//
			txtConsNbrStart.Location = new System.Drawing.Point(20, 258);
			txtConsNbrStart.Name = "txtConsNbrStart";
			txtConsNbrStart.Size = new System.Drawing.Size(152, 21);
			txtConsNbrStart.TabIndex = 3;
			txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
			txtConsNbrStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbrStart_KeyPress);
			txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
			//
			// label9
			//
			label9.BackColor = System.Drawing.Color.Transparent;
			label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label9.Location = new System.Drawing.Point(20, 244);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(152, 14);
			label9.TabIndex = 2;
			label9.Text = "Consecutive Number Start";
			//
			// txtConsNbr
			//
			txtConsNbr.Location = new System.Drawing.Point(20, 304);
			txtConsNbr.Name = "txtConsNbr";
			txtConsNbr.Size = new System.Drawing.Size(152, 21);
			txtConsNbr.TabIndex = 5;
			txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
			txtConsNbr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConsNbr_KeyPress);
			txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
			//
			// label8
			//
			label8.BackColor = System.Drawing.Color.Transparent;
			label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label8.Location = new System.Drawing.Point(20, 290);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(152, 14);
			label8.TabIndex = 4;
			label8.Text = "Consecutive Number";
			//
			// lstRegulatory
			//
			lstRegulatory.Font = new System.Drawing.Font("Tahoma", 8.25F);
			lstRegulatory.IntegralHeight = false;
			lstRegulatory.Location = new System.Drawing.Point(252, 262);
			lstRegulatory.Name = "lstRegulatory";
			lstRegulatory.Size = new System.Drawing.Size(168, 80);
			lstRegulatory.TabIndex = 9;
			lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
			//
			// label6
			//
			label6.BackColor = System.Drawing.Color.Transparent;
			label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
			label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			label6.Location = new System.Drawing.Point(252, 246);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(168, 18);
			label6.TabIndex = 8;
			label6.Text = "Regulatory";
			//
			// ErrorProvider1
			//
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.Icon = ( (System.Drawing.Icon)( resources.GetObject("ErrorProvider1.Icon") ) );
			//
			// GeneralControl
			//
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "GeneralControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			tabSections.ResumeLayout(false);
			TabPage1.ResumeLayout(false);
			TabPage1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
		#endregion Windows Code
	}
}
