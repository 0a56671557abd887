/*
 * A Windows Forms control that edits ticket formats, with a list of the formats held by TicketData
 * on the left and an ActiveX ticket editor on the right. Selecting a list item sets
 * TicketData.CurrentFormat, and LoadData then pushes that format's type, size and format string
 * into the editor. The editor's SignalUpdate event writes edits back to the current format and
 * saves them, except while m_isLoading is set during a load. Clipboard, print, reload, sync and
 * view requests from the host go either to the editor or to TicketData. Colours and title tiling
 * come from the shared AppSettings object and are applied again whenever it raises
 * SettingsChanged.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// User control for editing ticket formats.
	/// </summary>
	public class TicketEditorControl : System.Windows.Forms.UserControl, IChildView, IChildPrint, IReloadDefaults, IClipboard, IChildSync
	{
		#region CONSTRUCTOR

		public TicketEditorControl(TicketData TicketObj, int ModelNbr, IChildStatus statusInterface)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// Dispose removes this same handler, so settings changes stop reaching a disposed
			// control.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			SetColors();

			m_StatusInterface = statusInterface;
			m_TicketData = TicketObj;
			m_IndicatorModel = ModelNbr;

			// Convert.ToInt16 throws OverflowException if the model number lies outside the Int16
			// range.
			AXRevTicket.IndicatorModel(Convert.ToInt16(m_IndicatorModel));
			AXRevTicket.EnableClipboardKeys(false);

			// SelectCurrentFormat matches the current format's name against the items LoadList has
			// just added, so the list must be filled first.
			LoadList();
			SelectCurrentFormat();

			lvwTktType.Focus();		// focus on display list - control will set focus to outline box, so if we set it to the outline box here by mistake, we will recurse until we cause overflow exception
		}

		#endregion // CONSTRUCTOR


		#region CONTROL EVENT HANDLERS

		/// <summary>
		/// Shows the editor's cursor position in the host's status bar; without a status interface
		/// the event is ignored.
		/// </summary>
		private void AXRevTicket_CoordDisplay(object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e)
		{
			if ( m_StatusInterface != null )
			{
				string msg = "Row: " + e.nRow.ToString() + "  Col: " + e.nColumn.ToString();
				m_StatusInterface.UpdateStatusText(msg);
			}
		}

		/// <summary>
		/// The cursor is shown only while the editor has focus; the Leave handler hides it again.
		/// </summary>
		private void AXRevTicket_Enter(object sender, System.EventArgs e)
		{
			AXRevTicket.ShowCursor(1);
		}

		private void AXRevTicket_Leave(object sender, System.EventArgs e)
		{
			AXRevTicket.ShowCursor(0);
		}

		/// <summary>
		/// Asks for printer control codes for the current format's printer and inserts them into
		/// the editor. The dialog returns them as comma-separated decimal numbers, and each becomes
		/// one character: "65,66" becomes "AB". On Cancel, or when no codes are entered, an empty
		/// string is still passed to InsertPrintCodes.
		/// </summary>
		private void AXRevTicket_PrtCodeButtonPress(object sender, System.EventArgs e)
		{
			PrintCtlCodesForm	codesForm = new PrintCtlCodesForm(m_TicketData.PrinterData.GetPrinterInfo(m_TicketData.CurrentFormat.PrinterName));
			string controlCodes = "";
			DialogResult result = codesForm.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				controlCodes = codesForm.ControlCodes;
				if (controlCodes.Length > 0)
				{
					char[] delims = new char[] {','};
					// A count equal to the string length never limits the split, because there
					// cannot be more pieces than characters; empty pieces, as in "1,,2", are kept.
					string[] codes = controlCodes.Split(delims,controlCodes.Length);
					string szInsert = "";

					StringBuilder outText = new StringBuilder();
					for (int idx=0;idx<codes.GetLength(0);idx++)
					{
						// Convert.ToInt32 throws FormatException on an empty or non-numeric piece,
						// and Convert.ToChar throws OverflowException for values outside 0 to
						// 65535.
						char controlCode = Convert.ToChar(Convert.ToInt32(codes[idx]));
						outText.Append(controlCode);
					}
					szInsert = outText.ToString();
					AXRevTicket.InsertPrintCodes(szInsert);
				}
				else
					AXRevTicket.InsertPrintCodes(controlCodes);
			}
			else
				AXRevTicket.InsertPrintCodes(controlCodes);
		}

		/// <summary>
		/// ActiveX signal update - store the edited format string and save it when not loading
		/// </summary>
		private void AXRevTicket_SignalUpdate(object sender, System.EventArgs e)
		{
			// The in-memory format is updated on every signal, but the format is saved only when
			// the signal is not raised while LoadData is pushing a format into the editor.
			m_TicketData.CurrentFormat.FormatString = AXRevTicket.GetFormatString();
			if ( !m_isLoading )
			{
				m_TicketData.SaveFormat(m_TicketData.CurrentFormat.FormatString);
			}
		}

		private void AXRevTicket_TicketTruncated(object sender, AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEvent e)
		{
			// An nOverrun of 1 means characters were cut from the format; any other value is
			// reported as a grid that is too small.
			if (e.nOverrun == 1)
			{
				System.Windows.Forms.MessageBox.Show("Ticket format too long - truncated extra characters");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Ticket size is too small to show all contents.\nSelect the Ticket Information tab and enlarge the grid");
			}
		}

		#endregion // CONTROL EVENT HANDLERS


		#region IChildPrint INTERFACE MEMBERS

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Print data comes entirely from TicketData's own IChildPrint implementation.
			return ((IChildPrint)m_TicketData).GetPrintData(pc);
		}

		#endregion // IChildPrint INTERFACE MEMBERS


		#region IChildSync INTERFACE MEMBERS

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool boolResult;
			// The list name is captured before the reload because GetFromIndicator may replace the
			// formats, and the current format is then found again by name. With nothing
			// selected, the current format's name is used.
			string szFormat = (lvwTktType.SelectedItems.Count > 0) ? lvwTktType.SelectedItems[0].Text : m_TicketData.CurrentFormat.FormatName;
			boolResult = m_TicketData.GetFromIndicator(indicatorComm);
			if (boolResult == true)
			{
				m_TicketData.CurrentFormat = m_TicketData.GetFormat(szFormat);
				LoadData();
			}

			// On failure the current format and the editor are left as they were.
			return boolResult;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback pCallback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_TicketData.SendToIndicator(indicatorComm, pCallback);
		}

		#endregion // IChildSync INTERFACE MEMBERS


		#region IChildView INTERFACE MEMBERS

		/// <summary>
		/// Switches between the graphical editor and a plain text view. The text view is built in
		/// Panel2 from GetTextViewData and disposed when switching back, and the null checks make a
		/// repeated request for the same view do nothing. The text is read once when the view is
		/// created, so it does not follow later data changes.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if ( newView == ChildViewType.ControllerGraphics )
			{
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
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

                    m_rtfTextView = new System.Windows.Forms.RichTextBox();
                    m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
                    m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);
                    string tktString = m_TicketData.GetTextViewData();
                    m_rtfTextView.Text = tktString;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
			}
			this.ResumeLayout(true);
		}

		#endregion // IChildView INTERFACE MEMBERS


		#region IClipbaord INTERFACE MEMBERS

		/// <summary>
		/// Cut and copy are offered only when the editor reports a non-empty selection.
		/// </summary>
		bool IClipboard.CanCopy
		{
			get
			{
				bool boolResult = false;
				string szTemp = AXRevTicket.GetSelection();
				if (szTemp.Length > 0)
					boolResult = true;

				return boolResult;
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				bool boolResult = false;
				string szTemp = AXRevTicket.GetSelection();
				if (szTemp.Length > 0)
					boolResult = true;
				return boolResult;
			}
		}

		/// <summary>
		/// Paste is offered whenever the clipboard holds text, whatever that text is.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				IDataObject iData;
				iData = Clipboard.GetDataObject();
				if (Clipboard.ContainsText())
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Undo is offered only while GetSavedFormat returns a non-empty string.
		/// </summary>
		bool IClipboard.CanUndo
		{
			get
			{
				bool boolResult = false;
				string szTemp = AXRevTicket.GetSavedFormat();
				if (szTemp.Length > 0)
					boolResult = true;
				return boolResult;
			}
		}

		/// <summary>
		/// Each action checks its own condition again, so a call made while the menu state is out
		/// of date does nothing.
		/// </summary>
		void IClipboard.Copy()
		{
			string szTemp = AXRevTicket.GetSelection();
			if(szTemp.Length > 0)
				AXRevTicket.CopyToClipboard();
		}

		void IClipboard.Cut()
		{
			string szTemp = AXRevTicket.GetSelection();
			if(szTemp.Length > 0)
				AXRevTicket.CutToClipboard();
		}

		void IClipboard.Paste()
		{
			IDataObject iData = Clipboard.GetDataObject();
			if(Clipboard.ContainsText())
				AXRevTicket.PasteFromClipboard();
		}

		void IClipboard.Undo()
		{
			string szTemp = AXRevTicket.GetSavedFormat();
			if(szTemp.Length > 0)
					AXRevTicket.UndoClipboardAction();
		}
		#endregion // IClipbaord INTERFACE MEMBERS


		#region IReloadDefaults INTERFACE MEMBERS

		/// <summary>
		/// Defaults are reset in TicketData first, and then LoadData refreshes the editor; if there
		/// is no current format, LoadData returns without changes.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_TicketData).ReloadDefaults();
			LoadData();
		}

		#endregion // IReloadDefaults INTERFACE MEMBERS


		#region PRIVATE HELPER ROUTINES

		/// <summary>
		/// The error callback passed to SendToIndicator ignores the command text and returns false
		/// in every case.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		private void LoadData()
		{
			// don't load anything if there is no format
			if ( m_TicketData.CurrentFormat == null )
				return;

			// Set only for the duration of ChangeFormat and reselection, so that SignalUpdate
			// skips saving while the editor is being filled. Type, columns and rows are narrowed
			// to Int16 for the ActiveX call.
			m_isLoading = true;
			AXRevTicket.ChangeFormat(Convert.ToInt16(m_TicketData.CurrentFormat.TicketType),
				Convert.ToInt16(m_TicketData.CurrentFormat.Columns),
				Convert.ToInt16(m_TicketData.CurrentFormat.Rows),
				m_TicketData.CurrentFormat.FormatString);
			SelectCurrentFormat();
			m_isLoading = false;
		}

		private void LoadList()
		{
			// Rebuilds the list from TicketData.TicketFormats and skips null entries. Each item
			// keeps its TktFormat in Tag so a selection maps back to the object, and every item
			// uses image 0.
			lvwTktType.FullRowSelect = true;
			lvwTktType.HideSelection = false;
			lvwTktType.SmallImageList = imageList1;
			lvwTktType.BeginUpdate();
			lvwTktType.Items.Clear();
			foreach (TktFormat item in m_TicketData.TicketFormats)
			{
				if ( item != null )
				{
					ListViewItem lvwItem = new ListViewItem();
					lvwItem.Text = item.FormatName;
					lvwItem.ImageIndex = 0;
					lvwItem.Tag = item;
					lvwTktType.Items.Add(lvwItem);
				}
			}
			lvwTktType.EndUpdate();
		}

		private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the old item is deselected and nothing is selected; that
			// case is ignored so the current format is kept.
			if ( lvwTktType.SelectedIndices.Count == 0 )
				return;

			m_TicketData.CurrentFormat = lvwTktType.SelectedItems[0].Tag as TktFormat;
			if ( m_TicketData.CurrentFormat != null )
				LoadData();
		}

		/// <summary>
		/// Selects and focuses the list item that matches the current format
		/// </summary>
		private void SelectCurrentFormat()
		{
			int	idx = 0;
			do
			{
				// Items are matched by their display text, so the first item whose name equals the
				// current format's name is selected; with no match, nothing is selected.
				if ( lvwTktType.Items[idx].Text == m_TicketData.CurrentFormat.FormatName )
				{
					lvwTktType.Items[idx].Selected = true;
					lvwTktType.Items[idx].Focused = true;
					break;		// exit loop
				}
				idx++;
			}while(idx < lvwTktType.Items.Count);
		}

		/// <summary>
		/// Each stored ARGB value becomes an OLE colour, a 0x00BBGGRR integer without alpha, and is
		/// cast to uint for the editor; for example, ARGB 0xFFFF0000 becomes OLE 0x000000FF.
		/// </summary>
		private void SetColors()
		{
			Color color;
			int	nColor;

			// LCD Grid Color
			color = Color.FromArgb(m_Settings.TicketGridColorVal);
			nColor = ColorTranslator.ToOle(color);
			AXRevTicket.SetTicketGridColor((uint)nColor);

			// LCD Back Color
			color = Color.FromArgb(m_Settings.TicketBackColorVal);
			nColor = ColorTranslator.ToOle(color);
			AXRevTicket.SetTicketBackColor((uint)nColor);

			// LCD Sample Area Color
			color = Color.FromArgb(m_Settings.TicketFieldColorVal);
			nColor = ColorTranslator.ToOle(color);
			AXRevTicket.SetTicketFieldColor((uint)nColor);

			// LCD Text Color
			color = Color.FromArgb(m_Settings.TicketTextColorVal);
			nColor = ColorTranslator.ToOle(color);
			AXRevTicket.SetTicketTextColor((uint)nColor);

			// LCD Sample Text Color
			color = Color.FromArgb(m_Settings.TicketFieldTextColorVal);
			nColor = ColorTranslator.ToOle(color);
			AXRevTicket.SetTicketFieldTextColor((uint)nColor);
		}

		/// <summary>
		/// Applies tiling and colours again when the shared settings change.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			SetColors();
		}

		private void TicketEditorControl_Load(object sender, System.EventArgs e)
		{
			// Focus moves to the list only on the first Load, and only if the list is visible; the
			// text view hides it.
			if (m_initialLoad && lvwTktType.Visible)
			{
				lvwTktType.Focus();
			}
			m_initialLoad = false;
		}
		#endregion // PRIVATE HELPER ROUTINES


		#region MEMBER DATA AND PROPERTIES

		private bool					m_initialLoad = true;	// initial load of viewstate TRUE when first loaded only
																// Used this to solve an exception caused by setting focus in the constructor
		private int						m_IndicatorModel;
		/// <summary>
		/// True only inside LoadData, and read by SignalUpdate to skip saving.
		/// </summary>
		private bool					m_isLoading	= false;
		private AppSettings				m_Settings;
		private IChildStatus			m_StatusInterface;
		private TicketData				m_TicketData;

		#endregion // MEMBER DATA AND PROPERTIES


		#region WINDOWS DESIGNER GENERATED CODE

		#region CLASS MEMBERS

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Exists only while the text view is shown; SetView uses null to tell which view is
		/// current.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.ListView lvwTktType;
		internal System.Windows.Forms.Splitter splVsplitter;
		internal System.Windows.Forms.Panel Panel3;
		private System.Windows.Forms.ImageList imageList1;
		internal AxRVTICKETLib.AxRvTicket AXRevTicket;

		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// The handler is removed with a new delegate for the same target and method, which
				// delegate equality treats as the one added in the constructor.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				// The status text is cleared so the host does not keep showing a row and column
				// from this editor.
				if ( m_StatusInterface != null )
					m_StatusInterface.UpdateStatusText("");
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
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
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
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
			this.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblTitle});
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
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
			this.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.Panel3,
																				 this.splVsplitter,
																				 this.lvwTktType});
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
			this.Panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.AXRevTicket});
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
			this.AXRevTicket.Name = "AXRevTicket";
			this.AXRevTicket.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("AXRevTicket.OcxState")));
			this.AXRevTicket.Size = new System.Drawing.Size(362, 428);
			this.AXRevTicket.TabIndex = 1;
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
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// TicketEditorControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Panel2,
																		  this.Panel1});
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

		#endregion // WINDOWS DESIGNER GENERATED CODE
	}
}
