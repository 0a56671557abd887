/*
 * A WinForms control that edits the prompt strings held in a PromptsData object, with one label
 * and text box row per prompt. The constructor hooks application settings for the title tile and
 * then calls LoadData, which builds the rows and tags each text box with its "PROMPT#n" key.
 * Typing writes each change back into the data through that key. Leaving a box rewrites it from
 * the stored value. Reloading defaults or reading from the indicator changes the data first and
 * then rebuilds the rows. The view switch swaps the tab layout for a rich text box filled from the
 * data's text view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Data;

namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
	/// <summary>
	/// Summary description for PromptsControl.
	/// </summary>
	public class PromptsControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard,IChildSync
	{
		/// <summary>
		/// Exists only while a non-graphics view is shown; null means the tab layout is in use.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView = null;
		private AppSettings m_settings = null;
		/// <summary>
		/// True while LoadData rebuilds rows, so PromptEntry_TextChanged ignores text changes made
		/// during the rebuild.
		/// </summary>
		private bool m_isLoading = false;
		private PromptsData m_prompts = null;

		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.ErrorProvider errorProvider1;

		private System.ComponentModel.Container components = null;

		public PromptsControl (PromptsData prompts)
		{
			InitializeComponent();

			m_settings = AppSettings.Create();
			// Removed again in Dispose, so the settings object does not keep calling into a
			// disposed control.
			m_settings.SettingsChanged +=new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			// Must be set before LoadData, which reads MaxPrompts and every prompt value from it.
			m_prompts = prompts;
			LoadData();
		}

#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PromptsControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblTitle});
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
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
			this.lblTitle.Image = ((System.Drawing.Bitmap)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(512, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Prompts";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabSections});
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(512, 452);
			this.Panel2.TabIndex = 2;
			// 
			// tabSections
			// 
			this.tabSections.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.TabPage1});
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
			// 
			// PromptsControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Panel2,
																		  this.Panel1});
			this.Name = "PromptsControl";
			this.Size = new System.Drawing.Size(512, 488);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				foreach( Control item in TabPage1.Controls)
				{
					// Only the promptEntry controls are text boxes with handlers attached, so the
					// labels are skipped and the cast below holds.
					if (item.Name.StartsWith("promptEntry"))
					{
						TextBox text = (TextBox)item;
						text.TextChanged -=new EventHandler(PromptEntry_TextChanged);
						text.Leave -= new EventHandler(PromptEntry_Leave);
					}
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region LoadData
		private void LoadData()
		{
			// Disable Text Change Routines until later
			m_isLoading = true;

			this.SuspendLayout();
			// A reload (Get Section, Reload Defaults) removes and disposes the rows it made before.
			for (int j = TabPage1.Controls.Count - 1; j >= 0; j--)
			{
				Control item = TabPage1.Controls[j];
				if (item.Name.StartsWith("promptEntry"))
				{
					item.TextChanged -= new EventHandler(PromptEntry_TextChanged);
					item.Leave -= new EventHandler(PromptEntry_Leave);
					// Clears any error icon left by a rejected entry before the control is
					// disposed.
					errorProvider1.SetError(item, "");
				}
				TabPage1.Controls.RemoveAt(j);
				item.Dispose();
			}

			// MaxPrompts is the data's parameter count, so one row is built per parameter.
			for (int i=0; i<m_prompts.MaxPrompts; i++)
			{
				Label label = new Label();
				label.BackColor = System.Drawing.Color.Transparent;
				// Rows are 32 pixels apart; for example i = 2 places "Prompt # 3" at y = 96, bound
				// to key "PROMPT#3".
				label.Location = new System.Drawing.Point(24, 32 + (i*32));
				label.Name = "label" + i.ToString();
				label.Size = new System.Drawing.Size(88, 21);
				label.TabIndex = 0;
				label.Text = "Prompt # " + (i+1).ToString();
				label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				TabPage1.Controls.Add(label);	

				TextBox text = new TextBox();
				text.Location = new System.Drawing.Point(112, 32 + (i*32));
				text.Name = "promptEntry" + i.ToString();
				text.Size = new System.Drawing.Size(336, 21);
				text.TabIndex = i;
				text.Text = m_prompts["PROMPT#" +(i+1).ToString()].ToString();
				this.TabPage1.Controls.Add(text);
				// Handlers are attached after the initial Text is set, so loading a value does not
				// raise them.
				text.TextChanged +=new EventHandler(PromptEntry_TextChanged);
				text.Leave +=new EventHandler(PromptEntry_Leave);
				text.Tag = "PROMPT#" +(i+1).ToString();
			}			
			this.ResumeLayout(false);

			// Enable Text Change Routines
			m_isLoading = false;
		}
		#endregion


		private bool DownloadScreenErrHandler(String Command)
		{
			// We don't care if this fails because its optional. Continue.
			return false;
		}


		#region IChildView Members
		/// <summary>
		/// ControllerGraphics disposes the text view and shows the tabs; any other view hides the
		/// tabs and builds the text view.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();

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
			else
			{
				// Between two non-graphics views the existing box is kept, so its text is the
				// snapshot taken when it was created, not the current data.
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;

					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					Panel2.Controls.Add(m_rtfTextView);
					m_rtfTextView.Text = m_prompts.GetTextViewData();
					m_rtfTextView.Visible = true;
				}
			}

			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults Members
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_prompts).ReloadDefaults();
			LoadData();
		}
		#endregion

		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_prompts).GetPrintData(pc);
		}
		#endregion
		
		#region IChildSync Members
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// Hands the control's handler to the data object as the callback to use when a send
			// fails.
			DownloadErrorHandlerCallback retryFunction = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_prompts.SendToIndicator(indicatorComm, retryFunction);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Reports success without checking the outcome of the read.
			m_prompts.GetFromIndicator(indicatorComm, true);
			LoadData();
			return true;
		}
		#endregion

		#region IClipboard Members
		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase editControl = (TextBoxBase)this.ActiveControl;
				if (editControl.SelectionLength > 0)
				{
					editControl.Cut();
				}
			}
		}
		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase editControl = (TextBoxBase)this.ActiveControl;
				if (editControl.SelectionLength > 0)
				{
					editControl.Copy();
				}
			}
		}
		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				if (Clipboard.ContainsText())
				{
					((TextBoxBase)this.ActiveControl).Paste();
				}
			}
		}
		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase editControl = (TextBoxBase)this.ActiveControl;
				if (editControl.CanUndo)
				{
					editControl.Undo();
				}
			}
		}
		bool IClipboard.CanCut
		{
			get
			{
				// Cut and copy are offered only for a non-empty selection in the focused text box.
				return (this.ActiveControl is TextBoxBase) ? ((TextBoxBase)this.ActiveControl).SelectionLength > 0 : false;
			}
		}
		bool IClipboard.CanCopy
		{
			get
			{
				return (this.ActiveControl is TextBoxBase) ? ((TextBoxBase)this.ActiveControl).SelectionLength > 0 : false;
			}
		}
		bool IClipboard.CanPaste
		{
			get
			{
				// Checks only the clipboard, not the focused control, so this can be true while
				// Paste does nothing.
				return Clipboard.ContainsText();
			}
		}
		bool IClipboard.CanUndo
		{
			get
			{
				return (this.ActiveControl is TextBoxBase) ? ((TextBoxBase)this.ActiveControl).CanUndo : false;
			}
		}
		#endregion

		#region Event Handler Methods
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}
		private void PromptEntry_TextChanged(object sender, EventArgs e)
		{
			TextBox text = (TextBox)sender;

			try
			{
				if (!m_isLoading)
				{
					// If the assignment throws, the exception message becomes the box's error icon
					// and the typed text stays in the box.
					m_prompts[text.Tag.ToString()].Value = text.Text;
					errorProvider1.SetError(text, "");
				}
			}
			catch (Exception ex)
			{
				errorProvider1.SetError(text, ex.Message);
			}
		}
		private void PromptEntry_Leave(object sender, EventArgs e)
		{
			// Restore any numeric formating
			TextBox text = (TextBox)sender;
			// After an edit this shows the stored value's formatting; after a rejected edit it
			// shows whatever the data still holds. Setting Text here raises TextChanged, which
			// writes the shown text back.
			text.Text = m_prompts[text.Tag.ToString()].ToString();
		}
		#endregion
	}
}
