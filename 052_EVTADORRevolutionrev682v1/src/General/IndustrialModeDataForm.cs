/*
 * Shows a fixed dialog for editing an indicator's industrial mode settings, reached through the
 * indicator's GeneralFeatures. Each setting is looked up by a string key. The keyed settings with
 * choice lists appear as drop-down lists filled from their human-readable parameter arrays, while
 * the underload limit is a text box parsed as an integer. The constructor fills the lists and then
 * selects each setting's current value. After that, each handler writes a new choice straight into
 * the setting, and a loading flag stops programmatic selections from being written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Windows.Forms;
using EVTADOR.Revolution.rev682.v114;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.General
{
    public class IndustrialModeDataForm : Form
    {
        private GeneralData m_generalData =null;
        private Indicator m_indicator = null;
        /// <summary>
        /// The keyed settings collection, taken from the indicator's general data in the
        /// constructor; every handler reads from and writes into it directly.
        /// </summary>
        private IndustrialModeData m_industrialSettings;
        // Used to suppress events during load
        private bool m_isLoading=false;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ComboBox snapshot;
        private System.Windows.Forms.ComboBox ztare;
        private System.Windows.Forms.ComboBox ktare;
        private System.Windows.Forms.ComboBox mtare;
        private System.Windows.Forms.ComboBox ntare;
        private System.Windows.Forms.ComboBox ctare;
        private System.Windows.Forms.ComboBox prtmot;
        private System.Windows.Forms.ComboBox printpt;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.ComboBox zeroBaseList;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox agencyList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox negtotal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox aztnetList;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox manualClearTareList;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox tareInMotionList;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox zeroInMotionList;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox underloadLimit;
        /// <summary>
        /// Shows the parse error message beside the underload box; it is registered with
        /// components, so it is disposed with the form.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox displayCountBy;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox displayCapacity;
        private System.Windows.Forms.Label label15;

        /// <summary>
        /// The settings fields must be assigned before LoadLists, since both list loaders index
        /// into m_industrialSettings.
        /// </summary>
        public IndustrialModeDataForm(Indicator indicator)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
			// Remember form position
			FormPosManager.GetInstance().RegisterForm(this);
			
            m_indicator = indicator;
            m_generalData = m_indicator.GeneralFeatures;
            m_industrialSettings = m_generalData.IndustrialModeSettings;

            // LoadLists must run before LoadData because FindStringExact searches the items that
            // LoadLists adds; in the other order every list would stay unselected.
            LoadLists();
            LoadData();
        }

        /// <summary>
        /// Every list is a DropDownList, so Text is the selected item's human-readable string, and
        /// the setting receives exactly one of the strings LoadList put into the control.
        /// </summary>
        private void ctare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.CTARE"].Value = ctare.Text;

        }


        private void ktare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.KTARE"].Value = ktare.Text;
        }

        /// <summary>
        /// Each SelectedIndex assignment raises SelectedIndexChanged, and setting the underload
        /// text raises TextChanged. Holding m_isLoading true stops those handlers from writing the
        /// just-read values back. FindStringExact returns -1 when a setting's text matches no item,
        /// and assigning -1 leaves that list with no selection rather than throwing.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;
            //Load the selection values from the object
			agencyList.SelectedIndex = agencyList.FindStringExact(m_industrialSettings["AUDAGNCY"].ToString());
            snapshot.SelectedIndex = snapshot.FindStringExact((m_industrialSettings["REG.SNPSHOT"]).ToString());
            ztare.SelectedIndex = ztare.FindStringExact(m_industrialSettings["REG.ZTARE"].ToString());
            ktare.SelectedIndex = ktare.FindStringExact((m_industrialSettings["REG.KTARE"]).ToString());
            mtare.SelectedIndex = mtare.FindStringExact(m_industrialSettings["REG.MTARE"].ToString());
            ntare.SelectedIndex = ntare.FindStringExact(m_industrialSettings["REG.NTARE"].ToString());
            ctare.SelectedIndex = ctare.FindStringExact((m_industrialSettings["REG.CTARE"]).ToString());
            negtotal.SelectedIndex = negtotal.FindStringExact(m_industrialSettings["REG.NEGTOTAL"].ToString());
            prtmot.SelectedIndex = prtmot.FindStringExact(m_industrialSettings["REG.PRTMOT"].ToString());
            printpt.SelectedIndex = printpt.FindStringExact(m_industrialSettings["REG.PRINTPT"].ToString());
            zeroBaseList.SelectedIndex = zeroBaseList.FindStringExact(m_industrialSettings["REG.OVRBASE"].ToString());
            aztnetList.SelectedIndex = aztnetList.FindStringExact(m_industrialSettings["REG.AZTNET"].ToString());
            manualClearTareList.SelectedIndex = 
                manualClearTareList.FindStringExact((m_industrialSettings["REG.MANUALCLEARTARE"]).ToString());
            tareInMotionList.SelectedIndex = tareInMotionList.FindStringExact((m_industrialSettings["REG.TAREINMOTION"]).ToString());
            zeroInMotionList.SelectedIndex = zeroInMotionList.FindStringExact((m_industrialSettings["REG.ZEROINMOTION"]).ToString());
            displayCapacity.SelectedIndex = displayCapacity.FindStringExact((m_industrialSettings["REG.DISPLAYCAPACITY"]).ToString());
            displayCountBy.SelectedIndex = displayCountBy.FindStringExact((m_industrialSettings["REG.DISPLAYCOUNTBY"]).ToString());
            // The current culture is used here and again by Int32.Parse in
            // underloadLimit_TextChanged, so the shown text and the parsed value agree on number
            // format.
            underloadLimit.Text = m_industrialSettings["REG.UNDERLOAD"].ToString(CultureInfo.CurrentCulture);

            m_isLoading = false;
        }

        /// <summary>
        /// Clears the items before adding, so calling it again replaces the list instead of
        /// duplicating entries; BeginUpdate and EndUpdate keep the control from redrawing on each
        /// added item.
        /// </summary>
        private void LoadList(ListControl listControl, SerialCommandList command)
        {
            ListBox lb = listControl as ListBox;
            if (lb != null)
            {
                lb.BeginUpdate();
                lb.Items.Clear();
                lb.Items.AddRange(command.ParameterList.HumanReadableArray);
                lb.EndUpdate();
                return;
            }
            ComboBox cb = listControl as ComboBox;
            if (cb != null)
            {
                cb.BeginUpdate();
                cb.Items.Clear();
                cb.Items.AddRange(command.ParameterList.HumanReadableArray);
                cb.EndUpdate();
                return;
            }
            // Only ListBox and ComboBox are handled; any other ListControl ends up here.
            throw new ApplicationException("Control type must be a list box or combo box");
        }

        /// <summary>
        /// Each cast throws InvalidCastException if the setting under that key is not a
        /// SerialCommandList. The flag covers any selection events raised while items are replaced.
        /// It is cleared at the end, and LoadData raises it again on its own.
        /// </summary>
        private void LoadLists()
        {
            m_isLoading = true;

			LoadList(agencyList, (SerialCommandList)(m_industrialSettings["AUDAGNCY"]));
            LoadList(snapshot, (SerialCommandList)(m_industrialSettings["REG.SNPSHOT"]));
            LoadList(ztare, (SerialCommandList)(m_industrialSettings["REG.ZTARE"]));
            LoadList(ktare,(SerialCommandList)(m_industrialSettings["REG.KTARE"]));
            LoadList(mtare, (SerialCommandList)(m_industrialSettings["REG.MTARE"]));
            LoadList(ntare, (SerialCommandList)(m_industrialSettings["REG.NTARE"]));
            LoadList(ctare, (SerialCommandList)(m_industrialSettings["REG.CTARE"]));
            LoadList(negtotal, (SerialCommandList)(m_industrialSettings["REG.NEGTOTAL"]));
            LoadList(prtmot, (SerialCommandList)(m_industrialSettings["REG.PRTMOT"]));
            LoadList(printpt, (SerialCommandList)(m_industrialSettings["REG.PRINTPT"]));
            LoadList(zeroBaseList, (SerialCommandList)(m_industrialSettings["REG.OVRBASE"]));
            LoadList(aztnetList, (SerialCommandList)(m_industrialSettings["REG.AZTNET"]));
            LoadList(manualClearTareList, (SerialCommandList)(m_industrialSettings["REG.MANUALCLEARTARE"]));
            LoadList(tareInMotionList, (SerialCommandList)(m_industrialSettings["REG.TAREINMOTION"]));
            LoadList(zeroInMotionList, (SerialCommandList)(m_industrialSettings["REG.ZEROINMOTION"]));
            LoadList(displayCapacity, (SerialCommandList)(m_industrialSettings["REG.DISPLAYCAPACITY"]));
            LoadList(displayCountBy, (SerialCommandList)(m_industrialSettings["REG.DISPLAYCOUNTBY"]));

            m_isLoading = false;
        }

        private void mtare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.MTARE"].Value = mtare.Text;
        }

        private void ntare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.NTARE"].Value = ntare.Text;

        }

        /// <summary>
        /// Settings are already written as each control changes, so OK only sets DialogResult,
        /// which closes the form when it is shown modally.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void printpt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.PRINTPT"].Value = printpt.Text;
        }

        private void prtmot_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.PRTMOT"].Value = prtmot.Text;
        }

        /// <summary>
        /// The cast requires the settings object to implement IReloadDefaults, or it throws
        /// InvalidCastException. LoadData then reselects every list under the loading flag, so the
        /// defaults are shown without being written back a second time.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            ((IReloadDefaults)m_industrialSettings).ReloadDefaults();
            LoadData();
        }

        private void snapshot_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.SNPSHOT"].Value = snapshot.Text;
        }

        private void zeroBaseList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.OVRBASE"].Value = zeroBaseList.Text;
        }

        private void ztare_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.ZTARE"].Value = ztare.Text;
        }


        /// <summary>
        /// This key has no REG. prefix, unlike the other settings; LoadLists and LoadData use the
        /// same key string.
        /// </summary>
        private void agencyList_SelectedIndexChanged(object sender, EventArgs e)
        {
			if (m_isLoading)
                return;
            m_industrialSettings["AUDAGNCY"].Value = agencyList.Text;
        }

        private void negtotal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.NEGTOTAL"].Value = negtotal.Text;
		}


		private void aztnetList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;
			m_industrialSettings["REG.AZTNET"].Value = aztnetList.Text;
		}

        private void manualClearTareList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.MANUALCLEARTARE"].Value = manualClearTareList.Text;
        }

        private void tareInMotionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.TAREINMOTION"].Value = tareInMotionList.Text;
        }

        private void zeroInMotionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.ZEROINMOTION"].Value = zeroInMotionList.Text;
        }

        /// <summary>
        /// Each keystroke is parsed; only text that parses as an Int32 reaches the setting. For
        /// example, typing "12a" throws FormatException, so the error icon shows its message and
        /// the setting keeps its last good value. A number beyond Int32 range throws
        /// OverflowException the same way. A successful parse clears the error.
        /// </summary>
        private void underloadLimit_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            try
            {
                m_industrialSettings["REG.UNDERLOAD"].Value = Int32.Parse(underloadLimit.Text, CultureInfo.CurrentCulture);
                errorProvider1.SetError((Control)sender, "");
            }
            catch (System.Exception ex)
            {
                errorProvider1.SetError((Control)sender, ex.Message);
            }
            
        }

        /// <summary>
        /// Not guarded by m_isLoading. It replaces whatever was typed with the stored value, so
        /// after "12a" the box shows the last good number again. That assignment raises
        /// TextChanged, which parses the restored text and clears the error if it parses.
        /// </summary>
        private void underloadLimit_Leave(object sender, EventArgs e)
        {            
            underloadLimit.Text = m_industrialSettings["REG.UNDERLOAD"].ToString(CultureInfo.CurrentCulture);
        }

        private void displayCapacity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.DISPLAYCAPACITY"].Value = displayCapacity.Text;
        }

        private void displayCountBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            m_industrialSettings["REG.DISPLAYCOUNTBY"].Value = displayCountBy.Text;
        }

        /// <summary>
        /// components holds errorProvider1; the base call disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Every list is set to DropDownList so the user can only pick existing items, and each
        /// control's change event is wired to the handler that writes its keyed setting.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.okButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.snapshot = new System.Windows.Forms.ComboBox();
            this.ztare = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ktare = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mtare = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ntare = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ctare = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.prtmot = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.printpt = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.resetButton = new System.Windows.Forms.Button();
            this.zeroBaseList = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.agencyList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.negtotal = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.aztnetList = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.manualClearTareList = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tareInMotionList = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.zeroInMotionList = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.underloadLimit = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.displayCapacity = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.displayCountBy = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(305, 399);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 40);
            this.okButton.TabIndex = 21;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Weight Source for Print";
            // 
            // snapshot
            // 
            this.snapshot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.snapshot.Location = new System.Drawing.Point(8, 64);
            this.snapshot.Name = "snapshot";
            this.snapshot.Size = new System.Drawing.Size(184, 21);
            this.snapshot.TabIndex = 3;
            this.snapshot.SelectedIndexChanged += new System.EventHandler(this.snapshot_SelectedIndexChanged);
            // 
            // ztare
            // 
            this.ztare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ztare.Location = new System.Drawing.Point(8, 105);
            this.ztare.Name = "ztare";
            this.ztare.Size = new System.Drawing.Size(184, 21);
            this.ztare.TabIndex = 5;
            this.ztare.SelectedIndexChanged += new System.EventHandler(this.ztare_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Remove Tare on Zero";
            // 
            // ktare
            // 
            this.ktare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ktare.Location = new System.Drawing.Point(8, 147);
            this.ktare.Name = "ktare";
            this.ktare.Size = new System.Drawing.Size(184, 21);
            this.ktare.TabIndex = 7;
            this.ktare.SelectedIndexChanged += new System.EventHandler(this.ktare_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Always Allow Keyed Tares";
            // 
            // mtare
            // 
            this.mtare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mtare.Location = new System.Drawing.Point(8, 188);
            this.mtare.Name = "mtare";
            this.mtare.Size = new System.Drawing.Size(184, 21);
            this.mtare.TabIndex = 9;
            this.mtare.SelectedIndexChanged += new System.EventHandler(this.mtare_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 172);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Multiple Tare Action";
            // 
            // ntare
            // 
            this.ntare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ntare.Location = new System.Drawing.Point(8, 229);
            this.ntare.Name = "ntare";
            this.ntare.Size = new System.Drawing.Size(184, 21);
            this.ntare.TabIndex = 17;
            this.ntare.SelectedIndexChanged += new System.EventHandler(this.ntare_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 213);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 16);
            this.label6.TabIndex = 16;
            this.label6.Text = "Allow Zero/Negative Tare";
            // 
            // ctare
            // 
            this.ctare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctare.Location = new System.Drawing.Point(8, 271);
            this.ctare.Name = "ctare";
            this.ctare.Size = new System.Drawing.Size(184, 21);
            this.ctare.TabIndex = 19;
            this.ctare.SelectedIndexChanged += new System.EventHandler(this.ctare_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 254);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 18;
            this.label7.Text = "Clear Tare/Accum from Keypad";
            // 
            // prtmot
            // 
            this.prtmot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.prtmot.Location = new System.Drawing.Point(8, 355);
            this.prtmot.Name = "prtmot";
            this.prtmot.Size = new System.Drawing.Size(184, 21);
            this.prtmot.TabIndex = 11;
            this.prtmot.SelectedIndexChanged += new System.EventHandler(this.prtmot_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 338);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 16);
            this.label8.TabIndex = 10;
            this.label8.Text = "Allow Print in Motion";
            // 
            // printpt
            // 
            this.printpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printpt.Location = new System.Drawing.Point(205, 64);
            this.printpt.Name = "printpt";
            this.printpt.Size = new System.Drawing.Size(184, 21);
            this.printpt.TabIndex = 13;
            this.printpt.SelectedIndexChanged += new System.EventHandler(this.printpt_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(202, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "Add PT to Keyed Tare Printout";
            // 
            // resetButton
            // 
            this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resetButton.Location = new System.Drawing.Point(209, 399);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(88, 40);
            this.resetButton.TabIndex = 20;
            this.resetButton.Text = "Reset to Defaults";
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // zeroBaseList
            // 
            this.zeroBaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zeroBaseList.Location = new System.Drawing.Point(205, 24);
            this.zeroBaseList.Name = "zeroBaseList";
            this.zeroBaseList.Size = new System.Drawing.Size(184, 21);
            this.zeroBaseList.TabIndex = 15;
            this.zeroBaseList.SelectedIndexChanged += new System.EventHandler(this.zeroBaseList_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(202, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(184, 16);
            this.label13.TabIndex = 14;
            this.label13.Text = "Overload Zero Base";
            // 
            // agencyList
            // 
            this.agencyList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.agencyList.Location = new System.Drawing.Point(8, 23);
            this.agencyList.Name = "agencyList";
            this.agencyList.Size = new System.Drawing.Size(184, 21);
            this.agencyList.TabIndex = 1;
            this.agencyList.SelectedIndexChanged += new System.EventHandler(this.agencyList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Audit Agency";
            // 
            // negtotal
            // 
            this.negtotal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.negtotal.Location = new System.Drawing.Point(8, 313);
            this.negtotal.Name = "negtotal";
            this.negtotal.Size = new System.Drawing.Size(184, 21);
            this.negtotal.TabIndex = 27;
            this.negtotal.SelectedIndexChanged += new System.EventHandler(this.negtotal_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 296);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(184, 16);
            this.label12.TabIndex = 26;
            this.label12.Text = "Allow Negative Total Weights";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(203, 89);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(184, 16);
            this.label20.TabIndex = 39;
            this.label20.Text = "Auto-Zero Tracking on Net Zero";
            // 
            // aztnetList
            // 
            this.aztnetList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aztnetList.Location = new System.Drawing.Point(206, 105);
            this.aztnetList.Name = "aztnetList";
            this.aztnetList.Size = new System.Drawing.Size(184, 21);
            this.aztnetList.TabIndex = 40;
            this.aztnetList.SelectedIndexChanged += new System.EventHandler(this.aztnetList_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(203, 130);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(184, 16);
            this.label19.TabIndex = 41;
            this.label19.Text = "Allow Manual Clear Tare";
            // 
            // manualClearTareList
            // 
            this.manualClearTareList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.manualClearTareList.Location = new System.Drawing.Point(206, 147);
            this.manualClearTareList.Name = "manualClearTareList";
            this.manualClearTareList.Size = new System.Drawing.Size(184, 21);
            this.manualClearTareList.TabIndex = 42;
            this.manualClearTareList.SelectedIndexChanged += new System.EventHandler(this.manualClearTareList_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(203, 172);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(184, 16);
            this.label18.TabIndex = 43;
            this.label18.Text = "Tare in Motion";
            // 
            // tareInMotionList
            // 
            this.tareInMotionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tareInMotionList.Location = new System.Drawing.Point(206, 189);
            this.tareInMotionList.Name = "tareInMotionList";
            this.tareInMotionList.Size = new System.Drawing.Size(184, 21);
            this.tareInMotionList.TabIndex = 44;
            this.tareInMotionList.SelectedIndexChanged += new System.EventHandler(this.tareInMotionList_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(203, 211);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(184, 16);
            this.label21.TabIndex = 45;
            this.label21.Text = "Zero in Motion";
            // 
            // zeroInMotionList
            // 
            this.zeroInMotionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zeroInMotionList.Location = new System.Drawing.Point(206, 228);
            this.zeroInMotionList.Name = "zeroInMotionList";
            this.zeroInMotionList.Size = new System.Drawing.Size(184, 21);
            this.zeroInMotionList.TabIndex = 46;
            this.zeroInMotionList.SelectedIndexChanged += new System.EventHandler(this.zeroInMotionList_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(203, 253);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(184, 16);
            this.label22.TabIndex = 47;
            this.label22.Text = "Underload Limit (Display Divisions)";
            // 
            // underloadLimit
            // 
            this.underloadLimit.Location = new System.Drawing.Point(206, 270);
            this.underloadLimit.Name = "underloadLimit";
            this.underloadLimit.Size = new System.Drawing.Size(184, 21);
            this.underloadLimit.TabIndex = 48;
            this.underloadLimit.TextChanged += new System.EventHandler(this.underloadLimit_TextChanged);
            this.underloadLimit.Leave += new System.EventHandler(this.underloadLimit_Leave);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // displayCapacity
            // 
            this.displayCapacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayCapacity.Location = new System.Drawing.Point(206, 312);
            this.displayCapacity.Name = "displayCapacity";
            this.displayCapacity.Size = new System.Drawing.Size(184, 21);
            this.displayCapacity.TabIndex = 50;
            this.displayCapacity.SelectedIndexChanged += new System.EventHandler(this.displayCapacity_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(206, 295);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(184, 16);
            this.label15.TabIndex = 49;
            this.label15.Text = "Display Capacity";
            // 
            // displayCountBy
            // 
            this.displayCountBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayCountBy.Location = new System.Drawing.Point(206, 354);
            this.displayCountBy.Name = "displayCountBy";
            this.displayCountBy.Size = new System.Drawing.Size(184, 21);
            this.displayCountBy.TabIndex = 52;
            this.displayCountBy.SelectedIndexChanged += new System.EventHandler(this.displayCountBy_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(206, 337);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(184, 16);
            this.label16.TabIndex = 51;
            this.label16.Text = "Display Count By";
            // 
            // IndustrialModeDataForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(405, 451);
            this.Controls.Add(this.displayCountBy);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.displayCapacity);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.underloadLimit);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.zeroInMotionList);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tareInMotionList);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.manualClearTareList);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.aztnetList);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.negtotal);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.agencyList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.zeroBaseList);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.resetButton);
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
            this.Controls.Add(this.snapshot);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndustrialModeDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Industrial Mode Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
