/*
 * Shows a dialog for choosing one scale's operating type and the hardware or scale components it
 * reads from. The constructor looks up the target scale in the collection and records, per
 * component kind, what every scale already claims. It then ticks the radio button for the scale's
 * type and fills the selected and source lists. The source loaders read the option card layout,
 * comm port inputs and TCP client inputs, and they hide anything already claimed. Add, remove and
 * type changes write straight into the ScaleData and then rebuild the affected lists, while an
 * Application.Idle handler keeps the Add and Remove buttons in step with the current selection.
 */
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
	/// <summary>
	/// Edits the ScaleData it is given in place, because every add, remove and type change goes
	/// straight to m_currentScale. The form has no close box and OK is its only button, so the
	/// edits are not staged anywhere.
	/// </summary>
	public class ScaleConfigurationForm : Form
	{
		/// <summary>
		/// Identifies one cyleDex scale by its port (serial port number or 101 to 103 for TCP
		/// clients) and its scale number on that port. It has value equality so that lookups in
		/// m_usedQubes work on content, not on reference.
		/// </summary>
		private class CyleDexInfo
		{
			/// <summary>
			/// Serial port number parsed from the port's "#n" command suffix, or one of the
			/// ScaleData TCP client component IDs.
			/// </summary>
			public int Comm { get; }

			/// <summary>
			/// Scale number on that port, which LoadQubeScaleSources offers from 1 to 5.
			/// </summary>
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

			/// <summary>
			/// Reached only from the override after the type test, which fails for null, so other
			/// is never null here.
			/// </summary>
			private bool Equals(ScaleConfigurationForm.CyleDexInfo other)
			{
				return this.Comm == other.Comm && this.Scale == other.Scale;
			}

			/// <summary>
			/// XOR of the two ints, which are their own hash codes. For example (2, 3) and (3, 2)
			/// both hash to 1, which is allowed because Equals still tells them apart.
			/// </summary>
			public override int GetHashCode()
			{
				return this.Comm.GetHashCode() ^ this.Scale.GetHashCode();
			}
		}

		/// <summary>
		/// Caption of the message box shown when any of the type CheckedChanged handlers catches an
		/// ArgumentException.
		/// </summary>
		private const string STR_SCALE_CONTAINS_COMPONENTS = "Scale contains components";

		/// <summary>
		/// Text of that same message box.
		/// </summary>
		private const string STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP = "This scale contains assigned components. Remove all components before changing scale operating type.";

		/// <summary>
		/// Holds components claimed by every scale in m_scales, including the one being edited.
		/// LoadUsedComponents rebuilds it, and the source loaders leave out any entry found here.
		/// </summary>
		private readonly List<int> m_usedAnalogInputs = new List<int>();

		/// <summary>
		/// A/D channel numbers claimed by load cell scales.
		/// </summary>
		private readonly List<int> m_usedAtoDs = new List<int>();

		/// <summary>
		/// (port, scale) pairs claimed by cyleDex scales, compared by value.
		/// </summary>
		private readonly List<ScaleConfigurationForm.CyleDexInfo> m_usedQubes = new List<ScaleConfigurationForm.CyleDexInfo>();

		/// <summary>
		/// Scale numbers already feeding a total scale, so such a scale is not offered as a source
		/// again.
		/// </summary>
		private readonly List<int> m_usedScales = new List<int>();

		/// <summary>
		/// Serial port numbers or TCP client IDs claimed by legal serial, industrial serial and
		/// Sensocar scales. All three types share this list, so a port used by one kind is hidden
		/// from the other two.
		/// </summary>
		private readonly List<int> m_usedSerialPorts = new List<int>();

		/// <summary>
		/// Holds the scale being edited. It is also an element of m_scales, which is why
		/// LoadTotalScaleSources compares references to keep a scale from totalling itself.
		/// </summary>
		private readonly ScaleData m_currentScale;

		/// <summary>
		/// Supplies the option card slots, comm ports and Ethernet TCP client settings that decide
		/// which sources exist.
		/// </summary>
		private readonly Indicator m_indicator;

		private readonly ScaleDataCollection m_scales;

		/// <summary>
		/// Set while the form changes radio buttons from code. Each CheckedChanged handler returns
		/// early while it is true, so loading never writes a type back into the scale.
		/// </summary>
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
			// Must run first, because the label and both lists are used right after.
			this.InitializeComponent();
			this.m_indicator = indicator;
			this.m_scales = scaleDataCollection;
			this.m_currentScale = this.m_scales.GetScaleData(targetScaleCommandSuffix);
			this.scaleNumberLabel.Text = string.Format(Properties.Resources.ScaleConfigurationForm_ScaleConfigurationForm_Configure_Scale, targetScaleCommandSuffix);
			// The used lists are filled before LoadData because LoadSources filters against them.
			this.LoadUsedComponents();
			this.LoadData();
		}

		private void LoadData()
		{
			// Stays set for the whole load so that ticking a radio button in LoadScaleType does
			// not trigger a type change. The finally clears it even if a loader throws.
			this.m_isLoading = true;
			try
			{
				// LoadScaleType comes first. LoadSelected and LoadSources then read the same
				// ScaleType and do not depend on each other.
				this.LoadScaleType();
				this.LoadSelected();
				this.LoadSources();
			}
			finally
			{
				this.m_isLoading = false;
			}
		}

		private void LoadUsedComponents()
		{
			// Every list is rebuilt from scratch, so a component removed from a scale is free
			// again after the next call.
			this.m_usedAtoDs.Clear();
			this.m_usedScales.Clear();
			this.m_usedAnalogInputs.Clear();
			this.m_usedSerialPorts.Clear();
			this.m_usedQubes.Clear();
			foreach (ScaleData scaleData in this.m_scales)
			{
				// A zero entry in a scale's component list marks an empty slot and is skipped.
				// Types with no case here, such as ProgramScale and None, claim nothing.
				switch (scaleData.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
					foreach (int component in 
						from t in scaleData.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedAtoDs.Add(component);
					}
					break;
					case ScaleData.ScaleOperatingType.Total:
					foreach (int component in 
						from t in scaleData.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedScales.Add(component);
					}
					break;
					case ScaleData.ScaleOperatingType.AnalogInput:
					foreach (int component in 
						from t in scaleData.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedAnalogInputs.Add(component);
					}
					break;
					// All three serial kinds store their port or client ID in one shared list.
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
					case ScaleData.ScaleOperatingType.SensocarDLC:
					foreach (int component in 
						from t in scaleData.GetScaleComponents()
						where t != 0
						select t)
					{
						this.m_usedSerialPorts.Add(component);
					}
					break;
					case ScaleData.ScaleOperatingType.cyleDex:
					{
						// An cyleDex scale stores only its port as a component. The scale number on
						// that port is kept separately in SC.IQUBESCALE. An unassigned cyleDex scale
						// gives port 0 here and is still recorded as (0, scale).
						int comm = scaleData.GetScaleComponents().FirstOrDefault<int>();
						int scale = Convert.ToInt32(scaleData["SC.IQUBESCALE"].Value);
						this.m_usedQubes.Add(new ScaleConfigurationForm.CyleDexInfo(comm, scale));
						break;
					}
				}
			}
		}

		private void LoadScaleType()
		{
			// Saves and restores the flag instead of clearing it. LoadData calls this with the
			// flag already set and needs it to stay set for the loads that follow, while the catch
			// blocks call it with the flag clear.
			bool isLoading = this.m_isLoading;
			this.m_isLoading = true;
			// Ticking one button unticks its siblings in the same group, which fires their
			// CheckedChanged too, and the flag makes all of those handlers return early. ScaleType
			// None matches no case, so no button is changed.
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
			// BeginUpdate and EndUpdate stop repainting while the list is cleared and refilled.
			// The finally resumes painting even if a loader throws.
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
					// A program scale takes no components, so the list shows one placeholder item
					// with no Tag. Application_Idle keeps Add disabled for ProgramScale and None,
					// so that placeholder is not meant to be added.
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
					// Covers None and any other type with no source loader.
					this.sourcesList.Items.Add(new ListViewItem(Properties.Resources.ScaleConfigurationForm_LoadSources__Select_a_Scale_Type_, 0));
					break;
				}
			}
			finally
			{
				this.sourcesList.EndUpdate();
			}
		}

		/// <summary>
		/// Walks the option card slots "#0", "#1", and so on, and maps slot i to channels 2i+1 and
		/// 2i+2. A single A/D card offers only the first of these and a dual card offers both. For
		/// example, a dual card in slot "#2" gives channels 5 and 6.
		/// </summary>
		private void LoadSmartCardScaleSources()
		{
			int channel;
			for (int i = 0; i < this.m_indicator.HardwareCards.OptionCards.Count; i++)
			{
				string key = string.Format("#{0}", i);
				if (this.m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.SingleAd)
				{
					channel = (i + 1) * 2 - 1;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAtoDs, channel))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, channel),
							Tag = channel,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
				}
				else if (this.m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.DualAd)
				{
					channel = (i + 1) * 2 - 1;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAtoDs, channel))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, channel),
							Tag = channel,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
					// Second channel of the dual card, one above the first.
					channel++;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAtoDs, channel))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, channel),
							Tag = channel,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Uses the same slot-to-number scheme as the load cell channels and lists only dual analog
		/// input cards. For example, slot "#0" gives inputs 1 and 2 and slot "#1" gives inputs 3
		/// and 4.
		/// </summary>
		private void LoadAnalogInputScaleSources()
		{
			for (int i = 0; i < this.m_indicator.HardwareCards.OptionCards.Count; i++)
			{
				string key = string.Format("#{0}", i);
				if (this.m_indicator.HardwareCards.OptionCards[key] == HardwareCollection.OptionCard.DualAnalogIn)
				{
					int input = (i + 1) * 2 - 1;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAnalogInputs, input))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, input),
							Tag = input,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
					input++;
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedAnalogInputs, input))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, input),
							Tag = input,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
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

		/// <summary>
		/// Lists every free (port, scale) pair on serial ports and TCP clients whose input setting
		/// equals the value compared below. Each item's Tag is a CyleDexInfo rather than an int.
		/// </summary>
		private void LoadQubeScaleSources()
		{
			foreach (CommPort commPort in this.m_scales.Indicator.CommPorts)
			{
				if (((SerialCommandList)commPort["EDP.INPUT"]).MachineValue == "CYLEDEX2")
				{
					// The command suffix is "#" followed by the port number, so "#3" parses to 3.
					// That number is the component ID later stored in the scale.
					int port = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					// An cyleDex port offers scales 1 to 5. Each (port, scale) pair is listed unless
					// another scale already claims that exact pair, so two scales can share a port
					// but not a scale number on it.
					for (int i = 1; i <= 5; i++)
					{
						if (!this.IsCyleDexUsed(port, i))
						{
							ListViewItem item = new ListViewItem
							{
								Text = string.Format("cyleDex {0} : Scale {1}", commPort.CommandSuffix, i),
								Tag = new ScaleConfigurationForm.CyleDexInfo(port, i),
								ImageIndex = 0
							};
							this.sourcesList.Items.Add(item);
						}
					}
				}
			}
			// The three TCP clients are checked the same way but use fixed component IDs from
			// ScaleData instead of a parsed suffix.
			if (((SerialCommandList)this.m_indicator.EthernetTcp["TCPC1.INPUT"]).MachineValue == "CYLEDEX2")
			{
				int tcpClient1 = ScaleData.TCPCLIENT1_COMPONENT_ID;
				for (int j = 1; j <= 5; j++)
				{
					if (!this.IsCyleDexUsed(tcpClient1, j))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format("TCP Client #1: Scale {0}", j),
							Tag = new ScaleConfigurationForm.CyleDexInfo(tcpClient1, j),
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
				}
			}
			if (((SerialCommandList)this.m_indicator.EthernetTcp["TCPC2.INPUT"]).MachineValue == "CYLEDEX2")
			{
				int tcpClient2 = ScaleData.TCPCLIENT2_COMPONENT_ID;
				for (int k = 1; k <= 5; k++)
				{
					if (!this.IsCyleDexUsed(tcpClient2, k))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format("TCP Client #2: Scale {0}", k),
							Tag = new ScaleConfigurationForm.CyleDexInfo(tcpClient2, k),
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
				}
			}
			if (((SerialCommandList)this.m_indicator.EthernetTcp["TCPC3.INPUT"]).MachineValue == "CYLEDEX2")
			{
				int tcpClient3 = ScaleData.TCPCLIENT3_COMPONENT_ID;
				for (int l = 1; l <= 5; l++)
				{
					if (!this.IsCyleDexUsed(tcpClient3, l))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format("TCP Client #3: Scale {0}", l),
							Tag = new ScaleConfigurationForm.CyleDexInfo(tcpClient3, l),
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Offers each serial port and TCP client whose input matches either serial scale value,
		/// unless its number is in m_usedSerialPorts. Here the whole port is the component, so one
		/// port feeds only one such scale.
		/// </summary>
		private void LoadSerialScaleSources()
		{
			foreach (CommPort commPort in this.m_scales.Indicator.CommPorts)
			{
				SerialCommandList portInput = (SerialCommandList)commPort["EDP.INPUT"];
				if (portInput.MachineValue == "SCALE" || portInput.MachineValue == "IND SC")
				{
					int port = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, port))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port, commPort.CommandSuffix),
							Tag = port,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
				}
			}
			// A TCP client item shows a fixed label, and its Tag is the client's component ID from
			// ScaleData.
			SerialCommandList tcpClient1Input = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC1.INPUT"];
			if (tcpClient1Input.MachineValue == "SCALE" || tcpClient1Input.MachineValue == "IND SC")
			{
				int tcpClient1 = ScaleData.TCPCLIENT1_COMPONENT_ID;
				if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, tcpClient1))
				{
					ListViewItem item = new ListViewItem
					{
						Text = "TCP Client #1",
						Tag = tcpClient1,
						ImageIndex = 0
					};
					this.sourcesList.Items.Add(item);
				}
			}
			SerialCommandList tcpClient2Input = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC2.INPUT"];
			if (tcpClient2Input.MachineValue == "SCALE" || tcpClient2Input.MachineValue == "IND SC")
			{
				int tcpClient2 = ScaleData.TCPCLIENT2_COMPONENT_ID;
				if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, tcpClient2))
				{
					ListViewItem item = new ListViewItem
					{
						Text = "TCP Client #2",
						Tag = tcpClient2,
						ImageIndex = 0
					};
					this.sourcesList.Items.Add(item);
				}
			}
			SerialCommandList tcpClient3Input = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC3.INPUT"];
			if (tcpClient3Input.MachineValue == "SCALE" || tcpClient3Input.MachineValue == "IND SC")
			{
				int tcpClient3 = ScaleData.TCPCLIENT3_COMPONENT_ID;
				if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, tcpClient3))
				{
					ListViewItem item = new ListViewItem
					{
						Text = "TCP Client #3",
						Tag = tcpClient3,
						ImageIndex = 0
					};
					this.sourcesList.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Checks only serial ports, not TCP clients. Matching ports appear under the same label
		/// format that serial scale sources use.
		/// </summary>
		private void LoadSensocarDlcScaleSources()
		{
			foreach (CommPort commPort in this.m_scales.Indicator.CommPorts)
			{
				if (((SerialCommandList)commPort["EDP.INPUT"]).MachineValue == "DIGITALLOADCELL")
				{
					int port = int.Parse(commPort.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedSerialPorts, port))
					{
						ListViewItem item = new ListViewItem
						{
							Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSerialScaleSources_Serial_Port, commPort.CommandSuffix),
							Tag = port,
							ImageIndex = 0
						};
						this.sourcesList.Items.Add(item);
					}
				}
			}
		}

		private void LoadTotalScaleSources()
		{
			foreach (ScaleData scaleData in this.m_scales)
			{
				// Only load cell and cyleDex scales can feed a total scale, and a scale can never
				// total itself. Each candidate is offered under its own scale number, taken from
				// its "#n" suffix.
				if (this.m_currentScale != scaleData && (
						scaleData.ScaleType == ScaleData.ScaleOperatingType.LoadCell ||
						scaleData.ScaleType == ScaleData.ScaleOperatingType.cyleDex))
				{
					// The Tag is the plain scale number, so "#4" gives 4. LoadSelected rebuilds
					// "#4" from that number to look the scale up again.
					int scaleNumber = int.Parse(scaleData.CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
					if (!ScaleConfigurationForm.IsComponentUsed(this.m_usedScales, scaleNumber))
					{
						ListViewItem listViewItem = new ListViewItem();
						// Needs no default, because the outer test admits only these two types.
						switch (scaleData.ScaleType)
						{
							case ScaleData.ScaleOperatingType.LoadCell:
							listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, scaleData.CommandSuffix);
							break;
							case ScaleData.ScaleOperatingType.cyleDex:
							listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_, scaleData.CommandSuffix);
							break;
						}
						listViewItem.Tag = scaleNumber;
						listViewItem.ImageIndex = 0;
						this.sourcesList.Items.Add(listViewItem);
					}
				}
			}
		}

		/// <summary>
		/// Linear search over the list. An empty list means nothing is in use.
		/// </summary>
		private static bool IsComponentUsed(IEnumerable<int> usedArray, int index)
		{
			return usedArray.Any((int t) => t == index);
		}

		/// <summary>
		/// Fills selectedList from m_currentScale's own components, skipping zero slots. Each Tag
		/// holds the same value the matching source item carried, so removeButton_Click can pass it
		/// straight to RemoveScaleComponent.
		/// </summary>
		private void LoadSelected()
		{
			this.selectedList.BeginUpdate();
			try
			{
				this.selectedList.Items.Clear();
				switch (this.m_currentScale.ScaleType)
				{
					case ScaleData.ScaleOperatingType.LoadCell:
					{
						foreach (ListViewItem item in 
							from componentIndex in this.m_currentScale.GetScaleComponents()
							where componentIndex != 0
							select new ListViewItem
							{
								Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSmartCardScaleSources_Load_Cell_A_D, componentIndex),
								Tag = componentIndex,
								ImageIndex = 0
							})
						{
							this.selectedList.Items.Add(item);
						}
						break;
					}
					case ScaleData.ScaleOperatingType.Total:
					{
						foreach (int scaleNumber in this.m_currentScale.GetScaleComponents())
						{
							if (scaleNumber != 0)
							{
								// A scale number that no longer resolves to a ScaleData is not
								// shown in the list.
								ScaleData scaleData = this.m_scales.GetScaleData("#" + scaleNumber.ToString(CultureInfo.InvariantCulture));
								if (scaleData != null)
								{
									ListViewItem listViewItem = new ListViewItem();
									// If the referenced scale is now neither load cell nor
									// cyleDex, the item is still added, but its text stays empty.
									switch (scaleData.ScaleType)
									{
										case ScaleData.ScaleOperatingType.LoadCell:
										listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadTotalScaleSources_Scale__0___Load_Cell_, scaleData.CommandSuffix);
										break;
										case ScaleData.ScaleOperatingType.cyleDex:
										listViewItem.Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSelected_Scale__0___cyleDex_, scaleData.CommandSuffix);
										break;
									}
									listViewItem.Tag = scaleNumber;
									listViewItem.ImageIndex = 0;
									this.selectedList.Items.Add(listViewItem);
								}
							}
						}
						break;
					}
					case ScaleData.ScaleOperatingType.AnalogInput:
					{
						foreach (int input in this.m_currentScale.GetScaleComponents())
						{
							if (input != 0)
							{
								ListViewItem item = new ListViewItem
								{
									Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadAnalogInputScaleSources_Analog_Input, input),
									Tag = input,
									ImageIndex = 0
								};
								this.selectedList.Items.Add(item);
							}
						}
						break;
					}
					case ScaleData.ScaleOperatingType.LegalSerial:
					case ScaleData.ScaleOperatingType.IndustrialSerial:
					case ScaleData.ScaleOperatingType.SensocarDLC:
					{
						foreach (int port in this.m_currentScale.GetScaleComponents())
						{
							if (port != 0)
							{
								// Numbers below TCPCLIENT_COMPONENT_OFFSET are serial ports. A
								// value at or above it that matches none of the three client IDs
								// is not shown.
								if (port < ScaleData.TCPCLIENT_COMPONENT_OFFSET)
								{
									ListViewItem item = new ListViewItem
									{
										Text = string.Format(Properties.Resources.ScaleConfigurationForm_LoadSelected_Serial_Port___0_, port),
										Tag = port,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(item);
								}
								else if (port == ScaleData.TCPCLIENT1_COMPONENT_ID)
								{
									ListViewItem item = new ListViewItem
									{
										Text = "TCP Client #1",
										Tag = port,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(item);
								}
								else if (port == ScaleData.TCPCLIENT2_COMPONENT_ID)
								{
									ListViewItem item = new ListViewItem
									{
										Text = "TCP Client #2",
										Tag = port,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(item);
								}
								else if (port == ScaleData.TCPCLIENT3_COMPONENT_ID)
								{
									ListViewItem item = new ListViewItem
									{
										Text = "TCP Client #3",
										Tag = port,
										ImageIndex = 0
									};
									this.selectedList.Items.Add(item);
								}
							}
						}
						break;
					}
					case ScaleData.ScaleOperatingType.cyleDex:
					{
						// FirstOrDefault gives 0 when the scale has no components, meaning no port
						// is assigned. In that case SC.IQUBESCALE is not read and nothing is
						// listed.
						int comm = this.m_currentScale.GetScaleComponents().FirstOrDefault<int>();
						if (comm != 0)
						{
							int scale = Convert.ToInt32(this.m_currentScale["SC.IQUBESCALE"].Value);
							ListViewItem item = new ListViewItem
							{
								Text = string.Format("cyleDex {0} : Scale {1}", comm, scale),
								Tag = new ScaleConfigurationForm.CyleDexInfo(comm, scale),
								ImageIndex = 0
							};
							this.selectedList.Items.Add(item);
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

		/// <summary>
		/// A scale left with no components is reset to None before the dialog closes, so a type
		/// chosen without any source is not kept. Setting DialogResult closes a form opened with
		/// ShowDialog.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (this.m_currentScale != null && this.m_currentScale.ComponentCount == 0)
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.None;
			}
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Every type handler follows this pattern: ignore unticking and code-driven changes, write
		/// the new type, then refresh only the source list.
		/// </summary>
		private void loadCellChannels_CheckedChanged(object sender, EventArgs e)
		{
			if (this.m_isLoading || !this.loadCellChannels.Checked)
			{
				return;
			}
			try
			{
				this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
				// The selected list is not rebuilt here, because a successful type change leaves
				// the scale's components as they were.
				this.LoadSources();
			}
			catch (ArgumentException)
			{
				// Shown when setting the type or reloading the sources throws ArgumentException.
				MessageBox.Show(this, ScaleConfigurationForm.STR_THIS_SCALE_CONTAINS_ASSIGNED_COMPONENTS_REMOVE_ALL_COMP, ScaleConfigurationForm.STR_SCALE_CONTAINS_COMPONENTS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Re-ticks the button for whatever type the scale still reports, with m_isLoading
				// set so that this does not re-enter a handler.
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
				// Both serial kinds start out as LegalSerial. addButton_Click picks legal or
				// industrial once a port is chosen.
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

		/// <summary>
		/// Only the first selected source is used, even when several are selected.
		/// </summary>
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
						// The scale number goes into SC.IQUBESCALE and the port becomes the single
						// component. LoadUsedComponents and LoadSelected later read both back.
						this.m_currentScale["SC.IQUBESCALE"].Value = cyleDexInfo.Scale;
						this.m_currentScale.AddScaleComponent(cyleDexInfo.Comm);
					}
				}
				else
				{
					// Unboxes the int Tag set by the non-cyleDex source loaders.
					int component = (int)this.sourcesList.SelectedItems[0].Tag;
					if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.LegalSerial || this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.IndustrialSerial)
					{
						if (component < ScaleData.TCPCLIENT_COMPONENT_OFFSET)
						{
							string name = string.Format("#{0}", component);
							SerialCommandList portInput = (SerialCommandList)this.m_indicator.CommPorts.GetCommPort(name)["EDP.INPUT"];
							// Re-types the scale from the port's current input setting: "SCALE"
							// makes it legal, anything else makes it industrial.
							this.m_currentScale.ScaleType = ((!(portInput.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
						else if (component == ScaleData.TCPCLIENT1_COMPONENT_ID)
						{
							SerialCommandList tcpClientInput = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC1.INPUT"];
							this.m_currentScale.ScaleType = ((!(tcpClientInput.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
						else if (component == ScaleData.TCPCLIENT2_COMPONENT_ID)
						{
							SerialCommandList tcpClientInput = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC2.INPUT"];
							this.m_currentScale.ScaleType = ((!(tcpClientInput.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
						else if (component == ScaleData.TCPCLIENT3_COMPONENT_ID)
						{
							SerialCommandList tcpClientInput = (SerialCommandList)this.m_indicator.EthernetTcp["TCPC3.INPUT"];
							this.m_currentScale.ScaleType = ((!(tcpClientInput.MachineValue == "SCALE")) ? ScaleData.ScaleOperatingType.IndustrialSerial : ScaleData.ScaleOperatingType.LegalSerial);
						}
					}
					if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.SensocarDLC && component < ScaleData.TCPCLIENT_COMPONENT_OFFSET)
					{
						this.m_currentScale.ScaleType = ScaleData.ScaleOperatingType.SensocarDLC;
					}
					// Called after any re-typing above, so the component is added with the type
					// already decided.
					this.m_currentScale.AddScaleComponent(component);
				}
				// Refreshes in this order because LoadSources filters against the used lists. The
				// new component then drops out of the sources and shows up as selected.
				this.LoadUsedComponents();
				this.LoadSources();
				this.LoadSelected();
			}
			catch (Exception)
			{
				// Any failure, including a Tag that is not an int, shows a generic message. The
				// lists are not refreshed in that case.
				MessageBox.Show(this, Properties.Resources.ScaleConfigurationForm_addButton_Click_There_was_an_error_adding_the_component_to_the_scale_, Properties.Resources.ScaleConfigurationForm_addButton_Click_Add_Component, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Mirrors addButton_Click: removes the first selected item's component, then rebuilds the
		/// used lists and both views in the same order.
		/// </summary>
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
						// Removes only the port. SC.IQUBESCALE keeps its value, and LoadSelected
						// then shows nothing because no port is left.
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

		/// <summary>
		/// Hooks the static Application.Idle event when the form loads. Dispose unhooks it, because
		/// otherwise the event would keep referencing the form and keep calling the handler after
		/// the form closes.
		/// </summary>
		private void ScaleConfigurationForm_Load(object sender, EventArgs e)
		{
			Application.Idle += this.Application_Idle;
		}

		/// <summary>
		/// Recomputes button states whenever the message loop goes idle, rather than on each
		/// selection change.
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			if (this.m_currentScale != null)
			{
				// A total scale accepts any number of components, so Add needs only a selected
				// source. Other types that take components accept just one, so Add is disabled
				// once the scale has any.
				if (this.m_currentScale.ScaleType == ScaleData.ScaleOperatingType.Total)
				{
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
			// Remove depends only on the selection, even when m_currentScale is null.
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
			// Uses the same guard as the sources list: a double-click on empty space leaves
			// nothing selected, so the click is forwarded only when an item is selected.
			if (this.selectedList.SelectedItems.Count > 0 && this.selectedList.SelectedItems[0] != null)
			{
				this.removeButton.PerformClick();
			}
		}

		/// <summary>
		/// Follows the same pattern as the other type handlers, for Sensocar digital load cells.
		/// </summary>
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

		/// <summary>
		/// Builds the controls and wires every event handler. The seven radio buttons share the
		/// form as their parent, so they form one group and ticking one unticks the rest.
		/// </summary>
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

		/// <summary>
		/// Unhooks Application.Idle before anything else so the idle handler stops touching
		/// controls that are being disposed, then disposes designer components such as imageList1.
		/// </summary>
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
