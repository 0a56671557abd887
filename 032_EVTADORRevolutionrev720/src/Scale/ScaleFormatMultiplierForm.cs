// From 033_EVTADORRevolutionrev820v314/src/Scale/ScaleFormatMultiplierForm.cs, namespace renamed.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace EVTADOR.Revolution.rev720.Scale
{
	/// <summary>
	/// Selection list for calculated multipliers.
	/// </summary>
	public class ScaleFormatMultiplierForm : System.Windows.Forms.Form
	{
		#region Class State Variables

		/// <summary>
		/// Holds the multiplier text the dialog reports. The constructor seeds it, and OK, Cancel,
		/// GetMultiplier and the Multiplier setter each overwrite it, so its value depends on which
		/// of these ran last.
		/// </summary>
		private string m_Multiplier = "";
		/// <summary>
		/// Matched case-insensitively against row text: the row text must begin with this name. It
		/// is not trimmed, so a leading space in it stops any row from matching.
		/// </summary>
		private string m_PrimaryUnits = "";
		/// <summary>
		/// Matched against the last word of a row: the lowered row text must end with a space
		/// followed by this name.
		/// </summary>
		private string m_SecondaryUnits = "";

		#endregion
		#region Indicator Dependant Constants
		
		/// <summary>
		/// Compared with plain equality in GetMultiplier, so the match is case-sensitive and "none"
		/// would not count.
		/// </summary>
		private const string UNITS_NONE = "None";

		#endregion

		#region Windows Designer Code
		/// <summary>
		/// Sorted ascending, so rows appear alphabetically rather than in the order LoadUnits adds
		/// them. Column 1 (SubItems[1]) holds the multiplier text that OK and GetMultiplier read.
		/// </summary>
		internal EVTADOR.Revolution.Library.ListViewEx lvwUnits;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.ColumnHeader ColumnHeader2;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;
		#endregion

		public ScaleFormatMultiplierForm(string currentPriUnits, string currentSecUnits, string currentMult)
		{

			// Must run first, because LoadUnits and the selection step write into lvwUnits, which
			// this call creates.
			InitializeComponent();

			// Retain current settings
			m_PrimaryUnits = currentPriUnits;
			m_SecondaryUnits = currentSecUnits;
			m_Multiplier = currentMult;

            // The list must be filled before selection runs, and the unit fields must already be
            // set because selection matches against them.
            LoadUnits();
			// Select Current item
			SelectCurrentUnits();
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvwUnits = new EVTADOR.Revolution.Library.ListViewEx();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvwUnits
            // 
            this.lvwUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwUnits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader2});
            this.lvwUnits.FullRowSelect = true;
            this.lvwUnits.GridLines = true;
            this.lvwUnits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwUnits.Location = new System.Drawing.Point(0, -1);
            this.lvwUnits.MultiSelect = false;
            this.lvwUnits.Name = "lvwUnits";
            this.lvwUnits.Size = new System.Drawing.Size(264, 361);
            this.lvwUnits.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwUnits.TabIndex = 3;
            this.lvwUnits.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "Units";
            this.ColumnHeader1.Width = 135;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "Multiplier";
            this.ColumnHeader2.Width = 105;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(140, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(36, 368);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ScaleFormatMultiplierForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(264, 406);
            this.Controls.Add(this.lvwUnits);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ScaleFormatMultiplierForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Multiplier";
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Adds each unit pair in both directions, 24 rows in all. Each row text has the form "From
		/// -&gt; To", which the StartsWith/EndsWith matching depends on. For example, "Grams -&gt;
		/// Grains" starts with "grams" and ends with " grains". The second column is whatever
		/// string GetFormattedMultiplier returns for that pair.
		/// </summary>
		private void LoadUnits()
		{
			AddListItem(lvwUnits, "Kilograms -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Pounds));
			AddListItem(lvwUnits, "Pounds -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Kilograms));

			AddListItem(lvwUnits, "Kilograms -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.ShortTons));
			AddListItem(lvwUnits, "Short Tons -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.Kilograms));

			AddListItem(lvwUnits, "Kilograms -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Grams));
			AddListItem(lvwUnits, "Grams -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Kilograms));

			AddListItem(lvwUnits, "Kilograms -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Ounces));
			AddListItem(lvwUnits, "Ounces -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Kilograms));

			AddListItem(lvwUnits, "Pounds -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Ounces));
			AddListItem(lvwUnits, "Ounces -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Pounds));

			AddListItem(lvwUnits, "Pounds -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Grams));
			AddListItem(lvwUnits, "Grams -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Pounds));

			AddListItem(lvwUnits, "Pounds -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.ShortTons));
			AddListItem(lvwUnits, "Short Tons -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.Pounds));

			AddListItem(lvwUnits, "Grams -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Grains));
			AddListItem(lvwUnits, "Grains -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Grams));

			AddListItem(lvwUnits, "Grams -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Ounces));
			AddListItem(lvwUnits, "Ounces -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Grams));

			AddListItem(lvwUnits, "Ounces -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Grains));
			AddListItem(lvwUnits, "Grains -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Ounces));
			AddListItem(lvwUnits, "Kilograms -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Grains));
			AddListItem(lvwUnits, "Grains -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Kilograms));

			AddListItem(lvwUnits, "Pounds -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Grains));
			AddListItem(lvwUnits, "Grains -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Pounds));
		}

		/// <summary>
		/// Picks the starting row in three tiers: the row for the current unit pair, then a row
		/// found by the current multiplier text, then the first row. Because it breaks on the first
		/// match, a tie goes to the alphabetically earliest row.
		/// </summary>
		private void SelectCurrentUnits()
		{
			bool found = false;
			string compString;
			for (int I = 0; I < lvwUnits.Items.Count; I++)
			{
				// Only the row text is trimmed; the stored unit names are lowered but not trimmed.
				compString = lvwUnits.Items[I].Text.ToLower().Trim();
				// Matching is case-insensitive on the item text. For example, "Pounds" and
				// "Kilograms" match "pounds -> kilograms".
				if (compString.StartsWith(m_PrimaryUnits.ToLower()) && compString.EndsWith(" " + m_SecondaryUnits.ToLower()))
				{
					lvwUnits.Items[I].Selected = true;
					// Scrolls the chosen row into view, since the list may be taller than the
					// visible area.
					lvwUnits.EnsureVisible(lvwUnits.Items[I].Index);
					found = true;
					break;
				}
			}

			// Something not found
			if (!found)
			{
				// An empty multiplier skips the text search and goes straight to the first-row
				// default.
				if (m_Multiplier.Length > 0)
				{
                    // Falls back to the current multiplier text when the unit pair has no row.
                    System.Windows.Forms.ListViewItem foundItem = lvwUnits.FindItem(m_Multiplier, EVTADOR.Revolution.Library.ListViewEx.SearchType.FirstDataCellContaining, EVTADOR.Revolution.Library.ListViewEx.SearchLocation.Below);
					if (foundItem != null)
					{
						foundItem.Selected = true;
						lvwUnits.EnsureVisible(foundItem.Index);
						found = true;
					}
				}

				if (!found)
				{
					// The list is sorted ascending by text, so this is the first row
					// alphabetically, not the first one added. LoadUnits guarantees the list is
					// never empty here.
					lvwUnits.Items[0].Selected = true;
				}
			}
		}

		/// <summary>
		/// Gets the multiplier for the current primary and secondary units
		/// </summary>
		/// <returns></returns>
		public string GetMultiplier()
		{
			// No units, multiplier is 1-1.
			if ((m_PrimaryUnits == UNITS_NONE) || m_SecondaryUnits == UNITS_NONE)
			{
				// The "None" check runs before the equality check, so a "None" on either side
				// gives "1.0" whatever the other unit is.
				m_Multiplier = "1.0";
			}
			else if (m_PrimaryUnits != m_SecondaryUnits)
			{
				// Works from the stored unit names, not from the row the user picked. When the
				// pair has a row, that row's multiplier replaces any value OK stored. Equal units,
				// for example "Pounds" and "Pounds", skip the search and give "1.0".
				string compString;
				for (int I = 0; I < lvwUnits.Items.Count; I++)
				{
					compString = lvwUnits.Items[I].Text.ToLower().Trim();
					if (compString.StartsWith(m_PrimaryUnits.ToLower()) && compString.EndsWith(" " + m_SecondaryUnits.ToLower()))
					{
						// When no row matches, m_Multiplier keeps the value passed to the
						// constructor.
						m_Multiplier = lvwUnits.Items[I].SubItems[1].Text;
						break;
					}
				}
			}
			else
				m_Multiplier = "1.0";

			// The result is also stored, so the Multiplier getter returns the same text
			// afterwards.
			return m_Multiplier;
		}

		/// <summary>
		/// Adds an item with one sub item to the list
		/// </summary>
		private void AddListItem(ListView lvw, string Text, string SubItemText)
		{
			// Items.Add returns the new item, whose SubItems[0] is its own text, so the added sub
			// item lands at index 1. That is the index OK and GetMultiplier read.
			lvw.Items.Add(Text).SubItems.Add(SubItemText);
		}

		/// <summary>
		/// Stores the passed Value itself, not the matching cell's text, and leaves the field
		/// unchanged when FindItem returns null.
		/// </summary>
		private void FindMultiplier(string Value)
		{
			if (lvwUnits.FindItem(Value, EVTADOR.Revolution.Library.ListViewEx.SearchType.FirstDataCellContaining, EVTADOR.Revolution.Library.ListViewEx.SearchLocation.Below) != null)
			{
				m_Multiplier = Value;
			}
		}

		#region -----===== Event handlers =====-----

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// OK with nothing selected behaves like Cancel and returns an empty multiplier.
			if (lvwUnits.SelectedIndices.Count > 0)
			{
				// MultiSelect is off, so SelectedItems[0] is the only selected row.
				m_Multiplier = lvwUnits.SelectedItems[0].SubItems[1].Text;
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				m_Multiplier = "";
				this.DialogResult = DialogResult.Cancel;
			}
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// An empty multiplier is how callers reading Multiplier can tell the dialog was
			// cancelled.
			m_Multiplier = "";

			this.DialogResult = DialogResult.Cancel;
		}
		#endregion

		public string Multiplier
		{
			// Returns "" after Cancel, or after OK with no row selected.
			get { return m_Multiplier; }
			// The new value is kept only if some list item contains it; otherwise the current
			// multiplier stays.
			set { FindMultiplier(value); }
		}
	}
}
