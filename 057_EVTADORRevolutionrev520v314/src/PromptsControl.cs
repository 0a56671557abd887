/*
 * Provides an editor for the indicator's prompt strings: PromptsControl builds one label and text
 * box per prompt at run time and binds them to a PromptsData instance. PromptsData keeps a default
 * and a user value for each prompt in a two-column array and exposes the user values through a
 * range- and length-checked indexer. Edits flow from a text box's TextChanged through that
 * indexer, and the Leave handler copies the stored value back into the box, replacing rejected
 * text. The shared m_isLoading flag stops programmatic fills from being written back as edits.
 * InitControls must run before LoadData, because LoadData finds the boxes by the names
 * InitControls gives them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev520.v314 {
	/// <summary>
	/// Summary description for PromptsControl.
	/// </summary>
	public class PromptsControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync {
		/// <summary>
		/// Exists only while a non-graphics view is shown; it is null in the ControllerGraphics
		/// view.
		/// </summary>
		private RichTextBox m_rtfTextView;
		private AppSettings m_Settings = null;
		/// <summary>
		/// While true, PromptEntry_TextChanged ignores text changes, so filling the boxes from data
		/// does not write back or mark the data dirty.
		/// </summary>
		private bool m_isLoading;

		private PromptsData m_Prompts;
		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal TabControl tabSections;
		internal TabPage TabPage1;
		private ErrorProvider errorProvider1 ;
		private System.ComponentModel.IContainer components;

		public PromptsControl(PromptsData prompts) {
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Prompts = prompts;

			InitControls();
			LoadData();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Removes the handler added in the constructor so later settings changes no longer
				// reach this disposed control.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				foreach (Control ctrl in TabPage1.Controls) {
					// Only the generated text boxes carry the "txtPrompt" name prefix, so the
					// "label" controls on the same page are skipped before the cast.
					if (ctrl.Name.StartsWith("txtPrompt")) {
						((TextBox)ctrl).TextChanged -= new EventHandler(PromptEntry_TextChanged);
						((TextBox)ctrl).Leave -= new EventHandler(PromptEntry_Leave);
					}
				}

				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptsControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(512, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(512, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Prompts";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabSections);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(512, 452);
			this.Panel2.TabIndex = 2;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.AutoScroll = true;
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Prompts";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// PromptsControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "PromptsControl";
			this.Size = new System.Drawing.Size(512, 488);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}


		private void InitControls() {
			m_isLoading = true;
			this.SuspendLayout();

			// Rows are laid out 32 pixels apart, starting at y = 32, so prompt index 2 sits at y =
			// 96 and its label reads "Prompt # 3".
			for (int iControl = 0; iControl < m_Prompts.MaxPrompts; iControl++) {
				Label label = new Label();
				label.BackColor = Color.Transparent;
				label.Location = new Point(24, 32 + (iControl * 32));
				label.Name = "label" + iControl.ToString();
				label.Size = new Size(88, 21);
				label.TabIndex = 0;
				label.Text = "Prompt # " + (iControl + 1).ToString();
				label.TextAlign = ContentAlignment.MiddleLeft;
				TabPage1.Controls.Add(label);

				TextBox txtPrompt = new TextBox();
				txtPrompt.Location= new Point(112, 32 + (iControl * 32)); 
				txtPrompt.Name = "txtPrompt" + iControl.ToString();
				txtPrompt.Size = new Size(336, 21);
				txtPrompt.TabIndex = iControl;
				TabPage1.Controls.Add(txtPrompt);
				txtPrompt.TextChanged += new EventHandler(PromptEntry_TextChanged);
				txtPrompt.Leave += new EventHandler(PromptEntry_Leave);
				// The zero-based prompt index is kept in Tag so both handlers can map a box back
				// to its entry in PromptsData.
				txtPrompt.Tag = iControl;
			}

			this.ResumeLayout(false);
			m_isLoading = false;
		}


		private void LoadData() {
			m_isLoading = true;
			
			string txtPromptEntry;
			// For each prompt index it scans the page's controls for the box with the matching
			// name and copies the stored user value into it.
			for (int loop = 0; loop < m_Prompts.MaxPrompts; loop++) {
				txtPromptEntry = "txtPrompt" + loop.ToString();

				for (int iControl = 0; iControl < TabPage1.Controls.Count; iControl++) {
					Control ctrl = TabPage1.Controls[iControl];
					if (ctrl.Name == txtPromptEntry) {
						((TextBox)ctrl).Text = m_Prompts[loop];
						break;
					}
				}
			}
			
			m_isLoading = false;
		}


		private bool DownloadScreenErrHandler(string Command) {
			return false;
		}


		private void SettingsChanged(object sender, EventArgs e) {
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}


		private void PromptEntry_TextChanged(object sender, EventArgs e) {
			TextBox txt = (TextBox)sender;
			try {
				if (!m_isLoading) {
					// The indexer throws for text longer than 16 characters; the catch then shows
					// the error mark and the stored value keeps its last accepted text. For
					// example, typing a 17th character leaves the data at the earlier 16.
					m_Prompts[Convert.ToInt32(txt.Tag)] = txt.Text;
					this.errorProvider1.SetError(txt, "");
				}
			} catch {
				this.errorProvider1.SetError(txt, "Enter a value with 16 characters or less.");
			}
		}

		private void PromptEntry_Leave(object sender, EventArgs e) {
			TextBox txt = (TextBox)sender;
			// Restores the last accepted value on leaving, so over-long text is discarded. If the
			// text differs, the TextChanged that follows writes the same stored value back and
			// clears the error mark.
			txt.Text = m_Prompts[Convert.ToInt32(txt.Tag)];
		}

		#region IChildView implementation

		void IChildView.SetView(ChildViewType newView) {
			this.SuspendLayout();

			// The graphics view disposes the text view and shows the tabs again. Any other view
			// builds the RichTextBox once, filled from GetTextViewData at creation; while it
			// already exists, later calls leave its text unchanged.
			if (newView == ChildViewType.ControllerGraphics) {
				if (m_rtfTextView != null) {
					m_rtfTextView.Visible = false;
					Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}
				tabSections.Visible = true;
			} else {
				if (m_rtfTextView == null) {
					tabSections.Visible = false;

					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					m_rtfTextView.BackColor = SystemColors.Window;
					Panel2.Controls.Add(m_rtfTextView);

					m_rtfTextView.Text = m_Prompts.GetTextViewData();
					m_rtfTextView.Visible = true;
				}
			}

			this.ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults implementation

		void IReloadDefaults.ReloadDefaults() {
			((IReloadDefaults)m_Prompts).ReloadDefaults();
			// Refreshes the boxes, because ReloadDefaults changes only the data object.
			LoadData();
		}

		#endregion

		#region IChildPrint implementation

		string IChildPrint.GetPrintData(IPrintController pc) {
			return ((IChildPrint)m_Prompts).GetPrintData(pc);
		}

		#endregion

		#region IChildSync implementation

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) {
			// The handler always returns false, whatever command it is given.
			DownloadErrorHandlerCallback dlgErrHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_Prompts.SendToIndicator(indicatorComm, dlgErrHandler);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm) {
			// Returns the read's result, and reloads the boxes so they show the values
			// read from the device.
			bool result = m_Prompts.GetFromIndicator(indicatorComm);
			LoadData();
			return result;
		}

		#endregion

		#region IClipboard interface implementation

		void IClipboard.Cut() {
			// The clipboard members act on whichever text box holds focus, including the rich text
			// view, since both derive from TextBoxBase.
			if (this.ActiveControl is TextBoxBase) {
				TextBoxBase txt = (TextBoxBase)this.ActiveControl;
				if (txt.SelectionLength > 0) {
					txt.Cut();
				}
			}
		}

		void IClipboard.Copy() {
			if (this.ActiveControl is TextBoxBase) {
				TextBoxBase txt = (TextBoxBase)this.ActiveControl;
				if (txt.SelectionLength > 0) {
					txt.Copy();
				}
			}
		}

		void IClipboard.Paste() {
			if (this.ActiveControl is TextBoxBase) {
				if (Clipboard.ContainsText())
					((TextBoxBase)this.ActiveControl).Paste();
			}
		}

		void IClipboard.Undo() {
			if (this.ActiveControl is TextBoxBase) {
				TextBoxBase txt = (TextBoxBase)this.ActiveControl;
				if (txt.CanUndo) {
					txt.Undo();
				}
			}
		}

		bool IClipboard.CanCut {
			get {
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}

		bool IClipboard.CanCopy {
			get {
				return ((this.ActiveControl is TextBoxBase) && (((TextBoxBase)this.ActiveControl).SelectionLength > 0));
			}
		}

		bool IClipboard.CanPaste {
			get {
				// Depends only on the clipboard content, not on whether a text box has focus.
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo {
			get {
				return ((this.ActiveControl is TextBoxBase) && ((TextBoxBase)this.ActiveControl).CanUndo);
			}
		}

		#endregion
	}



	/// <summary>
	/// Summary description for PromptsData.
	/// </summary>
	public sealed class PromptsData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable {
		#region Private Member Variables
		/// <summary>
		/// Eight prompts of at most 16 characters, keyed PROMPT#1 through PROMPT#8 in config data
		/// and on the indicator.
		/// </summary>
		private const int MAX_PROMPTS = 8;
		private const int MAX_LENGTH = 16;
		private const string PROMPT = "PROMPT#";

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";

		// array to store prompt data
		private string[,] m_Prompts = new string[MAX_PROMPTS, 2];

		/// <summary>
		/// Create returns this instance once it exists and ignores its arguments on later calls.
		/// </summary>
		private static PromptsData m_singletonInstance = null;
		private static IIndicator m_Indicator;
		#endregion

		#region Constructors and Initialization
		private PromptsData(System.Xml.XmlDocument xmlDoc, IIndicator indicator)
			: base(xmlDoc, XPATH, indicator) {
			// Static, so each construction overwrites the indicator seen by every instance.
			m_Indicator = indicator;
		}

		public static PromptsData Create(System.Xml.XmlDocument xmlDoc, IIndicator indicator) {
			if (m_singletonInstance == null) {
				m_singletonInstance = new PromptsData(xmlDoc, indicator);
			}

			return m_singletonInstance;
		}

		public void Dispose() {
			// Clears only the shared reference, so the next Create builds a fresh instance.
			m_singletonInstance = null;
		}

		protected internal override string ObjectName() {
			return "Prompts";
		}

		protected override void CreateMyChildren(System.Xml.XmlDocument xmlDoc) {

		}


		/// <summary>
		/// Fills the default column from each PROMPT# key and copies it into the user column.
		/// ReloadDefaults marks the data dirty, so MarkAsNotDirty afterwards keeps fresh defaults
		/// from counting as edits. An exception is traced and swallowed, leaving any prompts not
		/// yet read unchanged.
		/// </summary>
		protected override void LoadFactoryDefaults(System.Xml.XmlDocument xmlDoc) {
			try {
				for (int loop = 0; loop < MAX_PROMPTS; loop++) {
					m_Prompts[loop, DEFINDEX] = GetDefaultValue(PROMPT + (loop + 1).ToString());
				}
				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			} catch (Exception e) {
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}
		#endregion

		#region Public Properties
		public int MaxPrompts { get { return MAX_PROMPTS; } }



		/// <summary>
		/// Reads and writes only the user column; a default changes only through
		/// LoadFactoryDefaults.
		/// </summary>
		public string this[int index] {
			get {
				if (index < 0 || index >= MAX_PROMPTS)
					throw new ArgumentOutOfRangeException("Index out of range.");

				return m_Prompts[index, USRINDEX];
			}
			
			set {
				if (index < 0 || index >= MAX_PROMPTS)
					throw new ArgumentOutOfRangeException("Index out of range.");

				if (value.Length > MAX_LENGTH)
					throw new ArgumentOutOfRangeException("String too long.");

				m_Prompts[index, USRINDEX] = value;
				MarkAsDirty();
			}
		}
		#endregion

		#region Public Methods

		protected internal override string GetConfigData() {
			System.Text.StringBuilder sbResponse = new System.Text.StringBuilder(MaxDataLength);

			for (int loop = 0; loop < MAX_PROMPTS; loop++) {
				// Emits one line per prompt, such as "PROMPT#1=value" followed by CRLF.
				sbResponse.Append(PROMPT + (loop + 1).ToString() + "=" + m_Prompts[loop, USRINDEX] + "\r\n");
			}

			return sbResponse.ToString();
		}	// GetConfigData


		// IReloadDefaults
		void IReloadDefaults.ReloadDefaults() {
			for (int loop = 0; loop < MAX_PROMPTS; loop++) {
				m_Prompts[loop, USRINDEX] = m_Prompts[loop, DEFINDEX];
			}
			
			MarkAsDirty();
		}


		// IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc) {
			System.Text.StringBuilder sbPrintData = new System.Text.StringBuilder(MaxPrintLength);

			sbPrintData.Append(pc.SectionToken + "Prompts\r\n");

			for (int loop = 0; loop < MAX_PROMPTS; loop++) {
				// Prints trimmed user values as lines like "Prompt#1: value".
				sbPrintData.Append(("Prompt#" + (loop + 1).ToString() + ": " + m_Prompts[loop, USRINDEX].Trim() + "\r\n"));
			}

			return sbPrintData.ToString();
		}	// GetPrintData
		#endregion

		#region Public Methods which override IndicatorChildBase methods

		/// <summary>
		/// A missing key or an over-long value makes that prompt's assignment throw; the empty
		/// catch keeps its previous value. The method returns false only for a null dictionary.
		/// </summary>
		public override bool Load(System.Collections.Specialized.ListDictionary dicConfig) {
			if (dicConfig != null) {
				for (int loop = 0; loop < MAX_PROMPTS; loop++) {
					try {
						string key = PROMPT + (loop + 1).ToString();
						this[loop] = ((string)dicConfig[key]).Trim();
					} catch { 
					}
				}
				MarkAsNotDirty();
				return true;
			}
			return false;
		}	// Load


		/// <summary>
		/// A reply beginning with "??" is skipped, and an over-long reply is dropped by the
		/// indexer, so the previous value stays. The result is always true, and the data is marked
		/// dirty even if nothing changed.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm) {
			bool res = true;
			// save off user prompts
			string result = "";
			for (int loop = 0; loop < MAX_PROMPTS; loop++) {
				result = IndicatorComm.GetData(PROMPT + (loop + 1).ToString(), false, true).Trim();
				if (!result.StartsWith("??")) {
					try {
						this[loop] = result;
					} catch { }
				}
			}

			MarkAsDirty();
			return res;
		}
		#endregion
	}
}
