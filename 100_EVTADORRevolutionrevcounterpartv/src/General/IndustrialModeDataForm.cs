/*
 * A Windows Forms dialog that shows and edits the industrial mode settings held in an indicator's
 * general features. The constructor fills each drop-down with the choices its setting allows, then
 * selects or checks the current stored values. After that, each control's change handler writes
 * the new value straight into the matching settings entry, so edits apply as the user makes them
 * rather than when OK is pressed. A shared loading flag stops those handlers from writing back
 * while the form itself is setting control values. Reset reloads the defaults and refreshes the
 * controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.revcounterpart.v204.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.v204.General
{
	/// <summary>
	/// Dialog for editing the indicator's industrial mode settings.
	/// </summary>
	public class IndustrialModeDataForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.ComboBox snapshot;
		private System.Windows.Forms.ComboBox mtare;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.ComboBox zeroBaseList;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox checkBox_PRTMOT;
		private System.Windows.Forms.CheckBox checkBox_PRINTPT;
		private System.Windows.Forms.CheckBox checkBox_CTARE;
		private System.Windows.Forms.CheckBox checkBox_NTARE;
		private System.Windows.Forms.CheckBox checkBox_ZTARE;
		private System.Windows.Forms.CheckBox checkBox_KTARE;
		private System.Windows.Forms.ComboBox agency;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set to true while LoadLists and LoadData change controls from code. The change handlers
		/// test it so that populating the form does not write values back into the settings.
		/// </summary>
		private bool m_isLoading;
		private Indicator m_indicator;
		private GeneralData m_generalData;
		/// <summary>
		/// Indexed by setting key, such as "REG.AGENCY". The handlers assign each entry's Value
		/// directly, which changes the indicator's settings in place.
		/// </summary>
		private IndustrialModeData m_industrialSettings;

		public IndustrialModeDataForm(Indicator indicator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// store the indicator
			m_indicator = indicator;
			m_generalData = m_indicator.GeneralFeatures;
			m_industrialSettings = m_generalData.IndustrialModeSettings;

			// LoadLists must run first. LoadData picks items with FindStringExact, and on empty
			// lists every lookup returns -1, so nothing would be selected.
			LoadLists();
			LoadData();
		}

		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.snapshot = new System.Windows.Forms.ComboBox();
			this.mtare = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.resetButton = new System.Windows.Forms.Button();
			this.zeroBaseList = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.checkBox_PRTMOT = new System.Windows.Forms.CheckBox();
			this.checkBox_PRINTPT = new System.Windows.Forms.CheckBox();
			this.checkBox_CTARE = new System.Windows.Forms.CheckBox();
			this.checkBox_NTARE = new System.Windows.Forms.CheckBox();
			this.checkBox_ZTARE = new System.Windows.Forms.CheckBox();
			this.checkBox_KTARE = new System.Windows.Forms.CheckBox();
			this.agency = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.Location = new System.Drawing.Point(302, 187);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(88, 40);
			this.okButton.TabIndex = 31;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Use Scale or Display Data";
			// 
			// snapshot
			// 
			this.snapshot.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)(System.Windows.Forms.ComboBoxStyle.DropDownList);
			this.snapshot.Location = new System.Drawing.Point(8, 71);
			this.snapshot.Name = "snapshot";
			this.snapshot.Size = new System.Drawing.Size(184, 21);
			this.snapshot.TabIndex = 1;
			this.snapshot.SelectedIndexChanged += new System.EventHandler(this.snapshot_SelectedIndexChanged);
			// 
			// mtare
			// 
			this.mtare.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)(System.Windows.Forms.ComboBoxStyle.DropDownList);
			this.mtare.Location = new System.Drawing.Point(8, 158);
			this.mtare.Name = "mtare";
			this.mtare.Size = new System.Drawing.Size(184, 21);
			this.mtare.TabIndex = 9;
			this.mtare.SelectedIndexChanged += new System.EventHandler(this.mtare_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 142);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Multiple Tare Action";
			// 
			// resetButton
			// 
			this.resetButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.resetButton.Location = new System.Drawing.Point(206, 187);
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size(88, 40);
			this.resetButton.TabIndex = 30;
			this.resetButton.Text = "Reset to Defaults";
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			// 
			// zeroBaseList
			// 
			this.zeroBaseList.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)(System.Windows.Forms.ComboBoxStyle.DropDownList);
			this.zeroBaseList.Location = new System.Drawing.Point(8, 114);
			this.zeroBaseList.Name = "zeroBaseList";
			this.zeroBaseList.Size = new System.Drawing.Size(184, 21);
			this.zeroBaseList.TabIndex = 27;
			this.zeroBaseList.SelectedIndexChanged += new System.EventHandler(this.zeroBaseList_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 98);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(184, 16);
			this.label13.TabIndex = 26;
			this.label13.Text = "Zero Base";
			// 
			// checkBox_PRTMOT
			// 
			this.checkBox_PRTMOT.AutoSize = true;
			this.checkBox_PRTMOT.Location = new System.Drawing.Point(221, 21);
			this.checkBox_PRTMOT.Name = "checkBox_PRTMOT";
			this.checkBox_PRTMOT.Size = new System.Drawing.Size(122, 17);
			this.checkBox_PRTMOT.TabIndex = 53;
			this.checkBox_PRTMOT.Text = "Allow Print in Motion";
			this.checkBox_PRTMOT.UseVisualStyleBackColor = true;
			this.checkBox_PRTMOT.CheckedChanged += new System.EventHandler(this.checkBox_PRTMOT_CheckedChanged);
			// 
			// checkBox_PRINTPT
			// 
			this.checkBox_PRINTPT.AutoSize = true;
			this.checkBox_PRINTPT.Location = new System.Drawing.Point(221, 45);
			this.checkBox_PRINTPT.Name = "checkBox_PRINTPT";
			this.checkBox_PRINTPT.Size = new System.Drawing.Size(172, 17);
			this.checkBox_PRINTPT.TabIndex = 63;
			this.checkBox_PRINTPT.Text = "Add PT to Keyed Tare Printout";
			this.checkBox_PRINTPT.UseVisualStyleBackColor = true;
			this.checkBox_PRINTPT.CheckedChanged += new System.EventHandler(this.checkBox_PRINTPT_CheckedChanged);
			// 
			// checkBox_CTARE
			// 
			this.checkBox_CTARE.AutoSize = true;
			this.checkBox_CTARE.Location = new System.Drawing.Point(221, 93);
			this.checkBox_CTARE.Name = "checkBox_CTARE";
			this.checkBox_CTARE.Size = new System.Drawing.Size(175, 17);
			this.checkBox_CTARE.TabIndex = 64;
			this.checkBox_CTARE.Text = "Clear Tare/Accum from Keypad";
			this.checkBox_CTARE.UseVisualStyleBackColor = true;
			this.checkBox_CTARE.CheckedChanged += new System.EventHandler(this.checkBox_CTARE_CheckedChanged);
			// 
			// checkBox_NTARE
			// 
			this.checkBox_NTARE.AutoSize = true;
			this.checkBox_NTARE.Location = new System.Drawing.Point(221, 117);
			this.checkBox_NTARE.Name = "checkBox_NTARE";
			this.checkBox_NTARE.Size = new System.Drawing.Size(148, 17);
			this.checkBox_NTARE.TabIndex = 65;
			this.checkBox_NTARE.Text = "Allow Zero/Negative Tare";
			this.checkBox_NTARE.UseVisualStyleBackColor = true;
			this.checkBox_NTARE.CheckedChanged += new System.EventHandler(this.checkBox_NTARE_CheckedChanged);
			// 
			// checkBox_ZTARE
			// 
			this.checkBox_ZTARE.AutoSize = true;
			this.checkBox_ZTARE.Location = new System.Drawing.Point(221, 69);
			this.checkBox_ZTARE.Name = "checkBox_ZTARE";
			this.checkBox_ZTARE.Size = new System.Drawing.Size(130, 17);
			this.checkBox_ZTARE.TabIndex = 66;
			this.checkBox_ZTARE.Text = "Remove Tare on Zero";
			this.checkBox_ZTARE.UseVisualStyleBackColor = true;
			this.checkBox_ZTARE.CheckedChanged += new System.EventHandler(this.checkBox_ZTARE_CheckedChanged);
			// 
			// checkBox_KTARE
			// 
			this.checkBox_KTARE.AutoSize = true;
			this.checkBox_KTARE.Location = new System.Drawing.Point(221, 141);
			this.checkBox_KTARE.Name = "checkBox_KTARE";
			this.checkBox_KTARE.Size = new System.Drawing.Size(151, 17);
			this.checkBox_KTARE.TabIndex = 67;
			this.checkBox_KTARE.Text = "Always Allow Keyed Tares";
			this.checkBox_KTARE.UseVisualStyleBackColor = true;
			this.checkBox_KTARE.CheckedChanged += new System.EventHandler(this.checkBox_KTARE_CheckedChanged);
			// 
			// agency
			// 
			this.agency.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)(System.Windows.Forms.ComboBoxStyle.DropDownList);
			this.agency.Location = new System.Drawing.Point(8, 27);
			this.agency.Name = "agency";
			this.agency.Size = new System.Drawing.Size(184, 21);
			this.agency.TabIndex = 69;
			this.agency.SelectedIndexChanged += new System.EventHandler(this.agency_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 68;
			this.label2.Text = "Regulatory Agency";
			// 
			// IndustrialModeDataForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(402, 239);
			this.Controls.Add(this.agency);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkBox_KTARE);
			this.Controls.Add(this.checkBox_ZTARE);
			this.Controls.Add(this.checkBox_NTARE);
			this.Controls.Add(this.checkBox_CTARE);
			this.Controls.Add(this.checkBox_PRINTPT);
			this.Controls.Add(this.checkBox_PRTMOT);
			this.Controls.Add(this.zeroBaseList);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.mtare);
			this.Controls.Add(this.label5);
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
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void LoadData()
		{
			m_isLoading = true;

			// If the stored value's text matches no item, FindStringExact returns -1, and setting
			// SelectedIndex to -1 leaves the combo box with no selection.
			agency.SelectedIndex = agency.FindStringExact(m_industrialSettings["REG.AGENCY"].ToString());
			snapshot.SelectedIndex = snapshot.FindStringExact(m_industrialSettings["REG.SNPSHOT"].ToString());
			mtare.SelectedIndex = mtare.FindStringExact(m_industrialSettings["REG.MTARE"].ToString());
			zeroBaseList.SelectedIndex = zeroBaseList.FindStringExact(m_industrialSettings["REG.BASE"].ToString());

			// The comparison ignores case and uses the invariant culture, so "yes" or "Yes" checks
			// the box. Any other text, including "NO", leaves it unchecked.
			checkBox_ZTARE.Checked = (String.Compare(m_industrialSettings["REG.ZTARE"].ToString(), "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0);
			checkBox_KTARE.Checked = (String.Compare(m_industrialSettings["REG.KTARE"].ToString(), "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0);
			checkBox_NTARE.Checked = (String.Compare(m_industrialSettings["REG.NTARE"].ToString(), "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0);
			checkBox_CTARE.Checked = (String.Compare(m_industrialSettings["REG.CTARE"].ToString(), "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0);
			checkBox_PRTMOT.Checked = (String.Compare(m_industrialSettings["REG.PRTMOT"].ToString(), "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0);
			checkBox_PRINTPT.Checked = (String.Compare(m_industrialSettings["REG.PRINTPT"].ToString(), "YES", true, System.Globalization.CultureInfo.InvariantCulture) == 0);

			m_isLoading = false;
		}

		private void LoadLists()
		{
			m_isLoading = true;

			LoadList(agency, m_industrialSettings["REG.AGENCY"]);
			LoadList(snapshot, m_industrialSettings["REG.SNPSHOT"]);
			LoadList(mtare, m_industrialSettings["REG.MTARE"]);
			LoadList(zeroBaseList, m_industrialSettings["REG.BASE"]);

			m_isLoading = false;
		}

		/// <summary>
		/// Replaces the control's items with the human-readable choices from the command's
		/// parameter list. BeginUpdate and EndUpdate keep the control from redrawing as each item
		/// is added. A ListControl that is neither a ListBox nor a ComboBox causes an
		/// ApplicationException.
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			ListBox listBox = listControl as ListBox;

			if (listBox != null)
			{
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
			}
			else
			{
				ComboBox comboBox = listControl as ComboBox;

				if (comboBox != null)
				{
					comboBox.BeginUpdate();
					comboBox.Items.Clear();
					comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
					comboBox.EndUpdate();
				}
				else
				{
					throw (new ApplicationException("Control type must be a list box or combo box"));
				}
			}
		}

		/// <summary>
		/// Shared by all six checkbox handlers. It turns the Checked state into "YES" or "NO" and
		/// passes that through the parameter list's GetHumanReadable before storing it as the
		/// command's Value.
		/// </summary>
		private void SetCheckboxSetting(CheckBox checkBox, SerialCommandList command)
		{
			if (!m_isLoading)
			{
				string strChecked = (checkBox.Checked) ? "YES" : "NO";
				command.Value = command.ParameterList.GetHumanReadable(strChecked);
			}
		}

		private void agency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				// agency.Text is one of the human-readable entries that LoadList added, so the
				// stored value is always a listed choice.
				m_industrialSettings["REG.AGENCY"].Value = agency.Text;
			}
		}

		private void snapshot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_industrialSettings["REG.SNPSHOT"].Value = snapshot.Text;
			}
		}

		private void mtare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_industrialSettings["REG.MTARE"].Value = mtare.Text;
			}
		}

		private void zeroBaseList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_isLoading)
			{
				m_industrialSettings["REG.BASE"].Value = zeroBaseList.Text;
			}
		}

		private void checkBox_PRTMOT_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckboxSetting(checkBox_PRTMOT, m_industrialSettings["REG.PRTMOT"]);
		}

		private void checkBox_PRINTPT_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckboxSetting(checkBox_PRINTPT, m_industrialSettings["REG.PRINTPT"]);
		}

		private void checkBox_ZTARE_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckboxSetting(checkBox_ZTARE, m_industrialSettings["REG.ZTARE"]);
		}

		private void checkBox_CTARE_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckboxSetting(checkBox_CTARE, m_industrialSettings["REG.CTARE"]);
		}

		private void checkBox_NTARE_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckboxSetting(checkBox_NTARE, m_industrialSettings["REG.NTARE"]);
		}

		private void checkBox_KTARE_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckboxSetting(checkBox_KTARE, m_industrialSettings["REG.KTARE"]);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Only sets the dialog result. No settings are written here, because the change
			// handlers have already stored every edit.
			DialogResult = DialogResult.OK;
		}

		private void resetButton_Click(object sender, System.EventArgs e)
		{
			((IReloadDefaults)m_industrialSettings).ReloadDefaults();
			// Refreshes the controls from the reloaded defaults. LoadData sets the loading flag,
			// so this refresh does not trigger writes back into the settings.
			LoadData();
		}
	}
}
