/*
 * Holds every widget of a display as WidgetData entries keyed by index, behind a single shared
 * instance. Configuration arrives as "WDGT#n" entries through LoadImpl, or through Load920File,
 * which also expands one type-1 entry into a stack of widgets. Either way, each entry is split on
 * commas and handed to WidgetFactory. Indices that are already taken fall back to
 * GetNextAvailableWidgetIndex. The loaded widgets are then printed, exported as aliases,
 * serialised to config text, or sent to the indicator after a clear command. Static helpers read
 * the shared instance's indicator to list scale and digital I/O sources.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.DigitalIO;
using EVTADOR.Revolution.rev1280.v301.Display.Widgets;
using EVTADOR.Revolution.rev1280.v301.Scale;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v301.Properties;

namespace EVTADOR.Revolution.rev1280.v301.Display
{
    /// <summary>
    /// Collection class defining all the widgets in a display.
    /// </summary>
    public sealed class WidgetCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<WidgetData>, IEnumerable, ILoad920I, IIRiteImport
    {
        // Singleton
        private static WidgetCollection m_singletonInstance;

        private readonly Indicator m_indicator;
        /// <summary>
        /// Keyed by widget index, the same number used in each WidgetData's "#n" command suffix.
        /// Iteration follows the dictionary's order, and that order drives print, config, export
        /// and send output.
        /// </summary>
        private readonly Dictionary<int, WidgetData> m_widgets;
        private readonly XmlDocument m_xmlDoc;

        /// <summary>
        /// The load loops use strict less-than, so LoadImpl reads keys 1 to 998 and Load920File
        /// reads keys 1 to 255.
        /// </summary>
        private const int MAX_WIDGETS_1280 = 999;
        private const int MAX_WIDGETS_920 = 256;

        private WidgetCollection( XmlDocument xmlDoc, Indicator indicator ) : base(xmlDoc, "", indicator)
        {
            m_widgets = new Dictionary<int, WidgetData>();
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }

        /// <summary>
        /// Builds a header line from the resource format and the controller's section token, then
        /// appends each widget's own print text in dictionary order.
        /// </summary>
        public string GetPrintData( IPrintController pc )
        {
            var config = new StringBuilder();

            config.AppendFormat( Resources.WidgetCollection_GetPrintData__0_Widget_Configuration_1_, pc.SectionToken, Environment.NewLine );

            foreach( WidgetData widget in m_widgets.Values )
            {
                config.Append( widget.GetPrintData( pc ) );
            }

            return config.ToString();
        }

        #region IDisposable Members

        /// <summary>
        /// Only drops the static reference, so the next Create builds a fresh collection from its
        /// arguments; the widgets held by this instance are untouched.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// foreach binds to this public non-generic enumerator, so loops over the collection
        /// receive objects that their WidgetData loop variable casts. The generic enumerator is
        /// reached only through IEnumerable&lt;WidgetData&gt;.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_widgets.Values.GetEnumerator();
        }

        IEnumerator<WidgetData> IEnumerable<WidgetData>.GetEnumerator()
        {
            return m_widgets.Values.GetEnumerator();
        }

        #endregion // IEnumerable Members

        #region IIRiteImport Members

        /// <summary>
        /// Writes one constant declaration per widget that implements IAlias and skips all others.
        /// For example, alias "BTN" with suffix "#4" gives "BTN" padded to 10 characters followed
        /// by ": constant integer := 4;". A blank line closes the block.
        /// </summary>
        public string GetImportConfig()
        {
            var config = new StringBuilder( MaxDataLength );

            config.AppendFormat( Resources.WidgetCollection_GetImportConfig____Widget_Aliases, Environment.NewLine );

            foreach( WidgetData widget in m_widgets.Values )
            {
                var widgetAlias = widget.Widget as IAlias;

                if( widgetAlias == null )
                    continue;

                config.Append( string.Format( "{0, -10}", widgetAlias.Alias ) );
                config.Append( ": constant integer := " );
                config.Append( string.Format( "{0};", widget.CommandSuffix.TrimStart( '#' ) ) );
                config.Append( Environment.NewLine );
            }

            config.Append( Environment.NewLine );

            return config.ToString();
        }

        #endregion // IIRiteImport Members

        #region ILoad920I Members

        /// <summary>
        /// A null dictionary returns before clearing, so the current widgets are kept. Otherwise
        /// all widgets are dropped and keys WDGT#1 to WDGT#255 are read. Field 0 of each value
        /// selects the type, and int.Parse throws on a non-numeric field, which ends the load with
        /// only the widgets added so far.
        /// </summary>
        public void Load920File( Dictionary<string, string> dicConfig )
        {
            if( dicConfig == null )
                return;

            m_widgets.Clear();

            for( int widgedIdx = 1; widgedIdx < MAX_WIDGETS_920; widgedIdx++ )
            {
                string key = string.Format( "{0}#{1}", WidgetData.WIDGET_BASE_COMMAND, widgedIdx );

                if( !dicConfig.ContainsKey( key ) )
                    continue;
                var splitValue = dicConfig[key].Split( ',' );
                // An earlier type-1 expansion may already hold this index; in that case the else
                // branch places the widget at the next free index instead.
                if( !m_widgets.ContainsKey( widgedIdx ) )
                {
                    // Field 2 of a type-1 entry is a count, and each copy gets its own free index
                    // with field 2 overwritten by a running top. With count 3 and a field-1 size
                    // height of H, the copies get tops 42, 42+H and 42+2H, and the entry's own
                    // index is not used.
                    if( int.Parse( splitValue[0] ) == 1 )
                    {
                        Int32 width = Int32.Parse( splitValue[2] );
                        Int32 topBar = 42;

                        for( int i = 0; i < width; i++ )
                        {
                            var newIdx = GetNextAvailableWidgetIndex();
                            splitValue[2] = topBar.ToString( CultureInfo.InvariantCulture );
                            topBar += ScaleWidget.GetSize( Int32.Parse( splitValue[1] ) ).Height;
                            m_widgets.Add( newIdx, new WidgetData( m_xmlDoc, m_indicator, string.Format( "#{0}", newIdx ), WidgetFactory.Create( splitValue, newIdx, true ) ) );
                        }
                    }
                    else
                    {
                        m_widgets.Add( widgedIdx, new WidgetData( m_xmlDoc, m_indicator, string.Format( "#{0}", widgedIdx ), WidgetFactory.Create( splitValue, widgedIdx, true ) ) );
                    }
                }
                else
                {
                    // This first lookup is replaced on every pass of the type-1 loop. As in the
                    // branch above, each copy gets field 2 rewritten to a running top.
                    Int32 index = GetNextAvailableWidgetIndex();

                    //Case for scale widget is handled differently
                    if( int.Parse( splitValue[0] ) == 1 )
                    {
                        Int32 count = Int32.Parse( splitValue[2] );
                        Int32 topBar = 42;

                        for( int i = 0; i < count; i++ )
                        {
                            index = GetNextAvailableWidgetIndex();
                            splitValue[2] = topBar.ToString( CultureInfo.InvariantCulture );
                            topBar += ScaleWidget.GetSize( Int32.Parse( splitValue[1] ) ).Height;
                            m_widgets.Add( index, new WidgetData( m_xmlDoc, m_indicator, string.Format( "#{0}", index ), WidgetFactory.Create( splitValue, index, true ) ) );
                        }
                    }
                    else
                    {
                        m_widgets.Add( index, new WidgetData( m_xmlDoc, m_indicator, string.Format( "#{0}", index ), WidgetFactory.Create( splitValue, index, true ) ) );
                    }
                }
            }
        }

        #endregion //ILoad920I Members

        /// <summary>
        /// Returns the existing instance whenever there is one and ignores the new arguments; only
        /// after Dispose does a call build a new collection.
        /// </summary>
        public static WidgetCollection Create( XmlDocument xmlDoc, Indicator indicator )
        {
            return m_singletonInstance ?? ( m_singletonInstance = new WidgetCollection( xmlDoc, indicator ) );
        }

        /// <summary>
        /// Needs Create to have run, because it reads the shared instance's Indicator. Each scale
        /// whose ScaleType is not 0 is keyed by its suffix number, so "#2" becomes 2 and "Scale 2".
        /// Dictionary.Add throws on a key that is already present. The "Scale 1" default is added
        /// only when the whole dictionary is still empty, so a prefilled dictionary suppresses it.
        /// </summary>
        public static void GetAvailableScaleSources( Dictionary<int, string> dataFields )
        {
            foreach( var idx in m_singletonInstance.Indicator.Scales.Cast<ScaleData>().Where( scale => scale.ScaleType != 0 ).Select( scale => int.Parse( scale.CommandSuffix.TrimStart( '#' ) ) ) )
            {
                dataFields.Add( idx, string.Format( "Scale {0}", idx ) );
            }

            if( dataFields.Count == 0 )
                dataFields.Add( 1, "Scale 1" );
        }

        /// <summary>
        /// Every digital I/O entry is keyed by the number after its leading '#'. A suffix
        /// containing "#0" is labelled onboard, and any other suffix is labelled as a slot. A
        /// duplicate key throws from Dictionary.Add.
        /// </summary>
        public static void GetAvailableDioSources( Dictionary<int, string> dataFields )
        {
            foreach( DigitalIo digitalIo in m_singletonInstance.Indicator.DigitalIo )
            {
                if( digitalIo.CommandSuffix.Contains( "#0" ) )
                {
                    var idx = int.Parse( digitalIo.CommandSuffix.TrimStart( '#' ) );
                    dataFields.Add( idx, string.Format( "DIO (onboard) # {0}", idx ) );
                }
                else
                {
                    var idx = int.Parse( digitalIo.CommandSuffix.TrimStart( '#' ) );
                    dataFields.Add( idx, string.Format( "DIO Slot # {0}", idx ) );
                }
            }
        }

        /// <summary>
        /// Runs the same clear-and-scan as Load920File, but over keys up to 998, with no type-1
        /// expansion, and with the factory's 920 flag false. A null dictionary returns before
        /// clearing, leaving the current widgets in place.
        /// </summary>
        protected override void LoadImpl( Dictionary<string, string> dicConfig )
        {
            if( dicConfig == null )
                return;

            m_widgets.Clear();

            for( var widgedIdx = 1; widgedIdx < MAX_WIDGETS_1280; widgedIdx++ )
            {
                var key = string.Format( "{0}#{1}", WidgetData.WIDGET_BASE_COMMAND, widgedIdx );

                if( !dicConfig.ContainsKey( key ) )
                    continue;

                var widgetConfig = dicConfig[key].Split( ',' );
                // A value with no comma splits into a single field, and this includes an empty
                // value, so such entries are skipped.
                if( widgetConfig.Length <= 1 )
                    continue;

                if( !m_widgets.ContainsKey( widgedIdx ) )
                    m_widgets.Add( widgedIdx, new WidgetData( m_xmlDoc, m_indicator, string.Format( "#{0}", widgedIdx ), WidgetFactory.Create( widgetConfig, widgedIdx, false ) ) );
                else
                {
                    var newIndex = GetNextAvailableWidgetIndex();

                    m_widgets.Add( newIndex, new WidgetData( m_xmlDoc, m_indicator, string.Format( "#{0}", newIndex ), WidgetFactory.Create( widgetConfig, newIndex, false ) ) );
                }
            }
        }

        /// <summary>
        /// Sends the WDGT.CLR command before any per-widget command. It returns true regardless of
        /// what each widget's SendToIndicator reports.
        /// </summary>
        protected override bool SendToIndicatorImpl( IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc )
        {
            indicatorComm.SendCommand( WidgetData.WIDGET_BASE_COMMAND + ".CLR", 0, INITIAL_CONFIG_DATA_LEN, 5, Encoding.UTF8 );

            foreach( WidgetData widget in m_widgets.Values )
            {
                widget.SendToIndicator( indicatorComm, callbackFunc );
            }

            return true;
        }

        /// <summary>
        /// Concatenates each widget's "key=value" lines in dictionary order.
        /// </summary>
        protected internal override string GetConfigData()
        {
            var dataBuilder = new StringBuilder( MaxDataLength );

            foreach( WidgetData widget in m_widgets.Values )
            {
                dataBuilder.Append( widget.GetConfigData() );
            }

            return dataBuilder.ToString();
        }

        /// <summary>
        /// Returns the lowest index from 1 that is not a key, or Count+1 when 1 to Count are all
        /// taken. Keys {1,2,4} give 3, keys {1,2,3} give 4, and keys {2,5} give 1. With Count keys
        /// and Count+1 candidates, the result is always a free key.
        /// </summary>
        public int GetNextAvailableWidgetIndex()
        {
            int i;

            for( i = 1; i < m_widgets.Count + 1; i++ )
            {
                if( !m_widgets.ContainsKey( i ) )
                    break;
            }

            return i;
        }

        /// <summary>
        /// Keys the entry and its "#n" suffix by newWidget.Index. Dictionary.Add throws if that
        /// index is already present.
        /// </summary>
        public void Add( IWidget newWidget )
        {
            m_widgets.Add( newWidget.Index, new WidgetData( m_xmlDoc, m_indicator, string.Format( "#{0}", newWidget.Index ), newWidget ) );
        }

        /// <summary>
        /// Removing an index that is not present does nothing.
        /// </summary>
        public void Remove( IWidget widget )
        {
            m_widgets.Remove( widget.Index );
        }
    }
}
