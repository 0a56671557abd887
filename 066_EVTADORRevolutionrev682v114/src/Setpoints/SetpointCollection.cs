namespace EVTADOR.Revolution.rev682.v114.Setpoints
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Xml;
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;

	using Base;
	using Properties;

	/// <summary>Child of the indicator that handles setpoint model 682</summary>
	public sealed class SetpointCollection :
		IndicatorChildBase,
		IChildPrint,
		IDisposable,
		IEnumerable<Setpoint>,
		IReloadDefaults
	{
		/// <summary>Maximum amount of setpoints for the indicator</summary>
		public const int MAX_SETPOINTS = 20;

		/// <summary>
		/// Only one collection exists per process; Create hands back this instance until Dispose
		/// clears it.
		/// </summary>
		private static SetpointCollection m_singletonInstance;

		private bool m_isDirty;
		/// <summary>
		/// Index i holds the setpoint whose command suffix is "#" + (i + 1); moves and swaps keep
		/// that pairing.
		/// </summary>
		private List<Setpoint> m_setpoints;

		/// <summary>Batching command constant</summary>
		public const string BATCHING = "BATCHNG";
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='SETPOINT']/EDPCommand[@name='BATCHNG']";

		/// <summary>Direction for moving setpoints.</summary>
		public enum MoveDirection
		{
			/// <summary>Move the setpoint up</summary>
			Up,

			/// <summary>Move the setpoint down</summary>
			Down
		}

		/// <summary>Setpoint collection constructor.</summary>
		/// <param name="xmlDoc">The configuration XmlDocument.</param>
		/// <param name="indicator">The indicator this collection belongs to.</param>
		/// <exception cref="System.Xml.XmlException">
		/// The <b>Name</b> parameter for the <b>config</b> and <b>parameter</b> elementes is missing.
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// The <b>config</b> attribute must be of types {string, integer, float, boolean} or {stringArray, integerArray, floatArray}
		/// </exception>
		public SetpointCollection(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, "", indicator, 4)
		{
			// Children are built before LoadParms so the batching command is added after the
			// setpoints exist.
			CreateChildren(xmlDoc, indicator);
			LoadParms();
		}

		private void LoadParms()
		{
			if (!(XPATH == string.Empty))
			{
				XmlNode editNode = ConfigDoc.SelectSingleNode(XPATH);

				if (editNode != null)
				{
					var idCommand = LoadCommand(XPATH, editNode);

					// The batching parameter is only registered when the config node yields both a
					// name and a value.
					if (idCommand.Value != null && !string.IsNullOrWhiteSpace(idCommand.Key))
					{
						Parameters.Add(idCommand.Key, idCommand.Value);
					}
				}
			}
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			bool printOff = AppSettings.Create().PrintOffSetpoints;

			StringBuilder builder = new StringBuilder(MaxPrintLength);
			builder.AppendFormat(Resources.SetpointCollection_GetPrintData_Setpoint_Configuration, pc.SectionToken, Environment.NewLine);

			//Batching
			builder.Append(string.Format("Batching{0}{1}\r\n", ": ", this.Parameters[BATCHING]));

			builder.Append("\r\n");

			// Assumes the list holds exactly MAX_SETPOINTS entries, which CreateChildren
			// guarantees.
			for (int i = 0; i < MAX_SETPOINTS; i++)
			{
				var setpointValue = ((SerialCommandList)m_setpoints[i]["SP.KIND"]).MachineValue;

				// A setpoint is printed when its kind is not OFF, or when it is OFF and the
				// print-off setting is on.
				if (
					string.Compare(setpointValue, "OFF", StringComparison.OrdinalIgnoreCase) != 0
					||
					(
						string.Compare(setpointValue, "OFF", StringComparison.OrdinalIgnoreCase) == 0 &
						printOff
					)
					)
				{
					builder.Append(((IChildPrint)m_setpoints[i]).GetPrintData(pc));
				}
			}
			// With OFF setpoints left out, a closing note tells the reader every missing setpoint
			// is off.
			if (!printOff)
			{
				builder.AppendFormat(Resources.SetpointCollection_GetPrintData__All_setpoints_not_listed_are_off, Environment.NewLine);
			}
			return builder.ToString();
		}

		public void Dispose()
		{
			// Clearing the shared instance lets the next Create build a fresh collection from a
			// new document.
			m_singletonInstance = null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_setpoints.GetEnumerator();
		}

		IEnumerator<Setpoint> IEnumerable<Setpoint>.GetEnumerator()
		{
			return m_setpoints.GetEnumerator();
		}

		public void ReloadDefaults()
		{
			for (int i = 0; i < MAX_SETPOINTS; ++i)
			{
				((IReloadDefaults)m_setpoints[i]).ReloadDefaults();
			}
		}

		/// <summary>
		/// Later calls ignore their arguments and return the instance built by the first call.
		/// </summary>
		public static SetpointCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance != null)
			{
				return m_singletonInstance;
			}
			m_singletonInstance = new SetpointCollection(xmlDoc, indicator);
			return m_singletonInstance;
		}

		/// <summary>
		/// This method is required by the сonfiguration and only can be called by it.
		/// </summary>
		/// <returns>String representing the configuration.</returns>
		protected internal override string GetConfigData()
		{
			var builder = new StringBuilder();
			builder.Append(base.GetConfigData());

			foreach (Setpoint setpoint in m_setpoints)
			{
				builder.Append(setpoint.GetConfigData());
			}

			return builder.ToString();
		}

		/// <summary>
		/// Loads the configuration from the indicator.
		/// </summary>
		/// <param name="indicatorComm">The indicator communications to use.</param>
		/// <param name="ignoreUploadErrors">if set to <c>true</c> ignore parameter load errors.</param>
		/// <returns>True if load was successful, false otherwise.</returns>
		/// <exception cref="Revolution.Interfaces.IndicatorCommunicationsException">
		/// This exception wraps any Serial port generated exceptions when communicatin with the indicator
		/// </exception>
		protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors = false)
		{
			if (!base.GetFromIndicatorImpl(indicatorComm, ignoreUploadErrors) && !ignoreUploadErrors)
			{
				return false;
			}

			foreach (Setpoint setpoint in m_setpoints)
			{
				// In strict mode the first failing setpoint stops the upload, and later setpoints
				// are not read.
				if (!ignoreUploadErrors)
				{
					if (!setpoint.GetFromIndicator(indicatorComm))
					{
						return false;
					}
				}
				else
				{
					// Errors are ignored here, so every setpoint is attempted and the result is
					// always true.
					setpoint.GetFromIndicator(indicatorComm, true);
				}
			}
			return true;
		}

		/// <summary>
		/// Load the setpoiunts from the provides configuration data.
		/// NOTE: assumpts the indicator is already in setup mode.  Does not put indicator in to Setup Mode.
		/// </summary>
		/// <param name="dicConfig">The dictionary of configuration ata.</param>
		protected override void LoadImpl(Dictionary<string, string> dicConfig)
		{
			base.LoadImpl(dicConfig);

			foreach (Setpoint setpoint in m_setpoints)
			{
				setpoint.Load(dicConfig);
			}
		}

		/// <summary>
		/// Sends the changed parameter values to the indicators and updates them to our configuration.
		/// </summary>
		/// <param name="indicatorComm">The indicator communication to use.</param>
		/// <param name="callbackFunc">Called for each output from the indicator</param>
		/// <returns>
		/// True if all values were able to be sent, false otherwise.
		/// </returns>
		/// <exception cref="Revolution.Interfaces.IndicatorCommunicationsException">
		/// This exception wraps any Serial port generated exceptions when communicatin with the indicator
		/// </exception>
		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
		{
			// All stops at the first setpoint that fails to send, so later setpoints are not sent;
			// list order sets send order.
			bool baseSent = base.SendToIndicatorImpl(indicatorComm, callbackFunc);

			// http://stackoverflow.com/questions/1889190/both-all-and-some-exist-in-the-ienumerable-class-not-the-list-class
			// Sending the setpoint 1 first prevents communication errors, due to the setpoint greater than the station setpoint.
			return m_setpoints.All(setpoint => setpoint.SendToIndicator(indicatorComm, callbackFunc)) && baseSent;
		}

		/// <summary>
		/// Marks the child as not dirty and ready to be saved.
		/// </summary>
		protected override void MarkAsNotDirtyImpl()
		{
			base.MarkAsNotDirtyImpl();
			foreach (Setpoint setpoint in m_setpoints)
			{
				setpoint.MarkAsNotDirty();
			}
		}

		/// <summary>
		/// This method is required to save the configuration and only can be called by the child classes.
		/// </summary>
		protected override string SaveImpl()
		{
			// Only the collection's own move flag is cleared; child flags are cleared by
			// MarkAsNotDirtyImpl.
			m_isDirty = false;

			return base.SaveImpl();
		}


		/// <summary>
		/// Creates the setpoints collection.
		/// </summary>
		/// <param name="xmlDoc">The xml document.</param>
		/// <param name="indicator">The indicator.</param>
		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			m_setpoints = new List<Setpoint>(MAX_SETPOINTS);
			// Every other setpoint is built with a reference to setpoint #1.
			var starting = new Setpoint(xmlDoc, indicator, "#1");
			m_setpoints.Add(starting);
			for (var i = 1; i < MAX_SETPOINTS; ++i)
			{
				m_setpoints.Add(new Setpoint(xmlDoc, indicator, string.Format("#{0}", i + 1), starting));
			}
		}

		/// <summary>
		/// Updates the relatives.
		/// </summary>
		/// <param name="fromSetpoint">The setpoint number to move from.</param>
		/// <param name="toSetpoint">The setpoint number to move to.</param>
		/// <param name="isSwap">if set to <c>true</c> perform a swap instead of a move.</param>
		private void UpdateRelatives(int fromSetpoint, int toSetpoint, bool isSwap)
		{
			// Links to the two numbers are found first and then rewritten, so a setpoint pointing
			// at from is not flipped back when to is handled.
			if (isSwap)
			{
				List<Setpoint> fromSetpointsToCorrect = new List<Setpoint>();
				List<Setpoint> toSetpointsToCorrect = new List<Setpoint>();
				foreach (var setpoint in this.m_setpoints)
				{
					if ((int)setpoint["SP.RELNUM"].Value == fromSetpoint)
						fromSetpointsToCorrect.Add(setpoint);
					if ((int)setpoint["SP.RELNUM"].Value == toSetpoint)
						toSetpointsToCorrect.Add(setpoint);
				}
				foreach (var setpoint in fromSetpointsToCorrect)
				{
					setpoint["SP.RELNUM"].Value = toSetpoint;
				}
				foreach (var setpoint in toSetpointsToCorrect)
				{
					setpoint["SP.RELNUM"].Value = fromSetpoint;
				}
			}
			else
			{
				// When moving up, e.g. from 5 to 2, links to 2..4 become 3..5 and links to 5
				// become 2. The walk runs from high to low so no link is shifted twice.
				if (fromSetpoint > toSetpoint)
				{
					// The links to the moved setpoint are captured before the shift, because the
					// shift later writes fromSetpoint into other links.
					var fromSetpointsToCorrect = m_setpoints.Where(setpoint => (int)setpoint["SP.RELNUM"].Value == fromSetpoint).ToList();

					for (int walker = fromSetpoint - 1; walker >= toSetpoint; walker--)
					{
						var temp = walker;
						foreach (var setpoint in m_setpoints.Where(setpoint => (int)setpoint["SP.RELNUM"].Value == temp))
						{
							setpoint["SP.RELNUM"].Value = walker + 1;
						}
					}
					foreach (var setpoint in fromSetpointsToCorrect)
					{
						setpoint["SP.RELNUM"].Value = toSetpoint;
					}
				}
				else
				{
					var fromSetpointsToCorrect = m_setpoints.Where(setpoint => (int)setpoint["SP.RELNUM"].Value == fromSetpoint).ToList();

					// When moving down, e.g. from 2 to 5, links to 3..5 become 2..4 and links to 2
					// become 5. The walk runs from low to high for the same reason.
					for (int walker = fromSetpoint + 1; walker <= toSetpoint; walker++)
					{
						foreach (var setpoint in m_setpoints)
						{
							if ((int)setpoint["SP.RELNUM"].Value == walker)
							{
								setpoint["SP.RELNUM"].Value = walker - 1;
							}
						}
					}
					foreach (var setpoint in fromSetpointsToCorrect)
					{
						setpoint["SP.RELNUM"].Value = toSetpoint;
					}
				}
			}
		}


		/// <summary>
		/// Updates the start.
		/// </summary>
		/// <param name="fromSetpoint">The setpoint number to move from.</param>
		/// <param name="toSetpoint">The setpoint number to move to.</param>
		/// <param name="isSwap">if set to <c>true</c> perform a swap instead of a move.</param>
		private void UpdateStart(int fromSetpoint, int toSetpoint, bool isSwap)
		{
			// Same renumbering as UpdateRelatives, applied to the SP.START links.
			if (isSwap)
			{
				List<Setpoint> fromSetpointsToCorrect = new List<Setpoint>();
				List<Setpoint> toSetpointsToCorrect = new List<Setpoint>();
				foreach (var setpoint in this.m_setpoints)
				{
					if ((int)setpoint["SP.START"].Value == fromSetpoint)
						fromSetpointsToCorrect.Add(setpoint);
					if ((int)setpoint["SP.START"].Value == toSetpoint)
						toSetpointsToCorrect.Add(setpoint);
				}
				foreach (var setpoint in fromSetpointsToCorrect)
				{
					setpoint["SP.START"].Value = toSetpoint;
				}
				foreach (var setpoint in toSetpointsToCorrect)
				{
					setpoint["SP.START"].Value = fromSetpoint;
				}
			}
			else
			{
				if (fromSetpoint > toSetpoint)
				{
					var fromSetpointsToCorrect = m_setpoints.Where(setpoint => (int)setpoint["SP.START"].Value == fromSetpoint).ToList();

					for (int walker = fromSetpoint - 1; walker >= toSetpoint; walker--)
					{
						var temp = walker;
						foreach (var setpoint in m_setpoints.Where(setpoint => (int)setpoint["SP.START"].Value == temp))
						{
							setpoint["SP.START"].Value = walker + 1;
						}
					}
					foreach (var setpoint in fromSetpointsToCorrect)
					{
						setpoint["SP.START"].Value = toSetpoint;
					}
				}
				else
				{
					var fromSetpointsToCorrect = m_setpoints.Where(setpoint => (int)setpoint["SP.START"].Value == fromSetpoint).ToList();

					for (int walker = fromSetpoint + 1; walker <= toSetpoint; walker++)
					{
						var temp = walker;
						foreach (var setpoint in m_setpoints.Where(setpoint => (int)setpoint["SP.START"].Value == temp))
						{
							setpoint["SP.START"].Value = walker - 1;
						}
					}
					foreach (var setpoint in fromSetpointsToCorrect)
					{
						setpoint["SP.START"].Value = toSetpoint;
					}
				}
			}
		}

		/// <summary>
		/// Updates the end.
		/// </summary>
		/// <param name="fromSetpoint">The setpoint number to move from.</param>
		/// <param name="toSetpoint">The setpoint number to move to.</param>
		/// <param name="isSwap">if set to <c>true</c> perform a swap instead of a move.</param>
		private void UpdateEnd(int fromSetpoint, int toSetpoint, bool isSwap)
		{
			// Same renumbering as UpdateRelatives, applied to the SP.END links.
			if (isSwap)
			{
				List<Setpoint> fromSetpointsToCorrect = new List<Setpoint>();
				List<Setpoint> toSetpointsToCorrect = new List<Setpoint>();
				foreach (var setpoint in this.m_setpoints)
				{
					if ((int)setpoint["SP.END"].Value == fromSetpoint)
						fromSetpointsToCorrect.Add(setpoint);
					if ((int)setpoint["SP.END"].Value == toSetpoint)
						toSetpointsToCorrect.Add(setpoint);
				}
				foreach (var setpoint in fromSetpointsToCorrect)
				{
					setpoint["SP.END"].Value = toSetpoint;
				}
				foreach (var setpoint in toSetpointsToCorrect)
				{
					setpoint["SP.END"].Value = fromSetpoint;
				}
			}
			else
			{
				if (fromSetpoint > toSetpoint)
				{
					var fromSetpointsToCorrect = m_setpoints.Where(setpoint => (int)setpoint["SP.END"].Value == fromSetpoint).ToList();

					for (int walker = fromSetpoint - 1; walker >= toSetpoint; walker--)
					{
						var temp = walker;
						foreach (var setpoint in m_setpoints.Where(setpoint => (int)setpoint["SP.END"].Value == temp))
						{
							setpoint["SP.END"].Value = walker + 1;
						}
					}
					foreach (var setpoint in fromSetpointsToCorrect)
					{
						setpoint["SP.END"].Value = toSetpoint;
					}
				}
				else
				{
					var fromSetpointsToCorrect = m_setpoints.Where(setpoint => (int)setpoint["SP.END"].Value == fromSetpoint).ToList();

					for (int walker = fromSetpoint + 1; walker <= toSetpoint; walker++)
					{
						var temp = walker;
						foreach (var setpoint in m_setpoints.Where(setpoint => (int)setpoint["SP.END"].Value == temp))
						{
							setpoint["SP.END"].Value = walker - 1;
						}
					}
					foreach (var setpoint in fromSetpointsToCorrect)
					{
						setpoint["SP.END"].Value = toSetpoint;
					}
				}
			}
		}

		private void SwapCommandSuffixes(int fromSetpoint, int toSetpoint)
		{
			// Swaps the setpoints in the list
			var temp = (Setpoint)m_setpoints[fromSetpoint - 1].Clone(); // Save from setpoint

			m_setpoints[fromSetpoint - 1] = m_setpoints[toSetpoint - 1]; // Swap it with to setpoint
			m_setpoints[toSetpoint - 1] = temp; // Put back from setpoint

			// After the swap the suffixes are reassigned so each one still matches its list
			// position.
			m_setpoints[toSetpoint - 1].CommandSuffix = "#" + toSetpoint.ToString(System.Globalization.CultureInfo.InvariantCulture);
			m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Gets a setpoint by its 1 based setpoint number.
		/// </summary>
		/// <param name="setpointNumber">The setpoint number where the first is 1.</param>
		/// <returns>Setpoint class instance.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Setpoint number must be 1 based.</exception>
		public Setpoint GetSetpoint(int setpointNumber)
		{
			// The accepted range is 1 to 100, but the list holds only MAX_SETPOINTS entries, so
			// numbers above 20 still fail when indexed.
			if (setpointNumber <= 0 || setpointNumber > 100)
			{
				throw new ArgumentOutOfRangeException("setpointNumber");
			}

			return this.m_setpoints[setpointNumber - 1];
		}

		/// <summary>
		/// Gets a setpoint by its command suffix. Protocol is #n where n is 1 base.
		/// </summary>
		/// <param name="commandSuffix">The suffix of the command.  Formatted #n where n is the 1 based setpoint number.</param>
		/// <returns>Setpoint class instance for the provided number.</returns>
		/// <exception cref="ArgumentOutOfRangeException">If command is not in the range of 1 - 100</exception>
		/// <exception cref="FormatException">commandSuffix is not of the proper format.</exception>
		/// <exception cref="ArgumentException">commandSuffix is not of the proper format.</exception>
		public Setpoint GetSetpoint(string commandSuffix) // #1
		{
			int setpoint = -1;

			if (!commandSuffix.StartsWith("#"))
			{
				throw new ArgumentException("Improper commandSuffix");
			}

			try
			{
				// A parse failure is only traced; setpoint stays -1 and the range check below
				// turns it into ArgumentOutOfRangeException.
				setpoint = Int32.Parse(commandSuffix.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.WriteLine(exc);
			}

			if (setpoint <= 0 || setpoint > 100)
			{
				throw new ArgumentOutOfRangeException("commandSuffix");
			}

			return m_setpoints[setpoint - 1];
		}

		/// <summary>
		/// Performs a move of the setpoint from position to another while maintaining relative and start and stop positions.
		/// </summary>
		/// <param name="fromSetpoint">The setpoint number to move from.</param>
		/// <param name="toSetpoint">The setpoint number to put the setpoint to.</param>
		public void MoveSetpoint(int fromSetpoint, int toSetpoint)
		{
			// http://www.codeproject.com/Articles/22678/Collection-of-Data-Reordering-in-C

			// Update the relative links,
			UpdateRelatives(fromSetpoint, toSetpoint, false);

			// Update the start numbers;
			UpdateStart(fromSetpoint, toSetpoint, false);

			// Update the end numbers
			UpdateEnd(fromSetpoint, toSetpoint, false);

			// Moves the setpoints in the list
			if (fromSetpoint > toSetpoint) // Move from up to down.
			{
				// The target setpoint is kept as a clone and carried down the chain; each slot
				// takes the previous occupant and that slot's suffix.
				var temp = (Setpoint)m_setpoints[toSetpoint - 1].Clone(); // Save to setpoint
				m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1]; // Copy from setpoint to the to setpoint
				m_setpoints[toSetpoint - 1].CommandSuffix = temp.CommandSuffix;
				for (int i = toSetpoint + 1; i <= fromSetpoint; i++) // Move the setpoints inbetween 1 setpoint down
				{
					var setpointCopy = (Setpoint)m_setpoints[i - 1].Clone(); // Store the value temporarily
					temp.CommandSuffix = setpointCopy.CommandSuffix;
					m_setpoints[i - 1] = temp; // Assign it to the value before it
					temp = setpointCopy; // Remember the original
				}
				// The last slot in the shift is given a suffix that matches its position.
				m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString();
			}
			else // Move from down to up
			{
				var temp = (Setpoint)m_setpoints[toSetpoint - 1].Clone(); // Save to setpoint
				m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1]; // Copy from setpoint to the to setpoint

				m_setpoints[toSetpoint - 1].CommandSuffix = temp.CommandSuffix;
				// The loop starts at toSetpoint - 1, which writes the clone over the slot just
				// filled.
				for (int i = toSetpoint - 1; i >= fromSetpoint; i--) // Move the setpoints inbetween 1 setpoint up
				{
					var setpointCopy = (Setpoint)m_setpoints[i - 1].Clone(); // Store the value temporarily
					temp.CommandSuffix = setpointCopy.CommandSuffix;
					m_setpoints[i - 1] = temp; // Assign it to the value before it
					temp = setpointCopy; // Remember the original
				}
				m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString();
			}

			// A move changes list positions without touching setpoint values, so the collection
			// flags itself dirty.
			m_isDirty = true;
		}

		/// <summary>
		/// Performs a swap of two setpoints, maintaining relative and start and stop positions of both setpoints.
		/// </summary>
		/// <param name="fromSetpoint">The setpoint number to move from.</param>
		/// <param name="toSetpoint">The setpoint number to put the setpoint to.</param>
		public void SwapSetpoints(int fromSetpoint, int toSetpoint)
		{
			// Update the relative links,
			UpdateRelatives(fromSetpoint, toSetpoint, true);

			// Update the start numbers;
			UpdateStart(fromSetpoint, toSetpoint, true);

			// Update the end numbers
			UpdateEnd(fromSetpoint, toSetpoint, true);

			// Links are remapped before the list entries change places, because the remap compares
			// against the old numbers.
			SwapCommandSuffixes(fromSetpoint, toSetpoint);

			m_isDirty = true;
		}

		/// <summary>
		/// Gets the first free setpoint.
		/// </summary>
		/// <returns>First setpoint not in use.</returns>
		public Setpoint GetFirstFreeSetpoint()
		{
			// The comparison with "OFF" is case-sensitive here, unlike in GetPrintData.
			var freeSetpoints = from setpoint in m_setpoints
					   where ((SerialCommandList)setpoint["SP.KIND"]).MachineValue == "OFF"
					   select setpoint;

			return freeSetpoints.FirstOrDefault();
		}

		/// <summary>
		/// Makes sure that there are empty free setpoints left.
		/// </summary>
		/// <returns>True if there is at least one free setpoint, false otherwise.</returns>
		public bool ThereFreeSetpoints()
		{
			if (this.GetFirstFreeSetpoint() != null)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets a value indicating whether the collection or any of its setpoints has changed.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				// Every setpoint is checked, even after one dirty setpoint is found.
				bool isChildDirty = m_setpoints.Aggregate(false, (current, setpoint) => current || setpoint.IsDirty);

				return isChildDirty || m_isDirty || base.IsDirty;
			}
		}
	}
}
