// From 073_EVTADORRevolutionrev1280v307cyle/src/ScaleFormatMultiplierForm.cs, namespace renamed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;



namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Holds the dialog's result string. The constructor sets it, and so does the Multiplier setter
	/// when FindMultiplier finds a match. GetMultiplier also sets it. btnOK_Click sets it to the
	/// chosen row's multiplier column, and it becomes "" on Cancel or on OK with nothing selected,
	/// so a caller reading Multiplier after the dialog closes can treat an empty string as no
	/// choice.
	/// </summary>
	public class ScaleFormatMultiplierForm : Form {

		#region DATA MEMBERS

		private string		m_Multiplier         = "";
		/// <summary>
		/// Unit names are compared without regard to case: the primary against the start of a row
		/// caption and the secondary against its end, as in "Kilograms -&gt; Pounds".
		/// </summary>
		private string		m_PrimaryUnits       = "";
		private string		m_SecondaryUnits     = "";

		/// <summary>
		/// GetMultiplier checks this with exact, case-sensitive equality, unlike the
		/// case-insensitive caption matching.
		/// </summary>
		private const string UNITS_NONE   = "None";

		#endregion


		#region WINDOW CONTROLS

		internal Button      btnCancel;
		internal Button      btnOK;
		private Container   components;
		internal ColumnHeader ColumnHeader1;
		internal ColumnHeader ColumnHeader2;
		/// <summary>
		/// The list has two columns: the caption, and at sub-item index 1 the formatted multiplier.
		/// With MultiSelect off, SelectedItems[0] in btnOK_Click is the only possible selection.
		/// </summary>
		internal ListViewEx   lvwUnits;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// The three arguments must be non-null, because SelectCurrentUnits calls ToLower and
		/// Length on them. InitializeComponent must run first, since it creates lvwUnits, which
		/// LoadUnits fills. The fields must be set before SelectCurrentUnits reads them.
		/// </summary>
		public ScaleFormatMultiplierForm(string currentPriUnits, string currentSecUnits, string currentMult) {
			InitializeComponent();

			m_PrimaryUnits   = currentPriUnits;
			m_SecondaryUnits = currentSecUnits;
			m_Multiplier     = currentMult;

			LoadUnits();
			SelectCurrentUnits();
		}

		#endregion


		#region PUBLIC PROPERTIES

		/// <summary>
		/// The setter does not change the selection. It stores the value only if some row's
		/// multiplier column matches it through FindMultiplier; otherwise the old value stays and
		/// no error is raised.
		/// </summary>
		public string Multiplier {
			get {
				return m_Multiplier;
			}
			set {
				FindMultiplier(value);
			}
		}

		#endregion

		#region METHODS

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.lvwUnits = new EVTADOR.Revolution.Library.ListViewEx();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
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


		/// <summary>
		/// Adds 24 rows covering 12 unit pairs in both directions. There are no rows pairing Short
		/// Tons with Grams, Ounces or Grains, so those selections fall through to the fallbacks in
		/// SelectCurrentUnits and GetMultiplier. Each multiplier is stored as the text
		/// GetFormattedMultiplier returns.
		/// </summary>
		private void LoadUnits() {
			AddListItem(lvwUnits, "Kilograms -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Pounds) );
			AddListItem(lvwUnits, "Pounds -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Kilograms) );
			AddListItem(lvwUnits, "Kilograms -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.ShortTons) );
			AddListItem(lvwUnits, "Short Tons -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.Kilograms) );
			AddListItem(lvwUnits, "Kilograms -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Grams) );
			AddListItem(lvwUnits, "Grams -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Kilograms) );
			AddListItem(lvwUnits, "Kilograms -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Ounces) );
			AddListItem(lvwUnits, "Ounces -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Kilograms) );
			AddListItem(lvwUnits, "Pounds -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Ounces) );
			AddListItem(lvwUnits, "Ounces -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Pounds) );
			AddListItem(lvwUnits, "Pounds -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Grams) );
			AddListItem(lvwUnits, "Grams -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Pounds) );
			AddListItem(lvwUnits, "Pounds -> Short Tons", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.ShortTons) );
			AddListItem(lvwUnits, "Short Tons -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.ShortTons, ScaleFormatMultiplier.ConversionWeights.Pounds) );
			AddListItem(lvwUnits, "Grams -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Grains) );
			AddListItem(lvwUnits, "Grains -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Grams) );
			AddListItem(lvwUnits, "Grams -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grams, ScaleFormatMultiplier.ConversionWeights.Ounces) );
			AddListItem(lvwUnits, "Ounces -> Grams", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Grams) );
			AddListItem(lvwUnits, "Ounces -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Ounces, ScaleFormatMultiplier.ConversionWeights.Grains) );
			AddListItem(lvwUnits, "Grains -> Ounces", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Ounces) );
			AddListItem(lvwUnits, "Kilograms -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Kilograms, ScaleFormatMultiplier.ConversionWeights.Grains) );
			AddListItem(lvwUnits, "Grains -> Kilograms", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Kilograms) );
			AddListItem(lvwUnits, "Pounds -> Grains", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Pounds, ScaleFormatMultiplier.ConversionWeights.Grains) );
			AddListItem(lvwUnits, "Grains -> Pounds", ScaleFormatMultiplier.GetFormattedMultiplier(ScaleFormatMultiplier.ConversionWeights.Grains, ScaleFormatMultiplier.ConversionWeights.Pounds) );
		}


		/// <summary>
		/// Picks the initial row in three tiers: first a caption match on the unit names, then a
		/// match on the current multiplier text, then the first row.
		/// </summary>
		private void SelectCurrentUnits() {
			bool selected = false;

			for ( int i = 0 ; i < lvwUnits.Items.Count ; i++ ) {
				string text = lvwUnits.Items[i].Text.ToLower().Trim();

				// Take Pounds/Kilograms: the caption "pounds -> kilograms" starts with "pounds"
				// and ends with " kilograms". The leading space matters. With secondary "Grams",
				// the caption "grams -> kilograms" ends in "grams" preceded by "o", not a space,
				// so only "... -> grams" rows match.
				if ( text.StartsWith( m_PrimaryUnits.ToLower() ) && text.EndsWith( " " + m_SecondaryUnits.ToLower() ) ) {
					lvwUnits.Items[i].Selected = true;
					lvwUnits.EnsureVisible(lvwUnits.Items[i].Index);
					selected = true;
					break;
				}
			}

			if ( !selected ) {
				if ( m_Multiplier.Length > 0 ) {
					ListViewItem foundItem = lvwUnits.FindItem( m_Multiplier, ListViewEx.SearchType.StartsWith, ListViewEx.SearchLocation.SubItem1 );
					if ( foundItem != null ) {
						foundItem.Selected = true;
						lvwUnits.EnsureVisible(foundItem.Index);
						selected = true;
					}
				}

				if ( !selected ) {
					// Items is never empty here, because LoadUnits ran first. With Sorting set to
					// Ascending, index 0 is the first caption in sorted order, not the first row
					// LoadUnits added.
					lvwUnits.Items[0].Selected = true;
				}
			}
		}


		/// <summary>
		/// Returns a multiplier in string format( for storage or conversion )
		/// </summary>
		/// <returns>A string</returns>
		public string GetMultiplier()
		{
			// Works from the unit names passed to the constructor, not from the current list
			// selection. When either name is "None", or both are the same, the result is "1.0".
			// When no caption matches, for example Short Tons -> Grams, m_Multiplier keeps and
			// returns whatever it already held.
			if ( m_PrimaryUnits == UNITS_NONE  ||  m_SecondaryUnits == UNITS_NONE ) {
				m_Multiplier = "1.0";
			}
			else if ( m_PrimaryUnits != m_SecondaryUnits ) {
				for ( int i = 0 ; i < lvwUnits.Items.Count ; i++ ) {
					string text = lvwUnits.Items[i].Text.ToLower().Trim();

					if ( text.StartsWith( m_PrimaryUnits.ToLower() ) && text.EndsWith( " " + m_SecondaryUnits.ToLower() ) ) {
						m_Multiplier = lvwUnits.Items[i].SubItems[1].Text;
						break;
					}
				}
			}
			else {
				m_Multiplier = "1.0";
			}


			return m_Multiplier;
		}


		private void AddListItem(ListView lvw,string Text,string SubItemText) {
			// Items.Add returns the new item, and adding one sub-item puts the multiplier at
			// SubItems[1]. That is the index read in GetMultiplier and btnOK_Click and searched by
			// FindItem.
			lvw.Items.Add(Text).SubItems.Add(SubItemText);
		}

		private void FindMultiplier(string Value) {
			if (lvwUnits.FindItem(Value,ListViewEx.SearchType.StartsWith,ListViewEx.SearchLocation.SubItem1) != null)
				m_Multiplier = Value;
		}

		#endregion

		#region EVENT HANDLERS

		/// <summary>
		/// btnOK_Click - Handles clicking on an OK button
		/// </summary>
		private void btnOK_Click( object sender, EventArgs e ) {

			// Setting DialogResult closes a modal dialog. OK with no row selected is reported as
			// Cancel with an empty multiplier.
			if ( lvwUnits.SelectedIndices.Count > 0 ) {
				m_Multiplier = lvwUnits.SelectedItems[0].SubItems[1].Text;
				DialogResult = DialogResult.OK;
			}
			else {
				m_Multiplier = "";
				DialogResult = DialogResult.Cancel;
			}
		}


		/// <summary>
		/// btnCancel_Click - Handles clicking on an Cancel button
		/// </summary>
		private void btnCancel_Click( object sender, EventArgs e ) {

			// Clears the multiplier so the caller sees "" as well as DialogResult.Cancel.
			m_Multiplier = "";
			DialogResult = DialogResult.Cancel;
		}

		#endregion
	}

}
