/*
 * Edits the layout of one ticket format. A one-item list sits on the left, and an embedded ActiveX
 * ticket grid on the right shows the format and writes changes back to the TicketData. Selecting
 * the list item runs LoadData, which sets m_isLoading and pushes the format's type, columns, rows
 * and format string into the grid. SignalUpdate copies the grid's format string into
 * m_CurrentFormat and saves it only while m_isLoading is false. The interface members hand
 * printing, defaults, indicator sync and clipboard work to the ticket data or the grid. TktFormat
 * holds one format, and its printer and size setters flag the owning TicketData as changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using AxRVTICKETLib;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Globalization;

namespace EVTADOR.Revolution.rev120plus {
	public class TicketEditorControl : System.Windows.Forms.UserControl, 
		IChildView, IChildPrint, IReloadDefaults, IClipboard, IChildSync {
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.ListView lvwTktType;
		internal System.Windows.Forms.Splitter splVsplitter;
		internal System.Windows.Forms.Panel Panel3;
		private System.Windows.Forms.ImageList imageList1;
		private AxRVTICKETLib.AxRvTicket AXRevTicket;
		private System.ComponentModel.IContainer components;
		private AppSettings m_Settings;
		/// <summary>
		/// True only while LoadData pushes a format into the grid, so any SignalUpdate raised in
		/// that window updates m_CurrentFormat without saving it to the ticket.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Lets the Load handler move focus to the list only on the first Load.
		/// </summary>
		bool m_initialLoad = true;
		/// <summary>
		/// May be null; CoordDisplay and Dispose check it before each use.
		/// </summary>
		IChildStatus m_StatusInterface;

		public TicketEditorControl(TicketData TicketObj, 
			int ModelNbr, IChildStatus statusInterface)
		{
			InitializeComponent();
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged+=new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			SetColors();
			m_StatusInterface = statusInterface;
			m_Ticket = TicketObj;
			m_IndicatorModel = ModelNbr;
			// The model number must fit in 16 bits; Convert.ToInt16 throws OverflowException for a
			// value such as 40000.
			AXRevTicket.IndicatorModel(Convert.ToInt16(m_IndicatorModel, CultureInfo.InvariantCulture));
			// The grid's own clipboard keys are turned off; clipboard work is driven through the
			// IClipboard members below.
			AXRevTicket.EnableClipboardKeys(false);
			LoadList();
			// LoadList adds exactly one item, so index 0 exists; its selection leads the
			// SelectedIndexChanged handler to call LoadData and fill the grid.
			lvwTktType.Items[0].Selected=true;
			lvwTktType.Focus();				
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing the handler stops the settings object from calling SetColors on a
				// disposed grid.
				m_Settings.SettingsChanged-=new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if(m_StatusInterface != null)
				{
					// Clears the row and column text that CoordDisplay left on the status line.
					m_StatusInterface.UpdateStatusText("");
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		

		#region Component Designer generated code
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
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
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

		/// <summary>
		/// FullRowSelect with HideSelection off keeps the selected row highlighted while focus is
		/// in the grid; the single item shows the ticket's format name with image 0 of imageList1.
		/// </summary>
		private void LoadList()
		{
			lvwTktType.FullRowSelect = true;
			lvwTktType.HideSelection = false;
			lvwTktType.SmallImageList = imageList1;
			lvwTktType.BeginUpdate();
			lvwTktType.Items.Clear();
			
			int itemIndex = 0;  
			lvwTktType.Items.Clear();			

			lvwTktType.Items.Insert(itemIndex, m_Ticket.FormatName, 0);
			lvwTktType.EndUpdate();
		}			

		/// <summary>
		/// Re-reads the format from the ticket on every call, so edits saved earlier or defaults
		/// reloaded by the ticket appear in the grid. Type, columns and rows are narrowed to 16
		/// bits as the grid requires.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;			
			m_CurrentFormat = m_Ticket.GetFormat();
			AXRevTicket.ChangeFormat(Convert.ToInt16(m_CurrentFormat.TicketType, CultureInfo.InvariantCulture), 
				Convert.ToInt16(m_CurrentFormat.Columns, CultureInfo.InvariantCulture), 
				Convert.ToInt16(m_CurrentFormat.Rows, CultureInfo.InvariantCulture), m_CurrentFormat.FormatString);
			lvwTktType.Items[0].Selected=true;
			m_isLoading = false;			
		}	
	
		/// <summary>
		/// Settings store colors as ARGB integers, and the grid takes OLE colors, which put blue in
		/// the high byte. For example, ARGB 0xFFFF0000 (red) becomes OLE 0x000000FF. Each result is
		/// cast to uint for the grid's setters.
		/// </summary>
		private void SetColors()
		{
			System.Drawing.Color colorGridLines	= Color.FromArgb(m_Settings.TicketGridColorVal);
			System.Drawing.Color colorField	= Color.FromArgb(m_Settings.TicketFieldColorVal);
			System.Drawing.Color colorBackground = Color.FromArgb(m_Settings.TicketBackColorVal);
			System.Drawing.Color colorFieldText = Color.FromArgb(m_Settings.TicketFieldTextColorVal);
			System.Drawing.Color colorText = Color.FromArgb(m_Settings.TicketTextColorVal);

			int ole_colorGridLines = ColorTranslator.ToOle(colorGridLines);
			int ole_colorBackground = ColorTranslator.ToOle(colorBackground);
			int ole_colorField = ColorTranslator.ToOle(colorField);
			int ole_colorText = ColorTranslator.ToOle(colorText);
			int ole_colorFieldText = ColorTranslator.ToOle(colorFieldText);

			AXRevTicket.SetTicketGridColor((uint)ole_colorGridLines);
			AXRevTicket.SetTicketBackColor((uint)ole_colorBackground);
			AXRevTicket.SetTicketFieldColor((uint)ole_colorField);
			AXRevTicket.SetTicketTextColor((uint)ole_colorText);
			AXRevTicket.SetTicketFieldTextColor((uint)ole_colorFieldText);
		}	

		private bool DownloadScreenErrHandler(string Command)
		{		
			return false;
		}

		private void SettingsChanged(object sender, System.EventArgs e)
		{			
			// Re-applies tiling and colors whenever settings change, so an open editor follows the
			// new values.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			SetColors();
		}

		private void TicketEditorControl_Load(object sender, System.EventArgs e)
		{
			// Focus is only moved when the list is visible; the text view hides it.
			if(m_initialLoad && lvwTktType.Visible)
			{
				lvwTktType.Focus();
			}
			m_initialLoad = false;
		}

		/// <summary>
		/// The dialog returns control codes as comma-separated decimal numbers, and each number
		/// becomes one character. For example, "27,64" yields the two characters 27 and 64, which
		/// are inserted at the grid's cursor. Cancel or an empty result inserts an empty string.
		/// </summary>
		private void AXRevTicket_PrtCodeButtonPress(object sender, System.EventArgs e)
		{
			PrintCtlCodesForm newForm = new PrintCtlCodesForm(m_Ticket.PrinterData.GetPrinterInfo(m_CurrentFormat.PrinterName));
			string strCtrlCodes = "";
			if (newForm.ShowDialog(this) == DialogResult.OK)
			{
				strCtrlCodes = newForm.ControlCodes;
				if (strCtrlCodes.Length > 0)
				{
					char[] delimiters=null;
					delimiters = new char[] {','};
					string [] CodesREvTouch = strCtrlCodes.Split(delimiters, strCtrlCodes.Length);
					string strRevCodes = "";
					StringBuilder builder = new StringBuilder();
					for (int i = 0;i<CodesREvTouch.GetLength(0);i++)
					{
						// A piece that is not a number throws FormatException, and a value outside
						// 0–65535 makes Convert.ToChar throw OverflowException.
						char CodeValue = Convert.ToChar(Convert.ToInt32(CodesREvTouch[i], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
						builder.Append(CodeValue);									
					}
					strRevCodes = builder.ToString();
					AXRevTicket.InsertPrintCodes(strRevCodes);
				}
				else
				{
					AXRevTicket.InsertPrintCodes(strCtrlCodes);
				}
			}
			else
			{
				AXRevTicket.InsertPrintCodes(strCtrlCodes);
			}
		}

		private void AXRevTicket_CoordDisplay(object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e)
		{
			if(m_StatusInterface != null)
			{
				// For example, row 3 and column 12 show as "Row: 3  Col: 12".
				String strStatusText = "Row: " + e.nRow.ToString() + "  Col: " + e.nColumn.ToString();
				m_StatusInterface.UpdateStatusText(strStatusText);
			}
		}

		private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndexChanged also fires when the selection is cleared; returning then avoids
			// reloading the grid with nothing selected.
			if (lvwTktType.SelectedIndices.Count == 0)
			{
				return;
			}

			LoadData();
		}

		private void AXRevTicket_Enter(object sender, System.EventArgs e)
		{
			// The grid's cursor is shown only while the grid has focus; Leave hides it again.
			AXRevTicket.ShowCursor(1);
		}

		private void AXRevTicket_Leave(object sender, System.EventArgs e)
		{
			AXRevTicket.ShowCursor(0);
		}

		private void AXRevTicket_SignalUpdate(object sender, System.EventArgs e)
		{
			// The format string is copied even during loading, so m_CurrentFormat matches the
			// grid; it is saved to the ticket only outside LoadData.
			m_CurrentFormat.FormatString = AXRevTicket.GetFormatString();
			if(!m_isLoading)
			{
				m_Ticket.SaveFormat(m_CurrentFormat.FormatString);
			}
		}

		private void AXRevTicket_TicketTruncated(object sender, AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEvent e)
		{
			// An nOverrun of 1 means the format text itself was cut; any other value is reported
			// as a grid too small for its contents.
			if(e.nOverrun == 1)
			{
				MessageBox.Show("Ticket format too long - truncated extra characters");
			}
			else
			{
				MessageBox.Show("Ticket size is too small to show all contents.\nSelect the Ticket Information tab and enlarge the grid");
			}
		}

		#region IChild Members
		RichTextBox m_rtfTextView;
		int m_IndicatorModel;
		TicketData m_Ticket;
		TktFormat m_CurrentFormat;

		/// <summary>
		/// ControllerGraphics restores the list, splitter and grid and disposes the text box. Any
		/// other view hides them and fills a new RichTextBox from GetTextViewData. The null checks
		/// keep repeated calls from stacking text boxes, and the text is read only when the box is
		/// created.
		/// </summary>
		void IChildView.SetView(EVTADOR.Revolution.Interfaces.ChildViewType newView)
		{
			SuspendLayout();
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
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
				if(m_rtfTextView == null)
				{
					
					Panel3.Visible = false;
					splVsplitter.Visible = false;
					lvwTktType.Visible = false;				

					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					String strText = m_Ticket.GetTextViewData();
					m_rtfTextView.Text = strText;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Ticket).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_Ticket).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The ticket's send routine reports download errors through this callback, which
			// returns false for every command.
			DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_Ticket.SendToIndicator(indicatorComm, errHandler);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The grid is reloaded whether or not the read succeeded, and the result is passed
			// back unchanged.
			bool success = m_Ticket.GetFromIndicator(indicatorComm);
			m_CurrentFormat = m_Ticket.GetFormat();
			LoadData();
			return success;
		}

		#endregion

		#region IClipboard Members

		void IClipboard.Cut()
		{
			// Cut and Copy act only on a non-empty selection, matching CanCut and CanCopy below.
			if(AXRevTicket.GetSelection().Length > 0 )
			{
				AXRevTicket.CutToClipboard();
			}
		}

		void IClipboard.Copy()
		{
			if(AXRevTicket.GetSelection().Length > 0 )
			{
				AXRevTicket.CopyToClipboard();
			}
		}

		void IClipboard.Paste()
		{
			// Only text on the clipboard is pasted into the grid.
			if(Clipboard.ContainsText())
			{
				AXRevTicket.PasteFromClipboard();
			}
		}

		void IClipboard.Undo()
		{
			// Undo needs a non-empty saved format in the grid; CanUndo applies the same test.
			if(AXRevTicket.GetSavedFormat().Length > 0)
			{
				AXRevTicket.UndoClipboardAction();
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return AXRevTicket.GetSelection().Length > 0 ? true : false;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return AXRevTicket.GetSelection().Length > 0 ? true : false;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.ContainsText() ? true : false;
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return AXRevTicket.GetSavedFormat().Length > 0 ? true : false;
			}
		}
		#endregion
	}

	// declare our TktFormat class
	public sealed class TktFormat
	{
		// declare member variables
		eTicketType m_eTicketType;
		string  m_FormatString;
		string m_FormatName;
		string m_Printer;
		int m_Cols;
		int m_Rows;
		/// <summary>
		/// Owning ticket. The PrinterName, Columns and Rows setters call its MarkAsChanged, while
		/// the TicketType and FormatString setters do not.
		/// </summary>
		TicketData m_TicketData;


		// define constructors
		public TktFormat(TicketData DataObj)
		{
			m_TicketData = DataObj;
			// A format built from the ticket alone starts with no type, an empty string and
			// printer, and a 0 by 0 grid.
			m_eTicketType = eTicketType.eNONE;
			m_FormatString = "";
			m_FormatName = DataObj.FormatName;
			m_Printer = "";
			m_Cols = m_Rows = 0;
		}

		public TktFormat(TicketData DataObj, eTicketType type, string fmt, string prtr, int cols, int rows)
		{
			m_TicketData = DataObj;
			m_eTicketType = type;
			m_FormatString = fmt;
			// The name is copied from the ticket once, at construction, and no property exposes
			// it.
			m_FormatName = DataObj.FormatName;
			m_Printer = prtr;
			m_Cols = cols;
			m_Rows = rows;
		}

		public eTicketType TicketType
		{
			get
			{
				return m_eTicketType;
			}
			set
			{
				m_eTicketType = value;
			}
		}

		public string FormatString
		{
			get
			{
				return m_FormatString;
			}
			set
			{
				m_FormatString = value;
			}
		}

		public string PrinterName
		{
			get
			{
				return m_Printer;
			}
			set
			{
				m_Printer = value;
				// Flags the owning ticket as changed so the new printer counts as an edit.
				m_TicketData.MarkAsChanged();
			}
		}

		public int Columns
		{
			get
			{
				return m_Cols;
			}
			set
			{
				m_Cols = value;
				// Flags the owning ticket as changed so the new column count counts as an edit.
				m_TicketData.MarkAsChanged();
			}
		}

		public int Rows
		{
			get
			{
				return m_Rows;
			}
			set
			{
				m_Rows = value;
				// Flags the owning ticket as changed so the new row count counts as an edit.
				m_TicketData.MarkAsChanged();
			}
		}
	}
}
