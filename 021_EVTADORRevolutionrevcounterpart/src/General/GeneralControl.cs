// Written on the form of rev480 v3.11's Program screen (071_EVTADORRevolutionrev480v311/src/General/GeneralControl.cs):
// no counterpart part holds the screen its InterfaceHandler opens for GeneralData.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart.General
{
	/// <summary>
	/// The Program screen: the counterpart's general settings (GeneralData), each a list or a text
	/// box under its caption on one of three pages, the industrial mode settings (a dialog, offered
	/// in the Industrial regulatory mode) and the soft keys (SoftKeyData: added in order, removed,
	/// moved up and down). An edit goes to the setting at once; a value the setting refuses is
	/// marked with the error icon and the box shows the value held again when it is left.
	/// </summary>
	public class GeneralControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The settings shown: page, caption and command, each page's first column then second.
		/// </summary>
		private static readonly string[,] FIELDS =
		{
			{ "0", "Regulatory Mode", GeneralData.REGULATORY_MODE },
			{ "0", "Regulatory Wording", GeneralData.REGULATORY_WORDING },
			{ "0", "Consecutive Number Start", GeneralData.CONSECUTIVE_NUMBER_START },
			{ "0", "Consecutive Number", GeneralData.CONSECUTIVE_NUMBER },
			{ "0", "Unit ID", GeneralData.UNIT_ID },
			{ "0", "Decimal Format", GeneralData.DECIMAL_FORMAT },
			{ "0", "Recall", GeneralData.RECALL },
			{ "0", "Standby", GeneralData.STANDBY },
			{ "0", "Time Format", GeneralData.TIME_FORMAT },
			{ "0", "Time Separator", GeneralData.TIME_SEPARATOR },
			{ "0", "Date Format", GeneralData.DATE_FORMAT },
			{ "0", "Date Separator", GeneralData.DATE_SEPARATOR },
			{ "0", "Display Rate", GeneralData.DSPRATE },
			{ "0", "Display Brightness", GeneralData.DISPLAY_BRIGHTNESS },
			{ "0", "Display Contrast", GeneralData.DISPLAY_CONTRAST },
			{ "0", "Display Image", GeneralData.DISPLAY_IMAGE },
			{ "1", "New Item", GeneralData.NEWITEM },
			{ "1", "Check Stability", GeneralData.CHECK_STABILITY },
			{ "1", "Display Accuracy", GeneralData.DISPLAY_ACCURACY },
			{ "1", "Lot Update", GeneralData.LOT_UPDATE },
			{ "1", "Negative Count", GeneralData.NEGATIVE_COUNT },
			{ "1", "Rezero", GeneralData.REZERO },
			{ "1", "Insufficient Sample", GeneralData.INSUFFICIENT_SAMPLE },
			{ "1", "Sample Quantity", GeneralData.SAMPLE_QUANTITY },
			{ "1", "Transfer Tare", GeneralData.TRANSFER_TARE },
			{ "1", "Transfer Unit Weight", GeneralData.TRANSFER_UNIT_WEIGHT },
			{ "1", "Unit Weight Base", GeneralData.UNIT_WEIGHT_BASE },
			{ "1", "Unit Weight Update", GeneralData.UNIT_WEIGHT_UPDATE },
			{ "1", "Display Mode", GeneralData.DISPLAY_MODE },
			{ "1", "Key Beep", GeneralData.KEYBEEP },
			{ "2", "Sample Key", GeneralData.KEYLOCK_SAMPLE },
			{ "2", "Gross/Net Key", GeneralData.KEYLOCK_GROSSNET },
			{ "2", "Zero Key", GeneralData.KEYLOCK_ZERO },
			{ "2", "Print Key", GeneralData.KEYLOCK_PRINT },
			{ "2", "Tare Key", GeneralData.KEYLOCK_TARE },
			{ "2", "Unit Weight Key", GeneralData.KEYLOCK_UNITWEIGHT },
			{ "2", "Units Key", GeneralData.KEYLOCK_UNITS },
			{ "2", "Numeric Keys", GeneralData.KEYLOCK_NUMERIC },
			{ "2", "Menu Key", GeneralData.KEYLOCK_MENU },
			{ "2", "Configuration Password", GeneralData.CONFIGURATION_PASSWORD },
			{ "2", "Calibration Password", GeneralData.CALIBRATION_PASSWORD },
			{ "2", "Test Password", GeneralData.TEST_PASSWORD },
			{ "2", "Time and Date Password", GeneralData.TIMEDATE_PASSWORD },
			{ "2", "ID Password", GeneralData.ID_PASSWORD },
		};
		/// <summary>
		/// Tab captions in index order; the page numbers in FIELDS index this array, and the fourth
		/// page has no FIELDS entries and holds the soft key controls.
		/// </summary>
		private static readonly string[] PAGES = { "Program", "Counting", "Keys and Passwords", "Soft Keys" };
		/// <summary>
		/// Each page fills a column of eight settings before it starts the next column, 300 pixels
		/// to the right.
		/// </summary>
		private const int ROWS_PER_COLUMN = 8;

		private Indicator m_indicator;
		private GeneralData m_general;
		private AppSettings m_settings;
		/// <summary>
		/// Set while the controls are filled from the data, so their change events do not write the
		/// values back.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Exists only while a view other than ControllerGraphics is shown.
		/// </summary>
		private RichTextBox m_rtfTextView;

		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal TabControl tabSections;
		private Button industrialButton;
		private ListBox softKeysList;
		private ComboBox softKeyChoice;
		private ErrorProvider ErrorProvider1;

		public GeneralControl(Indicator indicator)
		{
			// The controls must exist before the title tile is set and before InitControls runs,
			// and m_general must be set before InitControls asks which settings are lists.
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(Settings_Changed);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_indicator = indicator;
			m_general = indicator.GeneralFeatures;
			InitControls();
			// Fills every control from the data once all of them exist.
			LoadData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the handler added in the constructor.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(Settings_Changed);
				ErrorProvider1.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Panel1 = new Panel();
			Panel2 = new Panel();
			lblTitle = new TileLabel();
			tabSections = new TabControl();
			ErrorProvider1 = new ErrorProvider();
			SuspendLayout();

			lblTitle.BackColor = SystemColors.ControlDark;
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			lblTitle.ForeColor = SystemColors.ControlLightLight;
			lblTitle.Size = new Size(840, 32);
			lblTitle.Text = " Program";
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			Panel1.Controls.Add(lblTitle);
			Panel1.Dock = DockStyle.Top;
			Panel1.Size = new Size(840, 36);

			foreach (string page in PAGES)
			{
				TabPage tabPage = new TabPage(page);
				tabPage.UseVisualStyleBackColor = true;
				tabSections.Controls.Add(tabPage);
			}
			tabSections.Location = new Point(4, 4);
			tabSections.Name = "tabSections";
			tabSections.Size = new Size(620, 440);
			Panel2.AutoScroll = true;
			Panel2.BorderStyle = BorderStyle.Fixed3D;
			Panel2.Controls.Add(tabSections);
			Panel2.Dock = DockStyle.Fill;
			Panel2.Font = new Font("Tahoma", 8.25F);
			ErrorProvider1.ContainerControl = this;

			Controls.Add(Panel2);
			Controls.Add(Panel1);
			Name = "GeneralControl";
			Size = new Size(840, 576);
			ResumeLayout(false);
		}

		/// <summary>
		/// A drop-down for a list setting, a text box for the others; each control's Tag holds
		/// its command so one handler serves all of a kind. The soft keys page lists the keys in
		/// use and offers the soft key choices.
		/// </summary>
		private void InitControls()
		{
			// The next free row on each page, counted separately so that each page starts at its
			// top left.
			int[] rows = new int[PAGES.Length];
			for (int i = 0; i < FIELDS.GetLength(0); i++)
			{
				int pageIndex = int.Parse(FIELDS[i, 0], CultureInfo.InvariantCulture);
				TabPage page = tabSections.TabPages[pageIndex];
				string command = FIELDS[i, 2];
				// Row 9 on a page, for example, lands in column 1 at x = 16 + 300 = 316 and in row
				// slot 1 at y = 16 + 48 = 64, with its box 16 pixels lower.
				int row = rows[pageIndex]++;
				Point at = new Point(16 + (row / ROWS_PER_COLUMN) * 300, 16 + (row % ROWS_PER_COLUMN) * 48);

				Label label = new Label();
				label.BackColor = Color.Transparent;
				label.Location = at;
				label.Size = new Size(260, 16);
				label.Text = FIELDS[i, 1];
				page.Controls.Add(label);

				Control field;
				// A list setting gets a drop-down of its shown texts; any other setting gets a
				// text box.
				SerialCommandList list = m_general[command] as SerialCommandList;
				if (list != null)
				{
					ComboBox combo = new ComboBox();
					combo.DropDownStyle = ComboBoxStyle.DropDownList;
					combo.Items.AddRange(list.ParameterList.HumanReadableArray);
					combo.SelectedIndexChanged += new EventHandler(List_SelectedIndexChanged);
					field = combo;
				}
				else
				{
					TextBox text = new TextBox();
					text.TextChanged += new EventHandler(Text_TextChanged);
					text.Leave += new EventHandler(Text_Leave);
					field = text;
				}
				field.Location = new Point(at.X, at.Y + 16);
				field.Name = command;
				// The regulatory mode box is narrower, which leaves room for the Industrial button
				// beside it.
				field.Size = new Size(command == GeneralData.REGULATORY_MODE ? 160 : 260, 21);
				// LoadData finds fields by this Tag, so labels, buttons and the soft key controls,
				// which have no Tag, are skipped.
				field.Tag = command;
				page.Controls.Add(field);

				if (command == GeneralData.REGULATORY_MODE)
				{
					industrialButton = new Button();
					industrialButton.Location = new Point(at.X + 168, at.Y + 15);
					industrialButton.Size = new Size(92, 23);
					industrialButton.Text = "Industrial...";
					industrialButton.Click += new EventHandler(IndustrialButton_Click);
					page.Controls.Add(industrialButton);
				}
			}

			TabPage keys = tabSections.TabPages[3];
			softKeysList = new ListBox();
			softKeysList.Location = new Point(16, 16);
			softKeysList.Size = new Size(260, 200);
			softKeyChoice = new ComboBox();
			softKeyChoice.DropDownStyle = ComboBoxStyle.DropDownList;
			softKeyChoice.Location = new Point(300, 16);
			softKeyChoice.Size = new Size(200, 21);
			// Every soft key is offered the choices from SK#1's list.
			softKeyChoice.Items.AddRange(((SerialCommandList)m_general.SoftKeys["SK#1"]).ParameterList.HumanReadableArray);
			keys.Controls.Add(softKeysList);
			keys.Controls.Add(softKeyChoice);
			AddSoftKeyButton(keys, "Add", 48, new EventHandler(AddSoftKey_Click));
			AddSoftKeyButton(keys, "Remove", 80, new EventHandler(RemoveSoftKey_Click));
			AddSoftKeyButton(keys, "Move Up", 112, new EventHandler(MoveSoftKeyUp_Click));
			AddSoftKeyButton(keys, "Move Down", 144, new EventHandler(MoveSoftKeyDown_Click));
		}

		private void AddSoftKeyButton(TabPage page, string text, int top, EventHandler click)
		{
			Button button = new Button();
			button.Location = new Point(300, top);
			button.Size = new Size(100, 23);
			button.Text = text;
			button.Click += click;
			page.Controls.Add(button);
		}

		private void LoadData()
		{
			// Guards the change handlers while the controls are set below.
			m_isLoading = true;
			foreach (TabPage page in tabSections.TabPages)
			{
				foreach (Control field in page.Controls)
				{
					string command = field.Tag as string;
					if (command == null)
						continue;
					ComboBox combo = field as ComboBox;
					if (combo != null)
						combo.SelectedIndex = combo.FindStringExact(m_general[command].ToString());
					else
						field.Text = m_general[command].ToString(CultureInfo.CurrentCulture);
					// Clears any error mark left by an earlier refused entry.
					ErrorProvider1.SetError(field, "");
				}
			}
			LoadSoftKeys();
			m_isLoading = false;
			// Runs after the flag is cleared and reads the data rather than the drop-down, so it
			// follows the loaded mode.
			SetIndustrialButton();
		}

		/// <summary>
		/// The soft keys in use: SK#1 on, up to the first one set to NONE.
		/// </summary>
		private void LoadSoftKeys()
		{
			softKeysList.BeginUpdate();
			softKeysList.Items.Clear();
			// Keys are numbered from 1. With keys 1 and 2 set and key 3 at NONE, the list shows
			// two entries, and no key after the first NONE is shown.
			for (int index = 1; index <= SoftKeyData.MAX_DEFINED_SOFTKEYS; index++)
			{
				SerialCommandList key = (SerialCommandList)m_general.SoftKeys[SoftKeyData.SOFTKEY_COMMAND + index];
				// The comparison ignores case, so none or None also ends the list.
				if (string.Compare(key.MachineValue, "NONE", true, CultureInfo.InvariantCulture) == 0)
					break;
				softKeysList.Items.Add(key.ToString());
			}
			softKeysList.EndUpdate();
		}

		/// <summary>
		/// The industrial settings apply in the Industrial regulatory mode only (IndustrialModeData
		/// is sent only then).
		/// </summary>
		private void SetIndustrialButton()
		{
			// Compares the machine value without regard to case, so the button follows the stored
			// mode whatever text is shown for it.
			industrialButton.Enabled = string.Compare(((SerialCommandList)m_general[GeneralData.REGULATORY_MODE]).MachineValue, "INDUST", true, CultureInfo.InvariantCulture) == 0;
		}

		private void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			if (m_isLoading || combo.SelectedIndex < 0)
				return;
			// Writes the choice's shown text to the setting.
			m_general[(string)combo.Tag].Value = combo.Text;
			// The edited setting may be the regulatory mode, which decides whether the button is
			// enabled.
			SetIndustrialButton();
		}

		private void Text_TextChanged(object sender, EventArgs e)
		{
			TextBox text = (TextBox)sender;
			if (m_isLoading)
				return;
			try
			{
				// Runs on every keystroke, so a setting that takes whole numbers stores 1 and then
				// 12 as they are typed, then refuses 12x and keeps 12.
				m_general[(string)text.Tag].Value = text.Text;
				ErrorProvider1.SetError(text, "");
			}
			catch (Exception)
			{
				// A refused entry stays in the box, marked with the error icon, until the box is
				// left.
				ErrorProvider1.SetIconAlignment(text, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(text, "Invalid Entry");
			}
		}

		private void Text_Leave(object sender, EventArgs e)
		{
			TextBox text = (TextBox)sender;
			// Raised so that setting Text does not fire Text_TextChanged and write the value back
			// again.
			m_isLoading = true;
			// Shows the value the setting holds, which drops any refused text such as 12x.
			text.Text = m_general[(string)text.Tag].ToString(CultureInfo.CurrentCulture);
			m_isLoading = false;
			ErrorProvider1.SetError(text, "");
		}

		private void IndustrialButton_Click(object sender, EventArgs e)
		{
			// The dialog result is not read, and the form is disposed once it closes.
			using (IndustrialModeDataForm form = new IndustrialModeDataForm(m_indicator))
			{
				form.ShowDialog(this);
			}
		}

		private void AddSoftKey_Click(object sender, EventArgs e)
		{
			// Does nothing when no choice is made or when all MAX_DEFINED_SOFTKEYS keys are
			// already in use.
			if (softKeyChoice.SelectedIndex < 0 || softKeysList.Items.Count >= SoftKeyData.MAX_DEFINED_SOFTKEYS)
				return;
			m_general.SoftKeys.AddSoftkey(softKeyChoice.Text);
			LoadSoftKeys();
			// Selects the new key, which is the last entry after the reload.
			softKeysList.SelectedIndex = softKeysList.Items.Count - 1;
		}

		private void RemoveSoftKey_Click(object sender, EventArgs e)
		{
			int index = softKeysList.SelectedIndex;
			if (index < 0)
				return;
			// List position 0 is soft key 1, so the key number is index + 1.
			m_general.SoftKeys.RemoveSoftkey((SerialCommandList)m_general.SoftKeys[SoftKeyData.SOFTKEY_COMMAND + (index + 1)]);
			LoadSoftKeys();
			// Keeps the same position, or moves to the new last entry when the last key was
			// removed; an empty list gives -1, meaning no selection.
			softKeysList.SelectedIndex = Math.Min(index, softKeysList.Items.Count - 1);
		}

		private void MoveSoftKeyUp_Click(object sender, EventArgs e)
		{
			MoveSoftKey(-1);
		}

		private void MoveSoftKeyDown_Click(object sender, EventArgs e)
		{
			MoveSoftKey(1);
		}

		private void MoveSoftKey(int step)
		{
			int index = softKeysList.SelectedIndex;
			// Moves past either end of the list are ignored, so key 1 never moves up and the last
			// key never moves down.
			if (index < 0 || index + step < 0 || index + step >= softKeysList.Items.Count)
				return;
			// Swaps one-based key numbers: position 2 moving up swaps keys 3 and 2, and the
			// selection follows to position 1.
			m_general.SoftKeys.SwapSoftKeys(index + 1, index + 1 + step);
			LoadSoftKeys();
			softKeysList.SelectedIndex = index + step;
		}

		private bool DownloadScreenErrHandler(string command)
		{
			// Returns false for every command that SendToIndicator hands it.
			return false;
		}

		private void Settings_Changed(object sender, EventArgs e)
		{
			// Picks up the tile image chosen in the application settings.
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		#region IChildView, IReloadDefaults, IChildPrint, IChildSync
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();
			// The graphics view brings back the tabs and drops the text view; any other view
			// builds the text view only if none exists.
			if (newView == ChildViewType.ControllerGraphics)
			{
				if (m_rtfTextView != null)
				{
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			}
			else if (m_rtfTextView == null)
			{
				tabSections.Visible = false;
				// The text is taken from the data when the view is built, so switching between two
				// non-graphics views keeps it as it was.
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.None;
				m_rtfTextView.Text = m_general.GetTextViewData();
				Panel2.Controls.Add(m_rtfTextView);
			}
			ResumeLayout(true);
		}

		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_general).ReloadDefaults();
			// Refreshes the controls from the reloaded defaults.
			LoadData();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_general).GetPrintData(pc);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool ret = m_general.GetFromIndicator(indicatorComm, true);
			// Reloads whatever the fetch returned, whether it succeeded or not, so the screen
			// shows the data as it now stands.
			LoadData();
			return ret;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Each download error goes to DownloadScreenErrHandler.
			return m_general.SendToIndicator(indicatorComm, new DownloadErrorHandlerCallback(DownloadScreenErrHandler));
		}
		#endregion

		#region IClipboard
		private TextBoxBase ActiveTextBox
		{
			// Null unless a text box or the text view has focus, so the clipboard commands are off
			// for drop-downs and list boxes.
			get { return ActiveControl as TextBoxBase; }
		}

		bool IClipboard.CanCopy
		{
			// Copy and cut need a selection; paste needs text on the clipboard.
			get { return ActiveTextBox != null && ActiveTextBox.SelectionLength > 0; }
		}

		bool IClipboard.CanCut
		{
			get { return ActiveTextBox != null && ActiveTextBox.SelectionLength > 0; }
		}

		bool IClipboard.CanPaste
		{
			get { return ActiveTextBox != null && Clipboard.ContainsText(); }
		}

		bool IClipboard.CanUndo
		{
			get { return ActiveTextBox != null && ActiveTextBox.CanUndo; }
		}

		void IClipboard.Copy()
		{
			if (ActiveTextBox != null && ActiveTextBox.SelectionLength > 0)
				ActiveTextBox.Copy();
		}

		void IClipboard.Cut()
		{
			if (ActiveTextBox != null && ActiveTextBox.SelectionLength > 0)
				ActiveTextBox.Cut();
		}

		void IClipboard.Paste()
		{
			if (ActiveTextBox != null && Clipboard.ContainsText())
				ActiveTextBox.Paste();
		}

		void IClipboard.Undo()
		{
			if (ActiveTextBox != null && ActiveTextBox.CanUndo)
				ActiveTextBox.Undo();
		}
		#endregion
	}
}
