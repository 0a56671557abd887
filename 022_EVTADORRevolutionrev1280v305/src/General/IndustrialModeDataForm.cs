/*
 * A modal dialog for editing the industrial-mode settings of an `Indicator`. The constructor
 * builds the controls and fills each combo box with the human-readable choices of its matching
 * `SerialCommandList` setting. It then selects each setting's current value. Each change handler
 * writes straight back into the shared settings object under a string key, so there is no separate
 * apply step. The `m_isLoading` flag stops handlers from writing while the form fills its own
 * controls. The underload text box is parsed as an integer on every edit, and Reset reloads
 * defaults and then re-reads every control.
 */
namespace EVTADOR.Revolution.rev1280.v305.General
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A fixed dialog with two columns of labelled drop-down lists and one numeric text box, one
    /// control per setting key.
    /// </summary>
    public class IndustrialModeDataForm : Form
    {
        /// <summary>
        /// The settings object taken from the indicator; every handler writes into it while the
        /// dialog is open, so a choice takes effect as soon as it is made, not when OK is pressed.
        /// </summary>
        private readonly IndustrialModeData m_industrialSettings;
        /// <summary>
        /// True only while `LoadLists` or `LoadData` set controls in code. Every handler checks it,
        /// so a value just read from the settings is not written straight back through
        /// `SelectedIndexChanged` or `TextChanged`.
        /// </summary>
        private bool m_isLoading;

        private System.Windows.Forms.ComboBox auditAgency;
        private System.Windows.Forms.ComboBox childzt;
        private System.Windows.Forms.ComboBox ctare;
        private System.Windows.Forms.ComboBox htare;
        private System.Windows.Forms.ComboBox ktare;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox mtare;
        private System.Windows.Forms.ComboBox negtotal;
        private System.Windows.Forms.ComboBox ntare;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ComboBox printpt;
        private System.Windows.Forms.ComboBox prthld;
        private System.Windows.Forms.ComboBox prtmot;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.ComboBox snapshot;
        private System.Windows.Forms.ComboBox zeroBaseList;
        private System.Windows.Forms.ComboBox ztare;
        private ComboBox rtareList;
        private Label label11;
        private ComboBox rktareList;
        private Label label12;
        private ComboBox tareInMotionList;
        private Label label17;
        private ComboBox zeroInMotionList;
        private Label label18;
        private ComboBox manualClearTareList;
        private Label label19;
        private ComboBox aztnetList;
        private Label label20;
        private ComboBox childMatchList;
        private Label label21;
        private Label label22;
        private TextBox underloadLimit;
        private ErrorProvider errorProvider1;
        private IContainer components;

        /// <summary>
        /// The order matters. `InitializeComponent` must run first so the controls exist, and
        /// `LoadLists` must run before `LoadData`, because `FindStringExact` searches the items. If
        /// the lists were filled second, every lookup would return -1 and every list would show no
        /// selection.
        /// </summary>
        public IndustrialModeDataForm(Indicator indicator)
        {
            this.InitializeComponent();
            this.m_industrialSettings = indicator.GeneralFeatures.IndustrialModeSettings;
            this.LoadLists();
            this.LoadData();
        }

        /// <summary>
        /// Stores the selected display text as the setting's `Value`; any mapping from that text to
        /// a device value is left to the setting object. The other combo box handlers below follow
        /// the same pattern with their own keys.
        /// </summary>
        private void aztnetList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.AZTNET"].Value = this.aztnetList.Text;
            }
        }

        private void childMatchList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.TOTAL.DP.MATCH.SOURCE"].Value = this.childMatchList.Text;
            }
        }

        private void childzt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.SOURCEZT"].Value = this.childzt.Text;
            }
        }

        private void ctare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.CTARE"].Value = this.ctare.Text;
            }
        }

        /// <summary>
        /// Disposes the designer container, which also owns `errorProvider1`, before the base form
        /// releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void auditAgency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["AUDAGNCY"].Value = this.auditAgency.Text;
            }
        }

        private void htare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.HTARE"].Value = this.htare.Text;
            }
        }

        /// <summary>
        /// Designer layout: the left column sits at x 12 and the right at x 233, with each label
        /// placed 19 pixels above its list. Tab indices run from 0 to 45 in reading order. Every
        /// list is a `DropDownList`, so users can only pick existing items, and `Text` always
        /// equals one of the loaded strings or is empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.okButton = new Button();
            this.label1 = new Label();
            this.snapshot = new ComboBox();
            this.htare = new ComboBox();
            this.label2 = new Label();
            this.ztare = new ComboBox();
            this.label3 = new Label();
            this.ktare = new ComboBox();
            this.label4 = new Label();
            this.mtare = new ComboBox();
            this.label5 = new Label();
            this.ntare = new ComboBox();
            this.label6 = new Label();
            this.ctare = new ComboBox();
            this.label7 = new Label();
            this.prtmot = new ComboBox();
            this.label8 = new Label();
            this.printpt = new ComboBox();
            this.label9 = new Label();
            this.prthld = new ComboBox();
            this.label10 = new Label();
            this.resetButton = new Button();
            this.negtotal = new ComboBox();
            this.label13 = new Label();
            this.childzt = new ComboBox();
            this.label14 = new Label();
            this.auditAgency = new ComboBox();
            this.label15 = new Label();
            this.zeroBaseList = new ComboBox();
            this.label16 = new Label();
            this.rtareList = new ComboBox();
            this.label11 = new Label();
            this.rktareList = new ComboBox();
            this.label12 = new Label();
            this.tareInMotionList = new ComboBox();
            this.label17 = new Label();
            this.zeroInMotionList = new ComboBox();
            this.label18 = new Label();
            this.manualClearTareList = new ComboBox();
            this.label19 = new Label();
            this.aztnetList = new ComboBox();
            this.label20 = new Label();
            this.childMatchList = new ComboBox();
            this.label21 = new Label();
            this.label22 = new Label();
            this.underloadLimit = new TextBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            //
            // okButton
            //
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(356, 488);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 40);
            this.okButton.TabIndex = 45;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Weight Source for Print";
            //
            // snapshot
            //
            this.snapshot.DropDownStyle = ComboBoxStyle.DropDownList;
            this.snapshot.Location = new System.Drawing.Point(12, 68);
            this.snapshot.Name = "snapshot";
            this.snapshot.Size = new System.Drawing.Size(184, 21);
            this.snapshot.TabIndex = 3;
            this.snapshot.SelectedIndexChanged += new EventHandler(this.snapshot_SelectedIndexChanged);
            //
            // htare
            //
            this.htare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.htare.Location = new System.Drawing.Point(12, 111);
            this.htare.Name = "htare";
            this.htare.Size = new System.Drawing.Size(184, 21);
            this.htare.TabIndex = 5;
            this.htare.SelectedIndexChanged += new EventHandler(this.htare_SelectedIndexChanged);
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(12, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Allow Tare in Display Hold";
            //
            // ztare
            //
            this.ztare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ztare.Location = new System.Drawing.Point(12, 197);
            this.ztare.Name = "ztare";
            this.ztare.Size = new System.Drawing.Size(184, 21);
            this.ztare.TabIndex = 9;
            this.ztare.SelectedIndexChanged += new EventHandler(this.ztare_SelectedIndexChanged);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(12, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Remove Tare on Zero";
            //
            // ktare
            //
            this.ktare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ktare.Location = new System.Drawing.Point(12, 240);
            this.ktare.Name = "ktare";
            this.ktare.Size = new System.Drawing.Size(184, 21);
            this.ktare.TabIndex = 11;
            this.ktare.SelectedIndexChanged += new EventHandler(this.ktare_SelectedIndexChanged);
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(12, 221);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Always Allow Keyed Tares";
            //
            // mtare
            //
            this.mtare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mtare.Location = new System.Drawing.Point(12, 283);
            this.mtare.Name = "mtare";
            this.mtare.Size = new System.Drawing.Size(184, 21);
            this.mtare.TabIndex = 13;
            this.mtare.SelectedIndexChanged += new EventHandler(this.mtare_SelectedIndexChanged);
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(12, 264);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Multiple Tare Action";
            //
            // ntare
            //
            this.ntare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ntare.Location = new System.Drawing.Point(12, 326);
            this.ntare.Name = "ntare";
            this.ntare.Size = new System.Drawing.Size(184, 21);
            this.ntare.TabIndex = 15;
            this.ntare.SelectedIndexChanged += new EventHandler(this.ntare_SelectedIndexChanged);
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(12, 307);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 16);
            this.label6.TabIndex = 14;
            this.label6.Text = "Allow Zero/Negative Tare";
            //
            // ctare
            //
            this.ctare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctare.Location = new System.Drawing.Point(12, 369);
            this.ctare.Name = "ctare";
            this.ctare.Size = new System.Drawing.Size(184, 21);
            this.ctare.TabIndex = 17;
            this.ctare.SelectedIndexChanged += new EventHandler(this.ctare_SelectedIndexChanged);
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(12, 350);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 16;
            this.label7.Text = "Clear Tare/Accum from Keypad";
            //
            // prtmot
            //
            this.prtmot.DropDownStyle = ComboBoxStyle.DropDownList;
            this.prtmot.Location = new System.Drawing.Point(12, 498);
            this.prtmot.Name = "prtmot";
            this.prtmot.Size = new System.Drawing.Size(184, 21);
            this.prtmot.TabIndex = 23;
            this.prtmot.SelectedIndexChanged += new EventHandler(this.prtmot_SelectedIndexChanged);
            //
            // label8
            //
            this.label8.Location = new System.Drawing.Point(9, 479);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 16);
            this.label8.TabIndex = 22;
            this.label8.Text = "Allow Print in Motion";
            //
            // printpt
            //
            this.printpt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.printpt.Location = new System.Drawing.Point(233, 25);
            this.printpt.Name = "printpt";
            this.printpt.Size = new System.Drawing.Size(184, 21);
            this.printpt.TabIndex = 25;
            this.printpt.SelectedIndexChanged += new EventHandler(this.printpt_SelectedIndexChanged);
            //
            // label9
            //
            this.label9.Location = new System.Drawing.Point(233, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 16);
            this.label9.TabIndex = 24;
            this.label9.Text = "Add PT to Keyed Tare Printout";
            //
            // prthld
            //
            this.prthld.DropDownStyle = ComboBoxStyle.DropDownList;
            this.prthld.Location = new System.Drawing.Point(12, 154);
            this.prthld.Name = "prthld";
            this.prthld.Size = new System.Drawing.Size(184, 21);
            this.prthld.TabIndex = 7;
            this.prthld.SelectedIndexChanged += new EventHandler(this.prthld_SelectedIndexChanged);
            //
            // label10
            //
            this.label10.Location = new System.Drawing.Point(12, 135);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(184, 16);
            this.label10.TabIndex = 6;
            this.label10.Text = "Allow Print during Display Hold";
            //
            // resetButton
            //
            this.resetButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.resetButton.Location = new System.Drawing.Point(260, 488);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(88, 40);
            this.resetButton.TabIndex = 44;
            this.resetButton.Text = "Reset to Defaults";
            this.resetButton.Click += new EventHandler(this.resetButton_Click);
            //
            // negtotal
            //
            this.negtotal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.negtotal.Location = new System.Drawing.Point(12, 455);
            this.negtotal.Name = "negtotal";
            this.negtotal.Size = new System.Drawing.Size(184, 21);
            this.negtotal.TabIndex = 21;
            this.negtotal.SelectedIndexChanged += new EventHandler(this.negtotal_SelectedIndexChanged);
            //
            // label13
            //
            this.label13.Location = new System.Drawing.Point(12, 436);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(184, 16);
            this.label13.TabIndex = 20;
            this.label13.Text = "Allow Negative Total Weights";
            //
            // childzt
            //
            this.childzt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.childzt.Location = new System.Drawing.Point(12, 412);
            this.childzt.Name = "childzt";
            this.childzt.Size = new System.Drawing.Size(184, 21);
            this.childzt.TabIndex = 19;
            this.childzt.SelectedIndexChanged += new EventHandler(this.childzt_SelectedIndexChanged);
            //
            // label14
            //
            this.label14.Location = new System.Drawing.Point(12, 393);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(184, 16);
            this.label14.TabIndex = 18;
            this.label14.Text = "Zero Source Scales Separately";
            //
            // auditAgency
            //
            this.auditAgency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.auditAgency.Location = new System.Drawing.Point(12, 25);
            this.auditAgency.Name = "auditAgency";
            this.auditAgency.Size = new System.Drawing.Size(184, 21);
            this.auditAgency.TabIndex = 1;
            this.auditAgency.SelectedIndexChanged += new EventHandler(this.auditAgency_SelectedIndexChanged);
            //
            // label15
            //
            this.label15.Location = new System.Drawing.Point(12, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(184, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Audit Agency";
            //
            // zeroBaseList
            //
            this.zeroBaseList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.zeroBaseList.Location = new System.Drawing.Point(233, 68);
            this.zeroBaseList.Name = "zeroBaseList";
            this.zeroBaseList.Size = new System.Drawing.Size(184, 21);
            this.zeroBaseList.TabIndex = 27;
            this.zeroBaseList.SelectedIndexChanged += new EventHandler(this.zeroBaseList_SelectedIndexChanged);
            //
            // label16
            //
            this.label16.Location = new System.Drawing.Point(233, 49);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(184, 16);
            this.label16.TabIndex = 26;
            this.label16.Text = "Overload Zero Base";
            //
            // rtareList
            //
            this.rtareList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rtareList.Location = new System.Drawing.Point(233, 111);
            this.rtareList.Name = "rtareList";
            this.rtareList.Size = new System.Drawing.Size(184, 21);
            this.rtareList.TabIndex = 29;
            this.rtareList.SelectedIndexChanged += new EventHandler(this.rtareList_SelectedIndexChanged);
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(233, 92);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(184, 16);
            this.label11.TabIndex = 28;
            this.label11.Text = "Use Fine Pushbutton Tare";
            //
            // rktareList
            //
            this.rktareList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rktareList.Location = new System.Drawing.Point(233, 154);
            this.rktareList.Name = "rktareList";
            this.rktareList.Size = new System.Drawing.Size(184, 21);
            this.rktareList.TabIndex = 31;
            this.rktareList.SelectedIndexChanged += new EventHandler(this.rktareList_SelectedIndexChanged);
            //
            // label12
            //
            this.label12.Location = new System.Drawing.Point(233, 135);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(184, 16);
            this.label12.TabIndex = 30;
            this.label12.Text = "Use Fine Keyed Tare";
            //
            // tareInMotionList
            //
            this.tareInMotionList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tareInMotionList.Location = new System.Drawing.Point(233, 197);
            this.tareInMotionList.Name = "tareInMotionList";
            this.tareInMotionList.Size = new System.Drawing.Size(184, 21);
            this.tareInMotionList.TabIndex = 33;
            this.tareInMotionList.SelectedIndexChanged += new EventHandler(this.tareInMotionList_SelectedIndexChanged);
            //
            // label17
            //
            this.label17.Location = new System.Drawing.Point(233, 178);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(184, 16);
            this.label17.TabIndex = 32;
            this.label17.Text = "Tare in Motion";
            //
            // zeroInMotionList
            //
            this.zeroInMotionList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.zeroInMotionList.Location = new System.Drawing.Point(233, 240);
            this.zeroInMotionList.Name = "zeroInMotionList";
            this.zeroInMotionList.Size = new System.Drawing.Size(184, 21);
            this.zeroInMotionList.TabIndex = 35;
            this.zeroInMotionList.SelectedIndexChanged += new EventHandler(this.zeroInMotionList_SelectedIndexChanged);
            //
            // label18
            //
            this.label18.Location = new System.Drawing.Point(233, 221);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(184, 16);
            this.label18.TabIndex = 34;
            this.label18.Text = "Zero in Motion";
            //
            // manualClearTareList
            //
            this.manualClearTareList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.manualClearTareList.Location = new System.Drawing.Point(233, 283);
            this.manualClearTareList.Name = "manualClearTareList";
            this.manualClearTareList.Size = new System.Drawing.Size(184, 21);
            this.manualClearTareList.TabIndex = 37;
            this.manualClearTareList.SelectedIndexChanged += new EventHandler(this.manualClearTareList_SelectedIndexChanged);
            //
            // label19
            //
            this.label19.Location = new System.Drawing.Point(233, 264);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(184, 16);
            this.label19.TabIndex = 36;
            this.label19.Text = "Allow Manual Clear Tare";
            //
            // aztnetList
            //
            this.aztnetList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.aztnetList.Location = new System.Drawing.Point(233, 326);
            this.aztnetList.Name = "aztnetList";
            this.aztnetList.Size = new System.Drawing.Size(184, 21);
            this.aztnetList.TabIndex = 39;
            this.aztnetList.SelectedIndexChanged += new EventHandler(this.aztnetList_SelectedIndexChanged);
            //
            // label20
            //
            this.label20.Location = new System.Drawing.Point(233, 307);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(184, 16);
            this.label20.TabIndex = 38;
            this.label20.Text = "Auto-Zero Tracking on Net Zero";
            //
            // childMatchList
            //
            this.childMatchList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.childMatchList.Location = new System.Drawing.Point(233, 382);
            this.childMatchList.Name = "childMatchList";
            this.childMatchList.Size = new System.Drawing.Size(184, 21);
            this.childMatchList.TabIndex = 41;
            this.childMatchList.SelectedIndexChanged += new EventHandler(this.childMatchList_SelectedIndexChanged);
            //
            // label21
            //
            this.label21.Location = new System.Drawing.Point(233, 350);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(184, 29);
            this.label21.TabIndex = 40;
            this.label21.Text = "Total Scale Requires Identical Source Scale Count-by";
            //
            // label22
            //
            this.label22.Location = new System.Drawing.Point(233, 406);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(184, 16);
            this.label22.TabIndex = 42;
            this.label22.Text = "Underload Limit (Display Divisions)";
            //
            // underloadLimit
            //
            this.underloadLimit.Location = new System.Drawing.Point(233, 425);
            this.underloadLimit.Name = "underloadLimit";
            this.underloadLimit.Size = new System.Drawing.Size(184, 21);
            this.underloadLimit.TabIndex = 43;
            this.underloadLimit.TextChanged += new EventHandler(this.underloadLimit_TextChanged);
            this.underloadLimit.Leave += new EventHandler(this.underloadLimit_Leave);
            //
            // errorProvider1
            //
            this.errorProvider1.ContainerControl = this;
            //
            // IndustrialModeDataForm
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(454, 538);
            this.Controls.Add(this.underloadLimit);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.childMatchList);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.aztnetList);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.manualClearTareList);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.zeroInMotionList);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.tareInMotionList);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.rktareList);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.rtareList);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.zeroBaseList);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.auditAgency);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.negtotal);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.childzt);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.prthld);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.printpt);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.prtmot);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.ctare);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ntare);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.mtare);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ktare);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ztare);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.htare);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.snapshot);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndustrialModeDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Industrial Mode Configuration";
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Writes the chosen text to the `REG.KTARE` setting, but only for user changes made after
        /// loading.
        /// </summary>
        private void ktare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.KTARE"].Value = this.ktare.Text;
            }
        }

        /// <summary>
        /// Selects the stored value in each list by exact, case-insensitive text match. If a stored
        /// string is not among the loaded items, `FindStringExact` returns -1, and setting
        /// `SelectedIndex` to -1 leaves that list blank instead of failing. The underload value is
        /// formatted with the current culture so that `int.Parse` in `underloadLimit_TextChanged`
        /// reads it back the same way. The flag also keeps that `Text` assignment from triggering a
        /// write.
        /// </summary>
        private void LoadData()
        {
            this.m_isLoading = true;
            this.auditAgency.SelectedIndex = this.auditAgency.FindStringExact(this.m_industrialSettings["AUDAGNCY"].ToString());
            this.snapshot.SelectedIndex = this.snapshot.FindStringExact(this.m_industrialSettings["REG.SNPSHOT"].ToString());
            this.htare.SelectedIndex = this.htare.FindStringExact(this.m_industrialSettings["REG.HTARE"].ToString());
            this.prthld.SelectedIndex = this.prthld.FindStringExact(this.m_industrialSettings["REG.PRTHLD"].ToString());
            this.ztare.SelectedIndex = this.ztare.FindStringExact(this.m_industrialSettings["REG.ZTARE"].ToString());
            this.ktare.SelectedIndex = this.ktare.FindStringExact(this.m_industrialSettings["REG.KTARE"].ToString());
            this.mtare.SelectedIndex = this.mtare.FindStringExact(this.m_industrialSettings["REG.MTARE"].ToString());
            this.ntare.SelectedIndex = this.ntare.FindStringExact(this.m_industrialSettings["REG.NTARE"].ToString());
            this.ctare.SelectedIndex = this.ctare.FindStringExact(this.m_industrialSettings["REG.CTARE"].ToString());
            this.childzt.SelectedIndex = this.childzt.FindStringExact(this.m_industrialSettings["REG.SOURCEZT"].ToString());
            this.negtotal.SelectedIndex = this.negtotal.FindStringExact(this.m_industrialSettings["REG.NEGTOTAL"].ToString());
            this.prtmot.SelectedIndex = this.prtmot.FindStringExact(this.m_industrialSettings["REG.PRTMOT"].ToString());
            this.printpt.SelectedIndex = this.printpt.FindStringExact(this.m_industrialSettings["REG.PRINTPT"].ToString());
            this.zeroBaseList.SelectedIndex = this.zeroBaseList.FindStringExact(this.m_industrialSettings["REG.OVRBASE"].ToString());
            this.rtareList.SelectedIndex = this.rtareList.FindStringExact(this.m_industrialSettings["REG.RTARE"].ToString());
            this.rktareList.SelectedIndex = this.rktareList.FindStringExact(this.m_industrialSettings["REG.RKTARE"].ToString());
            this.tareInMotionList.SelectedIndex = this.tareInMotionList.FindStringExact(this.m_industrialSettings["REG.TAREINMOTION"].ToString());
            this.zeroInMotionList.SelectedIndex = this.zeroInMotionList.FindStringExact(this.m_industrialSettings["REG.ZEROINMOTION"].ToString());
            this.manualClearTareList.SelectedIndex = this.manualClearTareList.FindStringExact(this.m_industrialSettings["REG.MANUALCLEARTARE"].ToString());
            this.aztnetList.SelectedIndex = this.aztnetList.FindStringExact(this.m_industrialSettings["REG.AZTNET"].ToString());
            this.childMatchList.SelectedIndex = this.childMatchList.FindStringExact(this.m_industrialSettings["REG.TOTAL.DP.MATCH.SOURCE"].ToString());
            this.underloadLimit.Text = this.m_industrialSettings["REG.UNDERLOAD"].ToString(System.Globalization.CultureInfo.CurrentCulture);
            this.m_isLoading = false;
        }

        /// <summary>
        /// Accepts either a `ListBox` or a `ComboBox`, because `ListControl` itself has no `Items`
        /// collection. Any other control type throws `ApplicationException`.
        /// </summary>
        private static void LoadList(ListControl listControl, EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList command)
        {
            ListBox box = listControl as ListBox;
            if (box != null)
            {
                // `BeginUpdate`/`EndUpdate` hold off repainting while the items are replaced.
                // `Clear` first means calling this again replaces the list instead of appending
                // duplicates.
                box.BeginUpdate();
                box.Items.Clear();
                // `OfType<object>` turns the array into `object[]` for `AddRange`, and it drops
                // any null entries along the way.
                box.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray<object>());
                box.EndUpdate();
            }
            else
            {
                ComboBox box2 = listControl as ComboBox;
                if (box2 == null)
                {
                    throw new ApplicationException("Control type must be a list box or combo box");
                }
                box2.BeginUpdate();
                box2.Items.Clear();
                box2.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray<object>());
                box2.EndUpdate();
            }
        }

        /// <summary>
        /// Fills 21 lists from their settings. Each indexer result is cast to `SerialCommandList`,
        /// so a key whose setting is of another type throws `InvalidCastException` here, during
        /// construction. The underload text box has no list and is filled only in `LoadData`.
        /// </summary>
        private void LoadLists()
        {
            this.m_isLoading = true;
            LoadList(this.snapshot, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.SNPSHOT"]);
            LoadList(this.htare, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.HTARE"]);
            LoadList(this.ztare, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.ZTARE"]);
            LoadList(this.ktare, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.KTARE"]);
            LoadList(this.mtare, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.MTARE"]);
            LoadList(this.ntare, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.NTARE"]);
            LoadList(this.ctare, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.CTARE"]);
            LoadList(this.prtmot, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.PRTMOT"]);
            LoadList(this.printpt, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.PRINTPT"]);
            LoadList(this.prthld, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.PRTHLD"]);
            LoadList(this.childzt, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.SOURCEZT"]);
            LoadList(this.negtotal, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.NEGTOTAL"]);
            LoadList(this.auditAgency, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["AUDAGNCY"]);
            LoadList(this.zeroBaseList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.OVRBASE"]);
            LoadList(this.rtareList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.RTARE"]);
            LoadList(this.rktareList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.RKTARE"]);
            LoadList(this.tareInMotionList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.TAREINMOTION"]);
            LoadList(this.zeroInMotionList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.ZEROINMOTION"]);
            LoadList(this.manualClearTareList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.MANUALCLEARTARE"]);
            LoadList(this.aztnetList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.AZTNET"]);
            LoadList(this.childMatchList, (EVTADOR.Revolution.rev1280.v305.Base.SerialCommandList)this.m_industrialSettings["REG.TOTAL.DP.MATCH.SOURCE"]);
            this.m_isLoading = false;
        }

        /// <summary>
        /// Writes the selected text to `REG.MANUALCLEARTARE` when the user changes the manual clear
        /// tare choice.
        /// </summary>
        private void manualClearTareList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.MANUALCLEARTARE"].Value = this.manualClearTareList.Text;
            }
        }

        private void mtare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.MTARE"].Value = this.mtare.Text;
            }
        }

        private void negtotal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.NEGTOTAL"].Value = this.negtotal.Text;
            }
        }

        private void ntare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.NTARE"].Value = this.ntare.Text;
            }
        }

        /// <summary>
        /// Setting `DialogResult` closes a modal form. Nothing is saved here because the handlers
        /// have already written every change.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void prthld_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.PRTHLD"].Value = this.prthld.Text;
            }
        }

        private void prtmot_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.PRTMOT"].Value = this.prtmot.Text;
            }
        }

        private void printpt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.PRINTPT"].Value = this.printpt.Text;
            }
        }

        /// <summary>
        /// The cast throws `InvalidCastException` if the settings object does not implement
        /// `IReloadDefaults`. After defaults are restored, `LoadData` refreshes every control, and
        /// its loading flag keeps the handlers from writing the defaults back a second time.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            ((EVTADOR.Revolution.Interfaces.IReloadDefaults)this.m_industrialSettings).ReloadDefaults();
            this.LoadData();
        }

        private void rktareList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.RKTARE"].Value = this.rktareList.Text;
            }
        }

        private void rtareList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.RTARE"].Value = this.rtareList.Text;
            }
        }

        private void snapshot_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.SNPSHOT"].Value = this.snapshot.Text;
            }
        }

        private void tareInMotionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.TAREINMOTION"].Value = this.tareInMotionList.Text;
            }
        }

        /// <summary>
        /// Replaces whatever was typed with the value the setting holds, so text that failed to
        /// parse reverts on leaving the box. For example, with 5 stored, typing "5a" shows an error
        /// and leaves 5 stored. On leave, the text becomes "5", which fires `TextChanged` again,
        /// writes 5, and clears the error.
        /// </summary>
        private void underloadLimit_Leave(object sender, EventArgs e)
        {
            this.underloadLimit.Text = this.m_industrialSettings["REG.UNDERLOAD"].ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Parses on every keystroke using the current culture. An empty box raises
        /// `FormatException`, and text such as "99999999999" raises `OverflowException`. Any
        /// exception, including one thrown by the setting's `Value` setter, is shown beside the
        /// box, and the last accepted value stays stored.
        /// </summary>
        private void underloadLimit_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                try
                {
                    this.m_industrialSettings["REG.UNDERLOAD"].Value = int.Parse(this.underloadLimit.Text, System.Globalization.CultureInfo.CurrentCulture);
                    // An empty message clears the error icon once the text parses and is accepted.
                    this.errorProvider1.SetError((Control)sender, "");
                }
                catch (Exception exception)
                {
                    this.errorProvider1.SetError((Control)sender, exception.Message);
                }
            }
        }

        /// <summary>
        /// Writes the selected text to `REG.OVRBASE` when the user changes the overload zero base
        /// choice.
        /// </summary>
        private void zeroBaseList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.OVRBASE"].Value = this.zeroBaseList.Text;
            }
        }

        private void zeroInMotionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.ZEROINMOTION"].Value = this.zeroInMotionList.Text;
            }
        }

        /// <summary>
        /// Writes the selected text to `REG.ZTARE` when the user changes the remove-tare-on-zero
        /// choice.
        /// </summary>
        private void ztare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_isLoading)
            {
                this.m_industrialSettings["REG.ZTARE"].Value = this.ztare.Text;
            }
        }
    }
}
