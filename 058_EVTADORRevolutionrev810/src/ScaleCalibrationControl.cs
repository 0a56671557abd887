/*
 * A user control that lists scales from a collection and shows the zero counts, span counts and
 * weight value of the one picked in the list. The constructor fills the list and selects its first
 * entry; the list's selection handler stores that scale and copies its calibration values into the
 * labels. Through IChildView.SetView the right-hand area switches between those labels and a rich
 * text box holding the scale's calibration data as text. A settings-change subscription, added in
 * the constructor and removed in Dispose, keeps the title's tiling in step with the application
 * settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Shows the calibration values of the scales attached to the indicator.
	/// </summary>
	public class ScaleCalibrationControl : System.Windows.Forms.UserControl, IChildView
	{
		#region MEMBERS....

		private ScaleDataCollection		m_scales;
		/// <summary>
		/// Null until a list item is selected; LoadData and SetView both check it before use.
		/// </summary>
		private ScaleData				m_currentScale;
		private AppSettings				m_Settings;
		/// <summary>
		/// Exists only while the text view is shown; null in the graphics view.
		/// </summary>
		private System.Windows.Forms.RichTextBox m_rtfTextView;
		internal System.Windows.Forms.Panel Panel1;
		internal TileLabel lblTitle;
		internal System.Windows.Forms.Panel Panel2;
		internal System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.TabPage TabPage1;
		private GradientLabel lblWeightValue;
		internal System.Windows.Forms.Label Label13;
		private GradientLabel lblZeroCounts;
		internal System.Windows.Forms.Label label1;
		private GradientLabel lblSpanCounts;
		internal System.Windows.Forms.Label label2;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView itemsList;
		private System.Windows.Forms.ColumnHeader itemNameColumn;
		private System.Windows.Forms.Panel tabPanel;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		#endregion

		#region INITIALIZATION....
			public ScaleCalibrationControl(ScaleDataCollection scaleCollection)
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
			
				// The handler is attached before the title is set up, and it applies the same two
				// properties again whenever the settings change.
				m_Settings = AppSettings.Create();
				m_Settings.SettingsChanged    += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
           
				lblTitle.TileImage	= m_Settings.TileBackgrounds;
				lblTitle.TileImageIndex = m_Settings.TileImageIndex;

				// Collection of all scales attached to the indicator
				m_scales = scaleCollection;

				// Populate the list with the names of each scale
				LoadList();

				// Select the first item in the list making sure that the 
				// tab sections are updated with the correct information.
				if (itemsList.Items.Count > 0)
				{
					itemsList.Items[0].Selected = true;
				}
			}

			/// <summary> 
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					// A new delegate for the same method and target compares equal, so this
					// removes the handler added in the constructor.
					m_Settings.SettingsChanged    -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
		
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScaleCalibrationControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.lblWeightValue = new EVTADOR.Revolution.Library.GradientLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.lblSpanCounts = new EVTADOR.Revolution.Library.GradientLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.lblZeroCounts = new EVTADOR.Revolution.Library.GradientLabel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.itemsList = new System.Windows.Forms.ListView();
			this.itemNameColumn = new System.Windows.Forms.ColumnHeader();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(656, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(656, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Calibration";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.TileImage = false;
			this.lblTitle.TileImageIndex = 0;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.tabPanel);
			this.Panel2.Controls.Add(this.splitter1);
			this.Panel2.Controls.Add(this.itemsList);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.DockPadding.All = 4;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(656, 444);
			this.Panel2.TabIndex = 2;
			// 
			// tabPanel
			// 
			this.tabPanel.Controls.Add(this.tabSections);
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point(152, 4);
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.Size = new System.Drawing.Size(496, 432);
			this.tabPanel.TabIndex = 9;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(0, 0);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(484, 420);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.lblWeightValue);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.lblSpanCounts);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.Label13);
			this.TabPage1.Controls.Add(this.lblZeroCounts);
			this.TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Calibration";
			// 
			// lblWeightValue
			// 
			this.lblWeightValue.BackColor = System.Drawing.SystemColors.Window;
			this.lblWeightValue.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblWeightValue.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblWeightValue.ColorRight = System.Drawing.SystemColors.Control;
			this.lblWeightValue.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblWeightValue.EnableColorBorder = true;
			this.lblWeightValue.EnableGradient = true;
			this.lblWeightValue.Location = new System.Drawing.Point(32, 104);
			this.lblWeightValue.Name = "lblWeightValue";
			this.lblWeightValue.Size = new System.Drawing.Size(184, 21);
			this.lblWeightValue.TabIndex = 23;
			this.lblWeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(32, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Weight Value";
			// 
			// lblSpanCounts
			// 
			this.lblSpanCounts.BackColor = System.Drawing.SystemColors.Window;
			this.lblSpanCounts.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblSpanCounts.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblSpanCounts.ColorRight = System.Drawing.SystemColors.Control;
			this.lblSpanCounts.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblSpanCounts.EnableColorBorder = true;
			this.lblSpanCounts.EnableGradient = true;
			this.lblSpanCounts.Location = new System.Drawing.Point(264, 40);
			this.lblSpanCounts.Name = "lblSpanCounts";
			this.lblSpanCounts.Size = new System.Drawing.Size(184, 21);
			this.lblSpanCounts.TabIndex = 21;
			this.lblSpanCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(264, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 20;
			this.label1.Text = "Span Counts";
			// 
			// Label13
			// 
			this.Label13.BackColor = System.Drawing.Color.Transparent;
			this.Label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label13.Location = new System.Drawing.Point(32, 24);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(184, 16);
			this.Label13.TabIndex = 19;
			this.Label13.Text = "Zero Counts";
			// 
			// lblZeroCounts
			// 
			this.lblZeroCounts.BackColor = System.Drawing.SystemColors.Window;
			this.lblZeroCounts.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblZeroCounts.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblZeroCounts.ColorRight = System.Drawing.SystemColors.Control;
			this.lblZeroCounts.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblZeroCounts.EnableColorBorder = true;
			this.lblZeroCounts.EnableGradient = true;
			this.lblZeroCounts.Location = new System.Drawing.Point(32, 40);
			this.lblZeroCounts.Name = "lblZeroCounts";
			this.lblZeroCounts.Size = new System.Drawing.Size(184, 21);
			this.lblZeroCounts.TabIndex = 17;
			this.lblZeroCounts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(144, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 432);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// itemsList
			// 
			this.itemsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.itemNameColumn});
			this.itemsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.itemsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemsList.HideSelection = false;
			this.itemsList.Location = new System.Drawing.Point(4, 4);
			this.itemsList.Name = "itemsList";
			this.itemsList.Size = new System.Drawing.Size(140, 432);
			this.itemsList.SmallImageList = this.imageList1;
			this.itemsList.TabIndex = 7;
			this.itemsList.View = System.Windows.Forms.View.Details;
			this.itemsList.SelectedIndexChanged += new System.EventHandler(this.itemsList_SelectedIndexChanged);
			// 
			// itemNameColumn
			// 
			this.itemNameColumn.Width = 116;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ScaleCalibrationControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ScaleCalibrationControl";
			this.Size = new System.Drawing.Size(656, 480);
			this.Panel1.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
		
		#region FORM_EVENTS....

		private void LoadList()
		{
			itemsList.BeginUpdate();
			itemsList.Items.Clear();

			// Starts at index 1, so entry 0 of the collection is not listed: with NumberOfScales
			// at 4, items are made for entries 1, 2 and 3.
			for( int n = 1; n < Indicator.NumberOfScales; n++)
			{
				ScaleData scale = (ScaleData)m_scales[n];
				ListViewItem item = new ListViewItem();

				item.Text = "Scale #"+scale.ScaleNumber.ToString();
				// The tag carries the scale itself, so the selection handler needs no index
				// lookup.
				item.Tag = scale;
				item.ImageIndex = 0;

				itemsList.Items.Add(item);
			}
			itemsList.EndUpdate();
		}

		private void LoadData()
		{
			// Nothing is selected yet, or the tag was not a ScaleData, so the labels keep their
			// current text.
			if (m_currentScale==null)
				return;

			lblZeroCounts.Text	 = m_currentScale.Calibration.ZeroCounts;
			lblSpanCounts.Text   = m_currentScale.Calibration.SpanCounts;
			lblWeightValue.Text  = m_currentScale.Calibration.WeightValue;
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage	= m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#endregion
		
		#region IChildView IMPLEMENTATION....
		private void itemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection changes can report no selected item, and such events are ignored, so the
			// last chosen scale stays current.
			if(itemsList.SelectedItems.Count>0)
			{
				m_currentScale = itemsList.SelectedItems[0].Tag as ScaleData;
				// The tab caption follows the chosen item, for example "Scale #2 Calibration".
				TabPage1.Text = itemsList.SelectedItems[0].Text + " Calibration";
				LoadData();
			}
		}

		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();
			// Switching back to graphics removes and disposes the text box so a later switch
			// builds it afresh.
			if(newView == ChildViewType.ControllerGraphics)
			{
				if(m_rtfTextView != null)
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
				// When the text box already exists it is left as is, so its text is not refreshed
				// on repeated calls.
				if(m_rtfTextView == null)
				{
					tabSections.Visible = false;

					m_rtfTextView = new System.Windows.Forms.RichTextBox();
					m_rtfTextView.Dock = System.Windows.Forms.DockStyle.Fill;
					m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;

					Panel2.Controls.Add(m_rtfTextView);

					// The text view shows the scale selected in the list, or entry 0 of the
					// collection when none has been selected.
					string content = (m_currentScale != null) ? m_currentScale.Calibration.GetCalibrationData() : this.m_scales[0].Calibration.GetCalibrationData();

					m_rtfTextView.Text = content;

					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}
		#endregion
	}
}
