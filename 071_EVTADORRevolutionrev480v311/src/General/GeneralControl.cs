/*
 * Builds a settings screen from the fixed FIELDS table, giving each GeneralData setting a
 * drop-down when it is a SerialCommandList and a text box otherwise. LoadData copies the held
 * values into those controls while m_isLoading is set, so the change handlers do not write them
 * straight back. After that, every edit is assigned to its setting at once, and a text entry the
 * setting throws on gets the error icon. Printing, default reload and indicator sync are handed to
 * GeneralData, and the controls are reloaded wherever the data may have changed. SetView swaps the
 * tab page for a text view, and the clipboard commands act on whichever text box has focus.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev480.v311.Base;

namespace EVTADOR.Revolution.rev480.v311.General
{
	/// <summary>
	/// The Program screen: the 480's general settings (GeneralData), each a list or a text box
	/// under its caption, laid out as the 480's other screens are (title tile, one tab page). An
	/// edit goes to the setting at once; a value the setting refuses is marked with the error
	/// icon and the box shows the value held again when it is left.
	/// </summary>
	public class GeneralControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// The settings shown, in screen order: caption and command, first column then second.
		/// </summary>
		private static readonly string[,] FIELDS =
		{
			{ "Regulatory Mode", GeneralData.REGULATORY_MODE },
			{ "Power Up Mode", GeneralData.POWERUP_MODE },
			{ "Power Switch", GeneralData.POWER_SWITCH_MODE },
			{ "Unit ID", GeneralData.UNIT_ID },
			{ "Configuration Password", GeneralData.CONFIGURATION_PASSWORD },
			{ "Consecutive Number Start", GeneralData.CONSECUTIVE_NUMBER_START },
			{ "Consecutive Number", GeneralData.CONSECUTIVE_NUMBER },
			{ "Batching", GeneralData.BATCHING_MODE },
			{ "Date Format", GeneralData.DATE_FORMAT },
			{ "Date Separator", GeneralData.DATE_SEPARATOR },
			{ "Time Format", GeneralData.TIME_FORMAT },
			{ "Time Separator", GeneralData.TIME_SEPARATOR },
			{ "Accumulator", GeneralData.ACCUM },
			{ "Accumulator Return to Zero (grads)", GeneralData.ACCUM_RTZGRADS },
		};
		/// <summary>
		/// Index i goes to column i / 8 and row i % 8, so fields 0 to 7 fill the first column and 8
		/// to 13 the second; for example i = 9 lands at x = 316, y = 64.
		/// </summary>
		private const int ROWS_PER_COLUMN = 8;

		private GeneralData m_general;
		private AppSettings m_settings;
		/// <summary>
		/// Set while code writes into the controls, so that TextChanged and SelectedIndexChanged
		/// skip assigning that text back to the setting.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Non-null only while the text view is shown; null means the tab page is showing.
		/// </summary>
		private RichTextBox m_rtfTextView;

		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal TabControl tabSections;
		internal TabPage TabPage1;
		private ErrorProvider ErrorProvider1;

		public GeneralControl(GeneralData generalData)
		{
			InitializeComponent();

			m_settings = AppSettings.Create();
			// Removed again in Dispose, so the settings object's event no longer holds a reference
			// to this control.
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(Settings_Changed);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_general = generalData;
			// InitControls must run first, because LoadData walks the controls it adds to
			// TabPage1.
			InitControls();
			LoadData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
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
			TabPage1 = new TabPage();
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

			TabPage1.Text = "Program";
			TabPage1.UseVisualStyleBackColor = true;
			tabSections.Controls.Add(TabPage1);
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
		/// its command so one handler serves all of a kind.
		/// </summary>
		private void InitControls()
		{
			for (int i = 0; i < FIELDS.GetLength(0); i++)
			{
				string command = FIELDS[i, 1];
				// Each field takes a 300-pixel-wide column and a 48-pixel row: a 16-pixel caption,
				// then the input below it.
				Point at = new Point(16 + (i / ROWS_PER_COLUMN) * 300, 16 + (i % ROWS_PER_COLUMN) * 48);

				Label label = new Label();
				label.BackColor = Color.Transparent;
				label.Location = at;
				label.Size = new Size(260, 16);
				label.Text = FIELDS[i, 0];
				TabPage1.Controls.Add(label);

				Control field;
				// The kind of setting the indexer returns decides the control: a SerialCommandList
				// gets a fixed list of its readable values.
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
				field.Size = new Size(260, 21);
				// Only the inputs carry a Tag; the captions have none, which is how LoadData tells
				// them apart.
				field.Tag = command;
				TabPage1.Controls.Add(field);
			}
		}

		private void LoadData()
		{
			m_isLoading = true;
			foreach (Control field in TabPage1.Controls)
			{
				string command = field.Tag as string;
				if (command == null)
					continue;
				ComboBox combo = field as ComboBox;
				// FindStringExact gives -1 when no item matches the setting's text, which leaves
				// the list with nothing selected.
				if (combo != null)
					combo.SelectedIndex = combo.FindStringExact(m_general[command].ToString());
				else
					field.Text = m_general[command].ToString(CultureInfo.CurrentCulture);
				// Clears any error mark left from an earlier refused entry.
				ErrorProvider1.SetError(field, "");
			}
			m_isLoading = false;
		}

		private void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox combo = (ComboBox)sender;
			// A -1 index, meaning nothing is selected, is not written to the setting.
			if (m_isLoading || combo.SelectedIndex < 0)
				return;
			// The item's display text is assigned as the value, which is the same text LoadData
			// matches against.
			m_general[(string)combo.Tag].Value = combo.Text;
		}

		private void Text_TextChanged(object sender, EventArgs e)
		{
			TextBox text = (TextBox)sender;
			if (m_isLoading)
				return;
			try
			{
				// Every keystroke is assigned, so a half-typed value the setting refuses throws
				// here, and the icon stays until an accepted value or Leave clears it.
				m_general[(string)text.Tag].Value = text.Text;
				ErrorProvider1.SetError(text, "");
			}
			catch (Exception)
			{
				ErrorProvider1.SetIconAlignment(text, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(text, "Invalid Entry");
			}
		}

		private void Text_Leave(object sender, EventArgs e)
		{
			TextBox text = (TextBox)sender;
			m_isLoading = true;
			// Rewrites the box from the setting, replacing refused text with the value it holds;
			// m_isLoading keeps this write from being assigned back.
			text.Text = m_general[(string)text.Tag].ToString(CultureInfo.CurrentCulture);
			m_isLoading = false;
			ErrorProvider1.SetError(text, "");
		}

		private bool DownloadScreenErrHandler(string command)
		{
			// Returns false for every command passed in by SendToIndicator.
			return false;
		}

		private void Settings_Changed(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		#region IChildView, IReloadDefaults, IChildPrint, IChildSync
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				// On a return to graphics, the text box is removed and disposed, so the next
				// switch builds it again with fresh text.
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
			// Refreshes the controls so they show the defaults and clears their error marks.
			LoadData();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_general).GetPrintData(pc);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool ret = m_general.GetFromIndicator(indicatorComm, true);
			// Reloads the controls so they show what was read from the indicator, whatever the
			// result.
			LoadData();
			return ret;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return m_general.SendToIndicator(indicatorComm, new DownloadErrorHandlerCallback(DownloadScreenErrHandler));
		}
		#endregion

		#region IClipboard
		private TextBoxBase ActiveTextBox
		{
			// Null whenever focus is not on a text box (a drop-down, for example), which disables
			// every clipboard command.
			get { return ActiveControl as TextBoxBase; }
		}

		bool IClipboard.CanCopy
		{
			get { return ActiveTextBox != null && ActiveTextBox.SelectionLength > 0; }
		}

		bool IClipboard.CanCut
		{
			get { return ActiveTextBox != null && ActiveTextBox.SelectionLength > 0; }
		}

		bool IClipboard.CanPaste
		{
			// Paste is offered only when the clipboard holds text, whether or not anything is
			// selected.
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
