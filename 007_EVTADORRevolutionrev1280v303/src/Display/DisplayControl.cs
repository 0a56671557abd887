/*
 * Edits the widget layout of a seven-inch indicator display and its softkey list, draws a preview
 * of the result, and sends both to the device. The constructor points the display repository at
 * the seven-inch size, adds toolbar buttons, fills the screen, widget-type and softkey lists, and
 * then paints the canvas. Widget edits from the mouse, drag-drop, arrow keys, property grid and
 * paste change the shared widget collection and end in Draw, which repaints an off-screen bitmap
 * held by the PictureBox. Softkey edits go straight into the general data settings.
 * m_selectedScreen and m_selectedWidget carry the current screen and selection between handlers,
 * and m_isLoading stops change handlers from writing back values that the code itself is loading.
 */
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;
using EVTADOR.Revolution.rev1280.v308.General;
using EVTADOR.Revolution.rev1280.v308.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Plasmoid.Extensions;

namespace EVTADOR.Revolution.rev1280.v308.Display.SevenInch
{
	/// <summary>
	/// The host works with this control through its interfaces to switch views, print, use the
	/// clipboard, reload defaults and sync with the device.
	/// </summary>
	public class DisplayControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
	{
		/// <summary>
		/// Image indexes into imageList3, which both softkey list views share. An item's ImageIndex
		/// also records its kind: user-defined, blank or standard. The add, load and text handlers
		/// branch on it.
		/// </summary>
		private const int STANDARD_SOFTKEY = 0;
		private const int USER_DEFINED_SOFTKEY = 1;
		private const int BLANK_SOFTKEY = 2;
		/// <summary>
		/// The screen list has 99 entries. Screen numbers are 1-based, so list index 0 is screen 1.
		/// </summary>
		private const int MAX_SCREENS = 99;

		/// <summary>
		/// Holds the softkey slot commands, the user-defined softkey texts and the DISPLAY.SOFTKEYS
		/// setting.
		/// </summary>
		private readonly Revolution.rev1280.v308.General.GeneralData m_generalData;
		private readonly Indicator m_indicator;
		private readonly SnapToWidgetCoordinator m_snapToWidgetCoordinator;
		/// <summary>
		/// Taken from indicator.Widgets once in the constructor. Adds, removes and moves made here
		/// act on that collection.
		/// </summary>
		private readonly WidgetCollection m_widgets;
		/// <summary>
		/// Clone kept for Paste. Paste builds a new widget from this clone's command output, so the
		/// clone itself never moves or changes index.
		/// </summary>
		private IWidget m_copiedWidget;
		private ToolBarButton m_deleteButton;
		/// <summary>
		/// Area that accepts drag-overs: 800 wide and 384 high, starting at y 42 just under the
		/// drawn title bar.
		/// </summary>
		private Rectangle m_editorArea;
		private ImageList m_imlParentToolbar;
		/// <summary>
		/// Stays -1 when the toolbar image could not be added, and the delete button is then left
		/// without an image.
		/// </summary>
		private int m_imageIdxDelete = -1;
		/// <summary>
		/// True while code fills controls, so their change handlers skip writing the value back
		/// into general data.
		/// </summary>
		private bool m_isLoading;
		private IParentToolbar m_parentToolbar;
		/// <summary>
		/// 1-based number of the screen being edited. Widgets are filtered, drawn and created on
		/// this screen.
		/// </summary>
		private int m_selectedScreen;
		private IWidget m_selectedWidget;
		private ToolBarButton m_seperatorButton;
		private bool m_widgetsLocked;
		private PictureBox displayEditor;
		private ImageList imageList1;
		private Label label1;
		private Label label2;
		internal TileLabel lblTitle;
		/// <summary>
		/// Non-null only while the text view is shown. ProcessCmdKey uses this to leave keys to the
		/// text box.
		/// </summary>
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
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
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

		public DisplayControl(Indicator indicator, IParentToolbar parentToolbar, Form parent)
		{
			InitializeComponent();
			// Sets the shared repository's display size before any widget is drawn.
			DisplayRepository.GetInstance().Display = DisplayRepository.DisplaySize.Display7Inch;
			m_indicator = indicator;
			m_generalData = indicator.GeneralFeatures;
			m_widgets = indicator.Widgets;
			m_snapToWidgetCoordinator = new SnapToWidgetCoordinator();

			// The order matters. LoadDisplayEditor must create the bitmap before LoadScreenList,
			// because selecting screen 1 raises screenList_SelectedIndexChanged, which calls Draw.
			// The available softkeys must load before the selected ones, which remove used keys
			// from that list. LoadLists must fill the list before LoadData looks up the current
			// value in it.
			AddToolbarButtons(parentToolbar);
			LoadDisplayEditor();
			LoadScreenList();
			LoadWidgetList();
			LoadAvailableSoftkeys();
			LoadSelectedSoftkeys();
			LoadLists();
			LoadData();
			Draw();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Printing is handed to the widget collection.
			return m_widgets.GetPrintData(pc);
		}

		/// <summary>
		/// Sends the clear command first. Only if that succeeds does it send every widget, then the
		/// softkeys, then the commit command. The method returns the commit command's result, and
		/// false in every other case.
		/// </summary>
		public bool SendToIndicator(IIndicatorComm indicatorComm)
		{
			if (indicatorComm.SendCommand("WDGT.CLR", 0, 10000, 5, Encoding.UTF8))
			{
				foreach (WidgetData widget in m_widgets)
				{
					// The per-widget and softkey send results are not collected. Only the final
					// commit decides the return value.
					widget.SendToIndicator(indicatorComm, s => false);
				}

				m_generalData.SoftKeys.SendToIndicator(indicatorComm, null);

				try
				{
					return indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);
				}
				catch (Exception ex)
				{
					// A failure of the commit call is traced and reported to the user, and control
					// falls through to return false.
					System.Diagnostics.Trace.WriteLine(ex);
					MessageBox.Show(Resources.DigIoControl_ToIndicator_An_error_occurred_when_attempting_to_communicate_with_the_device__Check_the_connection_and_try_again_, Application.ProductName);
				}
			}

			return false;
		}

