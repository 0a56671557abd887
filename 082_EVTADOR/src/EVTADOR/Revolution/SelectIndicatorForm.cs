/*
 * Presents a modal dialog that lists the indicator types found as XML descriptor files beside the
 * executable, and reports which one the user picked. The constructor builds the list through
 * LoadIndicators, which reads each descriptor through ExtractXMLValue and keeps an entry only when
 * its child DLL exists. The same entry goes into both m_indicators and the list view, so the two
 * start in the same load order. Selection changes copy the chosen entry's child DLL and model
 * number into fields that the public properties return once the dialog closes. The filter box
 * rebuilds the list view from m_indicators, and the view style is saved to a per-user XML settings
 * file.
 */
using log4net;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EVTADOR.Revolution.My;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace EVTADOR.Revolution
{
    public partial class SelectIndicatorForm : Form
    {

        public SelectIndicatorForm()
        {
            // Created before LoadIndicators runs, because that method adds every accepted
            // descriptor to this list.
            this.m_indicators = new List<IndicatorType>();
            InitializeComponent();
            LoadIndicators();
            this.m_childDll = "";
            this.btnOK.Enabled = false;
            try
            {
                // Settings live in an EVTADOR folder under the user's local application data;
                // CreateDirectory does nothing when the folder already exists.
                string folderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"EVTADOR\");
                Directory.CreateDirectory(folderName);
                // The file is named after the product, so each product using this form keeps its
                // own settings file; the menu handlers reuse this path when they save.
                this.m_settingsFile = Path.Combine(folderName, Application.ProductName + ".xml");
                XMLSettings settings = new XMLSettings("", this.m_settingsFile);
                // The stored name is parsed back into a View value, defaulting to "LargeIcon" when
                // none is saved; Enum.Parse throws on an unrecognised name, which lands in the
                // catch below.
                View viewStyle = (View)Conversions.ToInteger(Enum.Parse(typeof(View), settings.GetSettingStr("SelectIndicatorForm", "ListViewStyle", View.LargeIcon.ToString())));
                this.lvwIndicators.View = viewStyle;
            }
            catch (Exception exception)
            {
                // Records the exception in the Visual Basic runtime's error state and clears it
                // again after the fallback, as the VB-style handlers throughout this form do.
                ProjectData.SetProjectError(exception);
                m_logger.Error(exception);
                // Any failure reading settings falls back to large icons, so the dialog still
                // opens.
                this.lvwIndicators.View = View.LargeIcon;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Extracts the XML value.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <param name="xPath">The x path.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns></returns>
        private string ExtractXMLValue(XmlDocument xmlDoc, string xPath, string attributeName)
        {
            // Returns the named attribute of the first node matching the XPath, or an empty string
            // when either the node or the attribute is missing; callers rely on getting "" rather
            // than null.
            string value;
            XmlNode node = xmlDoc.SelectSingleNode(xPath);
            if (node != null)
            {
                XmlAttribute attribute = node.Attributes[attributeName];
                if (attribute != null)
                {
                    value = attribute.Value;
                }
                else
                {
                    value = string.Empty;
                }
            }
            else
            {
                value = string.Empty;
            }
            return value;
        }

        /// <summary>
        /// Loads the indicators.
        /// </summary>
        private void LoadIndicators()
        {
            // Only the top level of the startup folder is scanned, and every .xml file there is
            // treated as a possible indicator descriptor.
            var info = new DirectoryInfo(Application.StartupPath);
            FileInfo[] xmlFiles = info.GetFiles("*.xml");
            int i;
            for (i = 0; i < xmlFiles.Length; i++)
            {
                FileInfo file = xmlFiles[i];
                // Each file has its own try block, so an unreadable or malformed file is logged
                // and skipped without stopping the scan.
                try
                {
                    // Load xml file..
                    var doc = new XmlDocument();
                    // With no resolver, the document loads without fetching any external DTDs or
                    // entities.
                    doc.XmlResolver = null;
                    doc.Load(file.FullName);

                    // Load the properties
                    var indicatorMetaData = new IndicatorType();
                    try
                    {
                        // The "//" prefix matches a Revolution element anywhere in the document,
                        // and the value comes from its ModelNbr child's Number attribute.
                        string modelNumberValue = this.ExtractXMLValue(doc, "//Revolution/ModelNbr", "Number");
                        // IsNumeric accepts text such as "1.5" that Convert.ToInt32 rejects; that
                        // exception is caught below, so such values end up as 0 as well.
                        if (Versioned.IsNumeric(modelNumberValue))
                        {
                            indicatorMetaData.ModelNumber = Convert.ToInt32(modelNumberValue);
                        }
                        else
                        {
                            // A missing or non-numeric model number becomes 0, which
                            // LookupIndicatorPicIndex maps to its own image (index 14).
                            indicatorMetaData.ModelNumber = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        // Parse failed, so just set it to zero..
                        indicatorMetaData.ModelNumber = 0;
                        ProjectData.ClearProjectError();
                    }
                    indicatorMetaData.ModelName = this.ExtractXMLValue(doc, "//Revolution/ModelName", "Name");
                    indicatorMetaData.Revision = this.ExtractXMLValue(doc, "//Revolution/ModelRev", "Version");
                    // The child DLL name decides below whether the indicator is offered at all,
                    // and it is what the caller gets back through IndicatorChildDll.
                    indicatorMetaData.ChildDll = this.ExtractXMLValue(doc, "//Revolution/ChildDLL", "Name");
                    indicatorMetaData.VerifyCommand = this.ExtractXMLValue(doc, "//Revolution/VerifyCommand", "Value");
                    indicatorMetaData.VerifyPattern = this.ExtractXMLValue(doc, "//Revolution/VerifyPattern", "Value");
                    // Check to see if the correct child dll exists
                    if (File.Exists(Path.Combine(Application.StartupPath, indicatorMetaData.ChildDll)))
                    {
                        // The list view item and the m_indicators entry are added together,
                        // keeping both collections in the same order.
                        AddIndicatorToListView(indicatorMetaData);
                        m_indicators.Add(indicatorMetaData);
                    }
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                }
            }
            // Pre-selects the first listed indicator when at least one was accepted.
            if (lvwIndicators.Items.Count > 0)
            {
                lvwIndicators.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Adds the indicator to list view.
        /// </summary>
        /// <param name="indicator">The indicator.</param>
        private void AddIndicatorToListView(IndicatorType indicator)
        {
            // Item text is the model name and revision separated by a space; name "X" with
            // revision "3" displays as "X 3".
            var indicatorLstItem = new IndicatorListViewItem(string.Format("{0} {1}", indicator.ModelName, indicator.Revision));
            indicatorLstItem.IndicatorMetaType = indicator;
            // Add to listview
            lvwIndicators.Items.Add(indicatorLstItem);
            // The image index is set after the item is added and comes from the model number's
            // string form; a model number of 390 gives index 2.
            indicatorLstItem.ImageIndex = SelectIndicatorForm.LookupIndicatorPicIndex(indicator.ModelNumber.ToString());
        }

        /// <summary>
        /// Looks up the indicator pic index.
        /// </summary>
        /// <param name="modelNumber">The model number.</param>
        /// <returns></returns>
        private static int LookupIndicatorPicIndex(string modelNumber)
        {
            // Maps model numbers to positions in both image lists, which each hold 15 images (0 to
            // 14); any unlisted number falls to the default, index 0.
            int picIndex;
            switch (modelNumber)
            {
                case "355":
                    {
                        picIndex = 1;
                        break;
                    }
                case "390":
                    {
                        picIndex = 2;
                        break;
                    }
                case "510":
                    {
                        picIndex = 3;
                        break;
                    }
                case "710":
                    {
                        picIndex = 4;
                        break;
                    }
                case "810":
                    {
                        picIndex = 5;
                        break;
                    }
                case "520":
                    {
                        picIndex = 6;
                        break;
                    }
                case "120":
                    {
                        picIndex = 7;
                        break;
                    }
                case "210":
                    {
                        picIndex = 8;
                        break;
                    }
                case "590":
                    {
                        picIndex = 9;
                        break;
                    }
                case "300IS":
                    {
                        picIndex = 10;
                        break;
                    }
                case "320":
                    {
                        picIndex = 11;
                        break;
                    }
                case "820":
                    {
                        picIndex = 12;
                        break;
                    }
                case "420":
                    {
                        picIndex = 13;
                        break;
                    }
                case "0":
                    {
                        picIndex = 14;
                        break;
                    }

                default:
                    {
                        picIndex = 0;
                        break;
                    }
            }
            return picIndex;
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult closes it, and the caller then reads
            // the selection properties.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes a modally shown dialog with Cancel; the selection fields keep whatever the
            // last selection change stored.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lvwIndicators control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void lvwIndicators_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item can be selected and only the first needs
            // checking.
            if (lvwIndicators.SelectedItems.Count > 0)
            {
                // Each item in the list view is an IndicatorListViewItem built by
                // AddIndicatorToListView, so the cast reaches the entry's metadata.
                IndicatorListViewItem item = (IndicatorListViewItem)lvwIndicators.SelectedItems[0];
                m_childDll = item.IndicatorMetaType.ChildDll;
                m_indicatorNumber = item.IndicatorMetaType.ModelNumber.ToString();
            }
            else
            {
                m_childDll = "";
                // With nothing selected, both fields fall back to empty strings, which turns OK
                // off below.
                m_indicatorNumber = "";
            }
            // OK is enabled only while the selection carries a non-empty child DLL name.
            btnOK.Enabled = m_childDll.Length > 0;
        }

        /// <summary>
        /// Handles the ItemActivate event of the lvwIndicators control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void lvwIndicators_ItemActivate(object sender, EventArgs e)
        {
            // Activating an item (for example double-clicking it) confirms the dialog through the
            // OK handler, but only when OK is enabled.
            if (btnOK.Enabled)
            {
                btnOK_Click(null, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the indicator child DLL.
        /// </summary>
        /// <value>
        /// The indicator child DLL.
        /// </value>
        public string IndicatorChildDll
        {
            get
            {
                // Holds the child DLL name of the selected entry, or "" when nothing is selected.
                return m_childDll;
            }
        }

        /// <summary>
        /// Gets the indicator model number.
        /// </summary>
        /// <value>
        /// The indicator model number.
        /// </value>
        public string IndicatorModelNumber
        {
            get
            {
                // Holds the selected entry's model number as text; it stays null until the
                // selection handler has run at least once.
                return m_indicatorNumber;
            }
        }

        /// <summary>
        /// Gets the indicator type list.
        /// </summary>
        /// <value>
        /// The indicator type list.
        /// </value>
        public IndicatorType[] IndicatorTypeList
        {
            get
            {
                // The array size works out to exactly m_indicators.Count, so every loaded
                // indicator appears once whichever branch fills it.
                IndicatorType[] indicatorTypes = new IndicatorType[unchecked(m_indicators.Count - 1 + 1)];
                if (lvwIndicators.SelectedItems.Count > 0)
                {
                    // Two passes over all loaded indicators, both in load order. The first takes every
                    // entry sharing the selected model number, and the second takes the rest. For
                    // items A(355), B(390), C(355) with C selected, the result is A, C, B.
                    int index = 0;
                    // Arrange the types so that the "selected" list is first
                    IndicatorListViewItem item = (IndicatorListViewItem)lvwIndicators.SelectedItems[0];
                    // The order is decided by the model number, not by the particular entry, so
                    // every entry sharing that number moves to the front.
                    var selectedModelNumber = item.IndicatorMetaType.ModelNumber;
                    foreach (IndicatorType indicator in m_indicators)
                    {
                        if (indicator.ModelNumber == selectedModelNumber)
                        {
                            indicatorTypes[index] = indicator;
                            index = (index + 1);
                        }
                    }
                    foreach (IndicatorType indicator in m_indicators)
                    {
                        if (indicator.ModelNumber != selectedModelNumber)
                        {
                            indicatorTypes[index] = indicator;
                            index = (index + 1);
                        }
                    }
                }
                else
                {
                    // Return list in unchanged order (by default selected type is first in list)
                    Array.Copy(m_indicators.ToArray(), indicatorTypes, indicatorTypes.Length);
                }

                return indicatorTypes;
            }
        }

        /// <summary>
        /// Handles the Click event of the menuLargeIcons control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void menuLargeIcons_Click(object sender, EventArgs e)
        {
            // Switches the view immediately; saving it afterwards is best-effort, and a failed
            // save is only logged.
            lvwIndicators.View = View.LargeIcon;
            try
            {
                XMLSettings settings = new XMLSettings("", this.m_settingsFile);
                // The stored text is the View name, "LargeIcon" here, which the constructor parses
                // back on the next open.
                settings.SaveSettingStr("SelectIndicatorForm", "ListViewStyle", lvwIndicators.View.ToString());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                m_logger.Error(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Handles the Click event of the menuSmallIcons control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void menuSmallIcons_Click(object sender, EventArgs e)
        {
            // The "Small Icons" menu switches to the List view and stores "List", which the
            // constructor restores as that same view.
            lvwIndicators.View = View.List;
            try
            {
                XMLSettings settings = new XMLSettings("", this.m_settingsFile);
                // A failure here, including a missing settings path when the constructor could not
                // build one, is logged without undoing the view change.
                settings.SaveSettingStr("SelectIndicatorForm", "ListViewStyle", lvwIndicators.View.ToString());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                m_logger.Error(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the indicatorFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void indicatorFilter_TextChanged(object sender, EventArgs e)
        {
            // Has there been any text entered?
            if (IndicatorFilter.Text.Length > 0)
            {
                // Filter ignoring the case.
                var indicatorFilterResults =
                    from ind in m_indicators
                    where ind.ModelName.IndexOf(IndicatorFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                        ind.Revision.IndexOf(IndicatorFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0
                    orderby ind.ModelName
                    select ind;
                // Display the filtered results of indicator types
                if (!Information.IsNothing(indicatorFilterResults))
                {
                    // Clearing the items also removes the current selection, and the rebuilt list
                    // has nothing selected.
                    this.lvwIndicators.Items.Clear();
                    // The query is deferred, so it runs here against the filter text current at
                    // this point.
                    foreach (var indicatorResult in indicatorFilterResults)
                    {
                        this.AddIndicatorToListView(indicatorResult);
                    }
                }
            }
            else
            {
                // Display all indicators
                this.lvwIndicators.Items.Clear();
                // An empty filter restores every loaded indicator in load order.
                foreach (var indicator in m_indicators)
                {
                    this.AddIndicatorToListView(indicator);
                }
            }
        }

        /// <summary>
        /// Releases the components container, which owns the two image lists, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container created in InitializeComponent; the image lists are built with it as their
        /// owner so Dispose frees them.
        /// </summary>
        private IContainer components;

        [AccessedThroughProperty("btnOK")]
        private Button _btnOK;

        [AccessedThroughProperty("btnCancel")]
        private Button _btnCancel;

        [AccessedThroughProperty("lvwIndicators")]
        private ListView _lvwIndicators;

        [AccessedThroughProperty("largeImageList")]
        private ImageList _largeImageList;

        [AccessedThroughProperty("ctxMenuIconSize")]
        private ContextMenu _ctxMenuIconSize;

        [AccessedThroughProperty("menuLargeIcons")]
        private MenuItem _menuLargeIcons;

        [AccessedThroughProperty("menuSmallIcons")]
        private MenuItem _menuSmallIcons;

        [AccessedThroughProperty("smallImageList")]
        private ImageList _smallImageList;
        /// <summary>
        /// Child DLL name of the current selection; the OK button and IndicatorChildDll both read
        /// it.
        /// </summary>
        private string m_childDll;
        /// <summary>
        /// Model number of the current selection as text, returned by IndicatorModelNumber.
        /// </summary>
        private string m_indicatorNumber;
        /// <summary>
        /// Every indicator accepted at load time, in load order; filtering rebuilds the list view
        /// from it but never changes it.
        /// </summary>
        private readonly List<IndicatorType> m_indicators;

        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        [AccessedThroughProperty("IndicatorFilter")]
        private TextBox _IndicatorFilter;

        /// <summary>
        /// Gets or sets the OK button.
        /// </summary>
        /// <value>
        /// The OK button.
        /// </value>
        internal virtual Button btnOK
        {
            get
            {
                return this._btnOK;
            }
            // The setter detaches the Click handler from the old button and attaches it to the new
            // one; removal works because delegates for the same method and instance compare equal.
            // The Synchronized option locks on the form instance while the swap runs.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Because InitializeComponent assigns the button through this property, this is
                // the point where the OK handler gets wired up.
                EventHandler handler = new EventHandler(this.btnOK_Click);
                Button okButton = this._btnOK;
                if (okButton != null)
                {
                    okButton.Click -= handler;
                }
                this._btnOK = value;
                okButton = this._btnOK;
                if (okButton != null)
                {
                    okButton.Click += handler;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Cancel button.
        /// </summary>
        /// <value>
        /// The Cancel button.
        /// </value>
        internal virtual Button btnCancel
        {
            get
            {
                return this._btnCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same detach-then-attach pattern as btnOK, wiring the Cancel handler to whichever
                // button is assigned.
                EventHandler handler = new EventHandler(this.btnCancel_Click);
                Button cancelButton = this._btnCancel;
                if (cancelButton != null)
                {
                    cancelButton.Click -= handler;
                }
                this._btnCancel = value;
                cancelButton = this._btnCancel;
                if (cancelButton != null)
                {
                    cancelButton.Click += handler;
                }
            }
        }

        /// <summary>
        /// Gets or sets the list view showing the indicators.
        /// </summary>
        /// <value>
        /// The indicator list view.
        /// </value>
        internal virtual ListView lvwIndicators
        {
            get
            {
                return this._lvwIndicators;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Both the selection and activation handlers move together, so the list view
                // assigned in InitializeComponent receives both.
                EventHandler selectedHandler = new EventHandler(this.lvwIndicators_SelectedIndexChanged);
                EventHandler activateHandler = new EventHandler(this.lvwIndicators_ItemActivate);
                ListView indicatorList = this._lvwIndicators;
                if (indicatorList != null)
                {
                    indicatorList.SelectedIndexChanged -= selectedHandler;
                    indicatorList.ItemActivate -= activateHandler;
                }
                this._lvwIndicators = value;
                indicatorList = this._lvwIndicators;
                if (indicatorList != null)
                {
                    indicatorList.SelectedIndexChanged += selectedHandler;
                    indicatorList.ItemActivate += activateHandler;
                }
            }
        }

        /// <summary>
        /// Gets or sets the large image list used in the indicator list view.
        /// </summary>
        /// <value>
        /// The image list.
        /// </value>
        internal virtual ImageList largeImageList
        {
            // Holds the images for the LargeIcon view; its indexes line up with
            // LookupIndicatorPicIndex.
            get
            {
                return this._largeImageList;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._largeImageList = value;
            }
        }

        /// <summary>
        /// Gets or sets the control menu for icon size selection.
        /// </summary>
        /// <value>
        /// The control menu for icon size selection.
        /// </value>
        internal virtual ContextMenu ctxMenuIconSize
        {
            // The context menu on the list view that holds the two icon-size entries.
            get
            {
                return this._ctxMenuIconSize;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ctxMenuIconSize = value;
            }
        }

        /// <summary>
        /// Gets or sets Menu to select Large Icon view.
        /// </summary>
        /// <value>
        /// The menu large icons.
        /// </value>
        internal virtual MenuItem menuLargeIcons
        {
            get
            {
                return this._menuLargeIcons;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Wires the large-icons click handler to whichever menu item is assigned, dropping
                // it from the previous one.
                EventHandler handler = new EventHandler(this.menuLargeIcons_Click);
                MenuItem menuLargeIcons = this._menuLargeIcons;
                if (menuLargeIcons != null)
                {
                    menuLargeIcons.Click -= handler;
                }
                this._menuLargeIcons = value;
                menuLargeIcons = this._menuLargeIcons;
                if (menuLargeIcons != null)
                {
                    menuLargeIcons.Click += handler;
                }
            }
        }

        /// <summary>
        /// Gets or sets Menu to select Small Icon view.
        /// </summary>
        /// <value>
        /// The menu small icons.
        /// </value>
        internal virtual MenuItem menuSmallIcons
        {
            get
            {
                return this._menuSmallIcons;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Wires the small-icons click handler to whichever menu item is assigned, dropping
                // it from the previous one.
                EventHandler handler = new EventHandler(this.menuSmallIcons_Click);
                MenuItem menuSmallIcons = this._menuSmallIcons;
                if (menuSmallIcons != null)
                {
                    menuSmallIcons.Click -= handler;
                }
                this._menuSmallIcons = value;
                menuSmallIcons = this._menuSmallIcons;
                if (menuSmallIcons != null)
                {
                    menuSmallIcons.Click += handler;
                }
            }
        }

        /// <summary>
        /// Holds the images used by the List view, indexed the same way as the large image list.
        /// </summary>
        internal virtual ImageList smallImageList
        {
            get
            {
                return this._smallImageList;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._smallImageList = value;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectIndicatorForm));
            this.lvwIndicators = new ListView();
            this.ctxMenuIconSize = new ContextMenu();
            this.menuLargeIcons = new MenuItem();
            this.menuSmallIcons = new MenuItem();
            this.largeImageList = new ImageList(this.components);
            this.smallImageList = new ImageList(this.components);
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.Label1 = new Label();
            this.IndicatorFilter = new TextBox();
            SuspendLayout();
            // 
            // lvwIndicators
            // 
            this.lvwIndicators.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.lvwIndicators.ContextMenu = this.ctxMenuIconSize;
            this.lvwIndicators.HideSelection = false;
            this.lvwIndicators.LargeImageList = this.largeImageList;
            this.lvwIndicators.Location = new Point(14, 32);
            this.lvwIndicators.MultiSelect = false;
            this.lvwIndicators.Name = "lvwIndicators";
            this.lvwIndicators.Size = new Size(498, 317);
            this.lvwIndicators.SmallImageList = this.smallImageList;
            this.lvwIndicators.TabIndex = 2;
            this.lvwIndicators.UseCompatibleStateImageBehavior = false;
            // 
            // ctxMenuIconSize
            // 
            this.ctxMenuIconSize.MenuItems.AddRange(new MenuItem[] {
            this.menuLargeIcons,
            this.menuSmallIcons});
            // 
            // menuLargeIcons
            // 
            this.menuLargeIcons.Index = 0;
            this.menuLargeIcons.Text = "Large Icons";
            // 
            // menuSmallIcons
            // 
            this.menuSmallIcons.Index = 1;
            this.menuSmallIcons.Text = "Small Icons";
            // 
            // largeImageList
            // 
            this.largeImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("largeImageList.ImageStream")));
            this.largeImageList.TransparentColor = Color.Transparent;
            this.largeImageList.Images.SetKeyName(0, "");
            this.largeImageList.Images.SetKeyName(1, "");
            this.largeImageList.Images.SetKeyName(2, "");
            this.largeImageList.Images.SetKeyName(3, "");
            this.largeImageList.Images.SetKeyName(4, "");
            this.largeImageList.Images.SetKeyName(5, "");
            this.largeImageList.Images.SetKeyName(6, "");
            this.largeImageList.Images.SetKeyName(7, "");
            this.largeImageList.Images.SetKeyName(8, "");
            this.largeImageList.Images.SetKeyName(9, "");
            this.largeImageList.Images.SetKeyName(10, "");
            this.largeImageList.Images.SetKeyName(11, "");
            this.largeImageList.Images.SetKeyName(12, "");
            this.largeImageList.Images.SetKeyName(13, "");
            this.largeImageList.Images.SetKeyName(14, "");
            // 
            // smallImageList
            // 
            this.smallImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
            this.smallImageList.TransparentColor = Color.Transparent;
            this.smallImageList.Images.SetKeyName(0, "");
            this.smallImageList.Images.SetKeyName(1, "");
            this.smallImageList.Images.SetKeyName(2, "");
            this.smallImageList.Images.SetKeyName(3, "");
            this.smallImageList.Images.SetKeyName(4, "");
            this.smallImageList.Images.SetKeyName(5, "");
            this.smallImageList.Images.SetKeyName(6, "");
            this.smallImageList.Images.SetKeyName(7, "");
            this.smallImageList.Images.SetKeyName(8, "");
            this.smallImageList.Images.SetKeyName(9, "");
            this.smallImageList.Images.SetKeyName(10, "");
            this.smallImageList.Images.SetKeyName(11, "");
            this.smallImageList.Images.SetKeyName(12, "");
            this.smallImageList.Images.SetKeyName(13, "");
            this.smallImageList.Images.SetKeyName(14, "");
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.FlatStyle = FlatStyle.System;
            this.btnOK.ImeMode = ImeMode.NoControl;
            this.btnOK.Location = new Point(296, 355);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(104, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.FlatStyle = FlatStyle.System;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(408, 355);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(104, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            // 
            // Label1
            // 
            this.Label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(13, 9);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(40, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Search";
            // 
            // IndicatorFilter
            // 
            this.IndicatorFilter.Anchor = (((AnchorStyles.Top | AnchorStyles.Right)));
            this.IndicatorFilter.Location = new Point(61, 5);
            this.IndicatorFilter.Name = "IndicatorFilter";
            this.IndicatorFilter.Size = new Size(451, 21);
            this.IndicatorFilter.TabIndex = 1; 
            // 
            // SelectIndicatorForm
            // 
            this.AutoScaleBaseSize = new Size(5, 14);
            this.ClientSize = new Size(526, 398);
            this.Controls.Add(this.IndicatorFilter);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvwIndicators);
            this.Font = new Font("Tahoma", 8.25f);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectIndicatorForm";
            this.Padding = new Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Indicator";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Gets or sets the filter input field for the indicators.
        /// </summary>
        /// <value>
        /// The indicator filter.
        /// </value>
        internal virtual TextBox IndicatorFilter
        {
            get
            {
                return this._IndicatorFilter;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Attaches the TextChanged handler, so typing in the search box re-filters the
                // list view.
                EventHandler handler = new EventHandler(indicatorFilter_TextChanged);
                TextBox indicatorFilter = this._IndicatorFilter;
                if (indicatorFilter != null)
                {
                    indicatorFilter.TextChanged -= handler;
                }
                this._IndicatorFilter = value;
                indicatorFilter = this._IndicatorFilter;
                if (indicatorFilter != null)
                {
                    indicatorFilter.TextChanged += handler;
                }
            }
        }

        /// <summary>
        /// Static "Search" caption next to the filter box; it has no handlers to wire.
        /// </summary>
        internal virtual Label Label1
        {
            get
            {
                return this._Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label1 = value;
            }
        }

        /// <summary>
        /// One logger for the type, shared by every instance and named after this form's class.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Path of the per-user settings file, set in the constructor; it stays null if building it
        /// failed.
        /// </summary>
        private readonly string m_settingsFile;
    }

}
