// From 016_EVTADORRevolutionrev880v302/src/Setpoints/SetpointCollection.cs, namespace renamed; cut to the members this model's callers use (its setpoints name no other setpoint, so none is moved or swapped).
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.Setpoints
{
    /// <summary>
    /// Holds the fixed set of MAX_SETPOINTS setpoints and passes each indicator operation
    /// (printing, config text, upload, download, file load, dirty tracking, defaults) on to each of
    /// them in index order.
    /// </summary>
    public class SetpointCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region Class Constants
        public const int MAX_SETPOINTS = 20;
        #endregion

        #region Instance Fields
        /// <summary>
        /// Filled once by CreateChildren; slot i holds the setpoint whose command suffix is "#"
        /// followed by i + 1.
        /// </summary>
        private Setpoint[] m_setpoints;
        #endregion

        #region Constructors
        public SetpointCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 4)
        {
            // Every other member loops over m_setpoints, so the array is filled here before any of
            // them can run.
            CreateChildren(xmlDoc, indicator);
        }
        #endregion

        #region IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{			
			AppSettings options = AppSettings.Create();
			// When false, setpoints whose kind is OFF are left out of the printout and a closing
			// note tells the reader so.
			bool bPrintOffSetpoints = options.PrintOffSetpoints;
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			
			sb.Append(pc.SectionToken + "Setpoint Configuration\r\n");
			for (int i = 0; i < MAX_SETPOINTS; i++)
			{
				string setpointKind = ((SerialCommandList)m_setpoints[i]["SP.KIND"]).MachineValue;
				// The kind is compared ignoring case, and the condition reduces to this: print the
				// setpoint if it is not OFF, or if OFF setpoints are to be printed.
				if (string.Compare(setpointKind, "OFF", true) != 0 || (string.Compare(setpointKind, "OFF", true) == 0 && bPrintOffSetpoints))
					sb.Append(((IChildPrint) m_setpoints[i]).GetPrintData( pc));
			}

			if (!bPrintOffSetpoints)
			{
				sb.Append("\r\nAll setpoints not listed are off.\r\n");
			}
			return sb.ToString();
		}

		#endregion

		#region Methods
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder();

            // Joins each setpoint's config text in order, #1 through #20.
            foreach (Setpoint sp in m_setpoints)
            {
                sb.Append(sp.GetConfigData());
            }

            return sb.ToString();
        }

        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (Setpoint sp in m_setpoints)
            {
                // In strict mode the first setpoint that fails stops the upload with false, and
                // later setpoints are not read; with ignoreUploadErrors every setpoint is read and
                // the result is true whatever happened.
                if (!ignoreUploadErrors)
                {
                    if (!sp.GetFromIndicator(IndicatorComm))
                        return false;
                }
                else
                {
                    sp.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
                }
            }

            return true;
        }

        protected override void LoadImpl(System.Collections.Generic.Dictionary<string, string> dicConfig)
        {
            foreach (Setpoint sp in m_setpoints)
            {
                sp.Load(dicConfig);
            }
            // Values just read from the file count as the saved state, so a fresh load does not
            // show the collection as changed.
            MarkAsNotDirty();
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (Setpoint sp in m_setpoints)
            {
                sp.MarkAsNotDirty();
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (Setpoint sp in m_setpoints)
            {
                // The first failed send stops the download with false, and the setpoints after it
                // are not sent.
                if (!sp.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }

        void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_setpoints = new Setpoint[MAX_SETPOINTS];

            // Setpoint #1 is built from the XML, and #2 to #20 are then built with it as their
            // template.
            m_setpoints[0] = new Setpoint(xmlDoc, indicator, "#1");
            // create all as clones from the first one
            for (int i = 1; i < MAX_SETPOINTS; i++)
            {
                m_setpoints[i] = new Setpoint(xmlDoc, indicator, string.Format("#{0}", i + 1), m_setpoints[0]);
                // Each clone is marked clean, so building it from the template does not count as
                // an edit.
                m_setpoints[i].MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Gets an enumerator that can be used to iterate through the setpoints.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_setpoints.GetEnumerator();
        }

        public Setpoint GetFirstFreeSetpoint()
        {
            for (int idx = 0; idx < m_setpoints.Length; ++idx)
            {
                Setpoint setpoint = m_setpoints[idx];
                // This check is an exact, case-sensitive "OFF". It returns the lowest-numbered
                // free setpoint, or null when every setpoint is in use, which SetpointsControl
                // checks before using the result.
                if (((SerialCommandList)setpoint["SP.KIND"]).MachineValue == "OFF")
                {
                    return setpoint;
                }
            }

            return null;
        }

        public Setpoint GetSetpoint(string commandSuffix)
        {
            // A suffix without a leading "#" is rejected before any parsing.
            if (!commandSuffix.StartsWith("#"))
                throw new ArgumentException("Improper commandSuffix");

            int number = -1;
            try
            {
                // A suffix that is not a number is swallowed here and leaves number at -1, so it
                // ends in the ArgumentOutOfRangeException below; "#3" parses to 3 and returns
                // m_setpoints[2].
                number = int.Parse(commandSuffix.Substring(1), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }

            if (number <= 0 || number > 100)
                throw new ArgumentOutOfRangeException("setpointNumber is out of range");

            return m_setpoints[number - 1];
        }

        /// <summary>
        /// Gets the setpoint
        /// </summary>
        /// <param name="setpointNumber">the actual setpoint: 1 thru 20</param>
        /// <returns>the Setpoint</returns>
        public Setpoint GetSetpoint(int setpointNumber)
        {
            if (setpointNumber <= 0 || setpointNumber > 100)
                throw new ArgumentOutOfRangeException("setpointNumber is out of range");

            // Turns the 1-based setpoint number into the array index, so setpoint 1 is slot 0.
            return m_setpoints[setpointNumber - 1];
        }

        public void ReloadDefaults()
        {
            // Each setpoint restores its own defaults through its IReloadDefaults implementation.
            for (int i = 0; i < MAX_SETPOINTS; ++i)
            {
                ((IReloadDefaults)m_setpoints[i]).ReloadDefaults();
            }
        }

		#endregion
        #region Properties

        /// <summary>
        /// True when any setpoint changed or the base reports a change.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;
                foreach (Setpoint sp in m_setpoints)
                {
                    // Once isDirty is true, || skips reading the other setpoints' IsDirty, though
                    // the loop still walks the whole array; the base's own flag is added at the
                    // end.
                    isDirty = isDirty || sp.IsDirty;
                }
                return isDirty || base.IsDirty;
            }
        }

        #endregion



    }
}
