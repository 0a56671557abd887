/*
 * A WinForms user control that edits serial-port and host communication settings held in a
 * CommData object, shown on four port tabs and a General tab. The constructor builds the controls,
 * subscribes to shared AppSettings for the title tile image, keeps the CommData reference and
 * calls LoadData. LoadData fills every list from CommData's HumanReadableArray lists and selects
 * the stored value, with m_isLoading raised so the change handlers do not write anything back.
 * Outside loading, each handler pushes the user's choice straight into the matching CommData
 * property. Indicator transfer, defaults and printing are all handed to CommData, and the lists
 * are reloaded after any operation that can replace its data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revlaserlt;

namespace EVTADOR.Revolution.Communications.revlaserlt
{
	public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Every value shown and edited goes through this object: LoadData reads it, the change
		/// handlers write to it, and the indicator, defaults and print members delegate to it.
		/// </summary>
		private CommData m_comm;
		/// <summary>
		/// Acts as the view-state flag: it is null while the tab view is shown and holds the
		/// RichTextBox only while the text view is active.
		/// </summary>
		private TextBoxBase m_rtfTextView;
		/// <summary>
		/// Set only for the duration of LoadData. Clearing items and setting SelectedIndex or Text
		/// raises the change events, and without this guard those events would write partly loaded
		/// values back into m_comm.
		/// </summary>
		private bool m_isLoading = false;
		/// <summary>
		/// Subscribed in the constructor and unsubscribed in Dispose, so both places must change
		/// together.
		/// </summary>
		private AppSettings m_settings;
		private System.Windows.Forms.ListBox portOneEchoList;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox portOneStopBitsList;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox portOneDataBitsList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox portOneBaudRateList;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Panel Panel2;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.ListBox portTwoEchoList;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox portTwoStopBitsList;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox portTwoDataBitsList;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox portTwoBaudRateList;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListBox portThreeEchoList;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ListBox portThreeStopBitsList;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ListBox portThreeDataBitsList;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ListBox portThreeBaudRateList;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ListBox portFourEchoList;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ListBox portFourStopBitsList;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ListBox portFourDataBitsList;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ListBox portFourBaudRateList;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ListBox daisyChainPortList;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ListBox keyPressDestinationPortList;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListBox hostPortList;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox hostAddressTextBox;
		private System.Windows.Forms.Label label20;
		/// <summary>
		/// ErrorProvider1 is created with this container, so disposing the container in Dispose
		/// also disposes it.
		/// </summary>
		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

		/// <summary>
		/// The order of steps matters. InitializeComponent must run before lblTitle is touched, and
		/// m_comm must be assigned before LoadData, which reads it.
		/// </summary>
		public CommControl(CommData commData)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// get our shared settings, set the background image, and register for notifications
			m_settings = AppSettings.Create();
			// This subscription is paired with the removal in Dispose. Without that removal, the
			// settings object would keep referencing this control after it is closed.
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			this.lblTitle.TileImage = m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_settings.TileImageIndex;

			// keep a copy of the object
			m_comm = commData;

			// then load our data into the controls
			this.LoadData();
		}

		// Load our local data into the controls
		private void LoadData()
		{
			// set the m_isLoading to prevent the update events from firing off
			m_isLoading = true;

			// baud rates
			portOneBaudRateList.Items.Clear();
			portOneBaudRateList.Items.AddRange(this.m_comm.BaudRatesList.HumanReadableArray);
			// FindStringExact matches case-insensitively and returns ListBox.NoMatches (-1) when
			// the stored string is not in the list. Setting SelectedIndex to -1 leaves nothing
			// selected. For example, if the stored baud is not among the human-readable items, the
			// list shows no selection rather than throwing.
			portOneBaudRateList.SelectedIndex = portOneBaudRateList.FindStringExact(m_comm.PortOneBaud);

			// data bits
			portOneDataBitsList.Items.Clear();
			portOneDataBitsList.Items.AddRange(this.m_comm.DataBitsList.HumanReadableArray);
			portOneDataBitsList.SelectedIndex = portOneDataBitsList.FindStringExact(m_comm.PortOneDataBits);

			// echo
			portOneEchoList.Items.Clear();
			portOneEchoList.Items.AddRange(this.m_comm.EchoList.HumanReadableArray);
			portOneEchoList.SelectedIndex = portOneEchoList.FindStringExact(m_comm.PortOneEcho);

			// stop bits
			portOneStopBitsList.Items.Clear();
			portOneStopBitsList.Items.AddRange(this.m_comm.StopBitsList.HumanReadableArray);
			portOneStopBitsList.SelectedIndex = portOneStopBitsList.FindStringExact(m_comm.PortOneStopBits);

			// baud rates
			portTwoBaudRateList.Items.Clear();
			portTwoBaudRateList.Items.AddRange(this.m_comm.BaudRatesList.HumanReadableArray);
			portTwoBaudRateList.SelectedIndex = portTwoBaudRateList.FindStringExact(m_comm.PortTwoBaud);

			// data bits
			portTwoDataBitsList.Items.Clear();
			portTwoDataBitsList.Items.AddRange(this.m_comm.DataBitsList.HumanReadableArray);
			portTwoDataBitsList.SelectedIndex = portTwoDataBitsList.FindStringExact(m_comm.PortTwoDataBits);

			// echo
			portTwoEchoList.Items.Clear();
			portTwoEchoList.Items.AddRange(this.m_comm.EchoList.HumanReadableArray);
			portTwoEchoList.SelectedIndex = portTwoEchoList.FindStringExact(m_comm.PortTwoEcho);

			// stop bits
			portTwoStopBitsList.Items.Clear();
			portTwoStopBitsList.Items.AddRange(this.m_comm.StopBitsList.HumanReadableArray);
			portTwoStopBitsList.SelectedIndex = portTwoStopBitsList.FindStringExact(m_comm.PortTwoStopBits);

			// baud rates
			portThreeBaudRateList.Items.Clear();
			portThreeBaudRateList.Items.AddRange(this.m_comm.BaudRatesList.HumanReadableArray);
			portThreeBaudRateList.SelectedIndex = portThreeBaudRateList.FindStringExact(m_comm.PortThreeBaud);

			// data bits
			portThreeDataBitsList.Items.Clear();
			portThreeDataBitsList.Items.AddRange(this.m_comm.DataBitsList.HumanReadableArray);
			portThreeDataBitsList.SelectedIndex = portThreeDataBitsList.FindStringExact(m_comm.PortThreeDataBits);

			// echo
			portThreeEchoList.Items.Clear();
			portThreeEchoList.Items.AddRange(this.m_comm.EchoList.HumanReadableArray);
			portThreeEchoList.SelectedIndex = portThreeEchoList.FindStringExact(m_comm.PortThreeEcho);

			// stop bits
			portThreeStopBitsList.Items.Clear();
			portThreeStopBitsList.Items.AddRange(this.m_comm.StopBitsList.HumanReadableArray);
			portThreeStopBitsList.SelectedIndex = portThreeStopBitsList.FindStringExact(m_comm.PortThreeStopBits);

			// baud rates
			portFourBaudRateList.Items.Clear();
			portFourBaudRateList.Items.AddRange(this.m_comm.BaudRatesList.HumanReadableArray);
			portFourBaudRateList.SelectedIndex = portFourBaudRateList.FindStringExact(m_comm.PortFourBaud);

			// data bits
			portFourDataBitsList.Items.Clear();
			portFourDataBitsList.Items.AddRange(this.m_comm.DataBitsList.HumanReadableArray);
			portFourDataBitsList.SelectedIndex = portFourDataBitsList.FindStringExact(m_comm.PortFourDataBits);

			// echo
			portFourEchoList.Items.Clear();
			portFourEchoList.Items.AddRange(this.m_comm.EchoList.HumanReadableArray);
			portFourEchoList.SelectedIndex = portFourEchoList.FindStringExact(m_comm.PortFourEcho);

			// stop bits
			portFourStopBitsList.Items.Clear();
			portFourStopBitsList.Items.AddRange(this.m_comm.StopBitsList.HumanReadableArray);
			portFourStopBitsList.SelectedIndex = portFourStopBitsList.FindStringExact(m_comm.PortFourStopBits);
			
			// daisy chain
			daisyChainPortList.Items.Clear();
			// The daisy-chain, host-port and key-press lists each take their items from their own
			// CommData list, unlike the four port tabs, which share the baud, data-bit, echo and
			// stop-bit lists.
			daisyChainPortList.Items.AddRange(this.m_comm.DaisyChainPortList.HumanReadableArray);
			daisyChainPortList.SelectedIndex = daisyChainPortList.FindStringExact(m_comm.DaisyChainPort);

			hostPortList.Items.Clear();
			hostPortList.Items.AddRange(this.m_comm.HostPortList.HumanReadableArray);
			hostPortList.SelectedIndex = hostPortList.FindStringExact(m_comm.HostPort);

			keyPressDestinationPortList.Items.Clear();
			keyPressDestinationPortList.Items.AddRange(this.m_comm.KeyPressPortDestinationList.HumanReadableArray);
			keyPressDestinationPortList.SelectedIndex = keyPressDestinationPortList.FindStringExact(m_comm.KeyPressPortDestination);

			// The text is assigned while m_isLoading is still true, so
			// hostAddressTextBox_TextChanged neither parses it nor changes its background colour.
			hostAddressTextBox.Text = m_comm.HostAddress.ToString();

			// and clear the m_isLoading
			m_isLoading = false;
		}

		#region IChildView

		// so we can change between the chart view or the text view.
		void IChildView.SetView(ChildViewType newView)
		{
			// ResumeLayout sits in the finally block so that layout resumes even if
			// GetTextViewData or control creation throws.
			this.SuspendLayout();
			try
			{
				// if switching to chart view, then get rid of our text view and show the tab section
				if (newView == ChildViewType.ControllerGraphics)
				{
					// When no text view exists, this branch only makes the tabs visible, so
					// repeated calls for the graphics view are harmless.
					if (m_rtfTextView != null)
					{
						// hide it first, then remove it
						m_rtfTextView.Visible = false;
						// The text box is removed from Panel2 before Dispose. The field is then
						// nulled so the next switch to text view builds a fresh box.
						Panel2.Controls.Remove(m_rtfTextView);
						m_rtfTextView.Dispose();
						m_rtfTextView = null;
					}
					// show the tab control
					tabSections.Visible = true;
				}
				else
				{
					// Any view other than ControllerGraphics takes this path. If a text view
					// already exists, nothing changes, so its text stays as it was when the box
					// was created.
					if (m_rtfTextView == null)
					{
						// hide the tab control
						tabSections.Visible = false;
						
						// create and show our text view
						m_rtfTextView = new RichTextBox();
						m_rtfTextView.Dock = DockStyle.Fill;
						((RichTextBox)m_rtfTextView).BorderStyle = BorderStyle.None;
						Panel2.Controls.Add(m_rtfTextView);
						
						// get our text view and display it.
						string textData = m_comm.GetTextViewData();
						// The text is a snapshot. Later edits made through the lists are not
						// reflected until the view is switched away and back.
						m_rtfTextView.Text = textData;

						// set the background color and show it.
						m_rtfTextView.BackColor = SystemColors.Window;
						m_rtfTextView.Visible = true;
					}
				}
			}
			finally
			{
				this.ResumeLayout(true);
			}
		}

		
		#endregion

		#region Update Controls

		// update an indicator with our data.  Return true if successful.
		public bool SendToIndicator(IIndicatorComm IndicatorComm)
		{
			// The callback handed to CommData returns false for every command. What false means is
			// decided inside CommData.SendToIndicator.
			DownloadErrorHandlerCallback downloadCallback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_comm.SendToIndicator(IndicatorComm, downloadCallback);
		}

		// read data into an indicator.  Return true if successful.
		public bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// LoadData runs even when this call fails, because CommData may already have been
			// partly changed.
			bool returnValue = m_comm.GetFromIndicator(IndicatorComm);

			// reload our locally stored data regardless of whether we've successfully
			// loaded the data from the indicator.
			this.LoadData();

			return returnValue;
		}

		// The indicator returned its status.
		private bool DownloadScreenErrHandler(string Command)
		{
			// egal at this stage.
			return false;
		}

		#endregion //Update Controls

		#region IReloadDefaults
		// reload the default data set from the indicator.  Return true if successful.
		void IReloadDefaults.ReloadDefaults()
		{
			// tell our internal object to replace our data with the defaults
			((IReloadDefaults)m_comm).ReloadDefaults();
	
			// and reload our local data
			this.LoadData();
		}
		#endregion //IReloadDefaults

		#region IChildPrint
		// return the printable representation of our object
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Change handlers write to m_comm immediately, so printed output reflects the current
			// selections without any extra sync step.
			return ((IChildPrint)m_comm).GetPrintData(pc);
		}
		#endregion //IChildPrint

		#region Clipboard


		#region IClipboard
		// Is there something in the clipboard that we can paste
		bool IClipboard.CanPaste
		{
			// Clipboard.ContainsText reads the system clipboard, so this must run on the UI
			// thread that owns the control.
			get { return Clipboard.ContainsText(); }
		}

		// Is there enough to cut or copy
		bool IClipboard.CanCopy
		{
			// Only a focused text box with a non-empty selection qualifies. The list boxes never
			// enable copy, and neither does a text box with an empty selection.
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}
		/// <summary>
		/// Uses the same test as CanCopy, so cut is enabled exactly when copy is.
		/// </summary>
		bool IClipboard.CanCut
		{
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}

		// Is there something to undo?
		bool IClipboard.CanUndo
		{
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo); }
		}

		// Do the operation specified.
		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase o = (TextBoxBase)this.ActiveControl;
				if (o.SelectionLength > 0)
					o.Copy();
			}
		}
		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase o = (TextBoxBase)this.ActiveControl;
				if (o.SelectionLength > 0)
					o.Cut();
			}
		}
		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				// Repeats the CanPaste check, so a paste request with no text on the clipboard
				// does nothing.
				if (Clipboard.ContainsText())
				{
					TextBoxBase o = (TextBoxBase)this.ActiveControl;
					o.Paste();
				}
			}
		}
		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase o = (TextBoxBase)this.ActiveControl;
				// Guarded by CanUndo, matching the IClipboard.CanUndo property, so undo does
				// nothing when the text box has nothing to undo.
				if (o.CanUndo)
					o.Undo();
			}
		}
		#endregion //IClipboard

		#endregion //Clipboard

		/// <summary>
		/// All the list handlers below follow one pattern. While loading they do nothing; otherwise
		/// they store the selected item's display string in the matching CommData property, in the
		/// same text form that LoadData matches with FindStringExact.
		/// </summary>
		private void portThreeEchoList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortThreeEcho = portThreeEchoList.SelectedItem.ToString();
		}

		private void portThreeStopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortThreeStopBits = portThreeStopBitsList.SelectedItem.ToString();
		}

		private void portThreeDataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortThreeDataBits = portThreeDataBitsList.SelectedItem.ToString();
		}

		private void portThreeBaudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortThreeBaud = portThreeBaudRateList.SelectedItem.ToString();
		}

		private void portTwoEchoList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortTwoEcho = portTwoEchoList.SelectedItem.ToString();
		}

		private void portTwoStopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortTwoStopBits = portTwoStopBitsList.SelectedItem.ToString();
		}

		private void portTwoDataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortTwoDataBits = portTwoDataBitsList.SelectedItem.ToString();
		}

		private void portTwoBaudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortTwoBaud = portTwoBaudRateList.SelectedItem.ToString();
		}

		private void portOneEchoList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortOneEcho = portOneEchoList.SelectedItem.ToString();
		}

		private void portOneStopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortOneStopBits = portOneStopBitsList.SelectedItem.ToString();
		}

		private void portOneDataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortOneDataBits = portOneDataBitsList.SelectedItem.ToString();
		}

		private void portOneBaudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortOneBaud = portOneBaudRateList.SelectedItem.ToString();
		}

		private void portFourEchoList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortFourEcho = portFourEchoList.SelectedItem.ToString();
		}

		private void portFourStopBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortFourStopBits = portFourStopBitsList.SelectedItem.ToString();
		}

		private void portFourDataBitsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortFourDataBits = portFourDataBitsList.SelectedItem.ToString();
		}

		private void portFourBaudRateList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.PortFourBaud = portFourBaudRateList.SelectedItem.ToString();
		}

		/// <summary>
		/// The daisy-chain, host-port and key-press handlers on the General tab follow the same
		/// guarded pattern as the port handlers.
		/// </summary>
		private void daisyChainPortList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.DaisyChainPort = daisyChainPortList.SelectedItem.ToString();
		}

		private void hostPortList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.HostPort = hostPortList.SelectedItem.ToString();
		}

		private void keyPressDestinationPortList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
				m_comm.KeyPressPortDestination = keyPressDestinationPortList.SelectedItem.ToString();
		}

		private void hostAddressTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				int value;
				// NumberStyles.Integer allows surrounding whitespace and a leading sign, and
				// parsing uses the current culture, the same culture HostAddress.ToString uses in
				// LoadData. For example, " 12 " parses to 12, while "12a" or an empty box fails
				// and the field turns yellow.
				if (Int32.TryParse(hostAddressTextBox.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out value))
				{
					try
					{
						// The HostAddress setter decides the valid range. If it throws
						// ArgumentOutOfRangeException, the previous value is kept and only the
						// colour signals the problem.
						m_comm.HostAddress = value;
						hostAddressTextBox.BackColor = System.Drawing.SystemColors.Window;
					}
					catch (ArgumentOutOfRangeException)
					{
						// A parsed number such as -5 gets here only if the setter rejects it. The
						// field then turns yellow, the same as for unparseable text.
						hostAddressTextBox.BackColor = System.Drawing.Color.Yellow;
					}
				}
				else
				{
					hostAddressTextBox.BackColor = System.Drawing.Color.Yellow;
				}
			}
		}
		
		/// <summary>
		/// Raised by the shared AppSettings. It copies the current tile image and index into the
		/// title, the same two assignments the constructor makes.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			this.lblTitle.TileImage = m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Designer layout code. It attaches every SelectedIndexChanged and TextChanged handler
		/// above. Pages are added in the order tabPage1, tabPage2, tabPage4, tabPage5, TabPage3, so
		/// the General page appears last.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.portOneBaudRateList = new System.Windows.Forms.ListBox();
			this.portOneDataBitsList = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.portOneStopBitsList = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.portOneEchoList = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.portTwoEchoList = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.portTwoStopBitsList = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.portTwoDataBitsList = new System.Windows.Forms.ListBox();
			this.label7 = new System.Windows.Forms.Label();
			this.portTwoBaudRateList = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.portThreeEchoList = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.portThreeStopBitsList = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.portThreeDataBitsList = new System.Windows.Forms.ListBox();
			this.label11 = new System.Windows.Forms.Label();
			this.portThreeBaudRateList = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.portFourEchoList = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.portFourStopBitsList = new System.Windows.Forms.ListBox();
			this.label14 = new System.Windows.Forms.Label();
			this.portFourDataBitsList = new System.Windows.Forms.ListBox();
			this.label15 = new System.Windows.Forms.Label();
			this.portFourBaudRateList = new System.Windows.Forms.ListBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.daisyChainPortList = new System.Windows.Forms.ListBox();
			this.hostPortList = new System.Windows.Forms.ListBox();
			this.label18 = new System.Windows.Forms.Label();
			this.keyPressDestinationPortList = new System.Windows.Forms.ListBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.hostAddressTextBox = new System.Windows.Forms.TextBox();
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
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
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Communications";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.tabPage1);
			this.tabSections.Controls.Add(this.tabPage2);
			this.tabSections.Controls.Add(this.tabPage4);
			this.tabSections.Controls.Add(this.tabPage5);
			this.tabSections.Controls.Add(this.TabPage3);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			this.tabSections.TabStop = false;
			// 
			// TabPage3
			// 
			this.TabPage3.BackColor = System.Drawing.Color.Transparent;
			this.TabPage3.Controls.Add(this.hostAddressTextBox);
			this.TabPage3.Controls.Add(this.label20);
			this.TabPage3.Controls.Add(this.keyPressDestinationPortList);
			this.TabPage3.Controls.Add(this.label19);
			this.TabPage3.Controls.Add(this.hostPortList);
			this.TabPage3.Controls.Add(this.label18);
			this.TabPage3.Controls.Add(this.daisyChainPortList);
			this.TabPage3.Controls.Add(this.label17);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(476, 394);
			this.TabPage3.TabIndex = 4;
			this.TabPage3.Text = "General";
			this.TabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.portOneEchoList);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.portOneStopBitsList);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.portOneDataBitsList);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.portOneBaudRateList);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(476, 394);
			this.tabPage1.TabIndex = 5;
			this.tabPage1.Text = "Port 1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.portTwoEchoList);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.portTwoStopBitsList);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Controls.Add(this.portTwoDataBitsList);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.portTwoBaudRateList);
			this.tabPage2.Controls.Add(this.label8);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(476, 394);
			this.tabPage2.TabIndex = 6;
			this.tabPage2.Text = "Port 2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.portThreeEchoList);
			this.tabPage4.Controls.Add(this.label9);
			this.tabPage4.Controls.Add(this.portThreeStopBitsList);
			this.tabPage4.Controls.Add(this.label10);
			this.tabPage4.Controls.Add(this.portThreeDataBitsList);
			this.tabPage4.Controls.Add(this.label11);
			this.tabPage4.Controls.Add(this.portThreeBaudRateList);
			this.tabPage4.Controls.Add(this.label12);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(476, 394);
			this.tabPage4.TabIndex = 7;
			this.tabPage4.Text = "Port 3";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.portFourEchoList);
			this.tabPage5.Controls.Add(this.label13);
			this.tabPage5.Controls.Add(this.portFourStopBitsList);
			this.tabPage5.Controls.Add(this.label14);
			this.tabPage5.Controls.Add(this.portFourDataBitsList);
			this.tabPage5.Controls.Add(this.label15);
			this.tabPage5.Controls.Add(this.portFourBaudRateList);
			this.tabPage5.Controls.Add(this.label16);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(476, 394);
			this.tabPage5.TabIndex = 8;
			this.tabPage5.Text = "Port 4";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(26, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Baud Rate";
			// 
			// portOneBaudRateList
			// 
			this.portOneBaudRateList.FormattingEnabled = true;
			this.portOneBaudRateList.Location = new System.Drawing.Point(29, 36);
			this.portOneBaudRateList.Name = "portOneBaudRateList";
			this.portOneBaudRateList.Size = new System.Drawing.Size(187, 95);
			this.portOneBaudRateList.TabIndex = 1;
			this.portOneBaudRateList.SelectedIndexChanged += new System.EventHandler(this.portOneBaudRateList_SelectedIndexChanged);
			// 
			// portOneDataBitsList
			// 
			this.portOneDataBitsList.FormattingEnabled = true;
			this.portOneDataBitsList.Location = new System.Drawing.Point(29, 171);
			this.portOneDataBitsList.Name = "portOneDataBitsList";
			this.portOneDataBitsList.Size = new System.Drawing.Size(187, 56);
			this.portOneDataBitsList.TabIndex = 3;
			this.portOneDataBitsList.SelectedIndexChanged += new System.EventHandler(this.portOneDataBitsList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(26, 155);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data Bits";
			// 
			// portOneStopBitsList
			// 
			this.portOneStopBitsList.FormattingEnabled = true;
			this.portOneStopBitsList.Location = new System.Drawing.Point(255, 36);
			this.portOneStopBitsList.Name = "portOneStopBitsList";
			this.portOneStopBitsList.Size = new System.Drawing.Size(187, 56);
			this.portOneStopBitsList.TabIndex = 5;
			this.portOneStopBitsList.SelectedIndexChanged += new System.EventHandler(this.portOneStopBitsList_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(252, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Stop Bits";
			// 
			// portOneEchoList
			// 
			this.portOneEchoList.FormattingEnabled = true;
			this.portOneEchoList.Location = new System.Drawing.Point(255, 171);
			this.portOneEchoList.Name = "portOneEchoList";
			this.portOneEchoList.Size = new System.Drawing.Size(187, 56);
			this.portOneEchoList.TabIndex = 7;
			this.portOneEchoList.SelectedIndexChanged += new System.EventHandler(this.portOneEchoList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(252, 155);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(30, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Echo";
			// 
			// portTwoEchoList
			// 
			this.portTwoEchoList.FormattingEnabled = true;
			this.portTwoEchoList.Location = new System.Drawing.Point(255, 171);
			this.portTwoEchoList.Name = "portTwoEchoList";
			this.portTwoEchoList.Size = new System.Drawing.Size(187, 56);
			this.portTwoEchoList.TabIndex = 15;
			this.portTwoEchoList.SelectedIndexChanged += new System.EventHandler(this.portTwoEchoList_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(252, 155);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(30, 13);
			this.label5.TabIndex = 14;
			this.label5.Text = "Echo";
			// 
			// portTwoStopBitsList
			// 
			this.portTwoStopBitsList.FormattingEnabled = true;
			this.portTwoStopBitsList.Location = new System.Drawing.Point(255, 36);
			this.portTwoStopBitsList.Name = "portTwoStopBitsList";
			this.portTwoStopBitsList.Size = new System.Drawing.Size(187, 56);
			this.portTwoStopBitsList.TabIndex = 13;
			this.portTwoStopBitsList.SelectedIndexChanged += new System.EventHandler(this.portTwoStopBitsList_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(252, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(49, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Stop Bits";
			// 
			// portTwoDataBitsList
			// 
			this.portTwoDataBitsList.FormattingEnabled = true;
			this.portTwoDataBitsList.Location = new System.Drawing.Point(29, 171);
			this.portTwoDataBitsList.Name = "portTwoDataBitsList";
			this.portTwoDataBitsList.Size = new System.Drawing.Size(187, 56);
			this.portTwoDataBitsList.TabIndex = 11;
			this.portTwoDataBitsList.SelectedIndexChanged += new System.EventHandler(this.portTwoDataBitsList_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(26, 155);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(50, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "Data Bits";
			// 
			// portTwoBaudRateList
			// 
			this.portTwoBaudRateList.FormattingEnabled = true;
			this.portTwoBaudRateList.Location = new System.Drawing.Point(29, 36);
			this.portTwoBaudRateList.Name = "portTwoBaudRateList";
			this.portTwoBaudRateList.Size = new System.Drawing.Size(187, 95);
			this.portTwoBaudRateList.TabIndex = 9;
			this.portTwoBaudRateList.SelectedIndexChanged += new System.EventHandler(this.portTwoBaudRateList_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(26, 20);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(57, 13);
			this.label8.TabIndex = 8;
			this.label8.Text = "Baud Rate";
			// 
			// portThreeEchoList
			// 
			this.portThreeEchoList.FormattingEnabled = true;
			this.portThreeEchoList.Location = new System.Drawing.Point(255, 171);
			this.portThreeEchoList.Name = "portThreeEchoList";
			this.portThreeEchoList.Size = new System.Drawing.Size(187, 56);
			this.portThreeEchoList.TabIndex = 23;
			this.portThreeEchoList.SelectedIndexChanged += new System.EventHandler(this.portThreeEchoList_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(252, 155);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(30, 13);
			this.label9.TabIndex = 22;
			this.label9.Text = "Echo";
			// 
			// portThreeStopBitsList
			// 
			this.portThreeStopBitsList.FormattingEnabled = true;
			this.portThreeStopBitsList.Location = new System.Drawing.Point(255, 36);
			this.portThreeStopBitsList.Name = "portThreeStopBitsList";
			this.portThreeStopBitsList.Size = new System.Drawing.Size(187, 56);
			this.portThreeStopBitsList.TabIndex = 21;
			this.portThreeStopBitsList.SelectedIndexChanged += new System.EventHandler(this.portThreeStopBitsList_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(252, 20);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(49, 13);
			this.label10.TabIndex = 20;
			this.label10.Text = "Stop Bits";
			// 
			// portThreeDataBitsList
			// 
			this.portThreeDataBitsList.FormattingEnabled = true;
			this.portThreeDataBitsList.Location = new System.Drawing.Point(29, 171);
			this.portThreeDataBitsList.Name = "portThreeDataBitsList";
			this.portThreeDataBitsList.Size = new System.Drawing.Size(187, 56);
			this.portThreeDataBitsList.TabIndex = 19;
			this.portThreeDataBitsList.SelectedIndexChanged += new System.EventHandler(this.portThreeDataBitsList_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(26, 155);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(50, 13);
			this.label11.TabIndex = 18;
			this.label11.Text = "Data Bits";
			// 
			// portThreeBaudRateList
			// 
			this.portThreeBaudRateList.FormattingEnabled = true;
			this.portThreeBaudRateList.Location = new System.Drawing.Point(29, 36);
			this.portThreeBaudRateList.Name = "portThreeBaudRateList";
			this.portThreeBaudRateList.Size = new System.Drawing.Size(187, 95);
			this.portThreeBaudRateList.TabIndex = 17;
			this.portThreeBaudRateList.SelectedIndexChanged += new System.EventHandler(this.portThreeBaudRateList_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(26, 20);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(57, 13);
			this.label12.TabIndex = 16;
			this.label12.Text = "Baud Rate";
			// 
			// portFourEchoList
			// 
			this.portFourEchoList.FormattingEnabled = true;
			this.portFourEchoList.Location = new System.Drawing.Point(255, 171);
			this.portFourEchoList.Name = "portFourEchoList";
			this.portFourEchoList.Size = new System.Drawing.Size(187, 56);
			this.portFourEchoList.TabIndex = 23;
			this.portFourEchoList.SelectedIndexChanged += new System.EventHandler(this.portFourEchoList_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(252, 155);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(30, 13);
			this.label13.TabIndex = 22;
			this.label13.Text = "Echo";
			// 
			// portFourStopBitsList
			// 
			this.portFourStopBitsList.FormattingEnabled = true;
			this.portFourStopBitsList.Location = new System.Drawing.Point(255, 36);
			this.portFourStopBitsList.Name = "portFourStopBitsList";
			this.portFourStopBitsList.Size = new System.Drawing.Size(187, 56);
			this.portFourStopBitsList.TabIndex = 21;
			this.portFourStopBitsList.SelectedIndexChanged += new System.EventHandler(this.portFourStopBitsList_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(252, 20);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(49, 13);
			this.label14.TabIndex = 20;
			this.label14.Text = "Stop Bits";
			// 
			// portFourDataBitsList
			// 
			this.portFourDataBitsList.FormattingEnabled = true;
			this.portFourDataBitsList.Location = new System.Drawing.Point(29, 171);
			this.portFourDataBitsList.Name = "portFourDataBitsList";
			this.portFourDataBitsList.Size = new System.Drawing.Size(187, 56);
			this.portFourDataBitsList.TabIndex = 19;
			this.portFourDataBitsList.SelectedIndexChanged += new System.EventHandler(this.portFourDataBitsList_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(26, 155);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(50, 13);
			this.label15.TabIndex = 18;
			this.label15.Text = "Data Bits";
			// 
			// portFourBaudRateList
			// 
			this.portFourBaudRateList.FormattingEnabled = true;
			this.portFourBaudRateList.Location = new System.Drawing.Point(29, 36);
			this.portFourBaudRateList.Name = "portFourBaudRateList";
			this.portFourBaudRateList.Size = new System.Drawing.Size(187, 95);
			this.portFourBaudRateList.TabIndex = 17;
			this.portFourBaudRateList.SelectedIndexChanged += new System.EventHandler(this.portFourBaudRateList_SelectedIndexChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(26, 20);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(57, 13);
			this.label16.TabIndex = 16;
			this.label16.Text = "Baud Rate";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(26, 20);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(86, 13);
			this.label17.TabIndex = 0;
			this.label17.Text = "Daisy Chain Port";
			// 
			// daisyChainPortList
			// 
			this.daisyChainPortList.FormattingEnabled = true;
			this.daisyChainPortList.Location = new System.Drawing.Point(29, 36);
			this.daisyChainPortList.Name = "daisyChainPortList";
			this.daisyChainPortList.Size = new System.Drawing.Size(187, 56);
			this.daisyChainPortList.TabIndex = 22;
			this.daisyChainPortList.SelectedIndexChanged += new System.EventHandler(this.daisyChainPortList_SelectedIndexChanged);
			// 
			// hostPortList
			// 
			this.hostPortList.FormattingEnabled = true;
			this.hostPortList.Location = new System.Drawing.Point(29, 128);
			this.hostPortList.Name = "hostPortList";
			this.hostPortList.Size = new System.Drawing.Size(187, 56);
			this.hostPortList.TabIndex = 24;
			this.hostPortList.SelectedIndexChanged += new System.EventHandler(this.hostPortList_SelectedIndexChanged);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(26, 112);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(52, 13);
			this.label18.TabIndex = 23;
			this.label18.Text = "Host Port";
			// 
			// keyPressDestinationPortList
			// 
			this.keyPressDestinationPortList.FormattingEnabled = true;
			this.keyPressDestinationPortList.Location = new System.Drawing.Point(255, 36);
			this.keyPressDestinationPortList.Name = "keyPressDestinationPortList";
			this.keyPressDestinationPortList.Size = new System.Drawing.Size(187, 56);
			this.keyPressDestinationPortList.TabIndex = 26;
			this.keyPressDestinationPortList.SelectedIndexChanged += new System.EventHandler(this.keyPressDestinationPortList_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(252, 20);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(134, 13);
			this.label19.TabIndex = 25;
			this.label19.Text = "Key Press Destination Port";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(252, 112);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(71, 13);
			this.label20.TabIndex = 27;
			this.label20.Text = "Host Address";
			// 
			// hostAddressTextBox
			// 
			this.hostAddressTextBox.Location = new System.Drawing.Point(255, 128);
			this.hostAddressTextBox.Name = "hostAddressTextBox";
			this.hostAddressTextBox.Size = new System.Drawing.Size(187, 21);
			this.hostAddressTextBox.TabIndex = 28;
			this.hostAddressTextBox.TextChanged += new System.EventHandler(this.hostAddressTextBox_TextChanged);
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.TabPage3.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.ResumeLayout(false);

		}

		#region dispose
		/// <summary>
		/// Releases the settings subscription and the component container before calling the base
		/// disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removal works with a new delegate instance because delegates compare equal when
				// their target and method match, so this detaches the handler added in the
				// constructor.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call disposes child controls, including a text view still hosted in Panel2.
			base.Dispose(disposing);
		}
		#endregion


	}
}
