// From 047_EVTADORRevolutionrev320isplus/src/DigitalIO/DigitalIOData.cs, namespace renamed: the v2.04 Indicator creates it and no rev320 part holds it.
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev320.v204.DigitalIO
{
    /// <summary>
    /// Data Model class for DigitalIO.
    /// </summary>
    public class DigitalIOData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region Constants

        /// <summary>
        /// Sets the number of rows in m_digitalIO and the bound of every loop here.
        /// </summary>
        private const int MAX_DIGITALIO = 4;
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
        /// <summary>
        /// Combined with i + 1 to form the keys DIGIN1 to DIGIN4. The same keys serve defaults,
        /// config text and indicator requests.
        /// </summary>
        private const string DIGINBASE = "DIGIN";

        #endregion

        #region Singleton
        private static DigitalIOData m_singletonInstance = null;
        /// <summary>
        /// Guards the null check and construction, so concurrent callers share one instance.
        /// </summary>
        private static Mutex m_mutex = new Mutex();

        private DigitalIOData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            LoadLists();
        }

        public static DigitalIOData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            m_mutex.WaitOne();

            // Only the first call builds the instance; arguments passed on later calls are
            // ignored.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new DigitalIOData(xmlDoc, indicator);
            }

            m_mutex.ReleaseMutex();

            return m_singletonInstance;
        }

        ~DigitalIOData()
        {
            Dispose(false);
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Clears the static so the next Create builds a new instance. m_disposed makes a
                // repeated Dispose do nothing.
                m_singletonInstance = null;
                GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #endregion

        #region Base Class Members

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // Empty.
        }

        /// <summary>
        /// Fills the default column, copies it into the user column through ReloadDefaults, then
        /// clears the dirty mark so that freshly loaded defaults do not count as edits. Any
        /// exception is only traced.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                for (int i = 0; i < MAX_DIGITALIO; i++)
                {
                    m_digitalIO[i,DEFINDEX] = GetDefaultValue(DIGINBASE + (i + 1));
                }

                ReloadDefaults();
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            for (int i = 0; i < MAX_DIGITALIO; i++)
            {
                // Writes stored machine-readable values, for example "DIGIN1=" followed by the
                // first input's value and CRLF.
                sb.Append(DIGINBASE + (i + 1) + "=" + m_digitalIO[i,USRINDEX] + "\r\n");
            }

            return sb.ToString();
        }

        #endregion

        #region Constructor

        private void LoadLists()
        {
            try
            {
                // One list, built from the DIGIN1 key, supplies the choices for all four inputs.
                m_functions = CreateTextList("DIGIN1");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Overwrites every user value with its default and marks the data as changed.
        /// </summary>
        public void ReloadDefaults()
        {
            for (int i = 0; i < MAX_DIGITALIO; i++)
            {
                m_digitalIO[i,USRINDEX] = m_digitalIO[i,DEFINDEX];
            }

            MarkAsDirty();
        }

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Digital I/O\r\n");
            sb.Append(pc.ElementToken + "Digital I/O\r\n");

            for (int i = 0; i < MAX_DIGITALIO; i++)
            {
                // The indexer gives the human-readable form for printing.
                sb.Append("Digital Input #" + (i + 1) + ": " + this[i] + "\r\n");
            }

            return sb.ToString(); 
        }

        #endregion

        /// <summary>
        /// Load configuration file keys into class.  Values that are not
        /// valid choices are skipped.
        /// </summary>
        /// <param name="dictionary">Dictionary with config key-value pairs.</param>
        /// <returns>True if a dictionary was given.</returns>
        public override bool Load(ListDictionary dictionary)
        {
            // Trims each value and keeps it only if it is a machine-readable entry of the list;
            // other values leave that input unchanged. A missing key makes Trim throw, and the
            // empty catch then ends the loop, leaving the later inputs unchanged. The method
            // returns true whenever a dictionary is given.
            bool bSuccess = false;
            if (dictionary != null)
            {
                try
                {
                    for (int i = 0; i < MAX_DIGITALIO; i++)
                    {
                        string sDigInVal = ((string)dictionary[DIGINBASE + (i + 1)]).Trim();
                        if (m_functions.IsMachineReadablePresent(sDigInVal))
                        {
                            m_digitalIO[i,USRINDEX] = sDigInVal;
                        }
                    }
                }
                catch
                {
                }

                MarkAsNotDirty();
                bSuccess = true;
            }

            return bSuccess;
        }

        /// <summary>
        /// Update values.
        /// </summary>
        /// <param name="comm"></param>
        public override bool GetFromIndicator(IIndicatorComm comm)
        {
            // Always returns true. Responses that fail IsValidResponse leave that input unchanged,
            // and the data is marked dirty either way.
            bool bSuccess = true;

            string sVal = "";
            for (int i = 0; i < MAX_DIGITALIO; i++)
            {
                sVal = comm.GetData(DIGINBASE + (i + 1), false, true).Trim();
                if (IsValidResponse(sVal))
                {
                    m_digitalIO[i,USRINDEX] = sVal;
                }
            }

            MarkAsDirty();

            return bSuccess;
        }

        public int MaxDigitalInputs
        {
            get
            {
                return MAX_DIGITALIO;
            }
        }

        /// <summary>
        /// The getter maps the stored machine-readable value to display text. The setter maps
        /// display text back and throws ArgumentOutOfRangeException when the mapping gives null or
        /// an empty string.
        /// </summary>
        public string this[int key]
        {
            get
            {
                return m_functions.GetHumanReadable(m_digitalIO[key,USRINDEX]);
            }
            set
            {
                string s = m_functions.GetMachineReadable(value);
                if ((s != null) && (s.Length > 0))
                {
                    m_digitalIO[key, USRINDEX] = s;
                    MarkAsDirty();
                    return;
                }

                throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Access list object for UI use.
        /// </summary>
        public TextList Functions
        {
            get { return m_functions; }
        }

        #region Instance fields

        bool m_disposed = false;
        /// <summary>
        /// Static, so every instance shares the list assigned by the constructor.
        /// </summary>
        private static TextList m_functions = null;
        /// <summary>
        /// One row per input; the USRINDEX column holds the user value and the DEFINDEX column
        /// holds the default.
        /// </summary>
        private string[,] m_digitalIO = new string[MAX_DIGITALIO,2];

        #endregion
    }
}
