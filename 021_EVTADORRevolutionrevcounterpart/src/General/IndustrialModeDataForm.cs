/*
 * Dialog for editing an indicator's industrial regulatory-mode settings. The constructor reaches
 * IndustrialModeData through GeneralFeatures, fills each drop-down with the human-readable choices
 * of the matching serial command, and then selects the current values. Each selection change
 * writes the chosen text straight into the settings object, so there is no separate save step. The
 * m_isLoading flag keeps selections made from code from being written back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Instrumentation.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart.General
{
	/// <summary>
	/// Summary description for IndustrialModeDataForm.
	/// </summary>
	public class IndustrialModeDataForm : Form
	{
		#region Member Variables
		/// <summary>
		/// True while lists or selections are set from code; every SelectedIndexChanged handler
		/// returns at once while it is set.
		/// </summary>
		bool m_isLoading = false;
		Indicator m_indicator;
		EVTADOR.Revolution.revcounterpart.General.GeneralData m_generalData;
		EVTADOR.Revolution.revcounterpart.General.IndustrialModeData m_industrialSettings;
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
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion Member Variables

		#region Constructor
		public IndustrialModeDataForm(Indicator indicator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            EVTADOR.Windows.Forms.FormPosManager.GetInstance().RegisterForm(this);

			// All handlers, LoadData and the reset button work through this one cached settings
			// reference.
			m_indicator = indicator;
			m_generalData = m_indicator.GeneralFeatures;
			m_industrialSettings = m_generalData.IndustrialModeSettings;

			// LoadLists must run first, because FindStringExact in LoadData can only match items
			// that are already in a list; on an empty list every selection would come back as -1.
			LoadLists();
			LoadData();
		}
		#endregion //Constructor

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(304, 350);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(88, 40);
            this.okButton.TabIndex = 31;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Use Scale or Display Data";
            // 
            // snapshot
            // 
            this.snapshot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.snapshot.Location = new System.Drawing.Point(8, 24);
            this.snapshot.Name = "snapshot";
            this.snapshot.Size = new System.Drawing.Size(184, 21);
            this.snapshot.TabIndex = 1;
            this.snapshot.SelectedIndexChanged += new System.EventHandler(this.snapshot_SelectedIndexChanged);
            // 
            // ztare
            // 
            this.ztare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ztare.Location = new System.Drawing.Point(8, 120);
            this.ztare.Name = "ztare";
            this.ztare.Size = new System.Drawing.Size(184, 21);
            this.ztare.TabIndex = 5;
            this.ztare.SelectedIndexChanged += new System.EventHandler(this.ztare_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Remove Tare on Zero";
            // 
            // ktare
            // 
            this.ktare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ktare.Location = new System.Drawing.Point(8, 168);
            this.ktare.Name = "ktare";
            this.ktare.Size = new System.Drawing.Size(184, 21);
            this.ktare.TabIndex = 7;
            this.ktare.SelectedIndexChanged += new System.EventHandler(this.ktare_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 152);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Always Allow Keyed Tares";
            // 
            // mtare
            // 
            this.mtare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mtare.Location = new System.Drawing.Point(8, 216);
            this.mtare.Name = "mtare";
            this.mtare.Size = new System.Drawing.Size(184, 21);
            this.mtare.TabIndex = 9;
            this.mtare.SelectedIndexChanged += new System.EventHandler(this.mtare_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 200);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(184, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Multiple Tare Action";
            // 
            // ntare
            // 
            this.ntare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ntare.Location = new System.Drawing.Point(8, 264);
            this.ntare.Name = "ntare";
            this.ntare.Size = new System.Drawing.Size(184, 21);
            this.ntare.TabIndex = 11;
            this.ntare.SelectedIndexChanged += new System.EventHandler(this.ntare_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 248);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(184, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "Allow Zero/Negative Tare";
            // 
            // ctare
            // 
            this.ctare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctare.Location = new System.Drawing.Point(8, 312);
            this.ctare.Name = "ctare";
            this.ctare.Size = new System.Drawing.Size(184, 21);
            this.ctare.TabIndex = 13;
            this.ctare.SelectedIndexChanged += new System.EventHandler(this.ctare_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 296);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(184, 16);
            this.label7.TabIndex = 12;
            this.label7.Text = "Clear Tare/Accum from Keypad";
            // 
            // prtmot
            // 
            this.prtmot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.prtmot.Location = new System.Drawing.Point(208, 24);
            this.prtmot.Name = "prtmot";
            this.prtmot.Size = new System.Drawing.Size(184, 21);
            this.prtmot.TabIndex = 17;
            this.prtmot.SelectedIndexChanged += new System.EventHandler(this.prtmot_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(208, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 16);
            this.label8.TabIndex = 16;
            this.label8.Text = "Allow Print in Motion";
            // 
            // printpt
            // 
            this.printpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printpt.Location = new System.Drawing.Point(208, 72);
            this.printpt.Name = "printpt";
            this.printpt.Size = new System.Drawing.Size(184, 21);
            this.printpt.TabIndex = 19;
            this.printpt.SelectedIndexChanged += new System.EventHandler(this.printpt_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(208, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 16);
            this.label9.TabIndex = 18;
            this.label9.Text = "Add PT to Keyed Tare Printout";
            // 
            // resetButton
            // 
            this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resetButton.Location = new System.Drawing.Point(208, 350);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(88, 40);
            this.resetButton.TabIndex = 30;
            this.resetButton.Text = "Reset to Defaults";
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // zeroBaseList
            // 
            this.zeroBaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zeroBaseList.Location = new System.Drawing.Point(208, 264);
            this.zeroBaseList.Name = "zeroBaseList";
            this.zeroBaseList.Size = new System.Drawing.Size(184, 21);
            this.zeroBaseList.TabIndex = 27;
            this.zeroBaseList.SelectedIndexChanged += new System.EventHandler(this.zeroBaseList_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(208, 248);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(184, 16);
            this.label13.TabIndex = 26;
            this.label13.Text = "Zero Base";
            // 
            // IndustrialModeDataForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(402, 400);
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
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndustrialModeDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Industrial Mode Configuration";
            this.ResumeLayout(false);

        }
		#endregion Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal; a call with false
			// skips it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Loading Data

		private void LoadData()
		{
			m_isLoading = true;

			// FindStringExact ignores case and returns -1 when no item matches, which leaves that
			// box with no selection instead of throwing.
			snapshot.SelectedIndex = snapshot.FindStringExact(m_industrialSettings[IndustrialModeData.SNAPSHOT].ToString());
			ztare.SelectedIndex = ztare.FindStringExact(m_industrialSettings[IndustrialModeData.ZTARE].ToString());
			ktare.SelectedIndex = ktare.FindStringExact(m_industrialSettings[IndustrialModeData.KTARE].ToString());
			mtare.SelectedIndex = mtare.FindStringExact(m_industrialSettings[IndustrialModeData.MTARE].ToString());
			ntare.SelectedIndex = ntare.FindStringExact(m_industrialSettings[IndustrialModeData.NTARE].ToString());
			ctare.SelectedIndex = ctare.FindStringExact(m_industrialSettings[IndustrialModeData.CTARE].ToString());
			prtmot.SelectedIndex = prtmot.FindStringExact(m_industrialSettings[IndustrialModeData.PRTMOT].ToString());
			printpt.SelectedIndex = printpt.FindStringExact(m_industrialSettings[IndustrialModeData.PRINTPT].ToString());
			zeroBaseList.SelectedIndex = zeroBaseList.FindStringExact(m_industrialSettings[IndustrialModeData.REGBASE].ToString());

			m_isLoading = false;
		}

		private void LoadLists()
		{
			m_isLoading = true;

			// Each cast throws InvalidCastException if a setting is not a SerialCommandList.
			LoadList(snapshot, (SerialCommandList)m_industrialSettings[IndustrialModeData.SNAPSHOT]);
			LoadList(ztare, (SerialCommandList)m_industrialSettings[IndustrialModeData.ZTARE]);
			LoadList(ktare, (SerialCommandList)m_industrialSettings[IndustrialModeData.KTARE]);
			LoadList(mtare, (SerialCommandList)m_industrialSettings[IndustrialModeData.MTARE]);
			LoadList(ntare, (SerialCommandList)m_industrialSettings[IndustrialModeData.NTARE]);
			LoadList(ctare, (SerialCommandList)m_industrialSettings[IndustrialModeData.CTARE]);
			LoadList(prtmot, (SerialCommandList)m_industrialSettings[IndustrialModeData.PRTMOT]);
			LoadList(printpt, (SerialCommandList)m_industrialSettings[IndustrialModeData.PRINTPT]);
			LoadList(zeroBaseList, (SerialCommandList)m_industrialSettings[IndustrialModeData.REGBASE]);

			m_isLoading = false;
		}


		/// <summary>
		/// Replaces a list's items with the command's human-readable choices. Clearing first keeps
		/// a repeated call from duplicating entries, and BeginUpdate/EndUpdate hold off repainting
		/// while the items change.
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			if (listControl is ListBox)
			{
				ListBox listBox = listControl as ListBox;
				listBox.BeginUpdate();
				listBox.Items.Clear();
				listBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				listBox.EndUpdate();
			}
			else if (listControl is ComboBox)
			{
				ComboBox comboBox = listControl as ComboBox;
				comboBox.BeginUpdate();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(command.ParameterList.HumanReadableArray);
				comboBox.EndUpdate();
			}
			else
			{
				// Any other ListControl type is rejected.
				throw new ApplicationException("Control type must be a list box or combo box");
			}
		}

		#endregion //Loading Data
		#region User functions


		private void snapshot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			// Stores the human-readable text of the choice, the same form that LoadData matches
			// against.
			m_industrialSettings[IndustrialModeData.SNAPSHOT].Value = snapshot.Text;
		}

		private void ztare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.ZTARE].Value = ztare.Text;		
		}

		private void ktare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.KTARE].Value = ktare.Text;		
		}

		private void mtare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.MTARE].Value = mtare.Text;		
		}

		private void ntare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.NTARE].Value = ntare.Text;		
		}

		private void ctare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.CTARE].Value = ctare.Text;		
		}

		private void prtmot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.PRTMOT].Value = prtmot.Text;		
		}

		private void printpt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			m_industrialSettings[IndustrialModeData.PRINTPT].Value = printpt.Text;				
		}


		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Values were already written as each selection changed, so setting the dialog result
			// is all that is left to do.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Defaults are restored on the settings object, then LoadData reselects every box with its
		/// loading flag set, so nothing is written back. The lists are not reloaded, so a default
		/// that is not among the existing choices shows as no selection.
		/// </summary>
		private void resetButton_Click(object sender, System.EventArgs e)
		{
			((IReloadDefaults)m_industrialSettings).ReloadDefaults();
			LoadData();
		}



		private void zeroBaseList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading) return;

			// Zero Base is stored under the REGBASE key.
			m_industrialSettings[IndustrialModeData.REGBASE].Value = zeroBaseList.Text;
		}
		#endregion (user functions)
	}

}
