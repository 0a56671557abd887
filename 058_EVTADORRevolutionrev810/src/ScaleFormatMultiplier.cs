/*
 * Offers a dialog listing pairs of weight units with the multiplier that turns one unit of the
 * first into the second, plus static helpers that compute those multipliers.
 * ScaleFormatMultiplier.Show and Calculate both build ScaleFormatMultiplierForm from the current
 * primary units, secondary units and multiplier. The form fills its list through
 * GetFormattedMultiplier, which calls ConvertWeight, and then preselects the row matching the
 * units. Show returns the chosen row's multiplier text when the user presses OK, while Calculate
 * never shows the form and has GetMultiplier look up the row for the given units. Multipliers
 * travel as formatted strings, not numbers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Summary description for ScaleFormatMultiplierForm.
	/// </summary>
	public class ScaleFormatMultiplierForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the multiplier passed in, then the one chosen or looked up; an empty string after
		/// Cancel, or after OK with nothing selected.
		/// </summary>
		private string m_Multiplier = "";
		private string m_PrimaryUnits = "";
		private string m_SecondaryUnits = "";

		internal EVTADOR.Revolution.Library.ListViewEx lvwUnits;
		internal ColumnHeader ColumnHeader1;
		internal ColumnHeader ColumnHeader2;
		internal Button btnCancel;
		internal Button btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// A unit of this name on either side makes GetMultiplier return "1.0" without a lookup.
		/// </summary>
		private const string UNITS_NONE = "None";

		public ScaleFormatMultiplierForm(string currentPriUnits, string currentSecUnits, string currentMult)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// LoadUnits must run before SelectCurrentUnits, which searches the rows it adds using
			// these three stored values.
			m_PrimaryUnits = currentPriUnits;
			m_SecondaryUnits = currentSecUnits;
			m_Multiplier = currentMult;

			// Load the units to select from
			LoadUnits();

			// Select the initially selected units
			SelectCurrentUnits();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			lvwUnits = new EVTADOR.Revolution.Library.ListViewEx();
			ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			SuspendLayout();
			// 
			// lvwUnits
			// 
			lvwUnits.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			lvwUnits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				  this.ColumnHeader1,
																				  this.ColumnHeader2});
			lvwUnits.FullRowSelect = true;
			lvwUnits.GridLines = true;
			lvwUnits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			lvwUnits.Location = new System.Drawing.Point(0, -1);
			lvwUnits.MultiSelect = false;
			lvwUnits.Name = "lvwUnits";
			lvwUnits.Size = new System.Drawing.Size(264, 361);
			lvwUnits.Sorting = System.Windows.Forms.SortOrder.Ascending;
			lvwUnits.TabIndex = 3;
			lvwUnits.View = System.Windows.Forms.View.Details;
			// 
			// ColumnHeader1
			// 
			ColumnHeader1.Text = "Units";
			ColumnHeader1.Width = 135;
			// 
			// ColumnHeader2
			// 
			ColumnHeader2.Text = "Multiplier";
			ColumnHeader2.Width = 105;
			// 
			// btnCancel
			// 
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnCancel.Location = new System.Drawing.Point(140, 368);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(88, 32);
			btnCancel.TabIndex = 5;
			btnCancel.Text = "&Cancel";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// btnOK
			// 
			btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			btnOK.Location = new System.Drawing.Point(36, 368);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(88, 32);
			btnOK.TabIndex = 4;
			btnOK.Text = "&OK";
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// ScaleFormatMultiplierForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			ClientSize = new System.Drawing.Size(264, 406);
			Controls.Add(lvwUnits);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Font = new System.Drawing.Font("Tahoma", 8.25F);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			Name = "ScaleFormatMultiplierForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Select Multiplier";
			ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Row names must keep the form "From -&gt; To", because SelectCurrentUnits and
		/// GetMultiplier match them by prefix and suffix. Example: Kilograms -&gt; Pounds is 1 /
		/// 0.001 * 0.002204621 = 2.204621, shown with N5 as 2.20462.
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

		private void SelectCurrentUnits()
		{
			// First select the matching primary and secondary units
			bool FoundPrimSec = false;

			for (int i=0; i<lvwUnits.Items.Count; i++)
			{
				// Matching ignores case: primary "Kilograms" and secondary "Pounds" select
				// "kilograms -> pounds". The leading space in the suffix test stops secondary
				// "Grams" from also matching rows ending in "Kilograms".
				string Text = lvwUnits.Items[i].Text.ToLower().Trim();

				if (Text.StartsWith(m_PrimaryUnits.ToLower()) && Text.EndsWith(" " + m_SecondaryUnits.ToLower()))
				{
					lvwUnits.Items[i].Selected = true;
					lvwUnits.EnsureVisible(lvwUnits.Items[i].Index);
					FoundPrimSec = true;
					break;
				}
			}
			

			// If not found then see if we can find the specified multiplier
			if (!FoundPrimSec)
			{
				// Now try and find the multiplier
				if (m_Multiplier.Length > 0)
				{
					// Falls back to the row whose multiplier column equals the stored text
					// exactly, so it must match the list's formatting, e.g. "2.20462" rather than
					// "2.204621".
					System.Windows.Forms.ListViewItem lvi = lvwUnits.FindItem(m_Multiplier, ListViewEx.SearchType.ExactMatch, ListViewEx.SearchLocation.SubItems);
					if (lvi != null)
					{
						lvi.Selected = true;
						lvwUnits.EnsureVisible(lvi.Index);
						FoundPrimSec = true;
					}
				}

				// Still not there then select first item...
				if (!FoundPrimSec)
					lvwUnits.Items[0].Selected = true;
			}
		}

		public string GetMultiplier()
		{
			// Equal units, or "None" on either side, yield "1.0"; otherwise the value comes from
			// the matching row. If no row matches, the multiplier given to the constructor is
			// returned unchanged.
			if (m_PrimaryUnits == UNITS_NONE || m_SecondaryUnits == UNITS_NONE)
			{
				m_Multiplier = "1.0";
			}
			else if (m_PrimaryUnits != m_SecondaryUnits)
			{
				for (int i=0; i<lvwUnits.Items.Count; i++)
				{
					string Text = lvwUnits.Items[i].Text.ToLower().Trim();

					if (Text.StartsWith(m_PrimaryUnits.ToLower()) && Text.EndsWith(" " + m_SecondaryUnits.ToLower()))
					{
						// Column 1 holds the formatted multiplier, e.g. "2.20462" for Kilograms ->
						// Pounds.
						m_Multiplier = lvwUnits.Items[i].SubItems[1].Text;
						break;
					}
				}
			}
			else
			{
				// Primary and Secondary Units are the same so set multiplier to 1.0
				m_Multiplier = "1.0";
			}

			return m_Multiplier;
		}

		private void AddListItem(ListView lvw, string Text, string SubItemText)
		{
			// The pair name becomes the item text and the multiplier becomes SubItems[1], the
			// column that btnOK_Click and GetMultiplier read.
			lvw.Items.Add(Text).SubItems.Add(SubItemText);
		}
		
		/// <summary>
		/// Keeps the current multiplier when Value is not an exact match for any row's multiplier
		/// text, so the Multiplier setter can only store values that are in the list.
		/// </summary>
		private void FindMultiplier(string Value)
		{
			// See if the value exists
			if (lvwUnits.FindItem(Value, ListViewEx.SearchType.ExactMatch, ListViewEx.SearchLocation.SubItems) != null)
				m_Multiplier = Value;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, OK behaves like Cancel and clears the multiplier.
			if (lvwUnits.SelectedIndices.Count > 0)
			{
				m_Multiplier = lvwUnits.SelectedItems[0].SubItems[1].Text;
				DialogResult = DialogResult.OK;
			}
			else
			{
				m_Multiplier = "";
				DialogResult = DialogResult.Cancel;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			m_Multiplier = "";
			DialogResult = DialogResult.Cancel;
		}

		// Properties...
		public string Multiplier 
		{
			get{return m_Multiplier;}
			set 
			{ 
				// Find the multiplier
				FindMultiplier(value);
			}
		}
	}

	/// <summary>
	/// Summary description for ScaleFormatMultiplier.
	/// </summary>
	public class ScaleFormatMultiplier
	{
		public ScaleFormatMultiplier() { }

		/// <summary>
		/// ConvertWeight indexes its factor table by each member's integer value.
		/// </summary>
		public enum ConversionWeights // These must be in the right order so that Conversion formula will work!!
		{
			Picograms,	// 0
			Nanograms,	// 1
			Micrograms,	// 2
			Milligrams,	// 3
			Centigrams,	// 4
			Decigrams,	// 5
			Grams,		// 6
			Decagrams,	// 7
			Hectograms,	// 8
			Kilograms,	// 9
			Megagrams,	// 10
			Ounces,		// 11
			Pounds,		// 12
			Stones,		// 13
			ShortTons,	// 14
			LongTons,	// 15
			Grains,		// 16
			Newtons,		// 17
			MetricTons
		}

		public static string Show(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
		{
			ScaleFormatMultiplierForm f = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);

			// Any result other than OK, including closing the window, gives an empty string.
			if (f.ShowDialog(owner) == DialogResult.OK)
				return f.Multiplier;
			else
				return "";
		}

		public static string Calculate(Control owner, string currMultiplier, string currPriUnits, string currSecUnits)
		{
			// The form is built but never shown; the list its constructor loads is what
			// GetMultiplier searches.
			ScaleFormatMultiplierForm f = new ScaleFormatMultiplierForm(currPriUnits, currSecUnits, currMultiplier);
			return f.GetMultiplier();
		}

		public static double ConvertWeight(double Value, ConversionWeights valueFrom, ConversionWeights valueTo)
		{
			// Factors are amounts of each unit per gram, so dividing by the source factor gives
			// grams and multiplying by the target factor gives the target unit.
			double[] WeightFactors = new double[21];

			WeightFactors[(int)ConversionWeights.Picograms] = 1000000000000;
			WeightFactors[(int)ConversionWeights.Nanograms] = 1000000000;
			WeightFactors[(int)ConversionWeights.Micrograms] = 1000000;
			WeightFactors[(int)ConversionWeights.Milligrams] = 1000;
			WeightFactors[(int)ConversionWeights.Centigrams] = 100;
			WeightFactors[(int)ConversionWeights.Decigrams] = 10;
			WeightFactors[(int)ConversionWeights.Grams] = 1;
			WeightFactors[(int)ConversionWeights.Decagrams] = 0.1;
			WeightFactors[(int)ConversionWeights.Hectograms] = 0.01;
			WeightFactors[(int)ConversionWeights.Kilograms] = 0.001;
			WeightFactors[(int)ConversionWeights.Megagrams] = 0.000001;
			WeightFactors[(int)ConversionWeights.Ounces] = 0.03527394;
			WeightFactors[(int)ConversionWeights.Pounds] = 0.002204621;
			WeightFactors[(int)ConversionWeights.Stones] = 0.0001574729;
			WeightFactors[(int)ConversionWeights.ShortTons] = 0.000001102293;
			WeightFactors[(int)ConversionWeights.LongTons] = 0.0000009841899;
			WeightFactors[(int)ConversionWeights.Grains] = 15.43236;
			WeightFactors[(int)ConversionWeights.Newtons] = 0.009806482;
			WeightFactors[(int)ConversionWeights.MetricTons] = 0.000001;

            // Example: 2 pounds to kilograms is 2 / 0.002204621 * 0.001, about 0.907185.
            return Value / WeightFactors[(int)valueFrom] * WeightFactors[(int)valueTo];
		}

		public static string GetFormattedMultiplier(ConversionWeights primary, ConversionWeights secondary)
		{
			// N formats round to the given number of decimals and add the current culture's group
			// separators. Example: Kilograms to Grains is 1 / 0.001 * 15.43236 = 15432.36, shown
			// with N1 as 15,432.4 in an en-US culture.
			string format = "N6";		// Default format for most conversions

			// Do conversions were extra precision is required
			if (primary == ConversionWeights.Grains)
			{
				if (secondary == ConversionWeights.Grams)
					format = "N5";
				else if (secondary == ConversionWeights.Ounces)
					format = "N5";
				else if (secondary == ConversionWeights.Kilograms)
					format = "N8";
				else if (secondary == ConversionWeights.Pounds)
					format = "N8";
			}
			else if (primary == ConversionWeights.Grams)
			{
				if (secondary == ConversionWeights.Kilograms)
					format = "N4";
				else if (secondary == ConversionWeights.Grains)
					format = "N5";
			}
			else if (primary == ConversionWeights.Kilograms)
			{
				if (secondary == ConversionWeights.Pounds)
					format = "N5";
				else if (secondary == ConversionWeights.Grams)
					format = "N0";
				else if (secondary == ConversionWeights.Ounces)
					format = "N4";
				else if (secondary == ConversionWeights.Grains)
					format = "N1";
			}	
			else if (primary == ConversionWeights.Ounces)
			{
				if (secondary == ConversionWeights.Grams)
					format = "N4";
				else if (secondary == ConversionWeights.Pounds)
					format = "N5";
				else if (secondary == ConversionWeights.Kilograms)
					format = "N5";
				else if (secondary == ConversionWeights.Grains)
					format = "N3";
			}
			else if (primary == ConversionWeights.Pounds)
			{
				if (secondary == ConversionWeights.Kilograms)
					format = "N5";
				else if (secondary == ConversionWeights.ShortTons)
					format = "N5";
				else if (secondary == ConversionWeights.Ounces)
					format = "N2";
				else if (secondary == ConversionWeights.Grams)
					format = "N3";
				else if (secondary == ConversionWeights.Grains)
					format = "N2";
			}
			else if (primary == ConversionWeights.ShortTons)
			{
				if (secondary == ConversionWeights.Kilograms)
					format = "N3";
				else if (secondary == ConversionWeights.Pounds)
					format = "N1";
			}
			else
				format = "N6";

            // Converts one primary unit, so the text is the number of secondary units in one
            // primary unit.
            return ConvertWeight(1, primary, secondary).ToString(format);
		}
	}
}
