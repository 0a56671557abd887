using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Communications;
using EVTADOR.Revolution.rev1280.v308.Hardware;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
	public class ScaleConfigurationForm : Form
	{
		/// <summary>
		/// Identifies one cyleDex scale by its port (serial port number or 101 to 103 for TCP
		/// clients) and its scale number on that port. It has value equality so that lookups in
		/// m_usedQubes work on content, not on reference.
		/// </summary>
		private class CyleDexInfo
		{
			public int Comm { get; }

			public int Scale { get; }

			public CyleDexInfo(int comm, int scale)
			{
				this.Comm = comm;
				this.Scale = scale;
			}

			public override bool Equals(object other)
			{
				if (!(other is ScaleConfigurationForm.CyleDexInfo))
				{
					return false;
				}
				return this.Equals((ScaleConfigurationForm.CyleDexInfo)other);
			}

			private bool Equals(ScaleConfigurationForm.CyleDexInfo other)
			{
				return this.Comm == other.Comm && this.Scale == other.Scale;
			}

			public override int GetHashCode()
			{
				// XOR keeps equal pairs hashing the same. Swapped pairs such as (1,2) and (2,1)
				// collide, which costs only speed.
				return this.Comm.GetHashCode() ^ this.Scale.GetHashCode();
			}
		}

		private const string STR_SCALE_CONTAINS_COMPONENTS = "Scale contains components";

		private const string STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP = "This scale contains assigned components. Remove all components before changing scale operating type.";

		private readonly List<int> m_usedAnalogInputs = new List<int>();

		private readonly List<int> m_usedAtoDs = new List<int>();

		private readonly List<ScaleConfigurationForm.CyleDexInfo> m_usedQubes = new List<ScaleConfigurationForm.CyleDexInfo>();

		private readonly List<int> m_usedScales = new List<int>();

		private readonly List<int> m_usedSerialPorts = new List<int>();

		private readonly ScaleData m_currentScale;

		private readonly Indicator m_indicator;

		private readonly ScaleDataCollection m_scales;

		private bool m_isLoading;

		private System.Windows.Forms.Button removeButton;

		private System.Windows.Forms.Button addButton;

		private System.Windows.Forms.Label scaleNumberLabel;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private System.Windows.Forms.Button okButton;

		private System.Windows.Forms.Label label1;

		private EVTADOR.Revolution.Library.SeparatorLine seperatorLine1;

		private System.Windows.Forms.RadioButton loadCellChannels;

		private System.Windows.Forms.RadioButton existingScales;

		private System.Windows.Forms.RadioButton serialScales;

		private System.Windows.Forms.RadioButton programScales;

		private System.Windows.Forms.RadioButton analogInputs;

		private ListView sourcesList;

		private ListView selectedList;

		private System.Windows.Forms.RadioButton cyledexSystems;

		private ImageList imageList1;

		private IContainer components;

		private RadioButton sensocarDigitalLoadCells;

		public ScaleConfigurationForm(Indicator indicator, ScaleDataCollection scaleDataCollection, string targetScaleCommandSuffix)
		{
			this.InitializeComponent();
			this.m_indicator = indicator;
			this.m_scales = scaleDataCollection;
			this.m_currentScale = this.m_scales.GetScaleData(targetScaleCommandSuffix);
			this.scaleNumberLabel.Text = string.Format(Properties.Resources.ScaleConfigurationForm_ScaleConfigurationForm_Configure_Scale, targetScaleCommandSuffix);
			this.LoadUsedComponents();
			this.LoadData();
		}

		/// <summary>
		/// Sets the radio button first, then both lists. m_isLoading keeps the radio CheckedChanged
		/// handlers from writing the scale type back while the UI is being filled.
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
		/// Rebuilds, from every scale including the current one, which sources are taken, so each
		/// source list can hide them. Zero entries in the component lists mean empty slots and are
		/// skipped. Serial, legal, industrial and DLC scales share one list because they draw on
		/// the same port numbers.
		/// </summary>
		private void LoadUsedComponents()
		{
			this.m_usedAtoDs.Clear();
			this.m_usedScales.Clear();
			this.m_usedAnalogInputs.Clear();
			this.m_usedSerialPorts.Clear();
			this.m_usedQubes.Clear();
			foreach (ScaleData current in this.m_scales)
			{
				switch (current.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
					foreach (int current2 in 
						from t in current.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedAtoDs.Add(current2);
					}
					break;
					case ScaleData.ScaleOperatingType.Total:
					foreach (int current3 in 
						from t in current.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedScales.Add(current3);
					}
					break;
					case ScaleData.ScaleOperatingType.AnalogInput:
					foreach (int current4 in 
						from t in current.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedAnalogInputs.Add(current4);
					}
					break;
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
					case ScaleData.ScaleOperatingType.SensocarDLC:
					foreach (int current5 in 
						from t in current.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedSerialPorts.Add(current5);
					}
					break;
					case ScaleData.ScaleOperatingType.cyleDex:
					{
						// An cyleDex scale stores only its port as a component. The scale number on
						// that port is kept separately in SC.IQUBESCALE. An unassigned cyleDex scale
						// gives port 0 here and is still recorded as (0, scale).
						int comm = current.GetScaleComponents().FirstOrDefault<int>();
						int scale = Convert.ToInt32(current["SC.IQUBESCALE"].Value);
						this.m_usedQubes.Add(new ScaleConfigurationForm.CyleDexInfo(comm, scale));
						break;
					}
				}
			}
		}

		private void LoadScaleType()
		{
			// Saves and restores the flag instead of clearing it, so calling this from inside
			// LoadData leaves the outer load still marked as loading. Setting Checked raises
			// CheckedChanged, and the flag stops those handlers from changing the scale type
			// again.
			bool isLoading = this.m_isLoading;
			this.m_isLoading = true;
			switch (this.m_currentScale.ScaleType)
			{
				case ScaleData.ScaleOperatingType.Total:
				this.existingScales.Checked = true;
				break;
				case ScaleData.ScaleOperatingType.LegalSerial:
				case ScaleData.ScaleOperatingType.IndustrialSerial:
				this.serialScales.Checked = true;
				break;
				case ScaleData.ScaleOperatingType.SensocarDLC:
				this.sensocarDigitalLoadCells.Checked = true;
				break;
				case ScaleData.ScaleOperatingType.cyleDex:
				this.cyledexSystems.Checked = true;
				break;
				case ScaleData.ScaleOperatingType.ProgramScale:
				this.programScales.Checked = true;
				break;
				case ScaleData.ScaleOperatingType.AnalogInput:
				this.analogInputs.Checked = true;
				break;
				case ScaleData.ScaleOperatingType.LoadCell:
				this.loadCellChannels.Checked = true;
				break;
			}
			this.m_isLoading = isLoading;
		}

		private void LoadSources()
		{
			this.sourcesList.BeginUpdate();
			try
			{
				this.sourcesList.Items.Clear();
				switch (this.m_currentScale.ScaleType)
				{
					case ScaleData.ScaleOperatingType.Total:
					this.LoadTotalScaleSources();
					break;
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
					this.LoadSerialScaleSources();
					break;
					case ScaleData.ScaleOperatingType.cyleDex:
					this.LoadQubeScaleSources();
					break;
					case ScaleData.ScaleOperatingType.ProgramScale:
					this.sourcesList.Items.Add(new ListViewItem(Properties.Resources.ScaleConfigurationForm_LoadSources__No_Selection_Required_, 0));
					break;
					case ScaleData.ScaleOperatingType.AnalogInput:
					this.LoadAnalogInputScaleSources();
					break;
					case ScaleData.ScaleOperatingType.LoadCell:
					this.LoadSmartCardScaleSources();
					break;
					case ScaleData.ScaleOperatingType.SensocarDLC:
					this.LoadSensocarDlcScaleSources();
					break;
					default:
					this.sourcesList.Items.Add(new ListViewItem(Properties.Resources.ScaleConfigurationForm_LoadSources__Select_a_Scale_Type_, 0));
					break;
				}
			}
			finally
			{
				this.sourcesList.EndUpdate();
			}
		}

		private void LoadSmartCardScaleSources()
		{
			int num;
			for (int i = 0; i < this.m_indicator.HardwareCards.OptionCards.Count; i++)
			{
				string key = string.Format("#{0}", i);
				if (this.m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.SingleAd)
				{
					// Option card at zero-based slot i owns channels 2i+1 and 2i+2, so numbering
					// stays stable whatever card is fitted. Example: slot 0 gives 1 and 2, slot 2
					// gives 5 and 6. A single A/D card uses only the odd number and leaves the
					// even one unused.
					num = (i + 1) * 2 - 1;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAtoDs, num))
					{
						ListViewItem value = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, num),
							Tag = num,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value);
					}
				}
				else if (this.m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.DualAd)
				{
					num = (i + 1) * 2 - 1;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAtoDs, num))
					{
						ListViewItem value2 = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, num),
							Tag = num,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value2);
					}
					num++;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAtoDs, num))
					{
						ListViewItem value3 = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, num),
							Tag = num,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value3);
					}
				}
			}
		}

		private void LoadAnalogInputScaleSources()
		{
			for (int i = 0; i < this.m_indicator.HardwareCards.OptionCards.Count; i++)
			{
				string key = string.Format("#{0}", i);
				if (this.m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.DualAnalogIn)
				{
					// Same numbering as the load cell channels: slot i owns analog inputs 2i+1 and
					// 2i+2, so slot 1 gives inputs 3 and 4.
					int num = (i + 1) * 2 - 1;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAnalogInputs, num))
					{
						ListViewItem value = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, num),
							Tag = num,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value);
					}
					num++;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAnalogInputs, num))
					{
						ListViewItem value2 = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, num),
							Tag = num,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value2);
					}
				}
			}
		}

		private bool IsCyleDexUsed(int comm, int scale)
		{
			// The pairs are compared by value through the overridden Equals. A fresh CyleDexInfo
			// therefore matches a stored one with the same Comm and Scale, even though it is a
			// different object.
			return this.m_usedQubes.Any((ScaleConfigurationForm.CyleDexInfo x) => Equals(x, new ScaleConfigurationForm.CyleDexInfo(comm, scale)));
		}

		private void LoadQubeScaleSources()
		{
			foreach (CommPort commPort in this.m_scales.Indicator.CommPorts)
			{
				if (((SerialCommandList)commPort["EDP.INPUT"]).MachineValue == "CYLEDEX2")
				{
					// The port number is the command suffix without its first character, so "#3"
					// gives 3. A suffix whose remainder is not an integer throws here and aborts
					// the list refresh.
					int num = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					// An cyleDex port offers scales 1 to 5. Each (port, scale) pair is listed unless
					// another scale already claims that exact pair, so two scales can share a port
					// but not a scale number on it.
					for (int i = 1; i <= 5; i++)
					{
						if (!this.IsCyleDexUsed(num, i))
						{
							ListViewItem value = new ListViewItem
							{
								Text = string.Format("cyleDex {0} : Scale {1}", commPort.CommandSuffix, i),
								Tag = new ScaleConfigurationForm.CyleDexInfo(num, i),
								ImageIndex = 0
							};
							this.sourcesList.Items.Add(value);
						}
					}
				}
			}
			if (((SerialCommandList)this.m_indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == "CYLEDEX2")
			{
				// TCP clients 1 to 3 take component numbers 101 to 103, which keeps them apart
				// from serial port numbers below 100. LoadSelected and addButton_Click decode the
				// same ranges, so these values must stay in step across all three places.
				int num2 = 101;
				for (int j = 1; j <= 5; j++)
				{
					if (!this.IsCyleDexUsed(num2, j))
					{
						ListViewItem value2 = new ListViewItem
						{
							Text = string.Format("TCP Client #1: Scale {0}", j),
							Tag = new ScaleConfigurationForm.CyleDexInfo(num2, j),
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value2);
					}
				}
			}
			if (((SerialCommandList)this.m_indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == "CYLEDEX2")
			{
				int num3 = 102;
				for (int k = 1; k <= 5; k++)
				{
					if (!this.IsCyleDexUsed(num3, k))
					{
						ListViewItem value3 = new ListViewItem
						{
							Text = string.Format("TCP Client #2: Scale {0}", k),
							Tag = new ScaleConfigurationForm.CyleDexInfo(num3, k),
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value3);
					}
				}
			}
			if (((SerialCommandList)this.m_indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == "CYLEDEX2")
			{
				int num4 = 103;
				for (int l = 1; l <= 5; l++)
				{
					if (!this.IsCyleDexUsed(num4, l))
					{
						ListViewItem value4 = new ListViewItem
						{
							Text = string.Format("TCP Client #3: Scale {0}", l),
							Tag = new ScaleConfigurationForm.CyleDexInfo(num4, l),
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value4);
					}
				}
			}
		}

		private void LoadSerialScaleSources()
		{
			foreach (CommPort commPort in this.m_scales.Indicator.CommPorts)
			{
				SerialCommandList serialCommandList = (SerialCommandList)commPort["EDP.INPUT"];
				if (serialCommandList.MachineValue == "SCALE" || serialCommandList.MachineValue == "IND SC")
				{
					int num = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, num))
					{
						ListViewItem value = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port, commPort.CommandSuffix),
							Tag = num,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value);
					}
				}
			}
			SerialCommandList serialCommandList2 = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC1.INPUT"];
			if (serialCommandList2.MachineValue == "SCALE" || serialCommandList2.MachineValue == "IND SC")
			{
				int num2 = 101;
				if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, num2))
				{
					ListViewItem value2 = new ListViewItem
					{
						Text = "TCP Client #1",
						Tag = num2,
						ImageIndex = 0
					};
					this.sourcesList.Items.Add(value2);
				}
			}
			SerialCommandList serialCommandList3 = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC2.INPUT"];
			if (serialCommandList3.MachineValue == "SCALE" || serialCommandList3.MachineValue == "IND SC")
			{
				int num3 = 102;
				if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, num3))
				{
					ListViewItem value3 = new ListViewItem
					{
						Text = "TCP Client #2",
						Tag = num3,
						ImageIndex = 0
					};
					this.sourcesList.Items.Add(value3);
				}
			}
			SerialCommandList serialCommandList4 = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC3.INPUT"];
			if (serialCommandList4.MachineValue == "SCALE" || serialCommandList4.MachineValue == "IND SC")
			{
				int num4 = 103;
				if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, num4))
				{
					ListViewItem value4 = new ListViewItem
					{
						Text = "TCP Client #3",
						Tag = num4,
						ImageIndex = 0
					};
					this.sourcesList.Items.Add(value4);
				}
			}
		}

		private void LoadSensocarDlcScaleSources()
		{
			foreach (CommPort commPort in this.m_scales.Indicator.CommPorts)
			{
				if (((SerialCommandList)commPort["EDP.INPUT"]).MachineValue == "DIGITALLOADCELL")
				{
					int num = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, num))
					{
						ListViewItem value = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port, commPort.CommandSuffix),
							Tag = num,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(value);
					}
				}
			}
		}

		private void LoadTotalScaleSources()
		{
			foreach (ScaleData current in this.m_scales)
			{
				// Only load cell and cyleDex scales can feed a total scale, and a scale can never
				// total itself. Each candidate is offered under its own scale number, taken from
				// its "#n" suffix.
				if (this.m_currentScale != current && (
						current.ScaleType == ScaleData.ScaleOperatingType.LoadCell ||
						current.ScaleType == ScaleData.ScaleOperatingType.cyleDex))
				{
					int num = int.Parse(current.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedScales, num))
					{
						ListViewItem listViewItem = new ListViewItem();
						switch (current.ScaleType)
						{
							case ScaleData.ScaleOperatingType.LoadCell:
							listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, current.CommandSuffix);
							break;
							case ScaleData.ScaleOperatingType.cyleDex:
							listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_, current.CommandSuffix);
							break;
						}
						listViewItem.Tag = num;
						listViewItem.ImageIndex = 0;
						this.sourcesList.Items.Add(listViewItem);
					}
				}
			}
		}

		private static bool IsComponentUsed(IEnumerable<int> usedArray, int index)
		{
			return usedArray.Any((int t) => t == index);
		}

		private void LoadSelected()
		{
			this.selectedList.BeginUpdate();
			try
			{
				this.selectedList.Items.Clear();
				ScaleData.ScaleOperatingType scaleType = this.m_currentScale.ScaleType;
				switch (scaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
					{
						foreach (ListViewItem value in 
							from componentIndex in this.m_currentScale.GetScaleComponents()
							where componentIndex != 0
							select new ListViewItem
							{
								Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, componentIndex),
								Tag = componentIndex,
								ImageIndex = 0
							})
						{
							this.selectedList.Items.Add(value);
						}
						break;
					}
					case ScaleData.ScaleOperatingType.Total:
					{
						foreach (int current in this.m_currentScale.GetScaleComponents())
						{
							if (current != 0)
							{
								// Total scale components are scale numbers, so "#" plus the number
								// rebuilds the suffix used for lookup. A component whose scale no
								// longer exists is left out of the list without any error.
								ScaleData scaleData = this.m_scales.GetScaleData("#" + current.ToString(CultureInfo.InvariantCulture));
								if (scaleData != null)
								{
									ListViewItem listViewItem = new ListViewItem();
									switch (scaleData.ScaleType)
									{
										case ScaleData.ScaleOperatingType.LoadCell:
										listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, scaleData.CommandSuffix);
										break;
										case ScaleData.ScaleOperatingType.cyleDex:
										listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_, scaleData.CommandSuffix);
										break;
									}
									listViewItem.Tag = current;
									listViewItem.ImageIndex = 0;
									this.selectedList.Items.Add(listViewItem);
								}
							}
						}
						break;
					}
					case ScaleData.ScaleOperatingType.AnalogInput:
					{
						foreach (int current3 in this.m_currentScale.GetScaleComponents())
						{
							if (current3 != 0)
							{
								ListViewItem value6 = new ListViewItem
								{
									Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, current3),
									Tag = current3,
									ImageIndex = 0
								};
								this.selectedList.Items.Add(value6);
							}
						}
						break;
					}
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
					case ScaleData.ScaleOperatingType.SensocarDLC:
					{
						foreach (int current2 in this.m_currentScale.GetScaleComponents())
						{
							if (current2 != 0)
							{
								// Numbers under 100 are serial ports and 101 to 103 are TCP
								// clients. Any other value, such as 100 or 104, is not shown, even
								// though it stays on the scale.
								if (current2 < 100)
								{
									ListViewItem value2 = new ListViewItem
									{
										Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSelected_Serial_Port___0_, current2),
										Tag = current2,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(value2);
								}
								else if (current2 == 101)
								{
									ListViewItem value3 = new ListViewItem
									{
										Text = "TCP Client #1",
										Tag = current2,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(value3);
								}
								else if (current2 == 102)
								{
									ListViewItem value4 = new ListViewItem
									{
										Text = "TCP Client #2",
										Tag = current2,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(value4);
								}
								else if (current2 == 103)
								{
									ListViewItem value5 = new ListViewItem
									{
										Text = "TCP Client #3",
										Tag = current2,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(value5);
								}
							}
						}
						break;
					}
					case ScaleData.ScaleOperatingType.cyleDex:
					{
						int num = this.m_currentScale.GetScaleComponents().FirstOrDefault<int>();
						if (num != 0)
						{
							int num2 = Convert.ToInt32(this.m_currentScale["SC.IQUBESCALE"].Value);
							ListViewItem value8 = new ListViewItem
							{
								Text = string.Format("cyleDex {0} : Scale {1}", num, num2),
								Tag = new ScaleConfigurationForm.CyleDexInfo(num, num2),
								ImageIndex = 0
							};
							this.selectedList.Items.Add(value8);
						}
						break;
					}
				}
			}
			finally
			{
				this.selectedList.EndUpdate();
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// A scale with no components is reset to None, so it is not saved with a type it does
			// not use.
			if (this.m_currentScale != null && this.m_currentScale.ComponentCount == 0)
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.None;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void loadCellChannels_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.loadCellChannels.Checked)
			{
				// Runs only when the user checks this button. Unchecking the previous button
				// raises the event too, and the Checked test ignores that.
				return;
			}
			try
			{
				// The type setter throws ArgumentException while components are still assigned.
				// The catch then calls LoadScaleType to put the radio button back to the stored
				// type.
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.LoadScaleType();
			}
		}

		private void existingScales_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.existingScales.Checked)
			{
				return;
			}
			try
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.Total;
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.LoadScaleType();
			}
		}

		private void serialScales_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.serialScales.Checked)
			{
				return;
			}
			try
			{
				// Always starts as LegalSerial. addButton_Click picks legal or industrial from how
				// the chosen port is set up.
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LegalSerial;
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.LoadScaleType();
			}
		}

		private void cyledexSystems_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.cyledexSystems.Checked)
			{
				return;
			}
			try
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.cyleDex;
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.LoadScaleType();
			}
		}

		private void programScales_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.programScales.Checked)
			{
				return;
			}
			try
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.ProgramScale;
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.LoadScaleType();
			}
		}

		private void analogInputs_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.analogInputs.Checked)
			{
				return;
			}
			try
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.AnalogInput;
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.LoadScaleType();
			}
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			if (this.sourcesList.SelectedItems.Count == 0)
			{
				return;
			}
			try
			{
				if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
				{
					// cyleDex entries carry an CyleDexInfo Tag, and every other type carries an int.
					// The type check has to come before the int cast, or the cast would throw.
					ScaleConfigurationForm.CyleDexInfo cyleDexInfo = this.sourcesList.SelectedItems[0].Tag as ScaleConfigurationForm.CyleDexInfo;
					if (cyleDexInfo != null)
					{
						// The scale number is written before the port is added. If
						// AddScaleComponent throws, SC.IQUBESCALE has already changed.
						this.m_currentScale["SC.IQUBESCALE"].Value = cyleDexInfo.Scale;
						this.m_currentScale.AddScaleComponent(cyleDexInfo.Comm);
					}
				}
				else
				{
					int num = (int)this.sourcesList.SelectedItems[0].Tag;
					if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial || this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial)
					{
						if (num < 100)
						{
							string name = string.Format("#{0}", num);
							SerialCommandList serialCommandList = (SerialCommandList)this.m_indicator.CommPorts.GetCommPort(name)["EDP.INPUT"];
							// Re-types the scale from the port's current input setting: "SCALE"
							// makes it legal, anything else makes it industrial.
							this.m_currentScale.ScaleType = ((!(serialCommandList.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
						else if (num == 101)
						{
							SerialCommandList serialCommandList2 = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC1.INPUT"];
							this.m_currentScale.ScaleType = ((!(serialCommandList2.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
						else if (num == 102)
						{
							SerialCommandList serialCommandList3 = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC2.INPUT"];
							this.m_currentScale.ScaleType = ((!(serialCommandList3.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
						else if (num == 103)
						{
							SerialCommandList serialCommandList4 = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC3.INPUT"];
							this.m_currentScale.ScaleType = ((!(serialCommandList4.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
					}
					if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.SensocarDLC && num < 100)
					{
						this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.SensocarDLC;
					}
					this.m_currentScale.AddScaleComponent(num);
				}
				// The order matters. The used sets must be rebuilt before LoadSources filters
				// against them.
				this.LoadUsedComponents();
				this.LoadSources();
				this.LoadSelected();
			}
			catch (Exception)
			{
				MessageBox.Show(this, Properties.Resources.ScaleConfigurationForm_addButton_Click_There_was_an_error_adding_the_component_to_the_scale_, Properties.Resources.ScaleConfigurationForm_addButton_Click_Add_Component, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			if (this.selectedList.SelectedItems.Count == 0)
			{
				return;
			}
			try
			{
				if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.cyleDex)
				{
					ScaleConfigurationForm.CyleDexInfo cyleDexInfo = this.selectedList.SelectedItems[0].Tag as ScaleConfigurationForm.CyleDexInfo;
					if (cyleDexInfo != null)
					{
						this.m_currentScale.RemoveScaleComponent(cyleDexInfo.Comm);
					}
				}
				else
				{
					int index = (int)this.selectedList.SelectedItems[0].Tag;
					this.m_currentScale.RemoveScaleComponent(index);
				}
				this.LoadUsedComponents();
				this.LoadSources();
				this.LoadSelected();
			}
			catch (Exception)
			{
				MessageBox.Show(this, Properties.Resources.ScaleConfigurationForm_removeButton_Click_There_was_an_error_removing_the_component_from_the_scale_, Properties.Resources.ScaleConfigurationForm_removeButton_Click_Remove_Component, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void ScaleConfigurationForm_Load(object sender, EventArgs e)
		{
			// Button states are refreshed on every idle cycle instead of on selection events.
			// Dispose removes this handler, because the static Application.Idle event would
			// otherwise keep the form alive.
			Application.Idle += this.Application_Idle;
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			if (this.m_currentScale != null)
			{
				if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total)
				{
					// A total scale can take any number of scales, while other types accept only
					// one source at a time, so for them Add stays off once a component is present.
					this.addButton.Enabled = (this.sourcesList.SelectedItems.Count > 0);
				}
				else if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.None || this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.ProgramScale)
				{
					this.addButton.Enabled = false;
				}
				else
				{
					this.addButton.Enabled = (this.sourcesList.SelectedItems.Count > 0 && this.m_currentScale.ComponentCount == 0);
				}
			}
			this.removeButton.Enabled = (this.selectedList.SelectedItems.Count > 0);
		}

		private void sourcesList_DoubleClick(object sender, EventArgs e)
		{
			// Nothing may be selected, for example after a double-click on empty space, so the
			// count is checked before SelectedItems[0] is read.
			if (this.sourcesList.SelectedItems.Count > 0 && this.sourcesList.SelectedItems[0] != null)
			{
				this.addButton.PerformClick();
			}
		}

		private void selectedList_DoubleClick(object sender, EventArgs e)
		{
			if (this.selectedList.SelectedItems.Count > 0 && this.selectedList.SelectedItems[0] != null)
			{
				this.removeButton.PerformClick();
			}
		}

		private void sensocarDigitalLoadCells_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.sensocarDigitalLoadCells.Checked)
			{
				return;
			}
			try
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.SensocarDLC;
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.LoadScaleType();
			}
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ScaleConfigurationForm));
			this.sourcesList = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.imageList1 = new ImageList(this.components);
			this.selectedList = new ListView();
			this.columnHeader2 = new ColumnHeader();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.scaleNumberLabel = new System.Windows.Forms.Label();
			this.loadCellChannels = new System.Windows.Forms.RadioButton();
			this.okButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.seperatorLine1 = new EVTADOR.Revolution.Library.SeparatorLine();
			this.existingScales = new System.Windows.Forms.RadioButton();
			this.serialScales = new System.Windows.Forms.RadioButton();
			this.cyledexSystems = new System.Windows.Forms.RadioButton();
			this.programScales = new System.Windows.Forms.RadioButton();
			this.analogInputs = new System.Windows.Forms.RadioButton();
			this.sensocarDigitalLoadCells = new System.Windows.Forms.RadioButton();
			base.SuspendLayout();
			this.sourcesList.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1
			});
			this.sourcesList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.sourcesList.HideSelection = false;
			this.sourcesList.Location = new Point(16, 48);
			this.sourcesList.Name = "sourcesList";
			this.sourcesList.Size = new Size(184, 97);
			this.sourcesList.SmallImageList = this.imageList1;
			this.sourcesList.TabIndex = 0;
			this.sourcesList.UseCompatibleStateImageBehavior = false;
			this.sourcesList.View = View.Details;
			this.sourcesList.DoubleClick += this.sourcesList_DoubleClick;
			this.columnHeader1.Text = "Sources";
			this.columnHeader1.Width = 175;
			this.imageList1.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.selectedList.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader2
			});
			this.selectedList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.selectedList.HideSelection = false;
			this.selectedList.Location = new Point(280, 48);
			this.selectedList.Name = "selectedList";
			this.selectedList.Size = new Size(184, 97);
			this.selectedList.SmallImageList = this.imageList1;
			this.selectedList.TabIndex = 3;
			this.selectedList.UseCompatibleStateImageBehavior = false;
			this.selectedList.View = View.Details;
			this.selectedList.DoubleClick += this.selectedList_DoubleClick;
			this.columnHeader2.Text = "Selected";
			this.columnHeader2.Width = 175;
			this.removeButton.FlatStyle = FlatStyle.Popup;
			this.removeButton.Image = (Image)componentResourceManager.GetObject("removeButton.Image");
			this.removeButton.Location = new Point(216, 96);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new Size(48, 32);
			this.removeButton.TabIndex = 2;
			this.removeButton.Click += this.removeButton_Click;
			this.addButton.FlatStyle = FlatStyle.Popup;
			this.addButton.Image = (Image)componentResourceManager.GetObject("addButton.Image");
			this.addButton.Location = new Point(216, 56);
			this.addButton.Name = "addButton";
			this.addButton.Size = new Size(48, 32);
			this.addButton.TabIndex = 1;
			this.addButton.Click += this.addButton_Click;
			this.scaleNumberLabel.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.scaleNumberLabel.Location = new Point(16, 8);
			this.scaleNumberLabel.Name = "scaleNumberLabel";
			this.scaleNumberLabel.Size = new Size(192, 24);
			this.scaleNumberLabel.TabIndex = 20;
			this.scaleNumberLabel.Text = "Configure Scale #1";
			this.loadCellChannels.Location = new Point(32, 193);
			this.loadCellChannels.Name = "loadCellChannels";
			this.loadCellChannels.Size = new Size(168, 23);
			this.loadCellChannels.TabIndex = 5;
			this.loadCellChannels.Text = "Load Cell A/D Channels";
			this.loadCellChannels.CheckedChanged += this.loadCellChannels_CheckedChanged;
			this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.okButton.Location = new Point(358, 359);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(112, 32);
			this.okButton.TabIndex = 11;
			this.okButton.Text = "OK";
			this.okButton.Click += this.okButton_Click;
			this.label1.Location = new Point(16, 168);
			this.label1.Name = "label1";
			this.label1.Size = new Size(128, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Source Types";
			((Control)this.seperatorLine1).Location = new Point(16, 184);
			((Control)this.seperatorLine1).Name = "seperatorLine1";
			((Control)this.seperatorLine1).Size = new Size(184, 8);
			((Control)this.seperatorLine1).TabIndex = 24;
			this.existingScales.Location = new Point(32, 219);
			this.existingScales.Name = "existingScales";
			this.existingScales.Size = new Size(128, 23);
			this.existingScales.TabIndex = 6;
			this.existingScales.Text = "Existing Scales";
			this.existingScales.CheckedChanged += this.existingScales_CheckedChanged;
			this.serialScales.Location = new Point(32, 245);
			this.serialScales.Name = "serialScales";
			this.serialScales.Size = new Size(211, 23);
			this.serialScales.TabIndex = 7;
			this.serialScales.Text = "Communications Ports";
			this.serialScales.CheckedChanged += this.serialScales_CheckedChanged;
			this.cyledexSystems.Location = new Point(32, 271);
			this.cyledexSystems.Name = "cyledexSystems";
			this.cyledexSystems.Size = new Size(128, 23);
			this.cyledexSystems.TabIndex = 8;
			this.cyledexSystems.Text = "cyleDex Systems";
			this.cyledexSystems.CheckedChanged += this.cyledexSystems_CheckedChanged;
			this.programScales.Location = new Point(32, 297);
			this.programScales.Name = "programScales";
			this.programScales.Size = new Size(128, 23);
			this.programScales.TabIndex = 9;
			this.programScales.Text = "Program Scales";
			this.programScales.CheckedChanged += this.programScales_CheckedChanged;
			this.analogInputs.Location = new Point(32, 323);
			this.analogInputs.Name = "analogInputs";
			this.analogInputs.Size = new Size(160, 23);
			this.analogInputs.TabIndex = 10;
			this.analogInputs.Text = "Analog Inputs";
			this.analogInputs.CheckedChanged += this.analogInputs_CheckedChanged;
			this.sensocarDigitalLoadCells.Location = new Point(32, 349);
			this.sensocarDigitalLoadCells.Name = "sensocarDigitalLoadCells";
			this.sensocarDigitalLoadCells.Size = new Size(160, 23);
			this.sensocarDigitalLoadCells.TabIndex = 25;
			this.sensocarDigitalLoadCells.Text = "Sensocar Digital Load Cells";
			this.sensocarDigitalLoadCells.CheckedChanged += this.sensocarDigitalLoadCells_CheckedChanged;
			base.AutoScaleBaseSize = new Size(5, 14);
			base.ClientSize = new Size(480, 401);
			base.ControlBox = false;
			base.Controls.Add(this.sensocarDigitalLoadCells);
			base.Controls.Add(this.analogInputs);
			base.Controls.Add(this.programScales);
			base.Controls.Add(this.cyledexSystems);
			base.Controls.Add(this.serialScales);
			base.Controls.Add(this.existingScales);
			base.Controls.Add(this.seperatorLine1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.loadCellChannels);
			base.Controls.Add(this.scaleNumberLabel);
			base.Controls.Add(this.removeButton);
			base.Controls.Add(this.addButton);
			base.Controls.Add(this.selectedList);
			base.Controls.Add(this.sourcesList);
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ScaleConfigurationForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Scale Configuration";
			base.Load += this.ScaleConfigurationForm_Load;
			base.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Application.Idle -= this.Application_Idle;
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
