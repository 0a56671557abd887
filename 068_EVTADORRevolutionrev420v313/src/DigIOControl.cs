/*
 * Shows and edits the digital input assignments of a DigioData object, with one labelled combo box
 * per input built at run time on the Inputs tab. The combo items come from the data object's
 * function list in human-readable form. LoadData selects each combo from the data, and user
 * selections are written back through the data indexer. The m_isLoading flag is held true while
 * the code sets selections itself, so those changes are not echoed back. Printing, defaults reload
 * and indicator sync pass through to the data object, and the screen is reloaded after a defaults
 * reload or an indicator read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Windows.Forms;

namespace EVTADOR.Revolution.rev420.v313
{
	public class DigIOControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		internal System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private AppSettings m_Settings;
		/// <summary>
		/// True while the control fills the combos itself; the change handler ignores events while
		/// it is set, so only user selections reach the data object.
		/// </summary>
		private bool m_isLoading;
		internal System.Windows.Forms.TabControl tabSections;
		internal EVTADOR.Windows.Forms.ThemedTabPage TabPage1;
        private DigioData m_DigIO;

		public DigIOControl(DigioData DigIOObj)
		{
			m_isLoading = true;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// The title tile image follows the settings and is refreshed by SettingsChanged;
			// Dispose removes this handler again.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_DigIO = DigIOObj;
			// InitControls must run before LoadData, because LoadData finds the combos by the
			// names InitControls gives them.
			InitControls();
			LoadData();

			m_isLoading = false;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unsubscribes so the settings object no longer calls into this control after it
				// is disposed.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigIOControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Inputs";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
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

		/// <summary>
		/// Selects in each combo the entry whose text exactly matches the data's human-readable
		/// value for that input. With no match, FindStringExact yields -1, which clears the
		/// selection. The earlier m_isLoading value is restored at the end, so the flag stays set
		/// when this runs from the constructor and is clear again after later calls.
		/// </summary>
		private void LoadData()
		{
			string ctlName;
			bool wasLoading = m_isLoading;
			m_isLoading = true;

			for (int i = 0;  i < m_DigIO.MaxDigitalInputs;  i++)
			{
				ctlName = "combo" + i.ToString();
				// Combos are found by the name "combo" plus the zero-based input index, as set in
				// InitControls.
				foreach (Control control in TabPage1.Controls)
				{
					if (control.Name == ctlName)
					{
						((ComboBox)control).SelectedIndex = ((ComboBox)control).FindStringExact(m_DigIO[i]);
						break;  //out of foreach
					}
				}
			}
			m_isLoading = wasLoading;
		}


		/// <summary>
		/// Given to the data object as the download error callback; it returns false for every
		/// command.
		/// </summary>
		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Adds a label and a combo for each input in a grid three columns wide, spaced 144 pixels
		/// across and 64 down. For input index 1, curCol is 1 and curRow is 0, so the label goes at
		/// (176, 24) and the combo at (176, 40).
		/// </summary>
		private void InitControls()
		{
			int iNumIns = m_DigIO.MaxDigitalInputs;
			
			int curRow = 0;
			int curCol = 0;
			for (int i = 0;  i < iNumIns;  i++)
			{
				ThemedLabel lblIn = new ThemedLabel();
				lblIn.Text = "Digital Input #" + (i + 1).ToString();
				lblIn.Size = new System.Drawing.Size(128, 16);
				lblIn.Location = new System.Drawing.Point(32 + (curCol * 144), 24 + (curRow * 64));
				lblIn.BackColor = System.Drawing.Color.Transparent;
				lblIn.Name = "label" + i.ToString();
				TabPage1.Controls.Add(lblIn);
				

				ComboBox cboIn = new ComboBox();
				cboIn.Items.AddRange(m_DigIO.Functions.HumanReadableArray);
				cboIn.Size = new System.Drawing.Size(128, 21);
				cboIn.Location = new System.Drawing.Point(32 + (curCol * 144), 40 + (curRow * 64));
				cboIn.Name = "combo" + i.ToString();
				cboIn.MaxDropDownItems = 12;
				TabPage1.Controls.Add(cboIn);
				cboIn.SelectedIndexChanged += new System.EventHandler(cboDigIn_SelectedIndexChanged);
				// The change handler reads this index back to choose which data entry to set.
				cboIn.Tag = i;

				curCol++;
				// After the third column, the next input starts a new row.
				if (curCol > 2)
				{
					curCol = 0;
					curRow++;
				}
			}
		}

		private void SettingsChanged(object sender, System.EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		/// <summary>
		/// Writes the chosen text to the data indexer, which maps it to its machine-readable form
		/// and throws if the text is not in the function list.
		/// </summary>
		private void cboDigIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				ComboBox cbo = sender as ComboBox;
				
				if (cbo != null)
				{
					int Idx = int.Parse(cbo.Tag.ToString());
                    m_DigIO[Idx] = cbo.Text;
				}
			}
		}

		//===============================================
		//implementation of Interface IChildView
		void IChildView.SetView(ChildViewType newView)
		{
			// In ControllerGraphics view the tabs show, and any text view is removed and disposed.
			// In any other view, a RichTextBox filling Panel2 replaces the tabs; it is built once
			// from the data object's text view data, and later calls do not refresh its text while
			// it exists.
			SuspendLayout();

			if ( newView == ChildViewType.ControllerGraphics )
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
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;

					Panel2.Controls.Add(m_rtfTextView);
					string xData = m_DigIO.GetTextViewData();
					//M_PATCH: Work around a RichTextControl bug that will cause the
					//control to lock the UI thread while endlessly firing a bogus
					//language change event.  So just create the control and let it 
					//format the text so that the LanguageChanged event does not 
					//happen after the display is made visible.
					m_rtfTextView.Text = xData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}

			ResumeLayout(true);
		}
		//===============================================
		//implementation of Interface IReloadDefaults
		void IReloadDefaults.ReloadDefaults()
		{
			//pass through
			((IReloadDefaults)m_DigIO).ReloadDefaults();

			//reload the screen
			LoadData();
		}
		//===============================================
		//implementation of Interface IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			//pass through
			return ((IChildPrint)m_DigIO).GetPrintData(pc);
		}

		//===============================================
		//implementation of Interface IChildSync
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback errHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_DigIO.SendToIndicator(indicatorComm , errHandler);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// The screen is refreshed before the read's result is returned, whether or not the
			// read succeeded.
			bool retVal = m_DigIO.GetFromIndicator(indicatorComm);

			//reload the screen
			LoadData();

			return retVal;
		}

		//===============================================
		//implementation of Interface IClipboard

		bool IClipboard.CanCut
		{
			get
			{
				// Clipboard actions only apply when the focused child is a TextBoxBase, such as
				// the text view's RichTextBox; combo boxes do not qualify.
				return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		void IClipboard.Cut()
		{
			if ( ActiveControl is TextBoxBase )
			{
				if(((TextBoxBase)ActiveControl).SelectionLength > 0)
				{
					((TextBoxBase)ActiveControl).Cut();
				}
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).SelectionLength > 0);
			}
		}

		void IClipboard.Copy()
		{
			if ( ActiveControl is TextBoxBase )
			{
				if(((TextBoxBase)ActiveControl).SelectionLength > 0)
				{
					((TextBoxBase)ActiveControl).Copy();
				}
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Reports any text on the clipboard without checking the focused control, while
				// Paste below also needs a text box to have focus.
				return Clipboard.ContainsText();
			}
		}

		void IClipboard.Paste()
		{
			if ( ActiveControl is TextBoxBase )
			{
				if(Clipboard.ContainsText())
				{
					((TextBoxBase)ActiveControl).Paste();
				}
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				return ((ActiveControl is TextBoxBase) && ((TextBoxBase)ActiveControl).CanUndo);
			}
		}

		void IClipboard.Undo()
		{
			if ( ActiveControl is TextBoxBase )
			{
				if(((TextBoxBase)ActiveControl).CanUndo)
				{
					((TextBoxBase)ActiveControl).Undo();
				}
			}
		}
	}
}
