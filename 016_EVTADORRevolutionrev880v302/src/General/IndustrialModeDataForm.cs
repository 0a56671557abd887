/*
 * A modal dialog that shows one drop-down per industrial-mode register setting of an indicator and
 * writes each selection straight back into that indicator's settings object. The constructor fills
 * every list with the setting's human-readable choices through LoadLists, then selects each
 * setting's current value through LoadData, and that order matters because selection searches the
 * already filled items. Each SelectedIndexChanged handler copies the chosen text into its setting
 * unless m_isLoading is set. Reset reloads the defaults and re-selects them, while OK only sets
 * DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.General
{
	public class IndustrialModeDataForm : Form
	{
		private GeneralData m_generalData;
		private Indicator m_indicator;
		private IndustrialModeData m_industrialSettings;
		/// <summary>
		/// True while LoadLists or LoadData change list contents or selections, so every handler
		/// returns early and programmatic changes are never echoed back into the settings.
		/// </summary>
		private bool m_isLoading;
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
		private System.Windows.Forms.ComboBox agencyList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox rTare;
		private System.Windows.Forms.Label label10;

		public IndustrialModeDataForm( Indicator indicator )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			EVTADOR.Windows.Forms.FormPosManager.GetInstance().RegisterForm( this );
			m_indicator = indicator;
			m_generalData = m_indicator.GeneralFeatures;
			m_industrialSettings = m_generalData.IndustrialModeSettings;

			// Must run before LoadData; with empty lists every FindStringExact would return -1 and
			// nothing would be selected.
			LoadLists();
			LoadData();
		}



		/// <summary>
		/// In DropDownList style Text is the selected item's string, so the setting receives the
		/// human-readable form shown in the list.
		/// </summary>
		private void ctare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.CTARE" ].Value = ctare.Text;
		}

		private void ktare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.KTARE" ].Value = ktare.Text;
		}

		private void LoadData()
		{
			// Each setting's ToString is matched exactly against the list items; if a setting
			// reads as a string not in its list, FindStringExact gives -1 and that drop-down is
			// shown with no selection rather than failing.
			m_isLoading = true;
			//
			// select the correct item on the list box based on the current
			// settings for each command
			//
			agencyList.SelectedIndex = agencyList.FindStringExact( m_industrialSettings[ "REG.AGENCY" ].ToString() );
			snapshot.SelectedIndex = snapshot.FindStringExact( m_industrialSettings[ "REG.SNPSHOT" ].ToString() );
			ztare.SelectedIndex = ztare.FindStringExact( m_industrialSettings[ "REG.ZTARE" ].ToString() );
			ktare.SelectedIndex = ktare.FindStringExact( m_industrialSettings[ "REG.KTARE" ].ToString() );
			mtare.SelectedIndex = mtare.FindStringExact( m_industrialSettings[ "REG.MTARE" ].ToString() );
			ntare.SelectedIndex = ntare.FindStringExact( m_industrialSettings[ "REG.NTARE" ].ToString() );
			rTare.SelectedIndex = rTare.FindStringExact( m_industrialSettings[ "REG.RTARE" ].ToString() );
			ctare.SelectedIndex = ctare.FindStringExact( m_industrialSettings[ "REG.CTARE" ].ToString() );
			prtmot.SelectedIndex = prtmot.FindStringExact( m_industrialSettings[ "REG.PRTMOT" ].ToString() );
			printpt.SelectedIndex = printpt.FindStringExact( m_industrialSettings[ "REG.PRINTPT" ].ToString() );
			zeroBaseList.SelectedIndex = zeroBaseList.FindStringExact( m_industrialSettings[ "REG.BASE" ].ToString() );

			m_isLoading = false;
		}

		/// <summary>
		/// Refills a ListBox or ComboBox from the command's HumanReadableArray; Clear comes first
		/// so repeated calls do not duplicate items, and BeginUpdate/EndUpdate hold off redrawing
		/// until the whole array is added. Any other ListControl type throws ApplicationException.
		/// </summary>
		private void LoadList( System.Windows.Forms.ListControl listControl, SerialCommandList command )
		{
			System.Windows.Forms.ListBox lb = listControl as System.Windows.Forms.ListBox;

			if ( lb != null )
			{
				lb.BeginUpdate();
				lb.Items.Clear();
				lb.Items.AddRange( command.ParameterList.HumanReadableArray );
				lb.EndUpdate();
				return;
			}

			System.Windows.Forms.ComboBox cb = listControl as System.Windows.Forms.ComboBox;

			if ( cb != null )
			{
				cb.BeginUpdate();
				cb.Items.Clear();
				cb.Items.AddRange( command.ParameterList.HumanReadableArray );
				cb.EndUpdate();
				return;
			}

			throw new ApplicationException("Control type must be a list box or combo box");
		}

		private void LoadLists()
		{
			// Clearing items can reset a selection and raise SelectedIndexChanged, so the flag is
			// raised here too; each cast below throws InvalidCastException if a setting is not a
			// SerialCommandList.
			m_isLoading = true;
			//
			// Setup the list boxes with info from the available commands
			//
			LoadList( agencyList, ( SerialCommandList ) m_industrialSettings[ "REG.AGENCY" ] );
			LoadList( snapshot, ( SerialCommandList ) m_industrialSettings[ "REG.SNPSHOT" ] );
			LoadList( ztare, ( SerialCommandList ) m_industrialSettings[ "REG.ZTARE" ] );
			LoadList( ktare, ( SerialCommandList ) m_industrialSettings[ "REG.KTARE" ] );
			LoadList( mtare, ( SerialCommandList ) m_industrialSettings[ "REG.MTARE" ] );
			LoadList( ntare, ( SerialCommandList ) m_industrialSettings[ "REG.NTARE" ] );
			LoadList( ctare, ( SerialCommandList ) m_industrialSettings[ "REG.CTARE" ] );
			LoadList( rTare, ( SerialCommandList ) m_industrialSettings[ "REG.RTARE" ] );
			LoadList( prtmot, ( SerialCommandList ) m_industrialSettings[ "REG.PRTMOT" ] );
			LoadList( printpt, ( SerialCommandList ) m_industrialSettings[ "REG.PRINTPT" ] );
			LoadList( zeroBaseList, ( SerialCommandList ) m_industrialSettings[ "REG.BASE" ] );

			m_isLoading = false;
		}


		private void mtare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.MTARE" ].Value = mtare.Text;
		}

		private void ntare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.NTARE" ].Value = ntare.Text;
		}

		/// <summary>
		/// The handlers have already written each choice into the settings, so there is no apply
		/// step here, and nothing in this form restores earlier values if the dialog is closed
		/// another way.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void printpt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.PRINTPT" ].Value = printpt.Text;
		}

		private void prtmot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.PRTMOT" ].Value = prtmot.Text;
		}

		/// <summary>
		/// Restores the settings object's own defaults through IReloadDefaults, then LoadData
		/// re-selects them under the loading flag, so the handlers do not write the same values
		/// back.
		/// </summary>
		private void resetButton_Click(object sender, System.EventArgs e)
		{
			((Interfaces.IReloadDefaults)m_industrialSettings).ReloadDefaults();
			LoadData();
		}

		private void snapshot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.SNPSHOT" ].Value = snapshot.Text;
		}

		private void zeroBaseList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.BASE" ].Value = zeroBaseList.Text;
		}

		private void ztare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.ZTARE" ].Value = ztare.Text;
		}
	
		private void agencyList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			// Same guard-then-write pattern as the other handlers; only user-driven selections
			// reach the settings.
			m_industrialSettings[ "REG.AGENCY" ].Value = agencyList.Text;		
		}

		private void rTare_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_isLoading )
			{
				return;
			}
			m_industrialSettings[ "REG.RTARE" ].Value = rTare.Text;		

		}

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
			this.agencyList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.rTare = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.Location = new System.Drawing.Point( 304, 291 );
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(88, 40);
			this.okButton.TabIndex = 21;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 8, 56 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Use Scale or Display Data";
			// 
			// snapshot
			// 
			this.snapshot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.snapshot.Location = new System.Drawing.Point( 8, 72 );
			this.snapshot.Name = "snapshot";
			this.snapshot.Size = new System.Drawing.Size(184, 21);
			this.snapshot.TabIndex = 3;
			this.snapshot.SelectedIndexChanged += new System.EventHandler(this.snapshot_SelectedIndexChanged);
			// 
			// ztare
			// 
			this.ztare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ztare.Location = new System.Drawing.Point( 8, 120 );
			this.ztare.Name = "ztare";
			this.ztare.Size = new System.Drawing.Size(184, 21);
			this.ztare.TabIndex = 5;
			this.ztare.SelectedIndexChanged += new System.EventHandler(this.ztare_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 8, 104 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(184, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Remove Tare on Zero";
			// 
			// ktare
			// 
			this.ktare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ktare.Location = new System.Drawing.Point( 8, 168 );
			this.ktare.Name = "ktare";
			this.ktare.Size = new System.Drawing.Size(184, 21);
			this.ktare.TabIndex = 7;
			this.ktare.SelectedIndexChanged += new System.EventHandler(this.ktare_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point( 8, 152 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(184, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Always Allow Keyed Tares";
			// 
			// mtare
			// 
			this.mtare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mtare.Location = new System.Drawing.Point( 8, 216 );
			this.mtare.Name = "mtare";
			this.mtare.Size = new System.Drawing.Size(184, 21);
			this.mtare.TabIndex = 9;
			this.mtare.SelectedIndexChanged += new System.EventHandler(this.mtare_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point( 8, 200 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Multiple Tare Action";
			// 
			// ntare
			// 
			this.ntare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ntare.Location = new System.Drawing.Point( 208, 168 );
			this.ntare.Name = "ntare";
			this.ntare.Size = new System.Drawing.Size(184, 21);
			this.ntare.TabIndex = 17;
			this.ntare.SelectedIndexChanged += new System.EventHandler(this.ntare_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point( 208, 152 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(184, 16);
			this.label6.TabIndex = 16;
			this.label6.Text = "Allow Zero/Negative Tare";
			// 
			// ctare
			// 
			this.ctare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctare.Location = new System.Drawing.Point( 208, 216 );
			this.ctare.Name = "ctare";
			this.ctare.Size = new System.Drawing.Size(184, 21);
			this.ctare.TabIndex = 19;
			this.ctare.SelectedIndexChanged += new System.EventHandler(this.ctare_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point( 208, 200 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 18;
			this.label7.Text = "Clear Tare/Accum from Keypad";
			// 
			// prtmot
			// 
			this.prtmot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.prtmot.Location = new System.Drawing.Point( 208, 24 );
			this.prtmot.Name = "prtmot";
			this.prtmot.Size = new System.Drawing.Size(184, 21);
			this.prtmot.TabIndex = 11;
			this.prtmot.SelectedIndexChanged += new System.EventHandler(this.prtmot_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point( 208, 8 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(184, 16);
			this.label8.TabIndex = 10;
			this.label8.Text = "Allow Print in Motion";
			// 
			// printpt
			// 
			this.printpt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.printpt.Location = new System.Drawing.Point( 208, 72 );
			this.printpt.Name = "printpt";
			this.printpt.Size = new System.Drawing.Size(184, 21);
			this.printpt.TabIndex = 13;
			this.printpt.SelectedIndexChanged += new System.EventHandler(this.printpt_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point( 208, 56 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 16);
			this.label9.TabIndex = 12;
			this.label9.Text = "Add PT to Keyed Tare Printout";
			// 
			// resetButton
			// 
			this.resetButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.resetButton.Location = new System.Drawing.Point( 208, 291 );
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size(88, 40);
			this.resetButton.TabIndex = 20;
			this.resetButton.Text = "Reset to Defaults";
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			// 
			// zeroBaseList
			// 
			this.zeroBaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.zeroBaseList.Location = new System.Drawing.Point( 208, 120 );
			this.zeroBaseList.Name = "zeroBaseList";
			this.zeroBaseList.Size = new System.Drawing.Size(184, 21);
			this.zeroBaseList.TabIndex = 15;
			this.zeroBaseList.SelectedIndexChanged += new System.EventHandler(this.zeroBaseList_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point( 208, 104 );
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(184, 16);
			this.label13.TabIndex = 14;
			this.label13.Text = "Zero Base";
			// 
			// agencyList
			// 
			this.agencyList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.agencyList.Location = new System.Drawing.Point( 8, 24 );
			this.agencyList.Name = "agencyList";
			this.agencyList.Size = new System.Drawing.Size(184, 21);
			this.agencyList.TabIndex = 1;
			this.agencyList.SelectedIndexChanged += new System.EventHandler(this.agencyList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 8, 8 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Agency";
			// 
			// rTare
			// 
			this.rTare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rTare.Location = new System.Drawing.Point( 8, 260 );
			this.rTare.Name = "rTare";
			this.rTare.Size = new System.Drawing.Size(184, 21);
			this.rTare.TabIndex = 23;
			this.rTare.SelectedIndexChanged += new System.EventHandler(this.rTare_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point( 8, 244 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(184, 16);
			this.label10.TabIndex = 22;
			this.label10.Text = "Round Pushbutton Tare";
			// 
			// IndustrialModeDataForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(402, 341);
			this.Controls.Add(this.rTare);
			this.Controls.Add(this.label10);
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
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IndustrialModeDataForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Industrial Mode Configuration";
			this.ResumeLayout( false );
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer-created components are disposed only on an explicit Dispose call, not from
			// a finalizer; components stays null when the designer adds none, hence the check, and
			// the base form is disposed in either case.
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
