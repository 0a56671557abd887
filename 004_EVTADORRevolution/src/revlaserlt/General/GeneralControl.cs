/*
 * A WinForms user control that edits a GeneralData object's settings through two tabs of list
 * boxes, a trackbar and text boxes. Each change handler writes the control's text or value into
 * m_generalData unless m_isLoading is set. LoadData runs the other way: it refills every control
 * from m_generalData with that flag raised, after construction, after defaults are reloaded and
 * after a read from the indicator. SetView swaps the tab control for a read-only snapshot in a
 * rich text box, and the clipboard members act on whichever text box has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revlaserlt.General
{
    /// <summary>
    /// Each interface member forwards to m_generalData or acts on the control's own children. The
    /// control subscribes to the shared settings' SettingsChanged event in its constructor and
    /// unsubscribes in Dispose.
    /// </summary>
    public class GeneralControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The settings object's event holds a reference to this control. Removing the
                // handler first stops SettingsChanged from running against a disposed title label.
                m_Settings.SettingsChanged -= SettingsChanged;
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Panel Panel1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox digitalIO1List;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox digitalIO2List;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox holdWeightList;
        private System.Windows.Forms.TrackBar displayIntensityBar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox startupList;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox learnLockList;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ListBox suppressZeroList;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox keypad5String;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox keypad4String;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox keypad3String;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox keypad2String;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox keypad1String;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListBox keypad5EnableList;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ListBox keypad4EnableList;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ListBox keypad3EnableList;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ListBox keypad2EnableList;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ListBox keypad1EnableList;
        /// <summary>
        /// Shows "Value out of range" beside a keypad command box whose text the data object
        /// rejected.
        /// </summary>
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ListBox standstillList;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ListBox noDataList;



        /// <summary>
        /// Every handler writes to this object and LoadData reads from it. The constructor receives
        /// it, and Dispose never disposes it.
        /// </summary>
        private GeneralData m_generalData;
        /// <summary>
        /// True only while LoadData runs. Setting SelectedIndex or Text from code raises the same
        /// events as user edits, so the handlers check this flag to avoid writing the loaded values
        /// straight back.
        /// </summary>
        private Boolean m_isLoading;
        /// <summary>
        /// Null while the tab view is shown. SetView creates it for the text view and disposes it
        /// when the tab view returns.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_rtfTextView;
        private AppSettings m_Settings;

        /// <summary>
        /// InitializeComponent must run first because lblTitle and the lists exist only after it.
        /// m_generalData must be assigned before LoadData, which reads every property from it.
        /// </summary>
        public GeneralControl(GeneralData GeneralObj)
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += SettingsChanged;

            // set the form title
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            //Add any initialization after the InitializeComponent() call
            m_generalData = GeneralObj;

            //fill in the list boxes
            LoadData();


        }


        /// <summary>
        /// The list boxes store the displayed item text, not its index. LoadData later finds the
        /// item again by exact text match.
        /// </summary>
        private void digitalIO1List_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.DigitalIOOne = digitalIO1List.Text;
        }

        private void digitalIO2List_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.DigitalIOTwo = digitalIO2List.Text;
        }

        /// <summary>
        /// Scroll and ValueChanged both copy the same trackbar value. ValueChanged also fires for
        /// keyboard and programmatic changes, but during LoadData the flag filters those out.
        /// </summary>
        private void displayIntensityBar_Scroll(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.Intensity = displayIntensityBar.Value;
        }

        private void displayIntensityBar_ValueChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.Intensity = displayIntensityBar.Value;
        }

        /// <summary>
        /// Passed to GeneralData.SendToIndicator as its error callback. It ignores Command and
        /// returns false for every call.
        /// </summary>
        private Boolean DownloadScreenErrHandler(String Command)
        {
            return false;// on error return false
        }

        private void holdWeightList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.HoldWeight = holdWeightList.Text;
        }

        /// <summary>
        /// Printing is handled entirely by the data object, reached through its explicit
        /// IChildPrint implementation.
        /// </summary>
        String IChildPrint.GetPrintData(IPrintController pc)
        {
            return ((IChildPrint)m_generalData).GetPrintData(pc);
        }

        /// <summary>
        /// The data object resets itself first, and then LoadData makes the controls show the reset
        /// values without writing them back.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_generalData).ReloadDefaults();
            LoadData();
        }

        private void keypad1EnableList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.KeypadOneEnable = keypad1EnableList.Text;
        }

        /// <summary>
        /// Replaces whatever is typed with the last value the data object accepted, so a rejected
        /// entry is dropped when focus leaves. Setting Text here fires TextChanged again, which
        /// reassigns the accepted value and clears the error icon.
        /// </summary>
        private void keypad1String_Leave(object sender, System.EventArgs e)
        {
            keypad1String.Text = m_generalData.KeypadOneString;
        }

        /// <summary>
        /// Each keystroke tries to store the whole text. If the setter throws
        /// ArgumentOutOfRangeException, the box keeps the typed text with an error icon while
        /// KeypadOneString keeps its previous value until Leave restores it. Any other exception
        /// type is not caught here.
        /// </summary>
        private void keypad1String_TextChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_generalData.KeypadOneString = keypad1String.Text;
                    // An empty message removes the error icon for this box.
                    ErrorProvider1.SetError(keypad1String, "");
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(keypad1String, "Value out of range");
                }
            }
        }

        private void keypad2EnableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.KeypadTwoEnable = keypad2EnableList.Text;
        }

        private void keypad2String_Leave(object sender, EventArgs e)
        {
            keypad2String.Text = m_generalData.KeypadTwoString;
        }

        /// <summary>
        /// Same validate-on-every-keystroke pattern as keypad 1, applied to KeypadTwoString.
        /// Keypads three to five below repeat it with their own properties.
        /// </summary>
        private void keypad2String_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_generalData.KeypadTwoString = keypad2String.Text;
                    ErrorProvider1.SetError(keypad2String, "");
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(keypad2String, "Value out of range");
                }
            }
        }

        private void keypad3EnableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.KeypadThreeEnable = keypad3EnableList.Text;
        }

        private void keypad3String_Leave(object sender, EventArgs e)
        {
            keypad3String.Text = m_generalData.KeypadThreeString;
        }

        private void keypad3String_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_generalData.KeypadThreeString = keypad3String.Text;
                    ErrorProvider1.SetError(keypad3String, "");
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(keypad3String, "Value out of range");
                }
            }
        }

        private void keypad4EnableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.KeypadFourEnable = keypad4EnableList.Text;
        }

        private void keypad4String_Leave(object sender, EventArgs e)
        {
            keypad4String.Text = m_generalData.KeypadFourString;
        }

        private void keypad4String_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_generalData.KeypadFourString = keypad4String.Text;
                    ErrorProvider1.SetError(keypad4String, "");
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(keypad4String, "Value out of range");
                }
            }
        }

        private void keypad5EnableList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.KeypadFiveEnable = keypad5EnableList.Text;
        }

        private void keypad5String_Leave(object sender, EventArgs e)
        {
            keypad5String.Text = m_generalData.KeypadFiveString;
        }

        private void keypad5String_TextChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
            {
                try
                {
                    m_generalData.KeypadFiveString = keypad5String.Text;
                    ErrorProvider1.SetError(keypad5String, "");
                }
                catch (ArgumentOutOfRangeException)
                {
                    ErrorProvider1.SetError(keypad5String, "Value out of range");
                }
            }
        }

        private void learnLockList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.LearnLock = learnLockList.Text;
        }

        /// <summary>
        /// For each list, clear its items, refill them from the matching static array on
        /// GeneralData, then select the entry whose text exactly equals the stored value. Clearing
        /// first stops items from accumulating when LoadData runs again. If the stored string
        /// matches no item, FindStringExact returns ListBox.NoMatches (-1), and assigning that
        /// leaves the list with no selection. The trackbar accepts only values between its Minimum
        /// and Maximum (1 to 7 in the designer), otherwise TrackBar throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void LoadData()
        {
            // temporarily disable event responce
            m_isLoading = true;

            // digital IO 1
            digitalIO1List.Items.Clear();
            // Both digital I/O lists are filled from the same DioList array, so they offer
            // identical choices.
            digitalIO1List.Items.AddRange(GeneralData.DioList.HumanReadableArray);
            digitalIO1List.SelectedIndex = digitalIO1List.FindStringExact(m_generalData.DigitalIOOne);

            // digital IO 2
            digitalIO2List.Items.Clear();
            digitalIO2List.Items.AddRange(GeneralData.DioList.HumanReadableArray);
            digitalIO2List.SelectedIndex = digitalIO2List.FindStringExact(m_generalData.DigitalIOTwo);

            // learn lock list
            learnLockList.Items.Clear();
            learnLockList.Items.AddRange(GeneralData.LearnLockList.HumanReadableArray);
            learnLockList.SelectedIndex = learnLockList.FindStringExact(m_generalData.LearnLock);

            // suppress zero list
            suppressZeroList.Items.Clear();
            suppressZeroList.Items.AddRange(GeneralData.SuppressZeroList.HumanReadableArray);
            suppressZeroList.SelectedIndex = suppressZeroList.FindStringExact(m_generalData.SuppressZero);

            // No Data list
            noDataList.Items.Clear();
            noDataList.Items.AddRange(GeneralData.NoDataList.HumanReadableArray);
            noDataList.SelectedIndex = noDataList.FindStringExact(m_generalData.NoData);

            // standstill list
            standstillList.Items.Clear();
            standstillList.Items.AddRange(GeneralData.StandstillList.HumanReadableArray);
            standstillList.SelectedIndex = standstillList.FindStringExact(m_generalData.Standstill);

            // hold weight list
            holdWeightList.Items.Clear();
            holdWeightList.Items.AddRange(GeneralData.HoldWeightList.HumanReadableArray);
            holdWeightList.SelectedIndex = holdWeightList.FindStringExact(m_generalData.HoldWeight);

            // startup list
            startupList.Items.Clear();
            startupList.Items.AddRange(GeneralData.StartupList.HumanReadableArray);
            startupList.SelectedIndex = startupList.FindStringExact(m_generalData.Startup);

            // display intensty
            displayIntensityBar.Value = m_generalData.Intensity;

            // keypad 1 enable
            keypad1EnableList.Items.Clear();
            // All five keypad enable lists share the KeypadEnableList array.
            keypad1EnableList.Items.AddRange(GeneralData.KeypadEnableList.HumanReadableArray);
            keypad1EnableList.SelectedIndex = keypad1EnableList.FindStringExact(m_generalData.KeypadOneEnable);

            // keypad 2 enable
            keypad2EnableList.Items.Clear();
            keypad2EnableList.Items.AddRange(GeneralData.KeypadEnableList.HumanReadableArray);
            keypad2EnableList.SelectedIndex = keypad2EnableList.FindStringExact(m_generalData.KeypadTwoEnable);

            // keypad 3 enable
            keypad3EnableList.Items.Clear();
            keypad3EnableList.Items.AddRange(GeneralData.KeypadEnableList.HumanReadableArray);
            keypad3EnableList.SelectedIndex = keypad3EnableList.FindStringExact(m_generalData.KeypadThreeEnable);

        	// keypad 4 enable
            keypad4EnableList.Items.Clear();
            keypad4EnableList.Items.AddRange(GeneralData.KeypadEnableList.HumanReadableArray);
            keypad4EnableList.SelectedIndex = keypad4EnableList.FindStringExact(m_generalData.KeypadFourEnable);

            // keypad 5 enable
            keypad5EnableList.Items.Clear();
            keypad5EnableList.Items.AddRange(GeneralData.KeypadEnableList.HumanReadableArray);
            keypad5EnableList.SelectedIndex = keypad5EnableList.FindStringExact(m_generalData.KeypadFiveEnable);

            // keypad strings
            keypad1String.Text = m_generalData.KeypadOneString;
            // These Text assignments raise TextChanged, but the handlers skip them because
            // m_isLoading is still true, so no validation or SetError call happens during a load.
            keypad2String.Text = m_generalData.KeypadTwoString;
            keypad3String.Text = m_generalData.KeypadThreeString;
            keypad4String.Text = m_generalData.KeypadFourString;
            keypad5String.Text = m_generalData.KeypadFiveString;

            // re-enable event response
            m_isLoading = false;
        }

        private void noDataList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.NoData = noDataList.Text;
        }

        /// <summary>
        /// The data object reads from the indicator, then LoadData refreshes the controls whether
        /// or not the read succeeded. The read's result is returned unchanged.
        /// </summary>
        public Boolean GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            Boolean RetVal = m_generalData.GetFromIndicator(IndicatorComm);
            LoadData();
            return RetVal;
        }

        /// <summary>
        /// Only the data object's current state is sent. The controls are not reloaded afterwards.
        /// </summary>
        public Boolean SendToIndicator(IIndicatorComm IndicatorComm)
        {
            DownloadErrorHandlerCallback ErrHandler = DownloadScreenErrHandler;
            return m_generalData.SendToIndicator(IndicatorComm, ErrHandler);
        }

        /// <summary>
        /// ControllerGraphics shows the tab pages, and any other view value shows the text view.
        /// SuspendLayout and ResumeLayout(true) batch the add, remove and visibility changes into
        /// one layout pass.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            { // change to table view
                // The text box is hidden, removed from Panel2 and then disposed, so the panel
                // keeps no reference to a disposed control. The field is then nulled so a later
                // switch builds a new one.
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
            { // change to text view
                // If the text view already exists, nothing is rebuilt. Its content is therefore
                // the snapshot taken when it was first created until the view goes back to
                // ControllerGraphics.
                if (m_rtfTextView == null)
                {
                    tabSections.Visible = false;
                    m_rtfTextView = new System.Windows.Forms.RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    Panel2.Controls.Add(m_rtfTextView);

                    // Fetched once at creation, so later edits to m_generalData do not appear in
                    // the open text view.
                    String RTFtext = m_generalData.GetTextViewData();

                    // Assigned through Text rather than Rtf, so the string is shown literally,
                    // with any RTF markup appearing as plain characters.
                    m_rtfTextView.Text = RTFtext;
                    m_rtfTextView.BackColor = System.Drawing.SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// ActiveControl is the focused child of this control. Cut and copy are offered only when
        /// that child derives from TextBoxBase and has a selection. This covers the keypad boxes
        /// and also the rich text view when it has focus.
        /// </summary>
        bool IClipboard.CanCopy
        {
            get { return ((ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0)); }
        }

        bool IClipboard.CanCut
        {
            get { return ((ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).SelectionLength > 0)); }
        }

        /// <summary>
        /// Depends only on whether the clipboard holds text, not on focus. Paste itself also
        /// requires a focused text box.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get { return (Clipboard.ContainsText()); }
        }

        bool IClipboard.CanUndo
        {
            get { return ((ActiveControl is TextBoxBase) && (((TextBoxBase)ActiveControl).CanUndo)); }
        }

        /// <summary>
        /// Rechecks the same conditions as CanCopy, so a call made when copying is not allowed does
        /// nothing.
        /// </summary>
        void IClipboard.Copy()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase activetextbox = (TextBoxBase)ActiveControl;
                if (activetextbox.SelectionLength > 0)
                    activetextbox.Copy();
            }
        }

        void IClipboard.Cut()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase activetextbox = (TextBoxBase)ActiveControl;
                if (activetextbox.SelectionLength > 0)
                    activetextbox.Cut();
            }
        }

        /// <summary>
        /// Pasting into a keypad box raises TextChanged, so pasted text goes through the same range
        /// check as typed text.
        /// </summary>
        void IClipboard.Paste()
        {
            if ((ActiveControl is TextBoxBase) && (Clipboard.ContainsText()))
            {
                ((TextBoxBase)ActiveControl).Paste();
            }
        }

        /// <summary>
        /// Does nothing unless the focused text box reports that it can undo.
        /// </summary>
        void IClipboard.Undo()
        {
            if (ActiveControl is TextBoxBase)
            {
                TextBoxBase activetextbox = (TextBoxBase)ActiveControl;
                if (activetextbox.CanUndo)
                    activetextbox.Undo();
            }
        }

        /// <summary>
        /// Reapplies the title's tile images whenever the shared settings report a change, using
        /// the same two properties the constructor sets.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }


        /// <summary>
        /// Stores the chosen standstill option text, except while LoadData is filling the list.
        /// </summary>
        private void standstillList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.Standstill = standstillList.Text;
        }

        /// <summary>
        /// Stores the chosen startup option text, except while LoadData is filling the list.
        /// </summary>
        private void startupList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.Startup = startupList.Text;
        }

        /// <summary>
        /// Stores the chosen zero-suppression option text, except while LoadData is filling the
        /// list.
        /// </summary>
        private void suppressZeroList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_isLoading)
                m_generalData.SuppressZero = suppressZeroList.Text;
        }

        //Component Designer generated code
        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.standstillList = new System.Windows.Forms.ListBox();
            this.label20 = new System.Windows.Forms.Label();
            this.noDataList = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.suppressZeroList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.startupList = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.learnLockList = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.displayIntensityBar = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.holdWeightList = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.digitalIO2List = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.digitalIO1List = new System.Windows.Forms.ListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label19 = new System.Windows.Forms.Label();
            this.keypad4EnableList = new System.Windows.Forms.ListBox();
            this.label18 = new System.Windows.Forms.Label();
            this.keypad3EnableList = new System.Windows.Forms.ListBox();
            this.label17 = new System.Windows.Forms.Label();
            this.keypad2EnableList = new System.Windows.Forms.ListBox();
            this.label16 = new System.Windows.Forms.Label();
            this.keypad1EnableList = new System.Windows.Forms.ListBox();
            this.label15 = new System.Windows.Forms.Label();
            this.keypad5EnableList = new System.Windows.Forms.ListBox();
            this.keypad5String = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.keypad4String = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.keypad3String = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.keypad2String = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.keypad1String = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayIntensityBar)).BeginInit();
            this.tabPage2.SuspendLayout();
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
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(504, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "General";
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
            this.tabSections.Controls.Add(this.tabPage2);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            this.tabSections.TabStop = false;
            // 
            // TabPage1
            // 
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.label21);
            this.TabPage1.Controls.Add(this.standstillList);
            this.TabPage1.Controls.Add(this.label20);
            this.TabPage1.Controls.Add(this.noDataList);
            this.TabPage1.Controls.Add(this.label9);
            this.TabPage1.Controls.Add(this.suppressZeroList);
            this.TabPage1.Controls.Add(this.label8);
            this.TabPage1.Controls.Add(this.startupList);
            this.TabPage1.Controls.Add(this.label7);
            this.TabPage1.Controls.Add(this.learnLockList);
            this.TabPage1.Controls.Add(this.label6);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.displayIntensityBar);
            this.TabPage1.Controls.Add(this.label4);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.holdWeightList);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.digitalIO2List);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Controls.Add(this.digitalIO1List);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(476, 394);
            this.TabPage1.TabIndex = 1;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(26, 312);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(162, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "Display Weight Only at Standstill";
            // 
            // standstillList
            // 
            this.standstillList.FormattingEnabled = true;
            this.standstillList.Location = new System.Drawing.Point(29, 328);
            this.standstillList.Name = "standstillList";
            this.standstillList.Size = new System.Drawing.Size(183, 43);
            this.standstillList.TabIndex = 9;
            this.standstillList.SelectedIndexChanged += new System.EventHandler(this.standstillList_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(263, 238);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(83, 13);
            this.label20.TabIndex = 16;
            this.label20.Text = "No Data Display";
            // 
            // noDataList
            // 
            this.noDataList.FormattingEnabled = true;
            this.noDataList.Location = new System.Drawing.Point(266, 254);
            this.noDataList.Name = "noDataList";
            this.noDataList.Size = new System.Drawing.Size(183, 43);
            this.noDataList.TabIndex = 17;
            this.noDataList.SelectedIndexChanged += new System.EventHandler(this.noDataList_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 238);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(130, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Leading Zero Suppression";
            // 
            // suppressZeroList
            // 
            this.suppressZeroList.FormattingEnabled = true;
            this.suppressZeroList.Location = new System.Drawing.Point(29, 254);
            this.suppressZeroList.Name = "suppressZeroList";
            this.suppressZeroList.Size = new System.Drawing.Size(183, 43);
            this.suppressZeroList.TabIndex = 7;
            this.suppressZeroList.SelectedIndexChanged += new System.EventHandler(this.suppressZeroList_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(263, 163);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Startup Display Check";
            // 
            // startupList
            // 
            this.startupList.FormattingEnabled = true;
            this.startupList.Location = new System.Drawing.Point(266, 179);
            this.startupList.Name = "startupList";
            this.startupList.Size = new System.Drawing.Size(183, 43);
            this.startupList.TabIndex = 15;
            this.startupList.SelectedIndexChanged += new System.EventHandler(this.startupList_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 163);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Learn Mode Lock";
            // 
            // learnLockList
            // 
            this.learnLockList.FormattingEnabled = true;
            this.learnLockList.Location = new System.Drawing.Point(29, 179);
            this.learnLockList.Name = "learnLockList";
            this.learnLockList.Size = new System.Drawing.Size(183, 43);
            this.learnLockList.TabIndex = 5;
            this.learnLockList.SelectedIndexChanged += new System.EventHandler(this.learnLockList_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(436, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "7";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(263, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "1";
            // 
            // displayIntensityBar
            // 
            this.displayIntensityBar.BackColor = System.Drawing.SystemColors.Control;
            this.displayIntensityBar.LargeChange = 1;
            this.displayIntensityBar.Location = new System.Drawing.Point(280, 106);
            this.displayIntensityBar.Maximum = 7;
            this.displayIntensityBar.Minimum = 1;
            this.displayIntensityBar.Name = "displayIntensityBar";
            this.displayIntensityBar.Size = new System.Drawing.Size(153, 45);
            this.displayIntensityBar.TabIndex = 13;
            this.displayIntensityBar.Value = 1;
            this.displayIntensityBar.ValueChanged += new System.EventHandler(this.displayIntensityBar_ValueChanged);
            this.displayIntensityBar.Scroll += new System.EventHandler(this.displayIntensityBar_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(263, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Display Intensity";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(263, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Hold Weight";
            // 
            // holdWeightList
            // 
            this.holdWeightList.FormattingEnabled = true;
            this.holdWeightList.Location = new System.Drawing.Point(266, 36);
            this.holdWeightList.Name = "holdWeightList";
            this.holdWeightList.Size = new System.Drawing.Size(183, 43);
            this.holdWeightList.TabIndex = 11;
            this.holdWeightList.SelectedIndexChanged += new System.EventHandler(this.holdWeightList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Digital I/O 2";
            // 
            // digitalIO2List
            // 
            this.digitalIO2List.FormattingEnabled = true;
            this.digitalIO2List.Location = new System.Drawing.Point(29, 106);
            this.digitalIO2List.Name = "digitalIO2List";
            this.digitalIO2List.Size = new System.Drawing.Size(183, 43);
            this.digitalIO2List.TabIndex = 3;
            this.digitalIO2List.SelectedIndexChanged += new System.EventHandler(this.digitalIO2List_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Digital I/O 1";
            // 
            // digitalIO1List
            // 
            this.digitalIO1List.FormattingEnabled = true;
            this.digitalIO1List.Location = new System.Drawing.Point(29, 36);
            this.digitalIO1List.Name = "digitalIO1List";
            this.digitalIO1List.Size = new System.Drawing.Size(183, 43);
            this.digitalIO1List.TabIndex = 1;
            this.digitalIO1List.SelectedIndexChanged += new System.EventHandler(this.digitalIO1List_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.keypad4EnableList);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.keypad3EnableList);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.keypad2EnableList);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.keypad1EnableList);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.keypad5EnableList);
            this.tabPage2.Controls.Add(this.keypad5String);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.keypad4String);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.keypad3String);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.keypad2String);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.keypad1String);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(476, 394);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Keypad";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(26, 238);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(85, 30);
            this.label19.TabIndex = 12;
            this.label19.Text = "Keypad Button Four Enable";
            // 
            // keypad4EnableList
            // 
            this.keypad4EnableList.FormattingEnabled = true;
            this.keypad4EnableList.Location = new System.Drawing.Point(117, 238);
            this.keypad4EnableList.Name = "keypad4EnableList";
            this.keypad4EnableList.Size = new System.Drawing.Size(120, 30);
            this.keypad4EnableList.TabIndex = 13;
            this.keypad4EnableList.SelectedIndexChanged += new System.EventHandler(this.keypad4EnableList_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(26, 164);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(85, 30);
            this.label18.TabIndex = 8;
            this.label18.Text = "Keypad Button Three Enable";
            // 
            // keypad3EnableList
            // 
            this.keypad3EnableList.FormattingEnabled = true;
            this.keypad3EnableList.Location = new System.Drawing.Point(117, 164);
            this.keypad3EnableList.Name = "keypad3EnableList";
            this.keypad3EnableList.Size = new System.Drawing.Size(120, 30);
            this.keypad3EnableList.TabIndex = 9;
            this.keypad3EnableList.SelectedIndexChanged += new System.EventHandler(this.keypad3EnableList_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(26, 90);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(85, 30);
            this.label17.TabIndex = 4;
            this.label17.Text = "Keypad Button Two Enable";
            // 
            // keypad2EnableList
            // 
            this.keypad2EnableList.FormattingEnabled = true;
            this.keypad2EnableList.Location = new System.Drawing.Point(117, 90);
            this.keypad2EnableList.Name = "keypad2EnableList";
            this.keypad2EnableList.Size = new System.Drawing.Size(120, 30);
            this.keypad2EnableList.TabIndex = 5;
            this.keypad2EnableList.SelectedIndexChanged += new System.EventHandler(this.keypad2EnableList_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(26, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(85, 30);
            this.label16.TabIndex = 0;
            this.label16.Text = "Keypad Button One Enable";
            // 
            // keypad1EnableList
            // 
            this.keypad1EnableList.FormattingEnabled = true;
            this.keypad1EnableList.Location = new System.Drawing.Point(117, 16);
            this.keypad1EnableList.Name = "keypad1EnableList";
            this.keypad1EnableList.Size = new System.Drawing.Size(120, 30);
            this.keypad1EnableList.TabIndex = 1;
            this.keypad1EnableList.SelectedIndexChanged += new System.EventHandler(this.keypad1EnableList_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(26, 313);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 30);
            this.label15.TabIndex = 16;
            this.label15.Text = "Keypad Button Five Enable";
            // 
            // keypad5EnableList
            // 
            this.keypad5EnableList.FormattingEnabled = true;
            this.keypad5EnableList.Location = new System.Drawing.Point(117, 313);
            this.keypad5EnableList.Name = "keypad5EnableList";
            this.keypad5EnableList.Size = new System.Drawing.Size(120, 30);
            this.keypad5EnableList.TabIndex = 17;
            this.keypad5EnableList.SelectedIndexChanged += new System.EventHandler(this.keypad5EnableList_SelectedIndexChanged);
            // 
            // keypad5String
            // 
            this.keypad5String.Location = new System.Drawing.Point(117, 348);
            this.keypad5String.Name = "keypad5String";
            this.keypad5String.Size = new System.Drawing.Size(239, 21);
            this.keypad5String.TabIndex = 19;
            this.keypad5String.TextChanged += new System.EventHandler(this.keypad5String_TextChanged);
            this.keypad5String.Leave += new System.EventHandler(this.keypad5String_Leave);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(26, 352);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "Command String";
            // 
            // keypad4String
            // 
            this.keypad4String.Location = new System.Drawing.Point(117, 274);
            this.keypad4String.Name = "keypad4String";
            this.keypad4String.Size = new System.Drawing.Size(239, 21);
            this.keypad4String.TabIndex = 15;
            this.keypad4String.TextChanged += new System.EventHandler(this.keypad4String_TextChanged);
            this.keypad4String.Leave += new System.EventHandler(this.keypad4String_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(26, 277);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(85, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Command String";
            // 
            // keypad3String
            // 
            this.keypad3String.Location = new System.Drawing.Point(117, 200);
            this.keypad3String.Name = "keypad3String";
            this.keypad3String.Size = new System.Drawing.Size(239, 21);
            this.keypad3String.TabIndex = 11;
            this.keypad3String.TextChanged += new System.EventHandler(this.keypad3String_TextChanged);
            this.keypad3String.Leave += new System.EventHandler(this.keypad3String_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(26, 203);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(85, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "Command String";
            // 
            // keypad2String
            // 
            this.keypad2String.Location = new System.Drawing.Point(117, 126);
            this.keypad2String.Name = "keypad2String";
            this.keypad2String.Size = new System.Drawing.Size(239, 21);
            this.keypad2String.TabIndex = 7;
            this.keypad2String.TextChanged += new System.EventHandler(this.keypad2String_TextChanged);
            this.keypad2String.Leave += new System.EventHandler(this.keypad2String_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(26, 129);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(85, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Command String";
            // 
            // keypad1String
            // 
            this.keypad1String.Location = new System.Drawing.Point(117, 52);
            this.keypad1String.Name = "keypad1String";
            this.keypad1String.Size = new System.Drawing.Size(239, 21);
            this.keypad1String.TabIndex = 3;
            this.keypad1String.TextChanged += new System.EventHandler(this.keypad1String_TextChanged);
            this.keypad1String.Leave += new System.EventHandler(this.keypad1String_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(26, 55);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Command String";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // GeneralControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "GeneralControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayIntensityBar)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
