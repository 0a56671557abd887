/*
 * Shows the prompt strings of a shared PromptsData as a column of numbered text boxes, and writes
 * each edit back through the data object's indexer. The constructor builds one label and box per
 * prompt and then fills them. The m_isLoading flag stops the control's own fills from being
 * written back as edits. Print, reload-defaults and indicator sync are handed to the data object,
 * and the boxes are refilled after any call that changes the data. SetView swaps the tab page for
 * a read-only rich-text dump of the data, and the clipboard commands act on whichever text box has
 * focus.
 */
namespace EVTADOR.Revolution.rev810
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Revolution.Interfaces;
	using Revolution.Library;

	public class PromptsControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		private AppSettings		m_Settings;
		/// <summary>
		/// True while the boxes are filled from code; TextChanged then leaves the data untouched.
		/// </summary>
		private bool			m_isLoading;
		private PromptsData		m_Prompts;

		#region Constructors
		public PromptsControl(PromptsData prompts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//load settings and setup the event handler
			m_Settings = AppSettings.Create();
			// Keeps the title bar's tiling in step with later settings changes; Dispose removes
			// this handler again.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
		
			//load the title bar bg and settings
			lblTitle.TileImage		= m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex	= m_Settings.TileImageIndex;

			m_Prompts		 = prompts;
			
			// The boxes must exist before LoadData, which finds them by name.
			InitControls();
			LoadData();
		}
		#endregion

		#region Destructor
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				// Unhooks the handlers that InitControls attached to every box whose name starts
				// with "txtPrompt".
				foreach (Control ctrl in TabPage1.Controls)
				{
					// Remove the event handler from each text box.
					if (ctrl.Name.StartsWith("txtPrompt"))
					{
						((TextBox)ctrl).TextChanged -= new System.EventHandler(PromptEntry_TextChanged);
						((TextBox)ctrl).Leave -= new System.EventHandler(PromptEntry_Leave);
					}
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		internal System.Windows.Forms.Panel Panel1;
		internal Library.TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PromptsControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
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
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods
		private void InitControls()
		{
			m_isLoading = true;

			this.SuspendLayout();
			
			// Rows are 32 pixels apart from y = 32, so prompt index 9 sits at y = 320 and its
			// label reads "Prompt # 10".
			for (int k = 0; k < m_Prompts.MaxPrompts; ++k)
			{
				Label lbl = new Label();

				lbl.BackColor = System.Drawing.Color.Transparent;

				lbl.Location = new System.Drawing.Point(24, (int)(32 + k * 32));
				lbl.Name = "label" + k.ToString();
				lbl.Size = new System.Drawing.Size(88, 21);
				lbl.TabIndex = 0;
				lbl.Text = "Prompt # " + (k + 1).ToString();
				lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.TabPage1.Controls.Add(lbl);

				TextBox tb = new TextBox();
				tb.Location = new System.Drawing.Point(112, (int)(32 + k * 32));
				// LoadData finds each box by this name.
				tb.Name = "txtPrompt" + k.ToString();
				tb.Size = new System.Drawing.Size(336, 21);
				tb.TabIndex = k;

				this.TabPage1.Controls.Add(tb);

				tb.TextChanged += new System.EventHandler(PromptEntry_TextChanged);
				tb.Leave += new System.EventHandler(PromptEntry_Leave);

				// The handlers read this index to know which prompt the box edits.
				tb.Tag = k;
			}
		
			this.ResumeLayout(false);

			m_isLoading = false;
		}

		private void LoadData()
		{
			m_isLoading = true;

			// Each box is located by a linear search of the tab page's controls; a box that cannot
			// be found is skipped.
			for (int k = 0; k < m_Prompts.MaxPrompts; ++k)
			{
				string name = "txtPrompt" + k.ToString();
				for (int i = 0; i < TabPage1.Controls.Count; i++)
				{
					Control c = TabPage1.Controls[i];
					if (c.Name == name)
					{
						((TextBox)c).Text = m_Prompts[k];
						break;
					}
				}
			}

			m_isLoading = false;
		}

		/// <summary>
		/// Given to SendToIndicator as its error callback; returns false for every command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}
		#endregion

		#region SettingsChanged
		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
		#endregion

		private void PromptEntry_TextChanged(object sender, System.EventArgs e)
		{
			TextBox txtBox = (TextBox)sender;

			try
			{
				// Edits are pushed through the data indexer, which throws on an index outside 0 to
				// 9 or on text longer than 7 characters; the catch then flags the box.
				if (!m_isLoading)
				{
					m_Prompts[Convert.ToInt32(txtBox.Tag)] = txtBox.Text;
					errorProvider1.SetError(txtBox, "");
				}
			}
			catch
			{
				errorProvider1.SetError(txtBox, "Enter a value with 16 characters or less.");
			}
		}

		private void PromptEntry_Leave(object sender, System.EventArgs e)
		{
			TextBox txtBox = (TextBox)sender;
			// Resets the box to the stored value when focus leaves it. Text that was rejected is
			// therefore reverted; for example, 8 typed characters fall back to the last accepted
			// value. The reset raises TextChanged again, which stores the same value and clears
			// the error mark.
			txtBox.Text = m_Prompts[Convert.ToInt32(txtBox.Tag)];
		}

	
		#region IChildView implmentation
		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			// The graphics view disposes of any text view and shows the tabs again. Any other view
			// builds the text view once; if it already exists, its text is not refreshed.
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
			else if (m_rtfTextView == null)
			{
				tabSections.Visible = false;

				m_rtfTextView = new RichTextBox();
				m_rtfTextView.Dock = DockStyle.Fill;
				m_rtfTextView.BorderStyle = BorderStyle.None;
				m_rtfTextView.BackColor = SystemColors.Window;
				
				Panel2.Controls.Add(m_rtfTextView);

				m_rtfTextView.Text = m_Prompts.GetTextViewData();
				m_rtfTextView.Visible = true;
			}

			ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults implementation
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_Prompts).ReloadDefaults();
			// Defaults are copied inside the data object first, then the boxes are refilled.
			LoadData();
		}
		#endregion

		#region IChildPrint implementation
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_Prompts).GetPrintData(pc);
		}
		#endregion

		#region IChildSync implementation
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback errorCallback = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
            return m_Prompts.SendToIndicator(indicatorComm, errorCallback);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
		    bool result = m_Prompts.GetFromIndicator(indicatorComm);
			// The boxes are refilled even when the read reports failure, so they show whatever
			// values the read did store.
			LoadData();
			return result;
		}
		#endregion

		#region IClipboard implementation
		void IClipboard.Cut()
		{
			// Acts only when the focused control is a text box, which includes the rich-text view;
			// cut and copy also need a selection.
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbBase = (TextBoxBase)this.ActiveControl;
				if (tbBase.SelectionLength > 0)
					tbBase.Cut();
			}
		}
		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbBase = (TextBoxBase)this.ActiveControl;
				if (tbBase.SelectionLength > 0)
					tbBase.Copy();
			}
		}
		void IClipboard.Paste()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbBase = (TextBoxBase)this.ActiveControl;
				// Pastes only when the clipboard holds text.
				if (Clipboard.ContainsText())
					tbBase.Paste();
			}
		}

		void IClipboard.Undo()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase tbBase = (TextBoxBase)this.ActiveControl;
				if (tbBase.CanUndo)
					tbBase.Undo();
			}
		}

		bool IClipboard.CanCut
		{get{return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);}}
		bool IClipboard.CanCopy
		{get{return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);}}
		bool IClipboard.CanPaste
		{get{return Clipboard.ContainsText();}}
		bool IClipboard.CanUndo
		{get{return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);}}
		#endregion

	} // End of class
} // End of namespace
