// From 030_EVTADORRevolutionrev680v1/src/Scale/ScaleFormatMultiplierForm.cs (rev680.v1), namespace renamed.
// Taken from 022 rev1280.v305 (Scale/ScaleFormatMultiplierForm.cs), its namespace renamed to rev680.v1: the v1 ScaleFormatMultiplier (used by the scale wizard) shows it and no rev680 part holds it.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev682.v114.Scale
{
	/// <summary>
	/// Dialog listing unit pairs with the multiplier for one unit of each. It preselects the row
	/// matching the caller's units or multiplier and reports the chosen multiplier text, or it can
	/// compute one without being shown.
	/// </summary>
	public class ScaleFormatMultiplierForm : Form
	{
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.ColumnHeader ColumnHeader2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		internal ListViewEx lvwUnits;
		/// <summary>
		/// Holds the result: seeded from the caller, replaced by a lookup or by the selected row,
		/// and emptied on cancel.
		/// </summary>
		private string m_Multiplier = "";
		/// <summary>
		/// Primary and secondary unit names are compared against row labels without regard to case.
		/// </summary>
		private string m_PrimaryUnits = "";
		private string m_SecondaryUnits = "";

		/// <summary>
		/// Compared with == in GetMultiplier, so it matches only this exact capitalisation.
		/// </summary>
		private const string UNITS_NONE = "None";

		/// <summary>
		/// The unit and multiplier fields are stored before LoadUnits and SelectCurrentUnits run,
		/// because selection reads them. LoadUnits must come first because selection needs the rows
		/// to exist.
		/// </summary>
		public ScaleFormatMultiplierForm(string currentPriUnits, string currentSecUnits, string currentMult)
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			m_PrimaryUnits = currentPriUnits;
			m_SecondaryUnits = currentSecUnits;
			m_Multiplier = currentMult;
			LoadUnits();
			SelectCurrentUnits();
		}

		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list is set to ascending sorting, so row order does not follow the order in
		/// LoadUnits. OK and Cancel carry no DialogResult, so only their click handlers close the
		/// form.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwUnits = new ListViewEx();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//lvwUnits
			//
			this.lvwUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwUnits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1, this.ColumnHeader2 });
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
			//ColumnHeader1
			//
			this.ColumnHeader1.Text = "Units";
			this.ColumnHeader1.Width = 135;
			//
			//ColumnHeader2
			//
			this.ColumnHeader2.Text = "Multiplier";
			this.ColumnHeader2.Width = 105;
			//
			//btnCancel
			//
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(140, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 32);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			//
			//btnOK
			//
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(36, 368);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 32);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			//
			//ScaleFormatMultiplierForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(264, 406);
			this.Controls.Add(this.lvwUnits);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ScaleFormatMultiplierForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Multiplier";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds 24 rows, one for each direction of 12 unit pairs, with GetFormattedMultiplier's
		/// text in the second column. Each row is labelled "From -&gt; To", and the StartsWith and
		/// EndsWith matching depends on that label shape.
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
		/// Chooses a row in three steps. First it looks for the row whose label starts with the
		/// primary unit and ends with a space plus the secondary unit. Next it looks for a row
		/// found by the current multiplier in the Multiplier column, and last it takes the first
		/// row.
		/// </summary>
		private void SelectCurrentUnits()
		{
			bool blnFound = false;

			//Select the multiplier based on the priam and sec units
			for (int i = 0; i < lvwUnits.Items.Count; i++)
			{
				// Both sides are lower-cased, so "Pounds" and "Kilograms" match the label "pounds
				// -> kilograms". An empty primary unit matches the start of every label, so only
				// the ending decides.
				string sItemText = lvwUnits.Items[i].Text.ToLower().Trim();
				if (sItemText.StartsWith(m_PrimaryUnits.ToLower()) &&
					sItemText.EndsWith(" " + m_SecondaryUnits.ToLower()))
				{
					lvwUnits.Items[i].Selected = true;
					// Scrolls the chosen row into view when the list is longer than its window.
					lvwUnits.EnsureVisible(lvwUnits.Items[i].Index);
					blnFound = true;
					break;
				}
			}

			if (!blnFound)
			{
				//if we havent got a selected item, select the multiplier we have.
				if (m_Multiplier.Length > 0)
				{
					// Only tried when a multiplier was passed in. The search is asked for subitem
					// text, so the row is found by its formatted value.
					ListViewItem lvwItem = lvwUnits.FindItem(m_Multiplier, ListViewEx.SearchType.Text, ListViewEx.SearchLocation.SubItem);
					if (lvwItem != null)
					{
						lvwItem.Selected = true;
						lvwUnits.EnsureVisible(lvwItem.Index);
						blnFound = true;
					}
				}

				// LoadUnits always adds rows, so Items[0] exists here.
				if (!blnFound)
					//fallback to the first itemthing...
					lvwUnits.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Returns "1.0" when either unit is None or both units are equal. Otherwise the first row
		/// matching the units, as in SelectCurrentUnits, supplies its multiplier, and with no match
		/// the value passed to the constructor is returned unchanged.
		/// </summary>
		public string GetMultiplier()
		{
			if (m_PrimaryUnits == UNITS_NONE || m_SecondaryUnits == UNITS_NONE)
			{
				m_Multiplier = "1.0";
			}
			else if (m_PrimaryUnits != m_SecondaryUnits)
			{
				for (int i = 0; i < lvwUnits.Items.Count; i++)
				{
					string sItemText = lvwUnits.Items[i].Text.ToLower().Trim();
					if (sItemText.StartsWith(m_PrimaryUnits.ToLower()) &&
						sItemText.EndsWith(" " + m_SecondaryUnits.ToLower()))
					{
						m_Multiplier = lvwUnits.Items[i].SubItems[1].Text;
						break;
					}
				}
			}
			else
			{
				m_Multiplier = "1.0";
			}
			return m_Multiplier;
		}

		public string Multiplier
		{
			get { return m_Multiplier; }
			// The setter accepts a value only if it is found among the rows' multiplier text;
			// otherwise the stored multiplier stays as it was.
			set { FindMultiplier(value); }
		}

		private void AddListItem(ListView lvw, string Text, string SubItemText)
		{
			var item = lvw.Items.Add(Text);
			// The second column is SubItems[1], the index read by GetMultiplier and btnOK_Click.
			item.SubItems.Add(SubItemText);
		}

		private void FindMultiplier(string Value)
		{
			if (lvwUnits.FindItem(
			        Value, ListViewEx.SearchType.Text, ListViewEx.SearchLocation.SubItem) != null)
				m_Multiplier = Value;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With no row selected, OK acts as Cancel, so Show returns an empty string.
			if (lvwUnits.SelectedIndices.Count > 0)
			{
				// The text comes from the row, so the returned multiplier is the formatted string
				// with its group separators, e.g. 1,000.
				m_Multiplier = lvwUnits.SelectedItems[0].SubItems[1].Text;
				DialogResult = DialogResult.OK;
			}
			else
			{
				m_Multiplier = "";
				DialogResult = DialogResult.Cancel;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            // Emptied so that Multiplier reads as empty after a cancelled dialog.
            this.m_Multiplier = "";
			DialogResult = DialogResult.Cancel;
		}
	}
}
