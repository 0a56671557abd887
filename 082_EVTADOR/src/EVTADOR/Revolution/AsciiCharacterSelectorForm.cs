/*
 * Builds a read-only chart of the 128 ASCII codes once, in the constructor, as a four-column
 * details list. Nothing is selected or returned to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Tools, ASCII Chart: the 128 ASCII codes in decimal and hexadecimal with their character
	/// (control codes by name and as the ^ key the monitor macros use). Modeless; the caller positions it.
	/// </summary>
	public class AsciiCharacterSelectorForm : System.Windows.Forms.Form {

		private static readonly string[] CONTROL_NAMES = {
			"NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
			"DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US" };

		#region Windows Form Designer generated code

		public AsciiCharacterSelectorForm() {
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			LoadChart();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;
		internal ListView lvwChart;
		internal ColumnHeader colDecimal;
		internal ColumnHeader colHex;
		internal ColumnHeader colCharacter;
		internal ColumnHeader colKey;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.lvwChart = new System.Windows.Forms.ListView();
			this.colDecimal = new System.Windows.Forms.ColumnHeader();
			this.colHex = new System.Windows.Forms.ColumnHeader();
			this.colCharacter = new System.Windows.Forms.ColumnHeader();
			this.colKey = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvwChart
			// 
			this.lvwChart.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.colDecimal, this.colHex, this.colCharacter, this.colKey});
			this.lvwChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwChart.FullRowSelect = true;
			this.lvwChart.GridLines = true;
			this.lvwChart.HideSelection = false;
			this.lvwChart.MultiSelect = false;
			this.lvwChart.Name = "lvwChart";
			this.lvwChart.TabIndex = 0;
			this.lvwChart.View = System.Windows.Forms.View.Details;
			// 
			// colDecimal
			// 
			this.colDecimal.Text = "Dec";
			this.colDecimal.Width = 50;
			// 
			// colHex
			// 
			this.colHex.Text = "Hex";
			this.colHex.Width = 50;
			// 
			// colCharacter
			// 
			this.colCharacter.Text = "Char";
			this.colCharacter.Width = 60;
			// 
			// colKey
			// 
			this.colKey.Text = "Key";
			this.colKey.Width = 50;
			// 
			// AsciiCharacterSelectorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(240, 400);
			this.Controls.Add(this.lvwChart);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "AsciiCharacterSelectorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ASCII Chart";
			this.ResumeLayout(false);
		}

		#endregion

		private void LoadChart() {
			lvwChart.BeginUpdate();
			// Three cases: codes 0 to 31 take their control name and a caret key, 32 and 127 get a
			// name, and the rest show the character itself.
			for (int code = 0; code < 128; code++) {
				string character;
				string key = string.Empty;
				if (code < CONTROL_NAMES.Length) {
					character = CONTROL_NAMES[code];
					// The key adds the code to '@', so code 13 gives 64 + 13 = 77, 'M', and the
					// key "^M"; code 0 gives "^@".
					key = "^" + (char)('@' + code);
				}
				else if (code == 32)
					character = "SP";
				else if (code == 127)
					character = "DEL";
				else
					character = ((char)code).ToString();
				// X2 always gives two hex digits, so 13 shows as "0D" and 127 as "7F".
				lvwChart.Items.Add(new ListViewItem(new string[] { code.ToString(), code.ToString("X2"), character, key }));
			}
			// BeginUpdate and EndUpdate wrap all 128 adds, so the list redraws once instead of
			// after every item.
			lvwChart.EndUpdate();
		}
	}
}
