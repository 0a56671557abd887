/*
 * Lets the user view and edit the USB port settings held by an indicator's UsbPort. The
 * constructor builds the designer controls, applies the title theme, fills the two list boxes from
 * their commands' parameter lists, and then selects and sets every control from the port's current
 * values. Control events write user edits back into the port's commands. The m_isLoading flag
 * stops the control changes made while loading from being written back. Sync, reload, print and
 * the text view all go to the same port object. After pulling from the indicator or reloading
 * defaults, LoadData runs again to refresh the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Indicators.cyleDex3.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Communications
{
    /// <summary>
    /// The USB VCP control
    /// </summary>
	public class UsbControl : UserControl, IChildView, IChildSync, IReloadDefaults, IChildPrint, IClipboard
	{
		#region Fields

		/// <summary>
		/// The port whose commands every control reads and writes. It is taken from the indicator
		/// once in the constructor and is not replaced.
		/// </summary>
		private readonly UsbPort m_usbPort;

		/// <summary>Root folder for app settings</summary>
		private readonly AppSettings m_settings;

		/// <summary>flag to signal updates to the form are in process</summary>
		private bool m_isLoading;

		/// <summary>
		/// a RichTextBox to display the text of the Indicator Port.ToString()
		/// </summary>
		private RichTextBox m_rtfTextView;

        #region Fields

		/// <summary>
		/// Owns imageList1 and ErrorProvider1, which are created with this container, so Dispose
		/// releases them through it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private Panel panel2;
		private TabPage tabPage1;
		private TabControl tabSections;
		private ErrorProvider ErrorProvider1;
		private ImageList imageList1;
		private ListBox triggerList;
		private Label label8;
		private CheckBox responseCheckBox;
		private TextBox eolDelay;
		private Label label9;
		private CheckBox commandEcho;
		private ListBox terminationList;
		private Label label4;


		#endregion		

        #region Constructors

		public UsbControl(Indicator indicator)
		{

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Must be set before LoadLists and LoadData, because both index into this port.
			m_usbPort = indicator.UsbPort;
			//appSettings
			m_settings = AppSettings.Create();
            m_settings.SettingsChanged += this.SettingsChanged;
            // Called once by hand, with a null sender, so the title tile takes the current
            // settings without waiting for a change event.
            this.SettingsChanged(null, EventArgs.Empty); // make sure theme is picked up

			// The lists must be filled before LoadData runs. LoadData selects items with
			// FindStringExact, which returns -1 on an empty list and leaves nothing selected.
			this.LoadLists();
            this.LoadData();
		}

		#endregion

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// UsbPort implements GetPrintData explicitly, so it can only be reached through the
			// interface cast.
			IChildPrint printChild = m_usbPort;
			if (printChild != null)
			{
				return printChild.GetPrintData(pc);
			}
			return string.Empty;
		}

		#endregion

		#region IChildSync Members

		/// <summary>
		/// Updates this control's Commander reference with the settings of the indicator
		/// </summary>
		/// <param name="indicatorComm">IIndicatorComm</param>
		/// <returns>bool</returns>
		bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// LoadData sets m_isLoading while it refreshes the controls, so the refresh does not
			// write the values it just fetched back into the port. The method returns true
			// whatever the pull did.
			m_usbPort.GetFromIndicator(indicatorComm, true);

			this.LoadData();
			return true;
		}

		bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
		{
			// The handler passed here returns false for any command it is given.
			return m_usbPort.SendToIndicator(indicatorComm, this.DownloadScreenErrHandler);
		}

		#endregion

		#region IChildView members

		/// <summary>
		/// Form view removes and disposes any text view and shows the tabs. Any other view builds
		/// one RichTextBox holding the port's text. While that box exists, a repeat call does not
		/// refresh its text.
		/// </summary>
		void IChildView.SetView(ChildViewType newView)
		{
			this.SuspendLayout();
			if (newView == ChildViewType.FormView)
			{
				if (m_rtfTextView != null)
				{
					m_rtfTextView.Visible = false;
					// The box is removed from panel2 before it is disposed, and the field is set
					// to null, so the next text view builds a new box with current data.
					panel2.Controls.Remove(m_rtfTextView);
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
					panel2.Controls.Add(m_rtfTextView);

					// The text is a snapshot taken when the box is created. Later changes to the
					// port show only after switching to form view and back.
					string textData = m_usbPort.GetTextViewData();
					m_rtfTextView.Text = textData;
					m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
					m_rtfTextView.Visible = true;	
				}
			}
			this.ResumeLayout(true);
		}

		#endregion

		#region IClipboard members

		void IClipboard.Copy()
		{
			// Each clipboard member acts only when the focused control is a TextBoxBase, such as
			// eolDelay or the text view. The list boxes and check boxes are ignored.
			TextBoxBase textbox = this.ActiveControl as TextBoxBase;
			if (textbox != null && textbox.SelectionLength > 0)
			{
				textbox.Copy();
			}
		}

		void IClipboard.Cut()
		{
			TextBoxBase textbox = this.ActiveControl as TextBoxBase;
			if (textbox != null && textbox.SelectionLength > 0)
			{
				textbox.Cut();
			}
		}

		void IClipboard.Paste()
		{
			TextBoxBase textbox = this.ActiveControl as TextBoxBase;
			if (textbox != null) 
			{
				IDataObject iData = Clipboard.GetDataObject();
				if ( iData != null && iData.GetDataPresent(DataFormats.Text))
				{
					textbox.Paste();
				}
			}
		}

		void IClipboard.Undo()
		{
			TextBoxBase textbox = this.ActiveControl as TextBoxBase;
			if (textbox != null && textbox.CanUndo)
			{
				textbox.Undo();
			}
		}

		bool IClipboard.CanCopy
		{
			get
			{
				TextBoxBase textbox = this.ActiveControl as TextBoxBase;
				return (textbox != null && textbox.SelectionLength > 0);
			}
		}

		bool IClipboard.CanCut
		{
			get
			{
				TextBoxBase textbox = this.ActiveControl as TextBoxBase;
				return (textbox != null && textbox.SelectionLength > 0);
			}
		}

		bool IClipboard.CanPaste
		{
			get
			{
				// Unlike Paste, this checks only the clipboard format and not which control is
				// active.
				IDataObject iData = Clipboard.GetDataObject();
				return (iData != null && iData.GetDataPresent(DataFormats.Text));
			}
		}

		bool IClipboard.CanUndo
		{
			get
			{
				TextBoxBase textbox = this.ActiveControl as TextBoxBase;
				return ( textbox != null && textbox.CanUndo);
			}
		}
		#endregion

		#region IReloadDefaults members
		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_usbPort).ReloadDefaults();
			// The port resets its own values first, so the controls are then refreshed from the
			// defaults.
			this.LoadData();
		}
		#endregion

		private bool DownloadScreenErrHandler(string command)
		{
			return false;
		}

		/// <summary>
		/// Throws ApplicationException for any ListControl that is neither a ListBox nor a
		/// ComboBox. BeginUpdate and EndUpdate keep the control from repainting once per added
		/// item.
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			ListBox lbox = listControl as ListBox;
			if (lbox != null) 
			{
				lbox.BeginUpdate();
				lbox.Items.Clear();
				lbox.Items.AddRange(command.ParameterList.HumanReadableArray);
				lbox.EndUpdate();
			}
			else
			{
				ComboBox cbox = listControl as ComboBox;
				if (cbox != null) 
				{
					cbox.BeginUpdate();
					cbox.Items.Clear();
					cbox.Items.AddRange(command.ParameterList.HumanReadableArray);
					cbox.EndUpdate();
				}
				else
				{
					throw new System.ApplicationException("Control type must be a listbox or combobox");
				}
			}
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			// Subscribed in the constructor and unsubscribed in Dispose.
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
		{
			if (!m_isLoading && m_usbPort != null && box != null) 
			{
				// The cast throws if the command under this key is not a SerialCommandList.
				SerialCommandList command = (SerialCommandList)m_usbPort[parameter];
				// The check state is mapped to "ON" or "OFF" and stored in its human-readable
				// form. LoadData later reads MachineValue and compares it to "ON" without regard
				// to case.
				command.Value = command.ParameterList.GetHumanReadable(box.Checked ? "ON" : "OFF");
			}
		}

		/// <summary>
		/// Handle list/combo changes by setting the command's value to the
		/// selected text of the control.
		/// </summary>
		/// <param name="control">ListControl that has changed</param>
		/// <param name="command">Iq3Command of the control</param>
		private void HandleListControlIndexChange(ListControl control, string command)
		{
			if (!m_isLoading && m_usbPort != null && control != null) 
			{
                // Stores the selected item's text, which is one of the HumanReadableArray strings
                // loaded by LoadList.
                m_usbPort[command].Value = control.Text;
            }
		}

		/// <summary>
		/// Handle changes to a text box that has "integer" input
		/// </summary>
		/// <param name="box">TextBox</param>
		/// <param name="command">Iq3Command</param>
		private void HandleIntegerTextChanged(TextBox box, string command)
		{
			if (!m_isLoading && m_usbPort != null && box != null)
			{
				try 
				{
					// Runs on every keystroke. "12" stores 12 and clears the error. Text such as
					// "", "1x" or a number beyond the int range throws, so the command keeps its
					// old value and the error icon appears on the left.
					m_usbPort[command].Value = int.Parse(box.Text, System.Globalization.CultureInfo.CurrentCulture);
					ErrorProvider1.SetError(box, string.Empty);
				}
				catch(Exception)
				{
					ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
					ErrorProvider1.SetError(box, "Invalid Value");
				}
			}
		}

		/// <summary>
		/// Handles a leave event when the input checking was not done due to the
		/// model where individual modifications are allowed. But the original
		/// value should be put back if the user has entered errant data, and the
		/// data leaves the text box.
		/// </summary>
		/// <param name="box">TextBox</param>
		/// <param name="command">Iq3Command</param>
		private void HandleValueLeave(TextBox box, string command)
		{
			if (!m_isLoading && m_usbPort != null && box != null)
			{
				// Puts the stored value back into the box. For example, with 12 stored and "1x"
				// typed, leaving shows 12 again. Setting Text raises TextChanged, which re-parses
				// "12" and stores the same value.
				box.Text = m_usbPort[command].ToString(System.Globalization.CultureInfo.CurrentCulture);
				ErrorProvider1.SetError(box, string.Empty);
			}
		}

		#endregion
     
        #region Private methods

		private void LoadData()
        {
            // Assigning SelectedIndex, Text and Checked below raises the change events. This flag
            // makes their handlers skip writing back into the port.
            m_isLoading = true;

			// If the stored value is not an item in the list, FindStringExact returns -1 and the
			// selection is cleared.
			triggerList.SelectedIndex = triggerList.FindStringExact(m_usbPort[UsbPort.USB_TRIGGER_COMMAND].ToString());
            terminationList.SelectedIndex = terminationList.FindStringExact(m_usbPort[UsbPort.USB_TERMINATION_COMMAND].ToString());
            eolDelay.Text = m_usbPort[UsbPort.USB_EOL_DELAY_COMMAND].ToString(System.Globalization.CultureInfo.CurrentCulture);
			// Only a MachineValue equal to "ON", in any letter case, checks the box. Any other
			// value leaves it unchecked.
			commandEcho.Checked = String.Compare(((SerialCommandList)m_usbPort[UsbPort.USB_ECHO_COMMAND]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0; 
			responseCheckBox.Checked = String.Compare(((SerialCommandList)m_usbPort[UsbPort.USB_RESPONSE_COMMAND]).MachineValue, "ON", true, System.Globalization.CultureInfo.InvariantCulture) == 0; 
		
			m_isLoading = false;
		}

		private void LoadLists()
		{
			// Clearing the items can raise SelectedIndexChanged, so the flag suppresses write-back
			// here as well.
			m_isLoading = true;

			// get all the commands from the USB port to load
			LoadList(triggerList, (SerialCommandList)m_usbPort[UsbPort.USB_TRIGGER_COMMAND]); 
			LoadList(terminationList, (SerialCommandList)m_usbPort[UsbPort.USB_TERMINATION_COMMAND]); 
			
			m_isLoading = false;
		}

		#endregion

		#region Event handlers

		private void triggerList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, UsbPort.USB_TRIGGER_COMMAND);
		}

		private void commandEcho_CheckedChanged(object sender, System.EventArgs e)
		{
			HandleCheckBoxChange_ON_OFF(sender as CheckBox, UsbPort.USB_ECHO_COMMAND);
		}

		private void responseCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			HandleCheckBoxChange_ON_OFF(sender as CheckBox, UsbPort.USB_RESPONSE_COMMAND);
		}

		private void terminationList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleListControlIndexChange(sender as ListControl, UsbPort.USB_TERMINATION_COMMAND);
        }

		/// <summary>
		/// TextChanged passes partial input to HandleIntegerTextChanged as it is typed.
		/// eolDelay_Leave then restores the last value that parsed.
		/// </summary>
		private void eolDelay_TextChanged(object sender, System.EventArgs e)
		{
			HandleIntegerTextChanged(sender as TextBox, UsbPort.USB_EOL_DELAY_COMMAND);
		}

		private void eolDelay_Leave(object sender, System.EventArgs e)
		{
			HandleValueLeave(sender as TextBox, UsbPort.USB_EOL_DELAY_COMMAND);
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsbControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.triggerList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.responseCheckBox = new System.Windows.Forms.CheckBox();
            this.eolDelay = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.commandEcho = new System.Windows.Forms.CheckBox();
            this.terminationList = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage1.SuspendLayout();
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
            this.Panel1.Size = new System.Drawing.Size(512, 36);
            this.Panel1.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(512, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "USB Virtual Communications Port";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.tabSections);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 436);
            this.panel2.TabIndex = 2;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.tabPage1);
            this.tabSections.Location = new System.Drawing.Point(2, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.triggerList);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.responseCheckBox);
            this.tabPage1.Controls.Add(this.eolDelay);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.commandEcho);
            this.tabPage1.Controls.Add(this.terminationList);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(476, 394);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "USB VCP Port Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // triggerList
            // 
            this.triggerList.Location = new System.Drawing.Point(20, 37);
            this.triggerList.Name = "triggerList";
            this.triggerList.Size = new System.Drawing.Size(176, 30);
            this.triggerList.TabIndex = 30;
            this.triggerList.SelectedIndexChanged += new System.EventHandler(this.triggerList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(20, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 31;
            this.label8.Text = "Trigger";
            // 
            // responseCheckBox
            // 
            this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.responseCheckBox.Location = new System.Drawing.Point(263, 108);
            this.responseCheckBox.Name = "responseCheckBox";
            this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
            this.responseCheckBox.TabIndex = 29;
            this.responseCheckBox.Text = "Enable Response";
            this.responseCheckBox.UseVisualStyleBackColor = false;
            this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
            // 
            // eolDelay
            // 
            this.eolDelay.Location = new System.Drawing.Point(20, 93);
            this.eolDelay.Name = "eolDelay";
            this.eolDelay.Size = new System.Drawing.Size(176, 21);
            this.eolDelay.TabIndex = 27;
            this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
            this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(20, 76);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(228, 16);
            this.label9.TabIndex = 26;
            this.label9.Text = "End of Line Delay (0-255 in 0.1 sec intervals)";
            // 
            // commandEcho
            // 
            this.commandEcho.BackColor = System.Drawing.Color.Transparent;
            this.commandEcho.Location = new System.Drawing.Point(263, 85);
            this.commandEcho.Name = "commandEcho";
            this.commandEcho.Size = new System.Drawing.Size(176, 16);
            this.commandEcho.TabIndex = 28;
            this.commandEcho.Text = "Enable Echo";
            this.commandEcho.UseVisualStyleBackColor = false;
            this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
            // 
            // terminationList
            // 
            this.terminationList.Location = new System.Drawing.Point(264, 37);
            this.terminationList.Name = "terminationList";
            this.terminationList.Size = new System.Drawing.Size(176, 30);
            this.terminationList.TabIndex = 25;
            this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(263, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 16);
            this.label4.TabIndex = 24;
            this.label4.Text = "Outgoing Line Termination";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Red;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // UsbControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UsbControl";
            this.Size = new System.Drawing.Size(512, 472);
            this.Panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Do cleanup of objects
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only on explicit disposal is the SettingsChanged handler detached, so the settings
			// object stops calling into this control.
			if (disposing)
			{
				// cleanup the object
                m_settings.SettingsChanged -= this.SettingsChanged;

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);	
		}

    }
}
