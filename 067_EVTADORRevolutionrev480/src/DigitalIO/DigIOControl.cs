/*
 * A Windows Forms control that shows the onboard digital inputs of a DigitalIO dataset as label
 * and combo box rows on one tab page. It also passes print, sync, defaults-reload and clipboard
 * requests on to the dataset or to the focused text box. The constructor builds the combos from
 * each command's HumanReadableArray and then selects the item that matches each stored value. When
 * the user picks an item, its text is written back through the command key kept in the combo's
 * Tag. m_isLoading blocks that write-back while the code sets selections itself. The text view
 * hides the tab control and shows a RichTextBox filled from the dataset.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev480.v311.Base;

namespace EVTADOR.Revolution.rev480.v311.DigitalIO
{
	public class DigIOControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		#region Fields
		private DigitalIO m_digitalIO;
		/// <summary>
		/// While true, cboDigIn_SelectedIndexChanged writes nothing back, so selections made by
		/// code never reach the dataset.
		/// </summary>
		private bool m_isLoading;
		private AppSettings m_settings;
		/// <summary>
		/// This is non-null only while the text view is shown; SetView uses null to tell which view
		/// is active.
		/// </summary>
		private RichTextBox m_rtfTextView;

		#endregion

		#region Windows Form Designer generated code
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DigIOControl(DigitalIO digitalIO)
		{
			// It is set before any combo exists and cleared only after LoadData, so no selection
			// made during construction is written back.
			m_isLoading = true;
			InitializeComponent();

			this.m_settings = AppSettings.Create();
			// This subscription is removed in Dispose; otherwise the settings object would keep
			// calling into a disposed control.
			this.m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.Settings_Changed);

			// Tile backgrounds
			this.lblTitle.TileImage = m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_settings.TileImageIndex;

			// onboard DigitalIO fields
			m_digitalIO = digitalIO;

			// InitControls must run before LoadData, because LoadData finds the combos by the
			// names InitControls gives them; with no combos, LoadData selects nothing.
			InitControls();
			LoadData();

			m_isLoading = false;
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// The key comes from the combo's Tag, for example "DIGIN2" for the second row; cbo.Text is
		/// the display string of the chosen item.
		/// </summary>
		private void cboDigIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_isLoading)
			{
				ComboBox cbo = sender as ComboBox;
				if(cbo != null)
				{
					string key = (string)cbo.Tag;
					m_digitalIO[key].Value = cbo.Text;
				}
			}
		}
		/// <summary>
		/// This is passed as the download error callback and returns false for every command; what
		/// false means is left to the caller.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
		#endregion

		#region IPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_digitalIO).GetPrintData(pc);
		}
		#endregion

		#region IChildSync Handlers
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The read result is returned as is, and LoadData runs even when the read fails, so
			// the combos always show whatever the dataset now holds.
			bool ret = m_digitalIO.GetFromIndicator(indicatorComm, true);
			LoadData();
			return ret;
		}

		/// <summary>
		/// The view is not reloaded here because the combos already hold the values being sent.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback callback = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
			return m_digitalIO.SendToIndicator(indicatorComm, callback);
		}
		#endregion

		#region Interface Handlers
		#region IChildView
		/// <summary>
		/// The graphics view removes and disposes the rich text box. Any other view creates it
		/// once; asking for the text view again while it exists does nothing, so its text is not
		/// refreshed until the view switches back and forth.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					this.Panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				this.tabSections.Visible = true;
			}
			else
			{		// TextView here
				if(m_rtfTextView == null)
				{
					this.tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;

					Panel2.Controls.Add(m_rtfTextView);

					// The text is read once, when the box is created, so later combo changes do
					// not appear in it.
					string textData = m_digitalIO.GetTextViewData();

					m_rtfTextView.Text = textData;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		#endregion

		#region IClipboard

		#region properties
		bool IClipboard.CanCopy
		{
			get
			{
				// Copy and Cut are offered only when a text box has focus and has a non-empty
				// selection; CanCut uses the same test.
				return(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}
		bool IClipboard.CanCut
		{
			get
			{
				return(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// This checks only the clipboard, while Paste also needs a focused text box, so
				// CanPaste can be true while Paste does nothing.
				return(Clipboard.ContainsText());
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return(this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
			}
		}
		#endregion

		#region Members

		void IClipboard.Copy()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
				if(textBox.SelectionLength > 0)
				{
					textBox.Copy();
				}
			}
		}

		void IClipboard.Cut()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
				if(textBox.SelectionLength > 0)
				{
					textBox.Cut();
				}
			}
		}

		void IClipboard.Paste()
		{
			if(this.ActiveControl is TextBoxBase && Clipboard.ContainsText())
			{
				((TextBoxBase)this.ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if(this.ActiveControl is TextBoxBase)
			{
				TextBoxBase textBox = (TextBoxBase)this.ActiveControl;
				if(textBox.CanUndo)
				{
					textBox.Undo();
				}
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// The dataset is reset first, so that LoadData then shows the restored defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_digitalIO).ReloadDefaults();
			LoadData();
		}
		#endregion

		#region Helper Methods
		private void InitControls()
		{
			// Rows are 32 pixels apart from y = 32: row 0 at 32 and row 3 at 128, with labels at x
			// 24 and combos at x 130. Combo names are zero-based ("onboardCombo0"), while command
			// keys are one-based ("DIGIN1").
			for(int i=0;i<DigitalIO.MAX_ONBOARD_IO;i++)
			{
				// Label
				Label DIOLabel = new Label();
				DIOLabel.BackColor = System.Drawing.Color.Transparent;
				DIOLabel.Location = new System.Drawing.Point(24, 32 + i * 32);
				DIOLabel.Name = "DIGIN#" + (i + 1).ToString();
				DIOLabel.Size = new System.Drawing.Size(100, 21);
				DIOLabel.TabIndex = 0;
				DIOLabel.Text = "Input #" + (i + 1).ToString();
				DIOLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

				TabPage1.Controls.Add(DIOLabel);

				// Combo Box
				ComboBox DIOCombo = new ComboBox();
				
				string key = string.Format("DIGIN{0}",i+1);

				// The cast throws InvalidCastException if the parameter for the key is not a
				// SerialCommandList.
				this.LoadList(
					DIOCombo,
					(SerialCommandList) m_digitalIO[key]
					);
			
					
				DIOCombo.Tag = key;

				// With DropDownList, Text is always one of the loaded item strings, or empty when
				// nothing is selected.
				DIOCombo.DropDownStyle = ComboBoxStyle.DropDownList;
				DIOCombo.Location = new System.Drawing.Point(130, 32 + i * 32);
				DIOCombo.Name = "onboardCombo" + i.ToString();
				DIOCombo.Size = new System.Drawing.Size(150, 21);
				DIOCombo.TabIndex = i;
				DIOCombo.MaxDropDownItems = 20;
				// The handler is attached after the items are loaded, so filling the list cannot
				// fire it.
				DIOCombo.SelectedIndexChanged += new System.EventHandler(this.cboDigIn_SelectedIndexChanged);

				TabPage1.Controls.Add(DIOCombo);
			}
		}

		/// <summary>
		/// For each row, this scans TabPage1's controls for the combo by name. FindStringExact
		/// returns -1 when the stored value matches no item, which leaves the combo with no
		/// selection.
		/// </summary>
		private void LoadData()
		{
			// The selections made here are not user picks, so the handler must not write them
			// back; a stored value that matches no item would otherwise become empty text.
			bool wasLoading = m_isLoading;
			m_isLoading = true;
			for(int i=0;i<DigitalIO.MAX_ONBOARD_IO;i++)
			{
				string name = "onboardCombo"+i.ToString();
				for(int c=0;c<this.TabPage1.Controls.Count;c++)
				{
					Control control = TabPage1.Controls[c];
					if(control.Name == name)
					{
						((ComboBox) control).SelectedIndex = ((ComboBox)control).FindStringExact(m_digitalIO[string.Format("DIGIN{0}",i+1)].ToString());
						break;
					}
				}
			}
			// The earlier state is restored rather than cleared, so a call made during
			// construction leaves the flag set for the constructor to clear.
			m_isLoading = wasLoading;
		}

		/// <summary>
		/// Load a ListControl using the HumanReadableArray of the command
		/// </summary>
		/// <param name="listControl">The ListControl to populate</param>
		/// <param name="command">Command where ParameterList.HumanReadableArray is an array of strings or objects.</param>
		private void LoadList(System.Windows.Forms.ListControl listControl, SerialCommandList command)
		{
			// Existing items are replaced, not appended; any ListControl other than a ListBox or
			// ComboBox throws ApplicationException.
			if(listControl is ListBox)
			{
				ListBox listBox = (ListBox)listControl;
				
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
			}
			else if(listControl is ComboBox)
			{
				ComboBox comboBox = (ComboBox)listControl;

				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
			}
			else
			{
				throw new ApplicationException("Control type must be a listbox or combobox");
			}
		}
		#endregion

		/// <summary>
		/// This mirrors the tile setup in the constructor, so the title follows settings changes
		/// made after the control was built.
		/// </summary>
		private void Settings_Changed(object sender, System.EventArgs e)
		{
			this.lblTitle.TileImage = m_settings.TileBackgrounds;
			this.lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigIOControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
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
			this.Panel1.TabIndex = 0;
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
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Digital I/O";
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
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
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
			this.TabPage1.Text = "I/O Points";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			this.ErrorProvider1.DataMember = "";
			// 
			// DigIOControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "DigIOControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region IDisposable implementation
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Removing a newly created delegate works because delegates with the same target
				// and method compare equal.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.Settings_Changed);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