		public bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			return false;
		}

		public void SetView(ChildViewType newView)
		{
			// Layout is suspended while children are hidden or shown and the text box is added or
			// removed, then laid out once.
			SuspendLayout();

			// Only ControllerGraphics shows the graphical editor. Any other view type shows the
			// text view.
			if (newView == ChildViewType.ControllerGraphics)
				ShowControlView();
			else
				ShowTextView();

			ResumeLayout(true);
		}

		void IClipboard.Cut()
		{
			if (m_selectedWidget != null)
			{
				// The clone is taken before DeleteWidget, which clears m_selectedWidget.
				m_copiedWidget = m_selectedWidget.Clone() as IWidget;
				DeleteWidget();
			}
		}

		void IClipboard.Copy()
		{
			if (m_selectedWidget != null)
				m_copiedWidget = m_selectedWidget.Clone() as IWidget;
		}

		void IClipboard.Paste()
		{
			if (m_copiedWidget != null)
			{
				// Rebuilds the widget from its comma-separated command output and gives it the
				// next free index, so the paste never shares an index with the copy. Example: a
				// copy at Left 100, Top 50 is pasted at 115, 65. Every later paste from the same
				// copy also lands at 115, 65, because the stored copy is never moved.
				var pastedWidget = WidgetFactory.Create(m_copiedWidget.WidgetCommandOutput.Split(','), m_widgets.GetNextAvailableWidgetIndex());
				pastedWidget.Left = pastedWidget.Left + 15;
				pastedWidget.Top = pastedWidget.Top + 15;
				// The paste goes to the current screen, so a widget copied on one screen can be
				// pasted onto another.
				pastedWidget.Screen = m_selectedScreen;
				m_widgets.Add(pastedWidget);
				addedWidgetList.Items.Add(pastedWidget);

				SelectWidget(pastedWidget);
				Draw();
			}
		}

		void IClipboard.Undo()
		{
		}

		bool IClipboard.CanCut
		{
			get { return m_selectedWidget != null; }
		}

		bool IClipboard.CanCopy
		{
			get { return m_selectedWidget != null; }
		}

		bool IClipboard.CanPaste
		{
			get { return m_copiedWidget != null; }
		}

		bool IClipboard.CanUndo
		{
			get { return false; }
		}

		void IReloadDefaults.ReloadDefaults()
		{
			((IReloadDefaults)m_widgets).ReloadDefaults();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// While the property grid, the text view or the softkey page has focus, Delete and the
			// arrow keys are left to it, so editing there does not delete or move the widget.
			if (!propertyGrid.ContainsFocus && m_rtfTextView == null && !ultraTabPageControl2.ContainsFocus)
			{
				if (m_selectedWidget != null)
				{
					if (keyData == Keys.Delete)
					{
						DeleteWidget();
					}
					else if (keyData == Keys.Up)
					{
						// Each arrow key moves the selected widget by one pixel. Returning true
						// keeps the key from also moving focus.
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
			}
			// Arrow keys that move a widget are consumed above. The base call runs for every
			// other key, so Delete is not marked as consumed.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void AddToolbarButtons(IParentToolbar parentToolbar)
		{
			// With no toolbar nothing is added, and m_parentToolbar stays null, which Dispose
			// checks before removing anything.
			if (parentToolbar != null)
			{
				m_parentToolbar = parentToolbar;
				m_seperatorButton = new ToolBarButton {Style = ToolBarButtonStyle.Separator};
				m_parentToolbar.AddToolbarButton(m_seperatorButton);
				try
				{
					// The image is registered with the parent toolbar's own image list. A failure
					// is traced and leaves the delete button without an image.
					m_imageIdxDelete = m_parentToolbar.AddImage(imageList1.Images[0], Color.Transparent);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex);
				}
				// Dispose removes this handler again together with the two buttons.
				m_parentToolbar.ToolBarButtonClicked += ToolBarButtonClicked;

				// ToolBarButtonClicked recognizes this button only by its "DELETE" tag.
				m_deleteButton = new ToolBarButton
									{
										Style = ToolBarButtonStyle.PushButton,
										ToolTipText = Resources.DisplayControl_DisplayControl_Delete_Widget,
										Tag = "DELETE"
									};
				if (m_imageIdxDelete != -1)
					m_deleteButton.ImageIndex = m_imageIdxDelete;
				m_parentToolbar.AddToolbarButton(m_deleteButton);

			}
		}

        private void ShowControlView()
        {
            // The text box is disposed, not just hidden. It is set to null last, because
            // ProcessCmdKey treats a non-null text view as meaning the text view is showing.
            if (m_rtfTextView != null)
            {
                m_rtfTextView.Visible = false;
                panel2.Controls.Remove(m_rtfTextView);
                m_rtfTextView.Dispose();

                //Show Parent Panel
                foreach (Control control in panel2.Controls)
                {
                    control.Visible = true;
                }
                m_rtfTextView = null;
            }
        }

        private void ShowTextView()
        {
            // The text is a snapshot taken when the view opens. This control never reads the box's
            // text back, so nothing typed there reaches the widgets.
            if (m_rtfTextView == null)
            {
                m_rtfTextView = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D };

                //Hide Parent Panel
                foreach (Control control in panel2.Controls)
                {
                    control.Visible = false;
                }

                panel2.Controls.Add(m_rtfTextView);
                var textViewData = m_indicator.Widgets.GetTextViewData();
                m_rtfTextView.Text = textViewData;
                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
        }

		private void LoadAvailableSoftkeys()
		{
			// The choice list of slot SK.OP#1 serves as the catalog of all softkey choices. Each
			// readable name is mapped to its machine string, which decides the item's kind.
			var humanReadableMachineReadableTextList = ((SerialCommandList)m_generalData.SoftKeys["SK.OP#1"]).ParameterList;

			availableSoftkeys.BeginUpdate();
			try
			{
				availableSoftkeys.Items.Clear();
				foreach (var humanReadableString in humanReadableMachineReadableTextList.HumanReadableArray)
				{
					// Choices whose machine string starts with NONE are never listed.
					if (!humanReadableMachineReadableTextList.GetMachineReadable(humanReadableString).StartsWith("NONE"))
					{
						var newSoftkey = new SoftKeyListViewItem(humanReadableString);
						if (humanReadableMachineReadableTextList.GetMachineReadable(humanReadableString).StartsWith("SKUD"))
						{
							newSoftkey.ImageIndex = USER_DEFINED_SOFTKEY;
							// User-defined keys keep the machine string after its first four
							// characters as the Tag. Example: "SKUD3" gives Tag "3", which
							// LoadUserDefinedText uses to read the setting "SKT.TEXT#3".
							newSoftkey.Tag = humanReadableMachineReadableTextList.GetMachineReadable(humanReadableString).Substring(4);
						}
						else if (humanReadableMachineReadableTextList.GetMachineReadable(humanReadableString).StartsWith("BLANK"))
						{
							newSoftkey.ImageIndex = BLANK_SOFTKEY;
						}
						else
						{
							newSoftkey.ImageIndex = STANDARD_SOFTKEY;
						}
						availableSoftkeys.Items.Add(newSoftkey);
					}
				}
			}
			finally
			{
				// EndUpdate runs in finally, so a failure while loading still leaves the list able
				// to repaint.
				availableSoftkeys.EndUpdate();
			}
		}

		private void RemoveFromAvailableList(string itemText)
		{
			SoftKeyListViewItem itemToRemove = null;
			// The blank entry is never removed, so it stays available for any number of blank
			// slots.
			if (string.Compare(itemText, "[Blank Entry]", StringComparison.OrdinalIgnoreCase) != 0)
			{
				// Names are matched ignoring case. The loop stops at the first match, so only one
				// item is removed.
				foreach (SoftKeyListViewItem item in availableSoftkeys.Items.Cast<SoftKeyListViewItem>().Where(item => string.Compare(itemText, item.Text, StringComparison.OrdinalIgnoreCase) == 0))
				{
					itemToRemove = item;
					break;
				}

				if (itemToRemove != null)
				{
					availableSoftkeys.Items.Remove(itemToRemove);
				}
			}
		}

		/// <summary>
		/// Rebuilds the selected list from slots SK.OP#1 to SK.OP#32 in order. Missing slots, empty
		/// values and NONE values are skipped. Each kept slot becomes an item that carries its
		/// SerialCommand, which remove and reorder use later. Standard and user-defined keys are
		/// taken off the available list so each shows in one list only. Blank entries stay
		/// available.
		/// </summary>
		private void LoadSelectedSoftkeys()
		{
			selectedSoftkeys.BeginUpdate();

			try
			{
				selectedSoftkeys.Items.Clear();
				var humanReadableMachineReadableTextList = ((SerialCommandList)m_generalData.SoftKeys["SK.OP#1"]).ParameterList;

				for (int index = 0; index < 32; index++)
				{
					// Slot names are 1-based. Loop index 0 builds "SK.OP#1" and index 31 builds
					// "SK.OP#32".
					string commandNameString = String.Format("{0}{1}", "SK.OP#", index + 1);
					var softKeyCommand = (SerialCommandList)m_generalData.SoftKeys[commandNameString];

					if (softKeyCommand != null)
					{
						var softKeyHumanReadableString = softKeyCommand.ToString();
						// The slot's readable value is translated with the SK.OP#1 catalog, the
						// same list the available softkeys came from.
						var softKeyMachineReadableString = humanReadableMachineReadableTextList.
							GetMachineReadable(softKeyHumanReadableString);

						if (!String.IsNullOrEmpty(softKeyMachineReadableString) &&
							!softKeyMachineReadableString.StartsWith("NONE", StringComparison.Ordinal))
						{
							var newSoftkey = new SoftKeyListViewItem(softKeyHumanReadableString)
							{
								SerialCommand = softKeyCommand
							};

							if (softKeyMachineReadableString.StartsWith("SKUD", StringComparison.Ordinal))
							{
								newSoftkey.ImageIndex = USER_DEFINED_SOFTKEY;
								newSoftkey.Tag = humanReadableMachineReadableTextList.GetMachineReadable(
									softKeyHumanReadableString).Substring(4);
								RemoveFromAvailableList(softKeyHumanReadableString);
							}
							else if (softKeyMachineReadableString.StartsWith("BLANK", StringComparison.Ordinal))
							{
								newSoftkey.ImageIndex = BLANK_SOFTKEY;
							}
							else
							{
								newSoftkey.ImageIndex = STANDARD_SOFTKEY;
								RemoveFromAvailableList(softKeyHumanReadableString);
							}
							selectedSoftkeys.Items.Add(newSoftkey);
						}
					}
				}
			}
			finally
			{
				selectedSoftkeys.EndUpdate();
			}
		}

		private void LoadUserDefinedText(SoftKeyListViewItem item)
		{
			// m_isLoading keeps userDefinedSoftkeyText_TextChanged from writing the loaded text
			// back into the setting.
			m_isLoading = true;

			if (item.ImageIndex == USER_DEFINED_SOFTKEY)
			{
				userDefinedSoftkeyText.Enabled = true;
				userDefinedSoftkeyText.Text =
					m_generalData.SoftKeys["SKT.TEXT#" + item.Tag?.ToString()].ToString();
				// The text box's Tag names the SKT.TEXT# setting that later edits and the Leave
				// handler use. A null Tag makes both ignore the box.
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

		private void availableSoftkeys_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (availableSoftkeys.SelectedItems.Count > 0)
			{
				LoadUserDefinedText((SoftKeyListViewItem)availableSoftkeys.SelectedItems[0]);
			}
		}

		private void availableSoftkeys_Click(object sender, EventArgs e)
		{
			// Clicking an item that is already selected raises no selection change. This handler
			// reloads the text in that case.
			if (availableSoftkeys.SelectedItems.Count > 0)
			{
				LoadUserDefinedText((SoftKeyListViewItem)availableSoftkeys.SelectedItems[0]);
			}
		}

		private void availableSoftkeys_DoubleClick(object sender, EventArgs e)
		{
			// A double click adds the item through the same path as the add button.
			if (availableSoftkeys.SelectedItems.Count > 0)
			{
				addButton_Click(null, EventArgs.Empty);
			}
		}

		private void selectedSoftkeys_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (selectedSoftkeys.SelectedItems.Count > 0)
			{
				// Up is disabled on the first row and down on the last. Example: with three items,
				// selecting index 2 disables down.
				upButton.Enabled = selectedSoftkeys.SelectedItems[0].Index != 0;
				downButton.Enabled = (selectedSoftkeys.SelectedItems[0].Index != (selectedSoftkeys.Items.Count - 1));
				LoadUserDefinedText((SoftKeyListViewItem)selectedSoftkeys.SelectedItems[0]);
			}
		}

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
				upButton.Enabled = selectedSoftkeys.SelectedItems[0].Index != 0;
				downButton.Enabled = (selectedSoftkeys.SelectedItems[0].Index != (selectedSoftkeys.Items.Count - 1));
				LoadUserDefinedText((SoftKeyListViewItem)selectedSoftkeys.SelectedItems[0]);
			}
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			// At most 32 selected softkeys are allowed, one for each SK.OP# slot.
			if ((availableSoftkeys.SelectedItems.Count > 0) && (selectedSoftkeys.Items.Count < 32))
			{
				var itemToAdd = (SoftKeyListViewItem)availableSoftkeys.SelectedItems[0];

				SoftKeyListViewItem addedItem;
				if (itemToAdd.ImageIndex == BLANK_SOFTKEY)
				{
					// A blank entry is cloned so the original stays in the available list. Any
					// other item moves from one list to the other.
					var newSoftkey = (SoftKeyListViewItem)itemToAdd.Clone();
					selectedSoftkeys.Items.Add(newSoftkey);
					addedItem = newSoftkey;
				}
				else
				{
					availableSoftkeys.Items.Remove(itemToAdd);
					selectedSoftkeys.Items.Add(itemToAdd);
					addedItem = itemToAdd;
				}
				// AddSoftkey is given the entry's text, and its returned command is stored on the
				// item so remove and reorder can reach the slot.
				addedItem.SerialCommand = m_generalData.SoftKeys.AddSoftkey(itemToAdd.Text);
			}
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			if (selectedSoftkeys.SelectedItems.Count > 0)
			{
				var itemToRemove = (SoftKeyListViewItem)selectedSoftkeys.SelectedItems[0];
				if (itemToRemove.SerialCommand != null)
				{
					// After the slot is removed from general data, both lists are rebuilt from it.
					// The available list must come first so LoadSelectedSoftkeys can take used
					// keys off it again, and the removed key returns to the available list.
					m_generalData.SoftKeys.RemoveSoftkey(itemToRemove.SerialCommand);
					LoadAvailableSoftkeys();
					LoadSelectedSoftkeys();
				}
			}
		}

		private void upButton_Click(object sender, EventArgs e)
		{
			if (selectedSoftkeys.SelectedItems.Count > 0)
			{
				var itemToMoveUp = (SoftKeyListViewItem)selectedSoftkeys.SelectedItems[0];
				if ((itemToMoveUp.Index != 0) && (selectedSoftkeys.Items.Count >= 2))
				{
					var fromIndexPlusOne = ((itemToMoveUp.Index + 1));
					var toIndex = itemToMoveUp.Index;
					// Both arguments are list index plus one, matching the 1-based SK.OP#
					// numbering used in LoadSelectedSoftkeys. Example: moving row 2 up calls
					// SwapSoftKeys(3, 2).
					m_generalData.SoftKeys.SwapSoftKeys(fromIndexPlusOne, toIndex);
					// The two rows exchange their SerialCommand references, so each row position
					// keeps pointing at the slot command it held before the swap.
					var tempString = ((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveUp.Index]).SerialCommand;
					((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveUp.Index]).SerialCommand = ((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveUp.Index - 1]).SerialCommand;
					((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveUp.Index - 1]).SerialCommand = tempString;

					// The target position is read before Remove, because a removed item no longer
					// has a valid Index.
					int newPosition = itemToMoveUp.Index - 1;
					selectedSoftkeys.Items.Remove(itemToMoveUp);
					selectedSoftkeys.Items.Insert(newPosition, itemToMoveUp);
					// The moved item is selected again and scrolled into view, so repeated clicks
					// keep moving the same key.
					itemToMoveUp.Selected = true;
					selectedSoftkeys.EnsureVisible(itemToMoveUp.Index);
				}
			}
		}

		private void downButton_Click(object sender, EventArgs e)
		{
			if (selectedSoftkeys.SelectedItems.Count > 0)
			{
				var itemToMoveDown = (SoftKeyListViewItem)selectedSoftkeys.SelectedItems[0];
				if ((itemToMoveDown.Index != (selectedSoftkeys.Items.Count - 1))
						&& (selectedSoftkeys.Items.Count >= 2))
				{
					var fromIndexPlusOne = ((itemToMoveDown.Index + 1));
					var toIndexPlusOne = ((itemToMoveDown.Index + 2));
					m_generalData.SoftKeys.SwapSoftKeys(fromIndexPlusOne, toIndexPlusOne);
					var tempString = ((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveDown.Index]).SerialCommand;
					((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveDown.Index]).SerialCommand = ((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveDown.Index + 1]).SerialCommand;
					((SoftKeyListViewItem)selectedSoftkeys.Items[itemToMoveDown.Index + 1]).SerialCommand = tempString;

					int newPosition = itemToMoveDown.Index + 1;
					selectedSoftkeys.Items.Remove(itemToMoveDown);
					selectedSoftkeys.Items.Insert(newPosition, itemToMoveDown);
					itemToMoveDown.Selected = true;
					selectedSoftkeys.EnsureVisible(itemToMoveDown.Index);
				}
			}
		}

		private void userDefinedSoftkeyText_Leave(object sender, EventArgs e)
		{
			// Leaving the box rewrites it from the stored setting. Text that the setting rejected
			// in TextChanged is replaced by the last accepted value. m_isLoading keeps that
			// rewrite from being saved again.
			if (userDefinedSoftkeyText.Tag == null)
				return;

			if (m_generalData.SoftKeys == null)
				return;

			m_isLoading = true;

			softkeySample.Text = userDefinedSoftkeyText.Text =
				m_generalData.SoftKeys["SKT.TEXT#" + userDefinedSoftkeyText.Tag?.ToString()].ToString();

			m_isLoading = false;
		}

		private void userDefinedSoftkeyText_TextChanged(object sender, EventArgs e)
		{
			// The sample updates on every change, including text loaded by code, before the
			// loading check.
			softkeySample.Text = userDefinedSoftkeyText.Text;

			if (m_isLoading || userDefinedSoftkeyText.Tag == null)
				return;

			try
			{
				// The text is written into the setting named by the Tag. If the setter throws, its
				// message is shown beside the box; an empty string clears any earlier error.
				m_generalData.SoftKeys["SKT.TEXT#" + userDefinedSoftkeyText.Tag?.ToString()].Value = userDefinedSoftkeyText.Text;
				errorProvider1.SetError((Control)sender, "");
			}
			catch (Exception ex)
			{
				errorProvider1.SetError((Control)sender, ex.Message);
			}
		}

		private void HandleKeyRight()
		{
			// Left moves only while it is under 800. Example: 799 becomes 800, and at 800 the key
			// does nothing.
			if (m_selectedWidget.Left < 800)
				m_selectedWidget.Left += 1;

			// A move that makes one scale widget overlap another on the same screen is undone
			// right away.
			CheckScaleWidgetCollision();

			Draw();
		}

		private bool CheckScaleWidgetCollision()
		{
			// Returns true after reverting the selected widget when it overlaps another scale
			// widget. Mouse-up uses that result to stop early.
			if (m_selectedWidget != null && IsScaleWidgetCollision(m_selectedWidget))
			{
				m_selectedWidget.RevertToPreviousPosition();
				return true;
			}

			return false;
		}

		private void HandleKeyLeft()
		{
			if (m_selectedWidget.Left > 0)
				m_selectedWidget.Left += -1;

			CheckScaleWidgetCollision();

			Draw();
		}

		private void HandleKeyDown()
		{
			// Top moves only while under 384, the height of the editor area.
			if (m_selectedWidget.Top < 384)
				m_selectedWidget.Top += 1;

			CheckScaleWidgetCollision();

			Draw();
		}

		private void HandleKeyUp()
		{
			if (m_selectedWidget.Top > 0)
				m_selectedWidget.Top += -1;

			CheckScaleWidgetCollision();

			Draw();
		}

		private void LoadDisplayEditor()
		{
			// Draw paints into this bitmap, which is sized to the PictureBox once, when the editor
			// is loaded.
			displayEditor.Image = new Bitmap(displayEditor.Size.Width, displayEditor.Size.Height);
			m_editorArea = new Rectangle(0, 42, 800, 384);
			displayEditor.AllowDrop = true;
		}

		private void LoadScreenList()
		{
			for (int counter = 0; counter < MAX_SCREENS; counter++)
			{
				screenList.Items.Add(
					String.Format(Resources.DisplayControl_LoadScreenList_Screen__0_, counter + 1));
			}
			// Setting index 0 raises screenList_SelectedIndexChanged, which sets m_selectedScreen
			// to 1 and draws.
			screenList.SelectedIndex = 0;
		}

		private void LoadData()
		{
			m_isLoading = true;
			// Selects the entry whose text matches the current setting. With no match
			// FindStringExact returns -1 and nothing is selected. m_isLoading stops the handler
			// from writing the value straight back.
			displaySoftkeysList.SelectedIndex = displaySoftkeysList.FindStringExact(m_generalData["DISPLAY.SOFTKEYS"].ToString());
			m_isLoading = false;
		}

		private void LoadLists()
		{
			LoadList(displaySoftkeysList, (SerialCommandList)m_generalData["DISPLAY.SOFTKEYS"]);
		}

		/// <summary>
		/// Fills a ListBox or ComboBox with the command's readable choices. Any other ListControl
		/// throws.
		/// </summary>
		private static void LoadList(ListControl listControl, SerialCommandList command)
		{
			var lb = listControl as ListBox;
			if (lb != null)
			{
				lb.BeginUpdate();
				lb.Items.Clear();
				lb.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				lb.EndUpdate();
				return;
			}

			var cb = listControl as ComboBox;
			if (cb != null)
			{
				cb.BeginUpdate();
				cb.Items.Clear();
				cb.Items.AddRange(command.ParameterList.HumanReadableArray.OfType<object>().ToArray());
				cb.EndUpdate();
				return;
			}

			throw new ApplicationException("Control type must be a listbox or combobox");
		}

		private void LoadWidgetList()
		{
			// The first entry has a null Tag. Choosing it turns off add mode, and dropping it
			// creates nothing. Every other entry carries its WidgetType in the Tag. The number is
			// an image index into imageList1.
			widgetList.Items.Add(new ListViewItem("No Selection", 7) { Tag = null });
			widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Scale_Widget, 1) { Tag = WidgetType.ScaleWidget });
			widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Bitmap_Widget, 2) { Tag = WidgetType.BitmapWidget });
			widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Bargraph_Widget, 3) { Tag = WidgetType.BargraphWidget });
			widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Label_Widget, 4) { Tag = WidgetType.LabelWidget });
			widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Symbol_Widget, 5) { Tag = WidgetType.SymbolWidget });
			widgetList.Items.Add(new ListViewItem(Resources.DisplayControl_LoadWidgetList_Image_Widget, 6) { Tag = WidgetType.ImageWidget });
			widgetList.Items.Add(new ListViewItem("Chart Widget",8) { Tag = WidgetType.ChartWidget });
			widgetList.Items.Add(new ListViewItem("Line Widget", 9) { Tag = WidgetType.LineWidget });
			widgetList.Items.Add(new ListViewItem("Softkey Widget", 10) { Tag = WidgetType.SoftkeyWidget });
		}

		private void LoadWidgets()
		{
			// The combo lists only the widgets on the current screen and reselects the current
			// widget if there is one.
			addedWidgetList.Items.Clear();
			foreach (var widgetData in m_widgets.Where(widget => widget.Widget.Screen == m_selectedScreen))
			{
				addedWidgetList.Items.Add(widgetData.Widget);
			}

			if (m_selectedWidget != null)
				addedWidgetList.SelectedItem = m_selectedWidget;
			else
				addedWidgetList.SelectedIndex = -1;
		}

		private Point GetLocationByPoint(Point p)
		{
			// Converts a screen point, as drag events report it, into editor coordinates. It
			// subtracts the offsets of panel2 and the PictureBox, then converts to client
			// coordinates. Example: with the client origin at screen (100, 200), panel2 at (308,
			// 51) and the editor at (4, 5), screen point (500, 400) becomes (188, 344) and then
			// (88, 144).
			return
				PointToClient(new Point(p.X - (panel2.Left + displayEditor.Left),
														p.Y - (panel2.Top + displayEditor.Top)));
		}

		private Point GetLocationByCoordinates(int x, int y)
		{
			return GetLocationByPoint(new Point(x, y));
		}

		private void Draw()
		{
			// Layers are painted back to front: background, title bar, dot grid, status area,
			// widgets, snap guides, then default softkeys on top of everything.
			using (var graphics = Graphics.FromImage(displayEditor.Image))
			{
				graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				graphics.SmoothingMode = SmoothingMode.HighSpeed;

				graphics.Clear(DisplayConstants.EditorBackground);

				DrawTitleBar(graphics);
				DrawClientAreaGrid(graphics);
				DrawStatusArea(graphics);

				DrawWidgets(graphics);
				DrawSnapIndicators(graphics);
				DrawSoftkeysIfEnabled(graphics);
			}
			// The PictureBox is refreshed to show the new bitmap. The property grid is refreshed
			// so that positions changed by dragging or keys show there.
			displayEditor.Refresh();
			propertyGrid.Refresh();
		}

		private void DrawSoftkeysIfEnabled(Graphics graphics)
		{
			if (IsDisplaySoftkeysOnAllScreensEnabled())
				SoftkeyWidget.DrawDefaultSoftkeys(graphics);
		}

		private bool IsDisplaySoftkeysOnAllScreensEnabled()
		{
			// Softkeys are shown on every screen only when the setting's machine value is exactly
			// "ON".
			return ((SerialCommandList)m_generalData["DISPLAY.SOFTKEYS"]).MachineValue == "ON";
		}

		private void DrawSnapIndicators(Graphics graphics)
		{
			if (chkSnapToWidget.Checked)
				m_snapToWidgetCoordinator.DrawSnapIndicators(graphics);
		}

		private static void DrawClientAreaGrid(Graphics graphics)
		{
			var clientArea = GetClientArea();
			using (var solidBrush = new SolidBrush(Color.Gray))
			{
				// Draws 2-pixel dots every 10 pixels, starting at x 9 and y 51 (42 + 10 - 1). The
				// loop stops below 429, the client area's Height, so the last row is at y 421.
				for (int x = 9; x < clientArea.Width; x += 10)
				{
					for (int y = clientArea.Top + 10 - 1; y < clientArea.Height; y += 10)
					{
						graphics.FillEllipse(solidBrush, x, y, 2, 2);
					}
				}
			}
		}

		private static Rectangle GetClientArea()
		{
			return new Rectangle(0, 42, 800, 429);
		}

		private void DrawWidgets(Graphics graphics)
		{
			// Scale widgets are drawn after all others so they appear on top.
			DrawNonScaleWidgets(graphics);
			DrawScaleWidgets(graphics);
		}

		private void DrawScaleWidgets(Graphics graphics)
		{
			// The collection is copied to a list before filtering, so the loop does not walk the
			// live collection.
			foreach (var widgetData in (m_widgets.ToList().Where(widget => widget.Widget.Screen == m_selectedScreen && widget.Widget.Type == WidgetType.ScaleWidget)))
			{
				widgetData.Widget.Draw(graphics);
			}
		}

		private void DrawNonScaleWidgets(Graphics graphics)
		{
			foreach (var widgetData in (m_widgets.ToList().Where(widget => widget.Widget.Screen == m_selectedScreen && widget.Widget.Type != WidgetType.ScaleWidget)))
			{
				widgetData.Widget.Draw(graphics);
			}
		}

		private void SelectWidget(IWidget widget)
		{
			widgetList.ResetCursor();
			propertyGrid.ResetCursor();
			// Focus moves to the editor so that ProcessCmdKey, which ignores keys while the
			// property grid has focus, sends arrow keys to the new selection.
			displayEditor.Focus();

			m_selectedWidget = widget;
			// The widget is made editable before the property grid shows it.
			widget.SetReadOnly(false);
			propertyGrid.SelectedObject = m_selectedWidget;
			addedWidgetList.SelectedItem = widget;
		}

		private void DrawTitleBar(Graphics graphics)
		{
			// All title bar parts are drawn inside the strip from y 0 to 42, above the client
			// area.
			DrawTitleBarBackground(graphics);
			DrawTitleBarTimeDate(graphics);
			DrawTitleBarHamburgerButton(graphics);
			DrawTitleBarScaleSelectButtons(graphics);
			DrawTitleBarWifiIcon(graphics);
		}

		private void DrawTitleBarWifiIcon(Graphics graphics)
		{
			graphics.DrawImage(Resources.wifi_signal_strength, 762, 10);
		}

		private void DrawTitleBarBackground(Graphics graphics)
		{
			using (var backgroundBrush = new SolidBrush(DisplayConstants.GalbeTroRed))
			{
				graphics.FillRectangle(backgroundBrush, 0, 0, 800, 42);
			}
		}

		private void DrawTitleBarTimeDate(Graphics graphics)
		{
			var locationX = 480;

			using (var titleBarBrush = new SolidBrush(
						 DisplayConstants.EditorBackground))
			{
				using (var timeDateFont = new Font("Droid Sans", 12F))
				{
					// The time uses the current culture's short time format. The date uses the
					// fixed day/month/year pattern.
					graphics.DrawString(
							DateTime.Now.ToShortTimeString(),
							timeDateFont,
							titleBarBrush,
							360, 11);
					graphics.DrawString(
							DateTime.Now.ToString("dd/MM/yyyy"),
							timeDateFont,
							titleBarBrush,
							locationX, 11);
				}
			}
		}

		private void DrawTitleBarScaleSelectButtons(Graphics graphics)
		{
			using (var buttonsPen = new Pen(DisplayConstants.EditorBackground, 2))
			{
				// Two 72 by 32 buttons at x 600 and 680. The arrow end cap makes the first line
				// point up and the second point down.
				graphics.DrawRoundedRectangle(
					   buttonsPen,
						 600, 4, 72, 32, 2);
				graphics.DrawRoundedRectangle(
					 buttonsPen,
					 680, 4, 72, 32, 2);
			}
			using (var arrowPen = new Pen(DisplayConstants.EditorBackground, 5) { EndCap = LineCap.ArrowAnchor })
			{
				graphics.DrawLine(arrowPen, 638, 27, 638, 12);
				graphics.DrawLine(arrowPen, 718, 12, 718, 27);
			}
		}

		private void DrawTitleBarHamburgerButton(Graphics graphics)
		{
			using (var hamburgerPen = new Pen(
						 DisplayConstants.EditorBackground, 2))
			{
				// A 90 by 32 box holding three 14-pixel lines at y 16, 20 and 24.
				graphics.DrawRoundedRectangle(
					 hamburgerPen,
						 4, 4, 90, 32, 2);

				for (int i = 0; i < 3; i++)
				{
					graphics.DrawLine(hamburgerPen,
					   42, 16 + i * 4,
					   56, 16 + i * 4);
				}
			}
		}

		private void DrawStatusArea(Graphics graphics)
		{
			using (var statusBrush = new SolidBrush(DisplayConstants.DarkDarkGray))
			using (var statusPen = new Pen(statusBrush, 2))
			{
				var format = new StringFormat
				{
					Alignment = StringAlignment.Near,
					LineAlignment = StringAlignment.Near,
				};

				// Two rules just under the client area separate the prompt texts on the left from
				// the error texts on the right.
				graphics.DrawLine(statusPen, 10, 430, 514, 429);
				graphics.DrawLine(statusPen, 520, 430, 790, 429);

				var statusAreaMiddleText = new Rectangle(10, 432, 504, 26);
				var statusAreaBottomText = new Rectangle(10, 455, 504, 26);
				var errorAreaMiddleText = new Rectangle(520, 432, 270, 26);
				var errorAreaBottomText = new Rectangle(520, 455, 270, 26);
				using (var font = new Font("Droid Sans", 12F))
				{
					graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_User_Prompt_Line_1, font, statusBrush, statusAreaMiddleText, format);
					graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_User_Prompt_Line_2, font, statusBrush, statusAreaBottomText, format);
					graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Error_Message_1, font, statusBrush, errorAreaMiddleText, format);
					graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Error_Message_2, font, statusBrush, errorAreaBottomText, format);
				}
			}
		}

		private void DeleteWidget()
		{
			if (m_selectedWidget != null)
			{
				// The widget is removed from the collection and the combo, and the selection and
				// property grid are cleared, so nothing refers to it afterwards.
				m_widgets.Remove(m_selectedWidget);
				addedWidgetList.Items.Remove(m_selectedWidget);
				m_selectedWidget = null;
				propertyGrid.SelectedObject = null;
				Draw();
			}
		}

		private void ToolBarButtonClicked(object sender, ToolBarButtonClickedEventArgs e)
		{
			// Buttons are told apart by the string form of their Tag.
			if (string.CompareOrdinal(e.button.Tag.ToString(), "DELETE") == 0)
			{
				DeleteWidget();
			}
			else if (string.CompareOrdinal(e.button.Tag.ToString(), "LOCK") == 0)
				m_widgetsLocked = !m_widgetsLocked;
		}

		private void widgetList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			var listItem = (ListViewItem)e.Item;
			// The ListViewItem itself is the drag data. DragDrop reads the WidgetType from its
			// Tag.
			DoDragDrop(listItem, DragDropEffects.Copy);
		}

		private void displayEditor_DragEnter(object sender, DragEventArgs e)
		{
			// DragOver runs for each move after this and sets the effect from the pointer's
			// position.
			if (e.Data.GetDataPresent(DataFormats.Bitmap))
				e.Effect = DragDropEffects.Copy;
		}

		private void displayEditor_DragDrop(object sender, DragEventArgs e)
		{
			// Every widget's Selected flag is cleared first, so only the new widget ends up
			// selected.
			UnselectAllWidgets();
			var listItem = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
			if (listItem != null && listItem.Tag != null)
				InsertNewWidget((WidgetType)listItem.Tag, new Point(e.X, e.Y));

			// Choosing "No Selection" again turns add mode off after the drop.
			widgetList.Items[0].Selected = true;
			Draw();
		}

		private void UnselectAllWidgets()
		{
			foreach (WidgetData widget in m_widgets)
				widget.Widget.Selected = false;
		}

		private void InsertNewWidget(WidgetType newWidgetType, Point location)
		{
			if (CanAddNewWidget(newWidgetType))
			{
				//Note: GetLocationByCoordinates accounts for the displayEditor's offset from DisplayView
				var newWidget = WidgetFactory.Create(newWidgetType, m_widgets.GetNextAvailableWidgetIndex(), m_selectedScreen, GetLocationByCoordinates(location.X, location.Y - 42) );
				m_widgets.Add(newWidget);
				addedWidgetList.Items.Add(newWidget);
				SelectWidget(newWidget);
			}
		}

		private bool CanAddNewWidget(WidgetType newWidgetType)
		{
			// The only rule checked is the softkey widget limit.
			if( ! CanAddNewSoftkeyWidget(newWidgetType) )
				return false;
			return true;
		}

		private bool CanAddNewSoftkeyWidget(WidgetType newWidgetType)
		{
			// Only softkey widgets are limited. Example: with DISPLAY.SOFTKEYS "ON", none can be
			// added; otherwise each screen may hold one.
			return newWidgetType != WidgetType.SoftkeyWidget || ! DoesCurrentScreenContainSoftkeyWidget();
		}

		private bool DoesCurrentScreenContainSoftkeyWidget()
		{
			if (IsDisplaySoftkeysOnAllScreensEnabled())
				return true;
			foreach (WidgetData widgetData in m_widgets)
			{
				if (widgetData.Widget.Screen == m_selectedScreen && widgetData.Widget.Type == WidgetType.SoftkeyWidget)
					return true;
			}
			return false;
		}

		private void displayEditor_DragOver(object sender, DragEventArgs e)
		{
			// Copy is allowed only while the pointer is inside the editor area. Elsewhere the drop
			// is refused.
			e.Effect = m_editorArea.Contains(GetLocationByCoordinates(e.X, e.Y))
									? DragDropEffects.Copy
									: DragDropEffects.None;
		}

		private void displayEditor_MouseDown(object sender, MouseEventArgs e)
		{
			// Snapping is active from mouse-down until mouse-up deactivates it.
			m_snapToWidgetCoordinator.Activate();
			bool firstHitWidgetLocated = false;

			// The current selection gets the press first. If it starts a resize, it keeps the
			// selection even when another widget lies over the point.
			var currentlySelectedWidget = m_selectedWidget as IResizableWidget;
			if (currentlySelectedWidget != null)
			{
				currentlySelectedWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
				if (currentlySelectedWidget.IsPreparingForResize)
					firstHitWidgetLocated = true;
			}

			// Reversed, so later entries in the collection are tried first. Each widget decides
			// from the press whether it is Selected. The first one selected wins, and any later
			// hits are unselected.
			var reversedOrderWidgets = m_widgets.ToList();
			reversedOrderWidgets.Reverse();
			foreach (var widgetData in reversedOrderWidgets)
			{
				var widget = widgetData.Widget;

				if (widget is IResizableWidget)
				{
					var resizableWidget = widget as IResizableWidget;
					resizableWidget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
					if (resizableWidget.Selected)
					{
						if (!firstHitWidgetLocated)
						{
							SelectWidget(resizableWidget);
							firstHitWidgetLocated = true;
						}
						else
						{
							resizableWidget.Selected = false;
						}
					}
				}
				else
				{
					widget.WidgetMouseDown(this, new WidgetEventArgs(e.Location, m_selectedScreen, m_snapToWidgetCoordinator.IsSnapping));
					if (widget.Selected)
					{
						if (!firstHitWidgetLocated)
						{
							SelectWidget(widget);
							firstHitWidgetLocated = true;
						}
						else
						{
							widget.Selected = false;
						}
					}
				}
			}

			// A press that hits no widget clears the selection and the property grid.
			if (!firstHitWidgetLocated)
			{
				m_selectedWidget = null;
				propertyGrid.SelectedObject = null;
			}

			LoadWidgets();
			Draw();
		}

		private bool IsScaleWidgetCollision(IWidget selectedWidget)
		{
			// Only scale widgets are checked. They are tested against the other scale widgets on
			// the same screen with a different Index, using their collision bounds.
			if (selectedWidget.Type == WidgetType.ScaleWidget)
			{
				foreach (WidgetData widgetData in m_widgets)
				{
					if (widgetData.Widget.Type == WidgetType.ScaleWidget
							&& widgetData.Widget.Index != selectedWidget.Index
							&& selectedWidget.Screen == widgetData.Widget.Screen)
					{
						if (widgetData.Widget.CollisionBounds.IntersectsWith(
								m_selectedWidget.CollisionBounds))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private void displayEditor_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_selectedWidget == null)
				return;

			// Hover runs on every move. Dragging runs only while the left button is held.
			m_selectedWidget.WidgetHovered(this,
							new WidgetEventArgs(new Point(e.X, e.Y), m_selectedScreen,
																		m_snapToWidgetCoordinator.IsSnapping));

			if (e.Button != MouseButtons.Left)
				return;

			m_selectedWidget.WidgetDragged(this,
							new WidgetEventArgs(new Point(e.X, e.Y), m_selectedScreen,
																		m_snapToWidgetCoordinator.IsSnapping));

			// The overlap check runs before snapping, so the snapped position itself is not
			// checked here.
			CheckScaleWidgetCollision();

			if (chkSnapToWidget.Checked)
				m_snapToWidgetCoordinator.SnapToWidgetPosition(m_selectedWidget, m_widgets, m_selectedScreen);

			Draw();
		}

		private void displayEditor_MouseUp(object sender, MouseEventArgs e)
		{
			// In add mode a release on the canvas places the chosen widget instead of ending a
			// drag.
			if (IsAddWidgetMode)
			{
				AddNewWidgetAtCursorPosition(e);
			}
			else
			{
				m_snapToWidgetCoordinator.Deactivate();
				// When the release leaves two scale widgets overlapping, the selected one is
				// reverted and the method returns before the widgets receive mouse-up.
				if (CheckScaleWidgetCollision())
					return;

				foreach (WidgetData widget in m_widgets)
				{
					widget.Widget.WidgetMouseUp(this,
								new WidgetEventArgs(e.Location, m_selectedScreen,
																					m_snapToWidgetCoordinator.IsSnapping));
				}
			}
			Draw();
		}

		private void AddNewWidgetAtCursorPosition(MouseEventArgs e)
		{
			if (widgetList.SelectedItems.Count > 0)
			{
				// Add mode ends before insertion, so each choice from the list places a single
				// widget.
				IsAddWidgetMode = false;

				UnselectAllWidgets();

				// Converted to screen coordinates because InsertNewWidget expects the same kind of
				// point that drag-drop supplies.
				var location = displayEditor.PointToScreen(new Point(e.X, e.Y));
				var listItem = widgetList.SelectedItems[0];
				if (listItem != null)
					InsertNewWidget((WidgetType)listItem.Tag, new Point(location.X, location.Y));

				widgetList.Items[0].Selected = true;
			}
		}

		private void propertyGrid_PropertyValueChanged(object s,
																									 PropertyValueChangedEventArgs e)
		{
			if (m_selectedWidget != null)
			{
				// The widget is told about the change first. The combo is then rebuilt so changed
				// names show, and the canvas is redrawn.
				m_selectedWidget.WidgetPropertyChanged(this, new EventArgs());
				LoadWidgets();
				Draw();
			}
		}

		private void addedWidgetList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// All flags are cleared first. An empty combo selection leaves no widget marked.
			UnselectAllWidgets();

			var selectedWidget = addedWidgetList.SelectedItem as IWidget;
			if (selectedWidget == null)
				return;

			selectedWidget.Selected = true;
			SelectWidget(selectedWidget);
			Draw();
		}

		private void screenList_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_selectedWidget = null;
			// The 1-based screen number: list index 4 gives screen 5. The old selection is dropped
			// because it may belong to another screen.
			m_selectedScreen = screenList.SelectedIndex + 1;
			LoadWidgets();
			Draw();
		}

		/// <summary>
		/// True while a widget type, not "No Selection", is chosen in the widget list. The next
		/// mouse-up on the canvas then places that type.
		/// </summary>
		private bool IsAddWidgetMode { get; set; }

		private void widgetList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (widgetList.SelectedItems.Count > 0)
			{
				IsAddWidgetMode = (widgetList.SelectedItems[0].Tag != null);
			}
			else
			{
				IsAddWidgetMode = false;
			}
			// The cross cursor shows that a click will place a widget.
			displayEditor.Cursor = IsAddWidgetMode ? Cursors.Cross : Cursors.Default;
		}

		private void displaySoftkeysList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignored while LoadData sets the initial selection.
			if (m_isLoading)
				return;
			if (m_generalData == null)
				return;

			// The readable choice is stored. The redraw then shows or hides the default softkeys,
			// and the same setting controls whether softkey widgets can be added.
			m_generalData["DISPLAY.SOFTKEYS"].Value = displaySoftkeysList.Text;
			Draw();
		}

		/// <summary>
		/// Builds and places the child controls and attaches their event handlers. The handlers are
		/// attached before the constructor fills the lists, which is why LoadScreenList's selection
		/// already draws.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayControl));
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab0 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.displayEditor = new System.Windows.Forms.PictureBox();
			this.chkSnapToWidget = new System.Windows.Forms.CheckBox();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.label41 = new System.Windows.Forms.Label();
			this.displaySoftkeysList = new System.Windows.Forms.ListBox();
			this.label30 = new System.Windows.Forms.Label();
			this.softkeySample = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.userDefinedSoftkeyText = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.downButton = new System.Windows.Forms.Button();
			this.upButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.selectedSoftkeys = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.availableSoftkeys = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblTitle = new Revolution.Library.TileLabel();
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
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.displayEditor)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.propertiesPanel.SuspendLayout();
			this.widgetsPanel.SuspendLayout();
			this.screenPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.displayEditor);
			this.ultraTabPageControl1.Controls.Add(this.chkSnapToWidget);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 1);
			this.ultraTabPageControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(1220, 821);
			// 
			// displayEditor
			// 
			this.displayEditor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.displayEditor.Location = new System.Drawing.Point(4, 5);
			this.displayEditor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.displayEditor.Name = "displayEditor";
			this.displayEditor.Size = new System.Drawing.Size(1198, 736);
			this.displayEditor.TabIndex = 21;
			this.displayEditor.TabStop = false;
			this.displayEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.displayEditor_DragDrop);
			this.displayEditor.DragEnter += new System.Windows.Forms.DragEventHandler(this.displayEditor_DragEnter);
			this.displayEditor.DragOver += new System.Windows.Forms.DragEventHandler(this.displayEditor_DragOver);
			this.displayEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.displayEditor_MouseDown);
			this.displayEditor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.displayEditor_MouseMove);
			this.displayEditor.MouseUp += new System.Windows.Forms.MouseEventHandler(this.displayEditor_MouseUp);
			// 
			// chkSnapToWidget
			// 
			this.chkSnapToWidget.AutoSize = true;
			this.chkSnapToWidget.BackColor = System.Drawing.Color.Transparent;
			this.chkSnapToWidget.Location = new System.Drawing.Point(8, 754);
			this.chkSnapToWidget.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.chkSnapToWidget.Name = "chkSnapToWidget";
			this.chkSnapToWidget.Size = new System.Drawing.Size(149, 24);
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
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-15000, -15385);
			this.ultraTabPageControl2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(1220, 821);
			// 
			// label41
			// 
			this.label41.BackColor = System.Drawing.Color.Transparent;
			this.label41.Location = new System.Drawing.Point(26, 648);
			this.label41.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(300, 25);
			this.label41.TabIndex = 33;
			this.label41.Text = "Display Softkeys On All Screens";
			// 
			// displaySoftkeysList
			// 
			this.displaySoftkeysList.ItemHeight = 20;
			this.displaySoftkeysList.Location = new System.Drawing.Point(26, 672);
			this.displaySoftkeysList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.displaySoftkeysList.Name = "displaySoftkeysList";
			this.displaySoftkeysList.Size = new System.Drawing.Size(298, 64);
			this.displaySoftkeysList.TabIndex = 34;
			this.displaySoftkeysList.SelectedIndexChanged += new System.EventHandler(this.displaySoftkeysList_SelectedIndexChanged);
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Location = new System.Drawing.Point(66, 465);
			this.label30.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(276, 25);
			this.label30.TabIndex = 32;
			this.label30.Text = "Softkey Text";
			// 
			// softkeySample
			// 
			this.softkeySample.BackColor = System.Drawing.Color.Transparent;
			this.softkeySample.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.softkeySample.ImageIndex = 0;
			this.softkeySample.Location = new System.Drawing.Point(474, 465);
			this.softkeySample.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.softkeySample.Name = "softkeySample";
			this.softkeySample.Size = new System.Drawing.Size(96, 62);
			this.softkeySample.TabIndex = 31;
			this.softkeySample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.softkeySample.UseMnemonic = false;
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.Location = new System.Drawing.Point(474, 440);
			this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(96, 25);
			this.label28.TabIndex = 30;
			this.label28.Text = "Sample";
			this.label28.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// userDefinedSoftkeyText
			// 
			this.userDefinedSoftkeyText.Location = new System.Drawing.Point(66, 489);
			this.userDefinedSoftkeyText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.userDefinedSoftkeyText.Name = "userDefinedSoftkeyText";
			this.userDefinedSoftkeyText.Size = new System.Drawing.Size(274, 26);
			this.userDefinedSoftkeyText.TabIndex = 28;
			this.userDefinedSoftkeyText.TextChanged += new System.EventHandler(this.userDefinedSoftkeyText_TextChanged);
			this.userDefinedSoftkeyText.Leave += new System.EventHandler(this.userDefinedSoftkeyText_Leave);
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label27.Location = new System.Drawing.Point(30, 403);
			this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(276, 25);
			this.label27.TabIndex = 29;
			this.label27.Text = "User Defined Soft Keys";
			// 
			// downButton
			// 
			this.downButton.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.downButton.Location = new System.Drawing.Point(336, 231);
			this.downButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.downButton.Name = "downButton";
			this.downButton.Size = new System.Drawing.Size(48, 37);
			this.downButton.TabIndex = 26;
			this.downButton.Text = "6";
			this.downButton.Click += new System.EventHandler(this.downButton_Click);
			// 
			// upButton
			// 
			this.upButton.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.upButton.Location = new System.Drawing.Point(336, 182);
			this.upButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.upButton.Name = "upButton";
			this.upButton.Size = new System.Drawing.Size(48, 37);
			this.upButton.TabIndex = 25;
			this.upButton.Text = "5";
			this.upButton.Click += new System.EventHandler(this.upButton_Click);
			// 
			// removeButton
			// 
			this.removeButton.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.removeButton.Location = new System.Drawing.Point(336, 108);
			this.removeButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(48, 37);
			this.removeButton.TabIndex = 24;
			this.removeButton.Text = "3";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// addButton
			// 
			this.addButton.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.addButton.Location = new System.Drawing.Point(336, 58);
			this.addButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(48, 37);
			this.addButton.TabIndex = 23;
			this.addButton.Text = "4";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// selectedSoftkeys
			// 
			this.selectedSoftkeys.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			this.selectedSoftkeys.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.selectedSoftkeys.HideSelection = false;
			this.selectedSoftkeys.Location = new System.Drawing.Point(414, 34);
			this.selectedSoftkeys.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.selectedSoftkeys.MultiSelect = false;
			this.selectedSoftkeys.Name = "selectedSoftkeys";
			this.selectedSoftkeys.Size = new System.Drawing.Size(274, 318);
			this.selectedSoftkeys.SmallImageList = this.imageList3;
			this.selectedSoftkeys.TabIndex = 27;
			this.selectedSoftkeys.UseCompatibleStateImageBehavior = false;
			this.selectedSoftkeys.View = System.Windows.Forms.View.Details;
			this.selectedSoftkeys.SelectedIndexChanged += new System.EventHandler(this.selectedSoftkeys_SelectedIndexChanged);
			this.selectedSoftkeys.Click += new System.EventHandler(this.selectedSoftkeys_Click);
			this.selectedSoftkeys.DoubleClick += new System.EventHandler(this.selectedSoftkeys_DoubleClick);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Selected Softkeys";
			this.columnHeader2.Width = 180;
			// 
			// imageList3
			// 
			this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
			this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList3.Images.SetKeyName(0, "");
			this.imageList3.Images.SetKeyName(1, "");
			this.imageList3.Images.SetKeyName(2, "");
			// 
			// availableSoftkeys
			// 
			this.availableSoftkeys.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.availableSoftkeys.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.availableSoftkeys.HideSelection = false;
			this.availableSoftkeys.Location = new System.Drawing.Point(30, 34);
			this.availableSoftkeys.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.availableSoftkeys.MultiSelect = false;
			this.availableSoftkeys.Name = "availableSoftkeys";
			this.availableSoftkeys.Size = new System.Drawing.Size(274, 318);
			this.availableSoftkeys.SmallImageList = this.imageList3;
			this.availableSoftkeys.TabIndex = 22;
			this.availableSoftkeys.UseCompatibleStateImageBehavior = false;
			this.availableSoftkeys.View = System.Windows.Forms.View.Details;
			this.availableSoftkeys.SelectedIndexChanged += new System.EventHandler(this.availableSoftkeys_SelectedIndexChanged);
			this.availableSoftkeys.Click += new System.EventHandler(this.availableSoftkeys_Click);
			this.availableSoftkeys.DoubleClick += new System.EventHandler(this.availableSoftkeys_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Available Softkeys";
			this.columnHeader1.Width = 180;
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
			this.imageList1.Images.SetKeyName(8, "chart.png");
			this.imageList1.Images.SetKeyName(9, "line_widget.ico");
			this.imageList1.Images.SetKeyName(10, "softkey_widget.ico");
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.ultraTabControl1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(308, 51);
			this.panel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1248, 1051);
			this.panel2.TabIndex = 0;
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Location = new System.Drawing.Point(6, 6);
			this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(1224, 852);
			this.ultraTabControl1.TabIndex = 23;
			this.ultraTabControl1.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Screen Editor";
			ultraTab0.TabPage = this.ultraTabPageControl2;
			ultraTab0.Text = "Softkey Editor";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab0});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1220, 821);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(300, 51);
			this.splitter1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 1051);
			this.splitter1.TabIndex = 22;
			this.splitter1.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblTitle);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1556, 51);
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
			this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1556, 49);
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
			this.propertiesPanel.Location = new System.Drawing.Point(0, 332);
			this.propertiesPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.propertiesPanel.Name = "propertiesPanel";
			this.propertiesPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.propertiesPanel.Size = new System.Drawing.Size(300, 707);
			this.propertiesPanel.TabIndex = 20;
			// 
			// propertyGrid
			// 
			this.propertyGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ButtonShadow;
			this.propertyGrid.Location = new System.Drawing.Point(0, 65);
			this.propertyGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid.Size = new System.Drawing.Size(296, 625);
			this.propertyGrid.TabIndex = 1;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// addedWidgetList
			// 
			this.addedWidgetList.Dock = System.Windows.Forms.DockStyle.Top;
			this.addedWidgetList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.addedWidgetList.FormattingEnabled = true;
			this.addedWidgetList.Location = new System.Drawing.Point(0, 37);
			this.addedWidgetList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.addedWidgetList.Name = "addedWidgetList";
			this.addedWidgetList.Size = new System.Drawing.Size(296, 28);
			this.addedWidgetList.TabIndex = 0;
			this.addedWidgetList.SelectedIndexChanged += new System.EventHandler(this.addedWidgetList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.Control;
			this.label2.Location = new System.Drawing.Point(0, 8);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(296, 29);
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
			this.widgetsPanel.Location = new System.Drawing.Point(0, 42);
			this.widgetsPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.widgetsPanel.Name = "widgetsPanel";
			this.widgetsPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.widgetsPanel.Size = new System.Drawing.Size(300, 290);
			this.widgetsPanel.TabIndex = 19;
			// 
			// widgetList
			// 
			this.widgetList.Dock = System.Windows.Forms.DockStyle.Top;
			this.widgetList.HideSelection = false;
			this.widgetList.LabelWrap = false;
			this.widgetList.Location = new System.Drawing.Point(0, 29);
			this.widgetList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.widgetList.MultiSelect = false;
			this.widgetList.Name = "widgetList";
			this.widgetList.Size = new System.Drawing.Size(296, 255);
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
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 29);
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
			this.screenPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.screenPanel.Name = "screenPanel";
			this.screenPanel.Size = new System.Drawing.Size(300, 42);
			this.screenPanel.TabIndex = 19;
			// 
			// screenList
			// 
			this.screenList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.screenList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.screenList.FormattingEnabled = true;
			this.screenList.Location = new System.Drawing.Point(0, 0);
			this.screenList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.screenList.Name = "screenList";
			this.screenList.Size = new System.Drawing.Size(296, 28);
			this.screenList.TabIndex = 0;
			this.screenList.SelectedIndexChanged += new System.EventHandler(this.screenList_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.propertiesPanel);
			this.panel1.Controls.Add(this.widgetsPanel);
			this.panel1.Controls.Add(this.screenPanel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 51);
			this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(300, 1051);
			this.panel1.TabIndex = 19;
			// 
			// m_imlParentToolbar
			// 
			this.m_imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imlParentToolbar.ImageStream")));
			this.m_imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imlParentToolbar.Images.SetKeyName(0, "delete.ico");
			this.m_imlParentToolbar.Images.SetKeyName(1, "lock.ico");
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Red;
			this.imageList2.Images.SetKeyName(0, "");
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// DisplayControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "DisplayControl";
			this.Size = new System.Drawing.Size(1556, 1102);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.displayEditor)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl2.PerformLayout();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.propertiesPanel.ResumeLayout(false);
			this.widgetsPanel.ResumeLayout(false);
			this.screenPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The control undoes its own toolbar changes: it unhooks the click handler and
				// removes both buttons and the image. Failures during removal are ignored.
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

				if (components != null)
				{
					components.Dispose();
				}

				// The selected widget belongs to the indicator's collection, not to this control,
				// so its selection flag is cleared before the control goes away.
				if (m_selectedWidget != null)
				{
					m_selectedWidget.Selected = false;
				}
			}
			base.Dispose(disposing);
		}
	}

}
