/*
 * Lets the user pick one screen's widgets to import from a saved configuration file. The
 * constructor reads the whole file, keeps the lines whose key starts with WDGT, turns each
 * numbered WDGT#n entry into a widget through WidgetFactory, and fills a drop-down with the
 * distinct screen numbers found. Picking a screen stores it in ImportScreen, and the Import button
 * closes the dialog with DialogResult.OK. The caller then reads ImportScreen and ScreenWidgets,
 * which holds widgets from all screens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;

namespace EVTADOR.Revolution.rev1280.v308.Display
{
    public partial class ImportWidgetForm : Form
    {
        #region Constructors

        public ImportWidgetForm(Indicator indicator, string fileName)
        {
            InitializeComponent();
            m_indicator = indicator;
            m_fileName = fileName;
            m_widgets = new List<IWidget>();
            // The file is read synchronously in the constructor, so a missing or unreadable file
            // makes construction throw before the form is shown.
            string fileData = File.ReadAllText(m_fileName, Encoding.Default);
            Dictionary<string, string> portData = ParseConfigData(fileData);
            LoadWidgetData(portData);
            BuildScreenList();
        }

        private void BuildScreenList()
        {
            // Collects each screen number once and then sorts it ascending. For widgets on screens
            // 3, 1 and 3, the list becomes 1, 3.
            var screenList = new List<int>();
            foreach (var widget in m_widgets)
            {
                if (!screenList.Exists(x => x == widget.Screen))
                    screenList.Add(widget.Screen);
            }
            screenList.Sort();
            LoadList(screenList.ToArray());
            // The items must be loaded before this line. Selecting an item raises
            // SelectedIndexChanged, which sets ImportScreen. If the file holds no widgets, the
            // list is empty and no item is selected.
            if (importWidgetComboBox.Items.Count > 0)
                importWidgetComboBox.SelectedIndex = 0;
        }

        private void LoadList(int[] list)
        {
            importWidgetComboBox.BeginUpdate();
            importWidgetComboBox.Items.Clear();
            // The ints are boxed into objects for the combo box items. SelectedIndexChanged later
            // parses the displayed text back into an int.
            importWidgetComboBox.Items.AddRange(list.OfType<object>().ToArray());
            importWidgetComboBox.EndUpdate();
        }

        #endregion

        #region Constants
        public const string WIDGET_BASE_COMMAND = "WDGT";

        // Arbitrary limit to max number of widgets.
        private const int MAX_WIDGETS_1280 = 999;

        #endregion

        #region Member Variables

        private readonly string m_fileName;

        private Indicator m_indicator;
        private List<IWidget> m_widgets;

        #endregion

        #region Event Handlers

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        
        #endregion

        #region Methods

        private static Dictionary<string, string> ParseConfigData(string configData)
        {
            // Read the config file into a list
            string[] lines = configData.Replace("\n", "").Split('\r');
            Dictionary<string, string> dicConfig = new Dictionary<string, string>();
            string port = "";

            foreach (string lin in lines)
            {
                int position = lin.IndexOf("=", StringComparison.Ordinal);
                if (position != -1)
                {
                    // The key is trimmed but the value keeps everything after the first "=",
                    // including spaces. A key that appears twice in the file makes Dictionary.Add
                    // throw.
                    string key = lin.Substring(0, position).Trim();
                    string value = lin.Substring(position + 1);

                    if (key.StartsWith(WIDGET_BASE_COMMAND))
                    {
                        dicConfig.Add(key + port, value);
                    }
                }
            }

            return dicConfig;
        }

        private void LoadWidgetData(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null) return;
            // Looks up keys WDGT#1 through WDGT#998 in order, so widgets are created in ascending
            // number order. The key must match exactly: "WDGT#3" is found, but "WDGT#03" is not.
            for (int i = 1; i < MAX_WIDGETS_1280; i++)
            {
                var widgetKey = string.Format("{0}#{1}", WIDGET_BASE_COMMAND, i);
                if (!dicConfig.ContainsKey(widgetKey)) continue;

                var data = dicConfig[widgetKey].Split(',');

                // A value with no comma gives a single element and is skipped. For example,
                // "WDGT#3=a,b" passes with two fields and is built with index 3.
                if (data.Length <= 1) continue;
                var widget = WidgetFactory.Create(data, i, false);
                m_widgets.Add(widget);
            }
        }

        #endregion

        #region Properties
        public int ImportScreen { get; set; }

        public List<IWidget> ScreenWidgets
        {
            get
            {
                return m_widgets;
            }
        }

        #endregion

        private void ImportWidgetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImportScreen = int.Parse(importWidgetComboBox.Text);
        }
    }
}
