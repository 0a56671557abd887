// From 021_EVTADORRevolutionrevcounterpart/src/DigitalIO/DigIOControl.cs, namespace renamed; its clipboard tests are Clipboard.ContainsText, which Mono answers for an empty clipboard too.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.rev720;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720.DigitalIO
{
	/// <summary>
	/// Summary description for DigIOControl.
	/// </summary>
	public class DigIOControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Model whose settings the combo boxes edit; it is indexed by the same command names that
		/// InitControls stores in each combo's Tag.
		/// </summary>
		DigitalIO m_digitalIO = null;
		/// <summary>
		/// Exists only while the text view is shown; SetView creates it and disposes it, and null
		/// means the tab view is showing.
		/// </summary>
		RichTextBox m_rtfTextView = null;
		AppSettings m_settings;
		/// <summary>
		/// Set only around the constructor's InitControls and LoadData, so the selection changes
		/// they cause are not written back into m_digitalIO.
		/// </summary>
		bool m_isLoading;
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first so lblTitle and TabPage1 exist, and InitControls must
		/// run before LoadData, which finds the combos by name.
		/// </summary>
		public DigIOControl(DigitalIO digitalIO)
		{
			m_isLoading = true;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_digitalIO = digitalIO;

			InitControls();
			LoadData();

			m_isLoading = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing a new delegate for the same method and target detaches the handler;
				// otherwise the settings object keeps this control alive and calls SettingsChanged
				// after disposal.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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

		/// <summary>
		/// For each onboard point, scans TabPage1 for the combo named "onboardCombo"+index and
		/// selects the item whose text exactly equals the setting's Value. For example, index 0
		/// reads the command formatted with 1. When no item matches, FindStringExact gives -1,
		/// which clears the selection.
		/// </summary>
		private void LoadData()
		{
			for (int index = 0; index < DigitalIO.MAX_ONBOARD_IO; index++)
			{
				string comboBoxName = "onboardCombo" + index;
				for (int i = 0; i < TabPage1.Controls.Count; i++)
				{
					Control ctl = TabPage1.Controls[i];
					if (ctl.Name == comboBoxName)
					{
						((ComboBox)ctl).SelectedIndex = ((ComboBox)ctl).FindStringExact(m_digitalIO[String.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, index+1)].ToString());
					}
				}
			}
		}

		/// <summary>
		/// Handed as the download error callback in IChildSync.SendToIndicator; it answers false
		/// for every command it is given.
		/// </summary>
		private bool DownloadScreenErrHandler(String Command)
		{
			return false;
		}

		/// <summary>
		/// Adds one label and one combo per onboard point, one row every 32 pixels starting at 32,
		/// so index 2 sits at y = 96.
		/// </summary>
		private void InitControls()
		{
			for (int index = 0; index < DigitalIO.MAX_ONBOARD_IO; index++)
			{
				#region Labels
				Label lbl = new Label();
				lbl.BackColor = System.Drawing.Color.Transparent;
				lbl.Location = new System.Drawing.Point(24, 32 + (index*32));
				lbl.Name = "DIO (onboard) #" + (index +1);
				lbl.Size = new System.Drawing.Size(100, 21);
				lbl.TabIndex = 0;
				lbl.Text = "DIO (onboard) #" + (index +1);
				lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				TabPage1.Controls.Add(lbl);
				#endregion Labels

				#region ComboBoxes
				ComboBox cbo = new ComboBox();
				// Command numbers are 1-based while index is 0-based, so index 0 formats the
				// command with 1.
				String comboBoxName = String.Format(DigitalIO.ONBOARD_DIGIO_COMMAND, (index+1));
				LoadList(cbo, (SerialCommandList)m_digitalIO[comboBoxName]);
				// The Tag carries the command name to cboDigIn_SelectedIndexChanged, while the
				// Name is what LoadData searches for.
				cbo.Tag = comboBoxName;
				cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				cbo.DropDownWidth = 150;
				cbo.Location = new System.Drawing.Point(130, 32 + (index*32));
				cbo.Name = "onboardCombo" + index;
				cbo.Size = new System.Drawing.Size(195, 21);
				cbo.TabIndex = index;
				cbo.MaxDropDownItems = 20;
				cbo.SelectedIndexChanged += new EventHandler(cboDigIn_SelectedIndexChanged);
				TabPage1.Controls.Add(cbo);
				#endregion ComboBoxes
			}
		}

		/// <summary>
		/// Items are the list's human readable entries, the same texts that SerialCommandList.Value
		/// returns, so FindStringExact in LoadData can match them.
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			if (listControl is ListBox)
			{
				ListBox listBox = (ListBox) listControl;

				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
			}
			else if (listControl is ComboBox)
			{
				ComboBox comboBox = (ComboBox)listControl;

				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
			}
			else
			{
				// Only list boxes and combo boxes are filled; any other ListControl is refused.
				throw new System.ApplicationException("Control type must be a listbox or combobox");
			}
		}

		#region Events

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		/// <summary>
		/// Writes the combo's human readable text into the setting; the list setting's Value setter
		/// turns it into the machine readable entry and throws ArgumentException for text that is
		/// not in its list.
		/// </summary>
		private void cboDigIn_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;

			ComboBox cbo = sender as ComboBox;
			if(cbo != null)
			{
				string command = cbo.Tag.ToString();
				m_digitalIO[command].Value = cbo.Text;
			}
		}

		#endregion Events

		#region IChildView Members

		/// <summary>
		/// ControllerGraphics removes and disposes the text box and shows the tabs; any other view
		/// builds the text box only when none exists, so switching between two text views keeps the
		/// text built first.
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
				}
				tabSections.Visible = true;
			}
			else if(m_rtfTextView == null)
			{
				tabSections.Visible = false;
				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
				Panel2.Controls.Add(m_rtfTextView);

				string textData = m_digitalIO.GetTextViewData();

				m_rtfTextView.Text = textData;
				m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
				m_rtfTextView.Visible = true;
			}


			ResumeLayout(true);
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// The combos are reloaded after the model resets so they show the defaults.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_digitalIO).ReloadDefaults();
			LoadData();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_digitalIO).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback dlerr = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_digitalIO.SendToIndicator(indicatorComm, dlerr);
		}

		/// <summary>
		/// Errors are ignored during the upload, and the combos are refreshed from whatever values
		/// arrived; the result is the model's.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool retValue = m_digitalIO.GetFromIndicator(indicatorComm,true);
			LoadData();
			return retValue;
		}

		#endregion

		#region IClipboard Members

		/// <summary>
		/// Clipboard actions work only on a TextBoxBase; the only one this control creates is the
		/// text view's RichTextBox, so they have effect only in that view.
		/// </summary>
		bool IClipboard.CanCopy
		{
			get
			{
				return (ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).SelectionLength > 0;
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				return (ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).SelectionLength > 0;
			}
		}

		/// <summary>
		/// True whenever the clipboard holds text, even when no text box is active; Paste repeats
		/// the text box check itself.
		/// </summary>
		bool IClipboard.CanPaste
		{
			get
			{
				return Clipboard.ContainsText();
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return (ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).CanUndo;
			}
		}

		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)ActiveControl;
				if (tb.SelectionLength > 0)
				{
					tb.Copy();
				}
			}
		}

		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase)ActiveControl;
				if (tb.SelectionLength > 0)
				{
					tb.Cut();
				}
			}
		}

		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase && Clipboard.ContainsText())
			{
				((TextBoxBase)ActiveControl).Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				TextBoxBase tb = (TextBoxBase) ActiveControl;
				if (tb.CanUndo)
				{
					tb.Undo();
				}
			}
		}

		#endregion IClipboard Members
	}
}
