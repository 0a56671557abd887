/*
 * A modal dialog for viewing and editing the industrial-mode settings of an Indicator. The
 * constructor takes the settings from the indicator's GeneralFeatures. It then fills every combo
 * box with that setting's human-readable choices and selects each current value. Each combo's
 * SelectedIndexChanged handler writes the chosen text straight back into the settings under its
 * "REG." key, so edits apply at once; OK only sets the dialog result. The m_isLoading flag mutes
 * those handlers while the form fills the controls itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcw90.v313.Base;
using EVTADOR.Revolution.revcw90.v313.General;

namespace EVTADOR.Revolution.revcw90.v313.General
{
	public class IndustrialModeDataForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox snapshot;
		private System.Windows.Forms.ComboBox htare;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ztare;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox ktare;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox mtare;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox ntare;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox ctare;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox prtmot;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox printpt;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox prthld;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox hldwgh;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox motwgh;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.ComboBox zeroBaseList;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox rtareList;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// True while LoadLists or LoadData fill the controls. SelectedIndexChanged also fires on
		/// programmatic changes such as Items.Clear or setting SelectedIndex, so without this guard
		/// loading would write blank or passing text back into the settings.
		/// </summary>
		private bool m_isLoading;
		private Indicator m_indicator;
		private GeneralData m_generalData;
		/// <summary>
		/// Read from m_generalData in the constructor. Every handler and resetButton_Click read and
		/// write settings through this reference.
		/// </summary>
		private IndustrialModeData m_industrialSettings;

		public IndustrialModeDataForm(Indicator indicator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			EVTADOR.Windows.Forms.FormPosManager.GetInstance().RegisterForm(this);
	
			m_indicator = indicator;
			m_generalData = m_indicator.GeneralFeatures;
			m_industrialSettings = m_generalData.IndustrialModeSettings;

			// LoadLists must run before LoadData, because LoadData looks up each current value
			// among the loaded items. With empty lists every FindStringExact returns -1 and no
			// combo would show a selection.
			LoadLists();
			LoadData();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.snapshot = new System.Windows.Forms.ComboBox();
			this.htare = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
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
			this.prthld = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.hldwgh = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.motwgh = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.resetButton = new System.Windows.Forms.Button();
			this.zeroBaseList = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.rtareList = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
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
			// htare
			// 
			this.htare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.htare.Location = new System.Drawing.Point(8, 72);
			this.htare.Name = "htare";
			this.htare.Size = new System.Drawing.Size(184, 21);
			this.htare.TabIndex = 3;
			this.htare.SelectedIndexChanged += new System.EventHandler(this.htare_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Allow Tare in Display Hold";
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
			// prthld
			// 
			this.prthld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prthld.Location = new System.Drawing.Point(208, 120);
			this.prthld.Name = "prthld";
			this.prthld.Size = new System.Drawing.Size(184, 21);
			this.prthld.TabIndex = 21;
			this.prthld.SelectedIndexChanged += new System.EventHandler(this.prthld_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(208, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 20;
			this.label10.Text = "Allow Print during Display Hold";
			// 
			// hldwgh
			// 
			this.hldwgh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.hldwgh.Location = new System.Drawing.Point(208, 168);
			this.hldwgh.Name = "hldwgh";
			this.hldwgh.Size = new System.Drawing.Size(184, 21);
			this.hldwgh.TabIndex = 23;
			this.hldwgh.SelectedIndexChanged += new System.EventHandler(this.hldwgh_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(208, 152);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(184, 16);
			this.label11.TabIndex = 22;
			this.label11.Text = "Allow Weight during Display Hold";
			// 
			// motwgh
			// 
			this.motwgh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.motwgh.Location = new System.Drawing.Point(208, 216);
			this.motwgh.Name = "motwgh";
			this.motwgh.Size = new System.Drawing.Size(184, 21);
			this.motwgh.TabIndex = 25;
			this.motwgh.SelectedIndexChanged += new System.EventHandler(this.motwgh_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(208, 200);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(184, 16);
			this.label12.TabIndex = 24;
			this.label12.Text = "Allow Weighment in Motion";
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
			// rtareList
			// 
			this.rtareList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rtareList.Location = new System.Drawing.Point(205, 312);
			this.rtareList.Name = "rtareList";
			this.rtareList.Size = new System.Drawing.Size(184, 21);
			this.rtareList.TabIndex = 33;
			this.rtareList.SelectedIndexChanged += new System.EventHandler(this.rtareList_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(205, 296);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 16);
			this.label14.TabIndex = 32;
			this.label14.Text = "Push Button Tare Rounding";
			// 
			// IndustrialModeDataForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(402, 400);
			this.Controls.Add(this.rtareList);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.zeroBaseList);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.motwgh);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.hldwgh);
			this.Controls.Add(this.label11);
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
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The disposing flag is true only for an explicit Dispose call. Then the designer
			// container's components are released before the base Form cleans up.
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
			// Setting SelectedIndex below raises each combo's SelectedIndexChanged. The flag keeps
			// those handlers from writing the same values straight back.
			m_isLoading = true;

			// Each line matches the setting's ToString text exactly against the combo's items. If
			// the text is not among the items, FindStringExact returns -1, and a SelectedIndex of
			// -1 leaves that combo with no selection instead of throwing.
			snapshot.SelectedIndex = snapshot.FindStringExact(m_industrialSettings["REG.SNPSHOT"].ToString());
			htare.SelectedIndex = htare.FindStringExact(m_industrialSettings["REG.HTARE"].ToString());
			ztare.SelectedIndex = ztare.FindStringExact(m_industrialSettings["REG.ZTARE"].ToString());
			ktare.SelectedIndex = ktare.FindStringExact(m_industrialSettings["REG.KTARE"].ToString());
			mtare.SelectedIndex = mtare.FindStringExact(m_industrialSettings["REG.MTARE"].ToString());
			ntare.SelectedIndex = ntare.FindStringExact(m_industrialSettings["REG.NTARE"].ToString());
			ctare.SelectedIndex = ctare.FindStringExact(m_industrialSettings["REG.CTARE"].ToString());
			prtmot.SelectedIndex = prtmot.FindStringExact(m_industrialSettings["REG.PRTMOT"].ToString());
			printpt.SelectedIndex = printpt.FindStringExact(m_industrialSettings["REG.PRINTPT"].ToString());
			prthld.SelectedIndex = prthld.FindStringExact(m_industrialSettings["REG.PRTHLD"].ToString());
			hldwgh.SelectedIndex = hldwgh.FindStringExact(m_industrialSettings["REG.HLDWGH"].ToString());
			motwgh.SelectedIndex = motwgh.FindStringExact(m_industrialSettings["REG.MOTWGH"].ToString());
			zeroBaseList.SelectedIndex = zeroBaseList.FindStringExact(m_industrialSettings["REG.BASE"].ToString());
			rtareList.SelectedIndex = rtareList.FindStringExact(m_industrialSettings["REG.RTARE"].ToString());

			m_isLoading = false;
		}

		private void LoadLists()
		{
			m_isLoading = true;

			// Each settings entry is cast to SerialCommandList to reach its ParameterList. An
			// entry of another type would throw InvalidCastException here and stop the
			// constructor.
			LoadList(snapshot, (SerialCommandList) m_industrialSettings["REG.SNPSHOT"]);
			LoadList(htare, (SerialCommandList) m_industrialSettings["REG.HTARE"]);
			LoadList(ztare, (SerialCommandList) m_industrialSettings["REG.ZTARE"]);
			LoadList(ktare, (SerialCommandList) m_industrialSettings["REG.KTARE"]);
			LoadList(mtare, (SerialCommandList) m_industrialSettings["REG.MTARE"]);
			LoadList(ntare, (SerialCommandList) m_industrialSettings["REG.NTARE"]);
			LoadList(ctare, (SerialCommandList) m_industrialSettings["REG.CTARE"]);
			LoadList(prtmot, (SerialCommandList) m_industrialSettings["REG.PRTMOT"]);
			LoadList(printpt, (SerialCommandList) m_industrialSettings["REG.PRINTPT"]);
			LoadList(prthld, (SerialCommandList) m_industrialSettings["REG.PRTHLD"]);
			LoadList(hldwgh, (SerialCommandList) m_industrialSettings["REG.HLDWGH"]);
			LoadList(motwgh, (SerialCommandList) m_industrialSettings["REG.MOTWGH"]);
			LoadList(zeroBaseList, (SerialCommandList) m_industrialSettings["REG.BASE"]);
			LoadList(rtareList, (SerialCommandList) m_industrialSettings["REG.RTARE"]);

			m_isLoading = false;
		}

		/// <summary>
		/// Replaces the control's items with the command's HumanReadableArray.
		/// BeginUpdate/EndUpdate hold off repainting until every item is added. Clearing items can
		/// drop the current selection, which is one reason callers set m_isLoading first. Any
		/// ListControl other than ListBox or ComboBox throws ApplicationException.
		/// </summary>
		private void LoadList(ListControl listControl, SerialCommandList command)
		{
			if (listControl is ListBox)
			{
				ListBox list = (ListBox) listControl;
				list.BeginUpdate();
				list.Items.Clear();
				list.Items.AddRange(command.ParameterList.HumanReadableArray);
				list.EndUpdate();
			}
			else if (listControl is ComboBox)
			{
				ComboBox list = (ComboBox) listControl;
				list.BeginUpdate();
				list.Items.Clear();
				list.Items.AddRange(command.ParameterList.HumanReadableArray);
				list.EndUpdate();
			}
			else
			{
				throw new ApplicationException("Control type must be a list box or combo box");
			}
		}

		private void snapshot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			// Stores the displayed human-readable text, not the index, as the setting's Value. The
			// change applies immediately, and the form has no cancel path to restore the earlier
			// value. Every handler below follows this same pattern for its own key.
			m_industrialSettings["REG.SNPSHOT"].Value = snapshot.Text;
		}

		private void htare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.HTARE"].Value = htare.Text;
		}

		private void ztare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.ZTARE"].Value = ztare.Text;
		}

		private void ktare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.KTARE"].Value = ktare.Text;
		}

		private void mtare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.MTARE"].Value = mtare.Text;
		}

		private void ntare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.NTARE"].Value = ntare.Text;
		}

		private void ctare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.CTARE"].Value = ctare.Text;
		}

		private void prtmot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.PRTMOT"].Value = prtmot.Text;
		}

		private void printpt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.PRINTPT"].Value = printpt.Text;
		}

		private void prthld_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.PRTHLD"].Value = prthld.Text;
		}

		private void hldwgh_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.HLDWGH"].Value = hldwgh.Text;
		}

		private void motwgh_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}

			m_industrialSettings["REG.MOTWGH"].Value = motwgh.Text;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes a form shown with ShowDialog. Nothing is saved here
			// because each selection was already written when it changed.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The settings object must implement IReloadDefaults, or the cast throws
		/// InvalidCastException. ReloadDefaults changes the values in m_industrialSettings, and the
		/// controls do not follow until LoadData runs.
		/// </summary>
		private void resetButton_Click(object sender, System.EventArgs e)
		{
			((IReloadDefaults) m_industrialSettings).ReloadDefaults();
			// Re-selects every combo from the reloaded defaults. LoadData raises m_isLoading
			// itself, so this refresh does not trigger write-backs.
			LoadData();
		}

		private void zeroBaseList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			// Same guard-then-write pattern as the other handlers, for the "REG.BASE" setting.
			m_industrialSettings["REG.BASE"].Value = zeroBaseList.Text;
		}

		private void rtareList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
			{
				return;
			}
			// Same pattern for "REG.RTARE". Its item list comes from LoadLists like every other
			// combo's, so the text written is always one of that setting's own choices.
			m_industrialSettings["REG.RTARE"].Value = rtareList.Text;
		}
	}
}
