using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;
using EVTADOR.Revolution.Interfaces;
using System.Collections.Generic;
using System;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    /// <summary>
    /// Wraps one widget and mirrors its command output into the serial parameter keyed "WDGT" plus
    /// the suffix, so saving and sending always use the widget's latest state.
    /// </summary>
    public sealed class WidgetData : IndicatorChildBase, IChildPrint
    {
        public const string WIDGET_BASE_COMMAND = "WDGT";
        public const string WIDGET_BASE_INDEX_COMMAND = "WDGT.INDEX";

        /// <summary>
        /// Formatted with the command suffix, for example "#3" gives "WDGT#3".
        /// </summary>
        public const string WIDGET_COMMAND = "WDGT{0}";
        public const string WIDGET_INDEX_COMMAND = "WDGT.INDEX{0}";
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Widget']";
        private readonly bool m_loadFrom920File;
        #region properties
        
        /// <summary>
        /// Gets or sets the widget.
        /// </summary>
        /// <value>The widget.</value>
        public IWidget Widget { get; private set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WidgetData"/> class.
        /// </summary>
        /// <param name="xmlDoc">The configuration document.</param>
        /// <param name="indicator">The indicator for which this child exists.</param>
        /// <param name="commandSuffix">The command suffix.</param>
        /// <param name="widget">The widget.</param>
        public WidgetData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, IWidget widget)
            : base(xmlDoc, "", indicator, 2, commandSuffix)
        {
            Widget = widget;
            // Any widget property change rewrites the stored command string, so the parameter
            // value stays in step with the widget.
            Widget.OnPropertyChanged += WidgetPropertyChanged;
            Widget.OnSharedPropertyChanged += WidgetSharedPropertyChanged;
            SaveWidgetProperties();
        }

        /// <summary>
        /// This constructor leaves Widget null until LoadImpl runs; until then the print, save and
        /// send methods have no widget to use.
        /// </summary>
        public WidgetData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, bool loadFrom920File)
            : base(xmlDoc, "", indicator, 2, commandSuffix)
        {
            m_loadFrom920File = loadFrom920File;
        }

        #region public methods

        /// <summary>
        /// Gets the print data.
        /// </summary>
        /// <param name="pc">The print controller.</param>
        /// <returns>The data to be printed</returns>
        public string GetPrintData(IPrintController pc)
        {
            return Widget.GetPrintData(pc);
        }
        #endregion
        #region protected methods
        /// <summary>
        /// Saves the widget properties.
        /// </summary>
        private void SaveWidgetProperties()
        {
            this[string.Format(WIDGET_COMMAND, CommandSuffix)].Value = Widget.WidgetCommandOutput;
        }

        /// <summary>
        /// Loads the widget data.
        /// </summary>
        /// <param name="config">The configuration.</param>
        private void LoadWidgetData(string config)
        {
            // The index comes from the suffix, so "#7" creates widget 7.
            int index = int.Parse(CommandSuffix.TrimStart('#'));

            var parms = config.Split(',');

            Widget = WidgetFactory.Create(parms, index, m_loadFrom920File);
            Widget.OnPropertyChanged += WidgetPropertyChanged;
            Widget.OnSharedPropertyChanged += WidgetSharedPropertyChanged;
            SaveWidgetProperties();
        }
        #endregion

        /// <summary>
        /// Loads the device specific data.
        /// </summary>
        /// <param name="dicConfig">The name/value pair collection.</param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig != null)
            {
                // The key must be present; a missing entry throws instead of leaving the widget
                // unset.
                var data = dicConfig[string.Format(WIDGET_COMMAND, CommandSuffix)];
                LoadWidgetData(data);
            }
        }

        /// <summary>
        /// Gets this instance's command strings.
        /// </summary>
        protected override void LoadXmlParameters()
        {
            var editWidget = new SerialCommandString(WIDGET_BASE_COMMAND, CommandSuffix, ConfigDoc, XPATH, Indicator);

            Parameters.Add(editWidget.EdpCommand, editWidget);
        }

        /// <summary>
        /// Sends the data to the indicator.
        /// </summary>
        /// <param name="indicatorComm">The Indicator communication port.</param>
        /// <param name="callbackFunc">The error handling callback function.</param>
        /// <returns><b>true</b> if command(s) sent/processed successfully.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            var parms = new List<SerialCommandBase>
            {
                Parameters[string.Format(WIDGET_COMMAND, CommandSuffix)]
            };


            return parms.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }


        public bool SendToIndicatorWithoutFontFamily(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {

            var parms = new List<SerialCommandBase>
            {
                Parameters[string.Format(WIDGET_COMMAND, CommandSuffix)]
            };

            string tempStr = parms[0].Value as string;
            // Only the first 16 comma-separated fields are kept for older firmware; the stored
            // parameter value is put back once the send is done.
            parms[0].Value = String.Join(",",  tempStr.Split(',').Take(16));

            try
            {
                return parms.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
            }
            finally
            {
                parms[0].Value = tempStr;
            }
        }

        /// <summary>
        /// Gets the configuration data to save in the file
        /// </summary>
        /// <returns>The configuration data.</returns>
        protected internal override string GetConfigData()
        {
            var data = new StringBuilder(INITIAL_CONFIG_DATA_LEN);
            foreach (var param in Parameters)
            {
                data.Append(param.Key);
                data.Append("=");
                data.Append(param.Value);
                data.Append("\r\n");
            }
            return data.ToString();
        }

        #region event handlers

        private void WidgetPropertyChanged(object sender, EventArgs e)
        {
            SaveWidgetProperties();
        }

        private void WidgetSharedPropertyChanged(object sender, object sharedProperty, object baseProperty, EventArgs e)
        {
            // Shared properties are applied to the widget before its command output is read, so
            // the saved string includes them.
            Widget.SaveSharedProperties(sharedProperty, baseProperty);
            SaveWidgetProperties();
        }
        #endregion
    }
}
