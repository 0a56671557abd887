/*
 * Shows every analog output of an indicator in a list on the left and edits the selected one's
 * source system, zero value, full-scale value and averaging value on the right. Selecting a list
 * item replaces m_currentAnalog, moves the DataChanged subscription from the old output to the new
 * one and refills the fields through LoadData. Each keystroke in a text box is parsed and written
 * straight into the selected output, and parse failures are shown by the error provider. The
 * m_isLoading flag stops LoadData's own writes to the controls from flowing back into the model.
 * Print, sync and reload-defaults requests go to the output collection or to the selected output.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	public class AnalogControl : DataControlBase, IChildPrint, IChildSync, IReloadDefaults
	{
		private Indicator m_indicator;
		private AnalogOutput m_currentAnalog;
		/// <summary>
		/// True only while LoadData fills the controls, so the change handlers ignore those
		/// programmatic edits.
		/// </summary>
		private bool m_isLoading;

		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel cellPanel;
		private System.Windows.Forms.TabControl tabSections;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox zeroValue;
		private System.Windows.Forms.TextBox averagingValue;
		private System.Windows.Forms.TextBox fullScaleValue;
		private System.Windows.Forms.ListBox systemsList;
		private System.Windows.Forms.ListView analogList;
		private System.Windows.Forms.ImageList analogImageList;
		private System.Windows.Forms.ColumnHeader itemColumn;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public AnalogControl(Indicator indicator)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Initialize();
			// m_indicator must be set before LoadAnalogOutputs, which reads its AnalogOutputs.
			m_indicator = indicator;
			AdjustsListViewColumns();
			LoadAnalogOutputs();
			// Selecting the first item raises analogList_SelectedIndexChanged, which picks the
			// current output, loads its fields and subscribes to it.
			analogList.Items[0].Selected = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unsubscribing from the selected output stops it from calling back into this
				// disposed control.
				RemoveHandlers();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnalogControl));
			this.analogList = new System.Windows.Forms.ListView();
			this.itemColumn = new System.Windows.Forms.ColumnHeader();
			this.analogImageList = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.cellPanel = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.systemsList = new System.Windows.Forms.ListBox();
			this.fullScaleValue = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.averagingValue = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.zeroValue = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.contentPanel.SuspendLayout();
			this.cellPanel.SuspendLayout();
			this.tabSections.SuspendLayout();
			this.TabPage1.SuspendLayout();
			// 
			// lblTitle
			// 
			((System.Windows.Forms.Label)(this.lblTitle)).Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			((System.Windows.Forms.Control)(this.lblTitle)).Name = "lblTitle";
			((System.Windows.Forms.Control)(this.lblTitle)).Size = new System.Drawing.Size(672, 32);
			((System.Windows.Forms.Control)(this.lblTitle)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.lblTitle)).Text = "Analog Output Configuration";
			// 
			// titlePanel
			// 
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(672, 36);
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.cellPanel);
			this.contentPanel.Controls.Add(this.splitter1);
			this.contentPanel.Controls.Add(this.analogList);
			this.contentPanel.DockPadding.All = 4;
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(672, 444);
			// 
			// analogList
			// 
			this.analogList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.itemColumn});
			this.analogList.Dock = System.Windows.Forms.DockStyle.Left;
			this.analogList.FullRowSelect = true;
			this.analogList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.analogList.HideSelection = false;
			this.analogList.Location = new System.Drawing.Point(4, 4);
			this.analogList.Name = "analogList";
			this.analogList.Size = new System.Drawing.Size(160, 432);
			this.analogList.SmallImageList = this.analogImageList;
			this.analogList.TabIndex = 0;
			this.analogList.View = System.Windows.Forms.View.Details;
			this.analogList.SelectedIndexChanged += new System.EventHandler(this.analogList_SelectedIndexChanged);
			// 
			// itemColumn
			// 
			this.itemColumn.Text = "";
			this.itemColumn.Width = 600;
			// 
			// analogImageList
			// 
			this.analogImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.analogImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("analogImageList.ImageStream")));
			this.analogImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(164, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 432);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// cellPanel
			// 
			this.cellPanel.AutoScroll = true;
			this.cellPanel.Controls.Add(this.tabSections);
			this.cellPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cellPanel.Location = new System.Drawing.Point(172, 4);
			this.cellPanel.Name = "cellPanel";
			this.cellPanel.Size = new System.Drawing.Size(492, 432);
			this.cellPanel.TabIndex = 3;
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
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.systemsList);
			this.TabPage1.Controls.Add(this.fullScaleValue);
			this.TabPage1.Controls.Add(this.label2);
			this.TabPage1.Controls.Add(this.averagingValue);
			this.TabPage1.Controls.Add(this.label1);
			this.TabPage1.Controls.Add(this.label10);
			this.TabPage1.Controls.Add(this.zeroValue);
			this.TabPage1.Controls.Add(this.label11);
			this.TabPage1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(476, 394);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "General";
			// 
			// systemsList
			// 
			this.systemsList.Location = new System.Drawing.Point(32, 40);
			this.systemsList.Name = "systemsList";
			this.systemsList.Size = new System.Drawing.Size(184, 82);
			this.systemsList.TabIndex = 1;
			this.systemsList.SelectedIndexChanged += new System.EventHandler(this.systemsList_SelectedIndexChanged);
			// 
			// fullScaleValue
			// 
			this.fullScaleValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.fullScaleValue.Location = new System.Drawing.Point(256, 88);
			this.fullScaleValue.Name = "fullScaleValue";
			this.fullScaleValue.Size = new System.Drawing.Size(184, 21);
			this.fullScaleValue.TabIndex = 5;
			this.fullScaleValue.Text = "";
			this.fullScaleValue.TextChanged += new System.EventHandler(this.fullScaleValue_TextChanged);
			this.fullScaleValue.Leave += new System.EventHandler(this.fullScaleValue_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(256, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Weight Value for Max Output";
			// 
			// averagingValue
			// 
			this.averagingValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.averagingValue.Location = new System.Drawing.Point(256, 136);
			this.averagingValue.Name = "averagingValue";
			this.averagingValue.Size = new System.Drawing.Size(184, 21);
			this.averagingValue.TabIndex = 7;
			this.averagingValue.Text = "";
			this.averagingValue.TextChanged += new System.EventHandler(this.averagingValue_TextChanged);
			this.averagingValue.Leave += new System.EventHandler(this.averagingValue_Leave);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(256, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Averaging Value";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(256, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 2;
			this.label10.Text = "Weight value at Zero Output";
			// 
			// zeroValue
			// 
			this.zeroValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zeroValue.Location = new System.Drawing.Point(256, 40);
			this.zeroValue.Name = "zeroValue";
			this.zeroValue.Size = new System.Drawing.Size(184, 21);
			this.zeroValue.TabIndex = 3;
			this.zeroValue.Text = "";
			this.zeroValue.TextChanged += new System.EventHandler(this.zeroValue_TextChanged);
			this.zeroValue.Leave += new System.EventHandler(this.zeroValue_Leave);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(32, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Source System";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.DataMember = "";
			// 
			// AnalogControl
			// 
			this.Name = "AnalogControl";
			this.Size = new System.Drawing.Size(672, 480);
			this.contentPanel.ResumeLayout(false);
			this.cellPanel.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Rebuilds the left list with one item per output index, storing the AnalogOutput in Tag
		/// so selection can recover it. Labels are 1-based, so index 0 shows as "Analog Output #1".
		/// </summary>
		private void LoadAnalogOutputs()
		{
			analogList.BeginUpdate();
			analogList.Items.Clear();

			for(int i=0; i<Indicator.MaxAnalogOutputs; i++)
			{
				AnalogOutput analog = m_indicator.AnalogOutputs.getAnalogOutput(i);

				ListViewItem item = new ListViewItem();
				item.Text = "Analog Output #"+(i+1).ToString();
				item.Tag = analog;
				item.ImageIndex = 0;
				analogList.Items.Add( item );
			}
			analogList.EndUpdate();
		}

		private void LoadData()
		{
			if (m_currentAnalog != null)
			{
				// Set before any control is touched, because every assignment below raises a
				// change handler.
				m_isLoading = true;

				zeroValue.Text			= m_currentAnalog.ZeroValue.ToString();
				fullScaleValue.Text		= m_currentAnalog.FullScaleValue.ToString();
				averagingValue.Text		= m_currentAnalog.AveragingValue.ToString();

				// The system list is rebuilt on each load, so it reflects which systems are
				// currently valid.
				LoadAvailableSystems();

				QubeSystem theSystem = m_indicator.Systems.GetSystem(m_currentAnalog.SystemNumber);
				SystemDisplay theDisplay = SystemListContains( theSystem );
				// When the output's system is not among the valid systems, nothing is selected.
				if (theDisplay != null)
				{
					int selectedIndex = systemsList.Items.IndexOf( theDisplay );
					systemsList.SetSelected( selectedIndex, true );
				}
				m_isLoading = false;
			}
		}

		private void AddHandlers()
		{
			if (m_currentAnalog != null)
			{
				m_currentAnalog.DataChanged += new AnalogOutput.DataChangedEventHandler(DataChanged);
			}
		}

		private void RemoveHandlers()
		{
			if (m_currentAnalog != null)
			{
				m_currentAnalog.DataChanged -= new AnalogOutput.DataChangedEventHandler(DataChanged);
			}
		}

		/// <summary>
		/// Only systems whose IsValid is true are offered. Their order follows the system index.
		/// </summary>
		private void LoadAvailableSystems()
		{
			systemsList.Items.Clear();
			for (int i=0; i<Indicator.MaxSystems; i++)
			{
				QubeSystem system = m_indicator.Systems.GetSystem(i);
				if (system.IsValid)
				{
					systemsList.Items.Add(new SystemDisplay(system));
				}
			}
		}

		/// <summary>
		/// Returns the first list entry whose QubeSystem equals the given one by ==, or null.
		/// </summary>
		private SystemDisplay SystemListContains( QubeSystem system )
		{
			foreach (object displayObject in systemsList.Items)
			{
				SystemDisplay display = displayObject as SystemDisplay;
				if ((SystemDisplay)display != null)
				{
					if (display.QubeSystem == system)
						return display;
				}
			}
			return null;
		}

		private void AdjustsListViewColumns()
		{
			try
			{
				// Leaves room beside the column; the 160-pixel list gives a 140-pixel column.
				// Errors here are swallowed.
				itemColumn.Width = analogList.Width - 20;
			}
			catch 
			{
				// could fail due to rounding, don't care
			}
		}

		private void SetError(Control control, string message)
		{
			errorProvider1.SetError(control, message);			   
		}

		private	bool DownloadSectionErrorHandler(string command)
		{
			// Always returns false and is handed to SendToIndicator as the download error
			// callback.
			return false;
		}

		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			if (m_indicator == null) 
			{
				return "";
			}
			// Prints every output through the collection, not only the selected one.
			return ((IChildPrint)m_indicator.AnalogOutputs).GetPrintData(pc);
		}
		#endregion

		#region Implement IChildSync
		/// <summary>
		/// Only the selected output is sent; with none selected nothing is sent and false is
		/// returned.
		/// </summary>
		public bool SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentAnalog == null) 
			{
				return false;
			}
			
			DownloadErrorHandlerCallback deh = new DownloadErrorHandlerCallback( this.DownloadSectionErrorHandler );
			bool success = m_currentAnalog.SendToIndicator(indicatorComm, deh);

			return success;
		}

		public bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_currentAnalog == null) 
			{
				return false;
			}
			bool success = m_currentAnalog.GetFromIndicator(indicatorComm);
			// The fields are refreshed whether or not the read succeeded.
			LoadData();
			return success;
		}
		#endregion

		#region IReloadDefaults Members
		public void ReloadDefaults()
		{
			if	(m_currentAnalog == null)
			{
				return;
			}
			((IReloadDefaults)m_currentAnalog).ReloadDefaults();
		}
		#endregion

		#region Event Handlers
		private void DataChanged(object sender, DataChildBase.DataChangedEventArgs e)
		{
			LoadData();
		}

		private void analogList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection is cleared, which leaves the current output
			// unchanged.
			if (analogList.SelectedItems.Count > 0)
			{
				// The old output is unsubscribed before m_currentAnalog is replaced. Loading comes
				// before subscribing.
				RemoveHandlers();
				m_currentAnalog = analogList.SelectedItems[0].Tag as AnalogOutput;
				LoadData();
				AddHandlers();
			}
		}

		private void systemsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if	(m_currentAnalog == null || m_isLoading)
			{
				return;
			}

			SystemDisplay display = systemsList.SelectedItem as SystemDisplay;
			if (display == null)
			{
				return;
			}
			// Stores the index of the matching system as a byte; if no index matches, SystemNumber
			// is left as it was.
			for (int i=0; i<Indicator.MaxSystems; i++)
			{
				if (m_indicator.Systems.GetSystem(i) == display.QubeSystem)
				{
					m_currentAnalog.SystemNumber = (byte)i;
					break;
				}
			}
		}


		private void zeroValue_TextChanged(object sender, System.EventArgs e)
		{
			if	(m_currentAnalog == null || m_isLoading)
			{
				return;
			}

			try
			{
				// float.Parse uses the current culture. Partial text such as "-" fails, shows the
				// message and keeps the previous model value.
				m_currentAnalog.ZeroValue = float.Parse(zeroValue.Text);
				SetError(zeroValue, "");
			}
			catch (Exception ex)
			{
				SetError(zeroValue, ex.Message);
			}
		}
	
		private void fullScaleValue_TextChanged(object sender, System.EventArgs e)
		{
			if	(m_currentAnalog == null || m_isLoading)
			{
				return;
			}

			try 
			{
				m_currentAnalog.FullScaleValue = float.Parse(fullScaleValue.Text);
				SetError(fullScaleValue, "");
			}
			catch (Exception ex) 
			{
				SetError(fullScaleValue, ex.Message);
			}
		}

		private void averagingValue_TextChanged(object sender, System.EventArgs e)
		{
			if	(m_currentAnalog == null || m_isLoading)
			{
				return;
			}

			try 
			{
				// byte.Parse accepts 0 to 255; "256" raises an overflow and only the error is
				// shown.
				m_currentAnalog.AveragingValue = byte.Parse(averagingValue.Text);
				SetError(averagingValue, "");
			}
			catch (Exception ex) 
			{
				SetError(averagingValue, ex.Message);
			}
		}


		private void zeroValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentAnalog == null)
			{
				return;
			}
			// Replaces any unparsable text with the model value. The resulting TextChanged parses
			// that value and clears the error mark.
			zeroValue.Text = m_currentAnalog.ZeroValue.ToString();
		}

		private void fullScaleValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentAnalog == null)
			{
				return;
			}
			fullScaleValue.Text = m_currentAnalog.FullScaleValue.ToString();
		}

		private void averagingValue_Leave(object sender, System.EventArgs e)
		{
			if (m_currentAnalog == null)
			{
				return;
			}
			averagingValue.Text = m_currentAnalog.AveragingValue.ToString();
		}

		#endregion

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the single column fitted to the list width after resizing.
			AdjustsListViewColumns();
		}
	}
}
