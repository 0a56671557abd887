/*
 * Shows the indicator's stream formats in a list on the left and edits the chosen format's
 * STRM.FORMAT value through a drop-down on the right. The constructor fills the list from the
 * indicator's collection, and picking a list item looks up that format by the suffix kept in the
 * item's Tag. The lookup stores the format in m_currentStreamFormat and refills the drop-down.
 * Changing the drop-down writes its text back into the format's parameter. Printing, reloading
 * defaults, syncing with the indicator and the text view all act on m_currentStreamFormat, so a
 * format must be selected before they are used.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using EVTADOR.Revolution.revtracerav2.v1.Properties;

#endregion

namespace EVTADOR.Revolution.revtracerav2.v1.Stream
{
	public class StreamControl : UserControl, IChildPrint, IChildView, IReloadDefaults, IChildSync
	{
		private const string USER_STREAM_FILENAME = "streamsTracerAV2.dat";
		private readonly Indicator m_indicator;
		private readonly AppSettings m_settings;
		private StreamFormat m_currentStreamFormat;
		private bool m_isLoading;
		private RichTextBox m_rtfTextView;
		private IContainer components;
		private ErrorProvider errorProvider1;
		private ImageList imageList1;
		private ImageList imageList2;
		private Label label1;
		private Label label17;
		internal TileLabel lblTitle;
		private ListBox lstFormats;
		internal ListView lvwPorts;
		private Panel panel1;
		private Panel panel2;
		private Panel panel4;
		internal Splitter splVSplitter;
		private ComboBox streamFormatList;
		private TabPage tabPage4;
		internal TabControl tabSections;

		#region Constructors

		public StreamControl(Indicator indicator)
		{
			InitializeComponent();

			// The title tiling is copied from the settings now, and SettingsChanged copies it
			// again whenever the settings change.
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;

			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			m_indicator = indicator;
			LoadStreamFormats();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return m_currentStreamFormat.GetPrintData(pc);
		}

		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults) m_currentStreamFormat).ReloadDefaults();
			// The defaults are reset on the format first, so the drop-down is refilled from the
			// values just restored.
			LoadStreamData();
		}

		#endregion

		#region IChildSync Members

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The && means the KNIX command goes out only when the format's parameters were sent
			// without failure.
			return m_currentStreamFormat.SendToIndicator(indicatorComm, DownloadScreenErrHandler) &&
				indicatorComm.SendCommand("KNIX", 0, 10000, 5, Encoding.UTF8);
		}

		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool result = m_currentStreamFormat.GetFromIndicator(indicatorComm, true);
			// The drop-down is refilled even when the read fails, and the read's own result is
			// returned.
			LoadStreamData();
			return result;
		}

		#endregion

		#region IChildView Members

		void IChildView.SetView(ChildViewType newView)
		{
			SuspendLayout();

			// Any view other than ControllerGraphics is shown as plain text. Switching to it twice does
			// not rebuild the text box or reread its data.
			if (newView == ChildViewType.ControllerGraphics)
			{
				// The text box is disposed rather than hidden, so the next text view builds a new
				// one and reads the current data again.
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					panel2.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					m_rtfTextView = null;
				}

				tabSections.Visible = true;
			}
			else if (m_rtfTextView == null)
			{
				tabSections.Visible = false;

				m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.None};

				panel2.Controls.Add(m_rtfTextView);

				string s = m_currentStreamFormat.GetTextViewData();

				m_rtfTextView.Text = s;
				m_rtfTextView.BackColor = SystemColors.Window;

				m_rtfTextView.Visible = true;
			}

			ResumeLayout();
		}

		#endregion

		#region private & protected methods

		/// <summary>
		/// Fills a ListBox or ComboBox with the parameter's human-readable choices and throws
		/// ApplicationException for any other control type; BeginUpdate and EndUpdate hold off
		/// repainting while the items are replaced.
		/// </summary>
		private static void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			var listbox = listControl as ListBox;
			if (listbox != null)
			{
				listbox.BeginUpdate();
				listbox.Items.Clear();
				listbox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				listbox.EndUpdate();
			}
			else
			{
				var combobox = listControl as ComboBox;
				if (combobox != null)
				{
					combobox.BeginUpdate();
					combobox.Items.Clear();
					combobox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
					combobox.EndUpdate();
				}
				else
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		private void LoadStreamFormats()
		{
			lvwPorts.BeginUpdate();

			try
			{
				lvwPorts.Items.Clear();
				// Each item's Tag keeps the command suffix, and lvwFormats_SelectedIndexChanged
				// uses it to look the format up again.
				foreach (StreamFormat port in m_indicator.StreamFormats)
				{
					var item = new ListViewItem(
						string.Format(Resources.StreamControl_LoadStreamFormats_Stream_Format__0_, port.CommandSuffix),
						0)
					{
						Tag = port.CommandSuffix
					};

					lvwPorts.Items.Add(item);

					if (port.CommandSuffix == "#1")
					{
						item.Selected = true;
					}
				}
			}
			finally
			{
				// The finally ensures EndUpdate runs even if reading the formats throws, so the
				// list does not stay frozen.
				lvwPorts.EndUpdate();
			}
		}

		private void LoadStreamData()
		{
			if (m_currentStreamFormat == null) return;

			m_isLoading = true;

			LoadListControl(streamFormatList, (SerialCommandList) m_currentStreamFormat[StreamFormat.STRM_FORMAT]);

			// FindStringExact matches the stored value's text against the listed choices and gives
			// -1 when none matches, which leaves nothing selected.
			streamFormatList.SelectedIndex =
				streamFormatList.FindStringExact(m_currentStreamFormat[StreamFormat.STRM_FORMAT].ToString());

			m_isLoading = false;
		}

		/// <summary>
		/// Passed as the per-command callback when sending to the indicator; it returns false for
		/// every command.
		/// </summary>
		private static bool DownloadScreenErrHandler(string command)
		{
			return false;
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		private void lvwFormats_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Deselecting raises this event with nothing selected, and those events are ignored so
			// the current format is kept.
			if (lvwPorts.SelectedItems.Count > 0)
			{
				var suffix = lvwPorts.SelectedItems[0].Tag as string;

				if (suffix != null)
				{
					// GetStreamFormat returns null for an unknown suffix, and LoadStreamData then
					// returns without touching the drop-down.
					m_currentStreamFormat = m_indicator.StreamFormats.GetStreamFormat(suffix);

					LoadStreamData();
				}
			}
		}

		private void streamFormatList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The drop-down uses DropDownList style, so its text is always one of the listed
			// choices or empty.
			m_currentStreamFormat[StreamFormat.STRM_FORMAT].Value = streamFormatList.Text;
		}

		#endregion

		#region Windows Designer generated code

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof (StreamControl));
			panel1 = new Panel();
			lblTitle = new TileLabel();
			panel2 = new Panel();
			tabSections = new TabControl();
			tabPage4 = new TabPage();
			streamFormatList = new ComboBox();
			label17 = new Label();
			imageList1 = new ImageList(components);
			label1 = new Label();
			lstFormats = new ListBox();
			errorProvider1 = new ErrorProvider(components);
			panel4 = new Panel();
			splVSplitter = new Splitter();
			lvwPorts = new ListView();
			imageList2 = new ImageList(components);
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			tabSections.SuspendLayout();
			tabPage4.SuspendLayout();
			((ISupportInitialize) (errorProvider1)).BeginInit();
			panel4.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(lblTitle);
			panel1.Dock = DockStyle.Top;
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(856, 36);
			panel1.TabIndex = 2;
			// 
			// lblTitle
			// 
			lblTitle.BackColor = SystemColors.ControlDark;
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
			lblTitle.ForeColor = SystemColors.ControlLightLight;
			lblTitle.Image = ((Image) (resources.GetObject("lblTitle.Image")));
			lblTitle.ImageAlign = ContentAlignment.MiddleRight;
			lblTitle.ImeMode = ImeMode.NoControl;
			lblTitle.Location = new Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(856, 32);
			lblTitle.TabIndex = 2;
			lblTitle.Text = @"Stream Formats";
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			panel2.AutoScroll = true;
			panel2.Controls.Add(tabSections);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(134, 4);
			panel2.Name = "panel2";
			panel2.Size = new Size(714, 472);
			panel2.TabIndex = 3;
			// 
			// tabSections
			// 
			tabSections.Controls.Add(tabPage4);
			tabSections.ItemSize = new Size(49, 18);
			tabSections.Location = new Point(3, 3);
			tabSections.Name = "tabSections";
			tabSections.SelectedIndex = 0;
			tabSections.Size = new Size(484, 420);
			tabSections.TabIndex = 1;
			// 
			// tabPage4
			// 
			tabPage4.Controls.Add(streamFormatList);
			tabPage4.Controls.Add(label17);
			tabPage4.Location = new Point(4, 22);
			tabPage4.Name = "tabPage4";
			tabPage4.Padding = new Padding(3);
			tabPage4.Size = new Size(476, 394);
			tabPage4.TabIndex = 3;
			tabPage4.Text = @"General";
			tabPage4.UseVisualStyleBackColor = true;
			// 
			// streamFormatList
			// 
			streamFormatList.DropDownStyle = ComboBoxStyle.DropDownList;
			streamFormatList.FormattingEnabled = true;
			streamFormatList.Location = new Point(11, 24);
			streamFormatList.Name = "streamFormatList";
			streamFormatList.Size = new Size(247, 21);
			streamFormatList.TabIndex = 1;
			streamFormatList.SelectedIndexChanged += streamFormatList_SelectedIndexChanged;
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Location = new Point(8, 7);
			label17.Name = "label17";
			label17.Size = new Size(78, 13);
			label17.TabIndex = 6;
			label17.Text = "Stream Format";
			// 
			// imageList1
			// 
			imageList1.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = Color.Transparent;
			imageList1.Images.SetKeyName(0, "");
			imageList1.Images.SetKeyName(1, "");
			imageList1.Images.SetKeyName(2, "");
			imageList1.Images.SetKeyName(3, "");
			imageList1.Images.SetKeyName(4, "");
			imageList1.Images.SetKeyName(5, "");
			imageList1.Images.SetKeyName(6, "");
			imageList1.Images.SetKeyName(7, "");
			imageList1.Images.SetKeyName(8, "");
			imageList1.Images.SetKeyName(9, "");
			imageList1.Images.SetKeyName(10, "");
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.ImeMode = ImeMode.NoControl;
			label1.Location = new Point(8, 16);
			label1.Name = "label1";
			label1.Size = new Size(224, 112);
			label1.TabIndex = 1;
			label1.Text =
				@"Select a Pre-Built format from the list or create your own format using the Tokens and Format Editor tabs.";
			// 
			// lstFormats
			// 
			lstFormats.Location = new Point(240, 16);
			lstFormats.Name = "lstFormats";
			lstFormats.Size = new Size(224, 355);
			lstFormats.TabIndex = 0;
			// 
			// errorProvider1
			// 
			errorProvider1.ContainerControl = this;
			// 
			// panel4
			// 
			panel4.BorderStyle = BorderStyle.Fixed3D;
			panel4.Controls.Add(panel2);
			panel4.Controls.Add(splVSplitter);
			panel4.Controls.Add(lvwPorts);
			panel4.Dock = DockStyle.Fill;
			panel4.Location = new Point(0, 36);
			panel4.Name = "panel4";
			panel4.Padding = new Padding(4);
			panel4.Size = new Size(856, 484);
			panel4.TabIndex = 4;
			// 
			// splVSplitter
			// 
			splVSplitter.Location = new Point(128, 4);
			splVSplitter.Name = "splVSplitter";
			splVSplitter.Size = new Size(6, 472);
			splVSplitter.TabIndex = 5;
			splVSplitter.TabStop = false;
			// 
			// lvwPorts
			// 
			lvwPorts.Dock = DockStyle.Left;
			lvwPorts.HeaderStyle = ColumnHeaderStyle.None;
			lvwPorts.HideSelection = false;
			lvwPorts.Location = new Point(4, 4);
			lvwPorts.Name = "lvwPorts";
			lvwPorts.Size = new Size(124, 472);
			lvwPorts.SmallImageList = imageList2;
			lvwPorts.Sorting = SortOrder.Ascending;
			lvwPorts.TabIndex = 4;
			lvwPorts.UseCompatibleStateImageBehavior = false;
			lvwPorts.View = View.List;
			lvwPorts.SelectedIndexChanged += lvwFormats_SelectedIndexChanged;
			// 
			// imageList2
			// 
			imageList2.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList2.ImageStream")));
			imageList2.TransparentColor = Color.Magenta;
			imageList2.Images.SetKeyName(0, "");
			// 
			// StreamControl
			// 
			Controls.Add(panel4);
			Controls.Add(panel1);
			Font = new Font("Tahoma", 8.25F);
			Name = "StreamControl";
			Size = new Size(856, 520);
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			tabSections.ResumeLayout(false);
			tabPage4.ResumeLayout(false);
			tabPage4.PerformLayout();
			((ISupportInitialize) (errorProvider1)).EndInit();
			panel4.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		#region Destructor

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing keeps later settings changes from calling into a disposed control.
				m_settings.SettingsChanged -= SettingsChanged;
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
