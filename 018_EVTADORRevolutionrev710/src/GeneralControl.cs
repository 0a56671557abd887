/*
 * A Windows Forms user control that edits a shared GeneralData object. LoadData copies the
 * object's option lists and current values into list boxes, combo boxes and text boxes. Each
 * control's change handler writes the user's choice back to the object, except while m_isLoading
 * is set, and the date and time handlers also rebuild a sample preview. Through its interfaces the
 * host can switch between the tabbed editor and a rich-text view, reload defaults, print, send to
 * or read from an indicator, and run clipboard commands on the focused text box. An AppSettings
 * subscription keeps the title tile image current until Dispose removes it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

#endregion

namespace EVTADOR.Revolution.rev710
{
    /// <summary>
    /// Summary description for GeneralControl.
    /// </summary>
    public class GeneralControl : UserControl, Interfaces.IChildView, Interfaces.IReloadDefaults, Interfaces.IChildPrint,
                                        Interfaces.IClipboard, Interfaces.IChildSync
    {
        /// <summary>
        /// The configuration object that every handler writes to. It is set once in the constructor
        /// and never replaced, so reload and sync refresh the screen by calling LoadData again
        /// rather than swapping objects.
        /// </summary>
        GeneralData m_General;
        /// <summary>
        /// Exists only while the text view is shown and is null in the graphics view; SetView
        /// creates and disposes it.
        /// </summary>
        private RichTextBox m_rtfTextView;
        private Revolution.Library.AppSettings m_Settings;
        /// <summary>
        /// True for the whole run of LoadData. Filling the controls raises SelectedIndexChanged and
        /// TextChanged, and each handler tests this flag first so those events do not write partly
        /// loaded values back into m_General.
        /// </summary>
        private bool m_isLoading;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        /// <summary>
        /// Shows error text beside a field whose value failed to parse or set. Passing an empty
        /// string clears it again once a value is accepted.
        /// </summary>
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.Label lblDate;
        internal Revolution.Library.GradientLabel lblDateDisplay;
        internal System.Windows.Forms.Label lblTime;
        internal Revolution.Library.GradientLabel lblTimeDisplay;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ListBox lstDateFormat;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ListBox lstDateSep;
        internal System.Windows.Forms.ListBox lstTimeSep;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ListBox lstTimeFormat;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.ListBox lstPowerup;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.TextBox txtConsNbr;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.TextBox txtConsNbrStart;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.TextBox txtUnitID;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.ListBox lstRegulatory;
        internal System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lstDecimalFormat;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListBox lstTruckMode;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtConfigPassword;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtSetpointPassword;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cboAccumulator;
        private System.Windows.Forms.ComboBox cboKeyboardLock;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cboAuxiliaryKeyboard;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cboMacroOnly;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboZeroOnly;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboAlphaEntryKey;
        private System.Windows.Forms.Label label19;
        private System.ComponentModel.IContainer components;
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because the following lines use lblTitle, and
        /// LoadData fills controls it creates. m_General must be assigned before LoadData, which
        /// reads it throughout.
        /// </summary>
        public GeneralControl(GeneralData generalData)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The handler runs only when the event is raised, so the current tile image and index
            // are also copied here once.
            m_Settings = Revolution.Library.AppSettings.Create();
            m_Settings.SettingsChanged += new Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            //
            // m_General - setup objects for configuration screen items
            //
            m_General = generalData;

            LoadData();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true. In the finalizer path the settings
            // object and components are not touched.
            if (disposing)
            {
                // A newly built delegate removes the earlier subscription because delegates
                // compare equal by target and method. Without this line m_Settings would keep a
                // reference to this control after it is disposed.
                m_Settings.SettingsChanged -= new Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// The handlers wired below fire whenever a value changes, including the changes LoadData
        /// makes, which is why each one checks m_isLoading. tabPage3 is added first, so with
        /// SelectedIndex 0 it is the page shown at start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.txtSetpointPassword = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtConfigPassword = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lstTruckMode = new System.Windows.Forms.ListBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lstPowerup = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lstRegulatory = new System.Windows.Forms.ListBox();
            this.txtConsNbrStart = new System.Windows.Forms.TextBox();
            this.txtConsNbr = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtUnitID = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.cboAlphaEntryKey = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cboZeroOnly = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboMacroOnly = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboAuxiliaryKeyboard = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cboKeyboardLock = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboAccumulator = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.lstDecimalFormat = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.lstTimeSep = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstTimeFormat = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstDateSep = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstDateFormat = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTimeDisplay = new Revolution.Library.GradientLabel();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDateDisplay = new Revolution.Library.GradientLabel();
            this.lblDate = new System.Windows.Forms.Label();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();
            //
            // Panel1
            //
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.Panel1, "Panel1");
            this.Panel1.Name = "Panel1";
            //
            // lblTitle
            //
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Name = "lblTitle";
            //
            // Panel2
            //
            resources.ApplyResources(this.Panel2, "Panel2");
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.tabSections);
            this.Panel2.Name = "Panel2";
            //
            // tabSections
            //
            this.tabSections.Controls.Add(this.tabPage3);
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.Controls.Add(this.TabPage1);
            resources.ApplyResources(this.tabSections, "tabSections");
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.TabStop = false;
            //
            // tabPage3
            //
            this.tabPage3.Controls.Add(this.txtSetpointPassword);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.txtConfigPassword);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.lstTruckMode);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.lstPowerup);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.lstRegulatory);
            this.tabPage3.Controls.Add(this.txtConsNbrStart);
            this.tabPage3.Controls.Add(this.txtConsNbr);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.txtUnitID);
            this.tabPage3.Controls.Add(this.label7);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            //
            // txtSetpointPassword
            //
            resources.ApplyResources(this.txtSetpointPassword, "txtSetpointPassword");
            this.txtSetpointPassword.Name = "txtSetpointPassword";
            this.txtSetpointPassword.TextChanged += new System.EventHandler(this.txtSetpointPassword_TextChanged);
            this.txtSetpointPassword.Leave += new System.EventHandler(this.txtSetpointPassword_Leave);
            //
            // label13
            //
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            //
            // txtConfigPassword
            //
            resources.ApplyResources(this.txtConfigPassword, "txtConfigPassword");
            this.txtConfigPassword.Name = "txtConfigPassword";
            this.txtConfigPassword.TextChanged += new System.EventHandler(this.txtConfigPassword_TextChanged);
            this.txtConfigPassword.Leave += new System.EventHandler(this.txtConfigPassword_Leave);
            //
            // label12
            //
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            //
            // lstTruckMode
            //
            resources.ApplyResources(this.lstTruckMode, "lstTruckMode");
            this.lstTruckMode.Name = "lstTruckMode";
            this.lstTruckMode.SelectedIndexChanged += new System.EventHandler(this.lstTruckMode_SelectedIndexChanged);
            //
            // label11
            //
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            //
            // lstPowerup
            //
            resources.ApplyResources(this.lstPowerup, "lstPowerup");
            this.lstPowerup.Name = "lstPowerup";
            this.lstPowerup.SelectedIndexChanged += new System.EventHandler(this.lstPowerup_SelectedIndexChanged);
            //
            // label6
            //
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            //
            // label10
            //
            this.label10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            //
            // lstRegulatory
            //
            resources.ApplyResources(this.lstRegulatory, "lstRegulatory");
            this.lstRegulatory.Name = "lstRegulatory";
            this.lstRegulatory.SelectedIndexChanged += new System.EventHandler(this.lstRegulatory_SelectedIndexChanged);
            //
            // txtConsNbrStart
            //
            resources.ApplyResources(this.txtConsNbrStart, "txtConsNbrStart");
            this.txtConsNbrStart.Name = "txtConsNbrStart";
            this.txtConsNbrStart.TextChanged += new System.EventHandler(this.txtConsNbrStart_TextChanged);
            this.txtConsNbrStart.Leave += new System.EventHandler(this.txtConsNbrStart_Leave);
            //
            // txtConsNbr
            //
            resources.ApplyResources(this.txtConsNbr, "txtConsNbr");
            this.txtConsNbr.Name = "txtConsNbr";
            this.txtConsNbr.TextChanged += new System.EventHandler(this.txtConsNbr_TextChanged);
            this.txtConsNbr.Leave += new System.EventHandler(this.txtConsNbr_Leave);
            //
            // label9
            //
            this.label9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            //
            // label8
            //
            this.label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            //
            // txtUnitID
            //
            resources.ApplyResources(this.txtUnitID, "txtUnitID");
            this.txtUnitID.Name = "txtUnitID";
            this.txtUnitID.TextChanged += new System.EventHandler(this.txtUnitID_TextChanged);
            this.txtUnitID.Leave += new System.EventHandler(this.txtUnitID_Leave);
            //
            // label7
            //
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            //
            // TabPage2
            //
            this.TabPage2.BackColor = System.Drawing.Color.Transparent;
            this.TabPage2.Controls.Add(this.cboAlphaEntryKey);
            this.TabPage2.Controls.Add(this.label19);
            this.TabPage2.Controls.Add(this.cboZeroOnly);
            this.TabPage2.Controls.Add(this.label18);
            this.TabPage2.Controls.Add(this.cboMacroOnly);
            this.TabPage2.Controls.Add(this.label17);
            this.TabPage2.Controls.Add(this.cboAuxiliaryKeyboard);
            this.TabPage2.Controls.Add(this.label16);
            this.TabPage2.Controls.Add(this.cboKeyboardLock);
            this.TabPage2.Controls.Add(this.label15);
            this.TabPage2.Controls.Add(this.cboAccumulator);
            this.TabPage2.Controls.Add(this.label14);
            resources.ApplyResources(this.TabPage2, "TabPage2");
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.UseVisualStyleBackColor = true;
            //
            // cboAlphaEntryKey
            //
            this.cboAlphaEntryKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboAlphaEntryKey, "cboAlphaEntryKey");
            this.cboAlphaEntryKey.Name = "cboAlphaEntryKey";
            this.cboAlphaEntryKey.SelectedIndexChanged += new System.EventHandler(this.cboAlphaEntryKey_SelectedIndexChanged);
            //
            // label19
            //
            this.label19.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            //
            // cboZeroOnly
            //
            this.cboZeroOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboZeroOnly, "cboZeroOnly");
            this.cboZeroOnly.Name = "cboZeroOnly";
            this.cboZeroOnly.SelectedIndexChanged += new System.EventHandler(this.cboZeroOnly_SelectedIndexChanged);
            //
            // label18
            //
            this.label18.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            //
            // cboMacroOnly
            //
            this.cboMacroOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboMacroOnly, "cboMacroOnly");
            this.cboMacroOnly.Name = "cboMacroOnly";
            this.cboMacroOnly.SelectedIndexChanged += new System.EventHandler(this.cboMacroOnly_SelectedIndexChanged);
            //
            // label17
            //
            this.label17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            //
            // cboAuxiliaryKeyboard
            //
            this.cboAuxiliaryKeyboard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboAuxiliaryKeyboard, "cboAuxiliaryKeyboard");
            this.cboAuxiliaryKeyboard.Name = "cboAuxiliaryKeyboard";
            this.cboAuxiliaryKeyboard.SelectedIndexChanged += new System.EventHandler(this.cboAuxiliaryKeyboard_SelectedIndexChanged);
            //
            // label16
            //
            this.label16.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            //
            // cboKeyboardLock
            //
            this.cboKeyboardLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboKeyboardLock, "cboKeyboardLock");
            this.cboKeyboardLock.Name = "cboKeyboardLock";
            this.cboKeyboardLock.SelectedIndexChanged += new System.EventHandler(this.cboKeyboardLock_SelectedIndexChanged);
            //
            // label15
            //
            this.label15.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            //
            // cboAccumulator
            //
            this.cboAccumulator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboAccumulator, "cboAccumulator");
            this.cboAccumulator.Name = "cboAccumulator";
            this.cboAccumulator.SelectedIndexChanged += new System.EventHandler(this.cboAccumulator_SelectedIndexChanged);
            //
            // label14
            //
            this.label14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            //
            // TabPage1
            //
            this.TabPage1.BackColor = System.Drawing.Color.Transparent;
            this.TabPage1.Controls.Add(this.lstDecimalFormat);
            this.TabPage1.Controls.Add(this.label5);
            this.TabPage1.Controls.Add(this.GroupBox1);
            resources.ApplyResources(this.TabPage1, "TabPage1");
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.UseVisualStyleBackColor = true;
            //
            // lstDecimalFormat
            //
            resources.ApplyResources(this.lstDecimalFormat, "lstDecimalFormat");
            this.lstDecimalFormat.Name = "lstDecimalFormat";
            this.lstDecimalFormat.SelectedIndexChanged += new System.EventHandler(this.lstDecimalFormat_SelectedIndexChanged);
            //
            // label5
            //
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // GroupBox1
            //
            this.GroupBox1.Controls.Add(this.lstTimeSep);
            this.GroupBox1.Controls.Add(this.label3);
            this.GroupBox1.Controls.Add(this.lstTimeFormat);
            this.GroupBox1.Controls.Add(this.label4);
            this.GroupBox1.Controls.Add(this.lstDateSep);
            this.GroupBox1.Controls.Add(this.label2);
            this.GroupBox1.Controls.Add(this.lstDateFormat);
            this.GroupBox1.Controls.Add(this.label1);
            this.GroupBox1.Controls.Add(this.lblTimeDisplay);
            this.GroupBox1.Controls.Add(this.lblTime);
            this.GroupBox1.Controls.Add(this.lblDateDisplay);
            this.GroupBox1.Controls.Add(this.lblDate);
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            //
            // lstTimeSep
            //
            resources.ApplyResources(this.lstTimeSep, "lstTimeSep");
            this.lstTimeSep.Name = "lstTimeSep";
            this.lstTimeSep.SelectedIndexChanged += new System.EventHandler(this.lstTimeSep_SelectedIndexChanged);
            //
            // label3
            //
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            // lstTimeFormat
            //
            resources.ApplyResources(this.lstTimeFormat, "lstTimeFormat");
            this.lstTimeFormat.Name = "lstTimeFormat";
            this.lstTimeFormat.SelectedIndexChanged += new System.EventHandler(this.lstTimeFormat_SelectedIndexChanged);
            //
            // label4
            //
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            // lstDateSep
            //
            resources.ApplyResources(this.lstDateSep, "lstDateSep");
            this.lstDateSep.Name = "lstDateSep";
            this.lstDateSep.SelectedIndexChanged += new System.EventHandler(this.lstDateSep_SelectedIndexChanged);
            //
            // label2
            //
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // lstDateFormat
            //
            resources.ApplyResources(this.lstDateFormat, "lstDateFormat");
            this.lstDateFormat.Name = "lstDateFormat";
            this.lstDateFormat.SelectedIndexChanged += new System.EventHandler(this.lstDateFormat_SelectedIndexChanged);
            //
            // label1
            //
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // lblTimeDisplay
            //
            this.lblTimeDisplay.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTimeDisplay.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblTimeDisplay.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblTimeDisplay.ColorRight = System.Drawing.SystemColors.Control;
            this.lblTimeDisplay.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblTimeDisplay.EnableColorBorder = true;
            this.lblTimeDisplay.EnableGradient = true;
            resources.ApplyResources(this.lblTimeDisplay, "lblTimeDisplay");
            this.lblTimeDisplay.Name = "lblTimeDisplay";
            //
            // lblTime
            //
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            //
            // lblDateDisplay
            //
            this.lblDateDisplay.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblDateDisplay.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblDateDisplay.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblDateDisplay.ColorRight = System.Drawing.SystemColors.Control;
            this.lblDateDisplay.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblDateDisplay.EnableColorBorder = true;
            this.lblDateDisplay.EnableGradient = true;
            resources.ApplyResources(this.lblDateDisplay, "lblDateDisplay");
            this.lblDateDisplay.Name = "lblDateDisplay";
            //
            // lblDate
            //
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            //
            // ErrorProvider1
            //
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.DataMember = "";
            resources.ApplyResources(this.ErrorProvider1, "ErrorProvider1");
            //
            // GeneralControl
            //
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "GeneralControl";
            resources.ApplyResources(this, "$this");
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Re-applies the shared tile settings to the title whenever AppSettings raises
        /// SettingsChanged, so all views stay alike.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }
        /// <summary>
        /// LoadData - this routine loads data from the configuration structure to the controls
        /// </summary>
        private void LoadData()
        {
            // Each list follows the same steps: clear it, fill it from the data object's
            // HumanReadableArray, then select the current value with FindStringExact. Clearing
            // prevents duplicate items when ReloadDefaults or GetFromIndicator calls this method
            // again. If the stored value is not in the list, FindStringExact returns -1 and that
            // index leaves nothing selected.
            m_isLoading = true;

            //
            // Date
            //

            // Date format control
            lstDateFormat.Items.Clear();
            lstDateFormat.Items.AddRange(m_General.DateFormats.HumanReadableArray);
            lstDateFormat.SelectedIndex = lstDateFormat.FindStringExact(m_General.DateFormat);
            // Date separator control
            lstDateSep.Items.Clear();
            lstDateSep.Items.AddRange(m_General.DateSeparators.HumanReadableArray);
            lstDateSep.SelectedIndex = lstDateSep.FindStringExact(m_General.DateSeparator);
            //
            // Time
            //

            // Time format control
            lstTimeFormat.Items.Clear();
            lstTimeFormat.Items.AddRange(m_General.TimeFormats.HumanReadableArray);
            lstTimeFormat.SelectedIndex = lstTimeFormat.FindStringExact(m_General.TimeFormat);
            // Time separator control
            lstTimeSep.Items.Clear();
            lstTimeSep.Items.AddRange(m_General.TimeSeparators.HumanReadableArray);
            lstTimeSep.SelectedIndex = lstTimeSep.FindStringExact(m_General.TimeSeparator);
            //
            // Decimal
            //

            // Decimal format control
            lstDecimalFormat.Items.Clear();
            lstDecimalFormat.Items.AddRange(m_General.DecimalFormatList.HumanReadableArray);
            lstDecimalFormat.SelectedIndex = lstDecimalFormat.FindStringExact(m_General.DecimalFormat);

            lstPowerup.Items.Clear();
            lstPowerup.Items.AddRange(m_General.PowerupModes.HumanReadableArray);
            lstPowerup.SelectedIndex = lstPowerup.FindStringExact(m_General.PowerupMode);

            // Numbers are shown with ToString() in the current culture. The TextChanged handlers
            // parse them back with CultureInfo.CurrentCulture, so the displayed text parses to the
            // same value.
            txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
            txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
            txtUnitID.Text = m_General.UnitID;

            // Both passwords are integers in the data object and are edited as plain digit
            // strings.
            txtConfigPassword.Text = m_General.ConfigurationPassword.ToString();
            txtSetpointPassword.Text = m_General.SetpointPassword.ToString();

            lstRegulatory.Items.Clear();
            lstRegulatory.Items.AddRange(m_General.Regulatorys.HumanReadableArray);
            lstRegulatory.SelectedIndex = lstRegulatory.FindStringExact(m_General.Regulatory);

            lstTruckMode.Items.Clear();
            lstTruckMode.Items.AddRange(m_General.TruckModeList.HumanReadableArray);
            lstTruckMode.SelectedIndex = lstTruckMode.FindStringExact(m_General.TruckMode);

            cboAccumulator.Items.Clear();
            cboAccumulator.Items.AddRange(m_General.AccumulatorList.HumanReadableArray);
            cboAccumulator.SelectedIndex = cboAccumulator.FindStringExact(m_General.Accumulator);

            cboKeyboardLock.Items.Clear();
            cboKeyboardLock.Items.AddRange(m_General.KBLockStates.HumanReadableArray);
            cboKeyboardLock.SelectedIndex = cboKeyboardLock.FindStringExact(m_General.KeyboardLock);

            cboAuxiliaryKeyboard.Items.Clear();
            cboAuxiliaryKeyboard.Items.AddRange(m_General.AuxiliaryKeyboardList.HumanReadableArray);
            cboAuxiliaryKeyboard.SelectedIndex = cboAuxiliaryKeyboard.FindStringExact(m_General.AuxiliaryKeyboard);

            cboMacroOnly.Items.Clear();
            cboMacroOnly.Items.AddRange(m_General.MacroKeyOnlyList.HumanReadableArray);
            cboMacroOnly.SelectedIndex = cboMacroOnly.FindStringExact(m_General.MacroOnly);

            cboZeroOnly.Items.Clear();
            cboZeroOnly.Items.AddRange(m_General.ZeroOnlyStates.HumanReadableArray);
            cboZeroOnly.SelectedIndex = cboZeroOnly.FindStringExact(m_General.ZeroOnly);

            cboAlphaEntryKey.Items.Clear();
            cboAlphaEntryKey.Items.AddRange(m_General.AlphaEntryList.HumanReadableArray);
            cboAlphaEntryKey.SelectedIndex = cboAlphaEntryKey.FindStringExact(m_General.AlphaEntry);


            // The previews are built from the values stored in m_General, not from the list
            // selections, so they show what will actually be kept.
            SetDateDisplay();
            SetTimeDisplay();

            m_isLoading = false;
        }

        /// <summary>
        /// Builds a sample date for 31 December 1999 in the chosen order. The separator is chosen
        /// from the start of the stored separator text: "Slash…" gives "/", "Dash…" gives "-", and
        /// anything else gives ";". For example, DDMMYY with a Dash separator gives "31-12-1999". A
        /// DateFormat other than the three compared strings leaves the label empty.
        /// </summary>
        private void SetDateDisplay()
        {
            String sepChar;

            if (m_General.DateSeparator.StartsWith("Slash"))
                sepChar = "/";
            else if (m_General.DateSeparator.StartsWith("Dash"))
                sepChar = "-";
            else
                sepChar = ";";

            lblDateDisplay.Text = "";
            if (m_General.DateFormat == "MMDDYY")
            {
                lblDateDisplay.Text = "12" + sepChar + "31" + sepChar + "1999";
            }
            else if (m_General.DateFormat == "DDMMYY")
            {
                lblDateDisplay.Text = "31" + sepChar + "12" + sepChar + "1999";
            }
            else if (m_General.DateFormat == "YYMMDD")
            {
                lblDateDisplay.Text = "1999" + sepChar + "12" + sepChar + "31";
            }
        }

        /// <summary>
        /// Builds a sample of half past ten in the evening. A TimeFormat starting with "12" gives
        /// the twelve-hour form; anything else gives the twenty-four-hour form. A separator
        /// starting with "Colon" gives ":" and any other gives ",". For example, "12…" with Colon
        /// gives "10:30PM", and a non-12 format with another separator gives "22,30".
        /// </summary>
        private void SetTimeDisplay()
        {
            string sepChar;

            if (m_General.TimeSeparator.StartsWith("Colon"))
                sepChar = ":";
            else
                sepChar = ",";

            lblTimeDisplay.Text = "";
            if (m_General.TimeFormat.StartsWith("12"))
            {
                lblTimeDisplay.Text = "10" + sepChar + "30PM";
            }
            else
            {
                lblTimeDisplay.Text = "22" + sepChar + "30";
            }
        }

        /// <summary>
        /// Passed to m_General.SendToIndicator as its error callback. It returns false for every
        /// command and does not inspect the command text.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }

        #region IChildView Members

        /// <summary>
        /// SetView - this method is used to change display properties
        /// </summary>
        /// <param name="newView"></param>
        void EVTADOR.Revolution.Interfaces.IChildView.SetView(EVTADOR.Revolution.Interfaces.ChildViewType newView)
        {
            // Layout is suspended so that hiding one view and adding the other happen in one
            // layout pass. ControllerGraphics removes any text view and shows the tabs. Every
            // other view type builds a RichTextBox that fills Panel2. If a text view already
            // exists it is left as it is and its text is not refreshed.
            this.SuspendLayout();
            if (newView == Interfaces.ChildViewType.ControllerGraphics)
            {
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    // Remove, dispose and null it in that order, so the panel holds no disposed
                    // child and the next text-view request builds a fresh box.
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

                    // The text is taken from m_General once, when the box is created. Later edits
                    // made on the tabs, or typed into this box, are not carried between the two
                    // views.
                    m_rtfTextView.Text = this.m_General.GetTextViewData();
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }
            this.ResumeLayout(true);
        }
        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// ReloadDefaults - this method initiates the reloading of default values from the resource file
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IReloadDefaults.ReloadDefaults()
        {
            ((EVTADOR.Revolution.Interfaces.IReloadDefaults)m_General).ReloadDefaults();
            // ReloadDefaults changes m_General's values behind the controls, so the screen is
            // reloaded to match. The m_isLoading guard keeps the reload from echoing values back.
            LoadData();
        }

        #endregion

        #region IChildPrint Members

        string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
        {
            // Printing is handed to the data object through its IChildPrint implementation. If
            // m_General does not implement that interface, the cast throws InvalidCastException.
            return ((EVTADOR.Revolution.Interfaces.IChildPrint)m_General).GetPrintData(pc);
        }

        #endregion
        #region IChildSync Members

        /// <summary>
        /// SendToIndicator - this method sends the current configuration data to the attached indicator
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
        bool EVTADOR.Revolution.Interfaces.IChildSync.SendToIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
        {
            // Wraps DownloadScreenErrHandler in the delegate type that SendToIndicator expects.
            // The result is returned unchanged, and the controls are not reloaded afterwards.
            EVTADOR.Revolution.rev710.DownloadErrorHandlerCallback handler = new EVTADOR.Revolution.rev710.DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);
            return this.m_General.SendToIndicator(indicatorComm, handler);
        }

        /// <summary>
        /// GetFromIndicator - this method retreives the current configuration data from the attached indicator
        /// </summary>
        /// <param name="indicatorComm"></param>
        /// <returns></returns>
        bool EVTADOR.Revolution.Interfaces.IChildSync.GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm indicatorComm)
        {
            // LoadData runs whether or not the read reports success, so the controls always show
            // what m_General holds after the attempt.
            bool returnValue = this.m_General.GetFromIndicator(indicatorComm);
            LoadData();
            return returnValue;
        }
        #endregion

        #region IClipboard Members

        /// <summary>
        /// Each clipboard command acts only when the focused control is a TextBoxBase, such as the
        /// text fields here or the rich-text view. For list and combo boxes the command does
        /// nothing.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IClipboard.Cut()
        {
            //
            // Make sure we have a valid control
            //
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase control = (TextBoxBase)this.ActiveControl;
                //
                // Is there data to cut to the clipboard?
                //
                if (control.SelectionLength > 0)
                {
                    //
                    // Cut data to clipboard
                    //
                    control.Cut();
                }
            }
        } // Cut

        void EVTADOR.Revolution.Interfaces.IClipboard.Copy()
        {
            //
            // Make sure we have a valid control
            //
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase control = (TextBoxBase)this.ActiveControl;
                //
                // Is there data to copy to the clipboard?
                //
                if (control.SelectionLength > 0)
                {
                    //
                    // Copy data to clipboard
                    //
                    control.Copy();
                }
            }
        } // Copy

        /// <summary>
        /// Pastes only when the clipboard holds text, so a paste never inserts non-text data into
        /// the field.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                if (Clipboard.ContainsText())
                {
                    ((TextBoxBase)this.ActiveControl).Paste();
                }
            }
        } // Paste

        /// <summary>
        /// Undoes the last edit in the focused text box; when CanUndo is false the call is skipped.
        /// </summary>
        void EVTADOR.Revolution.Interfaces.IClipboard.Undo()
        {
            //
            // Make sure we have a valid control
            //
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase control = (TextBoxBase)this.ActiveControl;
                //
                // Is there anything to undo?
                //
                if (control.CanUndo == true)
                {
                    //
                    // Undo the last change
                    //
                    control.Undo();
                }
            }
        } // Undo

        /// <summary>
        /// Uses the same test as Cut, a focused text box with a non-empty selection, so a menu item
        /// enabled by this value matches what Cut will do.
        /// </summary>
        bool EVTADOR.Revolution.Interfaces.IClipboard.CanCut
        {
            get
            {
                bool enable = false;

                if (this.ActiveControl is TextBoxBase)
                {
                    TextBoxBase control = (TextBoxBase)this.ActiveControl;
                    if (control.SelectionLength > 0)
                        enable = true;
                }

                return enable;
            }
        } // CanCut

        /// <summary>
        /// Mirrors Copy's condition: a focused TextBoxBase with SelectionLength above zero.
        /// </summary>
        bool EVTADOR.Revolution.Interfaces.IClipboard.CanCopy
        {
            get
            {
                bool enable = false;

                if (this.ActiveControl is TextBoxBase)
                {
                    TextBoxBase control = (TextBoxBase)this.ActiveControl;
                    if (control.SelectionLength > 0)
                        enable = true;
                }

                return enable;
            }
        } // CanCopy

        /// <summary>
        /// Depends only on whether the clipboard holds text. Paste itself also requires a focused
        /// text box, so this value can be true while Paste does nothing.
        /// </summary>
        bool EVTADOR.Revolution.Interfaces.IClipboard.CanPaste
        {
            get
            {
                bool enable = false;

                if (Clipboard.ContainsText())
                {
                    enable = true;
                }

                return enable;
            }
        } // CanPaste

        /// <summary>
        /// Mirrors Undo's condition: a focused TextBoxBase whose CanUndo is true.
        /// </summary>
        bool EVTADOR.Revolution.Interfaces.IClipboard.CanUndo
        {
            get
            {
                bool enable = false;
                //
                // Make sure we have a valid control
                //
                if (this.ActiveControl is TextBoxBase)
                {
                    TextBoxBase control = (TextBoxBase)this.ActiveControl;
                    if (control.CanUndo == true)
                        enable = true;
                }

                return enable;
            }
        } // CanUndo
        #endregion
        #region Event Handlers

        /// <summary>
        /// Stores the chosen item's text as the new format, then rebuilds the preview from the
        /// stored value.
        /// </summary>
        private void lstDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_isLoading == false)
            {
                m_General.DateFormat = lstDateFormat.SelectedItem.ToString();
                this.SetDateDisplay();
            }
        }

        /// <summary>
        /// Stores the separator text; SetDateDisplay then chooses the character by the text's
        /// prefix.
        /// </summary>
        private void lstDateSep_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_isLoading == false)
            {
                m_General.DateSeparator = lstDateSep.SelectedItem.ToString();
                this.SetDateDisplay();
            }
        }

        /// <summary>
        /// Stores the time format; a value starting with "12" switches the preview to the PM form.
        /// </summary>
        private void lstTimeFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_isLoading == false)
            {
                m_General.TimeFormat = lstTimeFormat.SelectedItem.ToString();
                this.SetTimeDisplay();
            }
        }

        /// <summary>
        /// Stores the time separator and redraws the time preview.
        /// </summary>
        private void lstTimeSep_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_isLoading == false)
            {
                m_General.TimeSeparator = lstTimeSep.SelectedItem.ToString();
                this.SetTimeDisplay();
            }
        }

        /// <summary>
        /// Stores the power-up mode text; there is no preview to update.
        /// </summary>
        private void lstPowerup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading == false)
            {
                m_General.PowerupMode = lstPowerup.SelectedItem.ToString();
            }

        }

        /// <summary>
        /// Parses on every keystroke. If Int32.Parse throws, for example on "", "12a" or a value
        /// above Int32.MaxValue, m_General keeps its last accepted value and the error text is
        /// shown. The catch also covers any exception thrown by the property setter.
        /// </summary>
        private void txtConsNbrStart_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.m_isLoading == false)
                {
                    m_General.ConsNumberStartup = Int32.Parse(txtConsNbrStart.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtConsNbrStart, "");
                }
            }
            catch
            {
                ErrorProvider1.SetError(txtConsNbrStart, "Value out of range");
            }
        }

        /// <summary>
        /// On leaving, the field is reset to the stored value, which discards text that failed to
        /// parse. Setting Text raises TextChanged, which parses this valid number again and clears
        /// the error. For example, a stored 12 with typed "12a" returns to "12" and its error is
        /// cleared.
        /// </summary>
        private void txtConsNbrStart_Leave(object sender, System.EventArgs e)
        {
            this.txtConsNbrStart.Text = m_General.ConsNumberStartup.ToString();
        }

        /// <summary>
        /// Same parse-on-keystroke pattern as the startup number: a valid integer is stored and
        /// clears the error, and invalid text leaves the last good value in place.
        /// </summary>
        private void txtConsNbr_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.m_isLoading == false)
                {
                    m_General.ConsecutiveNumber = Int32.Parse(txtConsNbr.Text, CultureInfo.CurrentCulture);
                    ErrorProvider1.SetError(txtConsNbr, "");
                }
            }
            catch
            {
                ErrorProvider1.SetError(txtConsNbr, "Value out of range");
            }
        }

        /// <summary>
        /// Restores the displayed value from m_General when focus leaves, so the text always
        /// matches what is stored.
        /// </summary>
        private void txtConsNbr_Leave(object sender, System.EventArgs e)
        {
            this.txtConsNbr.Text = m_General.ConsecutiveNumber.ToString();
        }

        /// <summary>
        /// Stores the chosen regulatory item's text.
        /// </summary>
        private void lstRegulatory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.m_isLoading == false)
            {
                m_General.Regulatory = lstRegulatory.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// The text is stored as it is, with no parsing. Any exception from the UnitID setter is
        /// shown as that exception's message.
        /// </summary>
        private void txtUnitID_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true)
            {
                return;
            }
            try
            {
                m_General.UnitID = txtUnitID.Text;
                ErrorProvider1.SetError(txtUnitID, "");
            }
            catch (Exception ex)
            {
                ErrorProvider1.SetError(txtUnitID, ex.Message);
            }
        }

        /// <summary>
        /// Shows the value m_General actually holds once focus leaves, replacing text the setter
        /// did not keep.
        /// </summary>
        private void txtUnitID_Leave(object sender, System.EventArgs e)
        {
            this.txtUnitID.Text = m_General.UnitID;
        }

        /// <summary>
        /// Uses the list box's Text, which for a ListBox is the selected item's text. A setter
        /// exception marks the list with an error instead of propagating.
        /// </summary>
        private void lstDecimalFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            try
            {
                m_General.DecimalFormat = this.lstDecimalFormat.Text;
                ErrorProvider1.SetError(lstDecimalFormat, "");
            }
            catch
            {
                ErrorProvider1.SetError(lstDecimalFormat, "Invalid Selection");
            }
        }

        /// <summary>
        /// Resets the text to the stored integer. The TextChanged this raises re-parses it and
        /// clears any error.
        /// </summary>
        private void txtConfigPassword_Leave(object sender, System.EventArgs e)
        {
            txtConfigPassword.Text = m_General.ConfigurationPassword.ToString();
        }

        /// <summary>
        /// The configuration password must parse as an Int32 in the current culture. Otherwise the
        /// previous value is kept and the field is marked.
        /// </summary>
        private void txtConfigPassword_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            try
            {
                m_General.ConfigurationPassword = Int32.Parse(txtConfigPassword.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtConfigPassword, "");
            }
            catch
            {
                ErrorProvider1.SetError(txtConfigPassword, "Value out of range.");
            }
        }

        /// <summary>
        /// Resets the text to the stored setpoint password, which also clears an error left from
        /// invalid input.
        /// </summary>
        private void txtSetpointPassword_Leave(object sender, System.EventArgs e)
        {
            txtSetpointPassword.Text = m_General.SetpointPassword.ToString();
        }

        /// <summary>
        /// Same parse-and-mark pattern as the configuration password, applied to the setpoint
        /// password.
        /// </summary>
        private void txtSetpointPassword_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            try
            {
                m_General.SetpointPassword = Int32.Parse(txtSetpointPassword.Text, CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(txtSetpointPassword, "");
            }
            catch
            {
                ErrorProvider1.SetError(txtSetpointPassword, "Value out of range.");
            }
        }

        /// <summary>
        /// These combo boxes use the DropDownList style, so Text is always the selected item's
        /// text, never free input.
        /// </summary>
        private void cboAccumulator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            m_General.Accumulator = cboAccumulator.Text;
        }

        /// <summary>
        /// Stores the keyboard lock state text.
        /// </summary>
        private void cboKeyboardLock_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            m_General.KeyboardLock = cboKeyboardLock.Text;
        }

        /// <summary>
        /// Stores the auxiliary keyboard choice text.
        /// </summary>
        private void cboAuxiliaryKeyboard_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            m_General.AuxiliaryKeyboard = cboAuxiliaryKeyboard.Text;
        }

        /// <summary>
        /// Stores the macro-only choice text.
        /// </summary>
        private void cboMacroOnly_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            m_General.MacroOnly = cboMacroOnly.Text;
        }

        /// <summary>
        /// Stores the zero-only choice text.
        /// </summary>
        private void cboZeroOnly_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            m_General.ZeroOnly = cboZeroOnly.Text;
        }

        /// <summary>
        /// Stores the alpha entry key choice text.
        /// </summary>
        private void cboAlphaEntryKey_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            m_General.AlphaEntry = cboAlphaEntryKey.Text;
        }

        /// <summary>
        /// Stores the truck mode as the list box's Text, which is the selected item's text.
        /// </summary>
        private void lstTruckMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading == true || m_General == null)
            {
                return;
            }
            m_General.TruckMode = lstTruckMode.Text;
        }
        #endregion
    } // GeneralControl

}
