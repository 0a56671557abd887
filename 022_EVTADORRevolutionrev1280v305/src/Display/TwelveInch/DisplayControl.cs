/*
 * Edits the widget layout of a 12-inch indicator display and its softkey setup, and sends the
 * result to an indicator. The constructor hooks buttons and menu items into the host form, fills
 * the screen, widget-type and softkey lists, and then draws. Every edit ends in Draw, which
 * repaints the whole preview into the bitmap held by displayEditor. Widgets live in the
 * indicator's collection, each tagged with a 1-based screen number, and only those on
 * m_selectedScreen are drawn or listed. The selection list m_selectedWidgets is shared by the
 * mouse, keyboard, clipboard, property grid and combo box handlers, and Draw sets each drawn
 * widget's highlight from it; the softkey tab writes straight into the general-data softkey
 * settings, with m_isLoading muting write-back while code fills in text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AxRVTICKETLib;
using Infragistics.Win.UltraWinTabControl;
using Plasmoid.Extensions;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;
using EVTADOR.Revolution.rev1280.v308.General;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.Interfaces;
using Font = System.Drawing.Font;
using ContentAlignment = System.Drawing.ContentAlignment;
using System.Windows.Forms.VisualStyles;
using System.Text;

namespace EVTADOR.Revolution.rev1280.v308.Display.TwelveInch
{
    /// <summary>
    /// The public and explicit interface members below cover printing, clipboard, reloading
    /// defaults, view switching and transfer to the indicator. The toolbar buttons and menu entries
    /// this control adds to its host are taken back out in Dispose.
    /// </summary>
    public class DisplayControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// These are ImageIndex values into imageList3 for the softkey rows. The code also reads
        /// ImageIndex back to tell user-defined and blank softkeys from standard ones, so these
        /// numbers double as the row's kind.
        /// </summary>
        private const int STANDARD_SOFTKEY = 0;
        private const int USER_DEFINED_SOFTKEY = 1;
        private const int BLANK_SOFTKEY = 2;
        /// <summary>
        /// Width and height in pixels of each dot that DrawCrossHair stamps along its two lines.
        /// </summary>
        private const int CROSSHAIR_LINE_WIDTH = 3;
        private const int CROSSHAIR_LINE_HEIGHT = 3;
        /// <summary>
        /// Scale factors that ResizeScreen applies to positions and sizes: X 100 becomes 160, and Y
        /// 100 becomes 181 after rounding 180.99.
        /// </summary>
        private const double WIDTH_MULTIPLIER_7_TO_12 = 1.6;
        private const double HEIGHT_MULTIPLIER_7_TO_12 = 1.8098958333333333;
        /// <summary>
        /// Number of entries in screenList. Screens are numbered 1 to 99, and the combo index is
        /// the screen number minus one.
        /// </summary>
        private const int MAX_SCREENS = 99;
        /// <summary>
        /// General settings of the indicator: the softkey slots, their user texts and
        /// DISPLAY.SOFTKEYS are read and written through it.
        /// </summary>
        private readonly GeneralData m_generalData;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Handles snapping for a single dragged widget. It is activated on mouse-down, deactivated
        /// on mouse-up, and draws its indicators while Snap To Widget is checked.
        /// </summary>
        private readonly SnapToWidgetCoordinator m_snapToWidgetCoordinator;
        /// <summary>
        /// The indicator's own widget collection for all screens. Adding and removing here changes
        /// what SendToIndicator, printing and the text view use.
        /// </summary>
        private readonly WidgetCollection m_widgets;
        private IWidget m_copiedWidget;
        private ToolBarButton m_deleteButton;
        private ToolBarButton m_cloneScreenButton;
        private ToolBarButton m_drawCrosshairButton;
        private ToolBarButton m_resizeScreenButton;
        /// <summary>
        /// Area below the title bar, in editor coordinates, where DragOver allows a drop.
        /// </summary>
        private Rectangle m_editorArea;
        /// <summary>
        /// -1 means the image was not added to the host toolbar, so the button keeps no image;
        /// Dispose still passes the value to RemoveImage.
        /// </summary>
        private int m_imageIdxDelete = -1;
        private int m_imageIdxCloneScreen = -1;
        private int m_imageIdxDrawCrosshair = -1;
        private int m_imageIdxResizeScreen = -1;
        private ImageList m_imlParentToolbar;
        /// <summary>
        /// True while code fills softkey controls, so their change handlers do not write the
        /// filled-in values back to the settings.
        /// </summary>
        private bool m_isLoading;
        private Form m_parentForm;
        private IParentToolbar m_parentToolbar;
        /// <summary>
        /// 1-based number of the screen being edited, set from the screenList index plus one.
        /// </summary>
        private int m_selectedScreen;
        private ToolBarButton m_seperatorButton;
        private bool m_widgetsLocked;
        /// <summary>
        /// Target screen chosen in DestinationScreenDialog, read by CloneScreen and
        /// AddWidgetsToDestinationScreen.
        /// </summary>
        private int m_destinationScreen;
        private MenuItem m_importWidgetFile;
        private MenuItem m_selectAllWidgets;
        private bool m_crosshairVisible;
        /// <summary>
        /// Current selection, cleared whenever the screen changes. Order matters: the last entry is
        /// the one shown in the combo box, and the resize anchor is moved to the end during drags.
        /// </summary>
        private List<IWidget> m_selectedWidgets;
        /// <summary>
        /// Clones made by Copy or Cut. Paste leaves them intact, so the same set can be pasted many
        /// times.
        /// </summary>
        private List<IWidget> m_copiedWidgets;
        /// <summary>
        /// Set on each mouse-down to whether Control alone was held. While it is true, the combo
        /// box refuses a selection.
        /// </summary>
        public bool m_multiSelectWidgets;
        /// <summary>
        /// Last mouse position handled by MouseMove, so repeated events at the same point are
        /// skipped. The value -1, set after mouse-up, forces the next move to be handled.
        /// </summary>
        private int m_XPos;
        private int m_YPos;

        private PictureBox displayEditor;
        private ImageList imageList1;
        private Label label1;
        private Label label2;
        internal TileLabel lblTitle;
        private RichTextBox m_rtfTextView;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel propertiesPanel;
        private PropertyGrid propertyGrid;
        private ComboBox screenList;
        private Panel screenPanel;
        private Splitter splitter1;
        private ListView widgetList;
        private Panel widgetsPanel;
        private ComboBox addedWidgetList;
        private CheckBox chkSnapToWidget;
        private IContainer components;
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private Label label30;
        private Label softkeySample;
        private Label label28;
        private TextBox userDefinedSoftkeyText;
        private Label label27;
        private Button downButton;
        private Button upButton;
        private Button removeButton;
        private Button addButton;
        private ListView selectedSoftkeys;
        private ColumnHeader columnHeader2;
        private ListView availableSoftkeys;
        private ColumnHeader columnHeader1;
        private ImageList imageList2;
        private ImageList imageList3;
        private ErrorProvider errorProvider1;
        private Label label41;
        private ListBox displaySoftkeysList;

        /// <summary>
        /// Order matters here. The display size must be set before LoadDisplayEditor reads screen
        /// sizes. The selection lists must exist before LoadScreenList, whose SelectedIndex change
        /// runs screenList_SelectedIndexChanged, LoadWidgets and Draw, and LoadDisplayEditor must
        /// first create the bitmap that Draw paints into. LoadLists fills displaySoftkeysList
        /// before LoadData searches it.
        /// </summary>
        public DisplayControl(Indicator indicator, IParentToolbar parentToolbar, Form parent)
        {
            InitializeComponent();

            // The shared DisplayRepository singleton supplies every screen, title bar and status
            // bar size that the drawing and hit-test code reads, so it is switched to the 12-inch
            // layout first.
            DisplayRepository.GetInstance().Display = DisplayRepository.DisplaySize.Display12Inch;

            m_parentForm = parent;
            m_indicator = indicator;
            m_generalData = indicator.GeneralFeatures;
            m_widgets = indicator.Widgets;
            m_snapToWidgetCoordinator = new SnapToWidgetCoordinator();
            m_crosshairVisible = false;
            m_multiSelectWidgets = false;
            m_selectedWidgets = new List<IWidget>();
            m_copiedWidgets = new List<IWidget>();
            m_XPos = -1;
            m_YPos = -1;

            AddToolbarButtons(parentToolbar);
            AddMenuItems();
            LoadDisplayEditor();
            LoadScreenList();
            LoadWidgetList();
            LoadAvailableSoftkeys();
            LoadSelectedSoftkeys();
            LoadLists();
            LoadData();
            Draw();
        }

        /// <summary>
        /// Print text comes entirely from the widget collection.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_widgets.GetPrintData(pc);
        }

        /// <summary>
        /// First clears the device's widgets with WDGT.CLR. Only if that succeeds are each widget,
        /// the softkey slots and the DISPLAY.SOFTKEYS setting sent, and the result of the closing
        /// KCOMMIT is returned. A failed clear returns false with nothing else sent. An exception
        /// from KCOMMIT is traced and reported in a message box, then false is returned; exceptions
        /// from the earlier sends are not caught here.
        /// </summary>
        public bool SendToIndicator(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.SendCommand("WDGT.CLR", 0, 10000, 5, Encoding.UTF8))
            {
                foreach (WidgetData widget in m_widgets)
                {
                    widget.SendToIndicator(indicatorComm, delegate { return false; });
                }
                m_generalData.SoftKeys.SendToIndicator(indicatorComm, null);
                m_generalData["DISPLAY.SOFTKEYS"].SendToIndicator(indicatorComm, null);
                try
                {
                    return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
                }
                catch (Exception exception)
                {
                    Trace.WriteLine(exception);
                    MessageBox.Show(
                        Resources.
                            DigIoControl_ToIndicator_An_error_occurred_when_attempting_to_communicate_with_the_device__Check_the_connection_and_try_again_,
                        Application.ProductName);
                }
            }
            return false;
        }

        /// <summary>
        /// Nothing is read back from the device; the call always reports false.
        /// </summary>
        public bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            return false;
        }

        /// <summary>
        /// ControllerGraphics shows the graphical editor, and every other view type shows the text
        /// view. Layout is suspended so that swapping controls inside panel2 settles in one layout
        /// pass.
        /// </summary>
        public void SetView(ChildViewType newView)
        {
            SuspendLayout();
            if (newView == ChildViewType.ControllerGraphics)
            {
                ShowControlView();
            }
            else
            {
                ShowTextView();
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Copies before deleting because DeleteWidget empties m_selectedWidgets.
        /// </summary>
        void IClipboard.Cut()
        {
            if (m_selectedWidgets != null && m_selectedWidgets.Count() > 0)
            {
                CopyWidgets();
                DeleteWidget();
            }
        }

        /// <summary>
        /// Replaces the clipboard with clones of the selection and keeps the last clone in
        /// m_copiedWidget. It needs at least one selected widget, since Last throws on an empty
        /// list; Cut checks this first.
        /// </summary>
        private void CopyWidgets()
        {
            m_copiedWidgets.Clear();

            foreach (IWidget widget in m_selectedWidgets)
            {
                m_copiedWidgets.Add(widget.Clone() as IWidget);
            }

            m_copiedWidget = m_copiedWidgets.Last();
        }

        void IClipboard.Copy()
        {
            CopyWidgets();
        }

        /// <summary>
        /// Rebuilds each copied widget from its comma-separated command output through
        /// WidgetFactory, with a fresh index, in ascending Index order, and adds it to the current
        /// screen. A clone copied from this screen is nudged 15 pixels right and down so it does
        /// not cover its source: Left 100, Top 50 becomes 115, 65. A clone from another screen
        /// keeps its coordinates. The pasted widgets become the new selection.
        /// </summary>
        private void PasteWidgets()
        {
            if (m_copiedWidgets != null && m_copiedWidgets.Count() > 0)
            {
                m_selectedWidgets.Clear();

                // The clones keep their original positions, so pasting twice onto the same screen
                // puts both copies at the same 15-pixel offset, not at 30.
                foreach (IWidget widget in m_copiedWidgets.OrderBy(w => w.Index))
                {
                    IWidget newWidget = WidgetFactory.Create(widget.WidgetCommandOutput.Split(','), m_widgets.GetNextAvailableWidgetIndex());

                    if (newWidget.Screen == m_selectedScreen)
                    {
                        newWidget.Left = newWidget.Left + 15;
                        newWidget.Top = newWidget.Top + 15;
                    }
                    else
                    {
                        newWidget.Screen = m_selectedScreen;
                    }

                    m_widgets.Add(newWidget);
                    addedWidgetList.Items.Add(newWidget);

                    m_selectedWidgets.Add(newWidget); // add to collection of selected items/widgets
                    // SelectWidget reads the selection count, so from the second pasted widget on,
                    // the property grid and combo box are left empty.
                    SelectWidget(newWidget);
                }
                Draw();
            }
        }

        void IClipboard.Paste()
        {
            PasteWidgets();
        }

        /// <summary>
        /// Undo does nothing, matching CanUndo, which is always false.
        /// </summary>
        void IClipboard.Undo()
        {
        }

        bool IClipboard.CanCut
        {
            get
            {
                return m_selectedWidgets != null && m_selectedWidgets.Count() > 0;
            }
        }

        bool IClipboard.CanCopy
        {
            get
            {
                return m_selectedWidgets != null && m_selectedWidgets.Count() > 0;
            }
        }

        /// <summary>
        /// Allows a paste unless the clipboard holds a softkey widget and the current screen
        /// already counts as having one. This keeps at most one softkey widget per screen.
        /// </summary>
        private bool OkToPaste()
        {
            return
                !m_copiedWidgets.Any(widget => widget.Type == WidgetType.SoftkeyWidget) ||
                !DoesScreenContainSoftkeyWidget(m_selectedScreen);
        }

        /// <summary>
        /// Pasting needs a non-empty clipboard and the softkey rule from OkToPaste.
        /// </summary>
        bool IClipboard.CanPaste
        {
            get
            {
                return m_copiedWidgets != null && m_copiedWidgets.Count() > 0 && OkToPaste();
            }
        }

        bool IClipboard.CanUndo
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Delegates to the widget collection through its IReloadDefaults implementation.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            ((IReloadDefaults) m_widgets).ReloadDefaults();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys are ignored while the property grid, the text view or the softkey page has
            // focus, so Delete and the arrow keys edit there instead of moving widgets. Arrow keys
            // that move widgets are consumed; Delete runs on through normal key processing.
            if (!propertyGrid.ContainsFocus && m_rtfTextView == null && !ultraTabPageControl2.ContainsFocus &&
                m_selectedWidgets != null && m_selectedWidgets.Count() > 0)
            {
                if (keyData == Keys.Delete)
                {
                    DeleteWidget();
                }
                else if (keyData == Keys.Up)
                {
                    HandleKeyUp();
                    return true;
                }
                else if (keyData == Keys.Down)
                {
                    HandleKeyDown();
                    return true;
                }
                else if (keyData == Keys.Left)
                {
                    HandleKeyLeft();
                    return true;
                }
                else if (keyData == Keys.Right)
                {
                    HandleKeyRight();
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Adds items only when the host form implements IParentMenu: the import entry at position
        /// 8 of the first top-level menu, and the select-all entry at position 5 of the second.
        /// Dispose removes both.
        /// </summary>
        private void AddMenuItems()
        {
            if (m_parentForm is IParentMenu)
            {
                MenuItem miFile = m_parentForm.Menu.MenuItems[0];

                m_importWidgetFile = new MenuItem("Import Widgets to Current Screen");
                m_importWidgetFile.Click +=
                    (sender, args) =>
                    {
                        // Lets the user pick a .rev file, then ImportWidgetForm chooses one of its
                        // screens. Only when both dialogs end with OK are that screen's widgets
                        // copied onto the current screen.
                        OpenFileDialog openFileDialog = new OpenFileDialog
                            { Filter = "Config files (*.rev)|*.rev", Title = "Widget File Selector" };

                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            var form = new ImportWidgetForm(m_indicator, openFileDialog.FileName);
                            if (form.ShowDialog() == DialogResult.OK)
                                ImportScreen(form.ImportScreen, form.ScreenWidgets);
                        }
                    };
                miFile.MenuItems.Add(8, m_importWidgetFile);

                MenuItem miEdittWidgets = m_parentForm.Menu.MenuItems[1];

                m_selectAllWidgets = new MenuItem("Select All Widgets on Screen");
                m_selectAllWidgets.Click +=
                    (sender, args) =>
                    {
                        SelectAllWidgetsOnScreen();
                    };
                miEdittWidgets.MenuItems.Add(5, m_selectAllWidgets);
            }
        }

        /// <summary>
        /// Replaces the selection with every widget on the current screen. Because SelectWidget
        /// sees more than one selected widget from the second one on, the property grid ends up
        /// empty when the screen has several widgets.
        /// </summary>
        private void SelectAllWidgetsOnScreen()
        {
            m_selectedWidgets.Clear();

            foreach (WidgetData widgetData in m_widgets.Where(widget => widget.Widget.Screen == m_selectedScreen))
            {
                widgetData.Widget.Selected = true;
                m_selectedWidgets.Add(widgetData.Widget);
                SelectWidget(widgetData.Widget);
            }

            Draw();
        }

        /// <summary>
        /// Does nothing without a host toolbar. Otherwise it adds a separator and four push
        /// buttons, whose Tag strings are what ToolBarButtonClicked matches. Their images come from
        /// imageList1 slots 0, 11, 12 and 13; if adding one throws, that one and the later ones
        /// keep index -1, and their buttons get no image.
        /// </summary>
        private void AddToolbarButtons(IParentToolbar parentToolbar)
        {
            if (parentToolbar != null)
            {
                m_parentToolbar = parentToolbar;

                m_seperatorButton = new ToolBarButton();
                m_seperatorButton.Style = ToolBarButtonStyle.Separator;
                m_parentToolbar.AddToolbarButton(m_seperatorButton);

                try
                {
                    m_imageIdxDelete = m_parentToolbar.AddImage(imageList1.Images[0], Color.Transparent);
                    m_imageIdxCloneScreen = m_parentToolbar.AddImage(imageList1.Images[11], Color.Transparent);
                    m_imageIdxDrawCrosshair = m_parentToolbar.AddImage(imageList1.Images[12], Color.Transparent);
                    m_imageIdxResizeScreen = m_parentToolbar.AddImage(imageList1.Images[13], Color.Transparent);
                }
                catch (Exception exception)
                {
                    Trace.WriteLine(exception);
                }

                m_deleteButton = new ToolBarButton();
                m_deleteButton.Style = ToolBarButtonStyle.PushButton;
                m_deleteButton.ToolTipText = Resources.DisplayControl_DisplayControl_Delete_Widget;
                m_deleteButton.Tag = "DELETE";
                if (m_imageIdxDelete != -1)
                {
                    m_deleteButton.ImageIndex = m_imageIdxDelete;
                }
                m_parentToolbar.AddToolbarButton(m_deleteButton);

                m_cloneScreenButton = new ToolBarButton();
                m_cloneScreenButton.Style = ToolBarButtonStyle.PushButton;
                m_cloneScreenButton.ToolTipText = Resources.DisplayControl_DisplayControl_CopyAll_Widget;
                m_cloneScreenButton.Tag = "COPYPASTESCREEN";
                if (m_imageIdxCloneScreen != -1)
                {
                    m_cloneScreenButton.ImageIndex = m_imageIdxCloneScreen;
                }
                m_parentToolbar.AddToolbarButton(m_cloneScreenButton);

                m_drawCrosshairButton = new ToolBarButton();
                m_drawCrosshairButton.Style = ToolBarButtonStyle.PushButton;
                m_drawCrosshairButton.ToolTipText = Resources.DisplayControl_DisplayControl_Toggle_Crosshair;
                m_drawCrosshairButton.Tag = "DRAWCROSSHAIR";
                if (m_imageIdxDrawCrosshair != -1)
                {
                    m_drawCrosshairButton.ImageIndex = m_imageIdxDrawCrosshair;
                }
                m_parentToolbar.AddToolbarButton(m_drawCrosshairButton);

                m_resizeScreenButton = new ToolBarButton();
                m_resizeScreenButton.Style = ToolBarButtonStyle.PushButton;
                m_resizeScreenButton.ToolTipText = Resources.DisplayControl_DisplayControl_Resize_Screen;
                m_resizeScreenButton.Tag = "RESIZESCREEN";
                if (m_imageIdxResizeScreen != -1)
                {
                    m_resizeScreenButton.ImageIndex = m_imageIdxResizeScreen;
                }
                m_parentToolbar.AddToolbarButton(m_resizeScreenButton);

                // Subscribed after all the buttons exist; Dispose unsubscribes before removing
                // them.
                m_parentToolbar.ToolBarButtonClicked += ToolBarButtonClicked;
            }
        }

        /// <summary>
        /// On disposal, detaches from the host toolbar, removes the buttons and images this control
        /// added, and then removes its two menu items. Failures in either removal are swallowed so
        /// the rest of disposal still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_parentToolbar != null)
                {
                    m_parentToolbar.ToolBarButtonClicked -= ToolBarButtonClicked;
                    try
                    {
                        m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
                        m_parentToolbar.RemoveToolbarButton(m_deleteButton);
                        m_parentToolbar.RemoveToolbarButton(m_drawCrosshairButton);
                        m_parentToolbar.RemoveToolbarButton(m_cloneScreenButton);
                        m_parentToolbar.RemoveToolbarButton(m_resizeScreenButton);

                        m_parentToolbar.RemoveImage(m_imageIdxResizeScreen);
                        m_parentToolbar.RemoveImage(m_imageIdxDrawCrosshair);
                        m_parentToolbar.RemoveImage(m_imageIdxCloneScreen);
                        m_parentToolbar.RemoveImage(m_imageIdxDelete);
                    }
                    catch
                    {
                    }
                }
                if (m_parentForm != null)
                {
                    MenuItem miFile = m_parentForm.Menu.MenuItems[0];

                    try
                    {
                        miFile.MenuItems.Remove(m_importWidgetFile);

                        MenuItem miEditWidgets = m_parentForm.Menu.MenuItems[1];

                        miEditWidgets.MenuItems.Remove(m_selectAllWidgets);
                    }
                    catch
                    {
                    }
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Leaves the text view: the RichTextBox is removed and disposed, and the other panel2
        /// children are shown again. ProcessCmdKey treats a null m_rtfTextView as meaning the
        /// graphical editor is visible.
        /// </summary>
        private void ShowControlView()
        {
            if (m_rtfTextView != null)
            {
                m_rtfTextView.Visible = false;
                panel2.Controls.Remove(m_rtfTextView);
                m_rtfTextView.Dispose();

                foreach (object con in panel2.Controls)
                {
                    ((Control) con).Visible = true;
                }

                m_rtfTextView = null;
            }
        }

        /// <summary>
        /// Builds the text view once: every panel2 child is hidden, and a RichTextBox filling the
        /// panel shows the widget collection's text. The text is taken when the view opens and is
        /// not refreshed while it stays open; a second call does nothing.
        /// </summary>
        private void ShowTextView()
        {
            if (m_rtfTextView == null)
            {
                m_rtfTextView = new RichTextBox {Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D};
                foreach (object con in panel2.Controls)
                {
                    ((Control) con).Visible = false;
                }
                panel2.Controls.Add(m_rtfTextView);
                string rtfText = m_indicator.Widgets.GetTextViewData();
                m_rtfTextView.Text = rtfText;
                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
        }

        /// <summary>
        /// Builds the list of choosable softkeys from the option list of SK.OP#1, the same list
        /// LoadSelectedSoftkeys uses for all 32 slots. Each option is sorted by the prefix of its
        /// machine-readable value. NONE is skipped, SKUD marks a user-defined key whose Tag is the
        /// value after its first four characters, BLANK marks a blank key, and anything else is a
        /// standard key.
        /// </summary>
        private void LoadAvailableSoftkeys()
        {
            TextList textList =
                ((SerialCommandList) m_generalData.SoftKeys["SK.OP#1"]).ParameterList;
            availableSoftkeys.BeginUpdate();
            try
            {
                availableSoftkeys.Items.Clear();
                foreach (string item in textList.HumanReadableArray)
                {
                    if (!textList.GetMachineReadable(item).StartsWith("NONE"))
                    {
                        var listItem = new SoftKeyListViewItem(item);
                        if (textList.GetMachineReadable(item).StartsWith("SKUD"))
                        {
                            listItem.ImageIndex = USER_DEFINED_SOFTKEY;
                            // This Tag later forms the SKT.TEXT# key that holds the user-defined
                            // key's text.
                            listItem.Tag = textList.GetMachineReadable(item).Substring(4);
                        }
                        else if (textList.GetMachineReadable(item).StartsWith("BLANK"))
                        {
                            listItem.ImageIndex = BLANK_SOFTKEY;
                        }
                        else
                        {
                            listItem.ImageIndex = STANDARD_SOFTKEY;
                        }
                        availableSoftkeys.Items.Add(listItem);
                    }
                }
            }
            finally
            {
                availableSoftkeys.EndUpdate();
            }
        }

        /// <summary>
        /// Removes the first available row whose text equals itemText, ignoring case, so a key
        /// already in use is not offered again. The text "[Blank Entry]" is never removed, and when
        /// nothing matches the list is left unchanged.
        /// </summary>
        private void RemoveFromAvailableList(string itemText)
        {
            SoftKeyListViewItem availableSoftkeyListViewItem = null;

            if (string.Compare(itemText, "[Blank Entry]", StringComparison.OrdinalIgnoreCase) != 0)
            {
                foreach (
                    var item in
                        availableSoftkeys.Items.Cast<SoftKeyListViewItem>()
                            .Where(item => string.Compare(itemText, item.Text, StringComparison.OrdinalIgnoreCase) == 0)
                    )
                {
                    availableSoftkeyListViewItem = item;
                    break;
                }

                if (availableSoftkeyListViewItem != null)
                {
                    availableSoftkeys.Items.Remove(availableSoftkeyListViewItem);
                }
            }
        }

        /// <summary>
        /// Rebuilds the selected list from slots SK.OP#1 to SK.OP#32, in order. A slot that is
        /// missing, empty or NONE adds no row. Every other row keeps its SerialCommandList as
        /// SerialCommand, which remove and reorder use. Standard and user-defined keys found here
        /// are taken out of the available list, so LoadAvailableSoftkeys must run just before, as
        /// it does in the constructor and in removeButton_Click.
        /// </summary>
        private void LoadSelectedSoftkeys()
        {
            selectedSoftkeys.BeginUpdate();
            try
            {
                selectedSoftkeys.Items.Clear();
                TextList textList =
                    ((SerialCommandList) m_generalData.SoftKeys["SK.OP#1"]).ParameterList;
                for (int softkey = 0; softkey < 32; softkey++)
                {
                    // The key is "SK.OP#" plus the 1-based slot, so loop value 0 gives SK.OP#1.
                    var key = $"{"SK.OP#"}{softkey + 1}";
                    var userSerialCommandList = (SerialCommandList) m_generalData.SoftKeys[key];
                    if (userSerialCommandList != null)
                    {
                        string value = userSerialCommandList.ToString();
                        string txt = textList.GetMachineReadable(value);
                        // ToString gives the option's display text, which is mapped back to its
                        // machine value to classify it.
                        if (!string.IsNullOrEmpty(txt) && !txt.StartsWith("NONE", StringComparison.Ordinal))
                        {
                            SoftKeyListViewItem listItem =
                                new SoftKeyListViewItem(value) {SerialCommand = userSerialCommandList};

                            if (txt.StartsWith("SKUD", StringComparison.Ordinal))
                            {
                                listItem.ImageIndex = USER_DEFINED_SOFTKEY;
                                listItem.Tag = textList.GetMachineReadable(value).Substring(4);
                                RemoveFromAvailableList(value);
                            }
                            else if (txt.StartsWith("BLANK", StringComparison.Ordinal))
                            {
                                listItem.ImageIndex = BLANK_SOFTKEY;
                            }
                            else
                            {
                                listItem.ImageIndex = STANDARD_SOFTKEY;
                                RemoveFromAvailableList(value);
                            }
                            selectedSoftkeys.Items.Add(listItem);
                        }
                    }
                }
            }
            finally
            {
                selectedSoftkeys.EndUpdate();
            }
        }

        /// <summary>
        /// For a user-defined key, shows its text from SKT.TEXT# plus the Tag and enables editing;
        /// any other key clears and disables the box. m_isLoading stays set while Text is assigned,
        /// so the TextChanged handler updates only the sample and not the setting. The box's Tag
        /// keeps the key's suffix for later writes.
        /// </summary>
        private void LoadUserDefinedText(SoftKeyListViewItem item)
        {
            m_isLoading = true;
            if (item.ImageIndex == USER_DEFINED_SOFTKEY)
            {
                userDefinedSoftkeyText.Enabled = true;
                var skKey = $"{"SKT.TEXT#"}{item.Tag}";
                userDefinedSoftkeyText.Text = m_generalData.SoftKeys[skKey].ToString();
                userDefinedSoftkeyText.Tag = item.Tag;
            }
            else
            {
                userDefinedSoftkeyText.Enabled = false;
                userDefinedSoftkeyText.Text = "";
                userDefinedSoftkeyText.Tag = null;
            }
            m_isLoading = false;
        }

        /// <summary>
        /// Loads the text box when the selection changes.
        /// </summary>
        private void availableSoftkeys_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (availableSoftkeys.SelectedItems.Count > 0)
            {
                LoadUserDefinedText((SoftKeyListViewItem) availableSoftkeys.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Also loads on Click, which fires even when the clicked row is already selected and no
        /// selection change is raised.
        /// </summary>
        private void availableSoftkeys_Click(object sender, EventArgs e)
        {
            if (availableSoftkeys.SelectedItems.Count > 0)
            {
                LoadUserDefinedText((SoftKeyListViewItem) availableSoftkeys.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Double-clicking an available key adds it the same way the add button does.
        /// </summary>
        private void availableSoftkeys_DoubleClick(object sender, EventArgs e)
        {
            if (availableSoftkeys.SelectedItems.Count > 0)
            {
                addButton_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Up is disabled on the first row and Down on the last; the same check runs again on
        /// Click.
        /// </summary>
        private void selectedSoftkeys_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectedSoftkeys.SelectedItems.Count > 0)
            {
                upButton.Enabled = (selectedSoftkeys.SelectedItems[0].Index != 0);
                downButton.Enabled = (selectedSoftkeys.SelectedItems[0].Index != selectedSoftkeys.Items.Count - 1);
                LoadUserDefinedText((SoftKeyListViewItem) selectedSoftkeys.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Double-clicking a selected key removes it the same way the remove button does.
        /// </summary>
        private void selectedSoftkeys_DoubleClick(object sender, EventArgs e)
        {
            if (selectedSoftkeys.SelectedItems.Count > 0)
            {
                removeButton_Click(null, EventArgs.Empty);
            }
        }

        private void selectedSoftkeys_Click(object sender, EventArgs e)
        {
            if (selectedSoftkeys.SelectedItems.Count > 0)
            {
                upButton.Enabled = (selectedSoftkeys.SelectedItems[0].Index != 0);
                downButton.Enabled = (selectedSoftkeys.SelectedItems[0].Index != selectedSoftkeys.Items.Count - 1);
                LoadUserDefinedText((SoftKeyListViewItem) selectedSoftkeys.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Adds the chosen available key to the selected list, up to the 32 slots. A blank key is
        /// cloned so it stays available for reuse, while any other key moves across. AddSoftkey
        /// stores the choice in the settings by its display text and returns the slot command that
        /// the row keeps.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            if (availableSoftkeys.SelectedItems.Count > 0 && selectedSoftkeys.Items.Count < 32)
            {
                SoftKeyListViewItem item;
                var selectedItem = (SoftKeyListViewItem) availableSoftkeys.SelectedItems[0];
                if (selectedItem.ImageIndex == BLANK_SOFTKEY)
                {
                    var newItem = (SoftKeyListViewItem) selectedItem.Clone();
                    selectedSoftkeys.Items.Add(newItem);
                    item = newItem;
                }
                else
                {
                    availableSoftkeys.Items.Remove(selectedItem);
                    selectedSoftkeys.Items.Add(selectedItem);
                    item = selectedItem;
                }
                item.SerialCommand = m_generalData.SoftKeys.AddSoftkey(selectedItem.Text);
            }
        }

        /// <summary>
        /// Removes the row's slot from the settings, then rebuilds both lists from the settings
        /// instead of moving the row by hand. A row without a SerialCommand is ignored.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (selectedSoftkeys.SelectedItems.Count > 0)
            {
                var item = (SoftKeyListViewItem) selectedSoftkeys.SelectedItems[0];
                if (item.SerialCommand != null)
                {
                    m_generalData.SoftKeys.RemoveSoftkey(item.SerialCommand);
                    LoadAvailableSoftkeys();
                    LoadSelectedSoftkeys();
                }
            }
        }

        /// <summary>
        /// Row indexes are 0-based and slots are 1-based, so row i is slot i+1; moving row 2 up
        /// swaps slots 3 and 2. The two rows then trade SerialCommand references, so each
        /// SerialCommand stays with its position in the list while the text moves. The moved row is
        /// then reselected and scrolled into view.
        /// </summary>
        private void upButton_Click(object sender, EventArgs e)
        {
            if (selectedSoftkeys.SelectedItems.Count > 0)
            {
                var item = (SoftKeyListViewItem) selectedSoftkeys.SelectedItems[0];
                if (item.Index != 0 && selectedSoftkeys.Items.Count >= 2)
                {
                    int itemA = item.Index + 1;
                    int itemB = item.Index; //one based

                    m_generalData.SoftKeys.SwapSoftKeys(itemA, itemB);

                    var temp = ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index]).SerialCommand;

                    ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index]).SerialCommand =
                        ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index - 1]).SerialCommand;

                    ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index - 1]).SerialCommand = temp;


                    // The new index is computed before Remove, because a removed item no longer
                    // has a valid Index.
                    int index = item.Index - 1; //zero based

                    selectedSoftkeys.Items.Remove(item);
                    selectedSoftkeys.Items.Insert(index, item);

                    item.Selected = true;
                    selectedSoftkeys.EnsureVisible(item.Index);
                }
            }
        }

        /// <summary>
        /// Mirrors upButton_Click: row i swaps slots i+1 and i+2, so moving row 0 down swaps slots
        /// 1 and 2.
        /// </summary>
        private void downButton_Click(object sender, EventArgs e)
        {
            if (selectedSoftkeys.SelectedItems.Count > 0)
            {
                var item = (SoftKeyListViewItem) selectedSoftkeys.SelectedItems[0];

                if (item.Index != selectedSoftkeys.Items.Count - 1 && selectedSoftkeys.Items.Count >= 2)
                {
                    int itemA = item.Index + 1;
                    int itemB = item.Index + 2; //one based

                    m_generalData.SoftKeys.SwapSoftKeys(itemA, itemB);

                    var temp = ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index]).SerialCommand;

                    ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index]).SerialCommand =
                        ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index + 1]).SerialCommand;

                    ((SoftKeyListViewItem) selectedSoftkeys.Items[item.Index + 1]).SerialCommand = temp;


                    int index = item.Index + 1; //zero based

                    selectedSoftkeys.Items.Remove(item);
                    selectedSoftkeys.Items.Insert(index, item);
                    item.Selected = true;
                    selectedSoftkeys.EnsureVisible(item.Index);
                }
            }
        }

        /// <summary>
        /// On leaving the box, both the box and the sample are reset to what the setting now holds.
        /// Text that the setter rejected in TextChanged is therefore not left showing.
        /// </summary>
        private void userDefinedSoftkeyText_Leave(object sender, EventArgs e)
        {
            if (userDefinedSoftkeyText.Tag == null)
            {
                return;
            }
            if (m_generalData.SoftKeys == null)
            {
                return;
            }
            m_isLoading = true;
            softkeySample.Text =
                userDefinedSoftkeyText.Text =
                    m_generalData.SoftKeys["SKT.TEXT#" + userDefinedSoftkeyText.Tag].ToString();
            m_isLoading = false;
        }

        /// <summary>
        /// The sample always follows the box, even while loading. A user edit is written to
        /// SKT.TEXT# plus the key's Tag. An exception from the setter is shown beside the box by
        /// the error provider and cleared by the next accepted value.
        /// </summary>
        private void userDefinedSoftkeyText_TextChanged(object sender, EventArgs e)
        {
            softkeySample.Text = userDefinedSoftkeyText.Text;
            if (m_isLoading || userDefinedSoftkeyText.Tag == null)
            {
                return;
            }
            try
            {
                m_generalData.SoftKeys["SKT.TEXT#" + userDefinedSoftkeyText.Tag].Value =
                    userDefinedSoftkeyText.Text;
                errorProvider1.SetError((Control) sender, "");
            }
            catch (Exception exc)
            {
                errorProvider1.SetError((Control) sender, exc.Message);
            }
        }

        /// <summary>
        /// Moves every selected widget one pixel right as a group. If any widget's Left has reached
        /// ScreenWidth, none of them move, which keeps their spacing. The other three arrow
        /// handlers follow the same pattern against their own edge. A move that makes a selected
        /// scale widget overlap another is undone by CheckScaleWidgetCollision.
        /// </summary>
        private void HandleKeyRight()
        {
            if (!m_selectedWidgets.Any(widget => widget.Left >= DisplayRepository.GetInstance().ScreenWidth))
            {
                foreach (IWidget widget in m_selectedWidgets)
                {
                    widget.Left += 1;
                }

                CheckScaleWidgetCollision();
                Draw();
            }
        }

        /// <summary>
        /// If any selected scale widget now overlaps another scale widget on its screen, every
        /// selected widget is sent back to its previous position. The result is always false, so
        /// the revert is the only effect callers get.
        /// </summary>
        private bool CheckScaleWidgetCollision()
        {
            if (m_selectedWidgets != null && m_selectedWidgets.Count() > 0 && IsScaleWidgetCollision())
            {
                foreach (IWidget widget in m_selectedWidgets)
                {
                    widget.RevertToPreviousPosition();
                }
            }
            return false;
        }

        /// <summary>
        /// The group stops when any widget's Left reaches 0.
        /// </summary>
        private void HandleKeyLeft()
        {
            if (!m_selectedWidgets.Any(widget => widget.Left <= 0))
            {
                foreach (IWidget widget in m_selectedWidgets)
                {
                    widget.Left += -1;
                }

                CheckScaleWidgetCollision();
                Draw();
            }
        }

        /// <summary>
        /// The lower limit is ClientAreaHeight, compared with each widget's Top.
        /// </summary>
        private void HandleKeyDown()
        {
            if (!m_selectedWidgets.Any(widget => widget.Top >= DisplayRepository.GetInstance().ClientAreaHeight))
            {
                foreach (IWidget widget in m_selectedWidgets)
                {
                    widget.Top += 1;
                }

                CheckScaleWidgetCollision();
                Draw();
            }
        }

        /// <summary>
        /// The group stops when any widget's Top reaches 0.
        /// </summary>
        private void HandleKeyUp()
        {
            if (!m_selectedWidgets.Any(widget => widget.Top <= 0))
            {
                foreach (IWidget widget in m_selectedWidgets)
                {
                    widget.Top += -1;
                }

                CheckScaleWidgetCollision();
                Draw();
            }
        }

        /// <summary>
        /// The preview bitmap is sized to the picture box, 1280 by 800 as set in
        /// InitializeComponent, and Draw paints into it. m_editorArea starts under the title bar
        /// and spans ScreenWidth by ClientAreaHeight.
        /// </summary>
        private void LoadDisplayEditor()
        {
            displayEditor.Image = new Bitmap(displayEditor.Size.Width, displayEditor.Size.Height);
            m_editorArea =
                new Rectangle(0, DisplayRepository.GetInstance().TitleBarHeight,
                    DisplayRepository.GetInstance().ScreenWidth,
                    DisplayRepository.GetInstance().ClientAreaHeight);
            // Lets palette items be dropped on the editor.
            displayEditor.AllowDrop = true;
        }

        /// <summary>
        /// Fills 99 entries, then restores the last screen from the indicator's PreviousScreen. A
        /// value of 5 selects index 4 (Screen 5), and 0 or less selects the first entry. Setting
        /// SelectedIndex runs screenList_SelectedIndexChanged, which sets m_selectedScreen and
        /// draws.
        /// </summary>
        private void LoadScreenList()
        {
            for (int screen = 0; screen < MAX_SCREENS; screen++)
            {
                screenList.Items.Add(string.Format(Resources.DisplayControl_LoadScreenList_Screen__0_, (screen + 1)));
            }

            screenList.SelectedIndex = Math.Min(Math.Max(m_indicator.PreviousScreen - 1, 0), screenList.Items.Count);
        }

        /// <summary>
        /// Selects the option matching the stored DISPLAY.SOFTKEYS text, and selects nothing when
        /// there is no match. m_isLoading keeps the handler from storing the value back or warning
        /// about softkey widgets.
        /// </summary>
        private void LoadData()
        {
            m_isLoading = true;
            displaySoftkeysList.SelectedIndex = displaySoftkeysList.FindStringExact(m_generalData["DISPLAY.SOFTKEYS"].ToString());
            m_isLoading = false;
        }

        private void LoadLists()
        {
            LoadList(displaySoftkeysList, (SerialCommandList)m_generalData["DISPLAY.SOFTKEYS"]);
        }

        /// <summary>
        /// Fills a ListBox or ComboBox with the command's display options inside BeginUpdate and
        /// EndUpdate. Any other control type throws.
        /// </summary>
        private static void LoadList(ListControl listControl, SerialCommandList command)
        {
            if (listControl is ListBox)
            {
                var listBox = (ListBox)listControl;
                listBox.BeginUpdate();
                listBox.Items.Clear();
                listBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                listBox.EndUpdate();
                return;
            }
            if (listControl is ComboBox)
            {
                var comboBox = (ComboBox)listControl;
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
                comboBox.EndUpdate();
                return;
            }
            throw new ApplicationException("Control type must be a listbox or combobox");
        }

        /// <summary>
        /// Palette of widget types. The image index picks the icon from imageList1, and the Tag
        /// carries the WidgetType used by drag-and-drop and click-to-place. The first entry has a
        /// null Tag, and the code reselects it to leave add mode.
        /// </summary>
        private void LoadWidgetList()
        {
            widgetList.Items.Add(new ListViewItem("No Selection", 7) { Tag = null });
            widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Scale_Widget, 1) { Tag = WidgetType.ScaleWidget });
            widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Bitmap_Widget, 2) { Tag = WidgetType.BitmapWidget });
            widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Bargraph_Widget, 3) { Tag = WidgetType.BargraphWidget });
            widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Label_Widget, 4) { Tag = WidgetType.LabelWidget });
            widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Symbol_Widget, 5) { Tag = WidgetType.SymbolWidget });
            widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Image_Widget, 6) { Tag = WidgetType.ImageWidget });
            widgetList.Items.Add(new ListViewItem("Chart Widget", 8) { Tag = WidgetType.ChartWidget });
            widgetList.Items.Add(new ListViewItem("Line Widget", 9) { Tag = WidgetType.LineWidget });
            widgetList.Items.Add(new ListViewItem("Softkey Widget", 10) { Tag = WidgetType.SoftkeyWidget });
        }

        /// <summary>
        /// Refills the combo box with the current screen's widgets and shows the last selected
        /// widget, or nothing. Assigning SelectedItem or SelectedIndex raises
        /// addedWidgetList_SelectedIndexChanged whenever the value changes.
        /// </summary>
        private void LoadWidgets()
        {
            addedWidgetList.Items.Clear();
            foreach (WidgetData widget in m_widgets.Where(widget => widget.Widget.Screen == m_selectedScreen))
            {
                addedWidgetList.Items.Add(widget.Widget);
            }

            if (m_selectedWidgets != null && m_selectedWidgets.Count() > 0)
            {
                addedWidgetList.SelectedItem = m_selectedWidgets.Last();
            }
            else
            {
                addedWidgetList.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Takes a point in screen coordinates, removes the offsets of panel2 and the picture box,
        /// and converts the result with PointToClient. DragOver and InsertNewWidget use the result
        /// as an editor position. Drag events supply screen coordinates directly, and
        /// AddNewWidgetAtCursorPosition converts to screen coordinates first, so both paths pass
        /// the same kind of point.
        /// </summary>
        private Point GetLocationByPoint(Point p)
        {
            return
                PointToClient(new Point
                              (
                              p.X - (panel2.Left + displayEditor.Left),
                              p.Y - (panel2.Top + displayEditor.Top)
                              )
                    );
        }

        private Point GetLocationByCoordinates(int x, int y)
        {
            return GetLocationByPoint(new Point(x, y));
        }

        /// <summary>
        /// Repaints the whole bitmap on every call, in layers: background, title bar, dotted grid,
        /// status area, widgets, snap indicators, default softkeys, then the crosshair. Later
        /// layers paint over earlier ones, so the crosshair is always on top. Refreshing the
        /// property grid makes it show values changed since it was last painted.
        /// </summary>
        private void Draw()
        {
            using (Graphics graphics = Graphics.FromImage(displayEditor.Image))
            {
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

                graphics.Clear(DisplayConstants.EditorBackground);
                DrawTitleBar(graphics);
                DrawClientAreaGrid(graphics);
                DrawStatusArea(graphics);
                DrawWidgets(graphics);
                DrawSnapIndicators(graphics);
                DrawSoftkeysIfEnabled(graphics);

                DrawCrossHair(graphics);
            }

            displayEditor.Refresh();
            propertyGrid.Refresh();
        }

        /// <summary>
        /// Draws the two crosshair lines as rows of 3-by-3 dots, one per pixel. The vertical line
        /// runs at half the client width, from the title bar down to y = clientArea.Height. The
        /// horizontal line sits midway between the title bar height and that y: with a title bar 40
        /// high and a Height of 760, it sits at y = 400.
        /// </summary>
        private void DrawCrossHair(Graphics graphics)
        {
            int titleBarHeight = DisplayRepository.GetInstance().TitleBarHeight;
            Rectangle clientArea = GetClientArea();
            if (m_crosshairVisible)
            {
                using (SolidBrush crossHairPaintbrush = new SolidBrush(Color.Gray))
                {
                    int x = clientArea.Width / 2;

                    for (int y = titleBarHeight; y < clientArea.Height; y++)
                    {
                        graphics.FillEllipse(crossHairPaintbrush, x, y, CROSSHAIR_LINE_WIDTH, CROSSHAIR_LINE_HEIGHT);
                    }

                    int yOffset = (clientArea.Height + titleBarHeight) / 2;

                    for (int xPos = 0; xPos < clientArea.Width; xPos++)
                    {
                        graphics.FillEllipse(crossHairPaintbrush, xPos, yOffset, CROSSHAIR_LINE_WIDTH,
                            CROSSHAIR_LINE_HEIGHT);
                    }
                }
            }
        }

        /// <summary>
        /// Default softkeys are drawn on every screen only while DISPLAY.SOFTKEYS is ON.
        /// </summary>
        private void DrawSoftkeysIfEnabled(Graphics graphics)
        {
            if (DisplaySoftkeysOnAllScreensEnabled())
            {
                SoftkeyWidget.DrawDefaultSoftkeys(graphics);
            }
        }

        /// <summary>
        /// Compares the machine value, not the display text, with "ON".
        /// </summary>
        private bool DisplaySoftkeysOnAllScreensEnabled()
        {
            SerialCommandList command = (SerialCommandList) m_generalData["DISPLAY.SOFTKEYS"];
            return command.MachineValue == "ON";
        }

        private void DrawSnapIndicators(Graphics graphics)
        {
            if (chkSnapToWidget.Checked)
            {
                m_snapToWidgetCoordinator.DrawSnapIndicators(graphics);
            }
        }

        /// <summary>
        /// Dots are 2 pixels wide and spaced 10 pixels apart. They start at x = 9 and at 9 below
        /// the client area's top, and both loops stop before the Height value.
        /// </summary>
        private static void DrawClientAreaGrid(Graphics graphics)
        {
            Rectangle clientArea = GetClientArea();
            using (SolidBrush dots = new SolidBrush(Color.Gray))
            {
                for (int x = 9; x < clientArea.Width; x += 10)
                {
                    for (int y = clientArea.Top + 10 - 1; y < clientArea.Height; y += 10)
                    {
                        graphics.FillEllipse(dots, x, y, 2, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Height here is ScreenHeight minus StatusBarHeight while the top is the title bar height,
        /// so callers treat Height as the bottom y of the area, the top of the status bar.
        /// </summary>
        private static Rectangle GetClientArea()
        {
            return new Rectangle(0, DisplayRepository.GetInstance().TitleBarHeight,
                DisplayRepository.GetInstance().ScreenWidth,
                DisplayRepository.GetInstance().ScreenHeight - DisplayRepository.GetInstance().StatusBarHeight);
        }

        /// <summary>
        /// Scale widgets are painted after all others, so they sit on top.
        /// </summary>
        private void DrawWidgets(Graphics graphics)
        {
            DrawNonScaleWidgets(graphics);
            DrawScaleWidgets(graphics);
        }

        private void DrawScaleWidgets(Graphics graphics)
        {
            // Each pass draws only the current screen, in ascending Index, so a higher index
            // paints over a lower one. ToList takes a snapshot before filtering.
            foreach (WidgetData widgetData in m_widgets.ToList().Where(widget => widget.Widget.Screen == m_selectedScreen && widget.Widget.Type == WidgetType.ScaleWidget).OrderBy(x => x.Widget.Index))
            {
                // The selection highlight is recomputed from m_selectedWidgets on every draw,
                // which restores the flag that UnselectAllWidgets cleared for widgets still
                // selected.
                widgetData.Widget.Selected = m_selectedWidgets.Contains(widgetData.Widget);
                widgetData.Widget.Draw(graphics);
            }
        }

        private void DrawNonScaleWidgets(Graphics graphics)
        {
            foreach (WidgetData widgetData in m_widgets.ToList().Where(widget => (widget.Widget.Screen == m_selectedScreen) && (widget.Widget.Type != WidgetType.ScaleWidget)).OrderBy(x => x.Widget.Index))
            {
                widgetData.Widget.Selected = m_selectedWidgets.Contains(widgetData.Widget);
                widgetData.Widget.Draw(graphics);
            }
        }

        /// <summary>
        /// Moves focus to the editor so the property grid no longer holds it, letting ProcessCmdKey
        /// act on Delete and the arrow keys. With more than one widget in m_selectedWidgets, the
        /// grid and combo box are cleared; otherwise the widget is made editable and shown in both.
        /// The count is read from m_selectedWidgets, so it reflects whatever the caller put there
        /// first.
        /// </summary>
        private void SelectWidget(IWidget widget)
        {
            widgetList.ResetCursor();
            propertyGrid.ResetCursor();
            displayEditor.Focus();

            if (m_selectedWidgets.Count() > 1)
            {
                propertyGrid.SelectedObject = null;
                addedWidgetList.SelectedIndex = -1;
            }
            else
            {
                widget.SetReadOnly(false);
                propertyGrid.SelectedObject = widget;
                addedWidgetList.SelectedItem = widget;
            }
        }

        /// <summary>
        /// Paints the title bar mock-up at fixed pixel positions for the 12-inch layout:
        /// background, time and date, menu button, scale selector buttons and signal icon.
        /// </summary>
        private void DrawTitleBar(Graphics graphics)
        {
            DrawTitleBarBackground(graphics);
            DrawTitleBarTimeDate(graphics);
            DrawTitleBarHamburgerButton(graphics);
            DrawTitleBarScaleSelectButtons(graphics);
            DrawTitleBarWifiIcon(graphics);
        }

        private void DrawTitleBarWifiIcon(Graphics graphics)
        {
            const int LEFT_MARGIN = 1230;
            const int TOP_MARGIN = 10;
            graphics.DrawImage(Resources.wifi_signal_strength, LEFT_MARGIN, TOP_MARGIN);
        }

        private void DrawTitleBarBackground(Graphics graphics)
        {
            using (SolidBrush paintbrush = new SolidBrush(DisplayConstants.GalbeTroRed))
            {
                graphics.FillRectangle(paintbrush, 0, 0, DisplayRepository.GetInstance().ScreenWidth, DisplayRepository.GetInstance().TitleBarHeight);
            }
        }

        /// <summary>
        /// Uses the PC's clock at the moment of drawing, so the preview time changes only when Draw
        /// runs.
        /// </summary>
        private void DrawTitleBarTimeDate(Graphics graphics)
        {
            const int DATE_LEFT = 480;
            const int TOP = 11;
            using (SolidBrush textPaintbrush = new SolidBrush(DisplayConstants.EditorBackground))
            {
                using (Font headerFont = new Font("Droid Sans", 18f, FontStyle.Bold))
                {
                    graphics.DrawString(DateTime.Now.ToString("hh:mm tt"), headerFont, textPaintbrush, 360, TOP);
                    graphics.DrawString(DateTime.Now.ToString("MM/dd/yyyy"), headerFont, textPaintbrush, DATE_LEFT, TOP);
                }
            }
        }

        /// <summary>
        /// Two outlined buttons at x 928 and 1068, each holding an arrow; the first arrow points up
        /// and the second points down.
        /// </summary>
        private void DrawTitleBarScaleSelectButtons(Graphics graphics)
        {
            using (Pen pen = new Pen(DisplayConstants.EditorBackground, 2f))
            {
                graphics.DrawRoundedRectangle(pen, 928, 4, 72, 32, 2);
                graphics.DrawRoundedRectangle(pen, 1068, 4, 72, 32, 2);
            }
            using (Pen pen = new Pen(DisplayConstants.EditorBackground, 5f) { EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor })
            {
                graphics.DrawLine(pen, 966, 27, 966, 12);
                graphics.DrawLine(pen, 1106, 12, 1106, 27);
            }
        }

        private void DrawTitleBarHamburgerButton(Graphics graphics)
        {
            using (Pen pen = new Pen(DisplayConstants.EditorBackground, 2f))
            {
                graphics.DrawRoundedRectangle(pen, 4, 4, 90, 32, 2);
                for (int i = 0; i < 3; i++)
                {
                    graphics.DrawLine(pen, 42, 16 + (i * 4), 56, 16 + (i * 4));
                }
            }
        }

        /// <summary>
        /// Draws the status area, which begins ScreenHeight minus StatusBarHeight from the top. It
        /// holds two separator lines and four sample texts: two prompt lines on the left and two
        /// error lines on the right.
        /// </summary>
        private void DrawStatusArea(Graphics graphics)
        {
            int top = DisplayRepository.GetInstance().ScreenHeight - DisplayRepository.GetInstance().StatusBarHeight;
            using (SolidBrush paintbrush = new SolidBrush(DisplayConstants.DarkDarkGray))
            {
                using (Pen linesPen = new Pen(paintbrush, 2))
                {
                    StringFormat format = new StringFormat()
                                          {
                                              Alignment = StringAlignment.Near,
                                              LineAlignment = StringAlignment.Near
                                          };

                    graphics.DrawLine(linesPen, 10, top + 1, 985, top);
                    graphics.DrawLine(linesPen, 1000, top + 1, 1270, top);

                    Rectangle rectUserPromptLine1 = new Rectangle(10, top + 3, 504, 26);
                    Rectangle rectUserPromptLine2 = new Rectangle(10, top + 26, 504, 26);
                    Rectangle error1Line1 = new Rectangle(1000, top + 3, 270, 26);
                    Rectangle error1Line2 = new Rectangle(1000, top + 26, 270, 26);

                    using (Font statusFont = new Font("Droid Sans", 12f))
                    {
                        graphics.DrawString(
                            Resources.DisplayControl_DrawDisplayEditor_User_Prompt_Line_1,
                            statusFont,
                            paintbrush,
                            rectUserPromptLine1,
                            format);

                        graphics.DrawString(
                            Resources.DisplayControl_DrawDisplayEditor_User_Prompt_Line_2,
                            statusFont,
                            paintbrush,
                            rectUserPromptLine2,
                            format);

                        graphics.DrawString(
                            Resources.DisplayControl_DrawDisplayEditor_Error_Message_1,
                            statusFont,
                            paintbrush,
                            error1Line1,
                            format);

                        graphics.DrawString(
                            Resources.DisplayControl_DrawDisplayEditor_Error_Message_2,
                            statusFont,
                            paintbrush,
                            error1Line2,
                            format);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every selected widget from the collection and the combo box, then clears the
        /// selection and the property grid. An empty selection does nothing.
        /// </summary>
        private void DeleteWidget()
        {
            if (m_selectedWidgets != null && m_selectedWidgets.Count() > 0)
            {
                foreach (IWidget widget in m_selectedWidgets)
                {
                    m_widgets.Remove(widget);
                    addedWidgetList.Items.Remove(widget);
                }
                m_selectedWidgets.Clear();
                propertyGrid.SelectedObject = null;
                Draw();
            }
        }

        /// <summary>
        /// Asks for a target screen, passing the current screen and the screen count, and copies
        /// the current screen there on OK.
        /// </summary>
        private void CopyPasteScreen()
        {
            using (DestinationScreenDialog screenDialog = new DestinationScreenDialog(m_selectedScreen, MAX_SCREENS))
            {
                if (screenDialog.ShowDialog() == DialogResult.OK)
                {
                    m_destinationScreen = screenDialog.SelectedScreen;
                    CloneScreen();
                }
            }
        }

        /// <summary>
        /// Appends clones, so the source widgets are untouched by whatever happens to the copies.
        /// </summary>
        private void GetWidgetsOnScreen(List<IWidget> widgetList, int screen)
        {
            widgetList.AddRange(
                from widget in m_widgets
                where widget.Widget.Screen == screen
                select widget.Widget.Clone() as IWidget
            );
        }

        /// <summary>
        /// Removes the first widget of the given type on the screen and drops it from the
        /// selection. First throws when no such widget exists.
        /// </summary>
        private void RemoveWidgetFromScreen(WidgetType widgetType, int screen)
        {
            WidgetData widgetToRemove = m_widgets.First(widget => widget.Widget.Type == widgetType && widget.Widget.Screen == screen);

            m_widgets.Remove(widgetToRemove.Widget);

            if (m_selectedWidgets.Contains(widgetToRemove.Widget))
            {
                m_selectedWidgets.Remove(widgetToRemove.Widget);
            }
        }

        /// <summary>
        /// Recreates the widget from its command output with a fresh index, puts it on the given
        /// screen, and adds it to the selection.
        /// </summary>
        private void AddWidgetToScreen(IWidget widget, int screen)
        {
            IWidget newWidget = WidgetFactory.Create(widget.WidgetCommandOutput.Split(','), m_widgets.GetNextAvailableWidgetIndex());
            newWidget.Screen = screen;
            m_widgets.Add(newWidget);
            m_selectedWidgets.Add(newWidget);
        }

        /// <summary>
        /// Adds each source widget to the destination screen held in m_destinationScreen. A softkey
        /// widget first triggers removal of softkey widgets already there, one per pass, for as
        /// long as the screen reports having one.
        /// </summary>
        private void AddWidgetsToDestinationScreen(List<IWidget> widgetList, int destScreen)
        {
            foreach (IWidget widget in widgetList)
            {
                if (widget.Type == WidgetType.SoftkeyWidget)
                {
                    while (DoesScreenContainSoftkeyWidget(m_destinationScreen))
                    {
                        RemoveWidgetFromScreen(WidgetType.SoftkeyWidget, m_destinationScreen);
                    }
                }
                AddWidgetToScreen(widget, m_destinationScreen);
            }
        }

        /// <summary>
        /// Copies every widget on the current screen to the destination at the same positions, then
        /// switches the combo box to the destination. Screen numbers are 1-based and combo indexes
        /// 0-based. When the destination differs from the current screen, that switch runs
        /// screenList_SelectedIndexChanged, which clears the selection built while adding and
        /// redraws.
        /// </summary>
        private void CloneScreen()
        {
            List<IWidget> widgetList = new List<IWidget>();
            GetWidgetsOnScreen(widgetList, m_selectedScreen);
            AddWidgetsToDestinationScreen(widgetList, m_destinationScreen);

            screenList.SelectedIndex = m_destinationScreen - 1;
        }

        /// <summary>
        /// A lazy query, so it reflects the collection at the time it is enumerated.
        /// </summary>
        private IEnumerable<WidgetData> WidgetsOnCurrentScreen()
        {
            return m_widgets.Where(widget => widget.Widget.Screen == m_selectedScreen);
        }

        /// <summary>
        /// Copies only the imported widgets marked with the chosen screen onto the current screen,
        /// each rebuilt with a fresh index. The selection is cleared and the combo box and preview
        /// are rebuilt; the imported widgets are not selected.
        /// </summary>
        private void  ImportScreen(int importScreen, List<IWidget> screenWidgets)
        {
            foreach (IWidget widget in screenWidgets.Where(widget => widget.Screen == importScreen))
            {
                IWidget newWidget = WidgetFactory.Create(widget.WidgetCommandOutput.Split(','), m_widgets.GetNextAvailableWidgetIndex());
                newWidget.Screen = m_selectedScreen;
                m_widgets.Add(newWidget);
            }

            m_selectedWidgets.Clear();  // clear collection of selected widgets
            LoadWidgets();
            Draw();
        }

        /// <summary>
        /// Dispatches on the button Tag with ordinal comparison, and a tag matching none of the
        /// names does nothing. DRAWCROSSHAIR only flips the flag and redraws.
        /// </summary>
        private void ToolBarButtonClicked(object sender, ToolBarButtonClickedEventArgs e)
        {
            if (string.CompareOrdinal(e.button.Tag.ToString(), "DELETE") == 0)
            {
                DeleteWidget();
            }
            else if (string.CompareOrdinal(e.button.Tag.ToString(), "COPYPASTESCREEN") == 0)
            {
                CopyPasteScreen();
            }
            else if (string.CompareOrdinal(e.button.Tag.ToString(), "DRAWCROSSHAIR") == 0)
            {
                m_crosshairVisible = !m_crosshairVisible;
                Draw();
            }
            else if (string.CompareOrdinal(e.button.Tag.ToString(), "RESIZESCREEN") == 0)
            {
                ResizeScreen();
            }
            else if (string.CompareOrdinal(e.button.Tag.ToString(), "LOCK") == 0)
            {
                m_widgetsLocked = !m_widgetsLocked;
            }
        }

        /// <summary>
        /// Scales from the widget's stored Position, then writes the result back to Position as
        /// well, so each click scales again. Position (100, 50) becomes Left 160, Top 90 (50 ×
        /// 1.8099 = 90.49), and a second click moves X to 256.
        /// </summary>
        private void UpdateWidgetPosition(IWidget widget)
        {
            widget.Left = (int) Math.Round(widget.Position.X*WIDTH_MULTIPLIER_7_TO_12);
            widget.Top = (int) Math.Round(widget.Position.Y*HEIGHT_MULTIPLIER_7_TO_12);
            widget.Position = new Point(widget.Left, widget.Top);
        }

        /// <summary>
        /// Scale, softkey and symbol widgets are only moved by ResizeScreen, never resized.
        /// </summary>
        private bool IsWidgetResizable(IWidget widget)
        {
            return
                widget.Type != WidgetType.ScaleWidget && widget.Type != WidgetType.SoftkeyWidget &&
                widget.Type != WidgetType.SymbolWidget;
        }

        /// <summary>
        /// Casts to ResizableWidget, relying on ResizeScreen checking IsWidgetResizable first.
        /// Width 200 becomes 320, and height 100 becomes 181.
        /// </summary>
        private void UpdateWidgetSize(IWidget widget)
        {
            (widget as ResizableWidget).Height =
                (int) Math.Round((widget as ResizableWidget).Height*HEIGHT_MULTIPLIER_7_TO_12);
            (widget as ResizableWidget).Width =
                (int) Math.Round((widget as ResizableWidget).Width*WIDTH_MULTIPLIER_7_TO_12);
        }

        /// <summary>
        /// Only the widgets on the current screen are scaled.
        /// </summary>
        private void ResizeScreen()
        {
            foreach (WidgetData widgetData in WidgetsOnCurrentScreen())
            {
                UpdateWidgetPosition(widgetData.Widget);
                if (IsWidgetResizable(widgetData.Widget))
                {
                    UpdateWidgetSize(widgetData.Widget);
                }
            }
            Draw();
        }

        /// <summary>
        /// Starts a drag that carries the palette ListViewItem itself.
        /// </summary>
        private void widgetList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var item = (ListViewItem) e.Item;
            DoDragDrop(item, DragDropEffects.Copy);
        }

        /// <summary>
        /// Copy is offered here only for bitmap data. DragOver then sets the effect on every move
        /// from the pointer position, and that decides whether a palette item can drop.
        /// </summary>
        private void displayEditor_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Bitmap))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// The dropped item's Tag gives the widget type; the "No Selection" entry has a null Tag
        /// and adds nothing. Reselecting the first palette entry afterwards turns add mode off
        /// through widgetList_SelectedIndexChanged.
        /// </summary>
        private void displayEditor_DragDrop(object sender, DragEventArgs e)
        {
            UnselectAllWidgets();

            var data = e.Data.GetData(typeof (ListViewItem)) as ListViewItem;
            if (data != null && data.Tag != null)
            {
                InsertNewWidget((WidgetType) data.Tag, new Point(e.X, e.Y));
            }
            widgetList.Items[0].Selected = true;
            Draw();
        }
        /// <summary>
        /// Clears the Selected flag on every widget of every screen but leaves m_selectedWidgets as
        /// it is; Draw later sets the flag again for widgets still in that list.
        /// </summary>
        private void UnselectAllWidgets()
        {
            // unselect all widgets
            foreach (object o in m_widgets)
            {
                var widgetData = (WidgetData)o;
                widgetData.Widget.Selected = false;
            }
        }

        /// <summary>
        /// Places a new widget of the given type at a point in screen coordinates, unless the
        /// softkey rule forbids it. The new widget is shown in the property grid and combo box
        /// through SelectWidget but is not added to m_selectedWidgets.
        /// </summary>
        private void InsertNewWidget(WidgetType newWidgetType, Point location)
        {
            if (CanAddNewWidget(newWidgetType))
            {
                // The title bar height is subtracted from Y before converting, so the widget's Top
                // is measured from the top of the client area below the title bar.
                IWidget widget = WidgetFactory.Create(newWidgetType, m_widgets.GetNextAvailableWidgetIndex(), m_selectedScreen, GetLocationByCoordinates(location.X, location.Y - DisplayRepository.GetInstance().TitleBarHeight));
                m_widgets.Add(widget);
                addedWidgetList.Items.Add(widget);
                SelectWidget(widget);
            }
        }

        /// <summary>
        /// The softkey rule is the only check.
        /// </summary>
        private bool CanAddNewWidget(WidgetType newWidgetType)
        {
            if (!CanAddNewSoftkeyWidget(newWidgetType))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any type but softkey passes; a softkey widget passes only when the current screen has
        /// none.
        /// </summary>
        private bool CanAddNewSoftkeyWidget(WidgetType newWidgetType)
        {
            return newWidgetType != WidgetType.SoftkeyWidget || !DoesScreenContainSoftkeyWidget(m_selectedScreen);
        }

        /// <summary>
        /// While DISPLAY.SOFTKEYS is ON, this counts every screen as having a softkey widget, so no
        /// softkey widget can be added or pasted then.
        /// </summary>
        private bool DoesScreenContainSoftkeyWidget(int screen)
        {
            if (DisplaySoftkeysOnAllScreensEnabled())
            {
                return true;
            }

            return m_widgets.Any(widget => widget.Widget.Type == WidgetType.SoftkeyWidget && widget.Widget.Screen == screen);
        }

        /// <summary>
        /// Accepts the drop only while the pointer, converted to editor coordinates, lies inside
        /// m_editorArea below the title bar.
        /// </summary>
        private void displayEditor_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = (m_editorArea.Contains(GetLocationByCoordinates(e.X, e.Y)))
                           ? DragDropEffects.Copy
                           : DragDropEffects.None;
        }

        /// <summary>
        /// Hit-tests a press in two passes. First, each selected resizable widget is asked whether
        /// the press lands on a resize handle, and the first that says so becomes the resize
        /// anchor. Then every widget in the collection gets the press, in reverse order, with the
        /// current screen number. The first widget that reports itself selected claims the click
        /// and the selection is updated, with Control toggling membership instead of replacing the
        /// selection. Later widgets that also report selected are deselected unless they are
        /// resizing.
        /// </summary>
        private void displayEditor_MouseDown(object sender, MouseEventArgs e)
        {
            // Snapping stays active for the whole press and is switched off again in MouseUp.
            m_snapToWidgetCoordinator.Activate();

            bool widgetSelected = false;
            // ModifierKeys equal to Control means Control alone, so Control with Shift does not
            // count as multi-select.
            bool multiWidgetSelected = ModifierKeys == Keys.Control;
            IResizableWidget selectedAnchorResizableWidget = null;
            IResizableWidget tempResizableWidget = null;

            m_multiSelectWidgets = (ModifierKeys == Keys.Control);

            // check if we are preparing the resize of any widgets
            foreach (IWidget selectedWidget in m_selectedWidgets)
            {
                tempResizableWidget = selectedWidget as IResizableWidget;
                if (tempResizableWidget != null)
                {
                    tempResizableWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                    if (tempResizableWidget.IsPreparingForResize)
                    {
                        widgetSelected = true;
                        selectedAnchorResizableWidget = tempResizableWidget;
                        break;
                    }
                }
            }

            // The copy is reversed, so widgets later in the collection get first claim on the
            // click.
            List<WidgetData> widgets = m_widgets.ToList();
            widgets.Reverse();

            foreach (WidgetData widgetData in widgets)
            {
                IWidget widget = widgetData.Widget;
                tempResizableWidget = widget as IResizableWidget;
                if (tempResizableWidget != null)
                {
                    tempResizableWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                    if (tempResizableWidget.Selected)
                    {
                        if (!widgetSelected)
                        {
                            widgetSelected = true;
                            // With Control held, clicking an already selected widget removes it
                            // from the selection. The exception is a press on a resize handle or
                            // during a resize, where the widget stays selected and is shown.
                            if (m_selectedWidgets.Contains(tempResizableWidget))
                            {
                                if (multiWidgetSelected)
                                {
                                    if (!tempResizableWidget.IsPreparingForResize &&
                                        !tempResizableWidget.IsResizing)
                                    {
                                        tempResizableWidget.Selected = false;
                                        m_selectedWidgets.Remove(tempResizableWidget);
                                    }
                                    else
                                    {
                                        SelectWidget(tempResizableWidget);
                                    }
                                }
                                else
                                {
                                    SelectWidget(tempResizableWidget);
                                }
                            }
                            else
                            {
                                if (multiWidgetSelected)
                                {
                                    m_selectedWidgets.Add(tempResizableWidget);
                                }
                                else
                                {
                                    m_selectedWidgets.Clear();
                                    m_selectedWidgets.Add(tempResizableWidget);
                                }
                                SelectWidget(tempResizableWidget);
                            }
                        }
                        else
                        {
                            // A second widget under the same press is deselected, so one click
                            // claims only one widget, unless that widget is mid-resize.
                            if (!tempResizableWidget.IsResizing)
                            {
                                tempResizableWidget.Selected = false;
                                if (m_selectedWidgets.Contains(tempResizableWidget))
                                {
                                    m_selectedWidgets.Remove(tempResizableWidget);
                                } 
                            }
                        }
                    }
                }
                else
                {
                    var tempWidget = widget as IWidget;
                    if (tempWidget != null)
                    {
                        // Widgets that cannot be resized follow the same claim and toggle rules,
                        // without the resize exceptions.
                        tempWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                        if (tempWidget.Selected)
                        {
                            if (!widgetSelected)
                            {
                                widgetSelected = true;
                                if (m_selectedWidgets.Contains(widget))
                                {
                                    if (multiWidgetSelected)
                                    {
                                        m_selectedWidgets.Remove(widget);
                                    }
                                    else
                                    {
                                        SelectWidget(widget);
                                    }
                                }
                                else
                                {
                                    if (multiWidgetSelected)
                                    {
                                        m_selectedWidgets.Add(widget);
                                    }
                                    else
                                    {
                                        m_selectedWidgets.Clear();
                                        m_selectedWidgets.Add(widget);
                                    }
                                    SelectWidget(widget);
                                }
                            }
                            else
                            {
                                tempWidget.Selected = false;
                                if (m_selectedWidgets.Contains(tempWidget))
                                {
                                    m_selectedWidgets.Remove(tempWidget);
                                }
                            }
                        }
                    }
                    else
                    {
                        widget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                    }
                }
            }

            // A press that no widget claimed clears the whole selection, with or without Control.
            if (!widgetSelected)
            {
                m_selectedWidgets.Clear();
                propertyGrid.SelectedObject = null;
            }
            else
            {
                // The grid shows a shared object only when all selected widgets have one type;
                // mixed types leave it empty.
                if (WidgetsAllSameType())
                {
                    propertyGrid.SelectedObject = GetSharedWidget();
                }
                else
                {
                    propertyGrid.SelectedObject = null;
                }
            }

            if (m_selectedWidgets.Count() > 1)
            {
                if (widgetSelected)
                {
                    // we are trying to multi-widget resize
                    int xAnchor = e.Location.X;
                    int yAnchor = e.Location.Y;

                    // When there is a resize anchor, each other selected resizable widget gets a
                    // synthetic press at the same handle of its own bounds, so all of them enter
                    // resize together. If the anchor was grabbed by its top-center handle, a
                    // widget spanning Left 100 to Right 200 gets x = 150.
                    foreach (IWidget selectedWidget in m_selectedWidgets)
                    {
                        // is this resizable widget not the anchor widget that initiated the multi resize (is this widget a midwidget?)
                        tempResizableWidget = selectedWidget as IResizableWidget;
                        if (selectedAnchorResizableWidget != null && tempResizableWidget != null && !tempResizableWidget.IsPreparingForResize)
                        {
                            xAnchor = GetXCoordinateInAnchor(e.Location.X, selectedWidget, selectedAnchorResizableWidget);
                            yAnchor = GetYCoordinateInAnchor(e.Location.Y, selectedWidget, selectedAnchorResizableWidget);
                            tempResizableWidget.IsPreparingForResize = true;
                            selectedWidget.WidgetMouseDown(this, new WidgetEventArgs(new Point(xAnchor, yAnchor), m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                        }
                    }  
                } 
            }

            // The combo box is reloaded and the preview repainted after every press.
            LoadWidgets();
            Draw();
        }

        /// <summary>
        /// For one widget, the grid edits the live widget. For several widgets of one type, it
        /// edits a clone of the first that SetReadOnly(true) has marked, and
        /// propertyGrid_PropertyValueChanged passes the change on to each selected widget.
        /// </summary>
        private object GetSharedWidget()
        {
            object sharedObj;

            if (m_selectedWidgets.Count == 1)
            {
                IWidget widget = m_selectedWidgets.First();
                widget.SetReadOnly(false);
                sharedObj = widget;
            }
            else
            {
                IWidget widget = m_selectedWidgets.First().Clone() as IWidget;
                widget.SetReadOnly(true);
                sharedObj = widget;
            } 

            return sharedObj;
        }

        /// <summary>
        /// Returns false for an empty selection; otherwise returns true when every selected widget
        /// has the first one's Type.
        /// </summary>
        private bool WidgetsAllSameType()
        {
            if (!m_selectedWidgets.Any())
            {
                return false;
            }

            return !m_selectedWidgets.Any(w => w.Type != m_selectedWidgets.First().Type);                
        }

        /// <summary>
        /// Returns the X of the matching handle on another widget. That is its midpoint for top or
        /// bottom center handles, 3 pixels left of Left for left handles, Right for right handles,
        /// or the mouse x when no handle test matches. A widget with Left 100 and a left handle
        /// gives 97.
        /// </summary>
        private int GetXCoordinateInAnchor(int curX, IWidget widget, IResizableWidget selectedWidget)
        {
            int xAnchor = curX;

            if (selectedWidget.IsTopCenterResize() || selectedWidget.IsBottomCenterResize())
            {                
                xAnchor = ((widget.Right - widget.Left) / 2) + widget.Left;
            }
            else if (selectedWidget.IsTopLeftResize() || selectedWidget.IsMiddleLeftResize() || selectedWidget.IsBottomLeftResize())
            {                
                xAnchor = widget.Left - (3);
            }
            else if (selectedWidget.IsTopRightResize() || selectedWidget.IsMiddleRightResize() || selectedWidget.IsBottomRightResize())
            {                
                xAnchor = widget.Right;
            }

            return xAnchor;
        }

        /// <summary>
        /// Returns the Y of the matching handle, adding the title bar height because widget Top and
        /// Bottom are measured below the title bar while mouse points are not. With a title bar 40
        /// high, Top 50 and Bottom 150, top handles give 87, middle handles 137 and bottom handles
        /// 190.
        /// </summary>
        private int GetYCoordinateInAnchor(int curY, IWidget widget, IResizableWidget selectedWidget)
        {
            int yanchor = curY;

            if (selectedWidget.IsTopCenterResize() || selectedWidget.IsTopLeftResize() || selectedWidget.IsTopRightResize())
            {
                yanchor = widget.Top + DisplayRepository.GetInstance().TitleBarHeight - 3;
            }
            else if (selectedWidget.IsMiddleLeftResize() || selectedWidget.IsMiddleRightResize())
            {
                // there is no center vertical resizing 
                yanchor = widget.Top + DisplayRepository.GetInstance().TitleBarHeight +((widget.Bottom - widget.Top) / 2) - 3;
            }
            else if (selectedWidget.IsBottomLeftResize() || selectedWidget.IsBottomCenterResize() || selectedWidget.IsBottomRightResize())
            {
                yanchor = widget.Bottom + DisplayRepository.GetInstance().TitleBarHeight; 
            }

            return yanchor;
        }

        /// <summary>
        /// For each selected scale widget, looks for another scale widget on its screen, told apart
        /// by Index, whose CollisionBounds intersect its own. Two selected scale widgets
        /// overlapping each other also count. The break leaves only the inner loop, and once the
        /// result is true it stays true.
        /// </summary>
        private bool IsScaleWidgetCollision()
        {
            bool returnValue = false;

            foreach (IWidget first in m_selectedWidgets)
            {
                if (first.Type == WidgetType.ScaleWidget)
                {
                    foreach (WidgetData second in m_widgets)
                    {
                        if (second.Widget.Type == WidgetType.ScaleWidget)
                        {
                            // Comparing by Index keeps a widget from being tested against itself.
                            if ((second.Widget.Index != first.Index) && (first.Screen == second.Widget.Screen))
                            {
                                if (second.Widget.CollisionBounds.IntersectsWith(first.CollisionBounds))
                                {
                                    returnValue = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            
            return returnValue;
        }

        /// <summary>
        /// Handles a move only when the point has changed. Selected widgets get a hover notice,
        /// stopping at the first one preparing a resize, which is moved to the end of the selection
        /// and becomes the anchor. Without the left button nothing more happens. With it, each
        /// selected widget is dragged, other widgets preparing to resize get the point of their
        /// matching handle, any scale overlap is reverted, a single widget may snap, and the
        /// preview is redrawn.
        /// </summary>
        private void displayEditor_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_XPos != e.X || m_YPos != e.Y)
            {
                m_XPos = e.X;
                m_YPos = e.Y;

                if (m_selectedWidgets != null && m_selectedWidgets.Any())
                {
                    IResizableWidget selectedAnchorRW = null;
                    IResizableWidget tempRW = null;
                    bool prepareForResize = false;

                    // check if any of the currently selected widgets are preparing for an anchor resize
                    foreach (IWidget widget in m_selectedWidgets)
                    {
                        widget.WidgetHovered(this, new WidgetEventArgs(new Point(e.X, e.Y), m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                        tempRW = widget as IResizableWidget;
                        if (tempRW != null && tempRW.IsPreparingForResize && tempRW.IsSelected)
                        {
                            selectedAnchorRW = tempRW;
                            prepareForResize = true;
                            break;
                        } 
                    }

                    // recently selected anchor widget must be at the end of the list for the dragging and multiwidget resizing to work properly 
                    if (prepareForResize)
                    {
                        if (selectedAnchorRW != null)
                        {
                            MoveSelectedWidgetToEndOfList(selectedAnchorRW);
                        }
                    }

                    // drag
                    if (e.Button == MouseButtons.Left)
                    {
                        foreach (IWidget widget in m_selectedWidgets)
                        {
                            int adjustedX = e.X;
                            int adjustedY = e.Y;

                            if (prepareForResize)
                            {
                                tempRW = widget as IResizableWidget;
                                if (tempRW != null && selectedAnchorRW != null && (selectedAnchorRW != tempRW) && tempRW.IsPreparingForResize)
                                {
                                    // The other widgets' matching edges follow the cursor's offset
                                    // from the anchor's edge, and each of them is marked as
                                    // resizing.
                                    adjustedX = GetAdjustedXCoordinate(e.X, selectedAnchorRW, widget);
                                    adjustedY = GetAdjustedYCoordinate(e.Y, selectedAnchorRW, widget);
                                    tempRW.IsResizing = true;
                                }
                            }
                                
                            widget.WidgetDragged(this, new WidgetEventArgs(new Point(adjustedX, adjustedY), m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                        }
                    }
                    else
                    {
                        // Returns before Draw, so a plain hover repaints nothing here.
                        return;
                    }

                    CheckScaleWidgetCollision();
                    // Snapping applies only when exactly one widget is being dragged.
                    if (chkSnapToWidget.Checked && m_selectedWidgets.Count() == 1)
                    {
                        m_snapToWidgetCoordinator.SnapToWidgetPosition(m_selectedWidgets.First(), m_widgets, m_selectedScreen);
                    }

                    Draw();
                }
            }
        }

        /// <summary>
        /// Removing and then re-adding keeps the widget in the list once and puts it last.
        /// </summary>
        private void MoveSelectedWidgetToEndOfList(IResizableWidget widget)
        {
            m_selectedWidgets.Remove(widget);
            m_selectedWidgets.Add(widget);
        }

        /// <summary>
        /// Returns the Y that another widget's handle should move to. For top handles the two title
        /// bar terms cancel, giving curY − anchor.Position.Y + widget.Top: a cursor at 130 with
        /// anchor Position.Y 100 moves a widget with Top 200 to 230. Middle handles keep Y at
        /// widget.Top plus the title bar height. Bottom handles add the offset from the anchor's
        /// bottom (Position.Y + Height) to widget.Bottom.
        /// </summary>
        private int GetAdjustedYCoordinate(int curY, IResizableWidget selectedWidget, IWidget widget)
        {
            int returnY = curY;
        
            if  (selectedWidget.IsTopCenterResize() || selectedWidget.IsTopLeftResize() || selectedWidget.IsTopRightResize())
            {                                         
                returnY = curY - selectedWidget.Position.Y - DisplayRepository.GetInstance().TitleBarHeight + widget.Top + DisplayRepository.GetInstance().TitleBarHeight; 
            }
            else if (selectedWidget.IsMiddleLeftResize() || selectedWidget.IsMiddleRightResize())
            {                                     
                returnY = widget.Top + DisplayRepository.GetInstance().TitleBarHeight; 
            }
            else if (selectedWidget.IsBottomLeftResize() || selectedWidget.IsBottomCenterResize() || selectedWidget.IsBottomRightResize())
            {                                      
                returnY = curY - selectedWidget.Position.Y - selectedWidget.Height - DisplayRepository.GetInstance().TitleBarHeight + widget.Bottom + DisplayRepository.GetInstance().TitleBarHeight;                  
            }

            return returnY;
        }

        /// <summary>
        /// Returns X the same way. Center handles pin X at the widget's midpoint, left handles add
        /// the cursor's offset from the anchor's Position.X to widget.Left, and right handles add
        /// the offset from the anchor's right edge (Position.X + Width) to widget.Right. With
        /// anchor X 100 and Width 50, a cursor at 160 is 10 past the right edge, so a widget with
        /// Right 300 gets 310.
        /// </summary>
        private int GetAdjustedXCoordinate(int curX, IResizableWidget selectedWidget, IWidget widget)
        {
            int returnX = curX;
        
            if  (selectedWidget.IsTopCenterResize() || selectedWidget.IsBottomCenterResize())
            {   
                returnX = ((widget.Right - widget.Left) / 2)+ widget.Left; 
            }
            else if (selectedWidget.IsTopLeftResize() || selectedWidget.IsMiddleLeftResize() || selectedWidget.IsBottomLeftResize())
            {
                returnX = curX - selectedWidget.Position.X + widget.Left;            
            }
            else if (selectedWidget.IsTopRightResize() || selectedWidget.IsMiddleRightResize() || selectedWidget.IsBottomRightResize())
            {                       
                returnX = curX - selectedWidget.Position.X - selectedWidget.Width + widget.Right; 
            }

            return returnX;
        }

        /// <summary>
        /// In add mode, the click places a new widget instead of being passed on. Otherwise
        /// snapping ends before the event arguments are built, any scale overlap is reverted, and
        /// every widget gets the mouse-up; CheckScaleWidgetCollision always returns false, so that
        /// loop always runs. Clearing the last position makes the next move count as new.
        /// </summary>
        private void displayEditor_MouseUp(object sender, MouseEventArgs e)
        {
            if (IsAddWidgetMode)
            {
                AddNewWidgetAtCursorPosition(e);
            }
            else
            {
                m_snapToWidgetCoordinator.Deactivate();
                if (CheckScaleWidgetCollision())
                {
                    return;
                }

                foreach (object widget in m_widgets)
                {
                    ((WidgetData) widget).Widget.WidgetMouseUp(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
                }
            }

            m_XPos = -1;
            m_YPos = -1;

            Draw();
        }

        /// <summary>
        /// Places one widget of the palette's selected type at the click and leaves add mode. The
        /// click point is in picture box coordinates, so it is converted to screen coordinates, the
        /// form InsertNewWidget expects. The palette then returns to "No Selection".
        /// </summary>
        private void AddNewWidgetAtCursorPosition(MouseEventArgs e)
        {
            if (widgetList.SelectedItems.Count > 0)
            {
                IsAddWidgetMode = false;

                // unselect all widgets
                UnselectAllWidgets();

                Point point = displayEditor.PointToScreen(new Point(e.X, e.Y));

                var item = widgetList.SelectedItems[0];
                if (item != null)
                {
                    InsertNewWidget((WidgetType)item.Tag, new Point(point.X, point.Y));
                }
                widgetList.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// With one widget selected, the grid has already changed the live widget, which is then
        /// notified. With several selected, the grid edited a clone, and each selected widget
        /// receives the edited object plus a fresh clone of the first selected widget, which the
        /// grid left unchanged.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            object selectedObj = propertyGrid.SelectedObject;

            if (m_selectedWidgets != null && m_selectedWidgets.Count() > 0)
            {
                if (m_selectedWidgets.Count() == 1)
                {
                    m_selectedWidgets.First().WidgetPropertyChanged(this, new EventArgs());
                }
                else
                {
                    IWidget originalWidget = m_selectedWidgets.First().Clone() as IWidget;

                    foreach (IWidget widget in m_selectedWidgets)
                    {
                        widget.WidgetSharedPropertyChanged(this, propertyGrid.SelectedObject, originalWidget, new EventArgs());
                    }
                }
                LoadWidgets();
                Draw();
            }
        }

        /// <summary>
        /// While Control multi-select is on, the combo box is forced back to empty. Otherwise the
        /// combo choice becomes the only selection when nothing, or one other widget, was selected.
        /// Choosing the widget already selected changes nothing, and with several selected the
        /// combo is cleared and the selection kept. All Selected flags are cleared first and
        /// rebuilt by Draw.
        /// </summary>
        private void addedWidgetList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_multiSelectWidgets keeps the value from the last mouse-down until the next one.
            if (m_multiSelectWidgets)
            {
                addedWidgetList.SelectedIndex = -1;
                return;
            }
            UnselectAllWidgets();

            IWidget selectedWidget = addedWidgetList.SelectedItem as IWidget;

            if (selectedWidget == null)
            {
                return;
            }

            if (m_selectedWidgets.Count() == 0)
            {
                m_selectedWidgets.Add(selectedWidget);
                selectedWidget.Selected = true;
                SelectWidget(selectedWidget);
            }
            else if (m_selectedWidgets.Count() == 1)
            {
                if (m_selectedWidgets.First() != selectedWidget)
                {
                    m_selectedWidgets.Clear();
                    m_selectedWidgets.Add(selectedWidget);
                    selectedWidget.Selected = true;
                    SelectWidget(selectedWidget);
                }
            }
            else
            {
                addedWidgetList.SelectedIndex = -1;
            }

            Draw();
        }

        /// <summary>
        /// Switching screens clears the selection and stores the 1-based screen in the indicator's
        /// PreviousScreen, which LoadScreenList reads to restore it next time.
        /// </summary>
        private void screenList_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_selectedWidgets.Clear();
            m_selectedScreen = screenList.SelectedIndex + 1;
            m_indicator.PreviousScreen = m_selectedScreen;
            LoadWidgets();
            Draw();
        }

        /// <summary>
        /// A palette entry with a widget type turns on add mode and a cross cursor; "No Selection",
        /// or no entry at all, turns it off.
        /// </summary>
        private void widgetList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (widgetList.SelectedItems.Count > 0)
            {
                IsAddWidgetMode = widgetList.SelectedItems[0].Tag != null;
            }
            else
            {
                IsAddWidgetMode = false;
            }
            displayEditor.Cursor = IsAddWidgetMode ? Cursors.Cross : Cursors.Default;
        }

        /// <summary>
        /// Does nothing while loading. Switching to ON while any softkey widget exists asks first:
        /// OK removes the softkey widgets on every screen and stores ON. Cancel sets the list text
        /// back to OFF, which raises this handler again and stores OFF through the else branch. Any
        /// other change is stored directly, and the redraw shows or hides the default softkeys.
        /// </summary>
        private void displaySoftkeysList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isLoading || m_generalData == null)
            {
                return;
            }

            if (displaySoftkeysList.Text == ((SerialCommandList)m_generalData["DISPLAY.SOFTKEYS"]).ParameterList.GetHumanReadable("ON") && SoftKeyWidgetExists())
            {
                if (MessageBox.Show("At least one screen has a Softkey Widget that was created using the display editor. If you continue the Softkey Widget(s) created using the diplay editor will be removed.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    RemoveSoftkeyWidgets();
                    m_generalData["DISPLAY.SOFTKEYS"].Value = displaySoftkeysList.Text;
                }
                else
                {
                    displaySoftkeysList.Text = ((SerialCommandList)m_generalData["DISPLAY.SOFTKEYS"]).ParameterList.GetHumanReadable("OFF");
                }
            }
            else
            {
                m_generalData["DISPLAY.SOFTKEYS"].Value = displaySoftkeysList.Text;
            }

            Draw();
        }

        private IEnumerable<WidgetData> GetSoftkeyWidgets()
        {
            return m_widgets.Where(widget => widget.Widget.Type == WidgetType.SoftkeyWidget);
        }

        /// <summary>
        /// Collects clones of all softkey widgets before removing any, so the lazy query over
        /// m_widgets has finished before the collection changes. Removal is then done with the
        /// clone objects.
        /// </summary>
        private void RemoveSoftkeyWidgets()
        {
            List<IWidget> clonedList = new List<IWidget>();
            foreach (WidgetData destControl in GetSoftkeyWidgets())
            {
                IWidget newWidget = destControl.Widget.Clone() as IWidget;
                clonedList.Add(newWidget);
            }

            foreach (IWidget widget in clonedList)
            {
                m_widgets.Remove(widget);
            }
        }

        /// <summary>
        /// Looks across all screens, not just the current one.
        /// </summary>
        private bool SoftKeyWidgetExists()
        {
            return m_widgets.Any(widget => widget.Widget.Type == WidgetType.SoftkeyWidget);
        }

        /// <summary>
        /// Set by the palette selection and cleared after one widget is placed; MouseUp reads it to
        /// choose between placing and normal handling.
        /// </summary>
        private bool IsAddWidgetMode { get; set; }

        /// <summary>
        /// Lays out the designer controls. A left panel holds the screen combo, the widget palette
        /// and the property grid with its combo, and a splitter separates it from a tab control.
        /// The Screen Editor tab holds the 1280 by 800 picture box and the Snap To Widget check
        /// box. The Softkey Editor tab holds the available and selected lists, the arrow buttons,
        /// the user text box, the sample and the auto-populate list. Every event handler used above
        /// is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplayControl));
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.displayEditor = new PictureBox();
            this.chkSnapToWidget = new CheckBox();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.label41 = new Label();
            this.displaySoftkeysList = new ListBox();
            this.label30 = new Label();
            this.softkeySample = new Label();
            this.label28 = new Label();
            this.userDefinedSoftkeyText = new TextBox();
            this.label27 = new Label();
            this.downButton = new Button();
            this.upButton = new Button();
            this.removeButton = new Button();
            this.addButton = new Button();
            this.selectedSoftkeys = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.imageList3 = new ImageList(this.components);
            this.availableSoftkeys = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.imageList1 = new ImageList(this.components);
            this.panel2 = new Panel();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.splitter1 = new Splitter();
            this.panel3 = new Panel();
            this.lblTitle = new TileLabel();
            this.propertiesPanel = new Panel();
            this.propertyGrid = new PropertyGrid();
            this.addedWidgetList = new ComboBox();
            this.label2 = new Label();
            this.widgetsPanel = new Panel();
            this.widgetList = new ListView();
            this.label1 = new Label();
            this.screenPanel = new Panel();
            this.screenList = new ComboBox();
            this.panel1 = new Panel();
            this.m_imlParentToolbar = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.errorProvider1 = new ErrorProvider(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((ISupportInitialize)(this.displayEditor)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.propertiesPanel.SuspendLayout();
            this.widgetsPanel.SuspendLayout();
            this.screenPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.displayEditor);
            this.ultraTabPageControl1.Controls.Add(this.chkSnapToWidget);
            this.ultraTabPageControl1.Location = new Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new Size(1301, 858);
            // 
            // displayEditor
            // 
            this.displayEditor.Location = new Point(7, 6);
            this.displayEditor.Margin = new Padding(0);
            this.displayEditor.Name = "displayEditor";
            this.displayEditor.Size = new Size(1280, 800);
            this.displayEditor.TabIndex = 21;
            this.displayEditor.TabStop = false;
            this.displayEditor.DragDrop += new DragEventHandler(this.displayEditor_DragDrop);
            this.displayEditor.DragEnter += new DragEventHandler(this.displayEditor_DragEnter);
            this.displayEditor.DragOver += new DragEventHandler(this.displayEditor_DragOver);
            this.displayEditor.MouseDown += new MouseEventHandler(this.displayEditor_MouseDown);
            this.displayEditor.MouseMove += new MouseEventHandler(this.displayEditor_MouseMove);
            this.displayEditor.MouseUp += new MouseEventHandler(this.displayEditor_MouseUp);
            // 
            // chkSnapToWidget
            // 
            this.chkSnapToWidget.AutoSize = true;
            this.chkSnapToWidget.BackColor = Color.Transparent;
            this.chkSnapToWidget.Location = new Point(7, 809);
            this.chkSnapToWidget.Name = "chkSnapToWidget";
            this.chkSnapToWidget.Size = new Size(104, 17);
            this.chkSnapToWidget.TabIndex = 22;
            this.chkSnapToWidget.Text = "Snap To Widget";
            this.chkSnapToWidget.UseVisualStyleBackColor = false;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.label41);
            this.ultraTabPageControl2.Controls.Add(this.displaySoftkeysList);
            this.ultraTabPageControl2.Controls.Add(this.label30);
            this.ultraTabPageControl2.Controls.Add(this.softkeySample);
            this.ultraTabPageControl2.Controls.Add(this.label28);
            this.ultraTabPageControl2.Controls.Add(this.userDefinedSoftkeyText);
            this.ultraTabPageControl2.Controls.Add(this.label27);
            this.ultraTabPageControl2.Controls.Add(this.downButton);
            this.ultraTabPageControl2.Controls.Add(this.upButton);
            this.ultraTabPageControl2.Controls.Add(this.removeButton);
            this.ultraTabPageControl2.Controls.Add(this.addButton);
            this.ultraTabPageControl2.Controls.Add(this.selectedSoftkeys);
            this.ultraTabPageControl2.Controls.Add(this.availableSoftkeys);
            this.ultraTabPageControl2.Location = new Point(23, 1);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new Size(1301, 858);
            // 
            // label41
            // 
            this.label41.BackColor = Color.Transparent;
            this.label41.Location = new Point(17, 421);
            this.label41.Name = "label41";
            this.label41.Size = new Size(200, 16);
            this.label41.TabIndex = 33;
            this.label41.Text = "Auto Populate Softkeys";
            // 
            // displaySoftkeysList
            // 
            this.displaySoftkeysList.Location = new Point(17, 437);
            this.displaySoftkeysList.Name = "displaySoftkeysList";
            this.displaySoftkeysList.Size = new Size(200, 43);
            this.displaySoftkeysList.TabIndex = 34;
            this.displaySoftkeysList.SelectedIndexChanged += new EventHandler(this.displaySoftkeysList_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.BackColor = Color.Transparent;
            this.label30.Location = new Point(44, 302);
            this.label30.Name = "label30";
            this.label30.Size = new Size(184, 16);
            this.label30.TabIndex = 32;
            this.label30.Text = "Softkey Text";
            // 
            // softkeySample
            // 
            this.softkeySample.BackColor = Color.Transparent;
            this.softkeySample.Font = new Font("Arial Narrow", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.softkeySample.ImageIndex = 0;
            this.softkeySample.ImageList = this.imageList2;
            this.softkeySample.Location = new Point(316, 302);
            this.softkeySample.Name = "softkeySample";
            this.softkeySample.Size = new Size(64, 40);
            this.softkeySample.TabIndex = 31;
            this.softkeySample.TextAlign = ContentAlignment.MiddleCenter;
            this.softkeySample.UseMnemonic = false;
            // 
            // label28
            // 
            this.label28.BackColor = Color.Transparent;
            this.label28.Location = new Point(316, 286);
            this.label28.Name = "label28";
            this.label28.Size = new Size(64, 16);
            this.label28.TabIndex = 30;
            this.label28.Text = "Sample";
            this.label28.TextAlign = ContentAlignment.TopCenter;
            // 
            // userDefinedSoftkeyText
            // 
            this.userDefinedSoftkeyText.Location = new Point(44, 318);
            this.userDefinedSoftkeyText.Name = "userDefinedSoftkeyText";
            this.userDefinedSoftkeyText.Size = new Size(184, 20);
            this.userDefinedSoftkeyText.TabIndex = 28;
            this.userDefinedSoftkeyText.TextChanged += new EventHandler(this.userDefinedSoftkeyText_TextChanged);
            this.userDefinedSoftkeyText.Leave += new EventHandler(this.userDefinedSoftkeyText_Leave);
            // 
            // label27
            // 
            this.label27.BackColor = Color.Transparent;
            this.label27.ForeColor = SystemColors.Highlight;
            this.label27.Location = new Point(20, 262);
            this.label27.Name = "label27";
            this.label27.Size = new Size(184, 16);
            this.label27.TabIndex = 29;
            this.label27.Text = "User Defined Soft Keys";
            // 
            // downButton
            // 
            this.downButton.Font = new Font("Marlett", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(2)));
            this.downButton.Location = new Point(224, 150);
            this.downButton.Name = "downButton";
            this.downButton.Size = new Size(32, 24);
            this.downButton.TabIndex = 26;
            this.downButton.Text = "6";
            this.downButton.Click += new EventHandler(this.downButton_Click);
            // 
            // upButton
            // 
            this.upButton.Font = new Font("Marlett", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(2)));
            this.upButton.Location = new Point(224, 118);
            this.upButton.Name = "upButton";
            this.upButton.Size = new Size(32, 24);
            this.upButton.TabIndex = 25;
            this.upButton.Text = "5";
            this.upButton.Click += new EventHandler(this.upButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Font = new Font("Marlett", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(2)));
            this.removeButton.Location = new Point(224, 70);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(32, 24);
            this.removeButton.TabIndex = 24;
            this.removeButton.Text = "3";
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Font = new Font("Marlett", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(2)));
            this.addButton.Location = new Point(224, 38);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(32, 24);
            this.addButton.TabIndex = 23;
            this.addButton.Text = "4";
            this.addButton.Click += new EventHandler(this.addButton_Click);
            // 
            // selectedSoftkeys
            // 
            this.selectedSoftkeys.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader2});
            this.selectedSoftkeys.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.selectedSoftkeys.HideSelection = false;
            this.selectedSoftkeys.Location = new Point(276, 22);
            this.selectedSoftkeys.MultiSelect = false;
            this.selectedSoftkeys.Name = "selectedSoftkeys";
            this.selectedSoftkeys.Size = new Size(184, 208);
            this.selectedSoftkeys.SmallImageList = this.imageList3;
            this.selectedSoftkeys.TabIndex = 27;
            this.selectedSoftkeys.UseCompatibleStateImageBehavior = false;
            this.selectedSoftkeys.View = View.Details;
            this.selectedSoftkeys.SelectedIndexChanged += new EventHandler(this.selectedSoftkeys_SelectedIndexChanged);
            this.selectedSoftkeys.Click += new EventHandler(this.selectedSoftkeys_Click);
            this.selectedSoftkeys.DoubleClick += new EventHandler(this.selectedSoftkeys_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Selected Softkeys";
            this.columnHeader2.Width = 180;
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "");
            this.imageList3.Images.SetKeyName(1, "");
            this.imageList3.Images.SetKeyName(2, "");
            // 
            // availableSoftkeys
            // 
            this.availableSoftkeys.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
            this.availableSoftkeys.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.availableSoftkeys.HideSelection = false;
            this.availableSoftkeys.Location = new Point(20, 22);
            this.availableSoftkeys.MultiSelect = false;
            this.availableSoftkeys.Name = "availableSoftkeys";
            this.availableSoftkeys.Size = new Size(184, 208);
            this.availableSoftkeys.SmallImageList = this.imageList3;
            this.availableSoftkeys.TabIndex = 22;
            this.availableSoftkeys.UseCompatibleStateImageBehavior = false;
            this.availableSoftkeys.View = View.Details;
            this.availableSoftkeys.SelectedIndexChanged += new EventHandler(this.availableSoftkeys_SelectedIndexChanged);
            this.availableSoftkeys.Click += new EventHandler(this.availableSoftkeys_Click);
            this.availableSoftkeys.DoubleClick += new EventHandler(this.availableSoftkeys_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Available Softkeys";
            this.columnHeader1.Width = 180;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "control-delete.ico");
            this.imageList1.Images.SetKeyName(1, "control.ico");
            this.imageList1.Images.SetKeyName(2, "control_picture.ico");
            this.imageList1.Images.SetKeyName(3, "control_progress.ico");
            this.imageList1.Images.SetKeyName(4, "control_text_box.ico");
            this.imageList1.Images.SetKeyName(5, "symbols.ico");
            this.imageList1.Images.SetKeyName(6, "picture.png");
            this.imageList1.Images.SetKeyName(7, "Pointer_24.ico");
            this.imageList1.Images.SetKeyName(8, "chart.png");
            this.imageList1.Images.SetKeyName(9, "line_widget.ico");
            this.imageList1.Images.SetKeyName(10, "softkey_widget.ico");
            this.imageList1.Images.SetKeyName(11, "clone-screen.png");
            this.imageList1.Images.SetKeyName(12, "toggle-crosshair.png");
            this.imageList1.Images.SetKeyName(13, "resize_7_to_12.png");
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.ultraTabControl1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(205, 33);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1595, 903);
            this.panel2.TabIndex = 0;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Location = new Point(4, 4);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new Size(1327, 862);
            this.ultraTabControl1.TabIndex = 23;
            this.ultraTabControl1.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Screen Editor";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Softkey Editor";
            this.ultraTabControl1.Tabs.AddRange(new UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new Size(1301, 858);
            // 
            // splitter1
            // 
            this.splitter1.Location = new Point(200, 33);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(5, 903);
            this.splitter1.TabIndex = 22;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblTitle);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1800, 33);
            this.panel3.TabIndex = 19;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = SystemColors.ControlLightLight;
            this.lblTitle.Image = ((Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = ContentAlignment.MiddleRight;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(1800, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Display Editor";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // propertiesPanel
            // 
            this.propertiesPanel.BorderStyle = BorderStyle.Fixed3D;
            this.propertiesPanel.Controls.Add(this.propertyGrid);
            this.propertiesPanel.Controls.Add(this.addedWidgetList);
            this.propertiesPanel.Controls.Add(this.label2);
            this.propertiesPanel.Dock = DockStyle.Top;
            this.propertiesPanel.Location = new Point(0, 219);
            this.propertiesPanel.Name = "propertiesPanel";
            this.propertiesPanel.Padding = new Padding(0, 5, 0, 0);
            this.propertiesPanel.Size = new Size(200, 461);
            this.propertiesPanel.TabIndex = 20;
            // 
            // propertyGrid
            // 
            this.propertyGrid.CategoryForeColor = SystemColors.InactiveCaptionText;
            this.propertyGrid.Dock = DockStyle.Top;
            this.propertyGrid.LineColor = SystemColors.ButtonShadow;
            this.propertyGrid.Location = new Point(0, 45);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = PropertySort.Categorized;
            this.propertyGrid.Size = new Size(196, 406);
            this.propertyGrid.TabIndex = 1;
            this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // addedWidgetList
            // 
            this.addedWidgetList.Dock = DockStyle.Top;
            this.addedWidgetList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.addedWidgetList.FormattingEnabled = true;
            this.addedWidgetList.Location = new Point(0, 24);
            this.addedWidgetList.Name = "addedWidgetList";
            this.addedWidgetList.Size = new Size(196, 21);
            this.addedWidgetList.TabIndex = 0;
            this.addedWidgetList.SelectedIndexChanged += new EventHandler(this.addedWidgetList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = SystemColors.ButtonShadow;
            this.label2.Dock = DockStyle.Top;
            this.label2.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = SystemColors.Control;
            this.label2.Location = new Point(0, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(196, 19);
            this.label2.TabIndex = 16;
            this.label2.Text = "Properties";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // widgetsPanel
            // 
            this.widgetsPanel.BorderStyle = BorderStyle.Fixed3D;
            this.widgetsPanel.Controls.Add(this.widgetList);
            this.widgetsPanel.Controls.Add(this.label1);
            this.widgetsPanel.Dock = DockStyle.Top;
            this.widgetsPanel.Location = new Point(0, 29);
            this.widgetsPanel.Name = "widgetsPanel";
            this.widgetsPanel.Padding = new Padding(0, 0, 0, 5);
            this.widgetsPanel.Size = new Size(200, 190);
            this.widgetsPanel.TabIndex = 19;
            // 
            // widgetList
            // 
            this.widgetList.Dock = DockStyle.Top;
            this.widgetList.HideSelection = false;
            this.widgetList.LabelWrap = false;
            this.widgetList.Location = new Point(0, 19);
            this.widgetList.MultiSelect = false;
            this.widgetList.Name = "widgetList";
            this.widgetList.Size = new Size(196, 167);
            this.widgetList.SmallImageList = this.imageList1;
            this.widgetList.TabIndex = 0;
            this.widgetList.UseCompatibleStateImageBehavior = false;
            this.widgetList.View = View.SmallIcon;
            this.widgetList.ItemDrag += new ItemDragEventHandler(this.widgetList_ItemDrag);
            this.widgetList.SelectedIndexChanged += new EventHandler(this.widgetList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = SystemColors.ButtonShadow;
            this.label1.Dock = DockStyle.Top;
            this.label1.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = SystemColors.Control;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(196, 19);
            this.label1.TabIndex = 15;
            this.label1.Text = "Widget Collection";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // screenPanel
            // 
            this.screenPanel.BorderStyle = BorderStyle.Fixed3D;
            this.screenPanel.Controls.Add(this.screenList);
            this.screenPanel.Dock = DockStyle.Top;
            this.screenPanel.Location = new Point(0, 0);
            this.screenPanel.Name = "screenPanel";
            this.screenPanel.Size = new Size(200, 29);
            this.screenPanel.TabIndex = 19;
            // 
            // screenList
            // 
            this.screenList.Dock = DockStyle.Fill;
            this.screenList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.screenList.FormattingEnabled = true;
            this.screenList.Location = new Point(0, 0);
            this.screenList.Name = "screenList";
            this.screenList.Size = new Size(196, 21);
            this.screenList.TabIndex = 0;
            this.screenList.SelectedIndexChanged += new EventHandler(this.screenList_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propertiesPanel);
            this.panel1.Controls.Add(this.widgetsPanel);
            this.panel1.Controls.Add(this.screenPanel);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(200, 903);
            this.panel1.TabIndex = 19;
            // 
            // m_imlParentToolbar
            // 
            this.m_imlParentToolbar.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imlParentToolbar.ImageStream")));
            this.m_imlParentToolbar.TransparentColor = Color.Transparent;
            this.m_imlParentToolbar.Images.SetKeyName(0, "delete.ico");
            this.m_imlParentToolbar.Images.SetKeyName(1, "lock.ico");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = Color.Red;
            this.imageList2.Images.SetKeyName(0, "");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // DisplayControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "DisplayControl";
            this.Size = new Size(1800, 936);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((ISupportInitialize)(this.displayEditor)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.propertiesPanel.ResumeLayout(false);
            this.widgetsPanel.ResumeLayout(false);
            this.screenPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
