// From 033_EVTADORRevolutionrev820v314/src/Scale/ScaleConfigurationForm.cs, namespace renamed; without the totalizing, program and analog-input scale types, which the 720's ScaleData does not have.
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev720.Scale
{
	/// <summary>
	/// Edits one ScaleData from a shared collection in place. The left list offers components of
	/// the scale's type that no scale in the collection holds; the right list shows the components
	/// this scale holds. Add and Remove change the scale and then reload both lists. Changes take
	/// effect immediately, and OK is the only exit.
	/// </summary>
	public class ScaleConfigurationForm : Form
	{
		#region Class Constants
	    /// <summary>
	    /// These captions are shown when setting ScaleType from a radio handler throws
	    /// ArgumentException.
	    /// </summary>
	    private const string STR_ScaleContainsComponents = "Scale contains components";
	    private const string STR_ThisScaleContainsAssignedComponentsRemoveAllComp = "This scale contains assigned components. Remove all components before changing scale operating type.";
	    #endregion Class Constants

		private ScaleDataCollection m_scales;

		/// <summary>
		/// The scale being edited, found by command suffix. Every list load reads its ScaleType and
		/// its components.
		/// </summary>
		private ScaleData m_currentScale;

		/// <summary>
		/// Component indexes held by any scale in m_scales, the current scale included, kept apart
		/// by kind. LoadUsedComponents rebuilds these lists and LoadSources reads them to hide
		/// sources that are already taken. They hold boxed ints.
		/// </summary>
		private readonly ArrayList m_usedAtoDs = new ArrayList();
		private readonly ArrayList m_usedSerialPorts = new ArrayList();
        private readonly ArrayList m_usedQubes = new ArrayList();

		/// <summary>
		/// While true, the radio CheckedChanged handlers return early. Setting Checked while
		/// loading, or while restoring after a refused change, therefore leaves ScaleType alone.
		/// </summary>
		private bool m_isLoading = false;

		private Button removeButton;
		private Button addButton;
		private Label scaleNumberLabel;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button okButton;
		private Label label1;
		private SeparatorLine seperatorLine1;
		private RadioButton loadCellChannels;
		private RadioButton serialScales;
		private ListView sourcesList;
		private ListView selectedList;
		private RadioButton cyledexSystems;
		private ImageList imageList1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// LoadUsedComponents must run before LoadData, because LoadSources filters against the
		/// used lists it fills.
		/// </summary>
		public ScaleConfigurationForm( ScaleDataCollection scaleDataCollection, string targetScaleCommandSuffix )
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			EVTADOR.Windows.Forms.FormPosManager.GetInstance().RegisterForm(this);

			// Both lists sort by item text, so the order in which items are added does not matter.
			// Text order puts "Load Cell A/D #10" before "Load Cell A/D #2".
			this.sourcesList.Sorting = SortOrder.Ascending;
			this.selectedList.Sorting = SortOrder.Ascending;

			this.m_scales = scaleDataCollection;
			this.m_currentScale = this.m_scales.GetScaleData( targetScaleCommandSuffix );
			this.scaleNumberLabel.Text = "Configure Scale " +  targetScaleCommandSuffix;
			this.LoadUsedComponents();
			this.LoadData();
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScaleConfigurationForm));
			this.sourcesList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.selectedList = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.scaleNumberLabel = new System.Windows.Forms.Label();
			this.loadCellChannels = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.serialScales = new System.Windows.Forms.RadioButton();
			this.cyledexSystems = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// sourcesList
			// 
			this.sourcesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader1});
			this.sourcesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.sourcesList.Location = new System.Drawing.Point(16, 48);
			this.sourcesList.Name = "sourcesList";
			this.sourcesList.Size = new System.Drawing.Size(184, 97);
			this.sourcesList.SmallImageList = this.imageList1;
			this.sourcesList.TabIndex = 0;
			this.sourcesList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Sources";
			this.columnHeader1.Width = 175;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// selectedList
			// 
			this.selectedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader2});
			this.selectedList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.selectedList.Location = new System.Drawing.Point(280, 48);
			this.selectedList.Name = "selectedList";
			this.selectedList.Size = new System.Drawing.Size(184, 97);
			this.selectedList.SmallImageList = this.imageList1;
			this.selectedList.TabIndex = 1;
			this.selectedList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Selected";
			this.columnHeader2.Width = 175;
			// 
			// removeButton
			// 
			this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeButton.Image")));
			this.removeButton.Location = new System.Drawing.Point(216, 96);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(48, 32);
			this.removeButton.TabIndex = 17;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// addButton
			// 
			this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("addButton.Image")));
			this.addButton.Location = new System.Drawing.Point(216, 56);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(48, 32);
			this.addButton.TabIndex = 16;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// scaleNumberLabel
			// 
			this.scaleNumberLabel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.scaleNumberLabel.Location = new System.Drawing.Point(16, 8);
			this.scaleNumberLabel.Name = "scaleNumberLabel";
			this.scaleNumberLabel.Size = new System.Drawing.Size(192, 24);
			this.scaleNumberLabel.TabIndex = 20;
			this.scaleNumberLabel.Text = "Configure Scale #1";
			// 
			// loadCellChannels
			// 
			this.loadCellChannels.Location = new System.Drawing.Point(32, 200);
			this.loadCellChannels.Name = "loadCellChannels";
			this.loadCellChannels.Size = new System.Drawing.Size(168, 16);
			this.loadCellChannels.TabIndex = 21;
			this.loadCellChannels.Text = "Load Cell A/D Channels";
			this.loadCellChannels.CheckedChanged += new System.EventHandler(this.loadCellChannels_CheckedChanged);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(358, 318);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(112, 32);
			this.okButton.TabIndex = 22;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 168);
			this.label1.Name = "label1";
			this.label1.TabIndex = 23;
			this.label1.Text = "Source Types";
			this.label1.Size = new System.Drawing.Size(128, 16);
			// 
			// seperatorLine1
			// 
			this.seperatorLine1.Location = new System.Drawing.Point(16, 184);
			this.seperatorLine1.Name = "seperatorLine1";
			this.seperatorLine1.Size = new System.Drawing.Size(184, 8);
			// 
			// serialScales
			// 
			this.serialScales.Location = new System.Drawing.Point(32, 248);
			this.serialScales.Name = "serialScales";
			this.serialScales.Size = new System.Drawing.Size(128, 16);
			this.serialScales.TabIndex = 26;
			this.serialScales.Text = "Serial Ports";
			this.serialScales.CheckedChanged += new System.EventHandler(this.serialScales_CheckedChanged);
			// 
			// cyledexSystems
			// 
			this.cyledexSystems.Location = new System.Drawing.Point(32, 272);
			this.cyledexSystems.Name = "cyledexSystems";
			this.cyledexSystems.Size = new System.Drawing.Size(128, 16);
			this.cyledexSystems.TabIndex = 27;
			// 
			// ScaleConfigurationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(480, 360);
			this.ControlBox = false;
			this.Controls.Add(this.cyledexSystems);
			this.Controls.Add(this.serialScales);
			this.Controls.Add(this.seperatorLine1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.loadCellChannels);
			this.Controls.Add(this.scaleNumberLabel);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.selectedList);
			this.Controls.Add(this.sourcesList);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleConfigurationForm";
			this.ShowInTaskbar = false;
			this.Text = "Scale Configuration";
			this.Load += new System.EventHandler(this.ScaleConfigurationForm_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Application.Idle is static, so the handler added in ScaleConfigurationForm_Load must be
		/// removed here. Otherwise the application keeps referencing the form and keeps running the
		/// handler after the form closes.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				Application.Idle -= new EventHandler(this.Application_Idle);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// LoadScaleType sets a radio button, then the two lists are filled. The finally block
		/// clears the flag even if a load throws, so the radio handlers respond again afterwards.
		/// </summary>
		private void LoadData()
		{
			this.m_isLoading = true;
			try
			{
				this.LoadScaleType();
				this.LoadSelected();
				this.LoadSources();
			}
			finally
			{
				this.m_isLoading = false;
			}
		}

		/// <summary>
		/// Clears and refills the three used lists from every scale in the collection. Zero entries
		/// are empty slots and are skipped. Example: a LoadCell scale with components {2, 0, 3}
		/// adds 2 and 3 to m_usedAtoDs. A serial scale's components go to m_usedSerialPorts and a
		/// cyleDex scale's to m_usedQubes.
		/// </summary>
		private void LoadUsedComponents()
		{
			m_usedAtoDs.Clear();
            m_usedSerialPorts.Clear();
            m_usedQubes.Clear();

			foreach( ScaleData scale in this.m_scales )
			{
			    switch (scale.ScaleType)
			    {
			        case ScaleData.ScaleOperatingType.LoadCell:
			        {
			            int[] comps = scale.GetScaleComponents();
			            for (int j=0;  j < comps.Length;  j++)
			            {
			                if( comps[j] != 0 )
			                {
			                    this.m_usedAtoDs.Add( comps[j] );
			                }
			            }
			        }
			            break;
			        default:
			            // Serial and cyleDex scales share this default branch. Any other type, None
			            // included, claims nothing.
			            if ((scale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial) ||
			                (scale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial))
			            {
			                int[] comps = scale.GetScaleComponents();
			                for (int j = 0; j < comps.Length; j++)
			                {
			                    if (comps[j] != 0)
			                    {
			                        this.m_usedSerialPorts.Add(comps[j]);
			                    }
			                }
			            }
			            else if (scale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
			            {
			                int[] comps = scale.GetScaleComponents();
			                for (int j = 0; j < comps.Length; j++)
			                {
			                    if (comps[j] != 0)
			                    {
			                        this.m_usedQubes.Add(comps[j]);
			                    }
			                }
			            }
			            break;
			    }
			}
		}

		/// <summary>
		/// The previous flag value is saved and restored, not reset to false, so a call from inside
		/// LoadData keeps suppression on. For None, or any type without a case, no radio is
		/// changed.
		/// </summary>
		private void LoadScaleType()
		{
			bool loading = this.m_isLoading;
			this.m_isLoading = true;
			switch( this.m_currentScale.ScaleType )
			{
				case ScaleData.ScaleOperatingType.LegalSerial:
				case ScaleData.ScaleOperatingType.IndustrialSerial:
					this.serialScales.Checked = true;
					break;
                case ScaleData.ScaleOperatingType.cyleDex:
                    this.cyledexSystems.Checked = true;
			        break;
				case ScaleData.ScaleOperatingType.LoadCell:
					this.loadCellChannels.Checked = true;
					break;
			}
			this.m_isLoading = loading;
		}

		/// <summary>
		/// The sources depend on the current type. Serial types list comm ports whose EDP.INPUT
		/// machine value is SCALE or IND SC. cyleDex lists ports set to CYLEDEX. LoadCell lists
		/// channels 1 to MAX_ATOD_COUNT. In each case indexes already in the matching used list are
		/// left out. Any other type shows a single placeholder.
		/// </summary>
		private void LoadSources()
		{
            sourcesList.BeginUpdate();
            try
            {
                sourcesList.Items.Clear();
                switch (m_currentScale.ScaleType)
                {
                    case ScaleData.ScaleOperatingType.LegalSerial:
                    case ScaleData.ScaleOperatingType.IndustrialSerial:
                        foreach (EVTADOR.Revolution.rev720.Communications.CommPort commPort in m_scales.Indicator.CommPorts)
                        {
                            EVTADOR.Revolution.rev720.Base.SerialCommandList sct = (EVTADOR.Revolution.rev720.Base.SerialCommandList) commPort["EDP.INPUT"];
                            if ((sct.MachineValue == "SCALE") || (sct.MachineValue == "IND SC"))
                            {
                                // Drops the suffix's first character and parses the rest with the
                                // invariant culture: one prefix character followed by 3 gives
                                // index 3. A remainder that is not digits makes int.Parse throw
                                // FormatException.
                                int index = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);

                                if (IsComponentUsed(m_usedSerialPorts, index) == false)
                                {
                                    ListViewItem newItem = new ListViewItem();
                                    newItem.Text = string.Format("Serial Port {0}", commPort.CommandSuffix);
                                    // The Tag carries the int index that addButton_Click casts
                                    // back and passes to AddScaleComponent.
                                    newItem.Tag = index;
                                    newItem.ImageIndex = 0;
                                    sourcesList.Items.Add(newItem);
                                }
                            }
                        }
                        break;
                    case ScaleData.ScaleOperatingType.cyleDex:
                        foreach (EVTADOR.Revolution.rev720.Communications.CommPort commPort in m_scales.Indicator.CommPorts)
                        {
                            EVTADOR.Revolution.rev720.Base.SerialCommandList sct = (EVTADOR.Revolution.rev720.Base.SerialCommandList)commPort["EDP.INPUT"];
                            if (sct.MachineValue == "CYLEDEX")
                            {
                                int index = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);

                                if (IsComponentUsed(m_usedQubes, index) == false)
                                {
                                    ListViewItem newItem = new ListViewItem();
                                    newItem.Text = string.Format("cyleDex {0}", commPort.CommandSuffix);
                                    newItem.Tag = index;
                                    newItem.ImageIndex = 0;
                                    sourcesList.Items.Add(newItem);
                                }
                            }
                        }
                        break;
                    case ScaleData.ScaleOperatingType.LoadCell:
                        for (int i = 0; i < ScaleDataCollection.MAX_ATOD_COUNT; i++)
                        {
                            int index = i + 1;
                            if (IsComponentUsed(m_usedAtoDs, index) == false)
                            {
                                ListViewItem newItem = new ListViewItem();
                                newItem.Text = string.Format("Load Cell A/D #{0}", index);
                                newItem.Tag = index;
                                newItem.ImageIndex = 0;
                                sourcesList.Items.Add(newItem);
                            }
                        }
                        break;
                    default:
                        // The placeholder has no Tag. If it is selected and Add is pressed, the
                        // (int) cast of null throws, and addButton_Click catches that and shows
                        // its error message.
                        sourcesList.Items.Add(new ListViewItem("<Select a Scale Type>", 0));
                        break;
                }
            }
            finally
            {
                sourcesList.EndUpdate();
            }
		}

		/// <summary>
		/// A linear search that unboxes each entry. The used lists receive only ints from
		/// LoadUsedComponents, so the cast holds.
		/// </summary>
		private bool IsComponentUsed( ArrayList usedArray, int index )
		{
			bool used = false;
			for( int i = 0;  i < usedArray.Count;  i++ )
			{
				if( ((int)usedArray[i]) == index )
				{
					used = true;
					break;
				}
			}
			return used;
		}

		/// <summary>
		/// Shows the current scale's nonzero components, labelled by its type. For None, or any
		/// other type, the list is left empty.
		/// </summary>
		private void LoadSelected()
		{
            selectedList.BeginUpdate();
            try
            {
                selectedList.Items.Clear();

                if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LoadCell)
                {
                    int[] comp = m_currentScale.GetScaleComponents();
                    foreach (int index in comp)
                    {
                        if (index != 0)
                        {
                            ListViewItem newItem = new ListViewItem();
                            newItem.Text = string.Format("Load Cell A/D #{0}", index);
                            newItem.Tag = index;
                            newItem.ImageIndex = 0;
                            selectedList.Items.Add(newItem);
                        }
                    }
                }
                else if ((m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial) ||
                         (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial))
                {
                    int[] comp = m_currentScale.GetScaleComponents();
                    foreach (int index in comp)
                    {
                        if (index != 0)
                        {
                            ListViewItem newItem = new ListViewItem();
                            newItem.Text = string.Format("Serial Port #{0}", index);
                            newItem.Tag = index;
                            newItem.ImageIndex = 0;
                            selectedList.Items.Add(newItem);
                        }
                    }
                }
                else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
                {
                    int[] comp = m_currentScale.GetScaleComponents();
                    foreach (int index in comp)
                    {
                        if (index != 0)
                        {
                            ListViewItem newItem = new ListViewItem();
                            newItem.Text = string.Format("cyleDex #{0}", index);
                            newItem.Tag = index;
                            newItem.ImageIndex = 0;
                            selectedList.Items.Add(newItem);
                        }
                    }
                }
            }
            finally
            {
                selectedList.EndUpdate();
            }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if( this.m_currentScale != null )
			{
				// A scale left with no components is stored as type None when OK is pressed.
				if( this.m_currentScale.ComponentCount == 0 )
				{
					this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.None;
				}
			}
			// Setting DialogResult closes a form shown with ShowDialog. With ControlBox off and no
			// other button, this is the form's only way out.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// A radio switch raises CheckedChanged on both the old button and the new one; the Checked
		/// test ignores the button being cleared. If the ScaleType setter throws ArgumentException,
		/// the message is shown and LoadScaleType re-checks the radio of the type the scale still
		/// has.
		/// </summary>
		private void loadCellChannels_CheckedChanged(object sender, EventArgs e)
		{
			if( this.m_isLoading == true )
			{
				return;
			}

			if( this.loadCellChannels.Checked == false )
			{
				return;
			}

            try
            {
                m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
                LoadSources();
            }
            catch (ArgumentException)
            {
                MessageBox.Show(this, STR_ThisScaleContainsAssignedComponentsRemoveAllComp, STR_ScaleContainsComponents, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                LoadScaleType();
            }
		}


		/// <summary>
		/// Both serial types share this radio button. Switching to it from another type stores
		/// LegalSerial. Clicking it again while it is already checked raises no change.
		/// </summary>
		private void serialScales_CheckedChanged(object sender, EventArgs e)
		{
			if( this.m_isLoading == true )
			{
				return;
			}

			if( this.serialScales.Checked == false )
			{
				return;
			}

            try
            {
                m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LegalSerial;
                LoadSources();
            }
            catch (ArgumentException)
            {
                MessageBox.Show(this, STR_ThisScaleContainsAssignedComponentsRemoveAllComp, STR_ScaleContainsComponents, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                LoadScaleType();
            }
		}

        private void cyledexSystems_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_isLoading == true)
            {
                return;
            }

            if (this.cyledexSystems.Checked == false)
            {
                return;
            }

            try
            {
                m_currentScale.ScaleType = ScaleData.ScaleOperatingType.cyleDex;
                LoadSources();
            }
            catch (ArgumentException)
            {
                MessageBox.Show(this, STR_ThisScaleContainsAssignedComponentsRemoveAllComp, STR_ScaleContainsComponents, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                LoadScaleType();
            }
        }



		/// <summary>
		/// Takes the first selected source's Tag and adds it to the scale. The used lists are
		/// rebuilt before the sources, so the added index drops out of the left list, and then the
		/// selected list is reloaded. Any exception is written to Debug and reported, and later
		/// steps are skipped.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{
			if( this.sourcesList.SelectedItems.Count == 0 )
			{
				return;
			}
			int selectIndex = -1;

			try
			{
				selectIndex = (int)this.sourcesList.SelectedItems[0].Tag;
				this.m_currentScale.AddScaleComponent( selectIndex );
				this.LoadUsedComponents();
				this.LoadSources();
				this.LoadSelected();
			}
			catch( Exception exception )
			{
				Debug.WriteLine(exception.ToString());
				MessageBox.Show( this, "There was an error adding the component to the scale.", "Add Component", MessageBoxButtons.OK, MessageBoxIcon.Error ); 
			}
		}

		/// <summary>
		/// Mirrors addButton_Click. Rebuilding the used lists before LoadSources makes the removed
		/// index reappear among the sources.
		/// </summary>
		private void removeButton_Click(object sender, EventArgs e)
		{
			if( this.selectedList.SelectedItems.Count == 0 )
			{
				return;
			}
			int selectIndex = -1;
			
			try
			{
				selectIndex = (int)this.selectedList.SelectedItems[0].Tag;
				this.m_currentScale.RemoveScaleComponent( selectIndex );
				this.LoadUsedComponents();
				this.LoadSources();
				this.LoadSelected();
			}
			catch( Exception exception )
			{
				Debug.WriteLine(exception.ToString());
                MessageBox.Show(this, "There was an error removing the component from the scale.", "Remove Component", MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
		}

		private void ScaleConfigurationForm_Load(object sender, EventArgs e)
		{
			Application.Idle += new EventHandler(this.Application_Idle);
		}

		/// <summary>
		/// Runs whenever the application goes idle, so the buttons follow the selections without
		/// handlers for selection changes.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			this.addButton.Enabled = (this.sourcesList.SelectedItems.Count > 0);
			this.removeButton.Enabled = (this.selectedList.SelectedItems.Count > 0);
		}
	}
}
