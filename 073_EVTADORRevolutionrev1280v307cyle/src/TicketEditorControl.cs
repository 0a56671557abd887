/*
 * A WinForms user control for editing ticket format strings, with a list of formats on the left
 * and a text box with a token toolbar on the right. Picking a list item makes that format current
 * on the shared ticket data object and loads its format string into the text box. Each later edit
 * within the size limit is written back and saved through the same object. Toolbar buttons and
 * drop-down menu items insert angle-bracket tokens at the caret, and some buttons swap the helper
 * panel shown under the toolbar. The control also serves view switching, clipboard, default
 * reload, print and indicator send/receive, mostly by passing the work to the ticket data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using WizardWorks;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	/// <summary>
	/// Answers the host's view, print, reload-defaults, clipboard and indicator-sync requests; most
	/// data work goes to the TicketData given at construction.
	/// </summary>
	public class TicketEditorControl : UserControl, IChildView, IChildPrint, IReloadDefaults, IClipboard, IChildSync
	{
		/// <summary>
		/// Source of the title tile image and index; subscribed in the constructor and unsubscribed
		/// in Dispose.
		/// </summary>
		private readonly AppSettings m_settings;
		private readonly IChildStatus m_statusInterface;
		private readonly TicketData m_ticketData;
		private MenuItem m_activeUnits;
		private ContextMenu m_activeWeightMenu;
		private AsciiEditorControl m_asciiEditorControl;
		private MenuItem m_consecutiveNumber;
		private MenuItem m_date;
		private MenuItem m_diagnosticCharacter;
		private MenuItem m_grossNetCharacter;
		private ContextMenu m_grossWeightMenu;
		/// <summary>
		/// Lets the Load handler focus the format list only on the first Load.
		/// </summary>
		private bool m_initialLoad = true;
		/// <summary>
		/// True while LoadData fills the text box, so txtFormat_TextChanged does not save the
		/// loaded text back.
		/// </summary>
		private bool m_isLoading;
		private ContextMenu m_netWeightMenu;
		private MenuItem m_primaryActive5Character;
		private MenuItem m_primaryActive6Character;
		private MenuItem m_primaryActive7Character;
		private MenuItem m_primaryActive8Character;
		private MenuItem m_primaryGross;
		private MenuItem m_primaryGrossUnformatted;
		private MenuItem m_primaryNet;
		private MenuItem m_primaryNetUnformatted;
		private MenuItem m_primaryTare;
		private MenuItem m_primaryTare5Character;
		private MenuItem m_primaryTare6Character;
		private MenuItem m_primaryTare7Character;
		private MenuItem m_primaryTare8Character;
		private MenuItem m_primaryTareUnformatted;
		private MenuItem m_primaryUnits;
		/// <summary>
		/// Exists only while the text view is active; null means the graphical editor panels are
		/// showing.
		/// </summary>
		private RichTextBox m_rtfTextView;
		private ContextMenu m_scaleDataMenu;
		private MenuItem m_scaleNumber;
		private MenuItem m_secondaryGross;
		private MenuItem m_secondaryGrossUnformatted;
		private MenuItem m_secondaryNet;
		private MenuItem m_secondaryNetUnformatted;
		private MenuItem m_secondaryTare;
		private MenuItem m_secondaryTareUnformatted;
		private MenuItem m_secondaryUnits;
		private SpaceTabNewLineEditorControl m_spaceTabNewLineEditor;
		private StreamHelpControl m_streamHelp;
		private ContextMenu m_tareWeightMenu;
		private MenuItem m_time;
		private MenuItem m_timeAndDate;
		private ContextMenu m_timeDateMenu;
		private MenuItem m_unitId;
		private ContextMenu m_unitsMenu;
		internal Panel Panel1;
		internal TileLabel lblTitle;
		internal Panel Panel2;
		private ErrorProvider ErrorProvider1;
		internal ListView lvwTktType;
		internal Splitter splVsplitter;
		internal Panel Panel3;
		private ImageList imageList1;
		internal TabControl tabSections;
		internal TabPage TabPage3;
		private Panel panel4;
		private TextBox txtFormat;
		private ToolBar toolBar1;
		private ToolBarButton tbbPolarity;
		private ToolBarButton tbbUnits;
		private ToolBarButton tbbStatus;
		private ToolBarButton tbbWeight;
		private ToolBarButton tbbCR;
		private ToolBarButton tbbLF;
		private ToolBarButton tbbASCII;
		private ToolBarButton toolBarButton11;
		private ToolBarButton tbbHelp;
		private ToolBarButton tbbGross;
		private ToolBarButton tbbTare;
		private ToolBarButton tbbNet;
		private ToolBarButton tbbTimeDate;
		private ToolBarButton tbbMultiItems;
		private ToolBarButton tbbScaleData;
		private ToolBarButton tbbReloadDefault;
		private IContainer components;

		/// <summary>
		/// Order matters: InitializeToolbar attaches menus to buttons that InitializeComponent
		/// creates, and LoadList must fill the list before LoadData, because SelectCurrentFormat
		/// indexes list items.
		/// </summary>
		public TicketEditorControl(TicketData ticketObj, int modelNbr, IChildStatus statusInterface)
		{
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;

			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			InitializeToolbar();
			// The help panel is the helper shown until a toolbar button swaps it.
			ChildController(ChildEditorStates.Help);

			m_statusInterface = statusInterface;

			m_ticketData = ticketObj;
			LoadList();
			LoadData();

			lvwTktType.Focus();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint) m_ticketData).GetPrintData(pc);
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return m_ticketData.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		/// <summary>
		/// Needs a selected list item. The name is captured before the read, so the format with
		/// that name can be looked up in the data afterwards and shown again.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			string curFormat = lvwTktType.SelectedItems[0].Text;
			bool success = m_ticketData.GetFromIndicator(indicatorComm);
			if (success)
			{
				m_ticketData.CurrentFormat = m_ticketData.GetFormat(curFormat);
				LoadData();
			}
			return success;
		}

		/// <summary>
		/// Entering the text view builds a RichTextBox filled once from GetTextViewData and hides
		/// the editor panels; returning disposes it and shows them again. The null checks make
		/// repeating the current view do nothing, so the text is not refreshed while the text view
		/// stays open.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			if (newView == ChildViewType.ControllerGraphics)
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
					m_rtfTextView = new RichTextBox
					{
						Dock = DockStyle.Fill,
						BorderStyle = BorderStyle.None
					};
					Panel2.Controls.Add(m_rtfTextView);
					string textData = m_ticketData.GetTextViewData();
					m_rtfTextView.Text = textData;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout(true);
		}

		/// <summary>
		/// Acts only when the focused control is a text box with a selection.
		/// </summary>
		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase t)
			{
				if (t.SelectionLength > 0)
				{
					t.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase t)
			{
				if (t.SelectionLength > 0)
				{
					t.Copy();
				}
			}
		}

		/// <summary>
		/// Pastes only when the clipboard offers text.
		/// </summary>
		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase t)
			{
				IDataObject dataObject = Clipboard.GetDataObject();
				if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
				{
					t.Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase t)
			{
				if (t.CanUndo)
				{
					t.Undo();
				}
			}
		}

		/// <summary>
		/// When the focused control is not a text box, t is null, the lifted comparison null &gt; 0
		/// is false, and so the result is false.
		/// </summary>
		bool IClipboard.CanCut
		{
			get
			{
				var t = ActiveControl as TextBoxBase;
				return t?.SelectionLength > 0;
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				var t = ActiveControl as TextBoxBase;
				return t?.SelectionLength > 0;
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				var dataObject = Clipboard.GetDataObject();
				return dataObject != null && dataObject.GetDataPresent(DataFormats.Text);
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				if (ActiveControl is TextBoxBase t)
				{
					return t.CanUndo;
				}

				return false;
			}
		}

		/// <summary>
		/// Resets the data first, then refreshes the text box from the current format; the format
		/// list is not rebuilt.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults) m_ticketData).ReloadDefaults();
			LoadData();
		}

		/// <summary>
		/// Each non-null format becomes an item whose Tag holds the format object, which
		/// lvwTktType_SelectedIndexChanged reads back.
		/// </summary>
		private void LoadList()
		{
			lvwTktType.FullRowSelect = true;
			lvwTktType.HideSelection = false;
			lvwTktType.SmallImageList = imageList1;

			lvwTktType.BeginUpdate();
			lvwTktType.Items.Clear();
			foreach (TktFormat curFormat in m_ticketData.TicketFormats)
			{
				if (curFormat != null)
				{
					var item = new ListViewItem
					{
						Text = curFormat.FormatName,
						ImageIndex = 0,
						Tag = curFormat
					};
					lvwTktType.Items.Add(item);
				}
			}
			lvwTktType.EndUpdate();
		}

		/// <summary>
		/// Does nothing when no format is current; otherwise it raises m_isLoading around the text
		/// box fill.
		/// </summary>
		private void LoadData()
		{
			if (m_ticketData.CurrentFormat == null)
			{
				return;
			}
			m_isLoading = true;
			SelectCurrentFormat();
			m_isLoading = false;
		}

		/// <summary>
		/// Every menu label starts with the token to insert, followed by a space.
		/// ChildMenuItem_Click inserts the text before the first space, so changing a label changes
		/// the inserted token.
		/// </summary>
		private void InitializeToolbar()
		{
			//Gross Menu Items
			m_primaryGross = new MenuItem("<G> Primary Gross");
			m_primaryGross.Click += ChildMenuItem_Click;
			m_secondaryGross = new MenuItem("<G/A> Secondary Gross");
			m_secondaryGross.Click += ChildMenuItem_Click;
			m_primaryGrossUnformatted = new MenuItem("<SU><G><SU> Primary Gross - unformatted");
			m_primaryGrossUnformatted.Click += ChildMenuItem_Click;
			m_secondaryGrossUnformatted = new MenuItem("<SU><G2><SU> Secondary Gross - unformatted");
			m_secondaryGrossUnformatted.Click += ChildMenuItem_Click;

			m_grossWeightMenu = new ContextMenu(new[]
			{
				m_primaryGross, m_secondaryGross,
				m_primaryGrossUnformatted, m_secondaryGrossUnformatted
			});

			tbbGross.DropDownMenu = m_grossWeightMenu;

			//Tare Menu Items
			m_primaryTare = new MenuItem("<T> Primary Tare");
			m_primaryTare.Click += ChildMenuItem_Click;
			m_secondaryTare = new MenuItem("<T/A> Secondary Tare");
			m_secondaryTare.Click += ChildMenuItem_Click;
			m_primaryTareUnformatted = new MenuItem("<SU><T><SU> Primary Tare - unformatted");
			m_primaryTareUnformatted.Click += ChildMenuItem_Click;
			m_secondaryTareUnformatted = new MenuItem("<SU><T2><SU> Secondary Tare - unformatted");
			m_secondaryTareUnformatted.Click += ChildMenuItem_Click;

			m_tareWeightMenu = new ContextMenu(new[]
			{
				m_primaryTare, m_secondaryTare,
				m_primaryTareUnformatted, m_secondaryTareUnformatted
			});

			tbbTare.DropDownMenu = m_tareWeightMenu;


			//Net Menu Items
			m_primaryNet = new MenuItem("<N> Primary Net");
			m_primaryNet.Click += ChildMenuItem_Click;
			m_secondaryNet = new MenuItem("<N/A> Secondary Net");
			m_secondaryNet.Click += ChildMenuItem_Click;
			m_primaryNetUnformatted = new MenuItem("<SU><N><SU> Primary Net - unformatted");
			m_primaryNetUnformatted.Click += ChildMenuItem_Click;
			m_secondaryNetUnformatted = new MenuItem("<SU><N2><SU> Secondary Net - unformatted");
			m_secondaryNetUnformatted.Click += ChildMenuItem_Click;

			m_netWeightMenu = new ContextMenu(new[]
			{
				m_primaryNet, m_secondaryNet,
				m_primaryNetUnformatted, m_secondaryNetUnformatted
			});

			tbbNet.DropDownMenu = m_netWeightMenu;


			//Active Weight Menu Items
			m_primaryActive5Character = new MenuItem("<W5.> Primary Active Weight 5-Character");
			m_primaryActive5Character.Click += ChildMenuItem_Click;
			m_primaryActive6Character = new MenuItem("<W6.> Primary Active Weight 6-Character");
			m_primaryActive6Character.Click += ChildMenuItem_Click;
			m_primaryActive7Character = new MenuItem("<W7.> Primary Active Weight 7-Character");
			m_primaryActive7Character.Click += ChildMenuItem_Click;
			m_primaryActive8Character = new MenuItem("<W8.> Primary Active Weight 8-Character");
			m_primaryActive8Character.Click += ChildMenuItem_Click;

			m_primaryTare5Character = new MenuItem("<T5.> Primary Tare 5-Character");
			m_primaryTare5Character.Click += ChildMenuItem_Click;
			m_primaryTare6Character = new MenuItem("<T6.> Primary Tare 6-Character");
			m_primaryTare6Character.Click += ChildMenuItem_Click;
			m_primaryTare7Character = new MenuItem("<T7.> Primary Tare 7-Character");
			m_primaryTare7Character.Click += ChildMenuItem_Click;
			m_primaryTare8Character = new MenuItem("<T8.> Primary Tare 8-Character");
			m_primaryTare8Character.Click += ChildMenuItem_Click;

			m_activeWeightMenu = new ContextMenu(new[]
			{
				m_primaryActive5Character, m_primaryActive6Character,
				m_primaryActive7Character, m_primaryActive8Character,
				m_primaryTare5Character, m_primaryTare6Character,
				m_primaryTare7Character, m_primaryTare8Character
			});

			tbbWeight.DropDownMenu = m_activeWeightMenu;

			// Time and Date Menu Items
			m_timeAndDate = new MenuItem("<TD> Time and Date");
			m_timeAndDate.Click += ChildMenuItem_Click;
			m_time = new MenuItem("<TI> Time");
			m_time.Click += ChildMenuItem_Click;
			m_date = new MenuItem("<DA> Date");
			m_date.Click += ChildMenuItem_Click;

			m_timeDateMenu = new ContextMenu(
				new[]
				{
					m_timeAndDate, m_time, m_date
				});

			tbbTimeDate.DropDownMenu = m_timeDateMenu;

			//Scale Data Menu Items
			m_scaleNumber = new MenuItem("<SC> ScaleNumber");
			m_scaleNumber.Click += ChildMenuItem_Click;
			m_unitId = new MenuItem("<UID> Unit ID");
			m_unitId.Click += ChildMenuItem_Click;
			m_consecutiveNumber = new MenuItem("<CN> Consecutive Number");
			m_consecutiveNumber.Click += ChildMenuItem_Click;
			m_diagnosticCharacter = new MenuItem("<D> Diagnostic Character");
			m_diagnosticCharacter.Click += ChildMenuItem_Click;
			m_grossNetCharacter = new MenuItem("<G/N> Gross/Net Character");
			m_grossNetCharacter.Click += ChildMenuItem_Click;

			m_scaleDataMenu = new ContextMenu(
				new[]
				{
					m_scaleNumber, m_unitId, m_consecutiveNumber, m_diagnosticCharacter, m_grossNetCharacter
				});

			tbbScaleData.DropDownMenu = m_scaleDataMenu; 

			// Units Menu Items
			m_activeUnits = new MenuItem("<U> Active Units");
			m_activeUnits.Click += ChildMenuItem_Click;
			m_primaryUnits = new MenuItem("<UP> Primary Units");
			m_primaryUnits.Click += ChildMenuItem_Click;
			m_secondaryUnits = new MenuItem("<US> Secondary Units");
			m_secondaryUnits.Click += ChildMenuItem_Click;

			m_unitsMenu = new ContextMenu(new[] { m_activeUnits, m_primaryUnits, m_secondaryUnits });
			tbbUnits.DropDownMenu = m_unitsMenu;
		}

		/// <summary>
		/// Replaces the text box selection, or inserts at the caret when nothing is selected. The
		/// change raises TextChanged, which saves the format.
		/// </summary>
		private void InsertToken(string token)
		{
			txtFormat.SelectedText = token;
		}

		/// <summary>
		/// Ascii, MultiItems and Help each create a new panel at the same spot in TabPage3. Any
		/// other state, including Weight, detaches the handlers and disposes whichever panels
		/// exist. Callers run None first, so only one helper panel exists at a time.
		/// </summary>
		private void ChildController(ChildEditorStates state)
		{
			if (state == ChildEditorStates.Ascii)
			{
				m_asciiEditorControl = new AsciiEditorControl()
				{
					Location = new Point(18, 120),
					Size = new Size(440, 264),
					BackColor = Color.Transparent
				};
				TabPage3.Controls.Add(m_asciiEditorControl);
				m_asciiEditorControl.Parent = TabPage3;
				m_asciiEditorControl.InsertValue += asciiEditorControl_InsertValue;
			}
			else if (state == ChildEditorStates.MultiItems)
			{
				m_spaceTabNewLineEditor = new SpaceTabNewLineEditorControl
				{
					Location = new Point(18, 120),
					Size = new Size(440, 264),
					BackColor = Color.Transparent
				};
				TabPage3.Controls.Add(m_spaceTabNewLineEditor);
				m_spaceTabNewLineEditor.Parent = TabPage3;
				m_spaceTabNewLineEditor.InsertToken += bitEditorControl_InsertToken;
			}
			else if (state == ChildEditorStates.Help)
			{
				m_streamHelp = new StreamHelpControl
				{
					Location = new Point(18, 120),
					Size = new Size(440, 264),
					BackColor = Color.Transparent
				};
				TabPage3.Controls.Add(m_streamHelp);
				m_streamHelp.Parent = TabPage3;
			}
			else
			{
				if (m_asciiEditorControl != null)
				{
					m_asciiEditorControl.InsertValue -= asciiEditorControl_InsertValue;
					m_asciiEditorControl.Hide();
					m_asciiEditorControl.Dispose();
					m_asciiEditorControl = null;
				}
				if (m_streamHelp != null)
				{
					m_streamHelp.Hide();
					m_streamHelp.Dispose();
					m_streamHelp = null;
				}
				if (m_spaceTabNewLineEditor != null)
				{
					m_spaceTabNewLineEditor.InsertToken -= bitEditorControl_InsertToken;
					m_spaceTabNewLineEditor.Hide();
					m_spaceTabNewLineEditor.Dispose();
					m_spaceTabNewLineEditor = null;
				}
			}
		}


		/// <summary>
		/// Searches the list for the item with the current format's name. The do-while reads
		/// Items[0] before it checks the count, so the list must hold at least one item. The text
		/// box is filled even when no name matches.
		/// </summary>
		private void SelectCurrentFormat()
		{
			int i = 0;
			do
			{
				if (lvwTktType.Items[i].Text == m_ticketData.CurrentFormat.FormatName)
				{
					lvwTktType.Items[i].Selected = true;
					lvwTktType.Items[i].Focused = true;
					break;
				}
				i++;
			} while (i < lvwTktType.Items.Count);

			txtFormat.Text = m_ticketData.CurrentFormat.FormatString;
		}

		/// <summary>
		/// Handler passed to SendToIndicator; it returns false for every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string command)
		{
			return false;
		}

		/// <summary>
		/// Detaches from the settings event and clears the host's status text before the designer
		/// components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_settings.SettingsChanged -= SettingsChanged;
				m_statusInterface.UpdateStatusText("");
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Example: "&lt;TD&gt; Time and Date" has its first space at index 4, so "&lt;TD&gt;" is
		/// inserted. A label with no space inserts nothing, but focus still returns to the text
		/// box.
		/// </summary>
		private void ChildMenuItem_Click(object sender, EventArgs e)
		{
			var curMenuItem = (MenuItem) sender;
			int nSpacePos = curMenuItem.Text.IndexOf(" ", 0, StringComparison.Ordinal);
			if (nSpacePos >= 0)
			{
				InsertToken(curMenuItem.Text.Substring(0, nSpacePos));
			}
			txtFormat.Focus();
		}

		/// <summary>
		/// Focuses the list on the first Load only, and only when the list is visible rather than
		/// replaced by the text view.
		/// </summary>
		private void TicketEditorControl_Load(object sender, EventArgs e)
		{
			if (m_initialLoad && lvwTktType.Visible)
			{
				lvwTktType.Focus();
			}
			m_initialLoad = false;
		}

		/// <summary>
		/// The event also fires when a selection is cleared before the next item is selected, and
		/// that case returns early. A Tag that is not a TktFormat becomes null, and then nothing is
		/// loaded.
		/// </summary>
		private void lvwTktType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwTktType.SelectedIndices.Count == 0)
			{
				return;
			}

			m_ticketData.CurrentFormat = lvwTktType.SelectedItems[0].Tag as TktFormat;

			if (m_ticketData.CurrentFormat != null)
			{
				LoadData();
			}
		}

		/// <summary>
		/// The switch uses each button's position in toolBar1.Buttons, so the AddRange order in
		/// InitializeComponent decides each action. Index 14 is the separator and has no case.
		/// Clicking the face of a drop-down button inserts its basic token, such as &lt;G&gt;; the
		/// menu items insert the variants.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch (toolBar1.Buttons.IndexOf(e.Button))
			{
				case 0:
					InsertToken("<POL>");
					break;
				case 1:
					InsertToken("<G>");
					break;
				case 2:
					InsertToken("<T>");
					break;
				case 3:
					InsertToken("<N>");
					break;
				case 4:
					InsertToken("<W5>");
					break;
				case 5:
					InsertToken("<UNIT>");
					break;
				case 6:
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.MultiItems);
					break;
				case 7:
					InsertToken("<TD>");
					break;
				case 8:
					InsertToken("<S>");
					break;
				case 9:
					InsertToken("<SC>");
					break;
				case 10:
					InsertToken("<CR>");
					break;
				case 11:
					InsertToken("<LF>");
					break;
				case 12:
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Ascii);
					break;
				case 13:
					Reload();
					break;
				case 15:
					ChildController(ChildEditorStates.None);
					ChildController(ChildEditorStates.Help);
					break;
			}
		}

		/// <summary>
		/// On Yes, the current format string is replaced by its default, saved, and then shown in
		/// the text box.
		/// </summary>
		private void Reload()
		{
			if (MessageBox.Show(this,
				@"Do you want to reload the default for this format?",
				@"Reload Default?", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				m_ticketData.CurrentFormat.FormatString = m_ticketData.GetCurrentFormatDefault();
				m_ticketData.SaveFormat(m_ticketData.CurrentFormat.FormatString);
				txtFormat.Text = m_ticketData.CurrentFormat.FormatString;
			}
		}

		/// <summary>
		/// 13 and 10 map to named tokens; any other value becomes a zero-padded decimal, so 9 gives
		/// "&lt;009&gt;" and 65 gives "&lt;065&gt;". Values above 999 print all their digits.
		/// </summary>
		private void asciiEditorControl_InsertValue(object sender, AsciiEditorControl.InsertValueEventArgs args)
		{
			if (args.asciiValue == 13)
			{
				InsertToken("<CR>");
			}
			else if (args.asciiValue == 10)
			{
				InsertToken("<LF>");
			}
			else
			{
				InsertToken("<" + $"{args.asciiValue:000}" + ">");
			}
			txtFormat.Focus();
		}

		/// <summary>
		/// Inserts the token chosen in the space/tab/new line panel and returns focus so typing
		/// continues in the format.
		/// </summary>
		private void bitEditorControl_InsertToken(object sender, SpaceTabNewLineEditorControl.InsertTokenEventArgs args)
		{
			InsertToken(args.token);
			txtFormat.Focus();
		}

		/// <summary>
		/// Text within MaxTicketSize is stored, saved, and clears the error mark. If storing or
		/// saving throws, the stored string is put back and selected, and putting it back raises
		/// this handler again. Longer text is not saved and only marks the error; with a limit of
		/// 100, a 101-character string shows "100 Characters Maximum".
		/// </summary>
		private void txtFormat_TextChanged(object sender, EventArgs e)
		{
			// prevent FormatChanged value event from being triggered on first load
			if (!m_isLoading)
			{
				if (txtFormat.Text.Length <= m_ticketData.MaxTicketSize)
				{
					try
					{
						m_ticketData.CurrentFormat.FormatString = txtFormat.Text;
						m_ticketData.SaveFormat(m_ticketData.CurrentFormat.FormatString);
						ErrorProvider1.SetError(txtFormat, "");
					}
					catch
					{
						txtFormat.Text = m_ticketData.CurrentFormat.FormatString;
						txtFormat.SelectAll();
					}
				}
				else
				{
					ErrorProvider1.SetError(txtFormat, $"{m_ticketData.MaxTicketSize} Characters Maximum");
				}
			}
		}

		#region InitializeComponent
		/// <summary>
		/// Designer layout: the list is docked left, then the splitter, then Panel3 filling the
		/// rest; the text box MaxLength of 200 caps typing on top of MaxTicketSize.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new System.Resources.ResourceManager(typeof(TicketEditorControl));
			Panel1 = new Panel();
			lblTitle = new TileLabel();
			Panel2 = new Panel();
			Panel3 = new Panel();
			tabSections = new TabControl();
			TabPage3 = new TabPage();
			panel4 = new Panel();
			txtFormat = new TextBox();
			toolBar1 = new ToolBar();
			tbbPolarity = new ToolBarButton();
			tbbGross = new ToolBarButton();
			tbbTare = new ToolBarButton();
			tbbNet = new ToolBarButton();
			tbbWeight = new ToolBarButton();
			tbbUnits = new ToolBarButton();
			tbbMultiItems = new ToolBarButton();
			tbbTimeDate = new ToolBarButton();
			tbbStatus = new ToolBarButton();
			tbbScaleData = new ToolBarButton();
			tbbCR = new ToolBarButton();
			tbbLF = new ToolBarButton();
			tbbASCII = new ToolBarButton();
			tbbReloadDefault = new ToolBarButton();
			toolBarButton11 = new ToolBarButton();
			tbbHelp = new ToolBarButton();
			imageList1 = new ImageList(components);
			splVsplitter = new Splitter();
			lvwTktType = new ListView();
			ErrorProvider1 = new ErrorProvider();
			Panel1.SuspendLayout();
			Panel2.SuspendLayout();
			Panel3.SuspendLayout();
			tabSections.SuspendLayout();
			TabPage3.SuspendLayout();
			panel4.SuspendLayout();
			SuspendLayout();
			//
			//Panel1
			//
			Panel1.BackColor = SystemColors.Control;
			Panel1.Controls.Add(lblTitle);
			Panel1.Dock = DockStyle.Top;
			Panel1.Location = new Point(0, 0);
			Panel1.Name = "Panel1";
			Panel1.Size = new Size(678, 36);
			Panel1.TabIndex = 1;
			//
			//lblTitle
			//
			lblTitle.BackColor = SystemColors.ControlDark;
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Font = new Font("Tahoma", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblTitle.ForeColor = SystemColors.ControlLightLight;
			lblTitle.Image = (Image) resources.GetObject("lblTitle.Image");
			lblTitle.ImageAlign = ContentAlignment.MiddleRight;
			lblTitle.Location = new Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(678, 32);
			lblTitle.TabIndex = 0;
			lblTitle.Text = "Format Editor";
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			//Panel2
			//
			Panel2.AutoScroll = true;
			Panel2.BorderStyle = BorderStyle.Fixed3D;
			Panel2.Controls.Add(Panel3);
			Panel2.Controls.Add(splVsplitter);
			Panel2.Controls.Add(lvwTktType);
			Panel2.Dock = DockStyle.Fill;
			Panel2.DockPadding.All = 4;
			Panel2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Panel2.Location = new Point(0, 36);
			Panel2.Name = "Panel2";
			Panel2.Size = new Size(678, 512);
			Panel2.TabIndex = 0;
			//
			//Panel3
			//
			Panel3.AutoScroll = true;
			Panel3.Controls.Add(tabSections);
			Panel3.Dock = DockStyle.Fill;
			Panel3.Location = new Point(134, 4);
			Panel3.Name = "Panel3";
			Panel3.Size = new Size(536, 500);
			Panel3.TabIndex = 2;
			//
			//tabSections
			//
			tabSections.Controls.Add(TabPage3);
			tabSections.Dock = DockStyle.Left;
			tabSections.ItemSize = new Size(49, 18);
			tabSections.Location = new Point(0, 0);
			tabSections.Name = "tabSections";
			tabSections.SelectedIndex = 0;
			tabSections.Size = new Size(504, 500);
			tabSections.TabIndex = 0;
			//
			//TabPage3
			//
			TabPage3.BackColor = SystemColors.Control;
			TabPage3.Controls.Add(panel4);
			TabPage3.Location = new Point(4, 22);
			TabPage3.Name = "TabPage3";
			TabPage3.Size = new Size(496, 474);
			TabPage3.TabIndex = 2;
			TabPage3.Text = @"Format Editor";
			TabPage3.Visible = false;
			//
			//panel4
			//
			panel4.BackColor = Color.Transparent;
			panel4.Controls.Add(txtFormat);
			panel4.Controls.Add(toolBar1);
			panel4.Location = new Point(8, 16);
			panel4.Name = "panel4";
			panel4.Size = new Size(472, 96);
			panel4.TabIndex = 0;
			//
			//txtFormat
			//
			txtFormat.HideSelection = false;
			txtFormat.Location = new Point(11, 48);
			txtFormat.MaxLength = 200;
			txtFormat.Multiline = true;
			txtFormat.Name = "txtFormat";
			txtFormat.ScrollBars = ScrollBars.Horizontal;
			txtFormat.Size = new Size(440, 40);
			txtFormat.TabIndex = 1;
			txtFormat.Text = "";
			txtFormat.WordWrap = false;
			txtFormat.TextChanged += txtFormat_TextChanged;
			//
			//toolBar1
			//
			toolBar1.Appearance = ToolBarAppearance.Flat;
			toolBar1.Buttons.AddRange(new[]
			{tbbPolarity,
				tbbGross,
				tbbTare,
				tbbNet,
				tbbWeight,
				tbbUnits,
				tbbMultiItems,
				tbbTimeDate,
				tbbStatus,
				tbbScaleData,
				tbbCR,
				tbbLF,
				tbbASCII,
				tbbReloadDefault,
				toolBarButton11,
				tbbHelp});
			toolBar1.ButtonSize = new Size(23, 22);
			toolBar1.Dock = DockStyle.None;
			toolBar1.DropDownArrows = true;
			//
			//imageList1
			//
			imageList1.ImageSize = new Size(16, 16);
			imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
			imageList1.TransparentColor = Color.Transparent;
			toolBar1.ImageList = imageList1;
			toolBar1.ImeMode = ImeMode.NoControl;
			toolBar1.Location = new Point(11, 8);
			toolBar1.Name = "toolBar1";
			toolBar1.ShowToolTips = true;
			toolBar1.Size = new Size(440, 28);
			toolBar1.TabIndex = 0;
			toolBar1.ButtonClick += toolBar1_ButtonClick;
			//
			//tbbPolarity
			//
			tbbPolarity.ImageIndex = 1;
			tbbPolarity.ToolTipText = "Polarity";
			//
			//tbbGross
			//
			tbbGross.ImageIndex = 13;
			tbbGross.Style = ToolBarButtonStyle.DropDownButton;
			tbbGross.ToolTipText = "Gross Weight";
			//
			//tbbTare
			//
			tbbTare.ImageIndex = 14;
			tbbTare.Style = ToolBarButtonStyle.DropDownButton;
			tbbTare.ToolTipText = "Tare Weight";
			//
			//tbbNet
			//
			tbbNet.ImageIndex = 15;
			tbbNet.Style = ToolBarButtonStyle.DropDownButton;
			tbbNet.ToolTipText = "Net Weight";
			//
			//tbbWeight
			//
			tbbWeight.ImageIndex = 6;
			tbbWeight.Style = ToolBarButtonStyle.DropDownButton;
			tbbWeight.ToolTipText = "Primary Active Weight - No Units Included";
			//
			//tbbUnits
			//
			tbbUnits.ImageIndex = 2;
			tbbUnits.Style = ToolBarButtonStyle.DropDownButton;
			tbbUnits.ToolTipText = "Units";
			//
			//tbbMultiItems
			//
			tbbMultiItems.ImageIndex = 11;
			tbbMultiItems.ToolTipText = "Space, Tab, New Line";
			//
			//tbbTimeDate
			//
			tbbTimeDate.ImageIndex = 12;
			tbbTimeDate.Style = ToolBarButtonStyle.DropDownButton;
			tbbTimeDate.ToolTipText = "Time and Date";
			//
			//tbbStatus
			//
			tbbStatus.ImageIndex = 4;
			tbbStatus.ToolTipText = "Status";
			//
			//tbbScaleData
			//
			tbbScaleData.ImageIndex = 16;
			tbbScaleData.Style = ToolBarButtonStyle.DropDownButton;
			tbbScaleData.ToolTipText = "Scale Data";
			//
			//tbbCR
			//
			tbbCR.ImageIndex = 7;
			tbbCR.ToolTipText = "Carriage Return";
			//
			//tbbLF
			//
			tbbLF.ImageIndex = 8;
			tbbLF.ToolTipText = "Line Feed";
			//
			//tbbASCII
			//
			tbbASCII.ImageIndex = 9;
			tbbASCII.ToolTipText = "ASCII Value";
			//
			//tbbReloadDefault
			//
			tbbReloadDefault.ImageIndex = 17;
			tbbReloadDefault.ToolTipText = "Reload Default";
			//
			//toolBarButton11
			//
			toolBarButton11.Style = ToolBarButtonStyle.Separator;
			//
			//tbbHelp
			//
			tbbHelp.ImageIndex = 10;
			tbbHelp.ToolTipText = "Help";
			//
			//splVsplitter
			//
			splVsplitter.Location = new Point(128, 4);
			splVsplitter.Name = "splVsplitter";
			splVsplitter.Size = new Size(6, 500);
			splVsplitter.TabIndex = 1;
			splVsplitter.TabStop = false;
			//
			//lvwTktType
			//
			lvwTktType.Dock = DockStyle.Left;
			lvwTktType.Location = new Point(4, 4);
			lvwTktType.Name = "lvwTktType";
			lvwTktType.Size = new Size(124, 500);
			lvwTktType.SmallImageList = imageList1;
			lvwTktType.TabIndex = 0;
			lvwTktType.View = View.List;
			lvwTktType.SelectedIndexChanged += lvwTktType_SelectedIndexChanged;
			//
			//ErrorProvider1
			//
			ErrorProvider1.ContainerControl = this;
			ErrorProvider1.DataMember = "";
			//
			//TicketEditorControl
			//
			Controls.Add(Panel2);
			Controls.Add(Panel1);
			Name = "TicketEditorControl";
			Size = new Size(678, 548);
			Load += TicketEditorControl_Load;
			Panel1.ResumeLayout(false);
			Panel2.ResumeLayout(false);
			Panel3.ResumeLayout(false);
			tabSections.ResumeLayout(false);
			TabPage3.ResumeLayout(false);
			panel4.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Selects the helper panel in ChildController; Weight has no branch of its own there and
		/// is handled like None.
		/// </summary>
		private enum ChildEditorStates
		{
			None,
			Help,
			MultiItems,
			Ascii,
			Weight
		}
	}
}
