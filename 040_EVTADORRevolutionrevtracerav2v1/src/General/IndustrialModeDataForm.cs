/*
 * Dialog that edits the IndustrialModeData owned by the indicator's GeneralFeatures. The
 * constructor first fills each combo box with the human-readable choices of its SerialCommandList,
 * then selects the entry matching the current value. m_isLoading is raised during both steps so
 * the change handlers do not write back while the controls are being filled. After that, each
 * change the user makes is written straight into the settings object, so OK only closes the dialog
 * and edits are already applied. The underload limit is a free text box parsed as an integer, with
 * parse errors shown through errorProvider1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using EVTADOR.Windows.Forms;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revtracerav2.v1.General
{
	public class IndustrialModeDataForm : Form
	{
		private readonly GeneralData m_generalData;
		private readonly Indicator m_indicator;
		private readonly IndustrialModeData m_industrialSettings;
		/// <summary>
		/// True while controls are filled from the settings; handlers return early so programmatic
		/// selection does not overwrite stored values.
		/// </summary>
		private bool m_isLoading;
		private Label label1;
		private Label label8;
		private Button okButton;
		private ComboBox snapshot;
		private ComboBox prtmot;
		private Button resetButton;
		private ComboBox zeroBaseList;
		private Label label13;
		private ComboBox agencyList;
        private Label label2;
        private ComboBox negtotal;
        private Label label12;
        private Label label14;
        private ComboBox prthld;
        private Label label15;
        private ComboBox wgtHldList;
        private Label label16;
        private ComboBox motWgtList;
        private Label label21;
        private ComboBox zeroInMotionList;
        private Label label22;
        private TextBox underloadLimit;
        /// <summary>
        /// Shows the parse error beside underloadLimit; it is created in the components container
        /// and disposed with it.
        /// </summary>
        private ErrorProvider errorProvider1;
        private IContainer components;

        public IndustrialModeDataForm(Indicator indicator)
		{
			// Order matters: the controls must exist before the lists are filled, and the lists
			// must be filled before LoadData searches them for the current values.
			InitializeComponent();
			FormPosManager.GetInstance().RegisterForm(this);

			m_indicator = indicator;
			m_generalData = m_indicator.GeneralFeatures;
			m_industrialSettings = m_generalData.IndustrialModeSettings;
			
			LoadLists();
			LoadData();
		}

        private void agencyList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			
			// Text is the selected human-readable entry, one of the strings LoadList added from
			// HumanReadableArray.
			m_industrialSettings[IndustrialModeData.AGENCY].Value = agencyList.Text;
		}

		private void LoadData()
		{
			m_isLoading = true;

			// FindStringExact returns -1 when the stored value matches no entry, which leaves that
			// box with no selection rather than throwing.
			agencyList.SelectedIndex = agencyList.FindStringExact(m_industrialSettings[IndustrialModeData.AGENCY].ToString());            
            snapshot.SelectedIndex = snapshot.FindStringExact(m_industrialSettings[IndustrialModeData.SNAPSHOT].ToString());
            negtotal.SelectedIndex = negtotal.FindStringExact(m_industrialSettings[IndustrialModeData.NEGTOTAL].ToString());            
            prtmot.SelectedIndex = prtmot.FindStringExact(m_industrialSettings[IndustrialModeData.PRTMOT].ToString());
            prthld.SelectedIndex = prthld.FindStringExact(m_industrialSettings[IndustrialModeData.PRTHLD].ToString());
            wgtHldList.SelectedIndex = wgtHldList.FindStringExact(m_industrialSettings[IndustrialModeData.HLDWGH].ToString());        
            motWgtList.SelectedIndex = motWgtList.FindStringExact(m_industrialSettings[IndustrialModeData.MOTWGH].ToString());
            zeroBaseList.SelectedIndex = zeroBaseList.FindStringExact(m_industrialSettings[IndustrialModeData.REGBASE].ToString());       
            zeroInMotionList.SelectedIndex = zeroInMotionList.FindStringExact(m_industrialSettings[IndustrialModeData.ZEROINMOTION].ToString());
            // Setting Text raises TextChanged, which returns early because m_isLoading is set.
            underloadLimit.Text = m_industrialSettings[IndustrialModeData.UNDERLOAD].ToString(CultureInfo.CurrentCulture);
            
            m_isLoading = false;
		}

		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			// ListBox and ComboBox are handled separately because ListControl itself has no Items
			// collection; any other control type throws ApplicationException.
			var listBox = listControl as ListBox;
			if (listBox != null)
			{
				// BeginUpdate and EndUpdate hold off redrawing while the items are replaced.
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
				return;
			}

			var comboBox = listControl as ComboBox;
			if (comboBox != null)
			{
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
				return;
			}

			throw new ApplicationException("Control type must be a list box or combo box");
		}

		private void LoadLists()
		{
			// Clearing and refilling items can raise SelectedIndexChanged; the flag stops those
			// events from writing to the settings.
			m_isLoading = true;

            LoadList(agencyList, (SerialCommandList)m_industrialSettings[IndustrialModeData.AGENCY]);
            LoadList(snapshot, (SerialCommandList)m_industrialSettings[IndustrialModeData.SNAPSHOT]);			
            LoadList(negtotal, (SerialCommandList)m_industrialSettings[IndustrialModeData.NEGTOTAL]);
            LoadList(prtmot, (SerialCommandList)m_industrialSettings[IndustrialModeData.PRTMOT]);
            LoadList(prthld, (SerialCommandList)m_industrialSettings[IndustrialModeData.PRTHLD]);
            LoadList(wgtHldList, (SerialCommandList)m_industrialSettings[IndustrialModeData.HLDWGH]);            
            LoadList(motWgtList, (SerialCommandList)m_industrialSettings[IndustrialModeData.MOTWGH]);
            LoadList(zeroBaseList, (SerialCommandList)m_industrialSettings[IndustrialModeData.REGBASE]);
            LoadList(zeroInMotionList, (SerialCommandList)m_industrialSettings[IndustrialModeData.ZEROINMOTION]);

			m_isLoading = false;
		}

        private void motWgtList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			
			m_industrialSettings[IndustrialModeData.MOTWGH].Value = motWgtList.Text;
		}

        private void negtotal_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			
			m_industrialSettings[IndustrialModeData.NEGTOTAL].Value = negtotal.Text;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// On a modally shown form this closes the dialog; nothing is committed here because
			// the handlers have already written each change.
			DialogResult = DialogResult.OK;
		}

        private void prthld_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.PRTHLD].Value = prthld.Text;
		}

        private void prtmot_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			
			m_industrialSettings[IndustrialModeData.PRTMOT].Value = prtmot.Text;
		}

		/// <summary>
		/// ReloadDefaults changes the settings object, then LoadData reselects every control; the
		/// lists are not rebuilt, so the available choices stay the same. The cast throws if the
		/// settings do not implement IReloadDefaults.
		/// </summary>
		private void resetButton_Click(object sender, EventArgs e)
		{
			((IReloadDefaults)m_industrialSettings).ReloadDefaults();
			LoadData();
		}

        private void snapshot_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.SNAPSHOT].Value = snapshot.Text;
		}

        private void underloadLimit_Leave(object sender, EventArgs e)
        {
            // Replaces whatever was typed with the stored value, so rejected text reverts on
            // leaving. Example: with 20 stored, the user types 12a; TextChanged fails to parse and
            // keeps 20; on Leave the box shows 20 again, and the TextChanged this raises parses 20
            // and clears the error.
            underloadLimit.Text = m_industrialSettings[IndustrialModeData.UNDERLOAD].ToString(CultureInfo.CurrentCulture);
        }

        private void underloadLimit_TextChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;
            try
            {
                // int.Parse throws FormatException for text like 12a and OverflowException beyond
                // the int range. The catch also takes anything the Value setter throws. When
                // parsing fails, the assignment does not happen and the previous value stays.
                m_industrialSettings[IndustrialModeData.UNDERLOAD].Value = int.Parse(underloadLimit.Text, CultureInfo.CurrentCulture);
                // An empty message clears the error icon left by an earlier failed parse.
                errorProvider1.SetError((Control)sender, "");
            }
            catch (Exception ex)
            {
                errorProvider1.SetError((Control)sender, ex.Message);
            }
        }

        private void wgtHldList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			
			m_industrialSettings[IndustrialModeData.HLDWGH].Value = wgtHldList.Text;
		}

		private void zeroBaseList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.REGBASE].Value = zeroBaseList.Text;
		}

        private void zeroInMotionList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.ZEROINMOTION].Value = zeroInMotionList.Text;
		}

		protected override void Dispose(bool disposing)
		{
			// components holds errorProvider1, so disposing the container releases it as well.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.okButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.snapshot = new System.Windows.Forms.ComboBox();
			this.prtmot = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.resetButton = new System.Windows.Forms.Button();
			this.zeroBaseList = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.agencyList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.negtotal = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.prthld = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.wgtHldList = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.motWgtList = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.zeroInMotionList = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.underloadLimit = new System.Windows.Forms.TextBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.Location = new System.Drawing.Point(307, 276);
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
			// prtmot
			// 
			this.prtmot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prtmot.Location = new System.Drawing.Point(8, 147);
			this.prtmot.Name = "prtmot";
			this.prtmot.Size = new System.Drawing.Size(184, 21);
			this.prtmot.TabIndex = 11;
			this.prtmot.SelectedIndexChanged += new System.EventHandler(this.prtmot_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(5, 130);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 10;
			this.label8.Text = "Allow Print in Motion";
			// 
			// resetButton
			// 
			this.resetButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.resetButton.Location = new System.Drawing.Point(211, 276);
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size(88, 40);
			this.resetButton.TabIndex = 20;
			this.resetButton.Text = "Reset to Defaults";
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			// 
			// zeroBaseList
			// 
			this.zeroBaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.zeroBaseList.Location = new System.Drawing.Point(205, 105);
			this.zeroBaseList.Name = "zeroBaseList";
			this.zeroBaseList.Size = new System.Drawing.Size(184, 21);
			this.zeroBaseList.TabIndex = 15;
			this.zeroBaseList.SelectedIndexChanged += new System.EventHandler(this.zeroBaseList_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(202, 89);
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
			this.negtotal.Location = new System.Drawing.Point(8, 105);
			this.negtotal.Name = "negtotal";
			this.negtotal.Size = new System.Drawing.Size(184, 21);
			this.negtotal.TabIndex = 27;
			this.negtotal.SelectedIndexChanged += new System.EventHandler(this.negtotal_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 88);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 16);
			this.label12.TabIndex = 26;
			this.label12.Text = "Allow Negative Total Weights";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 171);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 13);
			this.label14.TabIndex = 28;
			this.label14.Text = "Allow Print during Display Hold";
			// 
			// prthld
			// 
			this.prthld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prthld.Location = new System.Drawing.Point(8, 189);
			this.prthld.Name = "prthld";
			this.prthld.Size = new System.Drawing.Size(184, 21);
			this.prthld.TabIndex = 29;
			this.prthld.SelectedIndexChanged += new System.EventHandler(this.prthld_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(202, 8);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(184, 16);
			this.label15.TabIndex = 30;
			this.label15.Text = "Allow Weighment During Display Hold";
			// 
			// wgtHldList
			// 
			this.wgtHldList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.wgtHldList.Location = new System.Drawing.Point(205, 25);
			this.wgtHldList.Name = "wgtHldList";
			this.wgtHldList.Size = new System.Drawing.Size(184, 21);
			this.wgtHldList.TabIndex = 31;
			this.wgtHldList.SelectedIndexChanged += new System.EventHandler(this.wgtHldList_SelectedIndexChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(202, 49);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(184, 16);
			this.label16.TabIndex = 32;
			this.label16.Text = "Allow Weighment in Motion";
			// 
			// motWgtList
			// 
			this.motWgtList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.motWgtList.Location = new System.Drawing.Point(205, 64);
			this.motWgtList.Name = "motWgtList";
			this.motWgtList.Size = new System.Drawing.Size(184, 21);
			this.motWgtList.TabIndex = 33;
			this.motWgtList.SelectedIndexChanged += new System.EventHandler(this.motWgtList_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(202, 130);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(184, 16);
			this.label21.TabIndex = 45;
			this.label21.Text = "Zero in Motion";
			// 
			// zeroInMotionList
			// 
			this.zeroInMotionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.zeroInMotionList.Location = new System.Drawing.Point(205, 147);
			this.zeroInMotionList.Name = "zeroInMotionList";
			this.zeroInMotionList.Size = new System.Drawing.Size(184, 21);
			this.zeroInMotionList.TabIndex = 46;
			this.zeroInMotionList.SelectedIndexChanged += new System.EventHandler(this.zeroInMotionList_SelectedIndexChanged);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(202, 172);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(184, 16);
			this.label22.TabIndex = 47;
			this.label22.Text = "Underload Limit (Display Divisions)";
			// 
			// underloadLimit
			// 
			this.underloadLimit.Location = new System.Drawing.Point(205, 189);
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
			// IndustrialModeDataForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(405, 326);
			this.Controls.Add(this.underloadLimit);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.zeroInMotionList);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.motWgtList);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.wgtHldList);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.prthld);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.negtotal);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.agencyList);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.zeroBaseList);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.prtmot);
			this.Controls.Add(this.label8);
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
