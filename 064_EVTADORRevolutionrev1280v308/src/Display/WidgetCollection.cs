/*
 * Holds the display widgets as data objects keyed by integer index and moves them between
 * configuration files, the indicator and printouts. One shared instance comes from Create and is
 * cleared by Dispose, and the static source-list helpers read the indicator through that instance.
 * LoadImpl reads up to 999 keyed entries, and Load920File reads up to 255. The 920 loader also
 * expands a bar-scale entry into one widget per bar. GetConfigData, GetPrintData, GetImportConfig
 * and SendToIndicatorImpl each walk the same dictionary, so they emit widgets in its enumeration
 * order. Custom colour settings are saved and restored separately through CustomSave and
 * CustomLoad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.DigitalIO;
using EVTADOR.Revolution.rev1280.v308.Display;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.rev1280.v308.Scale;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    public sealed class WidgetCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<WidgetData>, ILoad920I, IIRiteImport, IChildCustomPersist
    {
        /// <summary>
        /// Shared instance returned by Create; it stays set until Dispose nulls it, and the static
        /// source helpers depend on it being non-null.
        /// </summary>
        private static WidgetCollection m_singletonInstance;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Widgets keyed by their numeric index, which also forms the "#n" command suffix of each
        /// WidgetData.
        /// </summary>
        private readonly Dictionary<int, WidgetData> m_widgets;
        private readonly XmlDocument m_xmlDoc;

        /// <summary>
        /// Loop bounds: LoadImpl scans indexes 1 to 999, and Load920File scans 1 to 255, since both
        /// loops use a strict less-than.
        /// </summary>
        public const int MAX_WIDGETS_1280 = 1000;
        private const int MAX_WIDGETS_920 = 256;

        /// <summary>
        /// Private so that instances only come from Create; the collection starts empty until a
        /// load or Add fills it.
        /// </summary>
        private WidgetCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator)
        {
            m_widgets = new Dictionary<int, WidgetData>();
            m_xmlDoc = xmlDoc;
            m_indicator = indicator;
        }

        /// <summary>
        /// Emits one section header using the controller's section token, followed by each widget's
        /// own print text.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            var output = new StringBuilder();
            output.AppendFormat(Resources.WidgetCollection_GetPrintData__0_Widget_Configuration_1_,
                pc.SectionToken, Environment.NewLine);
            foreach (var widget in m_widgets.Values)
            {
                output.Append(widget.GetPrintData(pc));
            }
            return output.ToString();
        }

        /// <summary>
        /// Only drops the shared reference, so the next Create call builds a fresh collection
        /// instead of returning this one.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public IEnumerator GetEnumerator()
        {
            return m_widgets.Values.GetEnumerator();
        }

        IEnumerator<WidgetData> IEnumerable<WidgetData>.GetEnumerator()
        {
            return m_widgets.Values.GetEnumerator();
        }

        /// <summary>
        /// Generates the Cyledex Aliases necessary for addressing all active widgets on the display.
        /// </summary>
        /// <returns>The Cyledex aliases used for addressing widgets on the display.</returns>
        public string GetImportConfig()
        {
            // Only widgets whose Widget implements IAlias produce a line; the others are skipped
            // silently.
            var output = new StringBuilder(MaxDataLength);
            //add header
            output.AppendFormat(Resources.WidgetCollection_GetImportConfig____Widget_Aliases, Environment.NewLine);
            foreach (var widget in m_widgets.Values)
            {
                var alias = widget.Widget as IAlias;
                if (alias != null)
                {
                    //append "name: constant integer := index;"
                    output.Append(String.Format("{0,-10}", alias.Alias));
                    output.Append(": constant integer := ");
                    // The suffix "#12" becomes "12", so an alias "Gross" yields a line like "Gross
                    // : constant integer := 12;" with the name left-aligned in 10 columns.
                    output.Append(widget.CommandSuffix.TrimStart('#') + ";");
                    output.Append(Environment.NewLine);
                }
            }
            output.Append(Environment.NewLine);
            return output.ToString();
        }

        public void Load920File(Dictionary<string, string> dicConfig)
        {
            // A null dictionary leaves the existing widgets untouched, because the clear happens
            // only after this check.
            if (dicConfig == null)
                return;
            m_widgets.Clear();
            for (var index = 1; index < MAX_WIDGETS_920; index++)
            {
                // The key is the first four characters of the widget command plus "#index", for
                // example "WDGT#7".
                var commandSuffix = string.Format("{0}#{1}", WidgetData.WIDGET_COMMAND.Substring(0, 4), index);
                if (!dicConfig.ContainsKey(commandSuffix))
                {
                    continue;
                }

                var param = dicConfig[commandSuffix];
                var parms = param.Split(',');
                // The index may already be filled by bars expanded from an earlier bar-scale
                // entry, so this entry is placed at the next free index instead.
                if (m_widgets.ContainsKey(index))
                {
                    var availableIndex = GetNextAvailableWidgetIndex();
                    // A first field of 1 marks a bar scale, whose third field holds the bar count
                    // before it is overwritten with a Y origin.
                    if (int.Parse(parms[0]) == 1) //bar scale has multiple widgets
                    {
                        var barCount = int.Parse(parms[2]);
                        // Bars are stacked downward from Y = 42; each new origin adds the height
                        // of the size coded in the second field.
                        int originY = 42;
                        for(int i =0; i < barCount; i++)
                        {
                            availableIndex = GetNextAvailableWidgetIndex();
                            // The same parms array is rewritten for each bar, so each Create call
                            // sees that bar's origin in field 2.
                            parms[2] = originY.ToString(CultureInfo.InvariantCulture);
                            originY += ScaleWidget.GetSize(int.Parse(parms[1])).Height;
                            m_widgets.Add(availableIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", availableIndex),
                                WidgetFactory.Create(parms, availableIndex, true)));
                        }
                    }
                    else
                    {
                        m_widgets.Add(availableIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", availableIndex),
                            WidgetFactory.Create(parms, availableIndex, true)));
                    }
                   
                }
                else if (int.Parse(parms[0]) == 1) // bar scale reserves additional widget spots for # of bars.
                {
                    // With a count of 3 and a bar height h, the bars get origins 42, 42+h and
                    // 42+2h at three successive free indexes rather than at this entry's own
                    // index.
                    var barCount = int.Parse(parms[2]);
                    int originY = 42;
                    for (int i = 0; i < barCount; i++)
                    {
                        var availableIndex = GetNextAvailableWidgetIndex();
                        parms[2] = originY.ToString(CultureInfo.InvariantCulture); 
                        var size = ScaleWidget.GetSize(int.Parse(parms[1]));
                        originY += size.Height;

                        m_widgets.Add(availableIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", availableIndex),
                              WidgetFactory.Create(parms, availableIndex, true)));
                    }
                    
                }
                else
                { 
                   // Non-bar entries keep their file index when it is still free.
                   m_widgets.Add(index, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", index),
                        WidgetFactory.Create(parms, index, true)));
                }
            }
        }


        /// <summary>
        /// Creates (or gets the instance of) this singleton.
        /// </summary>
        /// <param name="xmlDoc">The configuration.</param>
        /// <param name="indicator">The indicator for which this child exists.</param>
        /// <returns>The singleton instance of the <see cref="WidgetCollection"/>.</returns>
        public static WidgetCollection Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls return the first instance and ignore their arguments.
            return m_singletonInstance ?? (m_singletonInstance = new WidgetCollection(xmlDoc, indicator));
        }

        /// <summary>
        /// Populates the sources which can be selected for the scale widget.
        /// </summary>
        /// <param name="dataFields">The key/value pair list of the valid sources for the scale widget.</param>
        public static void GetAvailableScaleSources(Dictionary<int, string> dataFields)
        {
            // Every scale in use (its type is not None) is listed; the id is the scale's index
            // parsed from its command suffix.
            foreach (var id in m_singletonInstance.Indicator.Scales.Cast<ScaleData>().Where(scale => scale.ScaleType != ScaleData.ScaleOperatingType.None).Select(scale => int.Parse(scale.CommandSuffix.TrimStart('#'))))
            {
                dataFields.Add(id, string.Format("Scale {0}", id));
            }
            // With no scale in use, a default entry with id 1 is still offered, so the list is
            // never empty.
            if (dataFields.Count == 0)
            {
                dataFields.Add(1, "Scale 1");
            }
        }

        /// <summary>
        /// Populates the sources which can be selected for the DIO widget.
        /// </summary>
        /// <param name="dataFields">The key/value pair list of the valid sources for the dio widget.</param>
        public static void GetAvailableDioSources(Dictionary<int, string> dataFields)
        {
            // Duplicate ids from two DIO suffixes would make Dictionary.Add throw.
            foreach (DigitalIo dio in m_singletonInstance.Indicator.DigitalIo)
            {
                // A suffix containing "#0" is labelled as onboard; for example "#05" becomes id 5
                // under the onboard label.
                if (dio.CommandSuffix.Contains("#0"))
                {
                    var id = int.Parse(dio.CommandSuffix.TrimStart('#'));
                    dataFields.Add(id, String.Format("DIO (onboard) # {0}", id));
                }
                else
                {
                    var id = int.Parse(dio.CommandSuffix.TrimStart('#'));
                    dataFields.Add(id, String.Format("DIO Slot # {0}", id));
                }
            }
        }
        /// <summary>
        /// Loads the device specific data.
        /// </summary>
        /// <param name="dicConfig">The dictionary of configuration data.</param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null)
                return;
            m_widgets.Clear();
            // Same key scheme as the 920 loader, but with the wider index range and no bar-scale
            // expansion.
            for (var index = 1; index < MAX_WIDGETS_1280; index++)
            {
                var commandSuffix = string.Format("{0}#{1}", WidgetData.WIDGET_COMMAND.Substring(0,4), index);
                if (!dicConfig.ContainsKey(commandSuffix))
                {
                    continue;
                }
                var param = dicConfig[commandSuffix];
                var parms = param.Split(',');
                // An entry with one field or none holds no usable widget definition and is
                // skipped.
                if (parms.Length <= 1)
                {
                    continue;
                }
                if (!m_widgets.ContainsKey(index))
                {
                    m_widgets.Add(index, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", index),
                        WidgetFactory.Create(parms, index, false)));
                }
                else
                {
                    // GetNextAvailableWidgetIndex never returns a filled key, so this Add cannot
                    // collide.
                    var availableIndex = GetNextAvailableWidgetIndex();
                    m_widgets.Add(availableIndex, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", availableIndex),
                        WidgetFactory.Create(parms, availableIndex, false)));
                }
            }
        }

        /// <summary>
        /// Sends the data to the indicator.
        /// </summary>
        /// <param name="indicatorComm">The Indicator communication port.</param>
        /// <param name="callbackFunc">The error handling callback function.</param>
        /// <returns>True if command(s) sent/processed successfully.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // The WDGT.CLR command is sent before any widget, and its result is not checked.
            indicatorComm.SendCommand("WDGT.CLR", 0, INITIAL_CONFIG_DATA_LEN, 5, Encoding.UTF8);

            if (this.Indicator.FirmwareRevision != null)
            {
                // Firmware before 2.05.01 gets label widgets sent through the reduced send, which
                // keeps only the first 16 comma-separated fields; other widget types use the
                // normal send.
                if (IsOlderVersion(this.Indicator.FirmwareRevision, "2.05.01") == true)
                {

                   foreach (var widget in m_widgets.Values)
                    {
                        if (widget.Widget is LabelWidget)
                        {
                            if (!widget.SendToIndicatorWithoutFontFamily(indicatorComm, callbackFunc))
                                return false;
                        }
                        else
                        {
                            // The first failing widget ends the download with false, and later
                            // widgets are not sent.
                            if (!widget.SendToIndicator(indicatorComm, callbackFunc))
                                return false;
                        }
                    }
                } else
                {
                    foreach (var widget in m_widgets.Values)
                    {
                        if (!widget.SendToIndicator(indicatorComm, callbackFunc))
                            return false;
                    }
                }
            } else
            {
                // With no known firmware revision, every widget gets the full send.
                foreach (var widget in m_widgets.Values)
                {
                    if (!widget.SendToIndicator(indicatorComm, callbackFunc))
                        return false;
                }
            }

            return true;
        }
        /* check for "older" firmware version that requires special pre-processing - PC-2512
         * returns true if version precedes cutoff value*/

        private bool IsOlderVersion(string version, string cutoff)
        {
            // Picks the first group of one- or two-digit numbers in the version text, so "Rev
            // 2.04.10" yields "2.04.10".
            Regex regex = new Regex(@"[0-9]{1,2}.[0-9]{1,2}.[0-9]{1,2}");
            Match m = regex.Match(version);
            int[] cutoffElems = cutoff.Split('.').Select(s => int.Parse(s)).ToArray();
            int[] versionElems = m.Groups[0].Value.Split('.').Select(s => int.Parse(s)).ToArray();
            // Fields are compared left to right. For "2.04.10" against "2.05.01", 2 equals 2 and
            // then 4 is less than 5, so the result is true. An exact match falls through to false,
            // so equal counts as not older.
            for (int i = 0; i < versionElems.Length; i++)
            {
                if (versionElems[i] < cutoffElems[i])
                {
                    return true;
                } else if (versionElems[i] > cutoffElems[i])
                {
                    return false;
                }
            }
            //match through length

            return false;
        }

        /// <summary>
        /// Gets the configuration data to save in the file
        /// </summary>
        /// <returns>The configuration data.</returns>

        protected internal override string GetConfigData()
        {
            // Concatenates each widget's key=value lines into one block for the configuration
            // file.
            var data = new StringBuilder(MaxDataLength);
            foreach (var widget in m_widgets.Values)
            {
                data.Append(widget.GetConfigData());
            }
            return data.ToString();
        }

        /// <summary>
        /// Gets the next unused index for the widget key/value pair.
        /// </summary>
        /// <returns>The available index value.</returns>
        public int GetNextAvailableWidgetIndex()
        {
            // Returns the first index from 1 up that is missing. For keys {1,2,4} it returns 3,
            // and for keys {1,2,3} it returns 4. With Count keys, some value in 1..Count+1 is
            // always free.
            int index = 1;
            for (; index < m_widgets.Count + 1; index++)
            {
                if (!m_widgets.ContainsKey(index))
                {
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Adds a new widget.
        /// </summary>
        /// <param name="newWidget">The newly added widget.</param>
        public void Add(IWidget newWidget)
        {
            // The widget's own Index becomes the key, so adding over an existing index makes
            // Dictionary.Add throw.
            m_widgets.Add(newWidget.Index, new WidgetData(m_xmlDoc, m_indicator, string.Format("#{0}", newWidget.Index), newWidget));
        }

        /// <summary>
        /// Removes the specified widget.
        /// </summary>
        /// <param name="widget">The widget to remove.</param>
        public void Remove(IWidget widget)
        {
            // Removing an index that is not present does nothing.
            m_widgets.Remove(widget.Index);
        }

        /// <summary>
        /// Saves user defined settings
        /// </summary>
        /// <returns>A string of saved data</returns>
        public string CustomSave()
        {
            var saveString = new StringBuilder();
            // Colours are written as invariant integers, each followed by "|". For example, 255
            // and 65280 give "CUSTOMCOLORS=255|65280|" and then CRLF.
            saveString.Append("CUSTOMCOLORS=");
            foreach (var color in CustomColorRepository.GetInstance().CustomColors)
            {
                saveString.Append(color.ToString(CultureInfo.InvariantCulture));
                saveString.Append("|");
            }
            saveString.Append("\r\n");
            return saveString.ToString();
        }

        /// <summary>
        /// Loads user defined settings from string
        /// </summary>
        /// <param name="dataString">A string of previousy save data</param>
        /// <returns>true if custom settings are loaded</returns>
        public bool CustomLoad(string dataString)
        {
            if (dataString != null)
            {
                // Line feeds are removed and the text is split on carriage returns, so both CRLF
                // and CR line endings split into the same lines.
                var dataArray = dataString.Replace("\n", "").Split('\r');

                var dicConfig = new Dictionary<string, string>();

                // Split the configuration data into individual fields.
                foreach (var data in dataArray)
                {
                    var ind = data.IndexOf("=", StringComparison.Ordinal);
                    if (ind != -1)
                    {
                        var cmd = data.Substring(0, ind).Trim();
                        var dat = data.Substring(ind + 1);
                        // Only the first "=" splits key from value; a repeated key makes Add
                        // throw.
                        dicConfig.Add(cmd, dat);
                    }
                }

                if (dicConfig.ContainsKey("CUSTOMCOLORS"))
                {
                    var colors = dicConfig["CUSTOMCOLORS"].Split('|');
                    foreach (var color in colors)
                    {
                        Console.WriteLine("Custom Color Found: " + color);
                        int c;
                        // The empty piece after the trailing "|" fails to parse and is skipped.
                        // Parsed colours are appended to the repository without removing existing
                        // entries.
                        if (int.TryParse(color, NumberStyles.Integer, CultureInfo.InvariantCulture, out c))
                        {
                            Console.WriteLine("Added Custom Color: " + c);
                            CustomColorRepository.GetInstance().CustomColors.Add(c);
                        }
                    }
                }
            }

            // Returns true even when the text is null or holds no colour entry.
            return true;
        }
    }
}
