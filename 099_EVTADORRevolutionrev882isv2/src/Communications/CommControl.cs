/*
 * A WinForms control for editing the serial-port settings held in a CommPortCollection supplied by
 * the caller. The left list view shows one entry per port, keyed by its command suffix. Picking an
 * entry sets m_selectedPort, and LoadData fills the list boxes and check boxes from that port's
 * commands. Each change handler writes the user's choice back into the port, but skips the write
 * while m_isLoading is set, so that LoadData's own updates are not written back. The control can
 * also switch to a plain text view, work the clipboard on the focused text box, reload defaults,
 * print, and exchange the selected port's settings with an indicator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.rev882is.v2.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev882is.v2.Communications
{
	public class CommControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Set once by the constructor. It supplies the port list, the text view, printing and
		/// default reloading.
		/// </summary>
		readonly CommPortCollection m_commPorts;
		readonly AppSettings m_settings;
		#region IChildPrint Members

		/// <summary>
		/// Delegates to the whole collection rather than to the selected port.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			return ((IChildPrint)m_commPorts).GetPrintData(pc);
		}

		#endregion

		#region IChildSync Members

		/// <summary>
		/// Only the selected port is read. LoadData then refreshes the controls so they show the
		/// fetched values. With no port selected, it returns false.
		/// </summary>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			if (m_selectedPort != null)
			{
				bool result = m_selectedPort.GetFromIndicator(indicatorComm, true);
				LoadData();
				return result;
			}
			return false;
		}


		/// <summary>
		/// Passes DownloadScreenErrHandler, which returns false for every command it is given.
		/// </summary>
		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			return m_selectedPort != null && m_selectedPort.SendToIndicator(indicatorComm, DownloadScreenErrHandler);
		}

		#endregion

		#region IChildView Members

		/// <summary>
		/// ControllerGraphics disposes any text view and shows the editor again, so the next text
		/// view is rebuilt from current data. Any other view builds the RichTextBox only if none
		/// exists. While the text view stays open, its text is not refreshed.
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
				splVSplitter.Visible = true;
				lvwPorts.Visible = true;
				panel3.Visible = true;
			}
			else
			{
				if (m_rtfTextView == null)
				{
					tabSections.Visible = false;
					splVSplitter.Visible = false;
					lvwPorts.Visible = false;
					panel3.Visible = false;
					m_rtfTextView = new RichTextBox
					{
						Dock = DockStyle.Fill,
						BorderStyle = BorderStyle.None,
					};
					Panel2.Controls.Add(m_rtfTextView);
					var t_configString = new StringBuilder();
					t_configString.Append(m_commPorts.GetTextViewData());
					m_rtfTextView.Text = t_configString.ToString();
					m_rtfTextView.BackColor = SystemColors.Window;
					m_rtfTextView.Visible = true;
				}
			}
			ResumeLayout(true);
		}

		#endregion

		#region IClipboard Members

		/// <summary>
		/// Acts only when the focused control is a TextBoxBase with a non-empty selection, which
		/// includes the RichTextBox text view. Otherwise nothing happens.
		/// </summary>
		void IClipboard.Copy()
		{
			if (ActiveControl is TextBoxBase)
			{
				var t_textBase = (TextBoxBase)ActiveControl;
				if (t_textBase.SelectionLength > 0)
				{
					t_textBase.Copy();
				}
			}
		}

		void IClipboard.Cut()
		{
			if (ActiveControl is TextBoxBase)
			{
				var t_textBase = (TextBoxBase)ActiveControl;
				if (t_textBase.SelectionLength > 0)
				{
					t_textBase.Cut();
				}
			}
		}

		bool IClipboard.CanCopy => ActiveControl is TextBoxBase t_textBase1 && t_textBase1.SelectionLength > 0;

		bool IClipboard.CanCut => ActiveControl is TextBoxBase t_textBase && t_textBase.SelectionLength > 0;

		bool IClipboard.CanPaste => Clipboard.ContainsText();

		void IClipboard.Paste()
		{
			if (ActiveControl is TextBoxBase)
			{
				if (Clipboard.ContainsText())
				{
					((TextBoxBase)ActiveControl).Paste();
				}
			}
		}

		bool IClipboard.CanUndo => ActiveControl is TextBoxBase t_textBox && t_textBox.CanUndo;

		void IClipboard.Undo()
		{
			if (ActiveControl is TextBoxBase)
			{
				var t_textBase = (TextBoxBase)ActiveControl;
				if (t_textBase.CanUndo)
				{
					t_textBase.Undo();
				}
			}
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// The collection restores its defaults first, and LoadData then shows them for the
		/// selected port.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_commPorts.ReloadDefaults();
			LoadData();
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Parses in the current culture. Empty, non-numeric or overflowing text is caught: it
		/// shows an error icon and leaves the stored value unchanged, and eolDelay_Leave later
		/// overwrites the text with that stored value.
		/// </summary>
		public void eolDelay_TextChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			try
			{
				m_selectedPort["EDP.EOLDLY"].Value = int.Parse(eolDelay.Text, CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(eolDelay, string.Empty);
			}
			catch
			{
				ErrorProvider1.SetIconAlignment(eolDelay, ErrorIconAlignment.MiddleLeft);
				ErrorProvider1.SetError(eolDelay, "Invalid Entry");
			}
		}

		void baudRateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			// The m_isLoading guard above keeps LoadData's programmatic selection from being
			// written straight back.
			m_selectedPort["EDP.BAUD"].Value = baudRateList.Text;
		}

		void commandEcho_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			// The command holds human-readable values, so the "ON"/"OFF" machine value is
			// converted through its parameter list before being stored.
			string t_command = commandEcho.Checked ? "ON" : "OFF";
			var t_commandList = (SerialCommandList)m_selectedPort["EDP.ECHO"];
			t_commandList.Value = t_commandList.ParameterList.GetHumanReadable(t_command);
		}

		void dataBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			m_selectedPort["EDP.BITS"].Value = dataBitsList.Text;
		}

		/// <summary>
		/// Error callback for SendToIndicator. It returns false for every command.
		/// </summary>
		bool DownloadScreenErrHandler(string command)
		{
			return false;
		}

		void eolDelay_Leave(object sender, EventArgs e)
		{
			if (m_selectedPort == null)
			{
				return;
			}
			eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Applies a fixed preset to the selected port. If an assignment throws, the catch swallows
		/// it. Values set before the failure stay, and the later values and the LoadData refresh
		/// are skipped.
		/// </summary>
		void button_SetPortIO_Click(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			try
			{
				m_selectedPort["EDP.ECHO"].Value = "Off";
				m_selectedPort["EDP.RESPONSE"].Value = "On";
				m_selectedPort["EDP.TRIGGER"].Value = "IO Module";
				m_selectedPort["EDP.BAUD"].Value = "57600";
				m_selectedPort["EDP.TERMIN"].Value = "CR";
				m_selectedPort["EDP.BITS"].Value = "8 None";
				m_selectedPort["EDP.STOPBITS"].Value = "1";
				m_selectedPort["EDP.EOLDLY"].Value = "1";
				LoadData();
			}
			catch
			{
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// m_isLoading stays true for the whole fill, because every SelectedIndex and Checked
		/// assignment below raises a change handler. Each list is filled, then selected with
		/// FindStringExact on the stored value. A value missing from the list gives index -1, which
		/// leaves the list with no selection. Port "#4" hides data bits, stop bits and baud rate.
		/// </summary>
		void LoadData()
		{
			m_isLoading = true;

			if (m_selectedPort != null)
			{
				LoadListControl(dataBitsList, (SerialCommandList)m_selectedPort["EDP.BITS"]);
				dataBitsList.SelectedIndex = dataBitsList.FindStringExact(m_selectedPort["EDP.BITS"].ToString());
				dataBitsList.Enabled = m_selectedPort.CommandSuffix != "#4";
				dataBitsList.Visible = m_selectedPort.CommandSuffix != "#4";
				dataBitsLabel.Visible = m_selectedPort.CommandSuffix != "#4";

				LoadListControl(stopBitsList, (SerialCommandList)m_selectedPort["EDP.STOPBITS"]);
				stopBitsList.SelectedIndex = stopBitsList.FindStringExact(m_selectedPort["EDP.STOPBITS"].ToString());
				stopBitsList.Enabled = m_selectedPort.CommandSuffix != "#4";
				stopBitsList.Visible = m_selectedPort.CommandSuffix != "#4";
				stopBitsLabel.Visible = m_selectedPort.CommandSuffix != "#4";

				LoadListControl(terminationList, (SerialCommandList)m_selectedPort["EDP.TERMIN"]);
				terminationList.SelectedIndex = terminationList.FindStringExact(m_selectedPort["EDP.TERMIN"].ToString());

				// Echo and response compare the machine value with "ON", ignoring case.
				commandEcho.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.ECHO"]).MachineValue, "ON", true,
					CultureInfo.InvariantCulture) == 0;
				responseCheckBox.Checked = string.Compare(((SerialCommandList)m_selectedPort["EDP.RESPONSE"]).MachineValue, "ON", true,
					CultureInfo.InvariantCulture) == 0;
				eolDelay.Text = m_selectedPort["EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

				// Ports "#1" and "#2" take their options from EDP.TRIGGER and show the preset
				// button. Other ports use EDP.PORTS34TRIGGER options, but the selection is still
				// matched against the EDP.TRIGGER value.
				if (m_selectedPort.CommandSuffix == "#1" || m_selectedPort.CommandSuffix == "#2")
				{
					LoadListControl(triggerList, (SerialCommandList)m_selectedPort["EDP.TRIGGER"]);
					button_SetPortIO.Enabled = true;
					button_SetPortIO.Visible = true;
				}
				else
				{
					LoadListControl(triggerList, (SerialCommandList)m_selectedPort["EDP.PORTS34TRIGGER"]);
					button_SetPortIO.Enabled = false;
					button_SetPortIO.Visible = false;
				}
				triggerList.SelectedIndex = triggerList.FindStringExact(m_selectedPort["EDP.TRIGGER"].ToString());

				// With the IO Module trigger, only two baud rates are offered. A stored rate
				// outside them is forced to 57600: for example, 9600 becomes 57600 before the
				// selection below.
				if (m_selectedPort["EDP.TRIGGER"].ToString() == "IO Module")
				{
					baudRateList.Items.Clear();
					baudRateList.Items.Add("57600");
					baudRateList.Items.Add("115200");
					if (m_selectedPort["EDP.BAUD"].ToString() != "57600" && m_selectedPort["EDP.BAUD"].ToString() != "115200")
					{
						m_selectedPort["EDP.BAUD"].Value = "57600";
					}
				}
				else
					if (m_selectedPort.CommandSuffix == "#3")
				{
					// Port "#3" lists EDP.PORT3BAUD options, but the selection is still matched
					// against the EDP.BAUD value.
					LoadListControl(baudRateList, (SerialCommandList)m_selectedPort["EDP.PORT3BAUD"]);
				}
				else
				{
					LoadListControl(baudRateList, (SerialCommandList)m_selectedPort["EDP.BAUD"]);
				}

				baudRateList.SelectedIndex = baudRateList.FindStringExact(m_selectedPort["EDP.BAUD"].ToString());
				baudRateList.Enabled = m_selectedPort.CommandSuffix != "#4";
				baudRateList.Visible = m_selectedPort.CommandSuffix != "#4";
				baudRateLabel.Visible = m_selectedPort.CommandSuffix != "#4";

				LoadListControl(typeList, (SerialCommandList)m_selectedPort["EDP.TYPE"]);
				typeList.SelectedIndex = typeList.FindStringExact(m_selectedPort["EDP.TYPE"].ToString());
				// Type is shown and enabled only for port "#3".
				typeList.Enabled = m_selectedPort.CommandSuffix == "#3";
				typeList.Visible = m_selectedPort.CommandSuffix == "#3";
				typeLabel.Visible = m_selectedPort.CommandSuffix == "#3";

				LoadListControl(printMessageList, (SerialCommandList)m_selectedPort["EDP.PRNMSG"]);
				printMessageList.SelectedIndex = printMessageList.FindStringExact(m_selectedPort["EDP.PRNMSG"].ToString());
			}

			m_isLoading = false;
		}

		/// <summary>
		/// Replaces the items with the command's human-readable values. BeginUpdate and EndUpdate
		/// batch the redraw. Any ListControl that is neither a ListBox nor a ComboBox throws
		/// ApplicationException.
		/// </summary>
		void LoadListControl(ListControl listControl, SerialCommandList command)
		{
			var listBoxControl = listControl as ListBox;

			if (listBoxControl != null)
			{
				listBoxControl.BeginUpdate();
				listBoxControl.Items.Clear();
				listBoxControl.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBoxControl.EndUpdate();
			}
			else
			{
				var comboControl = listControl as ComboBox;
				if (comboControl != null)
				{
					comboControl.BeginUpdate();
					comboControl.Items.Clear();
					comboControl.Items.AddRange(command.ParameterList.HumanReadableArray);
					comboControl.EndUpdate();
				}
				else
				{
					throw new ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		/// <summary>
		/// Builds one item per port. Known suffixes "#1" to "#4" get descriptive names, and any
		/// other suffix gets "Serial Port {suffix}". The list view sorts by name, so the display
		/// order may differ from the collection order.
		/// </summary>
		void LoadPortsList()
		{
			lvwPorts.BeginUpdate();

			try
			{
				lvwPorts.Items.Clear();

				foreach (CommPort commPort in m_commPorts)
				{
					string t_portName = string.Format("Serial Port {0}", commPort.CommandSuffix);
					if (commPort.CommandSuffix == "#1")
					{
						t_portName = string.Format("Port{0} (Fiber 1)", commPort.CommandSuffix);
					}
					else
						if (commPort.CommandSuffix == "#2")
					{
						t_portName = string.Format("Port{0} (Fiber 2)", commPort.CommandSuffix);
					}
					else
							if (commPort.CommandSuffix == "#3")
					{
						t_portName = string.Format("Port{0} (IO COM)", commPort.CommandSuffix);
					}
					else
								if (commPort.CommandSuffix == "#4")
					{
						t_portName = string.Format("Port{0} (IO USB)", commPort.CommandSuffix);
					}

					var t_item = new ListViewItem(t_portName, 0);
					// The suffix in Tag is how lvwPorts_SelectedIndexChanged finds the port again.
					t_item.Tag = commPort.CommandSuffix;

					lvwPorts.Items.Add(t_item);

					if (commPort.CommandSuffix == "#1")
					{
						// Preselects port "#1" as the initial selection.
						t_item.Selected = true;
					}
				}
			}
			finally
			{
				lvwPorts.EndUpdate();
			}
		}

		/// <summary>
		/// A change that leaves nothing selected is ignored, so m_selectedPort keeps the last port.
		/// An item whose Tag is not a string is also ignored.
		/// </summary>
		void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvwPorts.SelectedItems.Count > 0)
			{
				var t_commandSuffix = lvwPorts.SelectedItems[0].Tag as string;
				if (t_commandSuffix != null)
				{
					m_selectedPort = m_commPorts.GetCommPort(t_commandSuffix);
					LoadData();
				}
			}
		}

		void printMessageList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			m_selectedPort["EDP.PRNMSG"].Value = printMessageList.Text;
		}

		void responseCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			string t_command = responseCheckBox.Checked ? "ON" : "OFF";
			var commandList = ((SerialCommandList)m_selectedPort["EDP.RESPONSE"]);
			commandList.Value = commandList.ParameterList.GetHumanReadable(t_command);
		}

		/// <summary>
		/// Keeps the title tiling in step with the application settings. It is subscribed in the
		/// constructor and unsubscribed in Dispose.
		/// </summary>
		void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		void stopBitsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			m_selectedPort["EDP.STOPBITS"].Value = stopBitsList.Text;
		}

		void terminationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			m_selectedPort["EDP.TERMIN"].Value = terminationList.Text;
		}

		void triggerList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			m_selectedPort["EDP.TRIGGER"].Value = triggerList.Text;
			// Reloads because the trigger decides which baud rates are offered and may force the
			// baud value.
			LoadData();
		}

		void typeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading || m_selectedPort == null)
			{
				return;
			}
			m_selectedPort["EDP.TYPE"].Value = typeList.Text;
		}
		#endregion

		#region Private fields

		/// <summary>
		/// True only while LoadData runs. Every change handler returns early while it is set.
		/// </summary>
		bool m_isLoading;
		/// <summary>
		/// Null until a port is chosen in the list view. Handlers, sync and the preset button all
		/// check for null.
		/// </summary>
		CommPort m_selectedPort;

		#endregion

		#region  Windows Designer Form Code

		#region Designer variables

		IContainer components;

		#endregion

		#region Designer Code
		/// <summary>
		/// Exists only while a text view is shown; it is null in the graphics view.
		/// </summary>
		RichTextBox m_rtfTextView;
		internal Panel Panel1;
		ErrorProvider ErrorProvider1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal TabControl tabSections;
		internal TabPage TabPage1;
		internal Splitter splVSplitter;
		Panel panel3;
		internal ListView lvwPorts;
		ImageList imageList1;
		Label baudRateLabel;
		ListBox baudRateList;
		Label dataBitsLabel;
		ListBox dataBitsList;
		Label stopBitsLabel;
		ListBox stopBitsList;
		Label label4;
		ListBox terminationList;
		CheckBox commandEcho;
		Label label9;
		TextBox eolDelay;
		Label label5;
		ListBox triggerList;
		ListBox typeList;
		Label typeLabel;
		ListBox printMessageList;
		Label printMessageLabel;
		CheckBox responseCheckBox;
		Button button_SetPortIO;

		/// <summary>
		/// InitializeComponent must run first, because the settings and port-list steps use its
		/// controls. LoadPortsList comes last, after m_commPorts is assigned.
		/// </summary>
		public CommControl(CommPortCollection commPortCollection)
		{
			InitializeComponent();
			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
			m_commPorts = commPortCollection;
			LoadPortsList();
		}

		/// <summary>
		/// Builds the layout and wires each control's change event to its handler above.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "printMessage")]
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EVTADOR.Revolution.rev882is.v2.Communications.CommControl));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.Panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabSections = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.button_SetPortIO = new System.Windows.Forms.Button();
			this.responseCheckBox = new System.Windows.Forms.CheckBox();
			this.printMessageList = new System.Windows.Forms.ListBox();
			this.printMessageLabel = new System.Windows.Forms.Label();
			this.typeList = new System.Windows.Forms.ListBox();
			this.typeLabel = new System.Windows.Forms.Label();
			this.triggerList = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.eolDelay = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.commandEcho = new System.Windows.Forms.CheckBox();
			this.terminationList = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.stopBitsList = new System.Windows.Forms.ListBox();
			this.stopBitsLabel = new System.Windows.Forms.Label();
			this.dataBitsList = new System.Windows.Forms.ListBox();
			this.dataBitsLabel = new System.Windows.Forms.Label();
			this.baudRateLabel = new System.Windows.Forms.Label();
			this.baudRateList = new System.Windows.Forms.ListBox();
			this.splVSplitter = new System.Windows.Forms.Splitter();
			this.lvwPorts = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
			this.Panel2.SuspendLayout();
			this.panel3.SuspendLayout();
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
			this.Panel1.Size = new System.Drawing.Size(712, 36);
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
			this.lblTitle.Size = new System.Drawing.Size(712, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Communications";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ErrorProvider1
			// 
			this.ErrorProvider1.ContainerControl = this;
			// 
			// Panel2
			// 
			this.Panel2.AutoScroll = true;
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel2.Controls.Add(this.panel3);
			this.Panel2.Controls.Add(this.splVSplitter);
			this.Panel2.Controls.Add(this.lvwPorts);
			this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Panel2.Location = new System.Drawing.Point(0, 36);
			this.Panel2.Name = "Panel2";
			this.Panel2.Padding = new System.Windows.Forms.Padding(4);
			this.Panel2.Size = new System.Drawing.Size(712, 508);
			this.Panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.Controls.Add(this.tabSections);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(173, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(531, 496);
			this.panel3.TabIndex = 3;
			// 
			// tabSections
			// 
			this.tabSections.Controls.Add(this.TabPage1);
			this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
			this.tabSections.Location = new System.Drawing.Point(3, 3);
			this.tabSections.Name = "tabSections";
			this.tabSections.SelectedIndex = 0;
			this.tabSections.Size = new System.Drawing.Size(498, 437);
			this.tabSections.TabIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.Color.Transparent;
			this.TabPage1.Controls.Add(this.button_SetPortIO);
			this.TabPage1.Controls.Add(this.responseCheckBox);
			this.TabPage1.Controls.Add(this.printMessageList);
			this.TabPage1.Controls.Add(this.printMessageLabel);
			this.TabPage1.Controls.Add(this.typeList);
			this.TabPage1.Controls.Add(this.typeLabel);
			this.TabPage1.Controls.Add(this.triggerList);
			this.TabPage1.Controls.Add(this.label5);
			this.TabPage1.Controls.Add(this.eolDelay);
			this.TabPage1.Controls.Add(this.label9);
			this.TabPage1.Controls.Add(this.commandEcho);
			this.TabPage1.Controls.Add(this.terminationList);
			this.TabPage1.Controls.Add(this.label4);
			this.TabPage1.Controls.Add(this.stopBitsList);
			this.TabPage1.Controls.Add(this.stopBitsLabel);
			this.TabPage1.Controls.Add(this.dataBitsList);
			this.TabPage1.Controls.Add(this.dataBitsLabel);
			this.TabPage1.Controls.Add(this.baudRateLabel);
			this.TabPage1.Controls.Add(this.baudRateList);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(490, 411);
			this.TabPage1.TabIndex = 2;
			this.TabPage1.Text = "General";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// button_SetPortIO
			// 
			this.button_SetPortIO.Location = new System.Drawing.Point(34, 357);
			this.button_SetPortIO.Name = "button_SetPortIO";
			this.button_SetPortIO.Size = new System.Drawing.Size(176, 29);
			this.button_SetPortIO.TabIndex = 20;
			this.button_SetPortIO.Text = "Set Port to IO Module Settings";
			this.button_SetPortIO.UseVisualStyleBackColor = true;
			this.button_SetPortIO.Click += new System.EventHandler(button_SetPortIO_Click);
			// 
			// responseCheckBox
			// 
			this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.responseCheckBox.Location = new System.Drawing.Point(34, 323);
			this.responseCheckBox.Name = "responseCheckBox";
			this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
			this.responseCheckBox.TabIndex = 11;
			this.responseCheckBox.Text = "Command Response";
			this.responseCheckBox.UseVisualStyleBackColor = false;
			this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
			// 
			// printMessageList
			// 
			this.printMessageList.Location = new System.Drawing.Point(34, 134);
			this.printMessageList.Name = "printMessageList";
			this.printMessageList.Size = new System.Drawing.Size(176, 30);
			this.printMessageList.TabIndex = 19;
			this.printMessageList.SelectedIndexChanged += new System.EventHandler(this.printMessageList_SelectedIndexChanged);
			// 
			// printMessageLabel
			// 
			this.printMessageLabel.BackColor = System.Drawing.Color.Transparent;
			this.printMessageLabel.Location = new System.Drawing.Point(34, 117);
			this.printMessageLabel.Name = "printMessageLabel";
			this.printMessageLabel.Size = new System.Drawing.Size(176, 16);
			this.printMessageLabel.TabIndex = 18;
			this.printMessageLabel.Text = "Print Message";
			// 
			// typeList
			// 
			this.typeList.Location = new System.Drawing.Point(253, 296);
			this.typeList.Name = "typeList";
			this.typeList.Size = new System.Drawing.Size(176, 30);
			this.typeList.TabIndex = 15;
			this.typeList.SelectedIndexChanged += new System.EventHandler(this.typeList_SelectedIndexChanged);
			// 
			// typeLabel
			// 
			this.typeLabel.BackColor = System.Drawing.Color.Transparent;
			this.typeLabel.Location = new System.Drawing.Point(253, 279);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(176, 16);
			this.typeLabel.TabIndex = 14;
			this.typeLabel.Text = "Type";
			// 
			// triggerList
			// 
			this.triggerList.Location = new System.Drawing.Point(34, 26);
			this.triggerList.Name = "triggerList";
			this.triggerList.Size = new System.Drawing.Size(176, 82);
			this.triggerList.TabIndex = 13;
			this.triggerList.SelectedIndexChanged += new System.EventHandler(this.triggerList_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(34, 9);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Trigger";
			// 
			// eolDelay
			// 
			this.eolDelay.Location = new System.Drawing.Point(34, 252);
			this.eolDelay.Name = "eolDelay";
			this.eolDelay.Size = new System.Drawing.Size(176, 21);
			this.eolDelay.TabIndex = 9;
			this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
			this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Location = new System.Drawing.Point(34, 235);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(176, 16);
			this.label9.TabIndex = 8;
			this.label9.Text = "End of Line Delay (EOL)";
			// 
			// commandEcho
			// 
			this.commandEcho.BackColor = System.Drawing.Color.Transparent;
			this.commandEcho.Location = new System.Drawing.Point(34, 292);
			this.commandEcho.Name = "commandEcho";
			this.commandEcho.Size = new System.Drawing.Size(176, 16);
			this.commandEcho.TabIndex = 10;
			this.commandEcho.Text = "Command Echo";
			this.commandEcho.UseVisualStyleBackColor = false;
			this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
			// 
			// terminationList
			// 
			this.terminationList.Location = new System.Drawing.Point(34, 194);
			this.terminationList.Name = "terminationList";
			this.terminationList.Size = new System.Drawing.Size(176, 30);
			this.terminationList.TabIndex = 7;
			this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(34, 177);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(176, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Line Termination";
			// 
			// stopBitsList
			// 
			this.stopBitsList.Location = new System.Drawing.Point(253, 240);
			this.stopBitsList.Name = "stopBitsList";
			this.stopBitsList.Size = new System.Drawing.Size(176, 30);
			this.stopBitsList.TabIndex = 5;
			this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
			// 
			// stopBitsLabel
			// 
			this.stopBitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.stopBitsLabel.Location = new System.Drawing.Point(253, 223);
			this.stopBitsLabel.Name = "stopBitsLabel";
			this.stopBitsLabel.Size = new System.Drawing.Size(176, 16);
			this.stopBitsLabel.TabIndex = 4;
			this.stopBitsLabel.Text = "Stop Bits";
			// 
			// dataBitsList
			// 
			this.dataBitsList.Location = new System.Drawing.Point(253, 172);
			this.dataBitsList.Name = "dataBitsList";
			this.dataBitsList.Size = new System.Drawing.Size(176, 43);
			this.dataBitsList.TabIndex = 3;
			this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
			// 
			// dataBitsLabel
			// 
			this.dataBitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.dataBitsLabel.Location = new System.Drawing.Point(253, 155);
			this.dataBitsLabel.Name = "dataBitsLabel";
			this.dataBitsLabel.Size = new System.Drawing.Size(176, 16);
			this.dataBitsLabel.TabIndex = 2;
			this.dataBitsLabel.Text = "Data Bits / Parity";
			// 
			// baudRateLabel
			// 
			this.baudRateLabel.BackColor = System.Drawing.Color.Transparent;
			this.baudRateLabel.Location = new System.Drawing.Point(253, 9);
			this.baudRateLabel.Name = "baudRateLabel";
			this.baudRateLabel.Size = new System.Drawing.Size(176, 16);
			this.baudRateLabel.TabIndex = 0;
			this.baudRateLabel.Text = "Baud Rate";
			// 
			// baudRateList
			// 
			this.baudRateList.Location = new System.Drawing.Point(253, 26);
			this.baudRateList.Name = "baudRateList";
			this.baudRateList.Size = new System.Drawing.Size(176, 121);
			this.baudRateList.TabIndex = 1;
			this.baudRateList.SelectedIndexChanged += new System.EventHandler(this.baudRateList_SelectedIndexChanged);
			// 
			// splVSplitter
			// 
			this.splVSplitter.Location = new System.Drawing.Point(167, 4);
			this.splVSplitter.Name = "splVSplitter";
			this.splVSplitter.Size = new System.Drawing.Size(6, 496);
			this.splVSplitter.TabIndex = 2;
			this.splVSplitter.TabStop = false;
			// 
			// lvwPorts
			// 
			this.lvwPorts.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwPorts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwPorts.HideSelection = false;
			this.lvwPorts.Location = new System.Drawing.Point(4, 4);
			this.lvwPorts.Name = "lvwPorts";
			this.lvwPorts.Size = new System.Drawing.Size(163, 496);
			this.lvwPorts.SmallImageList = this.imageList1;
			this.lvwPorts.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwPorts.TabIndex = 1;
			this.lvwPorts.UseCompatibleStateImageBehavior = false;
			this.lvwPorts.View = System.Windows.Forms.View.List;
			this.lvwPorts.SelectedIndexChanged += new System.EventHandler(this.lvwPorts_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// CommControl
			// 
			this.Controls.Add(this.Panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "CommControl";
			this.Size = new System.Drawing.Size(712, 544);
			this.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
			this.Panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabSections.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unsubscribing stops the settings object's event from keeping a reference to this
		/// disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_settings.SettingsChanged -= SettingsChanged;
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
