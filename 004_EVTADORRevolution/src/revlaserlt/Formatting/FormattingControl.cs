// Written for revlaserlt: the InterfaceHandler opens this page for the Formatting item and no part
// holds it. It shows and edits the FormattingData object the way GeneralControl and CommControl
// show theirs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revlaserlt.Formatting
{
	/// <summary>
	/// Settings page for the weight stream the display reads: the character and location of each
	/// status in the stream, the last weight position, the start, end and special characters, and
	/// the last string received. Edits go straight into the FormattingData object.
	/// </summary>
	public class FormattingControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Read by every getter lambda and written by every setter lambda and list handler.
		/// LoadData, ReloadDefaults, GetFromIndicator and the text view all go through this one
		/// object.
		/// </summary>
		private FormattingData m_formatting;
		private AppSettings m_settings;
		/// <summary>
		/// True while LoadData fills the controls. Setting a box's Text or a list's SelectedIndex
		/// raises the change handlers, and this flag keeps those handlers from writing the loaded
		/// values back into m_formatting or turning boxes yellow during the fill.
		/// </summary>
		private bool m_isLoading;
		/// <summary>
		/// Null while the tabbed page is shown. SetView creates it for any view other than
		/// ControllerGraphics and disposes it again when the graphical view returns.
		/// </summary>
		private RichTextBox m_rtfTextView;

		// Each number box with the getter that fills it and the setter its text goes to.
		private readonly Dictionary<TextBox, Func<int>> m_numberGetters = new Dictionary<TextBox, Func<int>>();
		private readonly Dictionary<TextBox, Action<int>> m_numberSetters = new Dictionary<TextBox, Action<int>>();

		internal Panel Panel1;
		internal TileLabel lblTitle;
		internal Panel Panel2;
		internal TabControl tabSections;
		private TabPage tabCharacters;
		private TabPage tabFraming;
		private ListBox startCharacterList;
		private ListBox endCharacterList;
		private ListBox specialIndicatorList;
		private TextBox lastReceivedTextBox;

		public FormattingControl(FormattingData formattingData)
		{
			// InitializeComponent has to run first. It creates tabCharacters, which AddNumberBox
			// adds its controls to, and the three list boxes that LoadData fills.
			InitializeComponent();

			m_settings = AppSettings.Create();
			// The handler added here is removed in Dispose, so settings changes stop reaching this
			// control once it is disposed. The title tile takes the current values now, and
			// SettingsChanged keeps it in step afterwards.
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_formatting = formattingData;

			// Each row pairs a Character box in column 0 with a Location box in column 1 for one
			// status. The lambdas read m_formatting when they are called, not when they are built.
			// Example: row 3, column 1 puts the Motion Location label at (252, 140) and its box at
			// (255, 156).
			AddNumberBox("centerOfZeroCharacter", "Center of Zero Character", 0, 0, () => m_formatting.CenterOfZeroCharacter, v => m_formatting.CenterOfZeroCharacter = v);
			AddNumberBox("centerOfZeroLocation", "Center of Zero Location", 0, 1, () => m_formatting.CenterOfZeroLocation, v => m_formatting.CenterOfZeroLocation = v);
			AddNumberBox("grossCharacter", "Gross Character", 1, 0, () => m_formatting.GrossCharacter, v => m_formatting.GrossCharacter = v);
			AddNumberBox("grossLocation", "Gross Location", 1, 1, () => m_formatting.GrossLocation, v => m_formatting.GrossLocation = v);
			AddNumberBox("netCharacter", "Net Character", 2, 0, () => m_formatting.NetCharacter, v => m_formatting.NetCharacter = v);
			AddNumberBox("netLocation", "Net Location", 2, 1, () => m_formatting.NetLocation, v => m_formatting.NetLocation = v);
			AddNumberBox("motionCharacter", "Motion Character", 3, 0, () => m_formatting.MotionCharacter, v => m_formatting.MotionCharacter = v);
			AddNumberBox("motionLocation", "Motion Location", 3, 1, () => m_formatting.MotionLocation, v => m_formatting.MotionLocation = v);
			AddNumberBox("primaryCharacter", "Primary Character", 4, 0, () => m_formatting.PrimaryCharacter, v => m_formatting.PrimaryCharacter = v);
			AddNumberBox("primaryLocation", "Primary Location", 4, 1, () => m_formatting.PrimaryLocation, v => m_formatting.PrimaryLocation = v);
			AddNumberBox("secondaryCharacter", "Secondary Character", 5, 0, () => m_formatting.SecondaryCharacter, v => m_formatting.SecondaryCharacter = v);
			AddNumberBox("secondaryLocation", "Secondary Location", 5, 1, () => m_formatting.SecondaryLocation, v => m_formatting.SecondaryLocation = v);
			AddNumberBox("negativeCharacter", "Negative Character", 6, 0, () => m_formatting.NegativeCharacter, v => m_formatting.NegativeCharacter = v);
			AddNumberBox("negativeLocation", "Negative Location", 6, 1, () => m_formatting.NegativeLocation, v => m_formatting.NegativeLocation = v);
			AddNumberBox("overloadCharacter", "Overload Character", 7, 0, () => m_formatting.OverloadCharacter, v => m_formatting.OverloadCharacter = v);
			AddNumberBox("overloadLocation", "Overload Location", 7, 1, () => m_formatting.OverloadLocation, v => m_formatting.OverloadLocation = v);
			// Last Weight Position has no Location partner, so row 8 holds only column 0: its
			// label is at (26, 350) and its box at (29, 366).
			AddNumberBox("lastWeightPosition", "Last Weight Position", 8, 0, () => m_formatting.LastWeightPosition, v => m_formatting.LastWeightPosition = v);

			// Runs after every box is registered, so each box starts with the value the data
			// object holds.
			LoadData();
		}

		protected override void Dispose(bool disposing)
		{
			// Removing a newly built delegate works because delegates compare equal by target and
			// method. It therefore matches the handler added in the constructor.
			if (disposing)
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			base.Dispose(disposing);
		}

		// A label and a number box (name + "TextBox") on the characters page, in one of two columns.
		private void AddNumberBox(string name, string caption, int row, int column, Func<int> getter, Action<int> setter)
		{
			Label label = new Label();
			label.AutoSize = true;
			// Columns are 226 px apart and rows 42 px apart. The box sits 3 px right of its label
			// and 16 px below it, the same offset AddListBox uses.
			label.Location = new Point(26 + column * 226, 14 + row * 42);
			label.Text = caption;

			TextBox box = new TextBox();
			box.Name = name + "TextBox";
			box.Location = new Point(29 + column * 226, 30 + row * 42);
			box.Size = new Size(183, 21);
			// All number boxes share one handler, which finds the right setter by using the sender
			// box as the key into m_numberSetters.
			box.TextChanged += new EventHandler(this.numberTextBox_TextChanged);

			tabCharacters.Controls.Add(label);
			tabCharacters.Controls.Add(box);
			// Both dictionaries are keyed by the same box object, so the TextChanged handler and
			// LoadData find a box's getter and setter by reference.
			m_numberGetters.Add(box, getter);
			m_numberSetters.Add(box, setter);
		}

		// Load our local data into the controls
		private void LoadData()
		{
			m_isLoading = true;

			foreach (KeyValuePair<TextBox, Func<int>> number in m_numberGetters)
			{
				// Each getter is called now, so the box shows what the data object holds at this
				// moment. The colour is reset because a box left yellow by a refused entry now
				// shows a stored value again.
				number.Key.Text = number.Value().ToString();
				number.Key.BackColor = SystemColors.Window;
			}

			startCharacterList.Items.Clear();
			// The choices are the same human-readable texts that the selection handlers later
			// store as the setting.
			startCharacterList.Items.AddRange(FormattingData.StartCharacterList.HumanReadableArray);
			// FindStringExact returns ListBox.NoMatches (-1) when the stored text is not in the
			// list, and an index of -1 leaves the list with no selection.
			startCharacterList.SelectedIndex = startCharacterList.FindStringExact(m_formatting.StartCharacter);

			endCharacterList.Items.Clear();
			endCharacterList.Items.AddRange(FormattingData.EndCharacterList.HumanReadableArray);
			endCharacterList.SelectedIndex = endCharacterList.FindStringExact(m_formatting.EndCharacter);

			specialIndicatorList.Items.Clear();
			specialIndicatorList.Items.AddRange(FormattingData.SpecialCharacterList.HumanReadableArray);
			specialIndicatorList.SelectedIndex = specialIndicatorList.FindStringExact(m_formatting.SpecialIndicator);

			// The box is read-only and has no change handler, so this value only flows from the
			// data object to the screen.
			lastReceivedTextBox.Text = m_formatting.LastReceieved;

			m_isLoading = false;
		}

		private void numberTextBox_TextChanged(object sender, EventArgs e)
		{
			// Skips the changes that LoadData causes by setting Text.
			if (m_isLoading)
				return;

			// As on the Comm Ports page: text that is no number, or a number the setter refuses,
			// leaves the stored value as it was and turns the box yellow.
			TextBox box = (TextBox)sender;
			int value;
			// The text is read in the current culture with NumberStyles.Integer, which allows
			// surrounding white space and a leading sign but no group separator or decimal point.
			// So "12" and " -3 " parse, while "1,000" and "2.5" do not.
			if (Int32.TryParse(box.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out value))
			{
				try
				{
					// The setter is looked up by the sender box. Only ArgumentOutOfRangeException
					// is caught here, so any other exception the setter throws leaves this
					// handler.
					m_numberSetters[box](value);
					// Back to the normal colour once a value is accepted, which clears an earlier
					// yellow.
					box.BackColor = SystemColors.Window;
				}
				catch (ArgumentOutOfRangeException)
				{
					box.BackColor = Color.Yellow;
				}
			}
			else
			{
				box.BackColor = Color.Yellow;
			}
		}

		private void startCharacterList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list's Text is the selected human-readable entry, and that text is what gets
			// stored.
			if (!m_isLoading)
				m_formatting.StartCharacter = startCharacterList.Text;
		}

		private void endCharacterList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same pattern as the start list: only a user's pick, not one made by LoadData,
			// reaches the data object.
			if (!m_isLoading)
				m_formatting.EndCharacter = endCharacterList.Text;
		}

		private void specialIndicatorList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
				m_formatting.SpecialIndicator = specialIndicatorList.Text;
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			// Copies the same two values the constructor applied, so the title follows every
			// settings change.
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		void IChildView.SetView(ChildViewType newView)
		{
			// Layout is suspended while controls are added or removed, then resumed with a layout
			// pass at the end.
			SuspendLayout();
			if (newView == ChildViewType.ControllerGraphics)
			{
				// Returning to the graphical view disposes the text view, so the next text view is
				// rebuilt with fresh data.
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
				// Reached only when no text view exists yet. A second non-graphical view request
				// therefore keeps the existing text view and its text as they are.
				tabSections.Visible = false;
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.None;
				Panel2.Controls.Add(m_rtfTextView);
				// The text is taken once, when the view is built. Later changes to m_formatting,
				// for example from ReloadDefaults or GetFromIndicator, do not reach it until the
				// view is rebuilt.
				m_rtfTextView.Text = m_formatting.GetTextViewData();
				m_rtfTextView.BackColor = SystemColors.Window;
			}
			ResumeLayout(true);
		}

		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_formatting).ReloadDefaults();
			// Refreshes every control from the reset data. Without this call the boxes would keep
			// showing the values from before the reset.
			LoadData();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Printing is left entirely to the data object.
			return ((IChildPrint)m_formatting).GetPrintData(pc);
		}

		public bool SendToIndicator(IIndicatorComm IndicatorComm)
		{
			// The data object does the sending; this page only supplies the error callback.
			return m_formatting.SendToIndicator(IndicatorComm, new DownloadErrorHandlerCallback(DownloadScreenErrHandler));
		}

		public bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool returnValue = m_formatting.GetFromIndicator(IndicatorComm);
			// Reloads the controls whether or not the read succeeded, and passes the data object's
			// result on unchanged.
			this.LoadData();
			return returnValue;
		}

		private bool DownloadScreenErrHandler(string Command)
		{
			// Gives the same false answer for every command and never reads Command.
			return false;
		}

		#region IClipboard
		bool IClipboard.CanPaste
		{
			// Checks only that the clipboard holds text. Paste additionally needs a text box to be
			// active.
			get { return Clipboard.ContainsText(); }
		}

		bool IClipboard.CanCopy
		{
			// TextBoxBase covers both TextBox and RichTextBox, so the number boxes, the read-only
			// last-received box and the text view all qualify. A focused list box does not.
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}

		bool IClipboard.CanCut
		{
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}

		bool IClipboard.CanUndo
		{
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo); }
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
				((TextBoxBase)this.ActiveControl).Copy();
		}

		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
				((TextBoxBase)this.ActiveControl).Cut();
		}

		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase && Clipboard.ContainsText())
				((TextBoxBase)this.ActiveControl).Paste();
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
				((TextBoxBase)this.ActiveControl).Undo();
		}
		#endregion

		/// <summary>
		/// Builds the fixed frame: a 36 px title panel docked on top and a bordered, scrolling
		/// Panel2 holding the two tab pages. The lists and the last-received box are added here,
		/// while the constructor adds the number boxes later. Panel2 is added before Panel1, so
		/// Panel1 is docked first to the top strip and Panel2 fills what remains.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel1 = new Panel();
			this.lblTitle = new TileLabel();
			this.Panel2 = new Panel();
			this.tabSections = new TabControl();
			this.tabCharacters = new TabPage();
			this.tabFraming = new TabPage();
			this.startCharacterList = new ListBox();
			this.endCharacterList = new ListBox();
			this.specialIndicatorList = new ListBox();
			this.lastReceivedTextBox = new TextBox();
			this.SuspendLayout();

			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = DockStyle.Top;
			this.Panel1.Size = new Size(504, 36);

			this.lblTitle.BackColor = SystemColors.ControlDark;
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			this.lblTitle.ForeColor = SystemColors.ControlLightLight;
			this.lblTitle.Size = new Size(504, 32);
			this.lblTitle.Text = " Formatting";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;

			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = DockStyle.Fill;
			this.Panel2.Font = new Font("Tahoma", 8.25F);

			this.tabSections.Controls.Add(this.tabCharacters);
			this.tabSections.Controls.Add(this.tabFraming);
			this.tabSections.Location = new Point(4, 4);
			this.tabSections.Size = new Size(484, 420);
			this.tabSections.TabStop = false;

			this.tabCharacters.Text = "Characters";
			this.tabCharacters.UseVisualStyleBackColor = true;
			this.tabFraming.Text = "Framing";
			this.tabFraming.UseVisualStyleBackColor = true;

			AddListBox(this.startCharacterList, "startCharacterList", "Start Character", new Point(29, 30), new EventHandler(this.startCharacterList_SelectedIndexChanged));
			AddListBox(this.endCharacterList, "endCharacterList", "End Character", new Point(255, 30), new EventHandler(this.endCharacterList_SelectedIndexChanged));
			AddListBox(this.specialIndicatorList, "specialIndicatorList", "Special Indicator", new Point(29, 150), new EventHandler(this.specialIndicatorList_SelectedIndexChanged));

			Label lastReceivedLabel = new Label();
			lastReceivedLabel.AutoSize = true;
			lastReceivedLabel.Location = new Point(26, 254);
			lastReceivedLabel.Text = "Last String Received";
			this.lastReceivedTextBox.Name = "lastReceivedTextBox";
			this.lastReceivedTextBox.Location = new Point(29, 270);
			this.lastReceivedTextBox.ReadOnly = true;
			this.lastReceivedTextBox.Size = new Size(409, 21);
			this.tabFraming.Controls.Add(lastReceivedLabel);
			this.tabFraming.Controls.Add(this.lastReceivedTextBox);

			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "FormattingControl";
			this.Size = new Size(504, 476);
			this.ResumeLayout(false);
		}

		// A label and a list of choices on the framing page.
		private void AddListBox(ListBox list, string name, string caption, Point location, EventHandler selectedIndexChanged)
		{
			Label label = new Label();
			label.AutoSize = true;
			// The label goes 3 px left of the list and 16 px above it: the start list at (29, 30)
			// gets its label at (26, 14), and the special list at (29, 150) gets its label at (26,
			// 134).
			label.Location = new Point(location.X - 3, location.Y - 16);
			list.Name = name;
			label.Text = caption;
			list.Location = location;
			list.Size = new Size(183, 95);
			// The handler is attached before LoadData first fills the list, which is why those
			// handlers test m_isLoading.
			list.SelectedIndexChanged += selectedIndexChanged;
			this.tabFraming.Controls.Add(label);
			this.tabFraming.Controls.Add(list);
		}
	}
}
