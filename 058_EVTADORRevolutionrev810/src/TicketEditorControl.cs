// From 068_EVTADORRevolutionrev420v313/src/TicketEditorControl.cs, namespace renamed; the view and printer types as the Interfaces and Library name them, the clipboard asked with ContainsText.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using AxRVTICKETLib;


namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Hosts the ActiveX ticket editor beside a list of ticket formats. Picking a format in the
	/// list makes it TicketData's current format and pushes it into the editor through LoadData.
	/// Edits come back through SignalUpdate and are saved into TicketData. Printing, reloading
	/// defaults and indicator sync are handed to TicketData; clipboard work goes to the ActiveX
	/// control.
	/// </summary>
	public class TicketEditorControl : System.Windows.Forms.UserControl, IChildView,
		IChildPrint, IReloadDefaults, IClipboard, IChildSync
	{
		private AppSettings m_Settings;
		/// <summary>
		/// Stays true until the first Load event, so the format list is given focus only once.
		/// </summary>
		private bool m_initialLoad = true;
		/// <summary>
		/// True while LoadData pushes a format into the editor, so that SignalUpdate events raised
		/// by ChangeFormat copy the format string but do not call SaveFormat.
		/// </summary>
		private bool m_isLoading;

		private IChildStatus m_StatusInterface;
		private AxRvTicket AXRevTicket;
		/// <summary>
		/// Not null only while the text view is shown; SetView creates it and disposes of it.
		/// </summary>
		private RichTextBox m_rtfTextView;

		private int m_IndicatorModel;
		private TicketData m_TicketData;

		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.ListView lvwTktType;
		internal System.Windows.Forms.Splitter splVsplitter;
		internal System.Windows.Forms.Panel Panel3;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Settings and colours are applied before the format list is filled. SelectCurrentFormat
		/// then marks the current format's item; where that raises SelectedIndexChanged, LoadData
		/// pushes the format into the editor.
		/// </summary>
		public TicketEditorControl(TicketData TicketObj, int ModelNbr, IChildStatus statusInterface)
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex ;
			// SetColors writes to AXRevTicket, so it must run after InitializeComponent has
			// created the control.
			SetColors();
			m_StatusInterface = statusInterface;
			m_TicketData = TicketObj;
			m_IndicatorModel = ModelNbr;

			// Convert.ToInt16 throws OverflowException for a model number outside the short range.
			AXRevTicket.IndicatorModel(Convert.ToInt16(m_IndicatorModel));
			// Turns off the control's own clipboard keys; cut, copy, paste and undo reach it
			// through the IClipboard members below.
			AXRevTicket.EnableClipboardKeys(false);

			LoadList();
			SelectCurrentFormat();
			lvwTktType.Focus();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// A new delegate built from the same target and method matches the one added in
				// the constructor, so the shared settings object stops calling SetColors on a
				// disposed control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler( SettingsChanged );
				// Clears the "Row/Col" text that CoordDisplay left in the status bar.
				m_StatusInterface.UpdateStatusText("");

				if(AXRevTicket != null)
				{
					// Every handler wired in InitializeComponent is detached before the ActiveX
					// control is disposed.
					AXRevTicket.PrtCodeButtonPress -=new EventHandler(AXRevTicket_PrtCodeButtonPress);					
					AXRevTicket.SignalUpdate -= new System.EventHandler(AXRevTicket_SignalUpdate);
					AXRevTicket.Enter -= new System.EventHandler(this.AXRevTicket_Enter);
					AXRevTicket.CoordDisplay -= new AxRVTICKETLib._DRvTicketEvents_CoordDisplayEventHandler(this.AXRevTicket_CoordDisplay);
					AXRevTicket.Leave -= new System.EventHandler(this.AXRevTicket_Leave);
					AXRevTicket.TicketTruncated -= new AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEventHandler(this.AXRevTicket_TicketTruncated);


					AXRevTicket.Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TicketEditorControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.AXRevTicket = new AxRVTICKETLib.AxRvTicket();
			this.splVsplitter = new System.Windows.Forms.Splitter();
			this.lvwTktType = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.Panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AXRevTicket)).BeginInit();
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
			this.Panel1.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = " Ticket Editor";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.Panel3);
			this.Panel2.Controls.Add(this.splVsplitter);
			this.Panel2.Controls.Add(this.lvwTktType);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 2;
			// 
			// Panel3
			// 
			this.Panel3.AutoScroll = true;
			this.Panel3.Controls.Add(this.AXRevTicket);
			this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel3.Location = new System.Drawing.Point(134, 4);
			this.Panel3.Name = "Panel3";
			this.Panel3.Size = new System.Drawing.Size(362, 428);
			this.Panel3.TabIndex = 2;
			// 
			// AXRevTicket
			// 
			this.AXRevTicket.ContainingControl = this;
			this.AXRevTicket.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AXRevTicket.Enabled = true;
			this.AXRevTicket.Location = new System.Drawing.Point(0, 0);
			this.AXRevTicket.Name = "AXRevTicket";
			this.AXRevTicket.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("AXRevTicket.OcxState")));
			this.AXRevTicket.Size = new System.Drawing.Size(362, 428);
			this.AXRevTicket.TabIndex = 0;
			this.AXRevTicket.PrtCodeButtonPress += new System.EventHandler(this.AXRevTicket_PrtCodeButtonPress);
			this.AXRevTicket.SignalUpdate += new System.EventHandler(this.AXRevTicket_SignalUpdate);
			this.AXRevTicket.Enter += new System.EventHandler(this.AXRevTicket_Enter);
			this.AXRevTicket.CoordDisplay += new AxRVTICKETLib._DRvTicketEvents_CoordDisplayEventHandler(this.AXRevTicket_CoordDisplay);
			this.AXRevTicket.Leave += new System.EventHandler(this.AXRevTicket_Leave);
			this.AXRevTicket.TicketTruncated += new AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEventHandler(this.AXRevTicket_TicketTruncated);
			// 
			// splVsplitter
			// 
			this.splVsplitter.Location = new System.Drawing.Point(128, 4);
			this.splVsplitter.Name = "splVsplitter";
			this.splVsplitter.Size = new System.Drawing.Size(6, 428);
			this.splVsplitter.TabIndex = 1;
			this.splVsplitter.TabStop = false;
			// 
			// lvwTktType
			// 
			this.lvwTktType.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwTktType.Location = new System.Drawing.Point(4, 4);
			this.lvwTktType.Name = "lvwTktType";
			this.lvwTktType.Size = new System.Drawing.Size(124, 428);
			this.lvwTktType.TabIndex = 0;
			this.lvwTktType.View = System.Windows.Forms.View.List;
			this.lvwTktType.SelectedIndexChanged += new System.EventHandler(this.lvwTktType_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// TicketEditorControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "TicketEditorControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Load += new System.EventHandler(this.TicketEditorControl_Load);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.Panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AXRevTicket)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Local Methods
		/// <summary>
		/// Adds one item per non-null format. Tag holds the TktFormat itself, so the selection
		/// handler gets the object back without a lookup. Null slots are skipped, so item indexes
		/// need not match positions in TicketFormats.
		/// </summary>
		private void LoadList()
		{
			lvwTktType.FullRowSelect = true;
			lvwTktType.HideSelection = false;
			lvwTktType.SmallImageList = imageList1;

			lvwTktType.BeginUpdate();
			lvwTktType.Items.Clear();
			foreach (TktFormat format in m_TicketData.TicketFormats)
			{
				if (format != null)
				{
					ListViewItem li = new ListViewItem();
					li.Text = format.FormatName;
					li.ImageIndex = 0;
					li.Tag = format;
					lvwTktType.Items.Add(li);
				}
			}
			lvwTktType.EndUpdate();
		}
	
		/// <summary>
		/// Does nothing when there is no current format. Otherwise it sends type, columns, rows and
		/// format string to the editor, then re-highlights the matching list item.
		/// </summary>
		private void LoadData()
		{
			if (m_TicketData.CurrentFormat == null)
				return;

			m_isLoading = true;
			// Each Convert.ToInt16 throws OverflowException for a value outside the short range.
			AXRevTicket.ChangeFormat(Convert.ToInt16(m_TicketData.CurrentFormat.TicketType),
				Convert.ToInt16(m_TicketData.CurrentFormat.Columns), 
				Convert.ToInt16(m_TicketData.CurrentFormat.Rows), 
				m_TicketData.CurrentFormat.FormatString);
			SelectCurrentFormat();
			m_isLoading = false;
		}

		/// <summary>
		/// Settings hold colours as ARGB integers. ToOle turns each one into an OLE colour with red
		/// in the low byte and drops alpha. For example, ARGB 0xFFFF0000 becomes 0x000000FF, or
		/// 255, before it is cast to uint for the control.
		/// </summary>
		private void SetColors()
		{
			Color Grid = Color.FromArgb(m_Settings.TicketGridColorVal);
			Color Paper = Color.FromArgb(m_Settings.TicketBackColorVal);
			Color Field = Color.FromArgb(m_Settings.TicketFieldColorVal);
			Color FldText = Color.FromArgb(m_Settings.TicketFieldTextColorVal);
			Color Text = Color.FromArgb(m_Settings.TicketTextColorVal);

			int OleGrid = ColorTranslator.ToOle(Grid);
			int OlePaper = ColorTranslator.ToOle(Paper);
			int OleField = ColorTranslator.ToOle(Field);
			int OleText = ColorTranslator.ToOle(Text);
			int OleFldText = ColorTranslator.ToOle(FldText);

			AXRevTicket.SetTicketGridColor((uint) OleGrid);
			AXRevTicket.SetTicketBackColor((uint) OlePaper);
			AXRevTicket.SetTicketFieldColor((uint) OleField);
			AXRevTicket.SetTicketTextColor((uint) OleText);
			AXRevTicket.SetTicketFieldTextColor((uint) OleFldText);
		}

		/// <summary>
		/// Matches on display name and stops at the first item whose text equals the current
		/// format's FormatName.
		/// </summary>
		private void SelectCurrentFormat()
		{
			// highlight the current format
			for (int i = 0; i < lvwTktType.Items.Count; i++)
			{
				if (lvwTktType.Items[i].Text == m_TicketData.CurrentFormat.FormatName)
				{
					lvwTktType.Items[i].Selected = true;
					lvwTktType.Items[i].Focused = true;
					break;
				}
			}
		}
		/// <summary>
		/// Download error callback for SendToIndicator; it returns false for every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		#endregion

		#region Delegate Handlers
		/// <summary>
		/// Re-applies title tiling and ticket colours whenever the shared settings change.
		/// </summary>
		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			SetColors();
		}
		#endregion

		#region Form Contol Handlers
		/// <summary>
		/// Focus is moved only on the first Load and only when the list is visible, so it is not on
		/// the hidden list in text view.
		/// </summary>
		private void TicketEditorControl_Load(object sender, System.EventArgs e)
		{
			if (m_initialLoad && lvwTktType.Visible)
				lvwTktType.Focus();

			m_initialLoad = false;
		}
		#endregion

		#region AxRevTicket Handlers
		/// <summary>
		/// Shows the control-code dialog for the current format's printer model. ControlCodes is a
		/// comma-separated list of decimal codes, each turned into one character. For example,
		/// "27,64" inserts two characters with codes 27 and 64. Cancel or an empty entry inserts an
		/// empty string.
		/// </summary>
		private void AXRevTicket_PrtCodeButtonPress(object sender, System.EventArgs e)
		{
			PrinterModel prtCommands = m_TicketData.PrinterData.GetPrinterInfo(m_TicketData.CurrentFormat.PrinterName);

			PrintCtlCodesForm dlg = new PrintCtlCodesForm(prtCommands);
			string CtlCodesString = "";
			
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				CtlCodesString = dlg.ControlCodes;
				if (CtlCodesString.Length > 0)
				{
					char[] msgDelimiter = {','};
					// With a count equal to the string length, the split in practice has no limit
					// on the number of pieces.
					string[] msgArray = CtlCodesString.Split(msgDelimiter, CtlCodesString.Length);
					string msgString = "";

					StringBuilder msgBuilder = new StringBuilder();
					for (int i = 0; i < msgArray.GetLength(0); i++)
					{
						// Convert.ToInt32 throws FormatException on a non-numeric piece.
						// Convert.ToChar throws OverflowException for a code outside 0–65535.
						// Neither is caught here.
						char cCtlCode = Convert.ToChar(Convert.ToInt32(msgArray[i]));
						msgBuilder.Append(cCtlCode);
					}
					msgString = msgBuilder.ToString();
					AXRevTicket.InsertPrintCodes(msgString);
				}
				else
					AXRevTicket.InsertPrintCodes(CtlCodesString);    
			}
			else
				AXRevTicket.InsertPrintCodes(CtlCodesString);				
		}
		/// <summary>
		/// Shows the editor's cursor position; for example, row 3 and column 12 read "Row: 3  Col:
		/// 12".
		/// </summary>
		private void AXRevTicket_CoordDisplay(object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e)
		{
			if (m_StatusInterface != null)
			{
				string statusText = "Row: " + e.nRow.ToString() 
					+ "  Col: " +  e.nColumn.ToString();
				m_StatusInterface.UpdateStatusText(statusText);
			}
		}		
		#endregion

		#region View Handlers
		/// <summary>
		/// ControllerGraphics brings back the editor and list and disposes of the text box. Any
		/// other view hides them and shows a RichTextBox filled once from GetTextViewData. Asking
		/// again for the view already shown does nothing, so the text is a snapshot taken when the
		/// view was entered.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// The box is removed from Panel2 before it is disposed, so the panel does not
					// hold a disposed child.
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
					Panel3.Visible = true;
					splVsplitter.Visible = true;
					lvwTktType.Visible = true;
				}
			}
			else
			{
				if (m_rtfTextView == null)
				{
					Panel3.Visible = false;
					splVsplitter.Visible = false;
					lvwTktType.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					string viewText = m_TicketData.GetTextViewData();
					m_rtfTextView.Text = viewText;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			// Passing true lays out the panels again at once after their visibility has changed.
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Changing the selection raises one event with nothing selected before the new item is
		/// selected; that event is ignored.
		/// </summary>
		private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( lvwTktType.SelectedIndices.Count == 0)
				return;
			
			// The cast gives null if the Tag is not a TktFormat, and then nothing is loaded.
			m_TicketData.CurrentFormat = lvwTktType.SelectedItems[0].Tag as TktFormat;
			if ( m_TicketData.CurrentFormat != null)
				LoadData();
		}

		#endregion

		#region IReloadDefaults Methods
		/// <summary>
		/// Resets the data to its defaults, then pushes the reset current format into the editor.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_TicketData).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Methods
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_TicketData).GetPrintData(pc);
		}

		#endregion

		#region TicketEditor Event Handlers

		private void AXRevTicket_Enter(object sender, System.EventArgs e)
		{
			AXRevTicket.ShowCursor(1);
		}

		private void AXRevTicket_Leave(object sender, System.EventArgs e)
		{
			AXRevTicket.ShowCursor(0);
		}

		/// <summary>
		/// The format string is always copied into the current format. It is saved only when the
		/// change came from the user rather than from LoadData.
		/// </summary>
		private void AXRevTicket_SignalUpdate(object sender, System.EventArgs e)
		{
			m_TicketData.CurrentFormat.FormatString = AXRevTicket.GetFormatString();
			if (!m_isLoading)
				m_TicketData.SaveFormat(m_TicketData.CurrentFormat.FormatString);
		}

		/// <summary>
		/// nOverrun equal to 1 means the format text overflowed. Any other value is reported as a
		/// grid too small to show the contents.
		/// </summary>
		private void AXRevTicket_TicketTruncated(object sender, AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEvent e)
		{
			if (e.nOverrun == 1)
			{
				MessageBox.Show("Ticket format too long - truncated extra characters");
			}
			else
			{
				MessageBox.Show("Ticket size is too small to show all contents.\nSelect the Ticket Information tab and enlarge the grid");
			}
		}

		#endregion

		#region IClipboard Methods
		/// <summary>
		/// Does nothing when the editor has no selection.
		/// </summary>
		void IClipboard.Cut()
		{
			if(AXRevTicket.GetSelection().Length > 0)
				AXRevTicket.CutToClipboard();               
		}

		void IClipboard.Copy()
		{
			if(AXRevTicket.GetSelection().Length > 0)
				AXRevTicket.CopyToClipboard();                
		}

		/// <summary>
		/// Pastes only when the clipboard holds text; CanPaste uses the same test.
		/// </summary>
		void IClipboard.Paste()
		{
			if (Clipboard.ContainsText())
			{
				AXRevTicket.PasteFromClipboard();			
			}			
		}

		/// <summary>
		/// Undo runs only when the editor has a saved format to go back to; CanUndo uses the same
		/// test.
		/// </summary>
		void IClipboard.Undo()
		{
			if((AXRevTicket.GetSavedFormat()).Length > 0)
				AXRevTicket.UndoClipboardAction();
		}

		/// <summary>
		/// Uses the same test as Cut, so an enabled menu item always has something to act on.
		/// </summary>
		bool IClipboard.CanCut
		{
			get { return AXRevTicket.GetSelection().Length > 0; }
		}

		bool IClipboard.CanCopy
		{
			get { return AXRevTicket.GetSelection().Length > 0; }
		}

		bool IClipboard.CanPaste
		{
			get 
			{ 
				if (Clipboard.ContainsText())
				{
					return true;
				}
				return false;				
			}
		}

		bool IClipboard.CanUndo
		{
			get { return AXRevTicket.GetSavedFormat().Length > 0; }
		}
		#endregion

		#region ISendGetIndicator Methods
		/// <summary>
		/// Sending is left to TicketData, with DownloadScreenErrHandler as its per-command error
		/// callback.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_TicketData.SendToIndicator(indicatorComm, callback);
		}

		/// <summary>
		/// Saves the selected format's name before receiving. After a successful receive it looks
		/// up the format with that name and reloads the editor. After a failed receive the view is
		/// left as it was.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			string fmtType = lvwTktType.SelectedItems[0].Text;

			bool bGetGood = m_TicketData.GetFromIndicator(indicatorComm);
			if (bGetGood)
			{
				m_TicketData.CurrentFormat = m_TicketData.GetFormat(fmtType);
				LoadData();
			}

			return bGetGood;
		}
		#endregion

	}	// class

	#region TktFormat class

	/// <summary>
	/// Holds one ticket format for TicketData. Setting PrinterName, Columns or Rows calls
	/// MarkAsChanged on the owner; setting TicketType, FormatString or FormatName does not.
	/// </summary>
	public sealed class TktFormat
	{
		private eTicketType m_eTicketType;
		private string m_FormatString;
		private string m_FormatName;
		private string m_Printer;
		private int m_Cols;
		private int m_Rows;

		private TicketData m_TicketData;

		/// <summary>
		/// Creates an empty format of type eNONE with zero size, so it has no display name.
		/// </summary>
		public TktFormat(TicketData DataObj)
		{
			m_eTicketType = eTicketType.eNONE;
			m_FormatString = "";
			m_FormatName = "";
			m_Printer = "";
			m_Cols = m_Rows = 0;

			m_TicketData = DataObj;
		}

		/// <summary>
		/// The display name is always taken from the type through GetNameFromType.
		/// </summary>
		public TktFormat(TicketData DataObj, eTicketType type, string fmt, string prtr, int cols, int rows)
		{
			m_TicketData = DataObj;
			m_eTicketType = type;
			m_FormatString = fmt;
			m_FormatName = GetNameFromType(type);
			m_Printer = prtr;
			m_Cols = cols;
			m_Rows = rows;
		}

		/// <summary>
		/// Maps a ticket type to its display name; any type not listed gives an empty string.
		/// </summary>
		public static string GetNameFromType(eTicketType ticketType)
		{
			switch (ticketType)
			{
				case eTicketType.eGROSS:	return "Gross Format";
				case eTicketType.eNET:		return "Net Format";
				case eTicketType.eCOUNT:	return "Count Format";
				case eTicketType.eEDP:		return "EDP Format";
				case eTicketType.eSPT:		return "Setpoint Format";
				case eTicketType.eHDR:		return "Header Format";
				case eTicketType.eTRWIN:	return "Truck Weigh-In Format";
				case eTicketType.eTRWOUT:	return "Truck Weigh-Out Format";
				case eTicketType.eAUX:		return "Auxiliary Format";
				case eTicketType.eHDR1:		return "Header One";
				case eTicketType.eHDR2:		return "Header Two";
				case eTicketType.eACCUM:	return "Accumulator Format";
				case eTicketType.eTRKREG:	return "Truck Register Format";
				case eTicketType.eALERT:	return "Alert Format";
				default:					return "";
			}
		}

		/// <summary>
		/// Maps a format label to the same display names as GetNameFromType, so a format named from
		/// its label matches one named from its type.
		/// </summary>
		public static string GetNameFromLabel(string fmtLabel)
		{
			switch (fmtLabel)
			{
				case "GFMT":			return "Gross Format";
				case "NFMT":			return "Net Format";
				case "CFMT":			return "Count Format";
				case "EDPFMT":			return "EDP Format";
				case "SPFMT":			return "Setpoint Format";
				case "HDRFMT":			return "Header Format";
				case "TRWIN":			return "Truck Weigh-In Format";
				case "TRWOUT":			return "Truck Weigh-Out Format";
				case "AUXFMT":			return "Auxiliary Format";
				case "HDRFMT1":			return "Header One";
				case "HDRFMT2":			return "Header Two";
				case "ACCFMT":			return "Accumulator Format";
				case "TRKREGFMT":		return "Truck Register Format";
				case "ALERTFMT":		return "Alert Format";
				default:				return "";
			}
		}

		public eTicketType TicketType
		{
			get { return m_eTicketType; }
			set { m_eTicketType = value; }
		}

		/// <summary>
		/// For printer "TM-U295", when the string contains the two-character emphasisOn sequence,
		/// the getter strips a trailing "&lt;NL&gt;" and then a trailing "\r\n", and writes the
		/// result back to the field. The checks run in order, so "A&lt;NL&gt;\r\n" loses only its
		/// "\r\n" on one read and its "&lt;NL&gt;" on the next.
		/// </summary>
		public string FormatString
		{
			get
			{
				// Remove ending <NL> and/or EOL if printer is TM-U295
				if ( m_FormatString != null && m_Printer == "TM-U295")
				{
					string fmtString = m_FormatString;
					string emphasisOn = string.Format("{0}{1}", '\x1B', 'q');
					if ( fmtString.EndsWith("<NL>") && fmtString.IndexOf(emphasisOn, 0) > -1 )
					{
						fmtString = fmtString.Substring(0, fmtString.Length - 4);
						m_FormatString = fmtString;
					}
					if ( fmtString.EndsWith("\r\n") && fmtString.IndexOf(emphasisOn, 0) > -1 )
					{
						fmtString = fmtString.Substring(0, fmtString.Length - 2);
						m_FormatString = fmtString;
					}
				}

				return m_FormatString;
			}
			set { m_FormatString = value; }
		}

		/// <summary>
		/// Changing the printer marks the whole ticket set as changed.
		/// </summary>
		public string PrinterName
		{
			get { return m_Printer; }
			set { m_Printer = value; m_TicketData.MarkAsChanged();}
		}

		public int Columns
		{
			get { return m_Cols; }
			set { m_Cols = value; m_TicketData.MarkAsChanged(); }
		}

		public int Rows
		{
			get { return m_Rows; }
			set { m_Rows = value; m_TicketData.MarkAsChanged(); }
		}

		public string FormatName
		{
			get { return m_FormatName; }
			set { m_FormatName = value; }
		}

	}	// class
	#endregion

	
}	// namespace
