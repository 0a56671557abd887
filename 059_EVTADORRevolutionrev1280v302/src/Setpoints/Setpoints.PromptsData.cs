namespace EVTADOR.Revolution.rev1280.v302.Setpoints
{
    using System;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev1280.v302.Base;
    
    /// <summary>
    /// Singleton
    /// </summary>
    public sealed class PromptsData : IndicatorChildBase, IChildPrint, IDisposable
    {
        //---------------------------------------------------------------------
        #region Constants
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";
        #endregion
        //---------------------------------------------------------------------
        #region Static fields
        private static PromptsData m_singletonInstance = null;
        #endregion
        //---------------------------------------------------------------------
        #region Instance constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PromptsData"/> class.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <param name="indicator">The indicator.</param>
        private PromptsData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 60)
        {
        }
        #endregion
        //---------------------------------------------------------------------
        #region Public properties
        /// <summary>
        /// Gets the maximum prompts.
        /// </summary>
        /// <value>The max prompts.</value>
        public int MaxPrompts
        {
            get
            {
                // The count of loaded parameters, not a fixed limit, so it depends on what the
                // dataset held.
                return this.Parameters.Count;
            }
        }
        #endregion
        //---------------------------------------------------------------------
        #region Private methods
        /// <summary>
        /// Gets the data that will be sent to the printer formatted as text.
        /// </summary>
        /// <param name="pc">The printer controller.</param>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text is
            // longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Prompts\r\n");
            for (int i = 0; i < this.Parameters.Count; i++)          
            {
                // Parameters are looked up by the keys "PROMPT#1" up to "PROMPT#n", where n is the
                // parameter count, so every prompt key must exist. For example, three parameters
                // print lines Prompt#1 to Prompt#3.
                sb.Append("Prompt#" + (i + 1).ToString() + ": " + this.Parameters[string.Format("PROMPT#{0}", i + 1)].ToString() + "\r\n");                                    
            }
            // A blank line ends the section, separating it from the next printed section.
            sb.Append("\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Clean up. Typically not needed since the instance is a singleton.
        /// </summary>
        public void Dispose()
        {
            // Clearing the static reference lets the next Create call build a fresh instance from
            // a new document instead of returning this one.
            m_singletonInstance = null;
        }
        #endregion
        //---------------------------------------------------------------------
        #region Public static methods
        /// <summary>
        /// Creates the specified XML document.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <param name="indicator">The indicator.</param>
        /// <returns></returns>
        static public PromptsData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Only the first call builds the instance; later calls return it unchanged and ignore
            // their xmlDoc and indicator arguments. The null check is not locked, so concurrent
            // first calls could each construct one.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new PromptsData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }
        #endregion
        //---------------------------------------------------------------------
    }
}
