/*
 * Edits a GeneralData object through a tabbed form and passes printing, default reloading and
 * indicator transfer on to that same object. LoadData copies every value from m_General into the
 * controls while m_isLoading is set, so the change events it triggers don't write back. After
 * that, each list or text box change handler writes the new value straight into m_General. Text
 * boxes show "Value out of range" on bad input, and on Leave they redisplay the last stored value.
 * SetView swaps the tab pages for a text box built from the data's text view.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev390.animalweigh{
	public partial class GeneralControl : UserControl, Interfaces.IChildView, Interfaces.IReloadDefaults, Interfaces.IChildPrint, Interfaces.IClipboard, Interfaces.IChildSync {
		/// <summary>
		/// The data object being edited; change handlers write into it, and print, reload and
		/// indicator calls are all passed on to it.
		/// </summary>
		private GeneralData m_General;
		/// <summary>
		/// Exists only while a non-graphics view is shown; null means the tab pages are visible.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView=null;

		private AppSettings m_Settings;
		/// <summary>
		/// True while LoadData fills the controls, so the SelectedIndexChanged and TextChanged
		/// events raised by that filling leave m_General untouched.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Maximum text length the KeyPress handlers accept before blocking further keys other than
		/// backspace.
		/// </summary>
		private const int CONS_NUMBER_LEN = 7;
		private const int UNIT_ID_LEN = 7;
		#region Windows Form Designer generated code
		
		
		/// <summary>
		/// InitializeComponent must run first because lblTitle is set right after it, and m_General
		/// must be assigned before LoadData, which reads from it.
		/// </summary>
		public GeneralControl(GeneralData GeneralObj): base() {
			
			//This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);

            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			//Add any initialization after the InitializeComponent() call
			m_General = GeneralObj;
			LoadData();
		}
		
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// Removing with a new delegate still unsubscribes, because delegates compare equal
				// when their target and method match; this drops the settings object's reference
				// to this control.
				this.m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		//Required by the Windows.Forms Form Designer
		private System.ComponentModel.IContainer components = null;

		#endregion 

		/// <summary>
		/// Each list is cleared, refilled from its HumanReadableArray and then selected by
		/// FindStringExact on the stored string. If the stored value is not in the list,
		/// FindStringExact returns -1 and the list shows no selection. LastMode is checked only
		/// when it equals "YES" ignoring case.
		/// </summary>
		void LoadData(){
			m_isLoading = true;

			lstPowerup.Items.Clear();
			lstPowerup.Items.AddRange(m_General.PowerupModes.HumanReadableArray);
			lstPowerup.SelectedIndex = lstPowerup.FindStringExact(m_General.PowerupMode);
			txtStandbyDelay.Text = m_General.StandbyDelay.ToString();
			chkLastMode.Checked = ( m_General.LastMode.ToUpper()=="YES" ) ? true : false;
			
			this.lstCountMode.Items.Clear();
			this.lstCountMode.Items.AddRange(m_General.CountModes.HumanReadableArray);
			this.lstCountMode.SelectedIndex = this.lstCountMode.FindStringExact(m_General.CountMode);
			
			this.lstSampleSize.Items.Clear();
			this.lstSampleSize.Items.AddRange(m_General.SampleSizes.HumanReadableArray);
			this.lstSampleSize.SelectedIndex = this.lstSampleSize.FindStringExact(m_General.SampleSize);

			txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
			txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
			txtUnitID.Text = m_General.UnitID.ToString();

			lstRegulatory.Items.Clear();
            lstRegulatory.Items.AddRange(m_General.Regulatorys.HumanReadableArray);
            lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.Regulatory);


            lstAnimalMode.Items.Clear();
            lstAnimalMode.Items.AddRange(m_General.AnimalModeList.HumanReadableArray);
            lstAnimalMode.SelectedIndex = lstAnimalMode.FindStringExact(m_General.AnimalMode);
            lstAutoPrint.Items.Clear();
            lstAutoPrint.Items.AddRange(m_General.AutoPrintList.HumanReadableArray);
            lstAutoPrint.SelectedIndex = lstAutoPrint.FindStringExact(m_General.AutoPrint);
            lstWeighMode.Items.Clear();
            lstWeighMode.Items.AddRange(m_General.WeighModeList.HumanReadableArray);
            lstWeighMode.SelectedIndex = lstWeighMode.FindStringExact(m_General.WeighMode);
            txtSampleTime.Text = m_General.SampleTime.ToString();
            txtDisplayTime.Text = m_General.DisplayTime.ToString();
			m_isLoading = false;
		}

		#region Event handlers

		bool DownloadScreenErrHandler(string Command){
			//Return value tells SendToIndicator whether to stop (true) or continue (false)
			//on error
			return false; //continue despite errors
		}

		/// <summary>
		/// Passing an empty message clears the error icon on that control.
		/// </summary>
		void SetError(Control control, string errorMessage){
			ErrorProvider1.SetError(control, errorMessage);
		}
		#endregion
		#region IChildView implementation
		/// <summary>
		/// Switching to ControllerGraphics removes and disposes the text box and shows the tabs
		/// again. Any other view builds the text box once from GetTextViewData; if one already
		/// exists it is left as is, so its text is not refreshed.
		/// </summary>
		void Interfaces.IChildView.SetView( Interfaces.ChildViewType newView ) {
			this.SuspendLayout();
			if ( newView == Interfaces.ChildViewType.ControllerGraphics ){
				if ( m_rtfTextView!=null ){
					m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				this.tabSections.Visible = true;
			}else{
				if (m_rtfTextView==null){
					this.tabSections.Visible = false;
					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					this.Panel2.Controls.Add(m_rtfTextView);
					string sTextView = m_General.GetTextViewData();
					m_rtfTextView.Text = sTextView;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		#endregion 
		#region IReloadDefaults implementation
		/// <summary>
		/// The data is reset first and the controls are then reloaded, so the screen matches the
		/// new defaults.
		/// </summary>
		void Interfaces.IReloadDefaults.ReloadDefaults(){
			((Interfaces.IReloadDefaults)m_General).ReloadDefaults();
			LoadData();			
		}
		#endregion 
		#region IChildPrint
		string Interfaces.IChildPrint.GetPrintData( Interfaces.IPrintController pc ){
			return ((Interfaces.IChildPrint)m_General).GetPrintData( pc );
		}
		#endregion 
		#region IChildSync interface
		bool Interfaces.IChildSync.SendToIndicator( Interfaces.IIndicatorComm indicatorComm ) {
			DownloadErrorHandlerCallback downloadHandler = new DownloadErrorHandlerCallback( DownloadScreenErrHandler );
			return m_General.SendToIndicator( indicatorComm, downloadHandler );
		}

		/// <summary>
		/// LoadData runs whether or not data was received, redisplaying whatever m_General now
		/// holds.
		/// </summary>
		bool Interfaces.IChildSync.GetFromIndicator( Interfaces.IIndicatorComm indicatorComm ) {
			bool gotData = m_General.GetFromIndicator( indicatorComm);
			LoadData();
			return gotData;
		}
		#endregion 
		#region IClipboard interface
		/// <summary>
		/// The clipboard members act only when the focused control is a TextBoxBase; Cut and Copy
		/// also need a non-empty selection, otherwise nothing happens.
		/// </summary>
		void Interfaces.IClipboard.Cut(){
			if ( this.ActiveControl is TextBoxBase ){
				TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
				if ( textbox.SelectionLength>0){
					textbox.Cut();
				}
			}
		}
		void Interfaces.IClipboard.Copy(){
			if ( this.ActiveControl is TextBoxBase ){
				TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
				if ( textbox.SelectionLength>0){
					textbox.Copy();
				}
			}
		}
		void Interfaces.IClipboard.Paste(){
			if ( this.ActiveControl is TextBoxBase ){
				if ( Clipboard.ContainsText() ) {
					((TextBoxBase)this.ActiveControl).Paste();
				}
			}
		}
		void Interfaces.IClipboard.Undo(){
			if ( this.ActiveControl is TextBoxBase ){
				TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
				if ( textbox.CanUndo){
					textbox.Undo();
				}
			}
		}

		bool Interfaces.IClipboard.CanCut{
			get{
				if ( this.ActiveControl is TextBoxBase ){
					TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
					return (textbox.SelectionLength>0);
				}else{
					return false;
				}
			}
		}
		bool Interfaces.IClipboard.CanCopy{
			get{
				if ( this.ActiveControl is TextBoxBase ){
					TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
					return (textbox.SelectionLength>0);
				}else{
					return false;
				}
			}
		}
		/// <summary>
		/// Unlike Paste, this looks only at the clipboard and not at the focused control, so it can
		/// return true while Paste would do nothing.
		/// </summary>
		bool Interfaces.IClipboard.CanPaste{
			get{
				return (Clipboard.ContainsText());
			}
		}
		bool Interfaces.IClipboard.CanUndo{
			get{
				if ( this.ActiveControl is TextBoxBase ){
					TextBoxBase textbox = (TextBoxBase)this.ActiveControl;
					return (textbox.CanUndo);
				}else{
					return false;
				}
			}
		}
		#endregion 


		private void SettingsChanged(object sender, EventArgs e) {
            this.lblTitle.TileImage = m_Settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// The stored value is the display string itself, which is the same string LoadData later
		/// matches with FindStringExact.
		/// </summary>
		private void lstPowerup_SelectedIndexChanged(object sender, System.EventArgs e){
			if (!m_isLoading){
				m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
			}
		}
		/// <summary>
		/// The text is parsed with the current culture. On success the value is stored and the
		/// error cleared. Empty, non-numeric or out-of-int-range text throws, shows the error and
		/// leaves the stored value as it was.
		/// </summary>
		private void txtConsNbrStart_TextChanged(object sender, System.EventArgs e){
			try{
				if (!m_isLoading){
					m_General.ConsNumberStartup = Convert.ToInt32(txtConsNbrStart.Text,CultureInfo.CurrentCulture);
					SetError(txtConsNbrStart,"");
				}
			}
			catch {
				SetError(txtConsNbrStart,"Value out of range");
			}
		}
		/// <summary>
		/// Rewrites the box from the stored value: typing "1", "12", "12a" stores 12, and leaving
		/// shows "12". Setting Text fires TextChanged again, which re-parses and clears the error
		/// icon.
		/// </summary>
		private void txtConsNbrStart_Leave(object sender, System.EventArgs e){
			this.txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
		}
		/// <summary>
		/// Once the text reaches CONS_NUMBER_LEN characters, every key except backspace (char 8) is
		/// swallowed. Digits are not enforced here; TextChanged rejects non-numeric text.
		/// </summary>
		private void txtConsNbrStart_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
			if ((e.KeyChar != 8) && (txtConsNbrStart.Text.Length >= CONS_NUMBER_LEN) )	{
				e.Handled=true;
			}
		}
		private void txtConsNbr_TextChanged(object sender, System.EventArgs e){
			try{
				if (!m_isLoading){
					m_General.ConsecutiveNumber = Convert.ToInt32(txtConsNbr.Text,CultureInfo.CurrentCulture);
					SetError(txtConsNbr,"");
				}
			}
			catch {
				SetError(txtConsNbr,"Value out of range");
			}
		}

		private void txtConsNbr_Leave(object sender, System.EventArgs e){
			this.txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
		}

		private void txtConsNbr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
			if ((e.KeyChar != 8) && (txtConsNbr.Text.Length >= CONS_NUMBER_LEN) )	{
				e.Handled=true;
			}
		}
		private void lstRegulatory_SelectedIndexChanged(object sender, System.EventArgs e){
			if (!m_isLoading){
				m_General.Regulatory = lstRegulatory.SelectedItem.ToString();
			}
		}
		private void txtUnitID_TextChanged(object sender, System.EventArgs e){
			try{
				if (!m_isLoading){
					m_General.UnitID = Convert.ToInt32(txtUnitID.Text,CultureInfo.CurrentCulture);
					SetError(txtUnitID,"");
				}
			}
			catch {
				SetError(txtUnitID,"Value out of range");
			}
		}

		private void txtUnitID_Leave(object sender, System.EventArgs e){
			this.txtUnitID.Text = m_General.UnitID.ToString();
		}

		private void txtUnitID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
			if ((e.KeyChar != 8) && (txtUnitID.Text.Length >= UNIT_ID_LEN) )	{
				e.Handled=true;
			}
		}
		private void txtStandbyDelay_TextChanged(object sender, System.EventArgs e){
			try{
				if (!m_isLoading){
					m_General.StandbyDelay = Convert.ToInt32(txtStandbyDelay.Text,CultureInfo.CurrentCulture);
					SetError(txtStandbyDelay,"");
				}
			}
			catch {
				SetError(txtStandbyDelay,"Value out of range");
			}
		}
		private void txtStandbyDelay_Leave(object sender, System.EventArgs e){
			this.txtStandbyDelay.Text = m_General.StandbyDelay.ToString();
		}
		private void txtStandbyDelay_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
			// The literal 7 sets the same length limit as the two named constants.
			if ((e.KeyChar != 8) && (txtStandbyDelay.Text.Length >= 7) )	{
				e.Handled=true;
			}
		}
		/// <summary>
		/// Checked converts to 1 and unchecked to 0, and that number indexes
		/// LastModes.HumanReadableArray. Unchecked stores element 0 and checked stores element 1.
		/// </summary>
		private void chkLastMode_CheckedChanged(object sender, System.EventArgs e){
			if (!m_isLoading){
				int iIndex = Convert.ToInt32(this.chkLastMode.Checked);
				m_General.LastMode = m_General.LastModes.HumanReadableArray[iIndex];
			}
		}
		private void lstCountMode_SelectedIndexChanged(object sender, System.EventArgs e){
			if (!m_isLoading){
				m_General.CountMode = lstCountMode.SelectedItem.ToString();
			}
		}
		private void lstSampleSize_SelectedIndexChanged(object sender, System.EventArgs e){
			if (!m_isLoading){
				m_General.SampleSize = lstSampleSize.SelectedItem.ToString();
			}
        }

        /// <summary>
        /// For a ListBox, Text returns the selected item's text, the same string
        /// SelectedItem.ToString gives in the handlers above.
        /// </summary>
        private void lstAnimalMode_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading) {
                m_General.AnimalMode = lstAnimalMode.Text;
            }
        }

        private void lstAutoPrint_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading) {
                m_General.AutoPrint = lstAutoPrint.Text;
            }
        }

        private void lstWeighMode_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_isLoading) {
                m_General.WeighMode = lstWeighMode.Text;
            }
        }

        /// <summary>
        /// Sample and display times have no KeyPress length limit; only the parse in TextChanged
        /// checks them.
        /// </summary>
        private void txtSampleTime_TextChanged(object sender, EventArgs e) {
            try {
                if (!m_isLoading) {
                    m_General.SampleTime = Convert.ToInt32(txtSampleTime.Text, CultureInfo.CurrentCulture);
                    SetError(txtSampleTime, "");
                }
            }
            catch {
                SetError(txtSampleTime, "Value out of range");
            }
        }

        private void txtSampleTime_Leave(object sender, EventArgs e) {
             this.txtSampleTime.Text = m_General.SampleTime.ToString();
        }

        /// <summary>
        /// As with the other Leave handlers, invalid text reverts to the last value stored in
        /// m_General.
        /// </summary>
        private void txtDisplayTime_Leave(object sender, EventArgs e) {
            this.txtDisplayTime.Text = m_General.DisplayTime.ToString();
        }

        private void txtDisplayTime_TextChanged(object sender, EventArgs e) {
            try {
                if (!m_isLoading) {
                    m_General.DisplayTime = Convert.ToInt32(txtDisplayTime.Text, CultureInfo.CurrentCulture);
                    SetError(txtDisplayTime, "");
                }
            }
            catch {
                SetError(txtDisplayTime, "Value out of range");
            }
        }
	}
}
