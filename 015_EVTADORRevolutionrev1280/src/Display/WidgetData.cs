using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace EVTADOR.Revolution.rev1280.Display
{
    using Base;
    using Display.Widgets;
    using Interfaces;

    /// <summary>
    /// Class for Widget configuration data.
    /// </summary>
    public sealed class WidgetData : IndicatorChildBase, IChildPrint
    {
        #region Constants
        /// <summary>
        /// WIDGET_COMMAND
        /// </summary>
        public const string WIDGET_BASE_COMMAND = "WDGT";
        /// <summary>
        /// INDEX_COMMAND
        /// </summary>
        public const string WIDGET_BASE_INDEX_COMMAND = "WDGT.INDEX";
        /// <summary>
        /// WIDGET_COMMAND
        /// </summary>
        public const string WIDGET_COMMAND = "WDGT{0}";
        /// <summary>
        /// INDEX_COMMAND
        /// </summary>
        public const string WIDGET_INDEX_COMMAND = "WDGT.INDEX{0}";
        /// <summary>
        /// XPATH
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Widget']";
        #endregion

        #region Fields
        /// <summary>
        /// Read only by LoadWidgetData, where it is handed to WidgetFactory.Create. The constructor
        /// that takes a widget leaves it false.
        /// </summary>
        private readonly bool m_loadFrom920File;
        #endregion

        #region Constructors
        /// <summary>
        /// New widget
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <param name="commandSuffix"></param>
        /// <param name="widget"></param>
        public WidgetData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, IWidget widget) : base(xmlDoc, "", indicator, WIDGET, commandSuffix)
        {
            // The widget is assigned and its handler attached before the first save.
            // SaveWidgetProperties dereferences Widget, and the handler keeps the stored command
            // value in step with later edits.
            Widget = widget;
            Widget.OnPropertyChanged += WidgetPropertyChanged;
            SaveWidgetProperties();
        }

        /// <summary>
        /// Load from file
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <param name="commandSuffix"></param>
        /// <param name="loadFrom920File"></param>
        public WidgetData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, bool loadFrom920File) : base(xmlDoc, "", indicator, WIDGET, commandSuffix)
        {
            // Widget stays null until LoadImpl runs. Calling GetPrintData, or saving, before then
            // would dereference null.
            m_loadFrom920File = loadFrom920File;
        }
        #endregion

        #region Method
        /// <summary>
        /// GetPrintData
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public string GetPrintData(IPrintController pc)
        {
            return Widget.GetPrintData(pc);
        }

        /// <summary>
        /// Save the properties for a widget.
        /// </summary>
        private void SaveWidgetProperties()
        {
            // The command key includes the suffix. For example, CommandSuffix "#3" gives the key
            // "WDGT#3", and its value is the widget's Data string.
            this[string.Format(WIDGET_COMMAND, CommandSuffix)].Value = Widget.Data;
        }

        /// <summary>
        /// Load the data for a widget
        /// </summary>
        /// <param name="config"></param>
        private void LoadWidgetData(string config)
        {
            
            // The suffix must be '#' followed by an integer, otherwise int.Parse throws. For
            // example, "#12" gives the index 12.
            var index = int.Parse(CommandSuffix.TrimStart('#'));
            var configs = config.Split(',');
            // A new widget object replaces any earlier one. The handler on an earlier widget is
            // not detached here.
            Widget = WidgetFactory.Create(configs, index, m_loadFrom920File);
            Widget.OnPropertyChanged += WidgetPropertyChanged;
            SaveWidgetProperties();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Implements default Loading functionality. Derived classes may optionally override.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig != null)
            {
                // The indexer throws KeyNotFoundException if the dictionary has no entry for this
                // suffix, for example "WDGT#3".
                var widget = dicConfig[string.Format(WIDGET_COMMAND, CommandSuffix)];

                LoadWidgetData(widget);
            }
        }

        /// <summary>
        /// Load the Xml data
        /// </summary>
        protected override void LoadXmlParameters()
        {
            var parameterWidget = new SerialCommandString(WIDGET_BASE_COMMAND, CommandSuffix, ConfigDoc, XPATH, Indicator);
            Parameters.Add(parameterWidget.EdpCommand, parameterWidget);
        }

        /// <summary>
        /// Used to send an updated command table to Indicator.
        /// </summary>
        /// <param name="indicatorComm">An initialized comm object.</param>
        /// <param name="callbackFunc">An optional transmission management function. If provided,
        /// the function pointer must be to a function with this signature:
        ///     void TransmitMgmt_Bad_Checksum(string comStr, string cmd, int val);
        /// where "comStr" is command string, "cmd" is the exact data sent and "val" is
        /// the numeric value. Set to null if unused.
        /// </param>
        /// <returns>Returns TRUE if operation was successful.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm,
                                                  DownloadErrorHandlerCallback callbackFunc)
        {
            var pList = new List<SerialCommandBase>
            {
                Parameters[string.Format(WIDGET_COMMAND, CommandSuffix)],
            };

            // All() stops at the first parameter that fails. With one parameter, the result is
            // simply that parameter's send result.
            return pList.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Must override the GetData method.
        /// </summary>
        /// <returns>Returns a string.</returns>
        protected internal override string GetConfigData()
        {
            var data = new StringBuilder(INITIAL_CONFIG_DATA_LEN);

            // Each parameter becomes one "key=value" line ending in CRLF.
            foreach (var parm in Parameters)
            {
                data.Append(parm.Key);
                data.Append("=");
                data.Append(parm.Value);
                data.Append("\r\n");
            }

            return data.ToString();
        }
        #endregion
        #region Event Handling
        /// <summary>
        /// When a widget head a property change, update the serialised property in the <see cref="WidgetData"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WidgetPropertyChanged(object sender, System.EventArgs e)
        {
            SaveWidgetProperties();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Provides access to <see cref="Widget"/>
        /// </summary>
        public IWidget Widget { get; private set; }

        #endregion
    }

    /// <summary>
    /// Collection class for Widget configuration data.
    /// </summary>
    public sealed class WidgetCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<WidgetData>, ILoad920I, IIRiteImport
    {
        #region Singleton
        /// <summary>
        /// One shared instance across the application. Create ignores its arguments once this is
        /// set, and Dispose clears it so the next Create builds a fresh collection.
        /// </summary>
        private static WidgetCollection m_singletonInstance;
        #endregion

        #region Fields
        private readonly Indicator m_indicator;
        private readonly Dictionary<int, WidgetData> m_widgets;
        private readonly XmlDocument m_xmlDoc;

        #endregion

        #region Constructors

        /// <summary>
        /// Default class constructor/initializer.
        /// </summary>
        private WidgetCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator)
        {
            m_widgets = new Dictionary<int, WidgetData>();
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }

        #endregion

        #region Methods
        /// <summary>
        /// GetPrintData
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public string GetPrintData(IPrintController pc)
        {
            var printData = new StringBuilder();
            printData.AppendFormat(Properties.Resources.WidgetCollection_GetPrintData__0_Widget_Configuration_1_, pc.SectionToken, Environment.NewLine);
            foreach (var widget in m_widgets.Values)
            {
                printData.Append(widget.GetPrintData(pc));
            }

            return printData.ToString();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Only the static reference is dropped. The widgets in this instance stay as they are.
            m_singletonInstance = null;
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return
                m_widgets.Values.
                GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        IEnumerator<WidgetData> IEnumerable<WidgetData>.GetEnumerator()
        {
            return
                m_widgets.Values.
                GetEnumerator();
        }

        /// <summary>
        /// Provides the import config.
        /// </summary>
        /// <returns></returns>
        public string GetImportConfig()
        {
            var config = new StringBuilder(MaxDataLength);
            config.AppendFormat(Properties.Resources.WidgetCollection_GetImportConfig____Widget_Aliases, Environment.NewLine);

            foreach (var widget in m_widgets.Values)
            {
                var alias = widget.Widget as IAlias;
                if (alias != null)
                {
                    // The alias is left-aligned in a 10-character field. For example, alias
                    // "Gross" with suffix "#4" produces "Gross     : constant integer := 4;".
                    config.Append(string.Format("{0, -10}", alias.Alias));
                    config.Append(": constant integer := ");
                    config.Append(string.Format("{0};", widget.CommandSuffix.TrimStart('#')));
                    config.Append(Environment.NewLine);
                }
            }
            config.Append(Environment.NewLine);
            return config.ToString();
        }

        public void Load920File(Dictionary<string, string> dicConfig)
        {
            if (dicConfig != null)
            {
                m_widgets.Clear();
                // Keys WDGT#1 through WDGT#255 are scanned in ascending order. Any key outside
                // that range is ignored.
                for (var index = 1; index < 256; index++)
                {
                    var searchKey = string.Format("{0}#{1}", WidgetData.WIDGET_BASE_COMMAND, index);
                    if (dicConfig.ContainsKey(searchKey))
                    {
                        var data = dicConfig[searchKey].Split(',');
                        // Is this index already in use?
                        if (!m_widgets.ContainsKey(index))
                        {
                            // Is this a scroll widget? We need to create multiple, unique scroll widgets
                            if (int.Parse(data[0]) == 1)
                            {
                                // Number of scroll bars
                                var scrollBars = int.Parse(data[2]);
                                // starting y index
                                var top = 42;
                                // The count is read before data[2] is overwritten. Each bar is
                                // then given its own index, and the bars are stacked down from y
                                // 42 by the height of each bar.
                                for (var scrollBar = 0; scrollBar < scrollBars; scrollBar++)
                                {
                                    // Get the next available index
                                    var nextAvailableWidgetIndex = GetNextAvailableWidgetIndex();

                                    // Manipulate the y index in the data array to generate the correct scroll widgets
                                    data[2] = top.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    // Add on the height of the scroll widget that has been generated
                                    top += ScaleWidget.GetSize(int.Parse(data[1])).Height;

                                    m_widgets.Add(nextAvailableWidgetIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", nextAvailableWidgetIndex), WidgetFactory.Create(data, nextAvailableWidgetIndex, true)));
                                }
                            }
                            else
                            {
                                m_widgets.Add(index, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", index), WidgetFactory.Create(data, index, true)));
                            }
                        }
                        else
                        {
                            // Index wasn't available in the 920, lets get one free
                            var nextAvailableWidgetIndex = GetNextAvailableWidgetIndex();

                            // If this is a scroll widget use a for next to generate all the scroll widgets.
                            if (int.Parse(data[0]) == 1)
                            {
                                // As in the branch above, the count is read before data[2] is
                                // overwritten, and the bars are stacked down from y 42.
                                var scrollBars = int.Parse(data[2]);
                                var top = 42;
                                for (int i = 0; i < scrollBars; i++)
                                {
                                    // The index is fetched again for each bar, so every bar gets
                                    // the lowest free index once the previous bar has been added.
                                    nextAvailableWidgetIndex = GetNextAvailableWidgetIndex();
                                    data[2] = top.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                    top += ScaleWidget.GetSize(int.Parse(data[1])).Height;
                                    m_widgets.Add(nextAvailableWidgetIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", nextAvailableWidgetIndex), WidgetFactory.Create(data, nextAvailableWidgetIndex, true)));
                                }
                            }
                            else
                            {
                                m_widgets.Add(nextAvailableWidgetIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", nextAvailableWidgetIndex), WidgetFactory.Create(data, nextAvailableWidgetIndex, true)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return the initialized object of this class.
        /// </summary>
        /// <returns>
        /// WidgetData Singleton object properly initialized.
        /// </returns>
        public static WidgetCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new WidgetCollection(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        /// <summary>
        /// Fetch a dictionary of available scale sources
        /// </summary>
        /// <param name="dataFields"></param>
        public static void GetAvailableScaleSources(Dictionary<int, string> dataFields)
        {
            // Only scales whose type is not None are listed. The key is the scale's suffix number,
            // so a duplicate suffix would make Add throw.
            foreach (var i in from scale in m_singletonInstance.Indicator.Scales.Cast<Scale.ScaleData>() where scale.ScaleType != Scale.ScaleType.None select int.Parse(scale.CommandSuffix.TrimStart('#')))
            {
                dataFields.Add(i, String.Format("Scale {0}", i));
            }
            // If there aren't any scales defined, then we'll just pick 1 arbitrarily
            if (dataFields.Count == 0)
            {
                // With no usable scales, 1 is still offered so that a scale selection always has
                // at least one entry.
                dataFields.Add(1, "Scale 1");
            }
        }

        /// <summary>
        /// Fetch a dictionary of available dio sources
        /// </summary>
        /// <param name="dataFields"></param>
        public static void GetAvailableDioSources(Dictionary<int, string> dataFields)
        {
            int dio;
            foreach (DigitalIO.DigitalIo digitalIo in m_singletonInstance.Indicator.DigitalIo)
            {
                // A suffix containing "#0" counts as onboard. The same parse applies in both
                // branches, and only the label differs.
                if (digitalIo.CommandSuffix.Contains("#0"))
                {
                    dio = int.Parse(digitalIo.CommandSuffix.TrimStart('#'));
                    
                    dataFields.Add(dio, string.Format("DIO (onboard) # {0}", dio));
                }
                else
                {
                    // 8 bit DIO Slots
                    dio = int.Parse(digitalIo.CommandSuffix.TrimStart('#'));

                    dataFields.Add(dio, string.Format("DIO Slot # {0}", dio));
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Implements default Loading functionality. Derived classes may optionally override.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig != null)
            {
                m_widgets.Clear();
                for (var index = 1; index < 256; index++)
                {
                    var searchKey = string.Format("{0}#{1}", WidgetData.WIDGET_BASE_COMMAND, index);
                    if (dicConfig.ContainsKey(searchKey))
                    {
                        var data = dicConfig[searchKey].Split(',');
                        // An entry with no comma-separated fields beyond the first is skipped, and
                        // no widget is created for it.
                        if (data.Length <= 1)
                        {
                            continue;
                        }
                        // Is this index already in use?
                        if (!m_widgets.ContainsKey(index))
                        {
                            // Read and use index from file.
                            m_widgets.Add(index, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", index), WidgetFactory.Create(data, index, false)));
                        }
                        else
                        {
                            var nextAvailableWidgetIndex = GetNextAvailableWidgetIndex();
                            // Add a new entry using next free index.
                            m_widgets.Add(nextAvailableWidgetIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", nextAvailableWidgetIndex), WidgetFactory.Create(data, nextAvailableWidgetIndex, false)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to send an updated command table to Indicator.
        /// </summary>
        /// <param name="indicatorComm">An initialized comm object.</param>
        /// <param name="callbackFunc">An optional transmission management function. If provided,
        /// the function pointer must be to a function with this signature:
        ///     void TransmitMgmt_Bad_Checksum(string comStr, string cmd, int val);
        /// where "comStr" is command string, "cmd" is the exact data sent and "val" is
        /// the numeric value. Set to null if unused.
        /// </param>
        /// <returns>Returns TRUE if operation was successful.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm,
                                                    DownloadErrorHandlerCallback callbackFunc)
        {
            // The indicator's widget table is cleared first, so widgets removed here do not remain
            // on the device after the resend.
            indicatorComm.SendCommand("WDGT.CLR", 0, INITIAL_CONFIG_DATA_LEN, 5, System.Text.Encoding.UTF8);

            // A failed widget send means the error handler stopped the download, so the rest are
            // not sent and false is returned.
            foreach (var widget in m_widgets.Values)
                if (!widget.SendToIndicator(indicatorComm, callbackFunc))
                    return false;

            return true;
        }

        /// <summary>
        /// Must override the GetData method.
        /// </summary>
        /// <returns>Returns a string.</returns>
        protected internal override string GetConfigData()
        {
            var data = new StringBuilder(MaxDataLength);
            foreach (var widget in m_widgets.Values)
                data.Append(widget.GetConfigData());

            return data.ToString();
        }

        /// <summary>
        /// Returns the next available <see cref="WidgetData"/> index.
        /// </summary>
        /// <returns></returns>
        public int GetNextAvailableWidgetIndex()
        {
            int i;
            // The loop checks 1 through Count. If all of those are taken, it returns Count + 1,
            // which is always free because Count keys cannot fill Count + 1 slots. For example,
            // with keys {1, 2, 4} it returns 3.
            for (i = 1; i < m_widgets.Count + 1; i++)
            {
                if (!m_widgets.ContainsKey(i))
                {
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Handles adding a new widget
        /// </summary>
        /// <param name="newWidget"></param>
        /// <returns></returns>
        public void Add(IWidget newWidget)
        {
            // The key is the widget's own Index, and Dictionary.Add throws if that index is
            // already present.
            m_widgets.Add(newWidget.Index, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", newWidget.Index), newWidget));
        }

        /// <summary>
        /// Handles removing a widget
        /// </summary>
        /// <param name="widget"></param>
        /// <returns></returns>
        public void Remove(IWidget widget)
        {
            // Removing an index that is not present does nothing.
            m_widgets.Remove(widget.Index);
        }
        #endregion
    }
}
