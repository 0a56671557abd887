/*
 * Wraps one widget as an indicator configuration child whose single parameter holds the widget's
 * data string under the name "WDGT" plus its "#n" suffix. The first constructor takes a ready
 * widget and saves its data at once. The second one leaves Widget unset until LoadImpl rebuilds it
 * from the matching config entry through WidgetFactory. Each property change on the widget
 * rewrites the parameter, which is then serialised, printed or sent from there.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Xml;

using EVTADOR.Revolution.rev1280.v301.Display.Widgets;
using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Display {
    /// <summary>
    /// Class containing all the data needed to configure a single widget.
    /// </summary>
    public sealed class WidgetData : IndicatorChildBase, IChildPrint {
        // Indicator commands
        public const string WIDGET_BASE_COMMAND = "WDGT";
        public const string WIDGET_BASE_INDEX_COMMAND = "WDGT.INDEX";
        public const string WIDGET_COMMAND = "WDGT{0}";
        public const string WIDGET_INDEX_COMMAND = "WDGT.INDEX{0}";
        // XML file locations for widgets
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Widget']";

        /// <summary>
        /// Stays null after the loadFrom920File constructor until LoadImpl creates the widget, yet
        /// GetPrintData and SaveWidgetProperties dereference it.
        /// </summary>
        public IWidget Widget {
            get;
            private set;
        }

        /// <summary>
        /// Passed to WidgetFactory.Create when LoadImpl rebuilds the widget. Only the second
        /// constructor sets it, so it stays false for wrapped widgets.
        /// </summary>
        private readonly bool m_loadFrom920File;

        public WidgetData( XmlDocument xmlDoc, Indicator indicator, string commandSuffix, IWidget widget ) :
            base( xmlDoc, "", indicator, 2, commandSuffix ) {
            Widget = widget;
            Widget.OnPropertyChanged += WidgetPropertyChanged;
            SaveWidgetProperties();
        }

        public WidgetData( XmlDocument xmlDoc, Indicator indicator, string commandSuffix, bool loadFrom920File ) :
            base( xmlDoc, "", indicator, 2, commandSuffix ) {
            m_loadFrom920File = loadFrom920File;
        }

        public string GetPrintData( IPrintController pc ) {
            return Widget.GetPrintData( pc );
        }

        /// <summary>
        /// Writes Widget.Data into the parameter named by WIDGET_COMMAND and the suffix, for
        /// example "WDGT#3". SendToIndicatorImpl reads the same key, so the two names must stay in
        /// step.
        /// </summary>
        private void SaveWidgetProperties() {
            this[string.Format( WIDGET_COMMAND, CommandSuffix )].Value = Widget.Data;
        }

        /// <summary>
        /// A suffix of "#7" gives index 7. The comma-split config goes to the factory with the
        /// stored 920 flag, and the new widget is wired and saved as the first constructor does.
        /// </summary>
        private void LoadWidgetData( string config ) {
            var widgetIdx = int.Parse( CommandSuffix.TrimStart( '#' ) );
            var property = config.Split( ',' );

            Widget = WidgetFactory.Create( property, widgetIdx, m_loadFrom920File );
            Widget.OnPropertyChanged += WidgetPropertyChanged;
            SaveWidgetProperties();
        }

        protected override void LoadImpl( Dictionary<string, string> dicConfig ) {
            if( dicConfig == null )
                return;
            // The lookup uses the same formatted name; a missing key throws KeyNotFoundException.
            var widgetConfig = dicConfig[string.Format( WIDGET_COMMAND, CommandSuffix )];

            LoadWidgetData( widgetConfig );
        }

        protected override void LoadXmlParameters() {
            var widgetConfigString = new SerialCommandString( WIDGET_BASE_COMMAND, CommandSuffix, ConfigDoc, XPATH, Indicator );
            Parameters.Add( widgetConfigString.EdpCommand, widgetConfigString );
        }

        protected override bool SendToIndicatorImpl( IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc ) {
            // The single parameter is wrapped in a list, so All returns that parameter's own send
            // result.
            return new List<SerialCommandBase>() { Parameters[string.Format( WIDGET_COMMAND, CommandSuffix )] }.All( parm => parm.SendToIndicator( indicatorComm, callbackFunc ) );
        }

        /// <summary>
        /// Writes one "key=value" line per parameter, each ending with CRLF.
        /// </summary>
        protected internal override string GetConfigData() {
            var configData = new StringBuilder( IndicatorChildBase.INITIAL_CONFIG_DATA_LEN );

            foreach( var parm in Parameters ) {
                configData.Append( parm.Key );
                configData.Append( "=" );
                configData.Append( parm.Value );
                configData.Append( "\r\n" );
            }

            return configData.ToString();
        }

        private void WidgetPropertyChanged( object sender, System.EventArgs e ) {
            SaveWidgetProperties();
        }
    }
}
