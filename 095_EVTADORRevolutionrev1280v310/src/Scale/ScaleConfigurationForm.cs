/*
 * Edits which inputs feed one scale of an indicator. The constructor finds the scale by its
 * command suffix and records every component already assigned to any scale. It then fills the type
 * radio buttons, the selected list and the sources list while m_isLoading keeps the radio handlers
 * quiet. Picking a type writes it to the scale and refills the sources. Adding or removing writes
 * to the scale at once, then rebuilds the used lists, the sources and the selected list in that
 * order, because the sources are filtered by the used lists. An idle handler keeps the add and
 * remove buttons in step with the scale type, and the OK button clears the type of a scale left
 * empty.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v310.Base;
using EVTADOR.Revolution.rev1280.v310.Hardware;
using EVTADOR.Revolution.rev1280.v310.Properties;

#endregion // Using Directives

namespace EVTADOR.Revolution.rev1280.v310.Scale
{
	public class ScaleConfigurationForm : System.Windows.Forms.Form
	{
		#region Constructors

		/// <summary>
		/// The scale is looked up once here and edited in place for the life of the form. Suffixes
		/// have the form "#n", since other methods parse them with Substring(1) and build them as
		/// "#" plus a number; the suffix also fills the heading label.
		/// </summary>
		public ScaleConfigurationForm(Indicator indicator, ScaleDataCollection scaleDataCollection,
			string targetScaleCommandSuffix)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			m_indicator = indicator;
			m_scales = scaleDataCollection;

			m_currentScale = m_scales.GetScaleData(targetScaleCommandSuffix);
			scaleNumberLabel.Text = string.Format(Resources.ScaleConfigurationForm_ScaleConfigurationForm_Configure_Scale,
				targetScaleCommandSuffix);

			// The used lists must be built before LoadData, because LoadSources inside it hides
			// every component those lists hold.
			LoadUsedComponents();
			LoadData();
		}

		#endregion // Constructors

		#region Private Methods

		private void LoadData()
		{
			// While this flag is set, the radio CheckedChanged handlers return at once. Checking
			// the button for the stored type therefore does not write the type back or reload the
			// sources.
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
		/// Rebuilds the used lists from every scale, this one included. Those lists are what stop
		/// the same channel, port or cyleDex scale from being offered to two scales.
		/// </summary>
		private void LoadUsedComponents()
		{
			// This runs again after every add and remove, so the lists are cleared first;
			// otherwise a removed component would stay hidden from the sources list.
			m_usedAtoDs.Clear();
			m_usedScales.Clear();
			m_usedAnalogInputs.Clear();
			m_usedSerialPorts.Clear();
			m_usedQubes.Clear();

			// The current scale is included, so components it already holds are left out of its
			// own sources list too. A scale whose type has no case here, such as a program scale
			// or None, records nothing.
			foreach (ScaleData scale in m_scales)
			{
				switch (scale.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
						// Zero marks an empty component slot and is skipped, so channel, port or
						// scale number 0 is never treated as used.
						foreach (int index in scale.GetScaleComponents().Where(t => t != 0))
							m_usedAtoDs.Add(index);

						break;
					// For a total scale the components are scale numbers, so m_usedScales holds
					// every scale already summed by some total scale.
					case ScaleData.ScaleOperatingType.Total:
						foreach (int index in scale.GetScaleComponents().Where(t => t != 0))
							m_usedScales.Add(index);

						break;
					case ScaleData.ScaleOperatingType.AnalogInput:
						foreach (int index in scale.GetScaleComponents().Where(t => t != 0))
							m_usedAnalogInputs.Add(index);

						break;
					// All three serial kinds share m_usedSerialPorts, so a port or TCP client
					// taken by one kind is hidden from the others. TCP clients appear here as 101
					// to 103.
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
					case ScaleData.ScaleOperatingType.SensocarDLC:
						foreach (int index in scale.GetScaleComponents().Where(t => t != 0))
							m_usedSerialPorts.Add(index);

						break;
					case ScaleData.ScaleOperatingType.cyleDex:
					case ScaleData.ScaleOperatingType.cyleDex3:
					{
						// An cyleDex scale stores only its port as a component, and the scale number
						// on that unit sits in SC.IQUBESCALE. With no components, FirstOrDefault
						// gives 0, and an entry for port 0 is still recorded.
						int comm = scale.GetScaleComponents().FirstOrDefault();
						// Convert.ToInt32 gives 0 for a null value and throws for text that is not
						// a number.
						int scaleIndex = Convert.ToInt32(scale["SC.IQUBESCALE"].Value);
						m_usedQubes.Add(new CyleDexInfo(comm, scaleIndex));
						break;
					}
				}
			}
		}

		private void LoadScaleType()
		{
			// The caller's flag is saved and restored rather than cleared. A call from LoadData
			// therefore stays inside its loading window, and a call from a handler's catch block
			// keeps that handler from running again as the button changes. A type with no case
			// here, such as None, checks nothing and leaves the buttons as they are.
			bool initializing = m_isLoading;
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
				case ScaleData.ScaleOperatingType.SensocarDLC:
					sensocarDigitalLoadCells.Checked = true;
					break;
				case ScaleData.ScaleOperatingType.cyleDex:
					cyledexSystems.Checked = true;
					break;
				case ScaleData.ScaleOperatingType.cyleDex3:
					cyledex3Systems.Checked = true;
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
			}

			m_isLoading = initializing;
		}

		private void LoadSources()
		{
			// BeginUpdate stops the list redrawing while items are cleared and added. The finally
			// block runs EndUpdate even if a loader throws, for instance when a port suffix does
			// not parse.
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
						LoadQubeScaleSources("CYLEDEX2");
						break;
					case ScaleData.ScaleOperatingType.cyleDex3:
						LoadQubeScaleSources("CYLEDEX3");
						break;
					case ScaleData.ScaleOperatingType.ProgramScale:
						// A program scale takes no sources, so only a placeholder item with no Tag
						// is shown. Application_Idle keeps the add button disabled for this type,
						// so that missing Tag is never cast.
						sourcesList.Items.Add(new System.Windows.Forms.ListViewItem(
							Resources.ScaleConfigurationForm_LoadSources__No_Selection_Required_, 0));
						break;
					case ScaleData.ScaleOperatingType.AnalogInput:
						LoadAnalogInputScaleSources();
						break;
					case ScaleData.ScaleOperatingType.LoadCell:
						LoadSmartCardScaleSources();
						break;
					case ScaleData.ScaleOperatingType.SensocarDLC:
						LoadSensocarDlcScaleSources();
						break;
					// This also covers the None type, whose placeholder has no Tag either; add
					// stays disabled for None.
					default:
						sourcesList.Items.Add(new System.Windows.Forms.ListViewItem(
							Resources.ScaleConfigurationForm_LoadSources__Select_a_Scale_Type_, 0));
						break;
				}
			}
			finally
			{
				sourcesList.EndUpdate();
			}
		}

		/// <summary>
		/// Each option card slot owns two channel numbers whatever card sits in it, so slot n
		/// always maps to channels 2n+1 and 2n+2 and numbering does not shift when cards change. A
		/// single A/D card offers only the first channel and a dual card offers both.
		/// </summary>
		private void LoadSmartCardScaleSources()
		{
			for (int option = 0; option < m_indicator.HardwareCards.OptionCards.Count; option++)
			{
				// Option cards are looked up by the keys "#0", "#1" and so on, one per slot up to
				// the card count.
				var key = $"#{option}";
				if (m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.SingleAd)
				{
					// Worked example: slot 0 gives channel 1, and slot 2 gives (2+1)*2-1 = 5; a
					// dual card in slot 2 then also offers channel 6.
					int channel = (option + 1) * 2 - 1;
					if (!IsComponentUsed(m_usedAtoDs, channel))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = string.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, channel),
							Tag = channel,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
				else if (m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.DualAd)
				{
					int channel = (option + 1) * 2 - 1;
					if (!IsComponentUsed(m_usedAtoDs, channel))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = string.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, channel),
							Tag = channel,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
					channel++;
					if (!IsComponentUsed(m_usedAtoDs, channel))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = string.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, channel),
							Tag = channel,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Analog inputs use the same two-per-slot numbering as the A/D channels. A DualAnalogIn
		/// card in slot 1 offers 3 and 4, while a single AnalogIn card in slot 1 offers only 3.
		/// </summary>
		private void LoadAnalogInputScaleSources()
		{
			for (int option = 0; option < m_indicator.HardwareCards.OptionCards.Count; option++)
			{
				var key = $"#{option}";
				if (m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.DualAnalogIn)
				{
					int channel = (option + 1) * 2 - 1;
					if (!IsComponentUsed(m_usedAnalogInputs, channel))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text =
								string.Format(Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, channel),
							Tag = channel,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
					channel++;
					if (!IsComponentUsed(m_usedAnalogInputs, channel))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text =
								string.Format(Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, channel),
							Tag = channel,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}

				if (m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.AnalogIn)
				{
					int channel = (option + 1) * 2 - 1;
					if (!IsComponentUsed(m_usedAnalogInputs, channel))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text =
								string.Format(Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, channel),
							Tag = channel,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// This relies on CyleDexInfo.Equals comparing by value. A fresh instance matches a used
		/// entry when both the port and the scale number are equal.
		/// </summary>
		private bool IsCyleDexUsed(int comm, int scale)
		{
			// A new CyleDexInfo is built for the comparison, and Equals matches both fields, so
			// port 3 scale 2 does not match port 2 scale 3.
			return m_usedQubes.Any(x => x.Equals(new CyleDexInfo(comm, scale)));
		}

		/// <summary>
		/// Offers each of cyleDex scales 1 to 5 on every serial port and TCP client whose input is
		/// set to cyleDexType. Serial ports are numbered from their suffix, so "#3" gives 3. TCP
		/// clients 1 to 3 get the fixed numbers 101 to 103.
		/// </summary>
		private void LoadQubeScaleSources(string cyleDexType)
		{
			foreach (Communications.CommPort port in m_scales.Indicator.CommPorts)
			{
				// The cast requires each port's EDP.INPUT entry to be a SerialCommandList.
				// MachineValue is compared with the exact type string passed in, so a port set for
				// one cyleDex generation is offered only to that type.
				if (((SerialCommandList)port["EDP.INPUT"]).MachineValue == cyleDexType)
				{
					// Substring(1) drops the leading '#', so suffix "#3" parses to 3; a suffix
					// with no number after its first character makes int.Parse throw.
					int portNumber = int.Parse(port.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					// Each scale number from 1 to 5 not yet taken on this port becomes an item
					// whose Tag is a CyleDexInfo, which addButton_Click reads back. For example,
					// if another scale uses port 3 scale 2, this port shows scales 1, 3, 4 and 5.
					for (int i = 1; i <= 5; i++)
					{
						if (!IsCyleDexUsed(portNumber, i))
						{
							var item = new System.Windows.Forms.ListViewItem
							{
								Text = $"{cyleDexType} Port{port.CommandSuffix}: Scale {i}",
								Tag = new CyleDexInfo(portNumber, i),
								ImageIndex = 0
							};
							sourcesList.Items.Add(item);
						}
					}
				}
			}

			if (((SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == cyleDexType)
			{
				// LoadSelected treats component values below 100 as serial ports and 101 to 103 as
				// TCP clients, so these numbers keep the two kinds apart.
				int portNumber = 101;
				for (int i = 1; i <= 5; i++)
				{
					if (!IsCyleDexUsed(portNumber, i))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = $"{cyleDexType} TCPC#1: Scale {i}",
							Tag = new CyleDexInfo(portNumber, i),
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
			}

			if (((SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == cyleDexType)
			{
				int portNumber = 102;
				for (int i = 1; i <= 5; i++)
				{
					if (!IsCyleDexUsed(portNumber, i))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = $"{cyleDexType} TCPC#2: Scale {i}",
							Tag = new CyleDexInfo(portNumber, i),
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
			}

			if (((SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == cyleDexType)
			{
				int portNumber = 103;
				for (int i = 1; i <= 5; i++)
				{
					if (!IsCyleDexUsed(portNumber, i))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = $"{cyleDexType} TCPC#3: Scale {i}",
							Tag = new CyleDexInfo(portNumber, i),
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Serial ports and TCP clients whose input is "SCALE" or "IND SC" can feed a serial scale.
		/// Port numbers follow the same scheme as the cyleDex sources: the suffix number for serial
		/// ports, and 101 to 103 for TCP clients.
		/// </summary>
		private void LoadSerialScaleSources()
		{
			SerialCommandList mach;
			foreach (Communications.CommPort port in m_scales.Indicator.CommPorts)
			{
				mach = (SerialCommandList)port["EDP.INPUT"];
				// "SCALE" and "IND SC" sources share one radio button and one list.
				// addButton_Click later picks LegalSerial for "SCALE" and IndustrialSerial for any
				// other value.
				if ((mach.MachineValue == "SCALE") || (mach.MachineValue == "IND SC"))
				{
					int portNumber = int.Parse(port.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!IsComponentUsed(m_usedSerialPorts, portNumber))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = string.Format(Resources.ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port,
								port.CommandSuffix),
							Tag = portNumber,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
			}

			mach = (SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"];
			if ((mach.MachineValue == "SCALE") || (mach.MachineValue == "IND SC"))
			{
				int portNumber = 101;
				if (!IsComponentUsed(m_usedSerialPorts, portNumber))
				{
					var item = new System.Windows.Forms.ListViewItem
					{
						Text = "TCP Client #1",
						Tag = portNumber,
						ImageIndex = 0
					};
					sourcesList.Items.Add(item);
				}
			}

			mach = (SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"];
			if ((mach.MachineValue == "SCALE") || (mach.MachineValue == "IND SC"))
			{
				int portNumber = 102;
				if (!IsComponentUsed(m_usedSerialPorts, portNumber))
				{
					var item = new System.Windows.Forms.ListViewItem
					{
						Text = "TCP Client #2",
						Tag = portNumber,
						ImageIndex = 0
					};
					sourcesList.Items.Add(item);
				}
			}

			mach = (SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"];
			if ((mach.MachineValue == "SCALE") || (mach.MachineValue == "IND SC"))
			{
				int portNumber = 103;
				if (!IsComponentUsed(m_usedSerialPorts, portNumber))
				{
					var item = new System.Windows.Forms.ListViewItem
					{
						Text = "TCP Client #3",
						Tag = portNumber,
						ImageIndex = 0
					};
					sourcesList.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Only serial ports set to DIGITALLOADCELL are offered; TCP clients are not. These ports
		/// share m_usedSerialPorts with the serial scales, so a port held by either kind is hidden.
		/// </summary>
		private void LoadSensocarDlcScaleSources()
		{
			foreach (Communications.CommPort port in m_scales.Indicator.CommPorts)
			{
				if (((SerialCommandList)port["EDP.INPUT"]).MachineValue == "DIGITALLOADCELL")
				{
					int portNumber = int.Parse(port.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!IsComponentUsed(m_usedSerialPorts, portNumber))
					{
						var item = new System.Windows.Forms.ListViewItem
						{
							Text = string.Format(Resources.ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port, port.CommandSuffix),
							Tag = portNumber,
							ImageIndex = 0
						};
						sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Lists the other load cell and cyleDex scales that can be summed into a total scale. A
		/// scale that another total scale already uses is left out.
		/// </summary>
		private void LoadTotalScaleSources()
		{
			foreach (ScaleData scale in m_scales)
			{
				// we can't add ourself as a source
				if (scale == m_currentScale)
					continue;

				// Only load cell and cyleDex scales can be summed. Total scales, serial, analog
				// and program scales are never offered, so one total scale cannot contain another.
				if ((scale.ScaleType != ScaleData.ScaleOperatingType.LoadCell) &&
				    (scale.ScaleType != ScaleData.ScaleOperatingType.cyleDex) &&
				    (scale.ScaleType != ScaleData.ScaleOperatingType.cyleDex3))
					continue;

				// The scale number comes from the suffix, so scale "#4" gets Tag 4; LoadSelected
				// turns 4 back into "#4" to find the scale again.
				int portNumber = int.Parse(scale.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
				// m_usedScales also holds this scale's own components, so a scale already in the
				// selected list is hidden here as well.
				if (IsComponentUsed(m_usedScales, portNumber))
					continue;

				var item = new System.Windows.Forms.ListViewItem();
				switch (scale.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
						item.Text = string.Format(
							Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, scale.CommandSuffix);
						break;
					case ScaleData.ScaleOperatingType.cyleDex:
					case ScaleData.ScaleOperatingType.cyleDex3:
						item.Text = string.Format(Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_, scale.CommandSuffix);
						break;
				}

				item.Tag = portNumber;
				item.ImageIndex = 0;

				sourcesList.Items.Add(item);
			}
		}

		/// <summary>
		/// This is a linear search. The lists are rebuilt from the scales after each change rather
		/// than updated item by item.
		/// </summary>
		private static bool IsComponentUsed(IEnumerable<int> usedArray, int index)
		{
			return usedArray.Any(t => t == index);
		}

		/// <summary>
		/// Rebuilds the selected list from the components stored on the scale. Each item gets the
		/// same Tag form its sources item had, an int for most types and a CyleDexInfo for cyleDex,
		/// which is what removeButton_Click casts.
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
						// Empty slots (0) are skipped, as in LoadUsedComponents.
						foreach (var componentSelectListItem in m_currentScale.GetScaleComponents()
							         .Where(componentIndex => componentIndex != 0)
							         .Select(componentIndex => new System.Windows.Forms.ListViewItem
							         {
								         Text = string.Format(Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D,
									         componentIndex),
								         Tag = componentIndex,
								         ImageIndex = 0
							         }))
						{
							selectedList.Items.Add(componentSelectListItem);
						}
						break;
					case ScaleData.ScaleOperatingType.Total:
						foreach (int index in m_currentScale.GetScaleComponents())
						{
							if (index == 0)
								continue;

							// A component that no longer names a scale in the collection is
							// skipped rather than shown.
							ScaleData oScale = m_scales.GetScaleData("#" + index.ToString(CultureInfo.InvariantCulture));
							if (oScale == null)
								continue;

							var item = new System.Windows.Forms.ListViewItem();
							// Only load cell and cyleDex scales get a label here; a component
							// scale of any other type is still added, with empty text.
							switch (oScale.ScaleType)
							{
								case ScaleData.ScaleOperatingType.LoadCell:
									item.Text = string.Format(
										Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, oScale.CommandSuffix);
									break;
								case ScaleData.ScaleOperatingType.cyleDex:
								case ScaleData.ScaleOperatingType.cyleDex3:
									item.Text = string.Format(Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_,
										oScale.CommandSuffix);
									break;
							}

							item.Tag = index;
							item.ImageIndex = 0;
							selectedList.Items.Add(item);
						}

						break;
					case ScaleData.ScaleOperatingType.AnalogInput:
						foreach (int index in m_currentScale.GetScaleComponents())
						{
							if (index == 0)
								continue;

							var comp = new System.Windows.Forms.ListViewItem
							{
								Text = string.Format(Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, index),
								Tag = index,
								ImageIndex = 0
							};
							selectedList.Items.Add(comp);
						}

						break;
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
					case ScaleData.ScaleOperatingType.SensocarDLC:
						foreach (int index in m_currentScale.GetScaleComponents())
						{
							// Values 1 to 99 are serial port numbers and 101 to 103 are TCP
							// clients. Any other value, such as 100 or 104, is not listed.
							if ((index != 0) && (index < 100))
							{
								var comp = new System.Windows.Forms.ListViewItem
								{
									Text = string.Format(Resources.ScaleConfigurationForm_LoadSelected_Serial_Port___0_, index),
									Tag = index,
									ImageIndex = 0
								};
								selectedList.Items.Add(comp);
							}
							else if (index == 101)
							{
								var comp = new System.Windows.Forms.ListViewItem
								{
									Text = "TCP Client #1",
									Tag = index,
									ImageIndex = 0
								};
								selectedList.Items.Add(comp);
							}
							else if (index == 102)
							{
								var comp = new System.Windows.Forms.ListViewItem
								{
									Text = "TCP Client #2",
									Tag = index,
									ImageIndex = 0
								};
								selectedList.Items.Add(comp);
							}
							else if (index == 103)
							{
								var comp = new System.Windows.Forms.ListViewItem
								{
									Text = "TCP Client #3",
									Tag = index,
									ImageIndex = 0
								};
								selectedList.Items.Add(comp);
							}
						}

						break;
					case ScaleData.ScaleOperatingType.cyleDex:
					case ScaleData.ScaleOperatingType.cyleDex3:
						// A cyleDex scale keeps a single component, its port, read with
						// FirstOrDefault; 0 means no port is assigned yet, so nothing is listed.
						int comm = m_currentScale.GetScaleComponents().FirstOrDefault();
						if (comm != 0)
						{
							// The scale number on the unit comes from SC.IQUBESCALE, which
							// addButton_Click writes along with the port.
							int scale = Convert.ToInt32(m_currentScale["SC.IQUBESCALE"].Value);
							string label = $"Port#{comm}";
							// Example: comm 102 gives the label "TCPC#2" and comm 3 gives
							// "Port#3".
							if (comm > 100 && comm < 104)
								label = $"TCPC#{comm-100}";
							var comp = new System.Windows.Forms.ListViewItem
							{
								Text = $"cyleDex {label}: Scale {scale}",
								Tag = new CyleDexInfo(comm, scale),
								ImageIndex = 0
							};
							selectedList.Items.Add(comp);
						}

						break;
					default:
						break;
				}
			}
			finally
			{
				selectedList.EndUpdate();
			}
		}

		/// <summary>
		/// Every type change, add and remove has already been written to the scale before this
		/// runs, so the button only tidies up and sets the result.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// A scale with no components is reset to the None type, so an empty scale does not
			// keep a type that has no source. A program scale takes no sources, so it keeps its type.
			if ((m_currentScale != null) && (m_currentScale.ComponentCount == 0) &&
			    (m_currentScale.ScaleType != ScaleData.ScaleOperatingType.ProgramScale))
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.None;

			// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
			// caller.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Radio buttons in one group raise CheckedChanged for the button being unchecked as well
		/// as for the one being checked, so only the checked button acts.
		/// </summary>
		private void loadCellChannels_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!loadCellChannels.Checked)
				return;

			try
			{
				// An ArgumentException from this assignment is taken to mean the scale still holds
				// components. The catch shows the message, and LoadScaleType re-checks the button
				// for the type the scale reports, with m_isLoading set so this handler is not
				// re-entered. The sources list is not reloaded in that case.
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		/// <summary>
		/// This follows the loadCellChannels_CheckedChanged pattern and sets the Total type, which
		/// lists other scales as sources.
		/// </summary>
		private void existingScales_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!existingScales.Checked)
				return;

			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.Total;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void serialScales_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!serialScales.Checked)
				return;

			try
			{
				// Legal and industrial serial sources share this button. LegalSerial is set here,
				// and addButton_Click replaces it with the type that matches the chosen port's
				// input.
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LegalSerial;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void cyledexSystems_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!cyledexSystems.Checked)
				return;

			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.cyleDex;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void cyledex3Systems_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!cyledex3Systems.Checked)
				return;

			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.cyleDex3;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}
		
		/// <summary>
		/// This follows the same pattern; a program scale takes no sources, so LoadSources shows
		/// only a placeholder.
		/// </summary>
		private void programScales_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!programScales.Checked)
				return;

			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.ProgramScale;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		private void analogInputs_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!analogInputs.Checked)
				return;

			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.AnalogInput;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		/// <summary>
		/// Only the first selected item is added. For cyleDex types, the scale number is written
		/// before the port component is added.
		/// </summary>
		private void addButton_Click(object sender, System.EventArgs e)
		{
			if (sourcesList.SelectedItems.Count == 0)
				return;

			try
			{
				if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex ||
				    m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex3)
				{
					// The as cast yields null for an item without a CyleDexInfo Tag, so such an
					// item adds nothing.
					var cyleDex = sourcesList.SelectedItems[0].Tag as CyleDexInfo;
					if (cyleDex != null)
					{
						m_currentScale["SC.IQUBESCALE"].Value = cyleDex.Scale;
						m_currentScale.AddScaleComponent(cyleDex.Comm);
					}
				}
				else
				{
					// The cast throws for an item with no int Tag, and the catch below turns that
					// into the error message.
					int nComponentIndex = (int)sourcesList.SelectedItems[0].Tag;
					if ((m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial) ||
					    (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial))
					{
						// This runs while the scale is still empty, because Application_Idle
						// enables add for serial types only when ComponentCount is 0, so the type
						// is settled before the first component arrives.
						if (nComponentIndex < 100)
						{
							// Port number 3 becomes suffix "#3", the same form the sources list
							// parsed it from.
							string portSuffix = string.Format("#{0}", nComponentIndex);
							var mach = (SerialCommandList)
								m_indicator.CommPorts.GetCommPort(portSuffix)["EDP.INPUT"];
							m_currentScale.ScaleType = (mach.MachineValue == "SCALE")
								? ScaleData.ScaleOperatingType.LegalSerial
								: ScaleData.ScaleOperatingType.IndustrialSerial;
						}
						else if (nComponentIndex == 101)
						{
							var mach = (SerialCommandList)m_indicator.EthernetTcp["TCPC1.INPUT"];
							m_currentScale.ScaleType = (mach.MachineValue == "SCALE")
								? ScaleData.ScaleOperatingType.LegalSerial
								: ScaleData.ScaleOperatingType.IndustrialSerial;
						}
						else if (nComponentIndex == 102)
						{
							var mach = (SerialCommandList)m_indicator.EthernetTcp["TCPC2.INPUT"];
							m_currentScale.ScaleType = (mach.MachineValue == "SCALE")
								? ScaleData.ScaleOperatingType.LegalSerial
								: ScaleData.ScaleOperatingType.IndustrialSerial;
						}
						else if (nComponentIndex == 103)
						{
							var mach = (SerialCommandList)m_indicator.EthernetTcp["TCPC3.INPUT"];
							m_currentScale.ScaleType = (mach.MachineValue == "SCALE")
								? ScaleData.ScaleOperatingType.LegalSerial
								: ScaleData.ScaleOperatingType.IndustrialSerial;
						}
					}

					if ((m_currentScale.ScaleType == ScaleData.ScaleOperatingType.SensocarDLC) && (nComponentIndex < 100))
						m_currentScale.ScaleType = ScaleData.ScaleOperatingType.SensocarDLC;

					m_currentScale.AddScaleComponent(nComponentIndex);
				}

				// The used lists are rebuilt first because LoadSources filters on them, so the
				// added source drops out of the sources list.
				LoadUsedComponents();
				LoadSources();
				LoadSelected();
			}
			catch (System.Exception)
			{
				// Any exception from the type change, the add or the refresh is reported with this
				// one generic message.
				MessageBox.Show(this,
					Resources.ScaleConfigurationForm_addButton_Click_There_was_an_error_adding_the_component_to_the_scale_,
					Resources.ScaleConfigurationForm_addButton_Click_Add_Component, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			if (selectedList.SelectedItems.Count == 0)
				return;

			try
			{
				if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex ||
				    m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex3)
				{
					// For cyleDex only the port component is removed; SC.IQUBESCALE keeps its
					// value.
					var cyleDex = selectedList.SelectedItems[0].Tag as CyleDexInfo;
					if (cyleDex != null)
						m_currentScale.RemoveScaleComponent(cyleDex.Comm);
				}
				else
				{
					// Non-cyleDex Tags are always ints here, because LoadSelected stores an int Tag
					// for every type except cyleDex.
					int nComponentIndex = (int)selectedList.SelectedItems[0].Tag;
					m_currentScale.RemoveScaleComponent(nComponentIndex);
				}

				// Same refresh order as in addButton_Click, so the removed component shows up
				// again in the sources list.
				LoadUsedComponents();
				LoadSources();
				LoadSelected();
			}
			catch (System.Exception)
			{
				MessageBox.Show(this,
					Resources.ScaleConfigurationForm_removeButton_Click_There_was_an_error_removing_the_component_from_the_scale_,
					Resources.ScaleConfigurationForm_removeButton_Click_Remove_Component, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void ScaleConfigurationForm_Load(object sender, System.EventArgs e)
		{
			// Application.Idle is a static event, so this subscription would outlive the form;
			// Dispose removes it.
			Application.Idle += Application_Idle;
		}

		/// <summary>
		/// This runs each time the message queue empties, so the button states follow selection
		/// changes without handlers on each list.
		/// </summary>
		private void Application_Idle(object sender, System.EventArgs e)
		{
			if (m_currentScale != null)
			{
				// A total scale may sum several scales, so add needs only a selection. None and
				// program scales never take sources. Every other type is limited to one component
				// through this form, so add is enabled only while the scale is empty.
				if (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total)
					addButton.Enabled = sourcesList.SelectedItems.Count > 0;
				else if ((m_currentScale.ScaleType == ScaleData.ScaleOperatingType.None) ||
				         (m_currentScale.ScaleType == ScaleData.ScaleOperatingType.ProgramScale))
					addButton.Enabled = false;
				else
					addButton.Enabled = (sourcesList.SelectedItems.Count > 0) && (m_currentScale.ComponentCount == 0);
			}

			removeButton.Enabled = selectedList.SelectedItems.Count > 0;
		}

		private void sourcesList_DoubleClick(object sender, System.EventArgs e)
		{
			// PerformClick raises Click only while the button is enabled, so a double-click obeys
			// the same rules Application_Idle sets.
			if (sourcesList.SelectedItems.Count > 0 && sourcesList.SelectedItems[0] != null)
				addButton.PerformClick();
		}

		private void selectedList_DoubleClick(object sender, System.EventArgs e)
		{
			if (selectedList.SelectedItems.Count > 0 && selectedList.SelectedItems[0] != null)
				removeButton.PerformClick();
		}

		private void sensocarDigitalLoadCells_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading)
				return;

			if (!sensocarDigitalLoadCells.Checked)
				return;

			try
			{
				m_currentScale.ScaleType = ScaleData.ScaleOperatingType.SensocarDLC;
				LoadSources();
			}
			catch (System.ArgumentException)
			{
				MessageBox.Show(this, STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP,
					STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				LoadScaleType();
			}
		}

		#endregion // Private Methods

		#region Private Variables

		/// <summary>
		/// Every type radio handler shows these when the type change is refused.
		/// </summary>
		private const string STR_SCALE_CONTAINS_COMPONENTS = "Scale contains components";
		private const string STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP =
			"This scale contains assigned components. Remove all components before changing scale operating type.";

		/// <summary>
		/// Component numbers already in use, rebuilt by LoadUsedComponents from all scales; the
		/// sources loaders hide anything these lists hold. Each kind has its own list because the
		/// numbering overlaps, so A/D channel 1, analog input 1 and serial port 1 are all 1.
		/// </summary>
		private readonly List<int> m_usedAnalogInputs = new List<int>();
		private readonly List<int> m_usedAtoDs = new List<int>();

		/// <summary>
		/// A cyleDex entry needs its port and its scale number together, so it is stored as a
		/// CyleDexInfo rather than an int.
		/// </summary>
		private readonly List<CyleDexInfo> m_usedQubes = new List<CyleDexInfo>();
		private readonly List<int> m_usedScales = new List<int>();
		private readonly List<int> m_usedSerialPorts = new List<int>();
		private readonly ScaleData m_currentScale;
		private readonly Indicator m_indicator;
		private readonly ScaleDataCollection m_scales;

		/// <summary>
		/// True while LoadData or LoadScaleType set the radio buttons from stored data, which tells
		/// the CheckedChanged handlers to do nothing.
		/// </summary>
		private bool m_isLoading;

		#endregion // Private Variables

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing the static Idle handler stops it from running against a disposed form
				// and lets the form be collected.
				System.Windows.Forms.Application.Idle -= Application_Idle;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(ScaleConfigurationForm));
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
			this.existingScales = new System.Windows.Forms.RadioButton();
			this.serialScales = new System.Windows.Forms.RadioButton();
			this.cyledexSystems = new System.Windows.Forms.RadioButton();
			this.programScales = new System.Windows.Forms.RadioButton();
			this.analogInputs = new System.Windows.Forms.RadioButton();
			this.sensocarDigitalLoadCells = new System.Windows.Forms.RadioButton();
			this.cyledex3Systems = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// sourcesList
			// 
			this.sourcesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1
			});
			this.sourcesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.sourcesList.HideSelection = false;
			this.sourcesList.Location = new System.Drawing.Point(16, 48);
			this.sourcesList.Name = "sourcesList";
			this.sourcesList.Size = new System.Drawing.Size(184, 97);
			this.sourcesList.SmallImageList = this.imageList1;
			this.sourcesList.TabIndex = 0;
			this.sourcesList.UseCompatibleStateImageBehavior = false;
			this.sourcesList.View = System.Windows.Forms.View.Details;
			this.sourcesList.DoubleClick += new System.EventHandler(this.sourcesList_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Sources";
			this.columnHeader1.Width = 175;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// selectedList
			// 
			this.selectedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader2
			});
			this.selectedList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.selectedList.HideSelection = false;
			this.selectedList.Location = new System.Drawing.Point(280, 48);
			this.selectedList.Name = "selectedList";
			this.selectedList.Size = new System.Drawing.Size(184, 97);
			this.selectedList.SmallImageList = this.imageList1;
			this.selectedList.TabIndex = 3;
			this.selectedList.UseCompatibleStateImageBehavior = false;
			this.selectedList.View = System.Windows.Forms.View.Details;
			this.selectedList.DoubleClick += new System.EventHandler(this.selectedList_DoubleClick);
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
			this.removeButton.TabIndex = 2;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// addButton
			// 
			this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("addButton.Image")));
			this.addButton.Location = new System.Drawing.Point(216, 56);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(48, 32);
			this.addButton.TabIndex = 1;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// scaleNumberLabel
			// 
			this.scaleNumberLabel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.scaleNumberLabel.Location = new System.Drawing.Point(16, 8);
			this.scaleNumberLabel.Name = "scaleNumberLabel";
			this.scaleNumberLabel.Size = new System.Drawing.Size(192, 24);
			this.scaleNumberLabel.TabIndex = 20;
			this.scaleNumberLabel.Text = "Configure Scale #1";
			// 
			// loadCellChannels
			// 
			this.loadCellChannels.Location = new System.Drawing.Point(32, 189);
			this.loadCellChannels.Name = "loadCellChannels";
			this.loadCellChannels.Size = new System.Drawing.Size(168, 23);
			this.loadCellChannels.TabIndex = 5;
			this.loadCellChannels.Text = "Load Cell A/D Channels";
			this.loadCellChannels.CheckedChanged += new System.EventHandler(this.loadCellChannels_CheckedChanged);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom |
			                                                             System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(358, 359);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(112, 32);
			this.okButton.TabIndex = 11;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 168);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Source Types";
			// 
			// existingScales
			// 
			this.existingScales.Location = new System.Drawing.Point(32, 213);
			this.existingScales.Name = "existingScales";
			this.existingScales.Size = new System.Drawing.Size(128, 23);
			this.existingScales.TabIndex = 6;
			this.existingScales.Text = "Existing Scales";
			this.existingScales.CheckedChanged += new System.EventHandler(this.existingScales_CheckedChanged);
			// 
			// serialScales
			// 
			this.serialScales.Location = new System.Drawing.Point(32, 237);
			this.serialScales.Name = "serialScales";
			this.serialScales.Size = new System.Drawing.Size(211, 23);
			this.serialScales.TabIndex = 7;
			this.serialScales.Text = "Communications Ports";
			this.serialScales.CheckedChanged += new System.EventHandler(this.serialScales_CheckedChanged);
			// 
			// cyledexSystems
			// 
			this.cyledexSystems.Location = new System.Drawing.Point(32, 261);
			this.cyledexSystems.Name = "cyledexSystems";
			this.cyledexSystems.Size = new System.Drawing.Size(128, 23);
			this.cyledexSystems.TabIndex = 8;
			this.cyledexSystems.Text = "cyleDex2 Systems";
			this.cyledexSystems.CheckedChanged += new System.EventHandler(this.cyledexSystems_CheckedChanged);
			// 
			// programScales
			// 
			this.programScales.Location = new System.Drawing.Point(32, 309);
			this.programScales.Name = "programScales";
			this.programScales.Size = new System.Drawing.Size(128, 23);
			this.programScales.TabIndex = 9;
			this.programScales.Text = "Program Scales";
			this.programScales.CheckedChanged += new System.EventHandler(this.programScales_CheckedChanged);
			// 
			// analogInputs
			// 
			this.analogInputs.Location = new System.Drawing.Point(32, 333);
			this.analogInputs.Name = "analogInputs";
			this.analogInputs.Size = new System.Drawing.Size(160, 23);
			this.analogInputs.TabIndex = 10;
			this.analogInputs.Text = "Analog Inputs";
			this.analogInputs.CheckedChanged += new System.EventHandler(this.analogInputs_CheckedChanged);
			// 
			// sensocarDigitalLoadCells
			// 
			this.sensocarDigitalLoadCells.Location = new System.Drawing.Point(32, 357);
			this.sensocarDigitalLoadCells.Name = "sensocarDigitalLoadCells";
			this.sensocarDigitalLoadCells.Size = new System.Drawing.Size(160, 23);
			this.sensocarDigitalLoadCells.TabIndex = 25;
			this.sensocarDigitalLoadCells.Text = "Sensocar Digital Load Cells";
			this.sensocarDigitalLoadCells.CheckedChanged += new System.EventHandler(this.sensocarDigitalLoadCells_CheckedChanged);
			// 
			// cyledex3Systems
			// 
			this.cyledex3Systems.Location = new System.Drawing.Point(32, 285);
			this.cyledex3Systems.Name = "cyledex3Systems";
			this.cyledex3Systems.Size = new System.Drawing.Size(128, 23);
			this.cyledex3Systems.TabIndex = 26;
			this.cyledex3Systems.Text = "cyleDex3 Systems";
			this.cyledex3Systems.CheckedChanged += new System.EventHandler(this.cyledex3Systems_CheckedChanged);
			// 
			// ScaleConfigurationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(480, 401);
			this.ControlBox = false;
			this.Controls.Add(this.cyledex3Systems);
			this.Controls.Add(this.sensocarDigitalLoadCells);
			this.Controls.Add(this.analogInputs);
			this.Controls.Add(this.programScales);
			this.Controls.Add(this.cyledexSystems);
			this.Controls.Add(this.serialScales);
			this.Controls.Add(this.existingScales);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.loadCellChannels);
			this.Controls.Add(this.scaleNumberLabel);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.selectedList);
			this.Controls.Add(this.sourcesList);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleConfigurationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scale Configuration";
			this.Load += new System.EventHandler(this.ScaleConfigurationForm_Load);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Label scaleNumberLabel;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label label1;
		private Library.SeparatorLine seperatorLine1;
		private System.Windows.Forms.RadioButton loadCellChannels;
		private System.Windows.Forms.RadioButton existingScales;
		private System.Windows.Forms.RadioButton serialScales;
		private System.Windows.Forms.RadioButton programScales;
		private System.Windows.Forms.RadioButton analogInputs;
		/// <summary>
		/// Items in both lists carry their component in Tag: an int for most types, a CyleDexInfo
		/// for cyleDex, and no Tag on the placeholder items.
		/// </summary>
		private System.Windows.Forms.ListView sourcesList;
		private System.Windows.Forms.ListView selectedList;
		private System.Windows.Forms.RadioButton cyledexSystems;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton sensocarDigitalLoadCells;
		private System.Windows.Forms.RadioButton cyledex3Systems;

		/// <summary>
		/// Identifies one cyleDex scale by its port number and its scale number on that unit. It is
		/// used both as a list item Tag and as an entry in m_usedQubes.
		/// </summary>
		private class CyleDexInfo
		{
			public CyleDexInfo(int comm, int scale)
			{
				Comm = comm;
				Scale = scale;
			}

			public int Comm { get; }
			public int Scale { get; }

			/// <summary>
			/// Equals is overridden so Any and other equality checks compare by port and scale
			/// number, and GetHashCode is overridden with it so equal instances hash alike.
			/// </summary>
			public override bool Equals(object other)
			{
				if (!(other is CyleDexInfo))
					return false;

				return Equals((CyleDexInfo)other);
			}

			/// <summary>
			/// This private overload is called only after the type check above, so other is never
			/// null here.
			/// </summary>
			private bool Equals(CyleDexInfo other)
			{
				return (Comm == other.Comm) && (Scale == other.Scale);
			}

			public override int GetHashCode()
			{
				// XOR of the two fields gives equal hashes for equal instances. Swapped pairs such
				// as (1,2) and (2,1) also share a hash, which affects only hash lookups, not
				// Equals.
				return Comm.GetHashCode() ^ Scale.GetHashCode();
			}
		}
	} // class ScaleConfigurationForm
} // namespace EVTADOR.Revolution.rev1280.v310.Scale
