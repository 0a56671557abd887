/*
 * Builds the Digital I/O editor page: a tab of captioned combo boxes, one per digital input of a
 * DigioData object, each listing that object's function names. The constructor creates the combos
 * first and then selects each one's current function by matching control names, with m_isLoading
 * raised so those selections are not written back. After that, user picks go straight into the
 * data object through its indexer, while reload, print and indicator sync are handed to the same
 * object. SetView can swap the tabs for a read-only-style text dump, and the clipboard members act
 * only on a focused text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev810
{
	public class DigIOControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		private DigioData m_DigIO;
		private RichTextBox m_rtfTextView;
		private AppSettings m_Settings;
		/// <summary>
		/// Guards cboDigIn_SelectedIndexChanged so combo selections made by code are not stored as
		/// user edits.
		/// </summary>
		private bool m_isLoading;

		#region  Windows Form Designer generated code 

		public DigIOControl(DigioData DigIOObj): base()
		{

			//This call is required by the Windows Form Designer.
			m_isLoading = true;
			InitializeComponent();
			// Subscribed here and removed in Dispose, so the settings object stops holding a
			// delegate to a disposed control.
			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
			m_DigIO = DigIOObj;
			InitControls();
			LoadData();
			m_isLoading = false;
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.ErrorProvider ErrorProvider1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		internal System.Windows.Forms.TabControl tabSections;
		internal System.Windows.Forms.TabPage TabPage1;
		protected override void Dispose(bool disposing)
		{
			// Removing a new delegate to the same method works because delegates compare equal by
			// target and method.
			if (disposing)
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (components != null)
				{
				    components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DigIOControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.SuspendLayout();
			//
			//Panel1
			//
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblTitle});
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(504, 36);
			this.Panel1.TabIndex = 0;
			//
			//lblTitle
			//
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (System.Byte) (0));
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Bitmap) (resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Digital I/O";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			//
			//Panel2
			//
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] {this.tabSections});
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) (0));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(504, 440);
			this.Panel2.TabIndex = 1;
			//
			//tabSections
			//
			this.tabSections.Controls.AddRange(new System.Windows.Forms.Control[] {this.TabPage1});
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(4, 4);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			//
			//TabPage1
			//
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Inputs";
			//
			//DigIOControl
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.Panel2, this.Panel1});
			this.Name = "DigIOControl";
			this.Size = new System.Drawing.Size(504, 476);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region HelperS
		/// <summary>
		/// Finds each combo by the name InitControls gave it ("combo" + index), and selects the
		/// entry whose text exactly matches the data's human-readable value; no match gives
		/// FindStringExact's -1, which clears the selection.
		/// </summary>
		private void LoadData()
		{
			string ControlName;
			int i;

			for (i = 0; i < m_DigIO.MaxDigitalInputs; i++)
			{
				ControlName = "combo" + i.ToString();
				int limit = TabPage1.Controls.Count;
				for (int j = 0; j < limit; j++)
				{
					Control ctrl = TabPage1.Controls[j];
					if (ctrl.Name == ControlName)
					{
						((ComboBox) (ctrl)).SelectedIndex = ((ComboBox) (ctrl)).FindStringExact(m_DigIO[i]);
						break;
					}
				}
			}

		}

		#endregion

		private bool DownloadScreenErrHandler(string Command)
		{
			return false;
		}

		/// <summary>
		/// Lays out three per row, 144 pixels apart, rows 64 apart, label above combo; with three
		/// inputs they sit at x = 32, 176 and 320, labels at y = 24 and combos at y = 40.
		/// </summary>
		private void InitControls()
		{
			int MaxDigInputs = m_DigIO.MaxDigitalInputs;
			int Row = 0;
			int Col = 0;

			for (int i = 0; i < MaxDigInputs; ++i)
			{
				Label l = new Label();
				l.Text = "Digital Input #" + (i + 1).ToString();
				l.Size = new Size(128, 16);
				l.Location = new Point(32 + Col * 144, 24 + Row * 64);
				l.BackColor = Color.Transparent;
				l.Name = "label" + i.ToString();
				TabPage1.Controls.Add(l);

                ComboBox cb = new ComboBox();
                cb.Items.AddRange(m_DigIO.Functions.HumanReadableArray);
                cb.Size = new Size(128, 21);
                cb.Location = new Point(32 + Col * 144, 40 + Row * 64);
                cb.Name = "combo" + i.ToString();
                cb.MaxDropDownItems = 15;
                TabPage1.Controls.Add(cb);
                cb.SelectedIndexChanged += new System.EventHandler(cboDigIn_SelectedIndexChanged);
                // The index kept in Tag is how the change handler knows which input to write.
                cb.Tag = i;

				Col++;
				if (Col > 2)
				{
					Col = 0;
					Row++;
				}
			}
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}


		#region EventHandlers

		private void cboDigIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				ComboBox cb = sender as ComboBox;
				if (cb != null)
				{
                    // Writes the shown text through the indexer, which converts it to the
                    // machine-readable form and marks the data dirty.
                    m_DigIO[Int32.Parse(cb.Tag.ToString(), System.Globalization.CultureInfo.InvariantCulture)] = cb.Text;
				}
			}
		}

		#endregion

		#region IChildView Methods
		/// <summary>
		/// The text view is built once on first switch away from graphics and filled from
		/// GetTextViewData at that moment; switching back disposes it, so the next switch builds
		/// fresh text.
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
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					m_rtfTextView = new RichTextBox();
					m_rtfTextView.Dock = DockStyle.Fill;
					m_rtfTextView.BorderStyle = BorderStyle.None;
					Panel2.Controls.Add(m_rtfTextView);
					string s = m_DigIO.GetTextViewData();
					m_rtfTextView.Text = s;
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			this.ResumeLayout(true);
		}
		#endregion

		#region IReloadDefaults interface

        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_DigIO).ReloadDefaults();
            // m_isLoading is not raised here, so each changed selection also passes through the
            // change handler back into the data.
            LoadData();
        }

		#endregion

        #region IChildPrint Methods

        string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_DigIO).GetPrintData(pc);
		}


		#endregion

		#region IChildSync Methods
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			DownloadErrorHandlerCallback eHandler = new DownloadErrorHandlerCallback(DownloadScreenErrHandler);
			return m_DigIO.SendToIndicator(indicatorComm, eHandler);
		}
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool result = m_DigIO.GetFromIndicator(indicatorComm);
			// Raised around LoadData so the freshly read values are shown without being written
			// back.
			m_isLoading = true;
			try
			{
				LoadData();
			}
			finally
			{
				m_isLoading = false;
			}
			return result;
		}
		#endregion

		#region IClipboard interface

		/// <summary>
		/// Acts only when the focused control is a text box, such as the text view; combo boxes are
		/// skipped.
		/// </summary>
		void IClipboard.Cut()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
				if (ctrl.SelectionLength > 0)
				{
					ctrl.Cut();
				}
			}
		}

		void IClipboard.Copy()
		{
			if (this.ActiveControl is TextBoxBase)
			{
				TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
				if (ctrl.SelectionLength > 0)
				{
					ctrl.Copy();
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
				TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
				if (ctrl.CanUndo)
				{
					ctrl.Undo();
				}
			}
		}
		bool IClipboard.CanCut 
		{
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}

		bool IClipboard.CanCopy 
		{
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0); }
		}

		bool IClipboard.CanPaste
		{
			get { return Clipboard.ContainsText(); }
		}

		bool IClipboard.CanUndo
		{
			get { return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo); }
		}

		#endregion
	}
}
