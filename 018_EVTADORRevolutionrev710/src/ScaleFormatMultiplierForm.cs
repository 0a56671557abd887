/*
 * A dialog that lists weight-unit conversions, each with the multiplier that turns the first unit
 * into the second, preselects a row that fits the caller's current units or multiplier, and
 * reports the chosen multiplier as text. The constructor stores the caller's values, fills the
 * list, then picks a row; filling must come first because the selection step searches the rows.
 * The OK and Cancel handlers set the shared multiplier field and the dialog result. GetMultiplier
 * works the value out again from the stored unit names rather than from the selected row, and the
 * Multiplier setter only accepts text that already appears in the multiplier column.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Configuration;


namespace EVTADOR.Revolution.rev710
{
  /// <summary>
  /// Setting DialogResult in the button handlers closes the form when it is shown modally, after
  /// which the caller reads the result through Multiplier or GetMultiplier.
  /// </summary>
  public class ScaleFormatMultiplierForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Compared with exact, case-sensitive equality in GetMultiplier; if either stored unit equals
    /// it, the result is "1.0".
    /// </summary>
    private const string UNITS_NONE = "None";
    /// <summary>
    /// Holds the multiplier text exactly as shown in the second column; it is emptied by Cancel, or
    /// by OK when no row is selected.
    /// </summary>
    private string m_Multiplier = "";
    /// <summary>
    /// Matched case-insensitively against the start of a row's label, such as "pounds" in "pounds
    /// -&gt; kilograms".
    /// </summary>
    private string m_PrimaryUnits = "";
    /// <summary>
    /// Matched case-insensitively against the end of a row's label, with a leading space added so
    /// that only a whole unit name matches.
    /// </summary>
    private string m_SecondaryUnits = "";

    /// <summary>
    /// Each row's text is a label of the form "From -&gt; To", and its second sub-item is the
    /// multiplier text; because Sorting is Ascending, rows appear in label order rather than in the
    /// order they were added.
    /// </summary>
    internal EVTADOR.Revolution.Library.ListViewEx lvwUnits;
    internal System.Windows.Forms.ColumnHeader ColumnHeader1;
    internal System.Windows.Forms.ColumnHeader ColumnHeader2;
    internal System.Windows.Forms.Button btnCancel;
    internal System.Windows.Forms.Button btnOK;

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The order matters: controls must exist before LoadUnits adds rows, and rows must exist
    /// before SelectCurrentUnits searches them.
    /// </summary>
    public ScaleFormatMultiplierForm(string currentPriUnits, string currentSecUnits, string currentMult)
    {
      this.InitializeComponent();
      this.m_PrimaryUnits = currentPriUnits;
      this.m_SecondaryUnits = currentSecUnits;
      this.m_Multiplier = currentMult;
      this.LoadUnits();
      this.SelectCurrentUnits();
    }

    #region Windows Forms Generated Code
    
    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    
    /// <summary>
    /// Sizes, positions and captions come from the form's resources; MultiSelect is false, so
    /// SelectedItems[0] in the OK handler is the only selected row.
    /// </summary>
    private void InitializeComponent() 
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleFormatMultiplierForm));
      this.lvwUnits = new EVTADOR.Revolution.Library.ListViewEx();
      this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();

      resources.ApplyResources(this.lvwUnits, "lvwUnits");
      this.lvwUnits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                               this.ColumnHeader1,
                                                                               this.ColumnHeader2});
      this.lvwUnits.FullRowSelect = true;
      this.lvwUnits.GridLines = true;
      this.lvwUnits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lvwUnits.MultiSelect = false;
      this.lvwUnits.Name = "lvwUnits";
      this.lvwUnits.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.lvwUnits.View = System.Windows.Forms.View.Details;
      // 
      // ColumnHeader1
      // 
      resources.ApplyResources(this.ColumnHeader1, "ColumnHeader1");
      // 
      // ColumnHeader2
      // 
      resources.ApplyResources(this.ColumnHeader2, "ColumnHeader2");
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // ScaleFormatMultiplierForm
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.lvwUnits);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "ScaleFormatMultiplierForm";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }
    #endregion

    #region Methods and Functions

    /// <summary>
    /// Each pair is added in both directions, and the multiplier text is computed by
    /// ScaleFormatMultiplier for that direction. New rows must keep the "From -&gt; To" label
    /// shape, because SelectCurrentUnits and GetMultiplier find rows by the label's start and end.
    /// </summary>
    private void LoadUnits()
    {
      // add inter-type conversions
      this.AddListItem(this.lvwUnits, "Kilograms -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Pounds -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Kilograms -> Metric Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.MetricTons));
      this.AddListItem(this.lvwUnits, "Metric Tons -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.MetricTons, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Kilograms -> Long Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.LongTons));
      this.AddListItem(this.lvwUnits, "Long Tons -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.LongTons, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Kilograms -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.ShortTons));
      this.AddListItem(this.lvwUnits, "Short Tons -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Kilograms -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Grams));
      this.AddListItem(this.lvwUnits, "Grams -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Kilograms -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Ounces));
      this.AddListItem(this.lvwUnits, "Ounces -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Pounds -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Ounces));
      this.AddListItem(this.lvwUnits, "Ounces -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Pounds -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Grams));
      this.AddListItem(this.lvwUnits, "Grams -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Pounds -> Long Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.LongTons));
      this.AddListItem(this.lvwUnits, "Long Tons -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.LongTons, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Pounds -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.ShortTons));
      this.AddListItem(this.lvwUnits, "Short Tons -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Pounds -> Metric Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.MetricTons));
      this.AddListItem(this.lvwUnits, "Metric Tons -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.MetricTons, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Grams -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Grains));
      this.AddListItem(this.lvwUnits, "Grains -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Grams));
      this.AddListItem(this.lvwUnits, "Grams -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Ounces));
      this.AddListItem(this.lvwUnits, "Ounces -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Grams));
      this.AddListItem(this.lvwUnits, "Grams -> Troy Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.TroyOunces));
      this.AddListItem(this.lvwUnits, "Troy Ounces -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyOunces, ScaleFormatMultiplier.ConversionWeights.Grams));
      this.AddListItem(this.lvwUnits, "Short Tons -> Metric Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.MetricTons));
      this.AddListItem(this.lvwUnits, "Metric Tons -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.MetricTons, ScaleFormatMultiplier.ConversionWeights.ShortTons));
      this.AddListItem(this.lvwUnits, "Short Tons -> Long Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.LongTons));
      this.AddListItem(this.lvwUnits, "Long Tons -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.LongTons, ScaleFormatMultiplier.ConversionWeights.ShortTons));
      this.AddListItem(this.lvwUnits, "Long Tons -> Metric Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.LongTons, ScaleFormatMultiplier.ConversionWeights.MetricTons));
      this.AddListItem(this.lvwUnits, "Metric Tons -> Long Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.MetricTons, ScaleFormatMultiplier.ConversionWeights.LongTons));
      this.AddListItem(this.lvwUnits, "Ounces -> Troy Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.TroyOunces));
      this.AddListItem(this.lvwUnits, "Troy Ounces -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyOunces, ScaleFormatMultiplier.ConversionWeights.Ounces));
      this.AddListItem(this.lvwUnits, "Ounces -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Grains));
      this.AddListItem(this.lvwUnits, "Grains -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Ounces));
      this.AddListItem(this.lvwUnits, "Troy Ounces -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyOunces, ScaleFormatMultiplier.ConversionWeights.Grains));
      this.AddListItem(this.lvwUnits, "Grains -> Troy Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.TroyOunces));
      this.AddListItem(this.lvwUnits, "Troy Pounds -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyPounds, ScaleFormatMultiplier.ConversionWeights.Grains));
      this.AddListItem(this.lvwUnits, "Grains -> Troy Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.TroyPounds));
      this.AddListItem(this.lvwUnits, "Kilograms -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Grains));
      this.AddListItem(this.lvwUnits, "Grains -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Pounds -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Grains));
      this.AddListItem(this.lvwUnits, "Grains -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Troy Pounds -> Troy Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyPounds, ScaleFormatMultiplier.ConversionWeights.TroyOunces));
      this.AddListItem(this.lvwUnits, "Troy Ounces -> Troy Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyOunces, ScaleFormatMultiplier.ConversionWeights.TroyPounds));
      this.AddListItem(this.lvwUnits, "Troy Pounds -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyPounds, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Pounds -> Troy Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.TroyPounds));
      this.AddListItem(this.lvwUnits, "Troy Pounds -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyPounds, ScaleFormatMultiplier.ConversionWeights.Ounces));
      this.AddListItem(this.lvwUnits, "Ounces -> Troy Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.TroyPounds));
      this.AddListItem(this.lvwUnits, "Pounds -> Troy Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.TroyOunces));
      this.AddListItem(this.lvwUnits, "Troy Ounces -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyOunces, ScaleFormatMultiplier.ConversionWeights.Pounds));
      this.AddListItem(this.lvwUnits, "Troy Pounds -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyPounds, ScaleFormatMultiplier.ConversionWeights.Grams));
      this.AddListItem(this.lvwUnits, "Grams -> Troy Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.TroyPounds));
      this.AddListItem(this.lvwUnits, "Troy Pounds -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyPounds, ScaleFormatMultiplier.ConversionWeights.Kilograms));
      this.AddListItem(this.lvwUnits, "Kilograms -> Troy Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.TroyPounds));
      this.AddListItem(this.lvwUnits, "Kilograms -> Troy Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.TroyOunces));
      this.AddListItem(this.lvwUnits, "Troy Ounces -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.TroyOunces, ScaleFormatMultiplier.ConversionWeights.Kilograms));
    }

    /// <summary>
    /// Picks a row in three stages: first a row whose label fits the stored units, then a row whose
    /// multiplier text equals the stored multiplier, and finally the first row. Rows are searched
    /// in sorted order, so the first matching label wins.
    /// </summary>
    private void SelectCurrentUnits()
    {
      bool IsSelected = false;
      string tmpStr;

      //search through list by units selections if there are any
      for (int i = 0; i < lvwUnits.Items.Count; i++)
      {
        // The label is lowercased and trimmed, but the stored unit names are only lowercased, so
        // stray spaces around a unit name stop a match.
        tmpStr = lvwUnits.Items[i].Text.ToLower().Trim();
        // The leading space on the second unit stops a partial match; for example, with units
        // "Pounds" and "Grams", "pounds -> kilograms" ends with "grams" but not with " grams", so
        // only "pounds -> grams" is chosen.
        if (tmpStr.StartsWith(this.m_PrimaryUnits.ToLower()) && tmpStr.EndsWith(" " + this.m_SecondaryUnits.ToLower()))
        {
          lvwUnits.Items[i].Selected = true;
          // Scrolls the list so the preselected row is visible.
          lvwUnits.EnsureVisible(lvwUnits.Items[i].Index);
          IsSelected = true;
          break;
        }
      }

      // Reached when no label fits the units, for example when either unit is "None" or both are
      // the same.
      if (!IsSelected)
      {
        //search through list by current multiplier if there is one
        if (this.m_Multiplier.Length > 0)
        {
          // Looks for the stored multiplier in the second column, using ListViewEx's exact-match
          // and sub-item search options.
          ListViewItem tmpLvi = this.lvwUnits.FindItem(this.m_Multiplier, 
                                  ListViewEx.SearchType.ExactMatch, 
                                  ListViewEx.SearchLocation.SubItem);
          if (tmpLvi != null)
          {
            tmpLvi.Selected = true;
            lvwUnits.EnsureVisible(tmpLvi.Index);
            IsSelected = true;
          }
        }

        // Items[0] always exists here because LoadUnits adds rows unconditionally; after sorting
        // it is the row whose label comes first alphabetically.
        if (!IsSelected)
        {
          //if noting found, just select the first units
          lvwUnits.Items[0].Selected = true;
        }
      }
    }

    /// <summary>
    /// Returns the multiplier for the stored unit names and also stores it in m_Multiplier. It
    /// ignores whatever row is selected in the list. For example, "None" with "Pounds" gives "1.0",
    /// "Grams" with "Grams" gives "1.0", and "Pounds" with "Kilograms" gives the text of the
    /// "Pounds -&gt; Kilograms" row. If two different units match no label, m_Multiplier keeps its
    /// previous value.
    /// </summary>
    public string GetMultiplier()
    {
      if (m_PrimaryUnits == UNITS_NONE || m_SecondaryUnits == UNITS_NONE)
      {
        this.m_Multiplier = "1.0";
      }
      else if (this.m_PrimaryUnits != this.m_SecondaryUnits)
      {
        #region Search for Multiplier

        // This uses the same label matching as SelectCurrentUnits, so both methods agree on which
        // row belongs to a pair of units.
        string tmpStr;
        for (int i = 0; i < lvwUnits.Items.Count; i++)
        {
          tmpStr = lvwUnits.Items[i].Text.ToLower().Trim();
          if (tmpStr.StartsWith(this.m_PrimaryUnits.ToLower()) && tmpStr.EndsWith(" " + this.m_SecondaryUnits.ToLower()))
          {
            // Index 1 is the multiplier column added by AddListItem.
            this.m_Multiplier = lvwUnits.Items[i].SubItems[1].Text;
            break;
          }
        }

        #endregion
      }
      else
      {
        this.m_Multiplier = "1.0";
      }

      return this.m_Multiplier;
    }
    
    /// <summary>
    /// Items.Add returns the new row, whose sub-item 0 is the row's own text; the added sub-item
    /// therefore becomes index 1, the multiplier column read elsewhere.
    /// </summary>
    private void AddListItem(ListView lvw, string Text, string SubItemText)
    {
      ListViewItem tmpLvi = lvw.Items.Add(Text);
      tmpLvi.SubItems.Add(SubItemText);
    }

    /// <summary>
    /// Used by the Multiplier setter. m_Multiplier is assigned only if the value appears in the
    /// multiplier column; for any other text, including an empty string that matches no row, the
    /// previous value stays.
    /// </summary>
    private void FindMultiplier(string Value)
    {
      if (lvwUnits.FindItem(Value, ListViewEx.SearchType.ExactMatch, ListViewEx.SearchLocation.SubItem) != null)
      {
        this.m_Multiplier = Value;
      }
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Copies the selected row's multiplier text into m_Multiplier. Closing with no row selected is
    /// treated like Cancel.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      //set multiplier to the highlighted listview item
      if (lvwUnits.SelectedIndices.Count > 0)
      {
        this.m_Multiplier = lvwUnits.SelectedItems[0].SubItems[1].Text;
        this.DialogResult = DialogResult.OK;
      }
      else
      {
        // An empty multiplier together with Cancel tells the caller that nothing was chosen.
        this.m_Multiplier = "";
        this.DialogResult = DialogResult.Cancel;
      }
    }

    /// <summary>
    /// Empties the multiplier so that reading Multiplier after Cancel returns "".
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      //set multiplier to an empty string
      this.m_Multiplier = "";
      this.DialogResult = DialogResult.Cancel;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Reading returns the current text, which is empty after Cancel. Writing goes through
    /// FindMultiplier, so a value not in the list is ignored, and setting it does not change which
    /// row is selected.
    /// </summary>
    public string Multiplier
    {
      get { return this.m_Multiplier; }
      set { this.FindMultiplier(value); }
    }
    #endregion
  }
}
