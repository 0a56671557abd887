// From 085_EVTADORRevolutionrev120plus/src/commcontrol.cs (rev120plus), namespace renamed and fitted to this CommData: no RS-485 address, printer language, additional info or battery streaming, and its Protect list filled. The InterfaceHandler's Comm Ports screen; no rev120 part holds it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120
{
    #region CommControl

    public partial class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Global Variables	

		/// <summary>
		/// The CommData this screen edits. LoadData reads every list's current value from it, and
		/// each SelectedIndexChanged handler writes the chosen text straight back into it.
		/// </summary>
		private CommData m_Comm;
		/// <summary>
		/// Created by SetView only for a non-graphics view, and disposed when the graphics view
		/// returns. While it is null, the tab sections are the visible view.
		/// </summary>
		private RichTextBox m_rtfTextView;
		private AppSettings m_Settings;

		/// <summary>
		/// Set to true while LoadData fills the lists. Assigning SelectedIndex raises
		/// SelectedIndexChanged, and the handlers check this flag so they don't write a list's
		/// value back into m_Comm in the middle of a load.
		/// </summary>
		private bool m_isLoading = false;

		#endregion

		/// <summary>
		/// InitializeComponent has to run first, because the title label and the lists are created
		/// there. m_Comm is assigned just before LoadData, which reads from it.
		/// </summary>
		public CommControl(CommData CommObj): base()
		{

			//This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Load settings
			m_Settings = AppSettings.Create();

			// Register for settings changed event
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

			// Set the background
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			// The title background follows the application settings. SettingsChanged repeats these
			// two assignments when those settings change.
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			//Set Text Properties
			m_Comm = CommObj;
			LoadData();
		}

		/// <summary>
		/// Refills each list from the CommData's array of choices, then selects the entry whose
		/// text exactly matches the stored value. If the stored value is not among the choices,
		/// FindStringExact returns -1 and the list shows no selection.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;
			//EDP Port
			lstEDPBaud.Items.Clear();
			// The list is cleared first so that calling LoadData again does not append a second
			// copy of the choices. ReloadDefaults and GetFromIndicator both call it again.
			lstEDPBaud.Items.AddRange(m_Comm.EDPBaudRates.HumanReadableArray);
			// For example, if EDPBaud holds "9600" and that text is in the list, its index is
			// selected. A value such as "9601" would leave the list with no selection.
			lstEDPBaud.SelectedIndex = lstEDPBaud.FindStringExact(m_Comm.EDPBaud);
			lstEDPBits.Items.Clear();
			// The EDP and printer bit lists are filled from the same BitSettings array, but each
			// is matched against its own port's value.
			lstEDPBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			lstEDPBits.SelectedIndex = lstEDPBits.FindStringExact(m_Comm.EDPBits);
			lstEDPTerm.Items.Clear();
			lstEDPTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			lstEDPTerm.SelectedIndex = lstEDPTerm.FindStringExact(m_Comm.EDPTerminator);

			//Printer Port
			lstPRNBaud.Items.Clear();
			lstPRNBaud.Items.AddRange(m_Comm.PRNBaudRates.HumanReadableArray);
			lstPRNBaud.SelectedIndex = lstPRNBaud.FindStringExact(m_Comm.PRNBaud);
			lstPRNBits.Items.Clear();
			lstPRNBits.Items.AddRange(m_Comm.BitSettings.HumanReadableArray);
			lstPRNBits.SelectedIndex = lstPRNBits.FindStringExact(m_Comm.PRNBits);
			lstPRNTerm.Items.Clear();
			lstPRNTerm.Items.AddRange(m_Comm.Terminators.HumanReadableArray);
			lstPRNTerm.SelectedIndex = lstPRNTerm.FindStringExact(m_Comm.PRNTerminator);

			//General
			lstPrintDest.Items.Clear();
			lstPrintDest.Items.AddRange(m_Comm.PrintDestinations.HumanReadableArray);
			lstPrintDest.SelectedIndex = lstPrintDest.FindStringExact(m_Comm.PrintDestination);
			lstStream.Items.Clear();
			lstStream.Items.AddRange(m_Comm.Streams.HumanReadableArray);
			lstStream.SelectedIndex = lstStream.FindStringExact(m_Comm.Stream);
			lstStreamDelay.Items.Clear();
			lstStreamDelay.Items.AddRange(m_Comm.StreamDelays.HumanReadableArray);
			lstStreamDelay.SelectedIndex = lstStreamDelay.FindStringExact(m_Comm.StreamDelay);
			lstProtect.Items.Clear();
			lstProtect.Items.AddRange(m_Comm.Protects.HumanReadableArray);
			lstProtect.SelectedIndex = lstProtect.FindStringExact(m_Comm.Protect);

			//Common
			lstEDPEcho.Items.Clear();
			lstEDPEcho.Items.AddRange(m_Comm.EDPEchoList.HumanReadableArray);
			lstEDPEcho.SelectedIndex = lstEDPEcho.FindStringExact(m_Comm.EDPEcho);

			// Only from this point do list changes count as user edits that update m_Comm.
			m_isLoading = false;

		}
		/// <summary>
		/// Passed to SendToIndicator as the download error callback, and returns false for every
		/// command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
		#region Events

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;	
		}

		#region EDP Port
		/// <summary>
		/// Stores the item's display text, which is the same form that LoadData matched against.
		/// </summary>
		private void lstEDPBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(!m_isLoading)
			{
				m_Comm.EDPBaud = lstEDPBaud.SelectedItem.ToString();
			}
		}

		private void lstEDPBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(!m_isLoading)
			{
				m_Comm.EDPBits = lstEDPBits.SelectedItem.ToString();
			}
		}

		private void lstEDPTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.EDPTerminator = lstEDPTerm.SelectedItem.ToString();
			}
		}
		#endregion EDP Port

		#region Printer Port
		

		/// <summary>
		/// Listed under the printer port, but writes the general Stream setting.
		/// </summary>
		private void lstStream_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(!m_isLoading)
			{
				m_Comm.Stream = lstStream.SelectedItem.ToString();
			}
		}

		private void lstPRNBaud_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(!m_isLoading)
			{
				m_Comm.PRNBaud = lstPRNBaud.SelectedItem.ToString();
			}
		}

		private void lstPRNBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(!m_isLoading)
			{
				m_Comm.PRNBits = lstPRNBits.SelectedItem.ToString();
			}
		}

		private void lstPRNTerm_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(!m_isLoading)
			{
				m_Comm.PRNTerminator = lstPRNTerm.SelectedItem.ToString();
			}
		}
		#endregion Printer Port

		#region General

		private void lstPrintDest_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.PrintDestination = lstPrintDest.SelectedItem.ToString();
			}
		}

		private void lstStreamDelay_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.StreamDelay = lstStreamDelay.SelectedItem.ToString();
			}
		}

		private void lstProtect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				m_Comm.Protect = lstProtect.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Unlike the other handlers, this one reads the list's Text, also returns when m_Comm is
		/// null, and catches an exception from the EDPEcho setter.
		/// </summary>
		private void lstEDPEcho_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_isLoading || m_Comm == null)
				return;
			try
			{
				m_Comm.EDPEcho = lstEDPEcho.Text;
				// An empty message removes any error mark that an earlier rejected choice left on
				// the list.
				ErrorProvider1.SetError(lstEDPEcho, "");
			}
			catch
			{
				// If the setter throws, the error provider marks the list with "Invalid
				// Selection".
				ErrorProvider1.SetError(lstEDPEcho, "Invalid Selection");
			}
		}


		#endregion General

		#endregion Events

		#region IChildView Members

		/// <summary>
		/// The graphics view shows the tab sections. Any other view hides them and shows a
		/// RichTextBox filled with m_Comm's text view data. Layout is suspended so the swap is
		/// redrawn once.
		/// </summary>
		void	IChildView.SetView(ChildViewType newView)
		{
			//suspend redrawing layout
			this.SuspendLayout();

			if(newView == ChildViewType.ControllerGraphics)
			{
				// Deselect the text ones
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// Remove it from the display and destroy the control
					Panel2.Controls.Remove(m_rtfTextView);
					// The control is removed from Panel2 before it is disposed. The field is then
					// set to null, so the next text view is built again and reads the data as it
					// is at that time.
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				this.tabSections.Visible = true;
			}
			else
			{
				// The text view is built only when it is absent, so asking for a text view again
				// while one is shown does not refresh its text.
				if(m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);

					// Refresh the data...
					string data = m_Comm.GetTextViewData();
			
					m_rtfTextView.Text = data;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
		
			//resume layout
			this.ResumeLayout(true);
		}
		#endregion		


		#region IReloadDefaults Members
		
		/// <summary>
		/// m_Comm is reset to its defaults first. LoadData then shows those defaults in the lists.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Comm).ReloadDefaults();
			LoadData();
		}
		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Printing is delegated entirely to the CommData.
			return ((IChildPrint)m_Comm).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback d = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			// The send itself is done by the CommData, which receives this screen's error
			// callback.
			return m_Comm.SendToIndicator(indicatorComm, d);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// LoadData runs whether or not the read succeeded, so the lists show whatever m_Comm
			// holds afterwards.
			bool success = m_Comm.GetFromIndicator(indicatorComm);
			LoadData();
			return success;
		}

		#endregion

		#region IClipboard Members

		void IClipboard.Cut()
		{
			// Each clipboard command acts only when the focused control derives from TextBoxBase,
			// as the text view's RichTextBox does.
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase textBoxBase = (System.Windows.Forms.TextBoxBase)this.ActiveControl;

				// Cut and Copy need a non-empty selection, and CanCut and CanCopy apply the same
				// test.
				if(textBoxBase.SelectionLength > 0)
				{
					textBoxBase.Cut();
				}
			}
		}
		void IClipboard.Copy()
		{
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase textBoxBase = (System.Windows.Forms.TextBoxBase)this.ActiveControl;

				if(textBoxBase.SelectionLength > 0)
				{
					textBoxBase.Copy();
				}
			}
		}
		void IClipboard.Paste()
		{
			// Paste also requires text on the clipboard.
			if( this.ActiveControl is System.Windows.Forms.TextBoxBase && Clipboard.ContainsText())
			{
				((System.Windows.Forms.TextBoxBase)this.ActiveControl).Paste();
			}
		}
		void IClipboard.Undo()
		{
			if(this.ActiveControl is System.Windows.Forms.TextBoxBase)
			{
				System.Windows.Forms.TextBoxBase textBoxBase = (System.Windows.Forms.TextBoxBase)this.ActiveControl;

				if(textBoxBase.CanUndo)
				{
					textBoxBase.Undo();
				}
			}
		}
		bool IClipboard.CanCut
		{
			get
			{
				return (this.ActiveControl is System.Windows.Forms.TextBoxBase && ((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}
		bool IClipboard.CanCopy
		{
			get
			{
				return (this.ActiveControl is System.Windows.Forms.TextBoxBase && ((System.Windows.Forms.TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}
		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike Paste, this check ignores which control has focus and looks only at
				// whether the clipboard holds text.
				return (System.Windows.Forms.Clipboard.ContainsText());
			}
		}
		bool IClipboard.CanUndo
		{
			get
			{
				// True only when the focused control is a TextBoxBase that has an edit it can
				// undo.
				return (this.ActiveControl is System.Windows.Forms.TextBoxBase && ((System.Windows.Forms.TextBoxBase)this.ActiveControl).CanUndo);
			}
		}

		#endregion
	}
	#endregion
}
