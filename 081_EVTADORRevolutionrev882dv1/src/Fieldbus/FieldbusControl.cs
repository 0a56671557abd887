// From 064_EVTADORRevolutionrev1280v308/src/Fieldbus/FieldbusControl.cs, namespace renamed; the DeviceNet and Profibus addresses under the names this model's Fieldbus gives them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.Fieldbus
{
    /// <summary>
    /// Settings screen for the fieldbus cards: one card is edited at a time, and each control
    /// writes straight into that card's commands as the user changes it.
    /// </summary>
    public class FieldbusControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Kept by reference; every card lives here, and m_currentFieldbus is one of them.
        /// </summary>
        private readonly FieldbusCollection m_fieldbusCards;
        /// <summary>
        /// Shared settings object; its SettingsChanged event is subscribed in the constructor.
        /// </summary>
        private readonly AppSettings m_settings;

        // The Selected Fieldbus Card
        private Fieldbus m_currentFieldbus;
        /// <summary>
        /// Set while LoadData fills the controls, so the change handlers that check it do not write
        /// the values they are loading back into the card.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Text view shown in place of the card list and tabs; null while the graphical view is
        /// active.
        /// </summary>
        private System.Windows.Forms.RichTextBox               m_rtfTextView;
        internal System.Windows.Forms.Panel           Panel1;
        /// <summary>
        /// Marks the size and address boxes when their text is rejected; it belongs to components
        /// and is disposed with it.
        /// </summary>
        private System.Windows.Forms.ErrorProvider             ErrorProvider1;
        internal System.Windows.Forms.Panel            Panel2;
        internal EVTADOR.Revolution.Library.TileLabel               lblTitle;
        internal System.Windows.Forms.TabControl       tabSections;
        internal System.Windows.Forms.TabPage          TabPage1;
        internal System.Windows.Forms.Splitter         splVSplitter;
        private System.Windows.Forms.Panel                     panel3;
        /// <summary>
        /// Sorted ascending; each item's Tag holds its card's CommandSuffix.
        /// </summary>
        internal System.Windows.Forms.ListView         fieldbusCardsList;
        private System.Windows.Forms.Label             label2;
        private System.Windows.Forms.TextBox           sizeText;
        /// <summary>
        /// Designer range is 0 to 128 in steps of 2; the card's FB.SIZE limits decide what is
        /// accepted.
        /// </summary>
        private System.Windows.Forms.HScrollBar        sizeScrollBar;
        private System.Windows.Forms.Label             label1;
        private System.Windows.Forms.ListBox           byteSwapList;
        /// <summary>
        /// Notice label shown instead of the other tab controls when there are no cards.
        /// </summary>
        private System.Windows.Forms.Label txtFieldbus;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox profibusAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox devicenetAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox dataFormatList;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// The collection is kept, not copied; InitControls must run before LoadData so the first
        /// card is already selected when the controls are filled.
        /// </summary>
        public FieldbusControl(FieldbusCollection fieldbusCardCollection)
        {
            // Creates every control used below, so it must come first.
            this.InitializeComponent();

            // NOTE: This line must appear after InitializeComponent

            m_settings = AppSettings.Create();
            // Unsubscribed in Dispose; otherwise the shared settings object would keep this
            // control alive.
            m_settings.SettingsChanged += this.SettingsChanged;

            // The title's tiles are copied here and again in SettingsChanged.
            this.lblTitle.TileImage      = m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_settings.TileImageIndex;
            
            m_fieldbusCards = fieldbusCardCollection;
            
            this.InitControls();
            this.LoadData();
        }

        /// <summary>
        /// Passed to SendToIndicator as the error callback; it always returns false for every
        /// command.
        /// </summary>
        private static bool DownloadScreenErrHandler(string command)
        {
            return false;
        }

        #region EVENT HANDLERS SECTION
        /// <summary>
        /// Tag holds the card's CommandSuffix, set in InitControls. A null or non-string Tag leaves
        /// the current card unchanged.
        /// </summary>
        private void fieldbusCardsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // ListView also raises this on deselection; with nothing selected, the current card
            // and the controls stay as they are.
            if (fieldbusCardsList.SelectedItems.Count > 0)
            {
                var selectedCard = fieldbusCardsList.SelectedItems[0].Tag as string;
                if (selectedCard != null)
                {
                    m_currentFieldbus = m_fieldbusCards.GetFieldbus(selectedCard);
                    // Refills every control from the newly chosen card.
                    this.LoadData();
                }
            }
        }

        /// <summary>
        /// Only mirrors the thumb position into sizeText; the card itself is updated by
        /// sizeText_TextChanged, which that assignment raises.
        /// </summary>
        private void sizeScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Does nothing while LoadData runs or when no card is selected.
            if (m_isLoading)
                return;

            if (m_currentFieldbus == null)
                return;

            int size = sizeScrollBar.Value;
            // Positions outside the command's own range are ignored, since the scroll bar's
            // designer range (0 to 128) need not match it.
            if ((size < ((SerialCommandInt) m_currentFieldbus["FB.SIZE"]).MinValue) ||
                (size > ((SerialCommandInt) m_currentFieldbus["FB.SIZE"]).MaxValue))
            {
                return;
            }

            // Zero means disabled and is kept as is. Other values round up to the next multiple of
            // 4, then clamp to MaxValue: 5 becomes 8, and with MaxValue 126, 125 becomes 128 and
            // is clamped to 126.
            if (size > 0)
            {
                int sizeMod = size % 4;
                if (sizeMod > 0)
                {
                    size += 4 - sizeMod;
                }

                if (size > ((SerialCommandInt) m_currentFieldbus["FB.SIZE"]).MaxValue)
                {
                    size = ((SerialCommandInt) m_currentFieldbus["FB.SIZE"]).MaxValue;
                }   
            }

            // The scroll bar's Value is not set here; sizeText_TextChanged, raised by this
            // assignment, moves the thumb to the rounded size.
            sizeText.Text = size.ToString(CultureInfo.InvariantCulture);
        }

        void IClipboard.Cut()
        {
            // Acts only when the focused control is a TextBox or RichTextBox with a selection.
            var textBox = this.ActiveControl as TextBoxBase;
            if ((textBox != null) && (textBox.SelectionLength > 0))
            {
                textBox.Cut();
            }
        }

        void IClipboard.Copy()
        {
            var textBox = this.ActiveControl as TextBoxBase;
            if ((textBox != null) && (textBox.SelectionLength > 0))
            {
                textBox.Copy();
            }
        }
        void IClipboard.Paste()
        {
            var textBox = this.ActiveControl as TextBoxBase;
            if (textBox != null)
            {
                // Paste only when the clipboard holds text, matching CanPaste.
                var dataObject = Clipboard.GetDataObject();
                if ((dataObject != null) &&
                    (dataObject.GetDataPresent(DataFormats.Text)))
                {
                    textBox.Paste();
                }
            }
        }
        void IClipboard.Undo()
        {
            var textBox = this.ActiveControl as TextBoxBase;
            if ((textBox != null) &&
                (textBox.CanUndo))
            {
                textBox.Undo();
            }
        }
        
        bool IClipboard.CanCut
        {
            get
            {
                // Uses the same test as Cut, so the menu state matches what Cut will do.
                var textBox = this.ActiveControl as TextBoxBase;
                return ((textBox != null) && (textBox.SelectionLength > 0));
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                var textBox = this.ActiveControl as TextBoxBase;
                return ((textBox != null) && (textBox.SelectionLength > 0));
            }
        }

        bool IClipboard.CanPaste
        {
            get
            {
                // Looks only at the clipboard, so it can be true while Paste does nothing because
                // no text box has focus.
                var dataObject = Clipboard.GetDataObject();
                return ((dataObject != null) &&
                        (dataObject.GetDataPresent(DataFormats.Text)));
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                var textBox = this.ActiveControl as TextBoxBase;
                return ((textBox != null) &&
                         (textBox.CanUndo));
            }
        }
        
        /// <summary>
        /// Reloads defaults for every card, then refreshes the controls for the selected one.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_fieldbusCards).ReloadDefaults();
            // Refills the controls. The list and size handlers skip their writes while loading,
            // but the address handlers store the reloaded values again.
            this.LoadData();
        }

        /// <summary>
        /// On leaving the box, the stored size is rounded and clamped the same way as in the scroll
        /// handler, then written back to both controls so they show the final value.
        /// </summary>
        private void sizeText_Leave(object sender, System.EventArgs e)
        {
            if (m_currentFieldbus != null)
            {
                // Uses the card's stored value rather than the box's text, which may still hold a
                // rejected entry.
                var value = Convert.ToInt32(m_currentFieldbus["FB.SIZE"].Value);
                if (value > 0)
                {
                    // For example, a stored 6 becomes 8, and 0 stays 0.
                    var sizeMod = value%4;
                    if (sizeMod > 0)
                    {
                        value += (4 - sizeMod);
                    }

                    if (value > ((SerialCommandInt)m_currentFieldbus["FB.SIZE"]).MaxValue)
                    {
                        value = ((SerialCommandInt)m_currentFieldbus["FB.SIZE"]).MaxValue;
                    }           
                }
                // Goes through the command's setter; if the value is unchanged, the setter returns
                // early and marks nothing dirty.
                m_currentFieldbus["FB.SIZE"].Value = value;
                // Raises sizeText_TextChanged, which writes the same value again, so nothing
                // changes except that any error mark is cleared.
                sizeText.Text = m_currentFieldbus["FB.SIZE"].ToString(CultureInfo.CurrentCulture);
                sizeScrollBar.Text = m_currentFieldbus["FB.SIZE"].ToString(CultureInfo.CurrentCulture);
                // Convert.ToInt32 assumes the stored value is numeric; a value outside the scroll
                // bar's range makes this assignment throw.
                sizeScrollBar.Value = Convert.ToInt32(m_currentFieldbus["FB.SIZE"].Value);
            }
        }

        private void sizeText_TextChanged(object sender, System.EventArgs e)
        {
            int intVal;
            // Ignores the text that LoadData puts in the box.
            if (m_isLoading)
                return;

            if (m_currentFieldbus == null)
                return;

            // The scroll bar gets the rounded size, but the card receives the raw typed text; the
            // rounding only reaches the card in sizeText_Leave.
            if (Int32.TryParse(sizeText.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out intVal))
            {
                // Only in-range numbers move the scroll bar; out-of-range ones still reach the
                // setter below, which triggers the error mark.
                if ((intVal >= ((SerialCommandInt)m_currentFieldbus["FB.SIZE"]).MinValue) &&
                    (intVal <= ((SerialCommandInt)m_currentFieldbus["FB.SIZE"]).MaxValue))
                {
                    if (intVal > 0)
                    {
                        int sizeMod = intVal % 4;
                        if (sizeMod > 0)
                        {
                            intVal += (4 - sizeMod);
                        }
                        
                        if (intVal > ((SerialCommandInt)m_currentFieldbus["FB.SIZE"]).MaxValue)
                        {
                            intVal = ((SerialCommandInt)m_currentFieldbus["FB.SIZE"]).MaxValue;
                        }   
                    }
                    
                    // Setting Value from code raises ValueChanged, not Scroll, so
                    // sizeScrollBar_Scroll does not run again. Typing 6 puts the thumb at 8 while
                    // the card holds 6.
                    sizeScrollBar.Value = intVal;
                }

                try
                {
                    // The command's setter is relied on to reject bad values; any exception here
                    // is shown as an out-of-range error and the stored value stays as it was.
                    m_currentFieldbus["FB.SIZE"].Value = sizeText.Text;
                    // Clears the mark left by an earlier rejected entry.
                    ErrorProvider1.SetError(sender as Control, "");
                }
                catch (Exception)
                {
                    ErrorProvider1.SetError(sender as Control, "Value out of range.");
                }
            }
            else
            {
                // Empty or non-numeric text, such as while the box is being cleared, is marked,
                // and the card keeps its value.
                ErrorProvider1.SetError(sender as Control, "Value out of range.");
            }
        }

        private void byteSwapList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing and refilling the list in LoadData raises this event; the flag keeps those
            // changes from reaching the card.
            if (m_isLoading)
                return;

            if (m_currentFieldbus == null)
                return;

            // Stores the selected item's displayed text, as filled from HumanReadableArray, not
            // its index.
            m_currentFieldbus["FB.BYTESWAP"].Value = byteSwapList.Text;
        }

        /// <summary>
        /// Unlike the list handlers, this runs during LoadData too, so loading writes the parsed
        /// text back into the card.
        /// </summary>
        private void devicenetAddress_TextChanged(object sender, EventArgs e)
        {
            if (m_currentFieldbus != null)
            {
                try
                {
                    // Text that will not parse throws here and is reported the same way as a
                    // rejected value.
                    m_currentFieldbus["FB.DEVICENETADDRESS"].Value = Int32.Parse(devicenetAddress.Text, NumberStyles.Integer, CultureInfo.CurrentCulture);
                    // Clears the mark once the command accepts the number.
                    ErrorProvider1.SetError(sender as Control, "");
                }
                catch (Exception)
                {
                    ErrorProvider1.SetError(sender as Control, "Value out of range.");
                }
            }
        }

        /// <summary>
        /// Puts back the stored value, dropping any rejected text left in the box.
        /// </summary>
        private void devicenetAddress_Leave(object sender, EventArgs e)
        {
            if (m_currentFieldbus != null)
            {
                // Shown with the current culture, the same culture the TextChanged handler parses
                // with.
                devicenetAddress.Text = m_currentFieldbus["FB.DEVICENETADDRESS"].ToString(CultureInfo.CurrentCulture);
            }
        }

        private void profibusAddress_TextChanged(object sender, EventArgs e)
        {

            // Follows the same rules as the DeviceNet address, for FB.PROFIBUSADDRESS, and also
            // runs during LoadData.
            if (m_currentFieldbus != null)
            {
                try
                {
                    m_currentFieldbus["FB.PROFIBUSADDRESS"].Value = Int32.Parse(profibusAddress.Text, NumberStyles.Integer, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(sender as Control, "");
                }
                catch (Exception)
                {
                    ErrorProvider1.SetError(sender as Control, "Value out of range.");
                }
            }
        }

        private void profibusAddress_Leave(object sender, EventArgs e)
        {
            if (m_currentFieldbus != null)
            {
                // Restores the stored address after a rejected entry.
                profibusAddress.Text = m_currentFieldbus["FB.PROFIBUSADDRESS"].ToString(CultureInfo.CurrentCulture);
            }
        }

        private void dataFormatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same loading guard as the byte swap list, for the same reason.
            if (m_isLoading)
                return;

            if (m_currentFieldbus == null)
                return;

            m_currentFieldbus["FB.DATAFORMAT"].Value = dataFormatList.Text;
        }

        #endregion

        #region AUXILIARY METHODS SECTION
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The print text covers every card, not only the selected one.
            return m_fieldbusCards.GetPrintData(pc);
        }

        /// <summary>
        /// Sends every card. KCOMMIT is sent only if all sends succeed; the result is
        /// false when no card is selected.
        /// </summary>
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // InitControls sets a current card whenever the collection has one, so with an empty
            // collection nothing is sent.
            if (m_currentFieldbus == null)
                return false;

            foreach (Fieldbus fb in m_fieldbusCards)
            {
                // Stops at the first card that fails, so the cards after it are not sent.
                if (!fb.SendToIndicator(indicatorComm, DownloadScreenErrHandler))
                    return false;
            }

            // The KCOMMIT result becomes the result of the whole send.
            return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
        }

        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Reads every card, then refreshes the screen even if the read failed.
            bool result = m_fieldbusCards.GetFromIndicator(indicatorComm, true);

            this.LoadData();

            return result;
        }

        /// <summary>
        /// Selects the first card in collection order; the list view sorts its items, so that card
        /// need not be shown first.
        /// </summary>
        private void InitControls()
        {
            // Set after the first card, so only that card is selected.
            var first = false;

            foreach (Fieldbus fb in m_fieldbusCards)
            {
                var li = new ListViewItem(string.Format(Resources.FieldbusControl_InitControls_Fieldbus_Card__0_, fb.CommandSuffix));
                // The suffix in Tag is what the selection handler passes to GetFieldbus.
                li.Tag = fb.CommandSuffix;

                fieldbusCardsList.Items.Add(li);

                if (!first)
                {
                    m_currentFieldbus = fb;
                    li.Selected = true;
                    first = true;
                }
            }

            // The choice between controls and notice is made once here, from the card count.
            this.LoadControls();
        }
        
        /// <summary>
        /// With no cards, the tab's controls are hidden and only the notice label is shown.
        /// </summary>
        private void LoadControls()
        {
            if (m_fieldbusCards.GetFieldbusCards().Count > 0)
            {
                // The loop also reaches txtFieldbus, which is why its visibility is set after the
                // loop.
                foreach (Control ctrl in TabPage1.Controls)
                {
                    ctrl.Visible = true;
                }
                txtFieldbus.Visible = false;
            }
            else
            {
                foreach (Control ctrl in TabPage1.Controls)
                {
                    ctrl.Visible = false;
                }
                txtFieldbus.Visible = true;
            }
        }

        private void LoadData()
        {
            // Keeps the guarded change handlers from writing until the end of this method.
            m_isLoading = true;
            
            if (m_currentFieldbus != null)
            {
                // Refilling clears the items first, so the list must be loaded before its
                // selection is set.
                this.LoadListControl(byteSwapList, (SerialCommandList)m_currentFieldbus["FB.BYTESWAP"]);
                // FindStringExact returns -1 when the stored value is not in the list, which
                // leaves nothing selected.
                byteSwapList.SelectedIndex = byteSwapList.FindStringExact(m_currentFieldbus["FB.BYTESWAP"].Value.ToString());
                // Raises sizeText_TextChanged, which returns at once because m_isLoading is set.
                sizeText.Text = m_currentFieldbus["FB.SIZE"].Value.ToString();
                // int.Parse with the current culture; it throws on values outside the scroll bar's
                // range.
                sizeScrollBar.Value = int.Parse(m_currentFieldbus["FB.SIZE"].Value.ToString());

                // These raise the address TextChanged handlers, which do not check m_isLoading.
                devicenetAddress.Text = m_currentFieldbus["FB.DEVICENETADDRESS"].ToString(CultureInfo.CurrentCulture);
                profibusAddress.Text = m_currentFieldbus["FB.PROFIBUSADDRESS"].ToString(CultureInfo.CurrentCulture);

                this.LoadListControl(dataFormatList, (SerialCommandList)m_currentFieldbus["FB.DATAFORMAT"]);
                dataFormatList.SelectedIndex = dataFormatList.FindStringExact(m_currentFieldbus["FB.DATAFORMAT"].Value.ToString());
            }

            // Reset only here; from now on control changes reach the card.
            m_isLoading = false;
        }

        /// <summary>
        /// Fills a ListBox or ComboBox with the command's readable choices; any other control type
        /// throws.
        /// </summary>
        private void LoadListControl(System.Windows.Forms.ListControl listControl, SerialCommandList command)
        {
            // ListBox and ComboBox are handled separately because ListControl has no Items
            // collection.
            var listBox = listControl as System.Windows.Forms.ListBox;
            if (listBox != null)
            {
                // BeginUpdate holds off repainting until all choices are added.
                listBox.BeginUpdate();
                listBox.Items.Clear();
                // OfType<object> turns the choices into an object array for AddRange, skipping any
                // null entries.
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
            }
            else
            {
                var comboBox = listControl as System.Windows.Forms.ComboBox;
                if (comboBox != null)
                {
                    comboBox.BeginUpdate();
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                    comboBox.EndUpdate();
                }
                else
                {
                    throw new System.ApplicationException("Control type must be a listbox or combobox");
                }
            }
        }

        /// <summary>
        /// The text view is built once per switch from current data, not kept up to date; switching
        /// back to the graphical view disposes it.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Layout is suspended while controls are hidden, removed or added, and resumed once at
            // the end.
            this.SuspendLayout();

            if (newView == ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Removed from Panel2 before disposal and then set to null, so the next switch
                    // to text builds a fresh view.
                    Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible       = true;
                splVSplitter.Visible      = true;
                fieldbusCardsList.Visible = true;
                panel3.Visible           = true;
            }
            else
            {
                // Only built when absent, so asking for the text view twice keeps the existing
                // one.
                if (m_rtfTextView == null)
                {
                    // Hides the graphical parts that would otherwise share Panel2 with the text
                    // view.
                    tabSections.Visible       = false;
                    splVSplitter.Visible      = false;
                    fieldbusCardsList.Visible = false;
                    panel3.Visible           = false;

                    m_rtfTextView = new System.Windows.Forms.RichTextBox();
                    m_rtfTextView.Dock        = System.Windows.Forms.DockStyle.Fill;
                    m_rtfTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;

                    Panel2.Controls.Add(m_rtfTextView);

                    var sb = new StringBuilder();
                    // The text is taken from the whole collection as it is at this moment.
                    sb.Append(m_fieldbusCards.GetTextViewData());

                    m_rtfTextView.Text = sb.ToString();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            this.ResumeLayout(true);
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            // Keeps the title's tiles in step with the current settings.
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
        #endregion

        #region COMPONENT DESIGNER GENERATED CODE
        /// <summary>
        /// Undoes the SettingsChanged subscription made in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= this.SettingsChanged;

                // components owns ErrorProvider1, which InitializeComponent creates with it.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldbusControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dataFormatList = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.profibusAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.devicenetAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.sizeText = new System.Windows.Forms.TextBox();
            this.sizeScrollBar = new System.Windows.Forms.HScrollBar();
            this.label1 = new System.Windows.Forms.Label();
            this.byteSwapList = new System.Windows.Forms.ListBox();
            this.txtFieldbus = new System.Windows.Forms.Label();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.fieldbusCardsList = new System.Windows.Forms.ListView();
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
            this.Panel1.Size = new System.Drawing.Size(840, 36);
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
            this.lblTitle.Size = new System.Drawing.Size(840, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Fieldbus";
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
            this.Panel2.Controls.Add(this.fieldbusCardsList);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(840, 540);
            this.Panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.tabSections);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(134, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(698, 528);
            this.panel3.TabIndex = 3;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(552, 464);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.dataFormatList);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.profibusAddress);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.devicenetAddress);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.sizeText);
            this.TabPage1.Controls.Add(this.sizeScrollBar);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.byteSwapList);
            this.TabPage1.Controls.Add(this.txtFieldbus);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(544, 438);
            this.TabPage1.TabIndex = 2;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "* Must be a multiple of 4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(310, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Data Format";
            // 
            // dataFormatList
            // 
            this.dataFormatList.FormattingEnabled = true;
            this.dataFormatList.Location = new System.Drawing.Point(311, 118);
            this.dataFormatList.Name = "dataFormatList";
            this.dataFormatList.Size = new System.Drawing.Size(212, 30);
            this.dataFormatList.TabIndex = 10;
            this.dataFormatList.SelectedIndexChanged += new System.EventHandler(this.dataFormatList_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(310, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Profibus Address";
            // 
            // profibusAddress
            // 
            this.profibusAddress.Location = new System.Drawing.Point(311, 72);
            this.profibusAddress.Name = "profibusAddress";
            this.profibusAddress.Size = new System.Drawing.Size(212, 21);
            this.profibusAddress.TabIndex = 8;
            this.profibusAddress.TextChanged += new System.EventHandler(this.profibusAddress_TextChanged);
            this.profibusAddress.Leave += new System.EventHandler(this.profibusAddress_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(310, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "DeviceNet Address";
            // 
            // devicenetAddress
            // 
            this.devicenetAddress.Location = new System.Drawing.Point(311, 32);
            this.devicenetAddress.Name = "devicenetAddress";
            this.devicenetAddress.Size = new System.Drawing.Size(212, 21);
            this.devicenetAddress.TabIndex = 6;
            this.devicenetAddress.TextChanged += new System.EventHandler(this.devicenetAddress_TextChanged);
            this.devicenetAddress.Leave += new System.EventHandler(this.devicenetAddress_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(226, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "iRite Fieldbus Data Size (Bytes) (0 = disabled)";
            // 
            // sizeText
            // 
            this.sizeText.Location = new System.Drawing.Point(13, 128);
            this.sizeText.Name = "sizeText";
            this.sizeText.Size = new System.Drawing.Size(37, 21);
            this.sizeText.TabIndex = 3;
            this.sizeText.TextChanged += new System.EventHandler(this.sizeText_TextChanged);
            this.sizeText.Leave += new System.EventHandler(this.sizeText_Leave);
            // 
            // sizeScrollBar
            // 
            this.sizeScrollBar.LargeChange = 2;
            this.sizeScrollBar.Location = new System.Drawing.Point(53, 128);
            this.sizeScrollBar.Maximum = 128;
            this.sizeScrollBar.Name = "sizeScrollBar";
            this.sizeScrollBar.Size = new System.Drawing.Size(172, 21);
            this.sizeScrollBar.SmallChange = 2;
            this.sizeScrollBar.TabIndex = 4;
            this.sizeScrollBar.Value = 2;
            this.sizeScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sizeScrollBar_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data Swap";
            // 
            // byteSwapList
            // 
            this.byteSwapList.FormattingEnabled = true;
            this.byteSwapList.Location = new System.Drawing.Point(13, 32);
            this.byteSwapList.Name = "byteSwapList";
            this.byteSwapList.Size = new System.Drawing.Size(212, 56);
            this.byteSwapList.TabIndex = 1;
            this.byteSwapList.SelectedIndexChanged += new System.EventHandler(this.byteSwapList_SelectedIndexChanged);
            // 
            // txtFieldbus
            // 
            this.txtFieldbus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFieldbus.Location = new System.Drawing.Point(-4, 0);
            this.txtFieldbus.Name = "txtFieldbus";
            this.txtFieldbus.Size = new System.Drawing.Size(545, 438);
            this.txtFieldbus.TabIndex = 0;
            this.txtFieldbus.Text = "Add a Fieldbus card to the Hardware Configuration to enable this section";
            this.txtFieldbus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 528);
            this.splVSplitter.TabIndex = 2;
            this.splVSplitter.TabStop = false;
            // 
            // fieldbusCardsList
            // 
            this.fieldbusCardsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.fieldbusCardsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.fieldbusCardsList.HideSelection = false;
            this.fieldbusCardsList.Location = new System.Drawing.Point(4, 4);
            this.fieldbusCardsList.Name = "fieldbusCardsList";
            this.fieldbusCardsList.Size = new System.Drawing.Size(124, 528);
            this.fieldbusCardsList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.fieldbusCardsList.TabIndex = 0;
            this.fieldbusCardsList.UseCompatibleStateImageBehavior = false;
            this.fieldbusCardsList.View = System.Windows.Forms.View.List;
            this.fieldbusCardsList.SelectedIndexChanged += new System.EventHandler(this.fieldbusCardsList_SelectedIndexChanged);
            // 
            // FieldbusControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "FieldbusControl";
            this.Size = new System.Drawing.Size(840, 576);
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
    }
}
