// From 047_EVTADORRevolutionrev320isplus/src/Tickets/TicketEditorControl.cs, namespace renamed: the Ticket Editor screen of the v2.04 navigation; no rev320 part holds it.
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320.v204.Tickets
{
	/// <summary>
	/// A user control for editing ticket formats: it lists the formats held by a TicketData on the
	/// left and edits the selected one in an ActiveX ticket grid on the right. Choosing a list item
	/// makes it the current format, and LoadData pushes its type, columns, rows and format string
	/// into the grid. When the grid signals an edit, the format string is copied back into the
	/// current format, and it is saved only while no load is running. Settings changes re-apply the
	/// title tile and grid colours. Clipboard, print, indicator sync and a plain-text view are
	/// routed to the grid or to TicketData.
	/// </summary>
	public class TicketEditorControl : UserControl, IChildView, IChildPrint, IReloadDefaults, IClipboard, IChildSync
	{
		private AppSettings m_settings;
		/// <summary>
		/// True only while LoadData pushes a format into the grid, so that update signals raised by
		/// that push are not saved back as user edits.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Cleared by the first Load event, so the list is given focus only once.
		/// </summary>
		bool m_initialLoad = true;

		private IChildStatus m_statusInterface;

		/// <summary>
		/// Null whenever the graphical editor is shown; it is built on each switch to the text view
		/// and disposed on the switch back.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;

		#region Windows Form Designer generated code
		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal System.Windows.Forms.Splitter splVsplitter;
		internal System.Windows.Forms.Panel Panel3;
		private System.Windows.Forms.ImageList imageList1;
		internal AxRVTICKETLib.AxRvTicket AXRevTicket;
		internal System.Windows.Forms.ListView lvwTicketTypes;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TicketEditorControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.AXRevTicket = new AxRVTICKETLib.AxRvTicket();
			this.splVsplitter = new System.Windows.Forms.Splitter();
			this.lvwTicketTypes = new System.Windows.Forms.ListView();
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
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.Panel3);
			this.Panel2.Controls.Add(this.splVsplitter);
			this.Panel2.Controls.Add(this.lvwTicketTypes);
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
			// lvwTicketTypes
			// 
			this.lvwTicketTypes.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwTicketTypes.Location = new System.Drawing.Point(4, 4);
			this.lvwTicketTypes.Name = "lvwTicketTypes";
			this.lvwTicketTypes.Size = new System.Drawing.Size(124, 428);
			this.lvwTicketTypes.TabIndex = 0;
			this.lvwTicketTypes.View = System.Windows.Forms.View.List;
			this.lvwTicketTypes.SelectedIndexChanged += new System.EventHandler(this.lvwTicketTypes_SelectedIndexChanged);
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
		/// Model number narrowed to short for the grid's IndicatorModel call.
		/// </summary>
		private short m_indicatorModel;
		private TicketData m_ticketData;

		public TicketEditorControl(TicketData ticketData, int modelNumber, IChildStatus statusInterface)
		{
			this.InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

			this.lblTitle.TileImage = m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_settings.TileImageIndex;

			SetColors();

			m_statusInterface = statusInterface;
			m_ticketData = ticketData;
			// Convert.ToInt16 throws OverflowException if modelNumber is outside the short range,
			// so the control is never built with a truncated model.
			m_indicatorModel = Convert.ToInt16(modelNumber, CultureInfo.InvariantCulture);

			// The model is set and the grid's own clipboard keys are turned off before any format
			// is loaded, so Cut, Copy and Paste go through the IClipboard members instead.
			AXRevTicket.IndicatorModel(m_indicatorModel);
			AXRevTicket.EnableClipboardKeys(false);

			LoadList();
			SelectCurrentFormat();

			// Give the list the focus
			this.lvwTicketTypes.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Empty the message area
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				m_statusInterface.UpdateStatusText("");

				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void LoadList()
		{
			// Initialize the list of Ticket Types
			lvwTicketTypes.FullRowSelect = true;
			lvwTicketTypes.HideSelection = false;
			lvwTicketTypes.SmallImageList = imageList1;

			lvwTicketTypes.BeginUpdate();
			lvwTicketTypes.Items.Clear();
			// Null entries are skipped, so the list can hold fewer items than TicketFormats. Each
			// item keeps its TicketFormat in Tag, which is how a selection is mapped back to a
			// format.
			foreach (TicketFormat format in m_ticketData.TicketFormats)
			{
				if (format != null)
				{
					ListViewItem item = new ListViewItem();
					item.Text = format.FormatName;
					item.ImageIndex = 0;
					item.Tag = format;
					lvwTicketTypes.Items.Add(item);
				}
			}
			lvwTicketTypes.EndUpdate();
		}

		private void LoadData()
		{
			if (m_ticketData.CurrentFormat == null)
			{
				return;
			}

			// The flag brackets ChangeFormat so that any SignalUpdate raised while the grid
			// redraws only refreshes the in-memory format string and does not call SaveFormat.
			m_isLoading = true;
			AXRevTicket.ChangeFormat(Convert.ToInt16(m_ticketData.CurrentFormat.TicketType, CultureInfo.InvariantCulture),
				Convert.ToInt16(m_ticketData.CurrentFormat.Columns, CultureInfo.InvariantCulture),
				Convert.ToInt16(m_ticketData.CurrentFormat.Rows, CultureInfo.InvariantCulture),
				m_ticketData.CurrentFormat.Format);				

			// Reselecting by name keeps the list highlight in step with the format now shown, for
			// example after defaults are reloaded or data is read from the indicator.
			SelectCurrentFormat();
			m_isLoading = false;
		}

		private void SetColors()
		{
			// Each stored ARGB integer becomes a Color and then an OLE colour value, which is cast
			// to uint for the grid's setters.
			AXRevTicket.SetTicketGridColor((uint)ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketGridColorVal)));
			AXRevTicket.SetTicketBackColor((uint)ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketBackColorVal)));
			AXRevTicket.SetTicketFieldColor((uint)ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketFieldColorVal)));
			AXRevTicket.SetTicketTextColor((uint)ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketFieldTextColorVal)));
			AXRevTicket.SetTicketFieldTextColor((uint)ColorTranslator.ToOle(Color.FromArgb(m_settings.TicketTextColorVal)));
		}

		private void SelectCurrentFormat()
		{
			// Make the current format selected in the listview
			if (lvwTicketTypes.Items.Count == 0)
			{
				return;
			}

			// Items are matched by display text, and the first match wins. If no name matches, the
			// selection is left as it was. The count check above keeps the do-while from reading
			// item 0 of an empty list.
			int i = 0;
			do
			{
				if (lvwTicketTypes.Items[i].Text == m_ticketData.CurrentFormat.FormatName)
				{
					// Select it
					this.lvwTicketTypes.Items[i].Selected = true;
					this.lvwTicketTypes.Items[i].Focused = true;
					break;
				}
			} while (++i < lvwTicketTypes.Items.Count);
		}

		/// <summary>
		/// Passed to SendToIndicator as the download error callback; it returns true for every
		/// command.
		/// </summary>
		private bool DownloadScreenErrHandler(string command)
		{
			return true;
		}

		#region IChildView Members

		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			// Any view other than the graphical view shows the text view; a second call while it is shown
			// does nothing and does not refresh the text.
			if (newView != ChildViewType.ControllerGraphics)
			{
				// We are changing to show the text view
				if (m_rtfTextView == null)
				{
					// It's uninitialized so build it
					Panel3.Visible = false;
					splVsplitter.Visible = false;
					lvwTicketTypes.Visible = false;

					// Create the View Control
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					// The text box fills Panel2 in place of the hidden editor. Its text comes from
					// GetTextViewData once, when it is built, so edits made later show only after
					// switching back and forth.
					Panel2.Controls.Add(m_rtfTextView);
					// Pick up any changes to the control
					string tempBuffer = m_ticketData.GetTextViewData();
							
					m_rtfTextView.Text = tempBuffer;				
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			else if (m_rtfTextView != null)
			{
				// We are changing from showing the text view so clean it up
				m_rtfTextView.Visible = false;

				Panel2.Controls.Remove(m_rtfTextView);
				// Disposing the box and clearing the field lets the next switch to the text view
				// build a new one with fresh text.
				m_rtfTextView.Dispose();
				m_rtfTextView = null;

				// Make the body controls visible
				Panel3.Visible = true;
				splVsplitter.Visible = true;
				lvwTicketTypes.Visible = true;
			}

			// Suspend and resume wrap the show and hide steps so Panel2 is laid out once, after
			// all of them.
			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults Members
		public void ReloadDefaults()
		{
			m_ticketData.ReloadDefaults();
			// LoadData redraws the grid from the reset data and reselects the current format in
			// the list.
			LoadData();
		}
		#endregion

		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_ticketData).GetPrintData(pc);
		}
		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The callback wraps DownloadScreenErrHandler, which accepts every command.
			DownloadErrorHandlerCallback handler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);

			return m_ticketData.SendToIndicator(indicatorComm, handler);
		}

		// Download the Ticket Data from the Indicator
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Save the name of the current format
			string curFormat = lvwTicketTypes.SelectedItems[0].Text;

			bool result = m_ticketData.GetFromIndicator(indicatorComm);
			if (result)
			{
				// Restore the current format
				m_ticketData.CurrentFormat = m_ticketData.GetFormat(curFormat);
				LoadData();
			}

			return result;
		}
		#endregion

		#region IClipboard Members

		void IClipboard.Cut()
		{
			// Cut and Copy act only on a non-empty grid selection, the same test CanCut and
			// CanCopy report, so menu state matches what the action does.
			if (AXRevTicket.GetSelection().Length > 0)
			{
				AXRevTicket.CutToClipboard();
			}
		}

		void IClipboard.Copy()
		{
			if (AXRevTicket.GetSelection().Length > 0)
			{
				AXRevTicket.CopyToClipboard();
			}
		}

		void IClipboard.Paste()
		{
			// Clipboard.ContainsText is false when the clipboard holds nothing.
			if (Clipboard.ContainsText())
			{
				AXRevTicket.PasteFromClipboard();
			}
		}

		void IClipboard.Undo()
		{
			// A non-empty saved format marks that there is a clipboard action to undo. CanUndo
			// uses the same test.
			if (AXRevTicket.GetSavedFormat().Length > 0)
			{
				AXRevTicket.UndoClipboardAction();
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return AXRevTicket.GetSelection().Length > 0;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return AXRevTicket.GetSelection().Length > 0;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				if (Clipboard.ContainsText())
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return AXRevTicket.GetSavedFormat().Length > 0;
			}
		}

		#endregion

		#region Event Handlers
		private void SettingsChanged(Object sender, EventArgs e)
		{
			this.lblTitle.TileImage = m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_settings.TileImageIndex;

			SetColors();
		}

		private void TicketEditorControl_Load(object sender, System.EventArgs e)
		{
			// Focus goes to the list only on the first Load, and only while it is visible, because
			// the text view hides it.
			if (m_initialLoad && lvwTicketTypes.Visible)
			{
				this.lvwTicketTypes.Focus();
			}

			m_initialLoad = false;
		}

		private void AXRevTicket_PrtCodeButtonPress(object sender, System.EventArgs e)
		{
			PrinterModel printerInfo = m_ticketData.PrinterData.GetPrinterInfo(m_ticketData.CurrentFormat.PrinterName);
			// On Cancel, or an empty code string, InsertPrintCodes still runs with an empty
			// string.
			string code = "";
			using(PrintCtlCodesForm printControlCodeForm = new PrintCtlCodesForm(printerInfo))
			{
				if(printControlCodeForm.ShowDialog(this) == DialogResult.OK)
				{
					code = printControlCodeForm.ControlCodes;
					if(code.Length > 0)
					{
						char[] delimiters = new char[] { ',' };
						// The dialog returns comma-separated decimal codes, each turned into one
						// character. For example, "65,66" becomes "AB". Convert throws on a piece
						// that is not a number in the char range of 0 to 65535.
						string[] codeList = code.Split(delimiters);
						int value;
						StringBuilder codes = new StringBuilder();
						for(int index = 0; index < codeList.GetLength(0); index++)
						{
							value = Convert.ToInt32(codeList[index], CultureInfo.InvariantCulture);
							codes.Append(Convert.ToChar(value, CultureInfo.InvariantCulture));
						}
						AXRevTicket.InsertPrintCodes(codes.ToString());
					}
					else
					{
						AXRevTicket.InsertPrintCodes(code);
					}
				}
				else
				{
					AXRevTicket.InsertPrintCodes(code);
				}
			}
		}

		private void AXRevTicket_CoordDisplay(object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e)
		{
			if (m_statusInterface != null)
			{
				// For row 3, column 5 the status bar shows "Row: 3  Col: 5".
				string coordDisplay = "Row: " + e.nRow.ToString() + "  Col: " + e.nColumn.ToString();
				m_statusInterface.UpdateStatusText(coordDisplay);
			}
		}

		private void lvwTicketTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvwTicketTypes.SelectedIndices.Count == 0)
			{
				return;
			}

			// The Tag set in LoadList gives back the format object, so no name lookup is needed
			// here.
			m_ticketData.CurrentFormat = lvwTicketTypes.SelectedItems[0].Tag as TicketFormat;
			if (m_ticketData.CurrentFormat != null)
			{
				LoadData();
			}
		}

		private void AXRevTicket_Enter(object sender, System.EventArgs e)
		{
			// The grid's cursor is shown (1) while it has focus and hidden (0) when focus leaves.
			AXRevTicket.ShowCursor(1);
		}

		private void AXRevTicket_Leave(object sender, System.EventArgs e)
		{
			AXRevTicket.ShowCursor(0);
		}

		private void AXRevTicket_SignalUpdate(object sender, System.EventArgs e)
		{
			// Save the Format
			m_ticketData.CurrentFormat.Format = AXRevTicket.GetFormatString();
			if (!m_isLoading)
			{
				m_ticketData.SaveFormat(m_ticketData.CurrentFormat.Format);
			}
		}

		private void AXRevTicket_TicketTruncated(object sender, AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEvent e)
		{
			// An overrun value of 1 means the format string was cut to fit. Any other value means
			// the grid is too small to show all of it.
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

		private  System.ComponentModel.IContainer components;
	}
}
