// From 030_EVTADORRevolutionrev680v1/src/Stream/BitEditorControl.cs (taken there from 021 revcounterpart), namespace renamed to rev880.v302: the v3.02 StreamControl uses it and no rev880 part holds it.
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev880.v302.Stream
{
	/// <summary>
	/// Builds a bit-field token of up to eight bits. lvwBits lists 21 source bit items and
	/// lvwSelected holds the chosen ones in order, each with an optional inverse mark. picBits
	/// draws the eight cells. Insert raises InsertToken with text such as "&lt;B3,B-12&gt;".
	/// </summary>
	public class BitEditorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.PictureBox picBits;
		private System.Windows.Forms.ListView lvwBits;
		private System.Windows.Forms.ListView lvwSelected;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnInvert;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;

		/// <summary>
		/// The bit budget for one token. Add is disabled when the selected source item would push
		/// the total past this, and picBits is split into this many cells.
		/// </summary>
		private const int MAX_BITS = 8;

		/// <summary>
		/// A private class that holds data for each bit item.
		/// The data will be set to the selected item ListViewItem.tag property.
		/// </summary>
		private class BitItemData : ICloneable 
		{
			// The number of bits used for this bit item
			public int BitCount;
			// A description of the bit item
			public string Description;
			// The source index value where the data was copied from
			// (Used to find the corresponding selected item from the Bit Item list view)
			public int SourceIndex;
			
			/// <summary>
			/// Copies all three fields, so each selected row owns its own BitItemData. The move
			/// handlers also swap clones, so two rows never share one tag object.
			/// </summary>
			public object Clone()
			{
				return new BitItemData() {BitCount=this.BitCount,
											Description=this.Description,
											SourceIndex=this.SourceIndex};
			}
		}
		
		/// <summary>
		/// All bit items details are stored in the tag property for the ListViewItems
		///	Bit Items - Tag property will store a BitItemData object to store details of the bit item
		///	Selected Items - Tag property will store a copy of the BitItemData that was inserted from the original selected bit item.
		///						Also, the SourceIndex property is added to that copy to identify the original item index.
		///	This will allow moving the items up and down in the selected list.
		///  
		/// </summary>
		/// 
		public event InsertTokenEventHandler InsertToken;
		private System.Windows.Forms.Button btnBitsHelp;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Carries the finished token string to InsertToken subscribers.
		/// </summary>
		public class InsertTokenEventArgs : System.EventArgs
		{
			public readonly string bitToken;

			public InsertTokenEventArgs(string bitTokenstring)
			{
				bitToken = bitTokenstring;
			}
		}

		private System.ComponentModel.IContainer components;
		public delegate void InsertTokenEventHandler(object sender, InsertTokenEventArgs args);

		/// <summary>
		/// The help file path, read only by btnBitsHelp_Click.
		/// </summary>
		private string m_HelpPath;

		public BitEditorControl(string helpPath)
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); 
			LoadBits();
      m_HelpPath = helpPath;
		}

		protected virtual void OnInsertToken(InsertTokenEventArgs e)
		{
			if (InsertToken != null)
				InsertToken(this, e);
		}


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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lvwBits = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.lvwSelected = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnInvert = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.picBits = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnBitsHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
				//
				// lvwBits
				//
			this.lvwBits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2});
			this.lvwBits.Dock = System.Windows.Forms.DockStyle.Left;
			this.lvwBits.FullRowSelect = true;
			this.lvwBits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwBits.HideSelection = false;
			this.lvwBits.Location = new System.Drawing.Point(0, 0);
			this.lvwBits.MultiSelect = false;
			this.lvwBits.Name = "lvwBits";
			this.lvwBits.Size = new System.Drawing.Size(200, 264);
			this.lvwBits.TabIndex = 0;
			this.lvwBits.View = System.Windows.Forms.View.Details;
			this.lvwBits.ItemActivate += new System.EventHandler(this.lvwBits_ItemActivate);
			this.lvwBits.SelectedIndexChanged += new System.EventHandler(this.lvwBits_SelectedIndexChanged);
				//
				// columnHeader1
				//
			this.columnHeader1.Text = "Bit Item";
			this.columnHeader1.Width = 70;
				//
				// columnHeader2
				//
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 105;
				//
				// lvwSelected
				//
			this.lvwSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader3,
																						  this.columnHeader4});
			this.lvwSelected.FullRowSelect = true;
			this.lvwSelected.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwSelected.HideSelection = false;
			this.lvwSelected.Location = new System.Drawing.Point(204, 0);
			this.lvwSelected.MultiSelect = false;
			this.lvwSelected.Name = "lvwSelected";
			this.lvwSelected.Size = new System.Drawing.Size(236, 144);
			this.lvwSelected.TabIndex = 1;
			this.lvwSelected.View = System.Windows.Forms.View.Details;
			this.lvwSelected.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwSelected_MouseMove);
			this.lvwSelected.SelectedIndexChanged += new System.EventHandler(this.lvwSelected_SelectedIndexChanged);
				//
				// columnHeader3
				//
			this.columnHeader3.Text = "Selected Bits";
			this.columnHeader3.Width = 100;
				//
				// columnHeader4
				//
			this.columnHeader4.Text = "Inverse";
				//
				// btnInsert
				//
			this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom                | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInsert.Location = new System.Drawing.Point(342, 224);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(90, 30);
			this.btnInsert.TabIndex = 6;
			this.btnInsert.Text = "Insert";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
				//
				// btnRemove
				//
			this.btnRemove.Enabled = false;
			this.btnRemove.Font = new System.Drawing.Font("Marlett", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnRemove.Location = new System.Drawing.Point(208, 152);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(32, 24);
			this.btnRemove.TabIndex = 7;
			this.btnRemove.Text = "3";
			this.toolTip1.SetToolTip(this.btnRemove, "Remove");
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
				//
				// btnAdd
				//
			this.btnAdd.Enabled = false;
			this.btnAdd.Font = new System.Drawing.Font("Marlett", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnAdd.Location = new System.Drawing.Point(248, 152);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(32, 24);
			this.btnAdd.TabIndex = 8;
			this.btnAdd.Text = "4";
			this.toolTip1.SetToolTip(this.btnAdd, "Add");
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
				//
				// btnInvert
				//
			this.btnInvert.Enabled = false;
			this.btnInvert.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnInvert.Location = new System.Drawing.Point(328, 152);
			this.btnInvert.Name = "btnInvert";
			this.btnInvert.Size = new System.Drawing.Size(32, 24);
			this.btnInvert.TabIndex = 9;
			this.btnInvert.Text = "Inv";
			this.toolTip1.SetToolTip(this.btnInvert, "Invert Bit");
			this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
				//
				// btnMoveUp
				//
			this.btnMoveUp.Enabled = false;
			this.btnMoveUp.Font = new System.Drawing.Font("Marlett", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnMoveUp.Location = new System.Drawing.Point(364, 152);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(32, 24);
			this.btnMoveUp.TabIndex = 10;
			this.btnMoveUp.Text = "5";
			this.toolTip1.SetToolTip(this.btnMoveUp, "Move Up");
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
				//
				// btnMoveDown
				//
			this.btnMoveDown.Enabled = false;
			this.btnMoveDown.Font = new System.Drawing.Font("Marlett", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
			this.btnMoveDown.Location = new System.Drawing.Point(400, 152);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(32, 24);
			this.btnMoveDown.TabIndex = 11;
			this.btnMoveDown.Text = "6";
			this.toolTip1.SetToolTip(this.btnMoveDown, "Move Down");
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
				//
				// picBits
				//
			this.picBits.BackColor = System.Drawing.SystemColors.Window;
			this.picBits.Location = new System.Drawing.Point(208, 192);
			this.picBits.Name = "picBits";
			this.picBits.Size = new System.Drawing.Size(224, 24);
			this.picBits.TabIndex = 12;
			this.picBits.TabStop = false;
			this.picBits.Paint += new System.Windows.Forms.PaintEventHandler(this.picBits_Paint);
				//
				// btnBitsHelp
				//
      this.btnBitsHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBitsHelp.Location = new System.Drawing.Point(210, 224);
      this.btnBitsHelp.Name = "btnBitsHelp";
      this.btnBitsHelp.Size = new System.Drawing.Size(90, 30);
      this.btnBitsHelp.TabIndex = 13;
      this.btnBitsHelp.Text = "Help";
      this.btnBitsHelp.Visible = false;
      this.btnBitsHelp.Click += new System.EventHandler(this.btnBitsHelp_Click);
  				//
				// BitEditorControl
				//
			this.Controls.Add(this.btnBitsHelp);
			this.Controls.Add(this.picBits);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnInvert);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.lvwSelected);
			this.Controls.Add(this.lvwBits);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "BitEditorControl";
			this.Size = new System.Drawing.Size(440, 264);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills the source list with B0 to B20. The list is cleared first, so each item's Index
		/// equals i, and that becomes its SourceIndex. Widths: B0 to B10 take one bit, B11 to B16
		/// take two, B17 to B20 take three. For example, B13 fills two cells.
		/// </summary>
		private void LoadBits()
		{
			// Data Bits
			lvwBits.Items.Clear();
			for(int i=0; i<21; i++)
			{
				ListViewItem item = lvwBits.Items.Add("B" + i.ToString());
				string desc = GetDescription(i);
				item.SubItems.Add(desc);
				BitItemData data = new BitItemData();
				data.Description = desc;
				data.SourceIndex = item.Index;
				if (i<=10)
					data.BitCount = 1;
				else if (i>10 && i<=16)
					data.BitCount = 2;
				else
					data.BitCount = 3;
				item.Tag = data;
			}
		}

		/// <summary>
		/// Returns the description for indexes 0 to 20 and an empty string for any other.
		/// lvwSelected_MouseMove treats an empty description as "no tooltip".
		/// </summary>
		private string GetDescription(int Index)
		{
			switch (Index)
			{
				case 0:
					return "Always Zero (0)";
				case 1:
					return "Always One (1)";
				case 2:
					return "Even Parity";
				case 3:
					return "Net Mode";
				case 4:
					return "Center of Zero";
				case 5:
					return "Standstill";
				case 6:
					return "Gross Negative";
				case 7:
					return "Out of Range";
				case 8:
					return "Secondary / Tertiary Units";
				case 9:
					return "Tare in System";
				case 10:
					return "Keyed Tare";
				case 11:
					return "Mode (G, T, N)";
				case 12:
					return "Units (P, S, T)";
				case 13:
					return "Current Count-by";
				case 14:
					return "Primary Count-by";
				case 15:
					return "Secondary Count-by";
				case 16:
					return "Tertiary Count-by";
				case 17:
					return "Current Decimal Point";
				case 18:
					return "Primary Decimal Point";
				case 19:
					return "Secondary Decimal Point";
				case 20:
					return "Tertiary Decimal Point";
				default:
					return "";
				}
		
		}

		/// <summary>
		/// Draws an eight-cell grid, then one digit per bit of every selected row, filling cells
		/// from the left. Rows that are not selected draw a black 0. The selected row draws 1, in
		/// blue when inverted and red otherwise. Example: rows B3 (one bit) then B12 (two bits)
		/// fill cells 0, 1 and 2.
		/// </summary>
		private void picBits_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Integer division. With the designer width of 224, each cell is 224 / 8 = 28 pixels
			// wide.
			int PixelWidth = picBits.Width / MAX_BITS;
			
			Rectangle rect;

			// Draw the grid.
			// Draw external box
			rect = new Rectangle(0, 0, picBits.Width-1, picBits.Height-1);
			e.Graphics.DrawRectangle(SystemPens.Highlight, rect);

			// Draw interior lines
			for(int i=PixelWidth; i<picBits.Width; i+=PixelWidth)
				e.Graphics.DrawLine(SystemPens.Highlight, i,0,
							i, picBits.Height);

			// Draw selected character bits
			if (lvwSelected.Items.Count > 0)
			{
				// Create a normal font and size for bullet drawing.
				Font myFont = new Font("Tahoma",12, FontStyle.Bold);
				Size bulletSize = new Size(PixelWidth, picBits.Height);

				// Create a StringFormat parameter to align bullet in center of box.
				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Center;
				strFormat.LineAlignment = StringAlignment.Center;

				// index runs across all rows, so each row's cells start where the previous row's
				// cells ended.
				int index = 0;
				for(int i=0; i<lvwSelected.Items.Count; i++)
				{
					// Handle the number of bits used for this item at the current selected row.
					for(int idx=0; idx < ((BitItemData)lvwSelected.Items[i].Tag).BitCount; idx++)
					{
						// Now, draw a bullet.
						Point point = new Point(PixelWidth * index, 0);
						rect = new Rectangle(point, bulletSize);
						if (lvwSelected.Items[i].Selected == false)
						{
							e.Graphics.DrawString("0", myFont, Brushes.Black, rect, strFormat);
						}
						else
						{
							// The Inverse column holds either "Inverse" or an empty string. Any
							// text in it counts as inverted.
							if (lvwSelected.Items[i].SubItems[1].Text.Length > 0)
							{
								// Inverse bit
								e.Graphics.DrawString("1", myFont, Brushes.Blue, rect, strFormat);
							}
							else
							{
								e.Graphics.DrawString("1", myFont, Brushes.Red, rect, strFormat);
							}
						}	
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Each row's text after its leading "B" is prefixed with "B", or with "B-" when inverted,
		/// and the rows are joined with commas in list order. Example: rows B3 and an inverted B12
		/// give "&lt;B3,B-12&gt;". With no rows, nothing is raised.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			if (lvwSelected.Items.Count > 0)
			{
				StringBuilder sb = new StringBuilder(100);
				sb.Append("<");
				
				foreach(ListViewItem item in lvwSelected.Items)
				{
					if (item.SubItems[1].Text != "")
					{// Inverse bit found
						sb.Append("B-" + item.Text.Substring(1));
					}
					else
					{
						sb.Append("B" + item.Text.Substring(1));
					}
					sb.Append(",");
				}
				// The list is non-empty here, so the string always ends in a comma. That last
				// character is cut off before the closing ">" is added.
				string token = sb.ToString().Substring(0, sb.Length-1) + ">";
				OnInsertToken(new InsertTokenEventArgs(token));
			}
		}

		/// <summary>
		/// After the selected row is removed, the first remaining row is selected, which runs
		/// lvwSelected_SelectedIndexChanged. The bit total is then recounted from the remaining
		/// rows' tags to decide whether Add is enabled.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (lvwSelected.SelectedItems.Count > 0 && lvwSelected.SelectedItems[0] != null)
			{
				lvwSelected.Items.Remove(lvwSelected.SelectedItems[0]);
				if (lvwSelected.Items.Count > 0)
				{
					lvwSelected.Items[0].Selected = true;
				}
			}
			// Reset the buttons
			int numBits = 0;
			foreach(ListViewItem item in lvwSelected.Items)
			{
				numBits += ((BitItemData)item.Tag).BitCount;
			}
			// Here Add stays enabled only if the selected source item still fits in the eight bits.
			btnAdd.Enabled = ((lvwBits.SelectedItems.Count > 0 && numBits + ((BitItemData)lvwBits.SelectedItems[0].Tag).BitCount <= MAX_BITS) ? true : false);
			btnRemove.Enabled = (lvwSelected.SelectedItems.Count > 0) ? true : false;
			btnMoveUp.Enabled = false;
			btnMoveDown.Enabled = (lvwSelected.SelectedItems.Count > 1) ? true : false;
			btnInvert.Enabled = (lvwSelected.SelectedItems.Count > 0) ? true : false;
			picBits.Refresh();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (lvwBits.SelectedItems.Count > 0 && lvwBits.SelectedItems[0] != null)
			{
				ListViewItem item = lvwSelected.Items.Add(lvwBits.SelectedItems[0].Text);
				// The new row gets a clone of the source tag, so its SourceIndex still points back
				// to the source item. An empty inverse column is added after it.
				item.Tag = ((BitItemData)lvwBits.SelectedItems[0].Tag).Clone();
				item.SubItems.Add("");
				
				// Reset the buttons
				int numBits = 0;
				foreach(ListViewItem listitem in lvwSelected.Items)
				{
					numBits += ((BitItemData)listitem.Tag).BitCount;
				}
				// Add stays enabled only if another copy of the same source item still fits.
				// Example: after a third two-bit row, 6 + 2 = 8 keeps Add on. After the fourth, 8
				// + 2 = 10 turns it off.
				btnAdd.Enabled = (numBits + ((BitItemData)lvwBits.SelectedItems[0].Tag).BitCount <= MAX_BITS) ? true : false;
				btnRemove.Enabled = (lvwSelected.SelectedItems.Count > 0) ? true : false;
				picBits.Refresh();
			}
		}

		/// <summary>
		/// Switches the inverse column between an empty string and "Inverse". That text is the only
		/// inverse flag, read by the paint and Insert code.
		/// </summary>
		private void btnInvert_Click(object sender, System.EventArgs e)
		{
			if (lvwSelected.SelectedItems.Count > 0 && lvwSelected.SelectedItems[0] != null)
			{
				if (lvwSelected.SelectedItems[0].SubItems[1].Text.Length != 0)
				{
					lvwSelected.SelectedItems[0].SubItems[1].Text = "";
				}
				else
				{
					lvwSelected.SelectedItems[0].SubItems[1].Text = "Inverse";
				}
				picBits.Refresh();
			}
		}

		/// <summary>
		/// Swaps the text, tag and inverse column of the selected row with the row above it. It
		/// then selects the upper row, so the selection follows the moved content. The tag is
		/// cloned before it is overwritten, so no data is lost in the swap.
		/// </summary>
		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			if (lvwSelected.SelectedItems.Count > 0)
			{
				int itemIndex = lvwSelected.SelectedItems[0].Index-1;
				if (lvwSelected.Items[itemIndex] != null)
				{
					string text = lvwSelected.SelectedItems[0].Text;
					BitItemData sourceData = (BitItemData)((BitItemData)lvwSelected.SelectedItems[0].Tag).Clone();
					string inverse = lvwSelected.SelectedItems[0].SubItems[1].Text;
					lvwSelected.SelectedItems[0].Text = lvwSelected.Items[itemIndex].Text;
					lvwSelected.SelectedItems[0].Tag = ((BitItemData)lvwSelected.Items[itemIndex].Tag).Clone();
					lvwSelected.SelectedItems[0].SubItems[1].Text = lvwSelected.Items[itemIndex].SubItems[1].Text;
					lvwSelected.Items[itemIndex].Text = text;
					lvwSelected.Items[itemIndex].Tag = sourceData;
					lvwSelected.Items[itemIndex].SubItems[1].Text = inverse;
					lvwSelected.Items[itemIndex].Selected = true;
				}
				// Reset the buttons
				btnMoveUp.Enabled = (lvwSelected.SelectedItems[0].Index != 0);
				btnMoveDown.Enabled = (lvwSelected.SelectedItems[0].Index != lvwSelected.Items.Count );
				btnInvert.Enabled = (lvwSelected.SelectedItems.Count > 0) ? true : false;
			}
			picBits.Refresh();
		}

		/// <summary>
		/// Does the same swap with the row below, then selects that lower row.
		/// </summary>
		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			if (lvwSelected.SelectedItems.Count > 0)
			{
				int itemIndex = lvwSelected.SelectedItems[0].Index+1;
				if (lvwSelected.Items[itemIndex] != null)
				{
					string text = lvwSelected.SelectedItems[0].Text;
					BitItemData sourceData = (BitItemData)((BitItemData)lvwSelected.SelectedItems[0].Tag).Clone();
					string inverse = lvwSelected.SelectedItems[0].SubItems[1].Text;
					lvwSelected.SelectedItems[0].Text = lvwSelected.Items[itemIndex].Text;
					lvwSelected.SelectedItems[0].Tag = ((BitItemData)lvwSelected.Items[itemIndex].Tag).Clone();
					lvwSelected.SelectedItems[0].SubItems[1].Text = lvwSelected.Items[itemIndex].SubItems[1].Text;
					lvwSelected.Items[itemIndex].Text = text;
					lvwSelected.Items[itemIndex].Tag = sourceData;
					lvwSelected.Items[itemIndex].SubItems[1].Text = inverse;
					lvwSelected.Items[itemIndex].Selected = true;
				}
				// Reset the buttons
				btnMoveUp.Enabled = (lvwSelected.SelectedItems[0].Index != 0);
				btnMoveDown.Enabled = (lvwSelected.SelectedItems[0].Index != lvwSelected.Items.Count-1);
				btnInvert.Enabled = (lvwSelected.SelectedItems.Count > 0) ? true : false;
			}
			picBits.Refresh();
		}

		/// <summary>
		/// Selecting a row also selects its source item in lvwBits through SourceIndex and scrolls
		/// to it. That runs lvwBits_SelectedIndexChanged, which updates Add. The move buttons
		/// follow the row's position: the first row cannot move up and the last cannot move down.
		/// </summary>
		private void lvwSelected_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvwSelected.SelectedItems.Count > 0)
			{
				int index = ((BitItemData)lvwSelected.SelectedItems[0].Tag).SourceIndex;
				lvwBits.Items[index].Selected = true;
				lvwBits.EnsureVisible(index);
				btnRemove.Enabled = true;
				btnMoveUp.Enabled = (lvwSelected.SelectedItems[0].Index != 0);
				btnMoveDown.Enabled = (lvwSelected.SelectedItems[0].Index != lvwSelected.Items.Count-1);
				btnInvert.Enabled = (lvwSelected.SelectedItems.Count>0) ? true : false;
			}
			picBits.Refresh();
		}

		/// <summary>
		/// Add is enabled only if the selected source item fits in what is left of the eight bits.
		/// With no selected rows, any item fits, since the widest takes three bits.
		/// </summary>
		private void lvwBits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvwBits.SelectedItems.Count > 0)
			{
				if (lvwSelected.Items.Count == 0)
				{
					btnAdd.Enabled = true;
					return;
				}
				int numBits = 0;
				foreach(ListViewItem item in lvwSelected.Items)
				{
					numBits += ((BitItemData)item.Tag).BitCount;
				}
				btnAdd.Enabled = (numBits + ((BitItemData)lvwBits.SelectedItems[0].Tag).BitCount <= MAX_BITS) ? true : false;
			}
			else
				btnAdd.Enabled = false;
		}

		/// <summary>
		/// Activating a source item adds it exactly as the Add button does, but only while Add is
		/// enabled, so the bit budget still applies.
		/// </summary>
		private void lvwBits_ItemActivate(object sender, System.EventArgs e)
		{
			if (btnAdd.Enabled)
			{
				btnAdd_Click(null, new EventArgs());
			}
		}

    /// <summary>
    /// Shows the description of the row under the mouse as the tooltip. It is set only when the
    /// text differs from the current tooltip, so it is not reset on every mouse move. A row with no
    /// description, or no row at all, clears the tooltip.
    /// </summary>
    private void lvwSelected_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      ListViewItem item = lvwSelected.GetItemAt(e.X, e.Y);
      if (item != null)
      {
        if (((BitItemData)item.Tag).Description != "")
        {
          // Show the tooltip
          if (((BitItemData)item.Tag).Description != toolTip1.GetToolTip(lvwSelected))
          {
            toolTip1.SetToolTip(lvwSelected, ((BitItemData)item.Tag).Description);
          }
        }
        else
        {
          // No description, remove tooltip
          this.toolTip1.SetToolTip(lvwSelected, "");
        }
      }
      else
      {
        this.toolTip1.SetToolTip(lvwSelected, "");
      }
    }

    /// <summary>
    /// Opens the "set_up_bit_fields.htm" topic in the help file at m_HelpPath. Any exception is
    /// traced and swallowed, so a failed help call does not escape the click handler.
    /// </summary>
    private void btnBitsHelp_Click(object sender, System.EventArgs e)
		{
      try
      {
        Help.ShowHelp(this, m_HelpPath,
          HelpNavigator.Topic, "set_up_bit_fields.htm");
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }
    }

	}
}
