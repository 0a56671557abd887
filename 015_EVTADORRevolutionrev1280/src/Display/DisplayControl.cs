/*
 * Runs an interactive editor for the widget layout of an indicator's screens. It has a palette of
 * widget types, a screen chooser, a property grid and a picture box whose single bitmap is
 * repainted on every change. All edits act on the indicator's own widget collection, so adding,
 * moving, deleting or changing a widget changes that shared data directly. Mouse, drag and
 * keyboard handlers update the selected widget and then call Draw, which repaints everything for
 * the current screen. The selection lives in m_selectedWidget and is mirrored into the property
 * grid and the combo box of placed widgets. SendToIndicator pushes the collection to a device, and
 * an optional parent toolbar gets a delete button that Dispose removes again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Display.Widgets;
using IWidget = EVTADOR.Revolution.rev1280.Display.Widgets.IWidget;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.Display
{
    /// <summary>
    /// Implements the view, print, default-reload, clipboard and sync contracts of its host, and
    /// delegates printing, text view data and defaults to the widget collection.
    /// </summary>
    public class DisplayControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        /// <summary>
        /// Exists only when a parent toolbar was given. Dispose removes it from that toolbar again.
        /// </summary>
        private readonly ToolBarButton m_deleteButton;
        private readonly Indicator m_indicator;
        private readonly IParentToolbar m_parentToolbar;
        private readonly ToolBarButton m_seperatorButton;
        private readonly UiManager m_uiManager;
        /// <summary>
        /// The same collection object as the indicator's Widgets, not a copy. Every Add and Remove
        /// here changes the indicator's data.
        /// </summary>
        private readonly WidgetCollection m_widgets;
        /// <summary>
        /// Stays -1 when no toolbar was given or adding the image threw. In that case the delete
        /// button is shown without an image.
        /// </summary>
        private readonly Int32 m_imageIdxDelete = -1;
        /// <summary>
        /// A clone taken at Cut or Copy time. Later edits to the original do not reach it, and
        /// Paste reads only its Data string.
        /// </summary>
        private IWidget m_copiedWidget;
        /// <summary>
        /// The area where dragged widgets may be dropped: x 0 to 800, y 42 to 357. That is the band
        /// between the menu layer and the information layer drawn by DrawDisplayEditor.
        /// </summary>
        private Rectangle m_editorArea;
        private ImageList m_imlParentToolbar;
        /// <summary>
        /// One-based screen number, set from the screen combo box. Index 0 gives screen 1. Until
        /// that combo box first changes, the value is 0.
        /// </summary>
        private Int32 m_selectedScreen;
        /// <summary>
        /// The widget shown in the property grid and moved by keys and mouse drags. It is null when
        /// nothing is selected.
        /// </summary>
        private IWidget m_selectedWidget;
        private Boolean m_widgetsLocked;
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
        /// <summary>
        /// True while a palette item with a widget type is selected. A mouse-up on the editor then
        /// places a new widget instead of finishing a drag.
        /// </summary>
        private Boolean m_isWidgetAddMode;
        private CheckBox chkSnapToWidget;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order of the final calls matters. LoadDisplayEditor must create the bitmap before
        /// LoadScreenList sets SelectedIndex, because that raises screenList_SelectedIndexChanged,
        /// which calls Draw on displayEditor.Image.
        /// </summary>
        public DisplayControl(Indicator indicator, IParentToolbar parentToolbar)
        {
            InitializeComponent();

            m_indicator = indicator;
            m_widgets = indicator.Widgets;
            m_uiManager = new UiManager();

            // A null toolbar is allowed. No buttons are added and no click handler is attached,
            // and Dispose checks for the same null before cleaning up.
            if (parentToolbar != null)
            {
                m_parentToolbar = parentToolbar;

                m_seperatorButton = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
                m_parentToolbar.AddToolbarButton(m_seperatorButton);

                // load images
                try
                {
                    // A failure to add the image is only traced. The button is still created,
                    // without an image index.
                    m_imageIdxDelete = m_parentToolbar.AddImage(imageList1.Images[0], Color.Transparent);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                }

                // The parent raises this event for every toolbar button, including ones other
                // views own. ToolBarButtonClicked therefore filters on the Tag string.
                m_parentToolbar.ToolBarButtonClicked += ToolBarButtonClicked;

                m_deleteButton = new ToolBarButton
                {
                    Style = ToolBarButtonStyle.PushButton,
                    ToolTipText = Properties.Resources.DisplayControl_DisplayControl_Delete_Widget,
                    Tag = "DELETE"
                };

                if (m_imageIdxDelete != -1)
                {
                    m_deleteButton.ImageIndex = m_imageIdxDelete;
                }

                m_parentToolbar.AddToolbarButton(m_deleteButton);
            }

            m_widgetsLocked = false;

            LoadDisplayEditor();
            LoadScreenList();
            LoadWidgetList();

            Draw();
        }

        String IChildPrint.GetPrintData(IPrintController pc)
        {
            return m_widgets.GetPrintData(pc);
        }

        /// <summary>
        /// The Designer view removes and disposes the text box and shows panel2's other children
        /// again. Any other view hides those children and fills panel2 with a fresh
        /// read-only-looking text box. Because the text is read only when the box is created,
        /// switching between two non-Designer views keeps the old text.
        /// </summary>
        public void SetView(ChildViewType newView)
        {
            SuspendLayout();

            if (newView == ChildViewType.Designer)
            {
                // When already in Designer view there is no text box, so nothing changes.
                if (m_rtfTextView != null)
                {
                    m_rtfTextView.Visible = false;

                    panel2.Controls.Remove(m_rtfTextView);
                    m_rtfTextView.Dispose();

                    foreach (Control o in panel2.Controls)
                    {
                        o.Visible = true;
                    }          

                    m_rtfTextView = null;
                }
            }
            else
            {
                // Only builds the text view when it does not exist yet. Repeated calls in text
                // view therefore do not refresh the data.
                if (m_rtfTextView == null)
                {
                    m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D };

                    foreach (Control o in panel2.Controls)
                    {
                        o.Visible = false;
                    }

                    panel2.Controls.Add(m_rtfTextView);

                    // TextView
                    String data = m_indicator.Widgets.GetTextViewData();

                    m_rtfTextView.Text = data;
                    m_rtfTextView.BackColor = SystemColors.Window;
                    m_rtfTextView.Visible = true;
                }
            }

            ResumeLayout(true);
        }

        /// <summary>
        /// Clones first and then deletes. The copy survives even though the original leaves the
        /// collection.
        /// </summary>
        void IClipboard.Cut()
        {
            if (m_selectedWidget != null)
            {
                m_copiedWidget = m_selectedWidget.Clone() as IWidget;
                DeleteWidget();
            }
        }

        void IClipboard.Copy()
        {
            if (m_selectedWidget != null)
            {
                m_copiedWidget = m_selectedWidget.Clone() as IWidget;
            }
        }

        /// <summary>
        /// Each paste builds a brand new widget from the copied comma-separated Data with a fresh
        /// index. It places the widget 15 pixels right and down of where that data puts it.
        /// m_copiedWidget never changes, so pasting twice puts both copies at the same spot. For
        /// example, data at (100, 50) gives (115, 65) both times.
        /// </summary>
        void IClipboard.Paste()
        {
            if (m_copiedWidget != null)
            {
                var newWidget = WidgetFactory.Create(m_copiedWidget.Data.Split(','), m_widgets.GetNextAvailableWidgetIndex());
                newWidget.Left = newWidget.Left + 15;
                newWidget.Top = newWidget.Top + 15;

                m_widgets.Add(newWidget);
                addedWidgetList.Items.Add(newWidget);
                SelectWidget(newWidget);
                Draw();
            }
        }

        /// <summary>
        /// Does nothing, which matches CanUndo always reporting false.
        /// </summary>
        void IClipboard.Undo()
        {
        }

        Boolean IClipboard.CanCut
        {
            get { return m_selectedWidget != null; }
        }

        Boolean IClipboard.CanCopy
        {
            get { return m_selectedWidget != null; }
        }

        Boolean IClipboard.CanPaste
        {
            get { return m_copiedWidget != null; }
        }

        Boolean IClipboard.CanUndo
        {
            get { return false; }
        }

        void IReloadDefaults.ReloadDefaults()
        {
            m_widgets.ReloadDefaults();
        }

        /// <summary>
        /// Arrow keys nudge the selected widget by one pixel, and Delete removes it. The key is
        /// always passed on to base.ProcessCmdKey afterwards, so other handling still runs.
        /// </summary>
        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys go to the property grid, the text view, the combo boxes or the widget list
            // while one of them has focus, so arrows or Delete there do not move or delete the widget.
            if (!propertyGrid.ContainsFocus && m_rtfTextView == null && !addedWidgetList.Focused &&
                !screenList.Focused && !widgetList.Focused && m_selectedWidget != null)
            {
                switch (keyData)
                {
                    case Keys.Up:
                        // At Top 0 the Up key does not move the widget. The collision check and
                        // redraw still run.
                        if (m_selectedWidget.Top > 0)
                        {
                            m_selectedWidget.Top += -1;
                        }
                        // After each nudge, a scale widget that now overlaps another scale widget
                        // on the same screen is moved back to its previous position. The net
                        // effect is that the key press is refused.
                        if (IsScaleWidgetCollision(m_selectedWidget))
                        {
                            m_selectedWidget.RevertToPreviousPosition();
                        }
                        Draw();
                        break;

                    case Keys.Down:
                        // Downward movement stops once Top reaches 315. For example, Top 314 moves
                        // to 315, and further presses leave it there.
                        if (m_selectedWidget.Top < (315))
                        {
                            m_selectedWidget.Top += 1;
                        }
                        if (IsScaleWidgetCollision(m_selectedWidget))
                        {
                            m_selectedWidget.RevertToPreviousPosition();
                        }
                        Draw();
                        break;

                    case Keys.Left:
                        if (m_selectedWidget.Left > 0)
                        {
                            m_selectedWidget.Left += -1;
                        }
                        if (IsScaleWidgetCollision(m_selectedWidget))
                        {
                            m_selectedWidget.RevertToPreviousPosition();
                        }
                        Draw();
                        break;

                    case Keys.Right:
                        // Rightward movement stops once Left reaches 800, the bitmap width.
                        if (m_selectedWidget.Left < (800))
                        {
                            m_selectedWidget.Left += 1;
                        }
                        if (IsScaleWidgetCollision(m_selectedWidget))
                        {
                            m_selectedWidget.RevertToPreviousPosition();
                        }
                        Draw();
                        break;

                    case Keys.Delete:
                        DeleteWidget();
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void LoadDisplayEditor()
        {
            // The bitmap is sized from the picture box, 800 by 480 as laid out in
            // InitializeComponent. Draw paints into this image, so it must exist before the first
            // Draw.
            displayEditor.Image = new Bitmap(displayEditor.Size.Width, displayEditor.Size.Height);

            m_editorArea = new Rectangle(0, 42, 800, 315);

            displayEditor.AllowDrop = true;
        }

        /// <summary>
        /// Offers ten screens. Selecting index 0 raises screenList_SelectedIndexChanged, which sets
        /// m_selectedScreen to 1 and draws.
        /// </summary>
        private void LoadScreenList()
        {
            for (Int32 i = 0; i < 10; i++)
            {
                screenList.Items.Add(String.Format(Properties.Resources.DisplayControl_LoadScreenList_Screen__0_, i + 1));
            }
            screenList.SelectedIndex = 0;
        }

        /// <summary>
        /// Item 0, "No Selection", has a null Tag, which turns add mode off. Each other item's Tag
        /// holds the WidgetType that drag-drop and mouse-up cast and pass to InsertNewWidget. The
        /// image indices point into imageList1.
        /// </summary>
        private void LoadWidgetList()
        {
            widgetList.Items.Add(new ListViewItem("No Selection", 7)
            {
                Tag = null
            });
            widgetList.Items.Add(new ListViewItem(Properties.Resources.DisplayControl_LoadWidgetList_Scale_Widget, 1) { Tag = WidgetType.ScaleWidget });
            widgetList.Items.Add(new ListViewItem(Properties.Resources.DisplayControl_LoadWidgetList_Bitmap_Widget, 2) { Tag = WidgetType.BitmapWidget });
            widgetList.Items.Add(new ListViewItem(Properties.Resources.DisplayControl_LoadWidgetList_Bargraph_Widget, 3) { Tag = WidgetType.BargraphWidget });
            widgetList.Items.Add(new ListViewItem(Properties.Resources.DisplayControl_LoadWidgetList_Label_Widget, 4) { Tag = WidgetType.LabelWidget });
            widgetList.Items.Add(new ListViewItem(Properties.Resources.DisplayControl_LoadWidgetList_Symbol_Widget, 5) { Tag = WidgetType.SymbolWidget });
            widgetList.Items.Add(new ListViewItem(Properties.Resources.DisplayControl_LoadWidgetList_Image_Widget, 6) { Tag = WidgetType.ImageWidget });
        }

        /// <summary>
        /// Rebuilds the combo box from the widgets on the current screen only. It then restores the
        /// selection, or clears it when nothing is selected. Changing the selection here can raise
        /// addedWidgetList_SelectedIndexChanged.
        /// </summary>
        private void LoadWidgets()
        {
            addedWidgetList.Items.Clear();

            foreach (var widget in m_widgets.Where(widget => widget.Widget.Screen == m_selectedScreen))
            {
                addedWidgetList.Items.Add(widget.Widget);
            }

            if (m_selectedWidget != null)
            {
                addedWidgetList.SelectedItem = m_selectedWidget;
            }
            else
            {
                addedWidgetList.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Turns a screen point into this control's client coordinates, shifted by the offsets of
        /// panel2 and the picture box. For example, take a control whose screen origin is (100,
        /// 50), with panel2 at (205, 33) and the picture box at (3, 3). The point (400, 200)
        /// becomes (192, 164) before PointToClient and (92, 114) after it.
        /// </summary>
        private Point GetLocationByPoint(Point p)
        {
            return PointToClient(new Point(p.X - (panel2.Left + displayEditor.Left),
                                           p.Y - (panel2.Top + displayEditor.Top)));
        }

        private Point GetLocationByCoordinates(Int32 x, Int32 y)
        {
            return GetLocationByPoint(new Point(x, y));
        }

        /// <summary>
        /// Repaints the whole bitmap in a fixed order: transparent clear, white work area, dot
        /// grid, widgets of the current screen, selection outline, the fixed display frame, then
        /// snap guides. Later layers cover earlier ones.
        /// </summary>
        private void Draw()
        {
            using (Graphics g = Graphics.FromImage(displayEditor.Image))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.HighSpeed;

                // Color.Empty has zero alpha, so the cleared bitmap is fully transparent until the
                // white fill below.
                g.Clear(Color.Empty);

                // draw the editor area
                var editableArea = new Rectangle(0, 42, 800, 410);
                using (var bgBrush = new SolidBrush(Color.White)) // Because of the alpha.
                {
                    g.FillRectangle(bgBrush, editableArea);
                }

                using (var dotBrush = new SolidBrush(Color.Gray))
                {
                    // Dots sit on a 10-pixel grid. x runs 9, 19 … 799, giving 80 columns. y starts
                    // at 42 + 10 - 1 = 51 and runs while below the rectangle's Height of 410, so
                    // 51 … 401, giving 36 rows.
                    for (Int32 x = 9; x < editableArea.Width; x += 10)
                    {
                        for (Int32 y = editableArea.Top + 10 - 1; y < editableArea.Height; y += 10)
                        {
                            g.FillEllipse(dotBrush, x, y, 2, 2);
                        }
                    }
                }

                // Takes a snapshot list so the collection is enumerated once and then filtered
                // twice.
                List<WidgetData> widgets = m_widgets.ToList();

                foreach (var widget in widgets.Where(widget => widget.Widget.Screen == m_selectedScreen && widget.Widget.Type != WidgetType.ScaleWidget))
                {
                    widget.Widget.Draw(g);
                }

                // Scale widgets are drawn after all other widget types, so they appear on top of
                // them.
                foreach (var widget in widgets.Where(widget => widget.Widget.Screen == m_selectedScreen && widget.Widget.Type == WidgetType.ScaleWidget))
                {
                    widget.Widget.Draw(g);
                }

                var selectableWidget = m_selectedWidget as ISelectableWidget;
                selectableWidget?.DrawSelection(g);

                // The frame is drawn after the widgets. Any widget part that reaches into the
                // menu, information or input layers is painted over.
                DrawDisplayEditor(g);

                if (chkSnapToWidget.Checked)
                    m_uiManager.DrawSnapToWidget(g);
            }
            // The bitmap was changed in place, so the picture box must be refreshed to show it.
            // The grid is refreshed so that position changes from dragging appear in it.
            displayEditor.Refresh();

            propertyGrid.Refresh();
        }

        /// <summary>
        /// Focusing the picture box matters for keyboard moves. ProcessCmdKey ignores arrow keys
        /// while the palette, either combo box or the property grid has focus.
        /// </summary>
        private void SelectWidget(IWidget widget)
        {
            widgetList.ResetCursor();
            propertyGrid.ResetCursor();

            displayEditor.Focus();
            m_selectedWidget = widget;
            propertyGrid.SelectedObject = m_selectedWidget;
            // Setting the combo box selection can raise addedWidgetList_SelectedIndexChanged,
            // which calls back into this method. The second pass finds the same item already
            // selected.
            addedWidgetList.SelectedItem = widget;
        }

        /// <summary>
        /// Paints the fixed frame over the 800 by 480 bitmap. It draws a semi-transparent menu band
        /// over y 0 to 42, a white information area over y 357 to 480 and an input band over y 410
        /// to 480 on top of it. It adds outline icons, the current date and time, two prompt and
        /// two error lines from resources, and five soft-key boxes. The first argument of each
        /// FromArgb is the alpha.
        /// </summary>
        private static void DrawDisplayEditor(Graphics graphics)
        {
            using (SolidBrush menuLayerBrush = new SolidBrush(Color.FromArgb(150, 243, 0, 46)))
            {
                using (SolidBrush menuTextBrush = new SolidBrush(Color.FromArgb(200, 255, 255, 255)))
                {
                    using (SolidBrush inputLayerBrush = new SolidBrush(Color.FromArgb(150, 207, 205, 205)))
                    {
                        using (SolidBrush promptTextBrush = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
                        {
                            // menu layer
                            graphics.FillRectangle(menuLayerBrush, 0, 0, 800, 42);

                            // information layer
                            graphics.FillRectangle(Brushes.White, 0, 357, 800, 123);

                            // input layer
                            graphics.FillRectangle(inputLayerBrush, 0, 410, 800, 70);

                            // navigation keys
                            using (Pen menuTextPen = new Pen(menuTextBrush, 2))
                            {
                                graphics.DrawRectangle(menuTextPen, 4, 4, 52, 32);
                                graphics.DrawLine(menuTextPen, 23, 15, 37, 15);
                                graphics.DrawLine(menuTextPen, 23, 19, 37, 19);
                                graphics.DrawLine(menuTextPen, 23, 23, 37, 23);
                            }

                            // date and time
                            using (Font menuTextFont = new Font("Droid Sans", 12))
                            {
                                // The date and time come from the clock at each redraw, so they
                                // only change when something triggers Draw.
                                graphics.DrawString(DateTime.Now.ToString("yyyy/MM/dd"), menuTextFont, menuTextBrush, 518, 11);
                                graphics.DrawString(DateTime.Now.ToShortTimeString(), menuTextFont, menuTextBrush, 398, 11);
                            }

                            // enterprise network indicator
                            using (Pen menuTextPen = new Pen(menuTextBrush, 2))
                            {
                                graphics.DrawRectangle(menuTextPen, 642, 4, 52, 32);
                                graphics.DrawRectangle(menuTextPen, 698, 4, 52, 32);
                                graphics.DrawRectangle(menuTextPen, 764, 10, 22, 22);

                                // The same pen is reused for the two vertical arrows, widened to 5
                                // pixels with an arrowhead at the end point. The first line is
                                // drawn upward and the second downward.
                                menuTextPen.EndCap = LineCap.ArrowAnchor;
                                menuTextPen.Width = 5;
                                graphics.DrawLine(menuTextPen, 668, 27, 668, 12);
                                graphics.DrawLine(menuTextPen, 724, 12, 724, 27);
                            }

                            // user prompt lines
                            using (Pen pendingInputPen = new Pen(promptTextBrush, 2))
                            {
                                StringFormat stringFormat = new StringFormat
                                {
                                    Alignment = StringAlignment.Near,
                                    LineAlignment = StringAlignment.Near
                                };

                                // A divider across the top of the information area is drawn in two
                                // parts with a gap at x 514 to 520. The gap separates the prompt
                                // column, 504 wide, from the error column, 270 wide.
                                graphics.DrawLine(pendingInputPen, 10, 358, 514, 358);
                                graphics.DrawLine(pendingInputPen, 520, 358, 790, 358);

                                Rectangle user_prompt = new Rectangle(10, 360, 504, 26);
                                Rectangle user_prompt_2 = new Rectangle(10, 388, 504, 26);
                                Rectangle prompt_error = new Rectangle(520, 360, 270, 26);
                                Rectangle prompt_error_2 = new Rectangle(520, 388, 270, 26);

                                using (Font userPromptFont = new Font("Droid Sans", 12))
                                {
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_User_Prompt_Line_1, userPromptFont, promptTextBrush, user_prompt, stringFormat);
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_User_Prompt_Line_2, userPromptFont, promptTextBrush, user_prompt_2, stringFormat);
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Error_Message_1, userPromptFont, promptTextBrush, prompt_error, stringFormat);
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Error_Message_2, userPromptFont, promptTextBrush, prompt_error_2, stringFormat);
                                }
                            }

                            // soft keys
                            using (Pen pendingInputPen = new Pen(promptTextBrush, 2))
                            {
                                StringFormat stringFormat = new StringFormat
                                {
                                    Alignment = StringAlignment.Center,
                                    LineAlignment = StringAlignment.Center
                                };

                                // The soft keys are each 141 by 40, at x = 14 + 155·n for n from 0
                                // to 4. That gives 14, 169, 324, 479 and 634, and the last box
                                // ends at 775.
                                Rectangle softkey01 = new Rectangle(14, 424, 141, 40);
                                graphics.DrawRectangle(pendingInputPen, softkey01);

                                Rectangle softkey02 = new Rectangle(169, 424, 141, 40);
                                graphics.DrawRectangle(pendingInputPen, softkey02);

                                Rectangle softkey03 = new Rectangle(324, 424, 141, 40);
                                graphics.DrawRectangle(pendingInputPen, softkey03);

                                Rectangle softkey04 = new Rectangle(479, 424, 141, 40);
                                graphics.DrawRectangle(pendingInputPen, softkey04);

                                Rectangle softkey05 = new Rectangle(634, 424, 141, 40);
                                graphics.DrawRectangle(pendingInputPen, softkey05);

                                using (Font softkeyTextFont = new Font("Droid Sans", 12))
                                {
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey1, softkeyTextFont, promptTextBrush, softkey01, stringFormat);
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey2, softkeyTextFont, promptTextBrush, softkey02, stringFormat);
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey3, softkeyTextFont, promptTextBrush, softkey03, stringFormat);
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey4, softkeyTextFont, promptTextBrush, softkey04, stringFormat);
                                    graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey5, softkeyTextFont, promptTextBrush, softkey05, stringFormat);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selection from both the collection and the combo box, then clears the grid
        /// and redraws. It does nothing when no widget is selected.
        /// </summary>
        private void DeleteWidget()
        {
            if (m_selectedWidget != null)
            {
                m_widgets.Remove(m_selectedWidget);
                addedWidgetList.Items.Remove(m_selectedWidget);
                m_selectedWidget = null;
                propertyGrid.SelectedObject = null;
                Draw();
            }
        }

        /// <summary>
        /// Only the "DELETE" and "LOCK" tags are handled. Clicks on buttons with any other tag fall
        /// through unchanged.
        /// </summary>
        private void ToolBarButtonClicked(Object sender, ToolBarButtonClickedEventArgs e)
        {
            if (String.CompareOrdinal(e.button.Tag.ToString(), "DELETE") == 0)
            {
                DeleteWidget();
            }
            else if (String.CompareOrdinal(e.button.Tag.ToString(), "LOCK") == 0)
            {
                m_widgetsLocked = !m_widgetsLocked; // Toggle lock mode
            }
        }

        /// <summary>
        /// Starts a drag that carries the palette's ListViewItem. displayEditor_DragDrop reads it
        /// back by that type.
        /// </summary>
        private void widgetList_ItemDrag(Object sender, ItemDragEventArgs e)
        {
            var selectedListItem = (ListViewItem)e.Item;
            DoDragDrop(selectedListItem, DragDropEffects.Copy);
        }

        private void displayEditor_DragEnter(Object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Bitmap))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Every selectable widget is deselected first, so the inserted widget ends up as the only
        /// one selected. Resetting the palette to item 0 also turns add mode off through
        /// widgetList_SelectedIndexChanged.
        /// </summary>
        private void displayEditor_DragDrop(Object sender, DragEventArgs e)
        {
            foreach (var widget in m_widgets.Cast<WidgetData>().Select(widget => widget.Widget).OfType<ISelectableWidget>())
            {
                widget.Selected = false;
            }

            var dragDropListItem = e.Data.GetData(typeof (ListViewItem)) as ListViewItem;
            // Dropping "No Selection", which has a null Tag, or data that is not a ListViewItem
            // adds nothing, but still redraws.
            if (dragDropListItem != null && dragDropListItem.Tag != null)
            {
                InsertNewWidget((WidgetType)dragDropListItem.Tag, new Point(e.X, e.Y));
            }
            widgetList.Items[0].Selected = true;

            Draw();
        }

        /// <summary>
        /// Expects a screen point, like a drag event's X and Y. It moves the point up by the
        /// 42-pixel menu band and converts it with GetLocationByCoordinates. The new widget goes on
        /// the current screen with the next free index and becomes the selection.
        /// </summary>
        private void InsertNewWidget( WidgetType newWidgetType, Point location)
        {
            var newWidget = WidgetFactory.Create(newWidgetType, m_widgets.GetNextAvailableWidgetIndex(), m_selectedScreen, 
                                            GetLocationByCoordinates(location.X, location.Y - 42));

            m_widgets.Add(newWidget);
            addedWidgetList.Items.Add(newWidget);
            SelectWidget(newWidget);
        }
        /// <summary>
        /// Allows a copy only while the converted pointer position lies inside m_editorArea.
        /// Outside that area the drop cursor shows as refused.
        /// </summary>
        private void displayEditor_DragOver(Object sender, DragEventArgs e)
        {
            e.Effect = m_editorArea.Contains(GetLocationByCoordinates(e.X, e.Y)) 
                ? DragDropEffects.Copy
                : DragDropEffects.None;
        }

        /// <summary>
        /// Passes the click to every widget, newest first, so each can decide whether it was hit.
        /// The first widget that reports itself selected becomes the selection, and any later hits
        /// are deselected again. A selected resizable widget that is preparing for a resize keeps
        /// the click, so no other widget gets selected.
        /// </summary>
        private void displayEditor_MouseDown(Object sender, MouseEventArgs e)
        {
            m_uiManager.IsMouseUp = false;

            Boolean preventSelectOtherWidget = false;

            var currentSelectedWidget = m_selectedWidget as IResizableWidget;
            if (currentSelectedWidget != null)
            {
                currentSelectedWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen));

                if (currentSelectedWidget.IsPreparingForResize)
                {
                    preventSelectOtherWidget = true;
                }
            }

            // select the widget
            var widgets = m_widgets.Cast<WidgetData>().ToList();
            // Reversing makes the most recently added widget win when several overlap the click
            // point.
            widgets.Reverse();

            foreach (var o in widgets)
            {
                // if it's a selectable widget
                var widget = o.Widget;
                var resizableWidget = widget as IResizableWidget;
                if (resizableWidget != null)
                {
                    resizableWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen));

                    if (resizableWidget.Selected)
                    {
                        if (!preventSelectOtherWidget)
                        {
                            SelectWidget(resizableWidget);
                            preventSelectOtherWidget = true;
                        }
                        else
                            resizableWidget.Selected = false;
                    }
                }
                else
                {
                    var selectableWidget = widget as ISelectableWidget;
                    if (selectableWidget != null)
                    {
                        selectableWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen));

                        if (selectableWidget.Selected)
                        {
                            if (!preventSelectOtherWidget)
                            {
                                SelectWidget(widget);
                                preventSelectOtherWidget = true;
                            }
                            else
                                selectableWidget.Selected = false;
                        }
                    }
                    else
                    {
                        // Widgets that cannot be selected are still told about the click, but
                        // cannot take the selection.
                        widget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen));
                    }
                }
            }

            // clicked on nothing?  deselect the widget
            if (!preventSelectOtherWidget)
            {
                m_selectedWidget = null;
                propertyGrid.SelectedObject = null;
            }

            // Rebuilding the combo box keeps its selection in step with the outcome of the click.
            LoadWidgets();

            Draw();
        }

        /// <summary>
        /// Only scale widgets are checked, and only against other scale widgets on the same screen
        /// with a different Index. Rectangles that merely share an edge do not count. For example,
        /// (0, 0, 10, 10) and (10, 0, 10, 10) do not collide, while (5, 5, 10, 10) overlaps the
        /// first.
        /// </summary>
        private Boolean IsScaleWidgetCollision(IWidget selectedWidget)
        {
            if (selectedWidget.Type == WidgetType.ScaleWidget)
            {
                foreach (var t in m_widgets)
                {
                    if (t.Widget.Type == WidgetType.ScaleWidget && t.Widget.Index != selectedWidget.Index && selectedWidget.Screen == t.Widget.Screen)
                    {
                        if (t.Widget.CollisionBounds.IntersectsWith(m_selectedWidget.CollisionBounds))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Hover feedback goes to the selected widget on every move. Dragging happens only while
        /// the left button is held, and is followed by the collision revert, an optional snap and a
        /// redraw.
        /// </summary>
        private void displayEditor_MouseMove(Object sender, MouseEventArgs e)
        {
            if (m_selectedWidget == null)
            {
                return;
            }

            m_selectedWidget.WidgetHovered(this, new WidgetEventArgs(new Point(e.X, e.Y), m_selectedScreen));

            if (e.Button != MouseButtons.Left)
            {
                // left mouse button is NOT pressed
                return;
            }
            m_selectedWidget.WidgetDragged(this, new WidgetEventArgs(new Point(e.X, e.Y), m_selectedScreen));

            // The revert undoes this single drag step, so a scale widget stops at the last
            // position before it would overlap.
            if (IsScaleWidgetCollision(m_selectedWidget))
            {
                m_selectedWidget.RevertToPreviousPosition();
            }

            if (chkSnapToWidget.Checked)
                    m_uiManager.CheckSnapToWidget(m_selectedWidget, m_widgets);
            
            Draw();
        }

        /// <summary>
        /// In add mode a click places a new widget of the palette's type at the mouse position.
        /// Otherwise the release ends snapping and any drag, and every widget is told about the
        /// mouse-up.
        /// </summary>
        private void displayEditor_MouseUp(Object sender, MouseEventArgs e)
        {
            if (m_isWidgetAddMode)
            {
                if (widgetList.SelectedItems.Count > 0)
                {
                    m_isWidgetAddMode = false;

                    foreach (var widget in m_widgets.Cast<WidgetData>().Select(widget => widget.Widget).OfType<ISelectableWidget>()
                    )
                    {
                        widget.Selected = false;
                    }

                    // The event position is relative to the picture box. It is converted to screen
                    // coordinates because InsertNewWidget expects the same form as drag-drop
                    // coordinates.
                    var newPoint = displayEditor.PointToScreen(new Point(e.X, e.Y));

                    var newWidget = widgetList.SelectedItems[0];

                    if (newWidget != null)
                    {
                        InsertNewWidget((WidgetType) newWidget.Tag, new Point(newPoint.X, newPoint.Y));
                    }

                    // Resetting to "No Selection" leaves add mode, so each palette click places
                    // exactly one widget.
                    widgetList.Items[0].Selected = true;
                }
            }
            
            else
            {
                m_uiManager.IsSnappingLeft = false;
                m_uiManager.IsSnappingRight = false;
                m_uiManager.IsSnappingTop = false;
                m_uiManager.IsSnappingBottom = false;

                m_uiManager.IsMouseUp = true;

                // On a colliding release the selected widget is moved back, and the method returns
                // before any widget gets WidgetMouseUp and before Draw runs.
                if (m_selectedWidget != null && IsScaleWidgetCollision(m_selectedWidget))
                {
                    m_selectedWidget.RevertToPreviousPosition();
                    return;
                }

                foreach (WidgetData widget in m_widgets)
                {
                    widget.Widget.WidgetMouseUp(this, new WidgetEventArgs(e.Location, m_selectedScreen));
                }
            }
            Draw();
        }

        /// <summary>
        /// The widget is told about the change first, then the combo box is rebuilt so a changed
        /// display text shows there, and the editor is redrawn.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(Object s, PropertyValueChangedEventArgs e)
        {
            if (m_selectedWidget != null)
            {
                m_selectedWidget.WidgetPropertyChanged(this, new EventArgs());
                LoadWidgets();
                Draw();
            }
        }

        /// <summary>
        /// Clears the Selected flag on every selectable widget before marking the chosen one. An
        /// empty or non-selectable choice therefore leaves nothing selected and skips the redraw.
        /// </summary>
        private void addedWidgetList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            foreach (var t in m_widgets)
            {
                var selectableWidget = t.Widget as ISelectableWidget;
                if (selectableWidget != null)
                    selectableWidget.Selected = false;
            }

            var widget = addedWidgetList.SelectedItem as ISelectableWidget;
            if (widget == null)
            {
                return;
            }

            widget.Selected = true;
            SelectWidget(widget);

            Draw();
        }

        /// <summary>
        /// Changing screens drops the selection and shows only that screen's widgets. For example,
        /// index 2 becomes screen 3.
        /// </summary>
        private void screenList_SelectedIndexChanged(Object sender, EventArgs e)
        {
            m_selectedWidget = null;
            m_selectedScreen = screenList.SelectedIndex + 1;
            LoadWidgets();
            Draw();
        }

        /// <summary>
        /// If the first command fails, nothing else is sent and false is returned. Otherwise every
        /// widget sends itself, and the result of the closing command becomes the return value.
        /// Only an exception from that closing command is caught here: it is traced, reported in a
        /// message box, and false is returned.
        /// </summary>
        public Boolean SendToIndicator(IIndicatorComm indicatorComm)
        {
            if (indicatorComm.SendCommand("WDGT.CLR", 0, 10000, 5, System.Text.Encoding.UTF8))
            {
                foreach (var t in m_widgets)
                {
                    // The predicate passed to each widget returns false for every input.
                    t.SendToIndicator(indicatorComm,s => false);
                }

                try
                {
                    var success = indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, System.Text.Encoding.UTF8);
                    return success;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                    MessageBox.Show(Properties.Resources.DigIoControl_ToIndicator_An_error_occurred_when_attempting_to_communicate_with_the_device__Check_the_connection_and_try_again_, Application.ProductName);
                }
            }

            return false;
        }

        public Boolean GetFromIndicator(IIndicatorComm indicatorComm)
        {
            return false;
        }

        /// <summary>
        /// Add mode is on only while the palette selection has a widget type. The cross cursor on
        /// the editor shows that a click will place a widget.
        /// </summary>
        private void widgetList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (widgetList.SelectedItems.Count > 0)
            {
                m_isWidgetAddMode = widgetList.SelectedItems[0].Tag != null;
            }
            else
            {
                m_isWidgetAddMode = false;
            }
            displayEditor.Cursor = m_isWidgetAddMode ? Cursors.Cross : Cursors.Default;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkSnapToWidget = new System.Windows.Forms.CheckBox();
            this.displayEditor = new System.Windows.Forms.PictureBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.propertiesPanel = new System.Windows.Forms.Panel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.addedWidgetList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.widgetsPanel = new System.Windows.Forms.Panel();
            this.widgetList = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.screenPanel = new System.Windows.Forms.Panel();
            this.screenList = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayEditor)).BeginInit();
            this.panel3.SuspendLayout();
            this.propertiesPanel.SuspendLayout();
            this.widgetsPanel.SuspendLayout();
            this.screenPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "control-delete.ico");
            this.imageList1.Images.SetKeyName(1, "control.ico");
            this.imageList1.Images.SetKeyName(2, "control_picture.ico");
            this.imageList1.Images.SetKeyName(3, "control_progress.ico");
            this.imageList1.Images.SetKeyName(4, "control_text_box.ico");
            this.imageList1.Images.SetKeyName(5, "symbols.ico");
            this.imageList1.Images.SetKeyName(6, "picture.png");
            this.imageList1.Images.SetKeyName(7, "Pointer_24.ico");
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.chkSnapToWidget);
            this.panel2.Controls.Add(this.displayEditor);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(205, 33);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(874, 527);
            this.panel2.TabIndex = 0;
            // 
            // chkSnapToWidget
            // 
            this.chkSnapToWidget.AutoSize = true;
            this.chkSnapToWidget.Location = new System.Drawing.Point(5, 490);
            this.chkSnapToWidget.Name = "chkSnapToWidget";
            this.chkSnapToWidget.Size = new System.Drawing.Size(104, 17);
            this.chkSnapToWidget.TabIndex = 22;
            this.chkSnapToWidget.Text = "Snap To Widget";
            this.chkSnapToWidget.UseVisualStyleBackColor = true;
            // 
            // displayEditor
            // 
            this.displayEditor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.displayEditor.Location = new System.Drawing.Point(3, 3);
            this.displayEditor.Name = "displayEditor";
            this.displayEditor.Size = new System.Drawing.Size(800, 480);
            this.displayEditor.TabIndex = 21;
            this.displayEditor.TabStop = false;
            this.displayEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.displayEditor_DragDrop);
            this.displayEditor.DragEnter += new System.Windows.Forms.DragEventHandler(this.displayEditor_DragEnter);
            this.displayEditor.DragOver += new System.Windows.Forms.DragEventHandler(this.displayEditor_DragOver);
            this.displayEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.displayEditor_MouseDown);
            this.displayEditor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.displayEditor_MouseMove);
            this.displayEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.displayEditor_MouseUp);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 33);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 527);
            this.splitter1.TabIndex = 22;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblTitle);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1079, 33);
            this.panel3.TabIndex = 19;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1079, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Display Editor";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // propertiesPanel
            // 
            this.propertiesPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.propertiesPanel.Controls.Add(this.propertyGrid);
            this.propertiesPanel.Controls.Add(this.addedWidgetList);
            this.propertiesPanel.Controls.Add(this.label2);
            this.propertiesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertiesPanel.Location = new System.Drawing.Point(0, 219);
            this.propertiesPanel.Name = "propertiesPanel";
            this.propertiesPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.propertiesPanel.Size = new System.Drawing.Size(200, 461);
            this.propertiesPanel.TabIndex = 20;
            // 
            // propertyGrid
            // 
            this.propertyGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ButtonShadow;
            this.propertyGrid.Location = new System.Drawing.Point(0, 45);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid.Size = new System.Drawing.Size(196, 406);
            this.propertyGrid.TabIndex = 1;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // addedWidgetList
            // 
            this.addedWidgetList.Dock = System.Windows.Forms.DockStyle.Top;
            this.addedWidgetList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.addedWidgetList.FormattingEnabled = true;
            this.addedWidgetList.Location = new System.Drawing.Point(0, 24);
            this.addedWidgetList.Name = "addedWidgetList";
            this.addedWidgetList.Size = new System.Drawing.Size(196, 21);
            this.addedWidgetList.TabIndex = 0;
            this.addedWidgetList.SelectedIndexChanged += new System.EventHandler(this.addedWidgetList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(0, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(196, 19);
            this.label2.TabIndex = 16;
            this.label2.Text = "Properties";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // widgetsPanel
            // 
            this.widgetsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.widgetsPanel.Controls.Add(this.widgetList);
            this.widgetsPanel.Controls.Add(this.label1);
            this.widgetsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.widgetsPanel.Location = new System.Drawing.Point(0, 29);
            this.widgetsPanel.Name = "widgetsPanel";
            this.widgetsPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.widgetsPanel.Size = new System.Drawing.Size(200, 190);
            this.widgetsPanel.TabIndex = 19;
            // 
            // widgetList
            // 
            this.widgetList.Dock = System.Windows.Forms.DockStyle.Top;
            this.widgetList.HideSelection = false;
            this.widgetList.LabelWrap = false;
            this.widgetList.Location = new System.Drawing.Point(0, 19);
            this.widgetList.MultiSelect = false;
            this.widgetList.Name = "widgetList";
            this.widgetList.Size = new System.Drawing.Size(196, 167);
            this.widgetList.SmallImageList = this.imageList1;
            this.widgetList.TabIndex = 0;
            this.widgetList.UseCompatibleStateImageBehavior = false;
            this.widgetList.View = System.Windows.Forms.View.SmallIcon;
            this.widgetList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.widgetList_ItemDrag);
            this.widgetList.SelectedIndexChanged += new System.EventHandler(this.widgetList_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 19);
            this.label1.TabIndex = 15;
            this.label1.Text = "Widget Collection";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // screenPanel
            // 
            this.screenPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.screenPanel.Controls.Add(this.screenList);
            this.screenPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.screenPanel.Location = new System.Drawing.Point(0, 0);
            this.screenPanel.Name = "screenPanel";
            this.screenPanel.Size = new System.Drawing.Size(200, 29);
            this.screenPanel.TabIndex = 19;
            // 
            // screenList
            // 
            this.screenList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.screenList.FormattingEnabled = true;
            this.screenList.Location = new System.Drawing.Point(0, 0);
            this.screenList.Name = "screenList";
            this.screenList.Size = new System.Drawing.Size(196, 21);
            this.screenList.TabIndex = 0;
            this.screenList.SelectedIndexChanged += new System.EventHandler(this.screenList_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propertiesPanel);
            this.panel1.Controls.Add(this.widgetsPanel);
            this.panel1.Controls.Add(this.screenPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 527);
            this.panel1.TabIndex = 19;
            // 
            // m_imlParentToolbar
            // 
            this.m_imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imlParentToolbar.ImageStream")));
            this.m_imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imlParentToolbar.Images.SetKeyName(0, "delete.ico");
            this.m_imlParentToolbar.Images.SetKeyName(1, "lock.ico");
            // 
            // DisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "DisplayControl";
            this.Size = new System.Drawing.Size(1079, 560);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayEditor)).EndInit();
            this.panel3.ResumeLayout(false);
            this.propertiesPanel.ResumeLayout(false);
            this.widgetsPanel.ResumeLayout(false);
            this.screenPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Detaches from the parent toolbar first, so it no longer handles its clicks. It then
        /// removes its two buttons and its image, ignoring any error. Finally it clears the
        /// Selected flag of the current widget, because the widget stays in the indicator's
        /// collection after this control is gone.
        /// </summary>
        protected override void Dispose(Boolean disposing)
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
                        m_parentToolbar.RemoveImage(m_imageIdxDelete);
                    }
                    catch
                    {
                    }
                }

                components?.Dispose();

                var widget = m_selectedWidget as ISelectableWidget;
                if (widget != null) widget.Selected = false;
            }

            base.Dispose(disposing);
        }
    }
}
