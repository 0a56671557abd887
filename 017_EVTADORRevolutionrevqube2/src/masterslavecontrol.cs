// From 073_EVTADORRevolutionrev1280v307cyle/src/masterslavecontrol.cs, namespace renamed; the clipboard asked with ContainsText, which Mono answers when it is empty.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Shows the ID and address of three secondary boards on one tab and writes each edit straight
	/// into the MasterSlaveData it was given. The same object answers the host's other requests
	/// through the implemented interfaces: a text view, print data, a reset to defaults, sending to
	/// and reading from the indicator, and clipboard commands on whichever text box has focus.
	/// </summary>
	public class MasterSlaveControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
        #region Variable Declarations
        /// <summary>
        /// Never replaced after construction, so every handler, view and sync method works on this
        /// one object.
        /// </summary>
        private MasterSlaveData m_MasterSlave;
		/// <summary>
		/// Exists only while the text view is shown. SetView creates it and disposes it again, and
		/// a null value means the tab page is the view on screen.
		/// </summary>
		private RichTextBox m_rtfTextView = null;
        private AppSettings m_Settings;
        /// <summary>
        /// True only while LoadData fills the boxes. The TextChanged handlers return at once when
        /// it is set.
        /// </summary>
        bool m_isLoading = false;      
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        /// <summary>
        /// Marks each box whose current text the model rejected. An empty message clears the mark.
        /// </summary>
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.TabControl tabSections;
        internal System.Windows.Forms.TabPage TabPage2;
        internal Label label8;
        internal TextBox uxSlaveOneId;
        internal Label label13;
        internal TextBox uxSlaveOneAddress;
        internal Label label5;
        internal TextBox uxSlaveTwoAddress;
        internal Label label6;
        internal TextBox uxSlaveTwoId;
        internal Label label7;
        internal TextBox uxSlaveThreeAddress;
        internal Label label9;
        internal TextBox uxSlaveThreeId;
        internal Label label14;

        private System.ComponentModel.Container components;
        #endregion
        /// <summary>
        /// The data object is held, not copied. Every edit is written straight into it, and it is
        /// the same object that is sent to or read from the indicator.
        /// </summary>
        public MasterSlaveControl(MasterSlaveData masterSlaveData)
		{
			InitializeComponent();

            // The handler added here is removed in Dispose with an equal delegate.
            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            // These two lines set the title tiles at construction, and SettingsChanged repeats
            // them on later changes.
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;

            // LoadData reads m_MasterSlave, so it must be assigned before the call below.
            m_MasterSlave = masterSlaveData;
			LoadData();
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A fresh delegate over the same target and method compares equal, so this removes
                // the handler added in the constructor. Without it the settings object would keep
                // raising events into a disposed control.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);      
        }
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MasterSlaveControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.uxSlaveThreeAddress = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.uxSlaveThreeId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uxSlaveTwoAddress = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.uxSlaveTwoId = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.uxSlaveOneAddress = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.uxSlaveOneId = new System.Windows.Forms.TextBox();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage2.SuspendLayout();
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
            this.lblTitle.Text = "Primary Secondary";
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
            this.tabSections.Controls.Add(this.TabPage2);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(4, 4);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(484, 420);
            this.tabSections.TabIndex = 0;
            // 
            // TabPage2
            // 
            this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.TabPage2.Controls.Add(this.label14);
            this.TabPage2.Controls.Add(this.label7);
            this.TabPage2.Controls.Add(this.uxSlaveThreeAddress);
            this.TabPage2.Controls.Add(this.label9);
            this.TabPage2.Controls.Add(this.uxSlaveThreeId);
            this.TabPage2.Controls.Add(this.label5);
            this.TabPage2.Controls.Add(this.uxSlaveTwoAddress);
            this.TabPage2.Controls.Add(this.label6);
            this.TabPage2.Controls.Add(this.uxSlaveTwoId);
            this.TabPage2.Controls.Add(this.label13);
            this.TabPage2.Controls.Add(this.uxSlaveOneAddress);
            this.TabPage2.Controls.Add(this.label8);
            this.TabPage2.Controls.Add(this.uxSlaveOneId);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(476, 394);
            this.TabPage2.TabIndex = 2;
            this.TabPage2.Text = "Secondary Board Communications";
            this.TabPage2.Visible = false;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(32, 208);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(400, 40);
            this.label14.TabIndex = 30;
            this.label14.Text = "Note: Set the secondary board address to a unique value higher than one (1) to ac" +
    "tivate. To deactivate the secondary device, set the address to a value of one (" +
    "1).";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(256, 144);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 16);
            this.label7.TabIndex = 29;
            this.label7.Text = "Address";
            // 
            // uxSlaveThreeAddress
            // 
            this.uxSlaveThreeAddress.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.uxSlaveThreeAddress.Location = new System.Drawing.Point(256, 160);
            this.uxSlaveThreeAddress.Name = "uxSlaveThreeAddress";
            this.uxSlaveThreeAddress.Size = new System.Drawing.Size(128, 21);
            this.uxSlaveThreeAddress.TabIndex = 28;
            this.uxSlaveThreeAddress.Text = "";
            this.uxSlaveThreeAddress.TextChanged += new System.EventHandler(this.uxSlaveThreeAddress_TextChanged);
            this.uxSlaveThreeAddress.Leave += new System.EventHandler(this.uxSlaveThreeAddress_Leave);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(32, 144);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(176, 16);
            this.label9.TabIndex = 26;
            this.label9.Text = "Secondary Board Three ID";
            // 
            // uxSlaveThreeId
            // 
            this.uxSlaveThreeId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.uxSlaveThreeId.Location = new System.Drawing.Point(32, 160);
            this.uxSlaveThreeId.Name = "uxSlaveThreeId";
            this.uxSlaveThreeId.Size = new System.Drawing.Size(176, 21);
            this.uxSlaveThreeId.TabIndex = 27;
            this.uxSlaveThreeId.Text = "";
            this.uxSlaveThreeId.TextChanged += new System.EventHandler(this.uxSlaveThreeId_TextChanged);
            this.uxSlaveThreeId.Leave += new System.EventHandler(this.uxSlaveThreeId_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(256, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(176, 16);
            this.label5.TabIndex = 25;
            this.label5.Text = "Address";
            // 
            // uxSlaveTwoAddress
            // 
            this.uxSlaveTwoAddress.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.uxSlaveTwoAddress.Location = new System.Drawing.Point(256, 104);
            this.uxSlaveTwoAddress.Name = "uxSlaveTwoAddress";
            this.uxSlaveTwoAddress.Size = new System.Drawing.Size(128, 21);
            this.uxSlaveTwoAddress.TabIndex = 24;
            this.uxSlaveTwoAddress.Text = "";
            this.uxSlaveTwoAddress.TextChanged += new System.EventHandler(this.uxSlaveTwoAddress_TextChanged);
            this.uxSlaveTwoAddress.Leave += new System.EventHandler(this.uxSlaveTwoAddress_Leave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(32, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 16);
            this.label6.TabIndex = 22;
            this.label6.Text = "Secondary Board Two ID";
            // 
            // uxSlaveTwoId
            // 
            this.uxSlaveTwoId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.uxSlaveTwoId.Location = new System.Drawing.Point(32, 104);
            this.uxSlaveTwoId.Name = "uxSlaveTwoId";
            this.uxSlaveTwoId.Size = new System.Drawing.Size(176, 21);
            this.uxSlaveTwoId.TabIndex = 23;
            this.uxSlaveTwoId.Text = "";
            this.uxSlaveTwoId.TextChanged += new System.EventHandler(this.uxSlaveTwoId_TextChanged);
            this.uxSlaveTwoId.Leave += new System.EventHandler(this.uxSlaveTwoId_Leave);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(256, 32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(176, 16);
            this.label13.TabIndex = 21;
            this.label13.Text = "Address";
            // 
            // uxSlaveOneAddress
            // 
            this.uxSlaveOneAddress.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.uxSlaveOneAddress.Location = new System.Drawing.Point(256, 48);
            this.uxSlaveOneAddress.Name = "uxSlaveOneAddress";
            this.uxSlaveOneAddress.Size = new System.Drawing.Size(128, 21);
            this.uxSlaveOneAddress.TabIndex = 20;
            this.uxSlaveOneAddress.Text = "";
            this.uxSlaveOneAddress.TextChanged += new System.EventHandler(this.uxSlaveOneAddress_TextChanged);
            this.uxSlaveOneAddress.Leave += new System.EventHandler(this.uxSlaveOneAddress_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(32, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(176, 16);
            this.label8.TabIndex = 8;
            this.label8.Text = "Secondary Board One ID";
            // 
            // uxSlaveOneId
            // 
            this.uxSlaveOneId.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.uxSlaveOneId.Location = new System.Drawing.Point(32, 48);
            this.uxSlaveOneId.Name = "uxSlaveOneId";
            this.uxSlaveOneId.Size = new System.Drawing.Size(176, 21);
            this.uxSlaveOneId.TabIndex = 8;
            this.uxSlaveOneId.Text = "";
            this.uxSlaveOneId.TextChanged += new System.EventHandler(this.uxSlaveOneId_TextChanged);
            this.uxSlaveOneId.Leave += new System.EventHandler(this.uxSlaveOneId_Leave);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            this.ErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("ErrorProvider1.Icon")));
            // 
            // MasterSlaveControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "MasterSlaveControl";
            this.Size = new System.Drawing.Size(504, 476);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#region LoadData
        /// <summary>
        /// Called from the constructor, after ReloadDefaults and after GetFromIndicator, each time
        /// refilling all six boxes from the model.
        /// </summary>
        private void LoadData()
		{
            // Setting Text below raises TextChanged. The handlers check this flag so that loading
            // neither writes the values back into the model nor sets error marks.
            m_isLoading = true;
            // IDs are written to the model as raw text in the handlers but read back through
            // ToString here.
            uxSlaveOneId.Text = m_MasterSlave.Slave1Id.ToString();
            uxSlaveOneAddress.Text = m_MasterSlave.Slave1Address.ToString();
            uxSlaveTwoId.Text = m_MasterSlave.Slave2Id.ToString();
            uxSlaveTwoAddress.Text = m_MasterSlave.Slave2Address.ToString();
            uxSlaveThreeId.Text = m_MasterSlave.Slave3Id.ToString();
            uxSlaveThreeAddress.Text = m_MasterSlave.Slave3Address.ToString();

            m_isLoading = false;
		}
		#endregion

        #region DownloadScreenErrHandler
        /// <summary>
        /// Its signature matches DownloadErrorHandlerCallback, which is how SendToIndicator hands
        /// it to the model. The Command text is not examined.
        /// </summary>
        private bool DownloadScreenErrHandler(string Command)
        {
            return false;
        }
        #endregion

        #region Event Handlers

        #region SettingsChanged
        /// <summary>
        /// Runs when the shared settings change after construction, so the title tiles stay in step
        /// with the user's current choice.
        /// </summary>
        private void SettingsChanged(object sender, System.EventArgs e)
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
        }
        #endregion
        #region uxSlaveOneId_TextChanged
        /// <summary>
        /// Every keystroke is pushed into the model. Any exception from the setter shows the
        /// out-of-range mark and leaves the model at its last accepted value.
        /// </summary>
        private void uxSlaveOneId_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            try
            {
                // The model's setter decides what is valid, and no check is made here before
                // assigning the raw text.
                m_MasterSlave.Slave1Id = uxSlaveOneId.Text;
                ErrorProvider1.SetError(uxSlaveOneId, "");
            }
            catch
            {
                // The catch takes any exception type, so whatever the setter throws becomes this
                // one message.
                ErrorProvider1.SetError(uxSlaveOneId, "Value out of range.");
            }
        }
        #endregion
        #region uxSlaveOneId_Leave
        /// <summary>
        /// Leaving the field puts the model's value back in the box. Rejected text is replaced by
        /// the last accepted value, and the setter's own form of the value is shown.
        /// </summary>
        private void uxSlaveOneId_Leave(object sender, System.EventArgs e)
        {
            // When the text differs, setting it raises TextChanged, which passes the restored
            // value back through the setter and clears the mark if the setter accepts it.
            uxSlaveOneId.Text = m_MasterSlave.Slave1Id.ToString();
        }
        #endregion
        #region uxSlaveOneAddress_TextChanged
        /// <summary>
        /// Empty or non-numeric text throws a FormatException. A number beyond the int range throws
        /// an OverflowException. Both are shown as out of range and leave the model unchanged.
        /// </summary>
        private void uxSlaveOneAddress_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            try
            {
                // The text is parsed with the user's culture and the default integer style, so a
                // leading sign and surrounding spaces are accepted but group separators are not.
                m_MasterSlave.Slave1Address = int.Parse(uxSlaveOneAddress.Text, System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxSlaveOneAddress, "");
            }
            catch
            {
                // For example, "12a" throws FormatException and "99999999999" throws
                // OverflowException, and in either case Slave1Address keeps its previous value.
                ErrorProvider1.SetError(uxSlaveOneAddress, "Value out of range.");
            }
        }
        #endregion
        #region uxSlaveOneAddresss_Leave
        /// <summary>
        /// Restores the last accepted address, so an empty or rejected entry snaps back when focus
        /// moves on.
        /// </summary>
        private void uxSlaveOneAddress_Leave(object sender, System.EventArgs e)
        {
            uxSlaveOneAddress.Text = m_MasterSlave.Slave1Address.ToString();
        }
        #endregion
        #region uxSlaveTwoId_TextChanged
        private void uxSlaveTwoId_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            try
            {
                // This works like the board one ID: raw text goes to the setter, and a throw only
                // sets the mark.
                m_MasterSlave.Slave2Id = uxSlaveTwoId.Text;
                ErrorProvider1.SetError(uxSlaveTwoId, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxSlaveTwoId, "Value out of range.");
            }
        }
        #endregion
        #region uxSlaveTwoId_Leave
        private void uxSlaveTwoId_Leave(object sender, System.EventArgs e)
        {
            uxSlaveTwoId.Text = m_MasterSlave.Slave2Id.ToString();
        }
        #endregion
        #region uxSlaveTwoAddress_TextChanged
        private void uxSlaveTwoAddress_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            try
            {
                // Parsed like board one's address, with the current culture, so the model receives
                // only text that parses as an int.
                m_MasterSlave.Slave2Address = int.Parse(uxSlaveTwoAddress.Text, System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxSlaveTwoAddress, "");
            }
            catch
            {
                // The mark stays until a later keystroke parses or Leave restores the stored
                // address.
                ErrorProvider1.SetError(uxSlaveTwoAddress, "Value out of range.");
            }
        }
        #endregion
        #region uxSlaveTwoAddress_Leave
        private void uxSlaveTwoAddress_Leave(object sender, System.EventArgs e)
        {
            // Replaces whatever is typed with the stored Slave2Address when focus moves on.
            uxSlaveTwoAddress.Text = m_MasterSlave.Slave2Address.ToString();
        }
        #endregion
        #region uxSlaveThreeId_TextChanged
        private void uxSlaveThreeId_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            try
            {
                // Board three follows the same pattern as boards one and two, against Slave3Id.
                m_MasterSlave.Slave3Id = uxSlaveThreeId.Text;
                ErrorProvider1.SetError(uxSlaveThreeId, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxSlaveThreeId, "Value out of range.");
            }
        }
        #endregion
        #region uxSlaveThreeId_Leave
        private void uxSlaveThreeId_Leave(object sender, System.EventArgs e)
        {
            uxSlaveThreeId.Text = m_MasterSlave.Slave3Id.ToString();
        }
        #endregion
        #region uxSlaveThreeAddress_TextChanged
        private void uxSlaveThreeAddress_TextChanged(object sender, System.EventArgs e)
        {
            if (m_isLoading)
                return;

            try
            {
                // Assignment happens only if int.Parse succeeds, so on a throw the setter is never
                // called.
                m_MasterSlave.Slave3Address = int.Parse(uxSlaveThreeAddress.Text, System.Globalization.CultureInfo.CurrentCulture);
                ErrorProvider1.SetError(uxSlaveThreeAddress, "");
            }
            catch
            {
                ErrorProvider1.SetError(uxSlaveThreeAddress, "Value out of range.");
            }
        }
        #endregion
        #region uxSlaveThreeAddress_Leave
        private void uxSlaveThreeAddress_Leave(object sender, System.EventArgs e)
        {
            // Runs after the last TextChanged for this box, so the text ends as the model's value
            // even if the last keystroke was rejected.
            uxSlaveThreeAddress.Text = m_MasterSlave.Slave3Address.ToString();
        }
        #endregion

        #endregion

        #region IChildView Members
        /// <summary>
        /// The text view is a snapshot built when that view is entered. Edits made since then
        /// appear only after switching back to controls and out again, because the box is rebuilt
        /// only when none exists.
        /// </summary>
        void IChildView.SetView(ChildViewType newView)
        {
            // Suspending layout for the whole swap means the removal, addition and visibility
            // changes are laid out once, by the ResumeLayout call at the end.
            this.SuspendLayout();

            // Only ControllerGraphics shows the tab page, and every other ChildViewType value
            // takes the text-view branch.
            if (newView == ChildViewType.ControllerGraphics)
            {
                // The box is removed from the panel and disposed, not just hidden. The null
                // reference is what makes the next text view build fresh data.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;
                    this.Panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();
                    m_rtfTextView = null;
                }

                tabSections.Visible = true;
            }
            else
            {
                // If the text view already exists, nothing is rebuilt, so repeated calls keep the
                // same content.
                if (m_rtfTextView == null)
                {
                    // The tab page is hidden so only the box, docked to fill Panel2, is visible.
                    tabSections.Visible = false;

                    m_rtfTextView = new RichTextBox();
                    m_rtfTextView.Dock = DockStyle.Fill;
                    m_rtfTextView.BorderStyle = BorderStyle.None;
                    this.Panel2.Controls.Add(m_rtfTextView);

                    // The model builds the text, and this control only places it in the box.
                    string data = m_MasterSlave.GetTextViewData();
                    m_rtfTextView.Text = data;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            // Passing true performs the layout suspended above at once.
            this.ResumeLayout(true);
        }
        #endregion
        #region IReloadDefaults.ReloadDefaults
        /// <summary>
        /// The model resets first, and then the fields are reloaded from it under the loading flag,
        /// so the defaults are not written back a second time.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults)m_MasterSlave).ReloadDefaults();
            LoadData();
        }
        #endregion
        #region IChildPrint.GetPrintData
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            string outputString = "";

            // The interface is looked up by name, ignoring case. When the model lacks it, an empty
            // string is returned instead of throwing on the cast.
            if (m_MasterSlave.GetType().GetInterface("IChildPrint", true) != null)
            {
                outputString = ((IChildPrint)m_MasterSlave).GetPrintData(pc);
            }

            return outputString;
        }
        #endregion
        #region IChildSync.SendToIndicator
        bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm)
        {
            // This handler is passed to the model's send routine and always returns false.
            DownloadErrorHandlerCallback dwErr = new DownloadErrorHandlerCallback(this.DownloadScreenErrHandler);

            // The model's result is returned unchanged, and unlike GetFromIndicator no reload
            // follows.
            return m_MasterSlave.SendToIndicator(indicatorComm, dwErr);
        }
        #endregion
        #region IChildSync.GetFromIndicator
        bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The fields are reloaded even when the read fails, so they always show whatever the
            // model holds afterwards.
            bool success = m_MasterSlave.GetFromIndicator(indicatorComm);
            // LoadData runs under the loading flag, so refilling the boxes does not write the same
            // values back.
            LoadData();
            return success;
        }
        #endregion

        #region IClipboard Members
        bool IClipboard.CanCut
        {
            get
            {
                // Cut and copy need both a focused text box and a non-empty selection. Other
                // focused controls report false.
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }
        bool IClipboard.CanCopy
        {
            get
            {
                // This is the same test as CanCut, since copying needs a selection just as cutting
                // does.
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).SelectionLength > 0);
            }
        }
        /// <summary>
        /// This checks only the clipboard, not the focused control. Paste itself does nothing
        /// unless a text box has focus.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                IDataObject clipObj = Clipboard.GetDataObject();
                // ContainsText with no argument looks for Unicode text on the clipboard.
                return Clipboard.ContainsText();
            }
        }
        bool IClipboard.CanUndo
        {
            get
            {
                // Asks the focused box itself, so the answer reflects that box's own undo buffer.
                return (this.ActiveControl is TextBoxBase && ((TextBoxBase)this.ActiveControl).CanUndo);
            }
        }
        void IClipboard.Cut()
        {
            // Panels, the tab control and its page do not keep their own ActiveControl, so
            // ActiveControl here is the focused text box itself. The text view's RichTextBox is
            // also a TextBoxBase, so these commands work there too.
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;

                if (tb.SelectionLength > 0)
                {
                    // Cutting changes the text, so in an ID or address box the TextChanged handler
                    // then sends the shortened text to the model.
                    tb.Cut();
                }
            }
        }
        void IClipboard.Copy()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;

                if (tb.SelectionLength > 0)
                {
                    tb.Copy();
                }
            }
        }
        void IClipboard.Paste()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                IDataObject clipObj = Clipboard.GetDataObject();

                // The clipboard is checked again here because its content may have changed since
                // CanPaste was read.
                if (Clipboard.ContainsText())
                {
                    TextBoxBase tb = (TextBoxBase)this.ActiveControl;
                    // Pasting into an ID or address box raises TextChanged, so pasted text goes
                    // through the same model checks as typing.
                    tb.Paste();
                }
            }
        }
        void IClipboard.Undo()
        {
            if (this.ActiveControl is TextBoxBase)
            {
                TextBoxBase tb = (TextBoxBase)this.ActiveControl;

                if (tb.CanUndo)
                {
                    // An undo also raises TextChanged, so the model receives the restored text as
                    // well.
                    tb.Undo();
                }
            }
        }
        #endregion
    }
}
