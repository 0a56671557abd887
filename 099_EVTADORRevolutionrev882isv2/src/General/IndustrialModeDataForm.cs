/*
 * A modal dialog that edits an indicator's industrial-mode settings, taken from the indicator's
 * general features. The constructor fills four drop-downs from each setting's parameter list, then
 * selects the current values and ticks seven check boxes whose stored text equals "YES". Each
 * control change is written straight back into the same settings object, so edits apply as they
 * are made and OK only closes the dialog. The m_isLoading flag stops those write-backs while the
 * form itself is setting control values. Reset reloads the defaults into the settings and then
 * refreshes the controls from them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;

namespace EVTADOR.Revolution.rev882is.v2.General
{
	public class IndustrialModeDataForm : Form
	{
		private GeneralData m_generalData;
		private Indicator m_indicator;
		private IndustrialModeData m_industrialSettings;
		/// <summary>
		/// True while LoadLists or LoadData set control values. Every change handler checks it, so
		/// values set by the form are not written back into the settings as if the user had chosen
		/// them.
		/// </summary>
		private bool m_isLoading;

		private Label label1;
		private Label label5;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.ComboBox snapshot;
		private System.Windows.Forms.ComboBox mtare;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.ComboBox zeroBaseList;
		private System.Windows.Forms.Label label13;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox agencyList;
		private System.Windows.Forms.Label label2;
		private CheckBox checkBox_PRTMOT;
		private CheckBox checkBox_KTARE;
		private CheckBox checkBox_NTARE;
		private CheckBox checkBox_ZTARE;
		private CheckBox checkBox_PRINTPT;
		private CheckBox checkBox_RTARE;
		private CheckBox checkBox_CTARE;

		public IndustrialModeDataForm(Indicator indicator)
		{
			InitializeComponent();

			m_indicator = indicator;
			m_generalData = m_indicator.GeneralFeatures;
			m_industrialSettings = m_generalData.IndustrialModeSettings;

			// Order matters: FindStringExact in LoadData searches the items added here. With empty
			// lists it returns -1, so no value would be selected.
			LoadLists();
			LoadData();
		}

		private void LoadData()
		{
			m_isLoading = true;
			// If the stored text is not among the items, FindStringExact returns -1, and setting
			// SelectedIndex to -1 leaves the box with no selection.
			agencyList.SelectedIndex	= agencyList.FindStringExact(
				m_industrialSettings["REG.AGENCY"].ToString());
			snapshot.SelectedIndex		= snapshot.FindStringExact(
				m_industrialSettings["REG.SNPSHOT"].ToString());
			mtare.SelectedIndex			= mtare.FindStringExact(
				m_industrialSettings["REG.MTARE"].ToString());
			zeroBaseList.SelectedIndex	= zeroBaseList.FindStringExact(
				m_industrialSettings["REG.BASE"].ToString());
			// The comparison ignores case and uses the invariant culture, so "yes" or "Yes" ticks
			// the box. Any other text, including "NO", leaves it unticked.
			checkBox_ZTARE.Checked		= (string.Compare(
				m_industrialSettings["REG.ZTARE"].ToString(),
				"YES", true, CultureInfo.InvariantCulture) == 0);
			checkBox_CTARE.Checked		= (string.Compare(
				m_industrialSettings["REG.CTARE"].ToString(), 
				"YES", true, CultureInfo.InvariantCulture) == 0);
			checkBox_KTARE.Checked		= (string.Compare(
				m_industrialSettings["REG.KTARE"].ToString(), 
				"YES", true, CultureInfo.InvariantCulture) == 0);
			checkBox_NTARE.Checked		= (string.Compare(
				m_industrialSettings["REG.NTARE"].ToString(),
				"YES", true, CultureInfo.InvariantCulture) == 0);
			checkBox_RTARE.Checked		= (string.Compare(
				m_industrialSettings["REG.RTARE"].ToString(), 
				"YES", true, CultureInfo.InvariantCulture) == 0);
			checkBox_PRINTPT.Checked	= (string.Compare(
				m_industrialSettings["REG.PRINTPT"].ToString(), 
				"YES", true, CultureInfo.InvariantCulture) == 0);
			checkBox_PRTMOT.Checked		= (string.Compare(
				m_industrialSettings["REG.PRTMOT"].ToString(), 
				"YES", true, CultureInfo.InvariantCulture) == 0);
			m_isLoading = false;
		}

		/// <summary>
		/// Replaces the items of a ListBox or ComboBox with the command's human-readable parameter
		/// array. Clearing first keeps a second call from doubling the items. BeginUpdate and
		/// EndUpdate hold repainting until all items are added. Any other ListControl throws
		/// ApplicationException.
		/// </summary>
		private void LoadList(
			ListControl listControl,
			SerialCommandList command)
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
					throw new ApplicationException("Control type must be a list box or combo box");
				}
			}
		}

		private void LoadLists()
		{
			// Guards the handlers in case refilling a list changes its selection.
			m_isLoading = true;
			LoadList(agencyList, (SerialCommandList)
				m_industrialSettings["REG.AGENCY"]);
			LoadList(snapshot, (SerialCommandList)
				m_industrialSettings["REG.SNPSHOT"]);
			LoadList(mtare, (SerialCommandList)
				m_industrialSettings["REG.MTARE"]);
			LoadList(zeroBaseList, (SerialCommandList)
				m_industrialSettings["REG.BASE"]);
			m_isLoading = false;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes a modal form. Nothing is saved here, because the
			// handlers have already written each change.
			DialogResult = DialogResult.OK;
		}

		private void resetButton_Click(object sender, EventArgs e)
		{
			((IReloadDefaults)m_industrialSettings).ReloadDefaults();
			// LoadData raises m_isLoading, so pushing the reloaded defaults into the controls does
			// not write them back through the handlers.
			LoadData();
		}

		private void mtare_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				// The box uses the DropDownList style, so its Text is always one of the items from
				// LoadList or empty.
				m_industrialSettings["REG.MTARE"].Value = mtare.Text;
			}
		}

		private void snapshot_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				m_industrialSettings["REG.SNPSHOT"].Value = snapshot.Text;
			}
		}

		private void zeroBaseList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				m_industrialSettings["REG.BASE"].Value = zeroBaseList.Text;
			}
		}

		private void agencyList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_isLoading)
			{
				m_industrialSettings["REG.AGENCY"].Value = agencyList.Text;
			}
		}


		/// <summary>
		/// Turns the tick state into "YES" or "NO" and stores the parameter list's human-readable
		/// form of it as the value. For example, ticking a box stores GetHumanReadable("YES").
		/// </summary>
		private void SetCheckboxSetting(CheckBox checkBox, SerialCommandList command)
		{
			if (!m_isLoading)
			{
				string yesNo = checkBox.Checked ? "YES" : "NO";
				command.Value = command.ParameterList.GetHumanReadable(yesNo);
			}
		}

		private void checkBox_PRTMOT_CheckedChanged(object sender, EventArgs e)
		{
			// Each check-box handler passes its box together with the same register key that
			// LoadData reads for it.
			SetCheckboxSetting(checkBox_PRTMOT, (SerialCommandList)m_industrialSettings["REG.PRTMOT"]);
		}

		private void checkBox_ZTARE_CheckedChanged(object sender, EventArgs e)
		{
			SetCheckboxSetting(checkBox_ZTARE, (SerialCommandList)m_industrialSettings["REG.ZTARE"]);
		}

		private void checkBox_NTARE_CheckedChanged(object sender, EventArgs e)
		{
			SetCheckboxSetting(checkBox_NTARE, (SerialCommandList)m_industrialSettings["REG.NTARE"]);
		}

		private void checkBox_CTARE_CheckedChanged(object sender, EventArgs e)
		{
			SetCheckboxSetting(checkBox_CTARE, (SerialCommandList)m_industrialSettings["REG.CTARE"]);
		}

		private void checkBox_PRINTPT_CheckedChanged(object sender, EventArgs e)
		{
			SetCheckboxSetting(checkBox_PRINTPT, (SerialCommandList)m_industrialSettings["REG.PRINTPT"]);
		}

		private void checkBox_KTARE_CheckedChanged(object sender, EventArgs e)
		{
			SetCheckboxSetting(checkBox_KTARE, (SerialCommandList)m_industrialSettings["REG.KTARE"]);
		}

		private void checkBox_RTARE_CheckedChanged(object sender, EventArgs e)
		{
			SetCheckboxSetting(checkBox_RTARE, (SerialCommandList)m_industrialSettings["REG.RTARE"]);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			okButton = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			snapshot = new System.Windows.Forms.ComboBox();
			mtare = new System.Windows.Forms.ComboBox();
			label5 = new System.Windows.Forms.Label();
			resetButton = new System.Windows.Forms.Button();
			zeroBaseList = new System.Windows.Forms.ComboBox();
			label13 = new System.Windows.Forms.Label();
			agencyList = new System.Windows.Forms.ComboBox();
			label2 = new System.Windows.Forms.Label();
			checkBox_PRTMOT = new System.Windows.Forms.CheckBox();
			checkBox_KTARE = new System.Windows.Forms.CheckBox();
			checkBox_NTARE = new System.Windows.Forms.CheckBox();
			checkBox_ZTARE = new System.Windows.Forms.CheckBox();
			checkBox_PRINTPT = new System.Windows.Forms.CheckBox();
			checkBox_RTARE = new System.Windows.Forms.CheckBox();
			checkBox_CTARE = new System.Windows.Forms.CheckBox();
			SuspendLayout();
			// 
			// okButton
			// 
			okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			okButton.Location = new System.Drawing.Point(274, 209);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(88, 40);
			okButton.TabIndex = 21;
			okButton.Text = "OK";
			okButton.Click += new System.EventHandler(okButton_Click);
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(8, 56);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(146, 16);
			label1.TabIndex = 2;
			label1.Text = "Use Scale or Display Data";
			// 
			// snapshot
			// 
			snapshot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			snapshot.Location = new System.Drawing.Point(8, 72);
			snapshot.Name = "snapshot";
			snapshot.Size = new System.Drawing.Size(146, 21);
			snapshot.TabIndex = 3;
			snapshot.SelectedIndexChanged += new System.EventHandler(snapshot_SelectedIndexChanged);
			// 
			// mtare
			// 
			mtare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			mtare.Location = new System.Drawing.Point(8, 168);
			mtare.Name = "mtare";
			mtare.Size = new System.Drawing.Size(146, 21);
			mtare.TabIndex = 9;
			mtare.SelectedIndexChanged += new System.EventHandler(mtare_SelectedIndexChanged);
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(8, 152);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(146, 16);
			label5.TabIndex = 8;
			label5.Text = "Multiple Tare Action";
			// 
			// resetButton
			// 
			resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			resetButton.Location = new System.Drawing.Point(178, 209);
			resetButton.Name = "resetButton";
			resetButton.Size = new System.Drawing.Size(88, 40);
			resetButton.TabIndex = 20;
			resetButton.Text = "Reset to Defaults";
			resetButton.Click += new System.EventHandler(resetButton_Click);
			// 
			// zeroBaseList
			// 
			zeroBaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			zeroBaseList.Location = new System.Drawing.Point(8, 117);
			zeroBaseList.Name = "zeroBaseList";
			zeroBaseList.Size = new System.Drawing.Size(146, 21);
			zeroBaseList.TabIndex = 15;
			zeroBaseList.SelectedIndexChanged += new System.EventHandler(zeroBaseList_SelectedIndexChanged);
			// 
			// label13
			// 
			label13.Location = new System.Drawing.Point(8, 101);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(146, 16);
			label13.TabIndex = 14;
			label13.Text = "Overload Zero Base";
			// 
			// agencyList
			// 
			agencyList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			agencyList.Location = new System.Drawing.Point(8, 24);
			agencyList.Name = "agencyList";
			agencyList.Size = new System.Drawing.Size(146, 21);
			agencyList.TabIndex = 1;
			agencyList.SelectedIndexChanged += new System.EventHandler(agencyList_SelectedIndexChanged);
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(8, 8);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(146, 16);
			label2.TabIndex = 0;
			label2.Text = "Audit Agency";
			// 
			// checkBox_PRTMOT
			// 
			checkBox_PRTMOT.AutoSize = true;
			checkBox_PRTMOT.Location = new System.Drawing.Point(190, 15);
			checkBox_PRTMOT.Name = "checkBox_PRTMOT";
			checkBox_PRTMOT.Size = new System.Drawing.Size(122, 17);
			checkBox_PRTMOT.TabIndex = 53;
			checkBox_PRTMOT.Text = "Allow Print in Motion";
			checkBox_PRTMOT.UseVisualStyleBackColor = true;
			checkBox_PRTMOT.CheckedChanged += new System.EventHandler(checkBox_PRTMOT_CheckedChanged);
			// 
			// checkBox_KTARE
			// 
			checkBox_KTARE.AutoSize = true;
			checkBox_KTARE.Location = new System.Drawing.Point(190, 96);
			checkBox_KTARE.Name = "checkBox_KTARE";
			checkBox_KTARE.Size = new System.Drawing.Size(151, 17);
			checkBox_KTARE.TabIndex = 60;
			checkBox_KTARE.Text = "Always Allow Keyed Tares";
			checkBox_KTARE.UseVisualStyleBackColor = true;
			checkBox_KTARE.CheckedChanged += new System.EventHandler(checkBox_KTARE_CheckedChanged);
			// 
			// checkBox_NTARE
			// 
			checkBox_NTARE.AutoSize = true;
			checkBox_NTARE.Location = new System.Drawing.Point(190, 69);
			checkBox_NTARE.Name = "checkBox_NTARE";
			checkBox_NTARE.Size = new System.Drawing.Size(148, 17);
			checkBox_NTARE.TabIndex = 59;
			checkBox_NTARE.Text = "Allow Zero/Negative Tare";
			checkBox_NTARE.UseVisualStyleBackColor = true;
			checkBox_NTARE.CheckedChanged += new System.EventHandler(checkBox_NTARE_CheckedChanged);
			// 
			// checkBox_ZTARE
			// 
			checkBox_ZTARE.AutoSize = true;
			checkBox_ZTARE.Location = new System.Drawing.Point(190, 42);
			checkBox_ZTARE.Name = "checkBox_ZTARE";
			checkBox_ZTARE.Size = new System.Drawing.Size(130, 17);
			checkBox_ZTARE.TabIndex = 58;
			checkBox_ZTARE.Text = "Remove Tare on Zero";
			checkBox_ZTARE.UseVisualStyleBackColor = true;
			checkBox_ZTARE.CheckedChanged += new System.EventHandler(checkBox_ZTARE_CheckedChanged);
			// 
			// checkBox_PRINTPT
			// 
			checkBox_PRINTPT.AutoSize = true;
			checkBox_PRINTPT.Location = new System.Drawing.Point(190, 123);
			checkBox_PRINTPT.Name = "checkBox_PRINTPT";
			checkBox_PRINTPT.Size = new System.Drawing.Size(172, 17);
			checkBox_PRINTPT.TabIndex = 63;
			checkBox_PRINTPT.Text = "Add PT to Keyed Tare Printout";
			checkBox_PRINTPT.UseVisualStyleBackColor = true;
			checkBox_PRINTPT.CheckedChanged += new System.EventHandler(checkBox_PRINTPT_CheckedChanged);
			// 
			// checkBox_RTARE
			// 
			checkBox_RTARE.AutoSize = true;
			checkBox_RTARE.Location = new System.Drawing.Point(190, 177);
			checkBox_RTARE.Name = "checkBox_RTARE";
			checkBox_RTARE.Size = new System.Drawing.Size(159, 17);
			checkBox_RTARE.TabIndex = 67;
			checkBox_RTARE.Text = "Round the Pushbutton Tare";
			checkBox_RTARE.UseVisualStyleBackColor = true;
			checkBox_RTARE.CheckedChanged += new System.EventHandler(checkBox_RTARE_CheckedChanged);
			// 
			// checkBox_CTARE
			// 
			checkBox_CTARE.AutoSize = true;
			checkBox_CTARE.Location = new System.Drawing.Point(190, 150);
			checkBox_CTARE.Name = "checkBox_CTARE";
			checkBox_CTARE.Size = new System.Drawing.Size(175, 17);
			checkBox_CTARE.TabIndex = 66;
			checkBox_CTARE.Text = "Clear Tare/Accum from Keypad";
			checkBox_CTARE.UseVisualStyleBackColor = true;
			checkBox_CTARE.CheckedChanged += new System.EventHandler(checkBox_CTARE_CheckedChanged);
			// 
			// IndustrialModeDataForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			ClientSize = new System.Drawing.Size(372, 259);
			Controls.Add(checkBox_RTARE);
			Controls.Add(checkBox_CTARE);
			Controls.Add(checkBox_PRINTPT);
			Controls.Add(checkBox_KTARE);
			Controls.Add(checkBox_NTARE);
			Controls.Add(checkBox_ZTARE);
			Controls.Add(checkBox_PRTMOT);
			Controls.Add(agencyList);
			Controls.Add(label2);
			Controls.Add(zeroBaseList);
			Controls.Add(label13);
			Controls.Add(resetButton);
			Controls.Add(mtare);
			Controls.Add(label5);
			Controls.Add(snapshot);
			Controls.Add(label1);
			Controls.Add(okButton);
			Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "IndustrialModeDataForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Industrial Mode Configuration";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		/// <summary>
		/// InitializeComponent never assigns components, so the null check is what keeps this from
		/// failing. Normally only the base disposal runs.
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
	}
}
