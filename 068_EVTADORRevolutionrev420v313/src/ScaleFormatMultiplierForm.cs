// From 047_EVTADORRevolutionrev320isplus/src/Scales/ScaleFormatMultiplierForm.cs, namespace renamed.
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.v313
{
	//****************************************************************************/
	// Module:	ScaleFormatMultiplierForm
	// Descript	Used to select the units that should be used in the format string
	//			for the scales
	//****************************************************************************/
	public class ScaleFormatMultiplierForm : System.Windows.Forms.Form
	{

#region GUI Variables
	/// <summary>
	/// GetMultiplier compares against this text case-sensitively; when either unit equals it, the
	/// multiplier becomes "1.0".
	/// </summary>
	private const string UNITS_NONE = "None";
	/// <summary>
	/// Has two columns. The first holds the conversion text that unit searches match against. The
	/// second, at SubItems index 1, holds the formatted multiplier that OK and GetMultiplier read.
	/// </summary>
	internal EVTADOR.Revolution.Library.ListViewEx lvwUnits;
	internal System.Windows.Forms.ColumnHeader ColumnHeader1;
	internal System.Windows.Forms.ColumnHeader ColumnHeader2;
	internal System.Windows.Forms.Button btnCancel;
	internal System.Windows.Forms.Button btnOK;
	private System.ComponentModel.Container components;
#endregion

#region Local Variables
		/// <summary>
		/// The form's result. It starts as the caller's multiplier and is replaced by the OK or
		/// Cancel handler, by GetMultiplier, or by the Multiplier setter when the setter's value is
		/// found in the list.
		/// </summary>
		private string m_multiplier = "";
		private string m_primaryUnits = "";
		private string m_secondaryUnits = "";
#endregion
#region Class Constructors
		/// <summary>
		/// The order matters: the controls must exist before LoadUnits fills the list, and the
		/// three fields must be set before SelectCurrentUnits, which reads them.
		/// </summary>
		public ScaleFormatMultiplierForm(string currentPriUnits,	string currentSecUnits, string currentMultiplier)
		{
			InitializeComponent();

			// Set the current multiplier value
			m_primaryUnits = currentPriUnits;
			m_secondaryUnits = currentSecUnits;
			m_multiplier = currentMultiplier;

			LoadUnits();
		
			// Now determine the index to highlight as being selected
			SelectCurrentUnits();
		}

		/// <summary>
		/// Sorting is set to Ascending, so rows are not necessarily shown in the order LoadUnits
		/// adds them. Neither button has its own DialogResult, so the dialog closes only through
		/// the click handlers.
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
            this.lvwUnits.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right;
            this.lvwUnits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader2});
            this.lvwUnits.FullRowSelect = true;
            this.lvwUnits.GridLines = true;
            this.lvwUnits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwUnits.Location = new System.Drawing.Point(0, -1);
            this.lvwUnits.MultiSelect = false;
            this.lvwUnits.Name = "lvwUnits";
            this.lvwUnits.Size = new System.Drawing.Size(264, 343);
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
            this.btnCancel.Location = new System.Drawing.Point(140, 350);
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
            this.btnOK.Location = new System.Drawing.Point(36, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ScaleFormatMultiplierForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(264, 388);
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
		/// <summary>
		/// Disposes the components container only on an explicit dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				if(components!=null)
					components.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Multiplier - Allows Preselection of the multiplier to be used
		/// </summary>
		public string Multiplier
		{
			get
			{
				return m_multiplier;
			}
			// Accepts only a value that FindMultiplier locates in the list; otherwise the previous
			// multiplier stays. The list selection is not changed in either case.
			set
			{
				FindMultiplier(value);
			}
		}
		#endregion

#region Method LoadUnits
		//*******************************************
		//	Controls the loading of the different types
		//	of units and their multipliers
		//***********************************************
		private void LoadUnits()
		{
			// Adds 22 unit pairs, each with its multiplier text from GetFormattedMultiplier. The
			// list therefore always has rows when SelectCurrentUnits falls back to its first item.
			AddListItem(lvwUnits, "Kilograms -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Pounds));
			AddListItem(lvwUnits, "Pounds -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Kilograms));
			AddListItem(lvwUnits, "Kilograms -> Metric Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.MetricTons));
			AddListItem(lvwUnits, "Metric Tons -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.MetricTons, ScaleFormatMultiplier.ConversionWeights.Kilograms));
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
			AddListItem(lvwUnits, "Pounds -> Metric Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.MetricTons));
			AddListItem(lvwUnits, "Metric Tons -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.MetricTons, ScaleFormatMultiplier.ConversionWeights.Pounds));
			AddListItem(lvwUnits, "Grams -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Ounces));
			AddListItem(lvwUnits, "Ounces -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Grams));
			AddListItem(lvwUnits, "Short Tons -> Metric Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.MetricTons));
			AddListItem(lvwUnits, "Metric Tons -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.MetricTons, ScaleFormatMultiplier.ConversionWeights.ShortTons));

		}
		#endregion

#region Method SelectCurrentUnits
		//**************************************************
		// SelectCurrentUnits
		//	- Searches for the entry in the list that matches
		//	  the users setting for the convert to and convert
		//	  from units.
		//**************************************************
		private void SelectCurrentUnits()
		{
			bool bFoundMatch = false;
			string sSearch;

			// First try to match from the convert from and convert to units
			for (int i = 0; i < lvwUnits.Items.Count; i++)
			{
				// The match rule: the lowercased row text must start with the primary unit and end
				// with a space followed by the secondary unit. For example, "Kilograms" and
				// "Pounds" match "kilograms -> pounds". The first match in list order wins. Both
				// unit strings must be non-null, because ToLower is called on them.
				sSearch = lvwUnits.Items[i].Text.ToLower().Trim();
				if (sSearch.StartsWith(m_primaryUnits.ToLower()) && sSearch.EndsWith(" " + m_secondaryUnits.ToLower()))
				{
					lvwUnits.Items[i].Selected = true;
					lvwUnits.EnsureVisible(lvwUnits.Items[i].Index);
					bFoundMatch = true;
					break;
				}
			} // for
			
			// If we haven't found the match yet then try to find the match for the multiplier
			if (!bFoundMatch)
			{
				// An empty multiplier skips this search. Otherwise ListViewEx.FindItem is asked
				// for an exact subitem match of the stored text, such as "2.20462", and a row it
				// returns is selected and scrolled into view.
				if (m_multiplier.Length > 0)
				{
				ListViewItem lst = ((EVTADOR.Revolution.Library.ListViewEx)this.lvwUnits).FindItem(m_multiplier, EVTADOR.Revolution.Library.ListViewEx.SearchType.Exact, EVTADOR.Revolution.Library.ListViewEx.SearchLocation.Subitems);
				
					if (lst != null)
					{
						lst.Selected = true;
						lvwUnits.EnsureVisible(lst.Index);
						bFoundMatch = true;
					} // if !null
				} // if multipler.length > 0
			} // if 

			// Items[0] exists because LoadUnits always adds 22 rows.
			if (!bFoundMatch)
			{
				// Fall back to the first entry in the list
				lvwUnits.Items[0].Selected = true;
			} // ifnot found match

		}
#endregion

#region Method AddListItem
		/// <summary>
		/// Adds an Item to the Listview
		/// </summary>
		/// <param name="lvw">Listview Object</param>
		/// <param name="Text">Item Description</param>
		/// <param name="SubItemText">Sub Item Description</param>
		private void AddListItem(System.Windows.Forms.ListView lvw, string Text, string SubItemText)
		{
			System.Windows.Forms.ListViewItem LI;

			// Add the list Item
			LI = lvw.Items.Add(Text);

			// And add the sub Item
			LI.SubItems.Add(SubItemText);
		}
#endregion

#region Method FindMultiplier
		/// <summary>
		/// Attempts to find the specified multiplier
		/// </summary>
		private void FindMultiplier(string Value)
		{
			EVTADOR.Revolution.Library.ListViewEx.SearchType ST = Revolution.Library.ListViewEx.SearchType.Exact;
			EVTADOR.Revolution.Library.ListViewEx.SearchLocation SL = Revolution.Library.ListViewEx.SearchLocation.Subitems;
			
			// Text that is not found leaves m_multiplier as it was.
			if (lvwUnits.FindItem(Value, ST, SL) != null)
			{
				m_multiplier = Value;
			}
		}
#endregion

#region Method btnOK_Click
		/// <summary>
		/// Setting DialogResult closes the modal dialog. With no row selected, the result becomes
		/// Cancel with an empty multiplier, so Show returns "".
		/// </summary>
		private void btnOK_Click(Object sender, EventArgs e)
		{
			if (lvwUnits.SelectedIndices.Count > 0)
			{
				// SubItems[1] is the Multiplier column that AddListItem filled.
				this.m_multiplier = lvwUnits.SelectedItems[0].SubItems[1].Text;
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				this.m_multiplier = "";
				this.DialogResult = DialogResult.Cancel;
			}
		}
#endregion

#region Method btnCancel_Click
		/// <summary>
		/// Clears the multiplier, so Multiplier reads empty after a cancel.
		/// </summary>
		private void btnCancel_Click(Object sender, EventArgs e)
		{
			this.m_multiplier = "";
			this.DialogResult = DialogResult.Cancel;
		}
#endregion

#region Method GetMultiplier
		/// <summary>
		/// Works out the multiplier without user input, in this order. "None" on either side gives
		/// "1.0", and identical unit strings give "1.0". Otherwise the first row matched by the
		/// same rule as SelectCurrentUnits supplies it. When no row matches, the constructor's
		/// multiplier is returned unchanged; for example, units "Kilograms" and "Stones" return
		/// whatever was passed in.
		/// </summary>
		public string GetMultiplier()
		{
			// Check for handling the None case.
			if ((m_primaryUnits == UNITS_NONE) || (m_secondaryUnits == UNITS_NONE))
			{
				m_multiplier = "1.0";
				return m_multiplier;
			} // if primary or secondary

			// This comparison is ordinal and case-sensitive, so "kilograms" and "Kilograms" go on
			// to the list search, where matching ignores case. No row reads "kilograms ->
			// kilograms", so the multiplier that was passed in comes back.
			if (m_primaryUnits != m_secondaryUnits)
			{
				// First try to match from the convert from and convert to units
				for (int i = 0; i < lvwUnits.Items.Count; i++)
				{
					string sSearch;
					sSearch = lvwUnits.Items[i].Text.ToLower().Trim();
					if (sSearch.StartsWith(m_primaryUnits.ToLower()) && sSearch.EndsWith(" " + m_secondaryUnits.ToLower()))
					{
						m_multiplier = lvwUnits.Items[i].SubItems[1].Text;
						break;
					}
				} // for
			}
			else
			{
				m_multiplier = "1.0";
			} // if primary <> secondary

			return m_multiplier;
		}
#endregion

	} // class ScaleFormatMultiplierForm
}
