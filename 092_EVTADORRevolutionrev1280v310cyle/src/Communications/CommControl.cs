/*
 * Shows and edits the serial-port settings held by an indicator's port collection. The constructor
 * builds the controls, follows application settings for the title tile, and fills the port list.
 * Picking a port sets m_selectedPort, and LoadData copies that port's commands into the editors.
 * Each editor's change handler writes back into the same port, but only when m_isLoading is false,
 * so values pushed by LoadData are never written back. The sync, print, clipboard, defaults and
 * view interfaces let the hosting shell drive the control without knowing its layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Properties;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Communications
{
   /// <summary>
   /// Every interface member is implemented explicitly, so the host reaches them only through an
   /// interface reference, never through a CommControl variable.
   /// </summary>
   public class CommControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
   {
      /// <summary>
      /// Set once from the indicator and never replaced; it feeds the port list, the text view and
      /// printing, and GetCommPort looks ports up in it by suffix.
      /// </summary>
      private readonly CommPortCollection m_commPorts;
      private readonly AppSettings m_settings;
      /// <summary>
      /// Raised by LoadData while it sets SelectedIndex, Text and Checked in code, which fires the
      /// same change events as user edits; every Handle* method checks it first.
      /// </summary>
      private bool m_isLoading = false;
      /// <summary>
      /// Stays null until lvwPorts_SelectedIndexChanged resolves a list item's Tag through
      /// m_commPorts; the sync and edit paths test it before use.
      /// </summary>
      private CommPort m_selectedPort;

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.RichTextBox m_rtfTextView;
      internal System.Windows.Forms.Panel Panel1;
      private System.Windows.Forms.ErrorProvider ErrorProvider1;
      internal System.Windows.Forms.Panel Panel2;
      internal TileLabel lblTitle;
      internal System.Windows.Forms.TabControl tabSections;
      internal System.Windows.Forms.TabPage TabPage1;
      internal System.Windows.Forms.Splitter splVSplitter;
      private System.Windows.Forms.Panel panel3;
      internal System.Windows.Forms.ListView lvwPorts;
      private System.Windows.Forms.ImageList imageList1;
      private System.Windows.Forms.Label lbl_PortMessage;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.TextBox tb_RSPDLY;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.ListBox duplexListBox;
      private System.Windows.Forms.Label duplexLabel;
      private System.Windows.Forms.ListBox portTypeList;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.ListBox triggerList;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.CheckBox responseCheckBox;
      private System.Windows.Forms.TextBox addressTextBox;
      private System.Windows.Forms.Label addressLabel;
      private System.Windows.Forms.TextBox eolDelay;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.CheckBox commandEcho;
      private System.Windows.Forms.ListBox terminationList;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.ListBox stopBitsList;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.ListBox dataBitsList;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ListBox baudRateList;

      #region Constructors

      /// <summary>
      /// InitializeComponent must run first, because the following lines use lblTitle and lvwPorts,
      /// which it creates.
      /// </summary>
      public CommControl(Indicator indicator)
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         m_settings = AppSettings.Create();
         // Dispose removes this subscription again so the settings object stops calling into a
         // disposed control.
         m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
         lblTitle.TileImage = m_settings.TileBackgrounds;
         lblTitle.TileImageIndex = m_settings.TileImageIndex;

         m_commPorts = indicator.CommPorts;
         // Builds the list from the collection taken from the indicator on the line above, and
         // marks the port #1 entry as selected.
         LoadPortsList();
      }
      #endregion

      #region Private Methods

      /// <summary>
      /// Returns false for every command; SendToIndicator receives it as its per-command callback.
      /// </summary>
      private bool DownloadScreenErrHandler(string command)
      {
         return false;
      }

      #endregion // Private Methods

      #region IChildPrint Members
      string IChildPrint.GetPrintData(IPrintController pc)
      {
         // Forwards to the whole collection's IChildPrint, so printed output covers every port and
         // not just the selected one.
         return ((IChildPrint)m_commPorts).GetPrintData(pc);
      }
      #endregion

      #region IChildSync Members
      bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
      {
         if (m_selectedPort != null)
         {
            // Reads only the selected port, then reloads the editors so they show what came back.
            bool result = m_selectedPort.GetFromIndicator(indicatorComm, true);
            LoadData();
            return result;
         }

         return false;
      }

      bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
      {
         // With no port selected, nothing is sent and the result is false.
         if (m_selectedPort != null)
            return m_selectedPort.SendToIndicator(indicatorComm, new Func<string, bool>(DownloadScreenErrHandler));

         return false;
      }
      #endregion

      #region IChildView Members

      /// <summary>
      /// Static mode shows the editors and discards any text view. Any other mode hides the editors
      /// and builds the text view, but only if none exists yet, so calling it twice keeps the text
      /// captured on the first switch.
      /// </summary>
      void IChildView.SetView(ChildViewType newView)
      {
         this.SuspendLayout();

         if (newView == ChildViewType.Static)
         {
            if (m_rtfTextView != null)
            {
               m_rtfTextView.Visible = false;
               this.Panel2.Controls.Remove(this.m_rtfTextView);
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

               m_rtfTextView = new RichTextBox();
               m_rtfTextView.Dock = DockStyle.Fill;
               m_rtfTextView.BorderStyle = BorderStyle.None;
               Panel2.Controls.Add(m_rtfTextView);

               System.Text.StringBuilder sb = new System.Text.StringBuilder();

               // The text is built from all ports in the collection when the view is created.
               sb.Append(m_commPorts.GetTextViewData());

               m_rtfTextView.Text = sb.ToString();
               m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
               m_rtfTextView.Visible = true;
            }
         }

         // Passing true runs a layout pass at once, so the docked text box or the restored editors
         // get their sizes right away.
         this.ResumeLayout(true);
      }

      #endregion // IChildView Members

      #region IClipboard Members

      void IClipboard.Copy()
      {
         // Copy and Cut act only when the focused control is a text box with a non-empty
         // selection; CanCopy and CanCut apply the same test.
         if (this.ActiveControl is TextBoxBase)
         {
            TextBoxBase theBox = (TextBoxBase)this.ActiveControl;

            if (theBox.SelectionLength > 0)
               theBox.Copy();
         }
      }

      bool IClipboard.CanCopy
      {
         get
         {
            TextBoxBase theBox = this.ActiveControl as TextBoxBase;

            return (theBox != null && theBox.SelectionLength > 0);
         }
      }

      void IClipboard.Cut()
      {
         if (this.ActiveControl is TextBoxBase)
         {
            TextBoxBase theBox = (TextBoxBase)this.ActiveControl;

            if (theBox.SelectionLength > 0)
               theBox.Cut();
         }
      }

      bool IClipboard.CanCut
      {
         get
         {
            TextBoxBase theBox = this.ActiveControl as TextBoxBase;

            return (theBox != null && theBox.SelectionLength > 0);
         }
      }

      void IClipboard.Paste()
      {
         // Pastes only into a focused text box and only when the clipboard holds text.
         if (this.ActiveControl is TextBoxBase && System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
         {
            ((TextBoxBase)this.ActiveControl).Paste();
         }
      }

      bool IClipboard.CanPaste
      {
         get
         {
            IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();

            // Checks only the clipboard's content, not which control has focus.
            return (data != null && data.GetDataPresent(DataFormats.Text));
         }
      }

      void IClipboard.Undo()
      {
         if (this.ActiveControl is TextBoxBase)
         {
            TextBoxBase theBox = (TextBoxBase)this.ActiveControl;

            if (theBox.CanUndo)
               theBox.Undo();
         }
      }

      bool IClipboard.CanUndo
      {
         get
         {
            TextBoxBase theBox = this.ActiveControl as TextBoxBase;

            return (theBox != null && theBox.CanUndo);
         }
      }

      #endregion // IClipboard Members

      #region IReloadDefaults
      /// <summary>
      /// The selected port resets its own values, then LoadData refreshes the editors so they show
      /// those defaults.
      /// </summary>
      void IReloadDefaults.ReloadDefaults()
      {
         ((IReloadDefaults)m_selectedPort).ReloadDefaults();
         LoadData();
      }
      #endregion

      #region Private Methods

      /// <summary>
      /// Fills a ListBox or ComboBox with the human-readable choices of a list command, inside
      /// BeginUpdate/EndUpdate so the list redraws once rather than once per item. Any other
      /// ListControl type throws ApplicationException.
      /// </summary>
      private void LoadListControl(ListControl listControl, SerialCommandList command)
      {
         ListBox listBox = listControl as ListBox;

         if (listBox != null)
         {
            listBox.BeginUpdate();
            listBox.Items.Clear();
            listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
            listBox.EndUpdate();
         }
         else if (listControl is ComboBox)
         {
            var comboBox = (ComboBox)listControl;

            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
            comboBox.EndUpdate();
         }
         else 
            throw new ApplicationException("Control type must be a listbox or combobox");
      }

      /// <summary>
      /// Keeps the title's tile background in step with the application settings after
      /// construction.
      /// </summary>
      private void SettingsChanged(object sender, EventArgs e)
      {
         lblTitle.TileImage = m_settings.TileBackgrounds;
         lblTitle.TileImageIndex = m_settings.TileImageIndex;
      }

      /// <summary>
      /// A box maps to the machine values "ON" and "OFF". For example, checking it looks up the
      /// human-readable form of "ON" and stores that as the command's Value. The sender arrives
      /// through an as-cast, so a null box is skipped, as it is during loading or with no port
      /// selected.
      /// </summary>
      private void HandleCheckBoxChange_ON_OFF(CheckBox box, string parameter)
      {
         if (!m_isLoading && m_selectedPort != null && box != null)
         {
            SerialCommandList com = (SerialCommandList)m_selectedPort[parameter];
            com.Value = com.ParameterList.GetHumanReadable((box.Checked) ? "ON" : "OFF");
         }
      }

      private void HandleListControlIndexChange(ListControl control, string command)
      {
         if (!m_isLoading && m_selectedPort != null && control != null)
         {
            // Stores the selected item's display text. LoadData reverses this with FindStringExact
            // on the command's ToString(), so both directions work through the human-readable
            // text.
            m_selectedPort[command].Value = control.Text;
         }         
      }

      /// <summary>
      /// Runs on every keystroke and parses the text with the current culture. On success it stores
      /// the number and clears the error icon. Empty text, letters or an out-of-range number make
      /// Parse throw, which shows "Invalid Value" beside the box, and the command keeps its last
      /// good value. For example, "12" stores 12, and "12a" leaves 12 and shows the icon.
      /// </summary>
      private void HandleIntegerTextChanged(TextBox box, string command)
      {
         if (!m_isLoading && m_selectedPort != null && box != null)
         {
            try
            {
               m_selectedPort[command].Value = int.Parse(box.Text, CultureInfo.CurrentCulture);
               ErrorProvider1.SetError(box, String.Empty);
            }
            catch (Exception)
            {
               ErrorProvider1.SetIconAlignment(box, ErrorIconAlignment.MiddleLeft);
               ErrorProvider1.SetError(box, "Invalid Value");
            }
         }
      }

      /// <summary>
      /// On leaving the box, the text is replaced with the stored value, so invalid text is
      /// dropped. For example, if "12a" was typed, the box shows 12 again and the error clears.
      /// </summary>
      private void HandleValueLeave(TextBox box, string command)
      {
         if (!m_isLoading && m_selectedPort != null && box != null)
         {
            box.Text = m_selectedPort[command].ToString(CultureInfo.CurrentCulture);
            ErrorProvider1.SetError(box, string.Empty);
         }
      }

      /// <summary>
      /// With no port selected, the flag is still raised and lowered but no control changes.
      /// </summary>
      private void LoadData()
      {
         m_isLoading = true;

         if (m_selectedPort != null)
         {
            // For example, suffix "#2" gives the tab text "Port #2".
            TabPage1.Text = "Port " + m_selectedPort.CommandSuffix;

            LoadListControl(this.baudRateList, (SerialCommandList)m_selectedPort["IQ3.EDP.BAUD"]);
            // FindStringExact returns -1 when the stored text is not among the choices, which
            // leaves the list with no selection.
            this.baudRateList.SelectedIndex = this.baudRateList.FindStringExact(m_selectedPort["IQ3.EDP.BAUD"].ToString());

            LoadListControl(this.dataBitsList, (SerialCommandList)m_selectedPort["IQ3.EDP.BITS"]);
            this.dataBitsList.SelectedIndex = this.dataBitsList.FindStringExact(m_selectedPort["IQ3.EDP.BITS"].ToString());

            LoadListControl(this.triggerList, (SerialCommandList)m_selectedPort["IQ3.EDP.TRIGGER"]);
            this.triggerList.SelectedIndex = this.triggerList.FindStringExact(m_selectedPort["IQ3.EDP.TRIGGER"].ToString());

            LoadListControl(this.portTypeList, (SerialCommandList)m_selectedPort["IQ3.EDP.TYPE"]);
            this.portTypeList.SelectedIndex = this.portTypeList.FindStringExact(m_selectedPort["IQ3.EDP.TYPE"].ToString());

            LoadListControl(this.stopBitsList, (SerialCommandList)m_selectedPort["IQ3.EDP.STOPBITS"]);
            this.stopBitsList.SelectedIndex = this.stopBitsList.FindStringExact(m_selectedPort["IQ3.EDP.STOPBITS"].ToString());

            LoadListControl(this.terminationList, (SerialCommandList)m_selectedPort["IQ3.EDP.TERMIN"]);
            this.terminationList.SelectedIndex = this.terminationList.FindStringExact(m_selectedPort["IQ3.EDP.TERMIN"].ToString());

            // The text boxes are set while m_isLoading is true, so their TextChanged handlers do
            // not parse the values back.
            this.eolDelay.Text = m_selectedPort["IQ3.EDP.EOLDLY"].ToString(CultureInfo.CurrentCulture);

            // Checked when the machine value equals "ON", compared without regard to case using
            // the invariant culture.
            this.commandEcho.Checked = (String.Compare(((SerialCommandList)m_selectedPort["IQ3.EDP.ECHO"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0);
            this.responseCheckBox.Checked = (String.Compare(((SerialCommandList)m_selectedPort["IQ3.EDP.RESPONSE"]).MachineValue, "ON", true, CultureInfo.InvariantCulture) == 0);
            this.tb_RSPDLY.Text = m_selectedPort["IQ3.EDP.RSPDLY"].ToString(CultureInfo.CurrentCulture);

            // Only ports other than "#1" show the address box and duplex list; "#1" gets them
            // cleared, disabled and hidden.
            if (m_selectedPort.CommandSuffix != "#1")
            {
               this.addressTextBox.Text = ((SerialCommandInt)m_selectedPort["IQ3.EDP.ADDRESS"]).ToString(CultureInfo.CurrentCulture);
               this.addressTextBox.Enabled = true;
               this.addressTextBox.Visible = true;
               this.addressLabel.Visible = true;

               LoadListControl(this.duplexListBox, (SerialCommandList)m_selectedPort["IQ3.EDP.DUPLEX"]);
               this.duplexListBox.SelectedIndex = this.duplexListBox.FindStringExact(m_selectedPort["IQ3.EDP.DUPLEX"].ToString());
               this.duplexListBox.Enabled = true;
               this.duplexListBox.Visible = true;
               this.duplexLabel.Visible = true;
            }
            else
            {
               this.addressTextBox.Clear();
               this.addressTextBox.Enabled = false;
               this.addressTextBox.Visible = false;
               this.addressLabel.Visible = false;

               this.duplexListBox.Items.Clear();
               this.duplexListBox.Enabled = false;
               this.duplexListBox.Visible = false;
               this.duplexLabel.Visible = false;
            }

            // Must run after the address and duplex lines above, because it may disable the
            // controls they just enabled when the trigger is FLDBUS.
            SetParameterViewForTriggerFLDBUS();

            this.lbl_PortMessage.Visible = true;

            // Ports #3 to #6 show their own message from the resources; any other suffix hides the
            // label.
            switch (m_selectedPort.CommandSuffix)
            {
               case "#3":
                  this.lbl_PortMessage.Text = Resources.CommControl_Port3Message;
                  break;
               case "#4":
                  this.lbl_PortMessage.Text = Resources.CommControl_Port4Message;
                  break;
               case "#5":
                  this.lbl_PortMessage.Text = Resources.CommControl_Port5Message;
                  break;
               case "#6":
                  this.lbl_PortMessage.Text = Resources.CommControl_Port6Message;
                  break;
               default:
                  this.lbl_PortMessage.Visible = false;
                  break;
            }
         }

         m_isLoading = false;
      }

      private void responseCheckBox_CheckedChanged(object sender, EventArgs e)
      {
         HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.EDP.RESPONSE");
      }

      private void stopBitsList_SelectedIndexChanged(object sender, EventArgs e)
      {
         HandleListControlIndexChange(sender as ListControl, "IQ3.EDP.STOPBITS");
      }

      private void terminationList_SelectedIndexChanged(object sender, EventArgs e)
      {
         HandleListControlIndexChange(sender as ListControl, "IQ3.EDP.TERMIN");
      }

      public void eolDelay_TextChanged(object sender, EventArgs e)
      {
         HandleIntegerTextChanged(sender as TextBox, "IQ3.EDP.EOLDLY");
      }

      private void eolDelay_Leave(object sender, EventArgs e)
      {
         HandleValueLeave(sender as TextBox, "IQ3.EDP.EOLDLY");
      }

      /// <summary>
      /// Re-evaluates which editors are enabled even while LoadData fills the list, because
      /// SetParameterViewForTriggerFLDBUS reads the trigger stored in the port rather than the
      /// list.
      /// </summary>
      private void inputTypeList_SelectedIndexChanged(object sender, EventArgs e)
      {
         HandleListControlIndexChange(sender as ListControl, "IQ3.EDP.TRIGGER");
         SetParameterViewForTriggerFLDBUS();
      }

      private void portTypeList_SelectedIndexChanged(object sender, EventArgs e)
      {
         HandleListControlIndexChange(sender as ListControl, "IQ3.EDP.TYPE");
      }

      private void duplexListBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         HandleListControlIndexChange(sender as ListControl, "IQ3.EDP.DUPLEX");
      }

      private void addressTextBox_TextChanged(object sender, EventArgs e)
      {
         HandleIntegerTextChanged(sender as TextBox, "IQ3.EDP.ADDRESS");
      }

      private void addressTextBox_Leave(object sender, EventArgs e)
      {
         HandleValueLeave(sender as TextBox, "IQ3.EDP.ADDRESS");
      }

      private void baudRateList_SelectedIndexChanged(object sender, EventArgs e)
      {
         HandleListControlIndexChange(sender as ListControl, "IQ3.EDP.BAUD");
      }

      private void commandEcho_CheckedChanged(object sender, EventArgs e)
      {
         HandleCheckBoxChange_ON_OFF(sender as CheckBox, "IQ3.EDP.ECHO");
      }

      private void dataBitsList_SelectedIndexChanged(object sender, EventArgs e)
      {
         HandleListControlIndexChange(sender as ListControl, "IQ3.EDP.BITS");
      }

      private void tb_RSPDLY_TextChanged(object sender, EventArgs e)
      {
         HandleIntegerTextChanged(sender as TextBox, "IQ3.EDP.RSPDLY");
      }

      private void tb_RSPDLY_Leave(object sender, EventArgs e)
      {
         HandleValueLeave(sender as TextBox, "IQ3.EDP.RSPDLY");
      }

      /// <summary>
      /// Adds one item per port, with a caption chosen by suffix; any suffix other than "#1" to
      /// "#5" gets the Port #6 caption. The Tag keeps the suffix so selection can find the port
      /// again, and the designer sets the list to sort ascending.
      /// </summary>
      private void LoadPortsList()
      {
         this.lvwPorts.BeginUpdate();
         try
         {
            // The try/finally makes sure EndUpdate runs even if enumerating the collection throws,
            // so the list does not stay frozen.
            this.lvwPorts.Items.Clear();

            foreach (CommPort port in m_commPorts)
            {
               switch (port.CommandSuffix)
               {
                  case "#1":
                     ListViewItem item1 = new ListViewItem("Port #1 (RS232)", 0);
                     item1.Tag = port.CommandSuffix;
                     this.lvwPorts.Items.Add(item1);
                     item1.Selected = true;
                     break;
                  case "#2":
                     ListViewItem item2 = new ListViewItem("Port #2 (RS422/485)", 0);
                     item2.Tag = port.CommandSuffix;
                     this.lvwPorts.Items.Add(item2);
                     break;
                  case "#3":
                     ListViewItem item3 = new ListViewItem("Port #3 (Opt Slot 1 Channel 1)", 0);
                     item3.Tag = port.CommandSuffix;
                     this.lvwPorts.Items.Add(item3);
                     break;
                  case "#4":
                     ListViewItem item4 = new ListViewItem("Port #4 (Opt Slot 1 Channel 2)", 0);
                     item4.Tag = port.CommandSuffix;
                     this.lvwPorts.Items.Add(item4);
                     break;
                  case "#5":
                     ListViewItem item5 = new ListViewItem("Port #5 (Opt Slot 2 Channel 1)", 0);
                     item5.Tag = port.CommandSuffix;
                     this.lvwPorts.Items.Add(item5);
                     break;
                  default:
                     ListViewItem item6 = new ListViewItem("Port #6 (Opt Slot 2 Channel 2)", 0);
                     item6.Tag = port.CommandSuffix;
                     this.lvwPorts.Items.Add(item6);
                     break;
               }
            }
         }
         finally
         {
            this.lvwPorts.EndUpdate();
         }
      }

      private void lvwPorts_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Changing the selection can raise this event while nothing is selected; that case is
         // ignored and the current port stays loaded.
         if (this.lvwPorts.SelectedItems.Count > 0)
         {
            string portSuffix = this.lvwPorts.SelectedItems[0].Tag as string;

            if (portSuffix != null)
            {
               m_selectedPort = m_commPorts.GetCommPort(portSuffix);
               LoadData();
            }
         }
      }

      /// <summary>
      /// Enables every serial editor unless the trigger's machine value is "FLDBUS", ignoring case.
      /// When it is, the editors are disabled, and on any port other than "#1" the port type is
      /// forced to "RS-485" and shown in the list. For example, port "#3" with trigger "fldbus"
      /// ends up with type "RS-485" and locked editors.
      /// </summary>
      private void SetParameterViewForTriggerFLDBUS()
      {
         bool enableControls = (String.Compare(((SerialCommandList)m_selectedPort["IQ3.EDP.TRIGGER"]).MachineValue, "FLDBUS", true, CultureInfo.InvariantCulture) != 0);

         this.baudRateList.Enabled = enableControls;
         this.dataBitsList.Enabled = enableControls;
         this.stopBitsList.Enabled = enableControls;
         this.eolDelay.Enabled = enableControls;
         this.terminationList.Enabled = enableControls;
         this.commandEcho.Enabled = enableControls;
         this.responseCheckBox.Enabled = enableControls;
         this.addressTextBox.Enabled = enableControls;
         this.duplexListBox.Enabled = enableControls;
         this.tb_RSPDLY.Enabled = enableControls;
         this.portTypeList.Enabled = enableControls;

         if (!enableControls && m_selectedPort.CommandSuffix != "#1")
         {
            m_selectedPort["IQ3.EDP.TYPE"].Value = "RS-485";
            this.portTypeList.SelectedIndex = this.portTypeList.FindStringExact(m_selectedPort["IQ3.EDP.TYPE"].ToString());
         }
      }
      #endregion // Private Methods

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommControl));
         this.Panel1 = new System.Windows.Forms.Panel();
         this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
         this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
         this.Panel2 = new System.Windows.Forms.Panel();
         this.panel3 = new System.Windows.Forms.Panel();
         this.tabSections = new System.Windows.Forms.TabControl();
         this.TabPage1 = new System.Windows.Forms.TabPage();
         this.splVSplitter = new System.Windows.Forms.Splitter();
         this.lvwPorts = new System.Windows.Forms.ListView();
         this.imageList1 = new System.Windows.Forms.ImageList(this.components);
         this.lbl_PortMessage = new System.Windows.Forms.Label();
         this.baudRateList = new System.Windows.Forms.ListBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.dataBitsList = new System.Windows.Forms.ListBox();
         this.label3 = new System.Windows.Forms.Label();
         this.stopBitsList = new System.Windows.Forms.ListBox();
         this.label4 = new System.Windows.Forms.Label();
         this.terminationList = new System.Windows.Forms.ListBox();
         this.commandEcho = new System.Windows.Forms.CheckBox();
         this.label9 = new System.Windows.Forms.Label();
         this.eolDelay = new System.Windows.Forms.TextBox();
         this.addressLabel = new System.Windows.Forms.Label();
         this.addressTextBox = new System.Windows.Forms.TextBox();
         this.responseCheckBox = new System.Windows.Forms.CheckBox();
         this.label8 = new System.Windows.Forms.Label();
         this.triggerList = new System.Windows.Forms.ListBox();
         this.label5 = new System.Windows.Forms.Label();
         this.portTypeList = new System.Windows.Forms.ListBox();
         this.duplexLabel = new System.Windows.Forms.Label();
         this.duplexListBox = new System.Windows.Forms.ListBox();
         this.label6 = new System.Windows.Forms.Label();
         this.tb_RSPDLY = new System.Windows.Forms.TextBox();
         this.label7 = new System.Windows.Forms.Label();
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
         this.lblTitle.Text = " Serial Communications";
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
         this.panel3.Location = new System.Drawing.Point(193, 4);
         this.panel3.Name = "panel3";
         this.panel3.Size = new System.Drawing.Size(511, 496);
         this.panel3.TabIndex = 3;
         // 
         // tabSections
         // 
         this.tabSections.Controls.Add(this.TabPage1);
         this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
         this.tabSections.Location = new System.Drawing.Point(3, 3);
         this.tabSections.Name = "tabSections";
         this.tabSections.SelectedIndex = 0;
         this.tabSections.Size = new System.Drawing.Size(470, 490);
         this.tabSections.TabIndex = 0;
         // 
         // TabPage1
         // 
         this.TabPage1.BackColor = System.Drawing.Color.Transparent;
         this.TabPage1.Controls.Add(this.lbl_PortMessage);
         this.TabPage1.Controls.Add(this.label7);
         this.TabPage1.Controls.Add(this.tb_RSPDLY);
         this.TabPage1.Controls.Add(this.label6);
         this.TabPage1.Controls.Add(this.duplexListBox);
         this.TabPage1.Controls.Add(this.duplexLabel);
         this.TabPage1.Controls.Add(this.portTypeList);
         this.TabPage1.Controls.Add(this.label5);
         this.TabPage1.Controls.Add(this.triggerList);
         this.TabPage1.Controls.Add(this.label8);
         this.TabPage1.Controls.Add(this.responseCheckBox);
         this.TabPage1.Controls.Add(this.addressTextBox);
         this.TabPage1.Controls.Add(this.addressLabel);
         this.TabPage1.Controls.Add(this.eolDelay);
         this.TabPage1.Controls.Add(this.label9);
         this.TabPage1.Controls.Add(this.commandEcho);
         this.TabPage1.Controls.Add(this.terminationList);
         this.TabPage1.Controls.Add(this.label4);
         this.TabPage1.Controls.Add(this.stopBitsList);
         this.TabPage1.Controls.Add(this.label3);
         this.TabPage1.Controls.Add(this.dataBitsList);
         this.TabPage1.Controls.Add(this.label2);
         this.TabPage1.Controls.Add(this.label1);
         this.TabPage1.Controls.Add(this.baudRateList);
         this.TabPage1.Location = new System.Drawing.Point(4, 22);
         this.TabPage1.Name = "TabPage1";
         this.TabPage1.Size = new System.Drawing.Size(462, 464);
         this.TabPage1.TabIndex = 2;
         this.TabPage1.Text = "General";
         this.TabPage1.UseVisualStyleBackColor = true;
         // 
         // splVSplitter
         // 
         this.splVSplitter.Location = new System.Drawing.Point(187, 4);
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
         this.lvwPorts.Size = new System.Drawing.Size(183, 496);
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
         // lbl_PortMessage
         // 
         this.lbl_PortMessage.BackColor = System.Drawing.Color.Gainsboro;
         this.lbl_PortMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.lbl_PortMessage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbl_PortMessage.Location = new System.Drawing.Point(12, 8);
         this.lbl_PortMessage.Name = "lbl_PortMessage";
         this.lbl_PortMessage.Size = new System.Drawing.Size(438, 40);
         this.lbl_PortMessage.TabIndex = 34;
         this.lbl_PortMessage.Text = "lbl_PortMessage";
         this.lbl_PortMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // baudRateList
         // 
         this.baudRateList.Location = new System.Drawing.Point(19, 139);
         this.baudRateList.Name = "baudRateList";
         this.baudRateList.Size = new System.Drawing.Size(176, 95);
         this.baudRateList.TabIndex = 1;
         this.baudRateList.SelectedIndexChanged += new System.EventHandler(this.baudRateList_SelectedIndexChanged);
         // 
         // label1
         // 
         this.label1.BackColor = System.Drawing.Color.Transparent;
         this.label1.Location = new System.Drawing.Point(19, 122);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(176, 16);
         this.label1.TabIndex = 0;
         this.label1.Text = "Baud Rate";
         // 
         // label2
         // 
         this.label2.BackColor = System.Drawing.Color.Transparent;
         this.label2.Location = new System.Drawing.Point(19, 244);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(176, 16);
         this.label2.TabIndex = 2;
         this.label2.Text = "Data Bits / Parity";
         // 
         // dataBitsList
         // 
         this.dataBitsList.Location = new System.Drawing.Point(19, 260);
         this.dataBitsList.Name = "dataBitsList";
         this.dataBitsList.Size = new System.Drawing.Size(176, 69);
         this.dataBitsList.TabIndex = 3;
         this.dataBitsList.SelectedIndexChanged += new System.EventHandler(this.dataBitsList_SelectedIndexChanged);
         // 
         // label3
         // 
         this.label3.BackColor = System.Drawing.Color.Transparent;
         this.label3.Location = new System.Drawing.Point(19, 339);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(176, 16);
         this.label3.TabIndex = 4;
         this.label3.Text = "Stop Bits";
         // 
         // stopBitsList
         // 
         this.stopBitsList.Location = new System.Drawing.Point(19, 356);
         this.stopBitsList.Name = "stopBitsList";
         this.stopBitsList.Size = new System.Drawing.Size(176, 30);
         this.stopBitsList.TabIndex = 5;
         this.stopBitsList.SelectedIndexChanged += new System.EventHandler(this.stopBitsList_SelectedIndexChanged);
         // 
         // label4
         // 
         this.label4.BackColor = System.Drawing.Color.Transparent;
         this.label4.Location = new System.Drawing.Point(263, 53);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(176, 16);
         this.label4.TabIndex = 6;
         this.label4.Text = "Outgoing Line Termination";
         // 
         // terminationList
         // 
         this.terminationList.Location = new System.Drawing.Point(263, 70);
         this.terminationList.Name = "terminationList";
         this.terminationList.Size = new System.Drawing.Size(176, 30);
         this.terminationList.TabIndex = 7;
         this.terminationList.SelectedIndexChanged += new System.EventHandler(this.terminationList_SelectedIndexChanged);
         // 
         // commandEcho
         // 
         this.commandEcho.BackColor = System.Drawing.Color.Transparent;
         this.commandEcho.Location = new System.Drawing.Point(264, 116);
         this.commandEcho.Name = "commandEcho";
         this.commandEcho.Size = new System.Drawing.Size(176, 16);
         this.commandEcho.TabIndex = 10;
         this.commandEcho.Text = "Enable Echo";
         this.commandEcho.UseVisualStyleBackColor = false;
         this.commandEcho.CheckedChanged += new System.EventHandler(this.commandEcho_CheckedChanged);
         // 
         // label9
         // 
         this.label9.BackColor = System.Drawing.Color.Transparent;
         this.label9.Location = new System.Drawing.Point(19, 396);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(228, 16);
         this.label9.TabIndex = 8;
         this.label9.Text = "End of Line Delay (0-255 in 0.1 sec intervals)";
         // 
         // eolDelay
         // 
         this.eolDelay.Location = new System.Drawing.Point(19, 413);
         this.eolDelay.Name = "eolDelay";
         this.eolDelay.Size = new System.Drawing.Size(176, 21);
         this.eolDelay.TabIndex = 9;
         this.eolDelay.TextChanged += new System.EventHandler(this.eolDelay_TextChanged);
         this.eolDelay.Leave += new System.EventHandler(this.eolDelay_Leave);
         // 
         // addressLabel
         // 
         this.addressLabel.BackColor = System.Drawing.Color.Transparent;
         this.addressLabel.Location = new System.Drawing.Point(263, 285);
         this.addressLabel.Name = "addressLabel";
         this.addressLabel.Size = new System.Drawing.Size(176, 16);
         this.addressLabel.TabIndex = 16;
         this.addressLabel.Text = "RS-485 Address";
         // 
         // addressTextBox
         // 
         this.addressTextBox.Location = new System.Drawing.Point(263, 304);
         this.addressTextBox.Name = "addressTextBox";
         this.addressTextBox.Size = new System.Drawing.Size(176, 21);
         this.addressTextBox.TabIndex = 17;
         this.addressTextBox.TextChanged += new System.EventHandler(this.addressTextBox_TextChanged);
         this.addressTextBox.Leave += new System.EventHandler(this.addressTextBox_Leave);
         // 
         // responseCheckBox
         // 
         this.responseCheckBox.BackColor = System.Drawing.Color.Transparent;
         this.responseCheckBox.Location = new System.Drawing.Point(264, 144);
         this.responseCheckBox.Name = "responseCheckBox";
         this.responseCheckBox.Size = new System.Drawing.Size(176, 19);
         this.responseCheckBox.TabIndex = 11;
         this.responseCheckBox.Text = "Enable Response";
         this.responseCheckBox.UseVisualStyleBackColor = false;
         this.responseCheckBox.CheckedChanged += new System.EventHandler(this.responseCheckBox_CheckedChanged);
         // 
         // label8
         // 
         this.label8.BackColor = System.Drawing.Color.Transparent;
         this.label8.Location = new System.Drawing.Point(19, 53);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(176, 16);
         this.label8.TabIndex = 23;
         this.label8.Text = "Trigger*";
         // 
         // triggerList
         // 
         this.triggerList.Location = new System.Drawing.Point(19, 70);
         this.triggerList.Name = "triggerList";
         this.triggerList.Size = new System.Drawing.Size(176, 43);
         this.triggerList.TabIndex = 22;
         this.triggerList.SelectedIndexChanged += new System.EventHandler(this.inputTypeList_SelectedIndexChanged);
         // 
         // label5
         // 
         this.label5.BackColor = System.Drawing.Color.Transparent;
         this.label5.Location = new System.Drawing.Point(263, 227);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(176, 16);
         this.label5.TabIndex = 24;
         this.label5.Text = "Port Type";
         // 
         // portTypeList
         // 
         this.portTypeList.Location = new System.Drawing.Point(263, 244);
         this.portTypeList.Name = "portTypeList";
         this.portTypeList.Size = new System.Drawing.Size(176, 30);
         this.portTypeList.TabIndex = 25;
         this.portTypeList.SelectedIndexChanged += new System.EventHandler(this.portTypeList_SelectedIndexChanged);
         // 
         // duplexLabel
         // 
         this.duplexLabel.BackColor = System.Drawing.Color.Transparent;
         this.duplexLabel.Location = new System.Drawing.Point(263, 336);
         this.duplexLabel.Name = "duplexLabel";
         this.duplexLabel.Size = new System.Drawing.Size(176, 16);
         this.duplexLabel.TabIndex = 26;
         this.duplexLabel.Text = "RS-485 Duplex";
         // 
         // duplexListBox
         // 
         this.duplexListBox.Location = new System.Drawing.Point(263, 355);
         this.duplexListBox.Name = "duplexListBox";
         this.duplexListBox.Size = new System.Drawing.Size(176, 30);
         this.duplexListBox.TabIndex = 27;
         this.duplexListBox.SelectedIndexChanged += new System.EventHandler(this.duplexListBox_SelectedIndexChanged);
         // 
         // label6
         // 
         this.label6.BackColor = System.Drawing.Color.Transparent;
         this.label6.Location = new System.Drawing.Point(263, 173);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(176, 16);
         this.label6.TabIndex = 28;
         this.label6.Text = "Response Delay (2 - 10 ms)";
         // 
         // tb_RSPDLY
         // 
         this.tb_RSPDLY.Location = new System.Drawing.Point(263, 192);
         this.tb_RSPDLY.Name = "tb_RSPDLY";
         this.tb_RSPDLY.Size = new System.Drawing.Size(176, 21);
         this.tb_RSPDLY.TabIndex = 29;
         this.tb_RSPDLY.TextChanged += new System.EventHandler(this.tb_RSPDLY_TextChanged);
         this.tb_RSPDLY.Leave += new System.EventHandler(this.tb_RSPDLY_Leave);
         // 
         // label7
         // 
         this.label7.BackColor = System.Drawing.Color.Transparent;
         this.label7.Location = new System.Drawing.Point(10, 439);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(420, 16);
         this.label7.TabIndex = 31;
         this.label7.Text = "* NOTE: Only one Comm Port can be set to a Trigger Type of Fieldbus.";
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

      #region Dispose Override
      /// <summary>
      /// Removing with a new delegate works because delegates with the same target and method
      /// compare equal. Disposing components also releases the ErrorProvider and ImageList created
      /// with that container.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing == true)
         {
            m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

            if (components != null)
            {
               components.Dispose();
            }
         }

         base.Dispose(disposing);
      }
      #endregion
   }
}
