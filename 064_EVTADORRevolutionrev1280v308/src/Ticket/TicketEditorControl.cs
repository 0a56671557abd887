/*
 * Hosts the RevTicket editor control next to a list of the indicator's non-audit tickets, so the
 * user can pick a ticket, edit its layout and copy one ticket's format onto another. Choosing a
 * list item makes that ticket current and loads its type, size and format into the control. Edits
 * flow back through SignalUpdate into the current ticket's Format, except while LoadData is
 * running. The explicit interfaces let the host print, sync with the indicator, switch between
 * graphical and text views, and route clipboard commands to the control.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Ticket
{
	public class TicketEditorControl : System.Windows.Forms.UserControl, IChildView, IChildPrint, IClipboard, IChildSync
	{
		#region Private Constants/Properties

		/// <summary>
		/// Ticket shown in the editor; set by list selection, paste, and read by sync, copy and
		/// edit events.
		/// </summary>
		private Ticket m_currentTicket;
		/// <summary>
		/// True only during LoadData, so that format changes pushed into the control are not
		/// written back as user edits.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Exists only in the text view; null means the graphical editor panels are showing.
		/// </summary>
		private RichTextBox m_rtfTextView;
		/// <summary>
		/// Copy buffer filled by CopyTicketButton_Click and applied by PasteTicket, together with
		/// the width and height below.
		/// </summary>
		private string m_copyTicketFormat;
		private int m_copyTicketWidth;
		private int m_copyTicketHeight;

		private readonly AppSettings m_settings;
		private readonly IChildStatus m_statusInterface;
		private readonly TicketCollection m_tickets;

		#endregion

		/// <summary>
		/// Applies the current settings by calling SettingsChanged once directly, then sets the
		/// control's indicator model, turns off its clipboard keys and fills the list; selecting
		/// the first item gives the editor a ticket to show from the start.
		/// </summary>
		public TicketEditorControl(Indicator indicator, IChildStatus statusInterface)
		{
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;
			SettingsChanged(null, new EventArgs());

			m_statusInterface = statusInterface;
			m_tickets = indicator.Tickets;

			AXRevTicket.IndicatorModel((short)indicator.ModelNumber);
			AXRevTicket.EnableClipboardKeys(false);
			LoadLists();

			if(this.lvwTktType.Items.Count > 0)
			{
				this.lvwTktType.Items[0].Selected = true;
			}
		}

		#region IChildPrint

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return this.m_tickets.GetPrintData(pc);
		}

		#endregion

		#region IComm

		/// <summary>
		/// The &amp;&amp; short-circuits, so KCOMMIT is sent only after every ticket was sent
		/// successfully; DownloadScreenErrHandler is passed as the per-command error handler.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return m_tickets.SendToIndicator(indicatorComm, DownloadScreenErrHandler) &&
					indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, System.Text.Encoding.UTF8);
		}

		/// <summary>
		/// Refreshes only the current ticket and reloads the editor only when the read succeeded.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			var retVal = this.m_currentTicket.GetFromIndicator(indicatorComm, true);
			if(retVal)
			{
				this.LoadData();
			}

			return retVal;
		}

		#endregion

		#region IChildView

		/// <summary>
		/// Layout is suspended so that hiding panels and adding or removing the text box happen as
		/// one relayout.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();

			switch(newView)
			{
				case ChildViewType.ControllerGraphics:
					// Checking for null makes a repeated switch to the graphical view do nothing.
					if(m_rtfTextView != null)
					{
						m_rtfTextView.Visible = false;
						Panel2.Controls.Remove(m_rtfTextView);
						m_rtfTextView.Dispose();
						m_rtfTextView = null;
						Panel3.Visible = true;
						splVsplitter.Visible = true;
						Panel4.Visible = true;
					}
					break;

				// Any other view type also falls through to the text view.
				case ChildViewType.ControllerText:
				default:
					// The text is built once, when the view is entered, from the whole ticket
					// collection.
					if(m_rtfTextView == null)
					{
						Panel3.Visible = false;
						Panel4.Visible = false;
						splVsplitter.Visible = false;
						m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
						Panel2.Controls.Add(m_rtfTextView);
						string textData = m_tickets.GetTextViewData();
						m_rtfTextView.Text = textData;
						m_rtfTextView.BackColor = SystemColors.Window;
						m_rtfTextView.Visible = true;
					}
					break;
			}
			this.ResumeLayout(true);
		}

		#endregion

		#region IClipboard

		void IClipboard.Cut()
		{
			if(AXRevTicket.GetSelection().Length > 0)
			{
				AXRevTicket.CutToClipboard();
			}
		}

		void IClipboard.Copy()
		{
			if(AXRevTicket.GetSelection().Length > 0)
			{
				AXRevTicket.CopyToClipboard();
			}
		}

		void IClipboard.Paste()
		{
			var d = System.Windows.Forms.Clipboard.GetDataObject();
			if(d != null && d.GetDataPresent(DataFormats.Text))
			{
				AXRevTicket.PasteFromClipboard();
			}
		}

		/// <summary>
		/// A non-empty saved format is what enables undo, here and in CanUndo.
		/// </summary>
		void IClipboard.Undo()
		{
			if(AXRevTicket.GetSavedFormat().Length > 0)
			{
				AXRevTicket.UndoClipboardAction();
			}
		}

		bool IClipboard.CanCut { get { return AXRevTicket.GetSelection().Length > 0; } }
		bool IClipboard.CanCopy { get { return AXRevTicket.GetSelection().Length > 0; } }
		/// <summary>
		/// Paste is offered only when the clipboard holds text, the same test Paste uses.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				var d = System.Windows.Forms.Clipboard.GetDataObject();
				return d != null && d.GetDataPresent(DataFormats.Text);
			}
		}
		bool IClipboard.CanUndo { get { return AXRevTicket.GetSavedFormat().Length > 0; } }

		#endregion

		#region Private Methods

		/// <summary>
		/// Clears and rebuilds the list, skipping null and Audit tickets; each item's Tag holds its
		/// Ticket for the selection and paste handlers.
		/// </summary>
		private void LoadLists()
		{
			lvwTktType.FullRowSelect = true;
			lvwTktType.HideSelection = false;
			lvwTktType.SmallImageList = imageList1;
			lvwTktType.BeginUpdate();

			lvwTktType.Items.Clear();
			foreach(Ticket tkt in m_tickets)
			{
				if(tkt != null && tkt.TicketType != TicketType.Audit)
				{
					ListViewItem li = new ListViewItem { Text = tkt.Name, ImageIndex = 0, Tag = tkt };
					lvwTktType.Items.Add(li);
				}
			}
			lvwTktType.EndUpdate();
		}

		/// <summary>
		/// Width and height are converted to short for ChangeFormat; any exception is swallowed and
		/// the loading flag is still cleared afterwards.
		/// </summary>
		private void LoadData()
		{
			this.m_isLoading = true;
			try
			{
				AXRevTicket.ChangeFormat(Convert.ToInt16(m_currentTicket.TicketType, CultureInfo.CurrentCulture),
										Convert.ToInt16(m_currentTicket.TicketWidth, CultureInfo.CurrentCulture),
										Convert.ToInt16(m_currentTicket.TicketHeight,CultureInfo.CurrentCulture),
										m_currentTicket.Format);
			}
			catch
			{ }
			this.m_isLoading = false;
		}

		/// <summary>
		/// Each setting is read as a packed ARGB int, turned into an OLE color value and passed to
		/// the control as uint.
		/// </summary>
		private void SetColors()
		{
			var gridCOLOR = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(m_settings.TicketGridColorVal));
			var backCOLOR = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(m_settings.TicketBackColorVal));
			var fldCOLOR = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(m_settings.TicketFieldColorVal));
			var textCOLOR = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(m_settings.TicketTextColorVal));
			var fldtextCOLOR = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(m_settings.TicketFieldTextColorVal));

			AXRevTicket.SetTicketGridColor((uint)gridCOLOR);
			AXRevTicket.SetTicketBackColor((uint)backCOLOR);
			AXRevTicket.SetTicketFieldColor((uint)fldCOLOR);
			AXRevTicket.SetTicketTextColor((uint)textCOLOR);
			AXRevTicket.SetTicketFieldTextColor((uint)fldtextCOLOR);
		}

		/// <summary>
		/// Returns true for every command given to it.
		/// </summary>
		private static bool DownloadScreenErrHandler(string command)
		{
			return true;
		}

		#endregion

		#region Private Event Handlers

		/// <summary>
		/// Runs both on each SettingsChanged event and once from the constructor.
		/// </summary>
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
			SetColors();
		}

		/// <summary>
		/// Focuses the list only on the first Load, and only when the list is visible.
		/// </summary>
		private void TicketEditorControl_Load(object sender, System.EventArgs e)
		{
			if(this.m_initialLoad &&
				this.lvwTktType.Visible)
			{
				this.lvwTktType.Focus();
			}

			this.m_initialLoad = false;
		}

		/// <summary>
		/// Finds the current ticket's printer model and shows its control codes; a comma list like
		/// "A,B" becomes "&lt;A&gt;&lt;B&gt;", while an empty choice or a cancelled dialog inserts
		/// an empty string.
		/// </summary>
		private void AXRevTicket_PrtCodeButtonPress(object sender, EventArgs e)
		{
			PrinterModel printInfo = (PrinterModel)this.m_tickets.Printers.PrinterModels[this.m_currentTicket.Printer];
			using(var frm = new PrintCtlCodesForm(m_tickets.Printers.GetPrinterInfo(printInfo.ModelName)))
			{
				string cmdCodes = string.Empty;
				if(frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					cmdCodes = frm.ControlCodes;
					if(cmdCodes.Length > 0)
					{
						string newACG = cmdCodes.Replace(",", "><");
						newACG = "<" + newACG + ">";
						AXRevTicket.InsertPrintCodes(newACG);
					}
					else
					{
						AXRevTicket.InsertPrintCodes(cmdCodes);
					}
				}
				else
				{
					AXRevTicket.InsertPrintCodes(cmdCodes);
				}
			}
		}

		/// <summary>
		/// Shows the cursor position in the host's status bar, for example "Row: 3  Col: 12".
		/// </summary>
		private void AXRevTicket_CoordDisplay(object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e)
		{
			if(this.m_statusInterface != null)
			{
				string cord = "Row: " + e.nRow.ToString() + "  Col: " + e.nColumn.ToString();
				this.m_statusInterface.UpdateStatusText(cord);
			}
		}

		/// <summary>
		/// An empty selection is ignored, so the last current ticket stays loaded when the user
		/// deselects.
		/// </summary>
		private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lvwTktType.SelectedItems.Count == 0)
				return;
			m_currentTicket = (Ticket)lvwTktType.SelectedItems[0].Tag;
			LoadData();
		}

		/// <summary>
		/// The control's cursor is shown with 1 on entering and hidden with 0 on leaving.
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
		/// Copies the control's format string into the current ticket after each edit, skipped
		/// while LoadData is pushing a format in.
		/// </summary>
		private void AXRevTicket_SignalUpdate(object sender, System.EventArgs e)
		{
			if(this.m_isLoading)
				return;
			m_currentTicket.Format = AXRevTicket.GetFormatString();
		}

		private void AXRevTicket_TicketTruncated(object sender, AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEvent e)
		{
			System.Windows.Forms.MessageBox.Show(Resources.TicketEditorControl_AXRevTicket_TicketTruncated_Ticket_format_too_long___truncated_extra_characters);
		}

		/// <summary>
		/// Header number 1 gets the Header1 ticket's format; any other number gets Header2's.
		/// </summary>
		private void AXRevTicket_GetHeader(object sender, AxRVTICKETLib._DRvTicketEvents_GetHeaderEvent e)
		{
			e.sHeaderFmt = (e.iHeaderNbr == 1) ?
				m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header1)).Format :
				m_tickets.GetTicket(Ticket.GetNameForType(TicketType.Header2)).Format;
		}

		/// <summary>
		/// Stores the current ticket's format and size and enables the paste button, which starts
		/// disabled.
		/// </summary>
		private void CopyTicketButton_Click(object sender, EventArgs e)
		{
			m_copyTicketFormat = m_currentTicket.Format;
			m_copyTicketWidth = m_currentTicket.TicketWidth;
			m_copyTicketHeight = m_currentTicket.TicketHeight;
			this.pasteTicketButton.Enabled = true;
		}

		private void PasteTicketButton_Click(object sender, EventArgs e)
		{
			if(lvwTktType.SelectedItems.Count == 0)
				return;
			PasteTicket((Ticket)lvwTktType.SelectedItems[0].Tag);
		}

		/// <summary>
		/// Looks the target up in the collection by name, overwrites its format and size with the
		/// buffer, then makes it current and reloads the editor.
		/// </summary>
		private void PasteTicket(Ticket ticket)
		{
			var target = this.m_tickets.GetTicket(ticket.Name);
			target.Format = m_copyTicketFormat;
			target.TicketWidth = m_copyTicketWidth;
			target.TicketHeight = m_copyTicketHeight;
			m_currentTicket = target;
			LoadData();
		}

		#endregion

		#region Dispose / Component Designer generated code

		/// <summary>
		/// Unsubscribes from settings changes and clears the status text before the designer
		/// components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				this.m_settings.SettingsChanged -= this.SettingsChanged;
				if(this.m_statusInterface != null)
				{
					this.m_statusInterface.UpdateStatusText(string.Empty);
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketEditorControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.AXRevTicket = new AxRVTICKETLib.AxRvTicket();
			this.splVsplitter = new System.Windows.Forms.Splitter();
			this.Panel4 = new System.Windows.Forms.Panel();
			this.pasteTicketButton = new System.Windows.Forms.Button();
			this.copyTicketButton = new System.Windows.Forms.Button();
			this.lvwTktType = new System.Windows.Forms.ListView();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.Panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AXRevTicket)).BeginInit();
			this.Panel4.SuspendLayout();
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
			this.Panel1.TabIndex = 1;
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
			this.Panel2.Controls.Add(this.Panel4);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 2;
			// 
			// Panel3
			// 
			this.Panel3.AutoScroll = true;
			this.Panel3.Controls.Add(this.AXRevTicket);
			this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel3.Location = new System.Drawing.Point(160, 4);
			this.Panel3.Name = "Panel3";
			this.Panel3.Size = new System.Drawing.Size(336, 428);
			this.Panel3.TabIndex = 2;
			// 
			// AXRevTicket
			// 
			this.AXRevTicket.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AXRevTicket.Enabled = true;
			this.AXRevTicket.Location = new System.Drawing.Point(0, 0);
			this.AXRevTicket.Name = "AXRevTicket";
			this.AXRevTicket.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("AXRevTicket.OcxState")));
			this.AXRevTicket.Size = new System.Drawing.Size(336, 428);
			this.AXRevTicket.TabIndex = 1;
			this.AXRevTicket.CoordDisplay += new AxRVTICKETLib._DRvTicketEvents_CoordDisplayEventHandler(this.AXRevTicket_CoordDisplay);
			this.AXRevTicket.GetHeader += new AxRVTICKETLib._DRvTicketEvents_GetHeaderEventHandler(this.AXRevTicket_GetHeader);
			this.AXRevTicket.TicketTruncated += new AxRVTICKETLib._DRvTicketEvents_TicketTruncatedEventHandler(this.AXRevTicket_TicketTruncated);
			this.AXRevTicket.SignalUpdate += new System.EventHandler(this.AXRevTicket_SignalUpdate);
			this.AXRevTicket.PrtCodeButtonPress += new System.EventHandler(this.AXRevTicket_PrtCodeButtonPress);
			this.AXRevTicket.Enter += new System.EventHandler(this.AXRevTicket_Enter);
			this.AXRevTicket.Leave += new System.EventHandler(this.AXRevTicket_Leave);
			// 
			// splVsplitter
			// 
			this.splVsplitter.Location = new System.Drawing.Point(154, 4);
			this.splVsplitter.Name = "splVsplitter";
			this.splVsplitter.Size = new System.Drawing.Size(6, 428);
			this.splVsplitter.TabIndex = 1;
			this.splVsplitter.TabStop = false;
			// 
			// Panel4
			// 
			this.Panel4.AutoScroll = true;
			this.Panel4.Controls.Add(this.pasteTicketButton);
			this.Panel4.Controls.Add(this.copyTicketButton);
			this.Panel4.Controls.Add(this.lvwTktType);
			this.Panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.Panel4.Location = new System.Drawing.Point(4, 4);
			this.Panel4.Name = "Panel4";
			this.Panel4.Size = new System.Drawing.Size(150, 428);
			this.Panel4.TabIndex = 2;
			// 
			// pasteTicketButton
			// 
			this.pasteTicketButton.Enabled = false;
			this.pasteTicketButton.Location = new System.Drawing.Point(5, 397);
			this.pasteTicketButton.Name = "pasteTicketButton";
			this.pasteTicketButton.Size = new System.Drawing.Size(140, 24);
			this.pasteTicketButton.TabIndex = 2;
			this.pasteTicketButton.Text = "Paste Ticket Format";
			this.pasteTicketButton.UseVisualStyleBackColor = true;
			this.pasteTicketButton.Click += new System.EventHandler(this.PasteTicketButton_Click);
			// 
			// copyTicketButton
			// 
			this.copyTicketButton.Location = new System.Drawing.Point(5, 367);
			this.copyTicketButton.Name = "copyTicketButton";
			this.copyTicketButton.Size = new System.Drawing.Size(141, 24);
			this.copyTicketButton.TabIndex = 1;
			this.copyTicketButton.Text = "Copy Ticket Format";
			this.copyTicketButton.UseVisualStyleBackColor = true;
			this.copyTicketButton.Click += new System.EventHandler(this.CopyTicketButton_Click);
			// 
			// lvwTktType
			// 
			this.lvwTktType.HideSelection = false;
			this.lvwTktType.Location = new System.Drawing.Point(0, 0);
			this.lvwTktType.Name = "lvwTktType";
			this.lvwTktType.Size = new System.Drawing.Size(150, 360);
			this.lvwTktType.TabIndex = 0;
			this.lvwTktType.UseCompatibleStateImageBehavior = false;
			this.lvwTktType.View = System.Windows.Forms.View.SmallIcon;
			this.lvwTktType.SelectedIndexChanged += new System.EventHandler(this.lvwTktType_SelectedIndexChanged);
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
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
			this.Panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}

		internal AxRVTICKETLib.AxRvTicket AXRevTicket;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		private System.Windows.Forms.ImageList imageList1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.ListView lvwTktType;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.Panel Panel3;
		internal System.Windows.Forms.Panel Panel4;
		internal System.Windows.Forms.Splitter splVsplitter;
		/// <summary>
		/// Cleared after the first Load so the list is focused only once.
		/// </summary>
		private bool m_initialLoad = true;
		private Button copyTicketButton;
		private Button pasteTicketButton;

		#endregion

	}
}
