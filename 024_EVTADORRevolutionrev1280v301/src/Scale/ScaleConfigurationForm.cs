/*
 * Lets the user choose an operating type for one scale in a ScaleDataCollection and move numbered
 * components between a list of available sources and that scale's own list. The constructor finds
 * the target scale and gathers every nonzero component index already claimed by any scale, one
 * list per kind of source. It then sets the radio buttons and fills both lists, and every add or
 * remove repeats the same rebuild in the same order. Radio handlers write the new type straight
 * into the ScaleData and reload the sources. The m_isLoading flag keeps those handlers quiet while
 * code itself checks a button, and an idle handler enables the add and remove buttons only when
 * the type and selection allow it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Communications;
using EVTADOR.Revolution.rev1280.v301.Hardware;
using EVTADOR.Revolution.rev1280.v301.Properties;
using ArgumentException = System.ArgumentException;

namespace EVTADOR.Revolution.rev1280.v301.Scale
{
	public class ScaleConfigurationForm : Form
	{
		/// <summary>
		/// Caption and text of the box shown when a type change raises an ArgumentException.
		/// </summary>
		private const string STR_SCALE_CONTAINS_COMPONENTS = "Scale contains components";
		private const string STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP = "This scale contains assigned components. Remove all components before changing scale operating type.";

		/// <summary>
		/// Component indexes claimed by any scale in the collection, one list per kind of source,
		/// rebuilt by LoadUsedComponents. The current scale's own indexes are included, so the
		/// sources list never offers what the selected list already shows.
		/// </summary>
		private readonly List<int> m_usedAnalogInputs = new List<int>();
		private readonly List<int> m_usedAtoDs = new List<int>();
		private readonly List<int> m_usedQubes = new List<int>();
		private readonly List<int> m_usedScales = new List<int>();
		private readonly List<int> m_usedSerialPorts = new List<int>();
		/// <summary>
		/// The scale being edited. Handlers change its type and components as soon as a button is
		/// clicked, not only when OK is pressed.
		/// </summary>
		private readonly ScaleData m_currentScale;
		private readonly Indicator m_indicator;
		private readonly ScaleDataCollection m_scales;
		/// <summary>
		/// True while code sets radio buttons, so CheckedChanged handlers return without changing
		/// the scale type or reloading.
		/// </summary>
		private bool m_isLoading;

		private Button removeButton;
		private Button addButton;
		private Label scaleNumberLabel;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button okButton;
		private Label label1;
		private SeparatorLine seperatorLine1;
		private RadioButton loadCellChannels;
		private RadioButton existingScales;
		private RadioButton serialScales;
		private RadioButton programScales;
		private RadioButton analogInputs;
		private ListView sourcesList;
		private ListView selectedList;
		private RadioButton cyledexSystems;
		private ImageList imageList1;
		private IContainer components;

		public ScaleConfigurationForm(Indicator indicator, ScaleDataCollection scaleDataCollection,
			string targetScaleCommandSuffix)
		{
			InitializeComponent();
			FormPosManager.GetInstance().RegisterForm(this);
			m_indicator = indicator;

			// Both lists sort on item text, not on the index in Tag, so the order follows the
			// formatted resource strings.
			sourcesList.Sorting = SortOrder.Ascending;
			selectedList.Sorting = SortOrder.Ascending;

			m_scales = scaleDataCollection;

			m_currentScale = m_scales.GetScaleData(targetScaleCommandSuffix);

			scaleNumberLabel.Text = String.Format(Resources.ScaleConfigurationForm_ScaleConfigurationForm_Configure_Scale, targetScaleCommandSuffix);

			// The used lists must be filled before LoadData, because LoadSources filters against
			// them.
			LoadUsedComponents();
			LoadData();
		}

		/// <summary>
		/// Sets the radio button first, then the selected list, then the sources list. m_isLoading
		/// stays true throughout so the radio change does not run a type handler, and the finally
		/// block clears the flag even if loading throws.
		/// </summary>
		private void LoadData()
		{
			m_isLoading = true;
			try
			{
				LoadScaleType();
				LoadSelected();
				LoadSources();
			}
			finally
			{
				m_isLoading = false;
			}
		}

		/// <summary>
		/// Rebuilds every used list from scratch by scanning all scales, treating a zero entry in a
		/// component array as an empty slot. Program and None scales contribute nothing.
		/// LegalSerial and IndustrialSerial share one list because both draw on comm ports.
		/// </summary>
		private void LoadUsedComponents()
		{
			m_usedAtoDs.Clear();
			m_usedScales.Clear();
			m_usedAnalogInputs.Clear();
			m_usedSerialPorts.Clear();
			m_usedQubes.Clear();

			foreach (var scaleData in m_scales)
			{
				switch (scaleData.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
						// Each scale's components go only into the list for its own type, so an
						// index claimed under one type does not block the same number under
						// another.
						foreach (var index in scaleData.GetScaleComponents().Where(t => t != 0))
							m_usedAtoDs.Add(index);
						break;
					case ScaleData.ScaleOperatingType.Total:
						foreach (var index in scaleData.GetScaleComponents().Where(t => t != 0))
							m_usedScales.Add(index);
						break;
					case ScaleData.ScaleOperatingType.AnalogInput:
						foreach (var index in scaleData.GetScaleComponents().Where(t => t != 0))
							m_usedAnalogInputs.Add(index);
						break;
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
						foreach (var index in scaleData.GetScaleComponents().Where(t => t != 0))
							m_usedSerialPorts.Add(index);
						break;
					case ScaleData.ScaleOperatingType.cyleDex:
						foreach (var index in scaleData.GetScaleComponents().Where(t => t != 0))
							m_usedQubes.Add(index);
						break;
				}
			}
		}

		/// <summary>
		/// Checks the radio button matching the current type and leaves every button as it is for
		/// None. The previous flag value is saved and restored rather than cleared, so a call from
		/// inside LoadData keeps suppression on. A call from a handler's catch block re-checks a
		/// button without re-entering a handler.
		/// </summary>
		private void LoadScaleType()
		{
			var oldLoading = m_isLoading;
			m_isLoading = true;
			switch (m_currentScale.ScaleType)
			{
				case ScaleData.ScaleOperatingType.Total:
					existingScales.Checked = true;
					break;
				case ScaleData.ScaleOperatingType.LegalSerial:
				case ScaleData.ScaleOperatingType.IndustrialSerial:
					serialScales.Checked = true;
					break;
				case ScaleData.ScaleOperatingType.cyleDex:
					cyledexSystems.Checked = true;
					break;
				case ScaleData.ScaleOperatingType.ProgramScale:
					programScales.Checked = true;
					break;
				case ScaleData.ScaleOperatingType.AnalogInput:
					analogInputs.Checked = true;
					break;
				case ScaleData.ScaleOperatingType.LoadCell:
					loadCellChannels.Checked = true;
					break;
				default: //None
					break;
			}
			m_isLoading = oldLoading;
		}

		/// <summary>
		/// Refills the sources list for the current type between BeginUpdate and EndUpdate. Program
		/// scales and None get one placeholder row with no Tag, and the idle handler keeps the add
		/// button disabled for those types.
		/// </summary>
		private void LoadSources()
		{
			sourcesList.BeginUpdate();
			try
			{
				sourcesList.Items.Clear();

				switch (m_currentScale.ScaleType)
				{
					case ScaleData.ScaleOperatingType.Total:
						LoadTotalScaleSources();
						break;
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
						LoadSerialScaleSources();
						break;
					case ScaleData.ScaleOperatingType.cyleDex:
						LoadQubeScaleSources();
						break;
					case ScaleData.ScaleOperatingType.ProgramScale:
						sourcesList.Items.Add(new ListViewItem(Resources.ScaleConfigurationForm_LoadSources__No_Selection_Required_, 0));
						break;
					case ScaleData.ScaleOperatingType.AnalogInput:
						LoadAnalogInputScaleSources();
						break;
					case ScaleData.ScaleOperatingType.LoadCell:
						LoadSmartCardScaleSources();
						break;
					default: //None
						sourcesList.Items.Add(new ListViewItem(Resources.ScaleConfigurationForm_LoadSources__Select_a_Scale_Type_, 0));
						break;
				}
			}
			finally
			{
				sourcesList.EndUpdate();
			}
		}
		/// <summary>
		/// Lists load-cell A/D channels from option cards keyed "#0", "#1" and so on. Card slot i
		/// owns the index pair (i+1)*2-1 and (i+1)*2, so slot 0 gives 1 and 2 and slot 2 gives 5
		/// and 6. A single A/D card offers only the odd index of its pair and a dual card offers
		/// both; other card kinds are skipped.
		/// </summary>
		private void LoadSmartCardScaleSources()
		{
			for (var i = 0; i < m_indicator.HardwareCards.OptionCards.Count; i++)
			{
				var key = $"#{i}";
				if (m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.SingleAd)
				{
					var index = ((i + 1) * 2) - 1; //single ad uses one index
					if (IsComponentUsed(m_usedAtoDs, index)) continue; //don't add the index to the list if it's already being used.
					var item = new ListViewItem
					{
						Text = String.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, index),
						Tag = index,
						ImageIndex = 0,
					};
					sourcesList.Items.Add(item);
				}
				else if (m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.DualAd)
				{
					var index = ((i + 1) * 2) - 1; //dual ad uses two indexes
					if (!IsComponentUsed(m_usedAtoDs, index))
					{
						var item = new ListViewItem
						{
							Text = String.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, index),
							Tag = index,
							ImageIndex = 0,
						};
						sourcesList.Items.Add(item);
					}
					// Second channel of a dual card, for example slot 1 moves from index 3 to 4.
					index++;
					if (!IsComponentUsed(m_usedAtoDs, index))
					{
						var item = new ListViewItem
						{
							Text = String.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, index),
							Tag = index,
							ImageIndex = 0,
						};
						sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Uses the same slot-to-index pairing as load cells and offers both indexes of each
		/// AnalogIn card, filtered against m_usedAnalogInputs.
		/// </summary>
		private void LoadAnalogInputScaleSources()
		{
			for (var i = 0; i < m_indicator.HardwareCards.OptionCards.Count; i++)
			{
				var key = $"#{i}";
				if (m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.AnalogIn)
				{
					var index = ((i + 1) * 2) - 1;
					if (!IsComponentUsed(m_usedAnalogInputs, index)) //don't add the index to the list if it's already being used.
					{
						var item = new ListViewItem
						{
							Text = String.Format(Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, index),
							Tag = index,
							ImageIndex = 0,
						};
						sourcesList.Items.Add(item);
					}
					index++;
					if (!IsComponentUsed(m_usedAnalogInputs, index))
					{
						var item = new ListViewItem
						{
							Text = String.Format(Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, index),
							Tag = index,
							ImageIndex = 0,
						};
						sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Offers each comm port whose EDP.INPUT setting is "CYLEDEX", unless some cyleDex scale
		/// already uses its number.
		/// </summary>
		private void LoadQubeScaleSources()
		{
			foreach (var cp in m_scales.Indicator.CommPorts)
			{
				var cl = (SerialCommandList)cp["EDP.INPUT"];

				if (cl.MachineValue != "CYLEDEX")
					continue;

				// The index is the port suffix without its first character, so "#2" gives 2,
				// parsed with the invariant culture.
				var index = Int32.Parse(cp.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
				if (!IsComponentUsed(m_usedQubes, index))
				{
					var item = new ListViewItem
					{
						Text = String.Format(Resources.ScaleConfigurationForm_LoadQubeScaleSources_cyleDex, cp.CommandSuffix),
						Tag = index,
						ImageIndex = 0,
					};
					sourcesList.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Offers ports set to "SCALE" or "IND SC" under one radio button; the exact serial type is
		/// chosen when a port is added.
		/// </summary>
		private void LoadSerialScaleSources()
		{
			foreach (var cp in m_scales.Indicator.CommPorts)
			{
				var cl = (SerialCommandList)cp["EDP.INPUT"];

				if (cl.MachineValue != "SCALE" && cl.MachineValue != "IND SC")
					continue;

				var index = Int32.Parse(cp.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
				if (IsComponentUsed(m_usedSerialPorts, index)) continue;
				var item = new ListViewItem
				{
					Text = String.Format(Resources.ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port, cp.CommandSuffix),
					Tag = index,
					ImageIndex = 0,
				};
				sourcesList.Items.Add(item);
			}
		}

		/// <summary>
		/// Offers other scales for a total, skipping the scale being edited and any scale already
		/// listed among some total's components. The Tag is the member scale's number taken from
		/// its suffix, so "#3" gives 3, which LoadSelected turns back into "#3".
		/// </summary>
		private void LoadTotalScaleSources()
		{
			foreach (var scaleData in m_scales)
			{
				if (ReferenceEquals(m_currentScale, scaleData))
					continue;
				// Only load-cell and cyleDex scales can be totalled. Total scales are never offered,
				// so one total can never contain another.
				if (scaleData.ScaleType != ScaleData.ScaleOperatingType.LoadCell && scaleData.ScaleType != ScaleData.ScaleOperatingType.cyleDex)
					continue;
				var index = Int32.Parse(scaleData.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
				if (IsComponentUsed(m_usedScales, index))
					continue;
				var item = new ListViewItem();
				switch (scaleData.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
						item.Text = string.Format(Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, scaleData.CommandSuffix);
						break;
					case ScaleData.ScaleOperatingType.cyleDex:
						item.Text = string.Format(Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_, scaleData.CommandSuffix);
						break;
				}
				item.Tag = index;
				item.ImageIndex = 0;
				sourcesList.Items.Add(item);
			}
		}

		/// <summary>
		/// True when index appears anywhere in the list, found by a linear scan.
		/// </summary>
		private static bool IsComponentUsed(IEnumerable<int> usedArray, int index)
		{
			return usedArray.Any(t => t == index);
		}

		/// <summary>
		/// Shows the current scale's nonzero components, using the same text forms as the sources
		/// list. Program and None scales leave the list empty.
		/// </summary>
		private void LoadSelected()
		{
			selectedList.BeginUpdate();
			try
			{
				selectedList.Items.Clear();
				switch (m_currentScale.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
						foreach (var item in m_currentScale.GetScaleComponents().Where(componentIndex => componentIndex != 0).Select(componentIndex => new ListViewItem
						{
							Text = String.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, componentIndex),
							Tag = componentIndex,
							ImageIndex = 0
						}))
						{
							selectedList.Items.Add(item);
						}
						break;
					case ScaleData.ScaleOperatingType.Total:
						foreach (var componentIndex in m_currentScale.GetScaleComponents())
						{
							if (componentIndex == 0)
								continue;
							// A member index n is looked up as scale "#n"; if no such scale
							// exists, the entry is dropped from the list without a message.
							var scale = m_scales.GetScaleData("#" + componentIndex.ToString(CultureInfo.InvariantCulture));
							if (scale == null)
								continue;
							var item = new ListViewItem();
							// For any member type other than load cell or cyleDex, the item text
							// stays empty.
							switch (scale.ScaleType)
							{
								case ScaleData.ScaleOperatingType.LoadCell:
									item.Text = String.Format(Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, scale.CommandSuffix);
									break;
								case ScaleData.ScaleOperatingType.cyleDex:
									item.Text = string.Format(Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_, scale.CommandSuffix);
									break;
							}
							item.Tag = componentIndex;
							item.ImageIndex = 0;
							selectedList.Items.Add(item);
						}
						break;
					case ScaleData.ScaleOperatingType.AnalogInput:
						foreach (var componentIndex in m_currentScale.GetScaleComponents())
						{
							if (componentIndex == 0)
								continue;
							var item = new ListViewItem
							{
								Text = String.Format(Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, componentIndex),
								Tag = componentIndex,
								ImageIndex = 0,
							};
							selectedList.Items.Add(item);
						}
						break;
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
						foreach (var componentIndex in m_currentScale.GetScaleComponents())
						{
							if (componentIndex == 0)
								continue;
							var item = new ListViewItem
							{
								Text = String.Format(Resources.ScaleConfigurationForm_LoadSelected_Serial_Port___0_, componentIndex),
								Tag = componentIndex,
								ImageIndex = 0,
							};
							selectedList.Items.Add(item);
						}
						break;
					case ScaleData.ScaleOperatingType.cyleDex:
						foreach (var componentIndex in m_currentScale.GetScaleComponents())
						{
							if (componentIndex == 0)
								continue;
							var item = new ListViewItem
							{
								Text = String.Format(Resources.ScaleConfigurationForm_LoadSelected_cyleDex___0_, componentIndex),
								Tag = componentIndex,
								ImageIndex = 0,
							};
							selectedList.Items.Add(item);
						}
						break;
				}
			}
			finally
			{
				selectedList.EndUpdate();
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// If a scale other than a program scale has no components when closed, its type is
			// reset to None, so an empty scale is never left with a source type.
			if (m_currentScale != null && m_currentScale.ComponentCount == 0 && m_currentScale.ScaleType != ScaleData.ScaleOperatingType.ProgramScale)
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.None;

			// Setting DialogResult closes the form when it was shown with ShowDialog.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Acts only when the button becomes checked, because unchecking the old button raises the
		/// event too. An ArgumentException from setting the type or reloading is reported as the
		/// scale still holding components. LoadScaleType then re-checks the button for whatever
		/// type the scale now has. The other five type handlers follow the same pattern.
		/// </summary>
		private void loadCellChannels_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (!loadCellChannels.Checked) return;
			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
				LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void existingScales_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (!existingScales.Checked) return;
			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.Total;
				LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void serialScales_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (!serialScales.Checked) return;
			try
			{
				// Serial starts as LegalSerial; addButton_Click sets LegalSerial or
				// IndustrialSerial from the chosen port.
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LegalSerial;
				LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void cyledexSystems_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (!cyledexSystems.Checked) return;
			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.cyleDex;
				LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void programScales_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (!programScales.Checked) return;
			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.ProgramScale;
				LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void analogInputs_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;
			if (!analogInputs.Checked) return;
			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.AnalogInput;
				LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		/// <summary>
		/// Adds the first selected source's Tag index to the scale. The used lists are rebuilt
		/// before LoadSources so the added index drops out of the sources. Any exception shows a
		/// generic error and skips the refresh.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{
			if (sourcesList.SelectedItems.Count == 0)
				return;

			try
			{
				var index = (int)sourcesList.SelectedItems[0].Tag;
				// For serial types the port "#index" is read first: "SCALE" makes the scale
				// LegalSerial and any other value makes it IndustrialSerial.
				if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial)
				{
					var commandSuffix = $"#{index}";
					var companyType = (SerialCommandList)m_indicator.CommPorts.GetCommPort(commandSuffix)["EDP.INPUT"];
					m_currentScale.ScaleType = companyType.MachineValue == "SCALE" ? ScaleData.ScaleOperatingType.LegalSerial : ScaleData.ScaleOperatingType.IndustrialSerial;
				}
				m_currentScale.AddScaleComponent(index);

				LoadUsedComponents();
				LoadSources();
				LoadSelected();
			}
			catch (Exception)
			{
				MessageBox.Show(this, Resources.ScaleConfigurationForm_addButton_Click_There_was_an_error_adding_the_component_to_the_scale_, Resources.ScaleConfigurationForm_addButton_Click_Add_Component, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Removes the first selected component, then refreshes in the same order as adding, so the
		/// index shows up among the sources again.
		/// </summary>
		private void removeButton_Click(object sender, EventArgs e)
		{
			if (selectedList.SelectedItems.Count == 0)
				return;

			try
			{
				var index = (int)selectedList.SelectedItems[0].Tag;
				m_currentScale.RemoveScaleComponent(index);

				LoadUsedComponents();
				LoadSources();
				LoadSelected();
			}
			catch (Exception)
			{
				MessageBox.Show(this, Resources.ScaleConfigurationForm_removeButton_Click_There_was_an_error_removing_the_component_from_the_scale_, Resources.ScaleConfigurationForm_removeButton_Click_Remove_Component, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ScaleConfigurationForm_Load(object sender, EventArgs e)
		{
			// The subscription is removed in Dispose.
			Application.Idle += Application_Idle;
		}

		/// <summary>
		/// Runs each time the message queue empties, so button states follow every selection
		/// change. A total may gather several scales, so adding needs only a selection. None and
		/// Program scales take no components. Every other type gets one component through this
		/// form, so add stays enabled only while the scale is empty.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			if (m_currentScale != null)
			{
				if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total)
				{
					addButton.Enabled = sourcesList.SelectedItems.Count > 0;
				}
				else if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.None || m_currentScale.ScaleType == ScaleData.ScaleOperatingType.ProgramScale)
				{
					addButton.Enabled = false;
				}
				else
				{
					addButton.Enabled = sourcesList.SelectedItems.Count > 0 && m_currentScale.ComponentCount == 0;
				}
			}

			removeButton.Enabled = selectedList.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Double-clicking goes through the button, and PerformClick does nothing while the idle
		/// handler has the button disabled, so the same rules apply.
		/// </summary>
		private void sourcesList_DoubleClick(object sender, EventArgs e)
		{
			if (sourcesList.SelectedItems.Count > 0)
				addButton.PerformClick();
		}

		private void selectedList_DoubleClick(object sender, EventArgs e)
		{
			if (selectedList.SelectedItems.Count > 0)
				removeButton.PerformClick();
		}

		/// <summary>
		/// Lays out two list views sharing one image list, add and remove buttons between them, six
		/// source-type radio buttons and OK, and wires every handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new ComponentResourceManager(typeof(ScaleConfigurationForm));
			this.sourcesList = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.imageList1 = new ImageList(this.components);
			this.selectedList = new ListView();
			this.columnHeader2 = new ColumnHeader();
			this.removeButton = new Button();
			this.addButton = new Button();
			this.scaleNumberLabel = new Label();
			this.loadCellChannels = new RadioButton();
			this.okButton = new Button();
			this.label1 = new Label();
			this.seperatorLine1 = new SeparatorLine();
			this.existingScales = new RadioButton();
			this.serialScales = new RadioButton();
			this.cyledexSystems = new RadioButton();
			this.programScales = new RadioButton();
			this.analogInputs = new RadioButton();
			this.SuspendLayout();
			// 
			// sourcesList
			// 
			this.sourcesList.Columns.AddRange(new[] { this.columnHeader1 });
			this.sourcesList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.sourcesList.Location = new Point(16, 48);
			this.sourcesList.Name = "sourcesList";
			this.sourcesList.Size = new Size(184, 97);
			this.sourcesList.SmallImageList = this.imageList1;
			this.sourcesList.TabIndex = 0;
			this.sourcesList.UseCompatibleStateImageBehavior = false;
			this.sourcesList.View = View.Details;
			this.sourcesList.DoubleClick += this.sourcesList_DoubleClick;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Sources";
			this.columnHeader1.Width = 175;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// selectedList
			// 
			this.selectedList.Columns.AddRange(new[] { this.columnHeader2 });
			this.selectedList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.selectedList.Location = new Point(280, 48);
			this.selectedList.Name = "selectedList";
			this.selectedList.Size = new Size(184, 97);
			this.selectedList.SmallImageList = this.imageList1;
			this.selectedList.TabIndex = 3;
			this.selectedList.UseCompatibleStateImageBehavior = false;
			this.selectedList.View = View.Details;
			this.selectedList.DoubleClick += this.selectedList_DoubleClick;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Selected";
			this.columnHeader2.Width = 175;
			// 
			// removeButton
			// 
			this.removeButton.FlatStyle = FlatStyle.Popup;
			this.removeButton.Image = (Image)resources.GetObject("removeButton.Image");
			this.removeButton.Location = new Point(216, 96);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new Size(48, 32);
			this.removeButton.TabIndex = 2;
			this.removeButton.Click += this.removeButton_Click;
			// 
			// addButton
			// 
			this.addButton.FlatStyle = FlatStyle.Popup;
			this.addButton.Image = (Image)resources.GetObject("addButton.Image");
			this.addButton.Location = new Point(216, 56);
			this.addButton.Name = "addButton";
			this.addButton.Size = new Size(48, 32);
			this.addButton.TabIndex = 1;
			this.addButton.Click += this.addButton_Click;
			// 
			// scaleNumberLabel
			// 
			this.scaleNumberLabel.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.scaleNumberLabel.Location = new Point(16, 8);
			this.scaleNumberLabel.Name = "scaleNumberLabel";
			this.scaleNumberLabel.Size = new Size(192, 24);
			this.scaleNumberLabel.TabIndex = 20;
			this.scaleNumberLabel.Text = "Configure Scale #1";
			// 
			// loadCellChannels
			// 
			this.loadCellChannels.Location = new Point(32, 193);
			this.loadCellChannels.Name = "loadCellChannels";
			this.loadCellChannels.Size = new Size(168, 23);
			this.loadCellChannels.TabIndex = 5;
			this.loadCellChannels.Text = "Load Cell A/D Channels";
			this.loadCellChannels.CheckedChanged += this.loadCellChannels_CheckedChanged;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Location = new Point(358, 318);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(112, 32);
			this.okButton.TabIndex = 11;
			this.okButton.Text = "OK";
			this.okButton.Click += this.okButton_Click;
			// 
			// label1
			// 
			this.label1.Location = new Point(16, 168);
			this.label1.Name = "label1";
			this.label1.Size = new Size(128, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Source Types";
			// 
			// seperatorLine1
			// 
			this.seperatorLine1.Location = new Point(16, 184);
			this.seperatorLine1.Name = "seperatorLine1";
			this.seperatorLine1.Size = new Size(184, 8);
			this.seperatorLine1.TabIndex = 24;
			// 
			// existingScales
			// 
			this.existingScales.Location = new Point(32, 219);
			this.existingScales.Name = "existingScales";
			this.existingScales.Size = new Size(128, 23);
			this.existingScales.TabIndex = 6;
			this.existingScales.Text = "Existing Scales";
			this.existingScales.CheckedChanged += this.existingScales_CheckedChanged;
			// 
			// serialScales
			// 
			this.serialScales.Location = new Point(32, 245);
			this.serialScales.Name = "serialScales";
			this.serialScales.Size = new Size(128, 23);
			this.serialScales.TabIndex = 7;
			this.serialScales.Text = "Serial Ports";
			this.serialScales.CheckedChanged += this.serialScales_CheckedChanged;
			// 
			// cyledexSystems
			// 
			this.cyledexSystems.Location = new Point(32, 271);
			this.cyledexSystems.Name = "cyledexSystems";
			this.cyledexSystems.Size = new Size(128, 23);
			this.cyledexSystems.TabIndex = 8;
			this.cyledexSystems.Text = "cyleDex Systems";
			this.cyledexSystems.CheckedChanged += this.cyledexSystems_CheckedChanged;
			// 
			// programScales
			// 
			this.programScales.Location = new Point(32, 297);
			this.programScales.Name = "programScales";
			this.programScales.Size = new Size(128, 23);
			this.programScales.TabIndex = 9;
			this.programScales.Text = "Program Scales";
			this.programScales.CheckedChanged += this.programScales_CheckedChanged;
			// 
			// analogInputs
			// 
			this.analogInputs.Location = new Point(32, 323);
			this.analogInputs.Name = "analogInputs";
			this.analogInputs.Size = new Size(160, 23);
			this.analogInputs.TabIndex = 10;
			this.analogInputs.Text = "Analog Inputs (0-10vdc)";
			this.analogInputs.CheckedChanged += this.analogInputs_CheckedChanged;
			// 
			// ScaleConfigurationForm
			// 
			this.AutoScaleBaseSize = new Size(5, 14);
			this.ClientSize = new Size(480, 360);
			this.ControlBox = false;
			this.Controls.Add(this.analogInputs);
			this.Controls.Add(this.programScales);
			this.Controls.Add(this.cyledexSystems);
			this.Controls.Add(this.serialScales);
			this.Controls.Add(this.existingScales);
			this.Controls.Add(this.seperatorLine1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.loadCellChannels);
			this.Controls.Add(this.scaleNumberLabel);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.selectedList);
			this.Controls.Add(this.sourcesList);
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleConfigurationForm";
			this.ShowInTaskbar = false;
			this.Text = "Scale Configuration";
			this.Load += this.ScaleConfigurationForm_Load;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Unsubscribes from the static Application.Idle event, which would otherwise keep the form
		/// reachable and call the handler after its controls are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Application.Idle -= Application_Idle;
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
