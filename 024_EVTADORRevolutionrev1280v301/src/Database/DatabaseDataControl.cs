/*
 * Shows an indicator's databases as a tree of tables on the left and edits the selected table's
 * rows in an Infragistics grid on the right. Clicking a table node makes it the current table, and
 * LoadData builds or reuses that table's DataTable and binds it to the grid. When a parent toolbar
 * is supplied, the control adds its own buttons to it, each tagged with a command string.
 * ToolBarButtonClicked dispatches those tags to the clear, download, upload, export, import and
 * clear-table actions, and the device actions need a connected communication reference from the
 * parent. Dispose takes the buttons, images and click handler back off the parent toolbar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.Database
{
	/// <summary>
	/// A user control that also serves clipboard requests by forwarding each one to the grid's own
	/// Cut, Copy, Paste and Undo actions.
	/// </summary>
	public class DatabaseDataControl : UserControl, IClipboard
	{
		#region Call-Back Definitions

		/// <summary>
		/// These strings are stored in each toolbar button's Tag and matched ordinally in
		/// ToolBarButtonClicked, so each value must stay distinct from the others.
		/// </summary>
		private const string CLEAR_ALL = "CLEAR_ALL";
		private const string DOWNLOAD = "DOWNLOAD";
		private const string UPLOAD = "UPLOAD";
		private const string EXPORT = "EXPORT";
		private const string IMPORT = "IMPORT";
		private const string CLEAR_TABLE = "CLEAR_TABLE";

		#endregion

		/// <summary>
		/// The buttons are created only by the constructor that receives a non-null parent toolbar;
		/// otherwise they remain null.
		/// </summary>
		private readonly ToolBarButton m_clearAllButton;
		private readonly ToolBarButton m_clearTableButton;
		private readonly ToolBarButton m_downloadButton;
		private readonly ToolBarButton m_exportButton;
		private readonly ToolBarButton m_importButton;

		/// <summary>
		/// Parent databaseEditorToolbar
		/// </summary>
		private readonly IParentToolbar m_parentToolbar;

		private readonly ToolBarButton m_seperatorButton;
		private readonly ToolBarButton m_uploadButton;
		/// <summary>
		/// Image Idx for the Clear button 
		/// </summary>
		private int m_imageIdxClear = -1;

		/// <summary>
		/// Image Idx for the Down load data button 
		/// </summary>
		private int m_imageIdxDownload = -1;

		/// <summary>
		/// Image Idx for the Export data button 
		/// </summary>
		private int m_imageIdxExport = -1;

		/// <summary>
		/// Image Idx for the import data button* 
		/// </summary>
		private int m_imageIdxImport = -1;

		/// <summary>
		/// Image Idx for the upload data button 
		/// </summary>
		private int m_imageIdxUpload = -1;

		/// <summary>
		/// The table chosen in the tree. It is null until a table node is clicked. Every toolbar
		/// action either checks it or calls a method that checks it, and LoadData assumes it is
		/// set.
		/// </summary>
		private Table m_currentTable;
		private readonly DatabaseCollection m_database;
		/// <summary>
		/// The source images the constructor copies into the parent toolbar by position, 0 through
		/// 4.
		/// </summary>
		private ImageList m_imlParentToolbar;
		private readonly IParentComm m_parentComm;
		private UltraGridExcelExporter excelExporter;
		private UltraGrid fieldList;
		internal TileLabel lblTitle;
		private TreeView memoryList;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Splitter splitter1;

		/// <summary>
		/// InitializeComponent must run before InitControls, because InitControls fills the tree
		/// that it creates.
		/// </summary>
		public DatabaseDataControl(Indicator indicator, IParentComm parentComm)
		{
			InitializeComponent();

			m_parentComm = parentComm;
			m_database = indicator.Database;

			InitControls();

			// This runs after the designer setup, so it takes precedence over any column-sizing
			// setting made there.
			fieldList.DisplayLayout.Override.AllowColSizing = AllowColSizing.Free;
		}

		/// <summary>
		/// Runs the basic constructor first, so the tree and grid already exist before any toolbar
		/// work starts.
		/// </summary>
		public DatabaseDataControl(Indicator indicator, IParentComm parentComm, IParentToolbar parentToolbar)
			: this(indicator, parentComm)
		{
			if (parentToolbar != null)
			{
				m_parentToolbar = parentToolbar;

				//add the buttons
				m_seperatorButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.Separator
				};
				m_parentToolbar.AddToolbarButton(m_seperatorButton);

				// If copying an image fails, the trace records the error and the remaining image
				// indexes keep -1. Those buttons are then added without an image.
				try
				{
					//get the images
					m_imageIdxClear = m_parentToolbar.AddImage(m_imlParentToolbar.Images[0], Color.Transparent);
					m_imageIdxDownload = m_parentToolbar.AddImage(m_imlParentToolbar.Images[1], Color.Transparent);
					m_imageIdxUpload = m_parentToolbar.AddImage(m_imlParentToolbar.Images[2], Color.Transparent);
					m_imageIdxExport = m_parentToolbar.AddImage(m_imlParentToolbar.Images[3], Color.Transparent);
					m_imageIdxImport = m_parentToolbar.AddImage(m_imlParentToolbar.Images[4], Color.Transparent);
				}
				catch (Exception error)
				{
					Trace.WriteLine(error);
				}

				//add the parent toolbar event handler
				m_parentToolbar.ToolBarButtonClicked += ToolBarButtonClicked;

				/////  Add new buttons

				//create the clear all button
				m_clearAllButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Properties.Resources.DatabaseDataControl_DatabaseDataControl_Clear_All,
					Tag = CLEAR_ALL
				};
				// The -1 check leaves ImageIndex unset when the image could not be added to the
				// parent toolbar.
				if (m_imageIdxClear != -1)
				{
					m_clearAllButton.ImageIndex = m_imageIdxClear;
				}
				m_parentToolbar.AddToolbarButton(m_clearAllButton);

				//create the download data button
				m_downloadButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Properties.Resources.DatabaseDataControl_DatabaseDataControl_Download,
					Tag = DOWNLOAD
				};
				if (m_imageIdxDownload != -1)
				{
					m_downloadButton.ImageIndex = m_imageIdxDownload;
				}
				m_parentToolbar.AddToolbarButton(m_downloadButton);

				//create the upload data button
				m_uploadButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Properties.Resources.DatabaseDataControl_DatabaseDataControl_Upload,
					Tag = UPLOAD
				};
				if (m_imageIdxUpload != -1)
				{
					m_uploadButton.ImageIndex = m_imageIdxUpload;
				}
				m_parentToolbar.AddToolbarButton(m_uploadButton);

				//create the export button
				m_exportButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Properties.Resources.DatabaseDataControl_DatabaseDataControl_Export,
					Tag = EXPORT
				};
				if (m_imageIdxImport != -1)
				{
					m_exportButton.ImageIndex = m_imageIdxImport;
				}
				m_parentToolbar.AddToolbarButton(m_exportButton);

				//create the import button
				m_importButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Properties.Resources.DatabaseDataControl_DatabaseDataControl_Import,
					Tag = IMPORT
				};
				if (m_imageIdxExport != -1)
				{
					m_importButton.ImageIndex = m_imageIdxExport;
				}
				m_parentToolbar.AddToolbarButton(m_importButton);
				//create the clear table button
				m_clearTableButton = new ToolBarButton
				{
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Properties.Resources.DatabaseDataControl_DatabaseDataControl_Clear_Table,
					Tag = CLEAR_TABLE
				};
				if (m_imageIdxClear != -1)
				{
					m_clearTableButton.ImageIndex = m_imageIdxClear;
				}
				m_parentToolbar.AddToolbarButton(m_clearTableButton);
			}
		}

		#region IClipboard Members

		public void Cut()
		{
			fieldList.PerformAction(UltraGridAction.Cut);
		}

		public void Copy()
		{
			fieldList.PerformAction(UltraGridAction.Copy);
		}

		public void Paste()
		{
			fieldList.PerformAction(UltraGridAction.Paste);
		}

		public void Undo()
		{
			fieldList.PerformAction(UltraGridAction.Undo);
		}

		/// <summary>
		/// Each Can property asks the grid's key mappings whether the action is permitted for the
		/// grid's current state bits, so the answer changes with selection and edit mode.
		/// </summary>
		public bool CanCut
		{
			get { return fieldList.KeyActionMappings.IsActionAllowed(UltraGridAction.Cut, (long)fieldList.CurrentState); }
		}

		public bool CanCopy
		{
			get { return fieldList.KeyActionMappings.IsActionAllowed(UltraGridAction.Copy, (long)fieldList.CurrentState); }
		}

		public bool CanPaste
		{
			get { return fieldList.KeyActionMappings.IsActionAllowed(UltraGridAction.Paste, (long)fieldList.CurrentState); }
		}

		public bool CanUndo
		{
			get { return fieldList.KeyActionMappings.IsActionAllowed(UltraGridAction.Undo, (long)fieldList.CurrentState); }
		}

		#endregion

		/// <summary>
		/// Asks for confirmation, then sends a clear command built from the current table's index
		/// (index 2 gives "DB.CLEAR#2"). Only after the device reports success does it empty the
		/// local copy through ClearTable.
		/// </summary>
		private void ClearAll()
		{
			if (m_currentTable != null)
			{
				IIndicatorComm commRef = m_parentComm.GetCommReference();

				if (commRef != null && commRef.IsConnected)
				{
					string command = string.Format("DB.CLEAR#{0}", m_currentTable.Index);

					// Any exception thrown by the confirmation dialog or the send ends up in the
					// single error message below.
					try
					{
						var result =
							MessageBox.Show(
								Properties.Resources.DatabaseDataControl_ClearAll_,
								Properties.Resources.
									DatabaseDataControl_ClearAll_Database_Clear, MessageBoxButtons.YesNo);
						if (result == DialogResult.Yes)
						{
							// If SendCommand returns false, the local table is left as it is and
							// no message is shown.
							if (commRef.SendCommand(command, 0, 10000, 5, System.Text.Encoding.UTF8))
							{
								ClearTable();
								MessageBox.Show(Properties.Resources.DatabaseDataControl_ClearAll_The_database_table_was_cleared_successfully_);
							}
						}
					}
					catch
					{
						MessageBox.Show(this, Properties.Resources.DatabaseDataControl_ClearAll_There_was_an_error_clearing_the_databases);
					}
				}
				else
				{
					MessageBox.Show(this,
									Properties.Resources.
										DatabaseDataControl_ClearAll_Please_connect_to_the_Indicator_to_perform_this_action_);
				}
			}
		}

		/// <summary>
		/// Hands the grid, the current table and the connection to an UploadData window. The window
		/// is shown and its RecieveData is called. The window is disposed as soon as that call
		/// returns.
		/// </summary>
		private void UploadTable()
		{
			if (m_currentTable != null)
			{
				IIndicatorComm commRef = m_parentComm.GetCommReference();

				if (commRef != null && commRef.IsConnected)
				{
					// Ending edit mode first means a cell still being typed into is no longer in
					// edit when the dialog starts working with the grid.
					try
					{
						//finish editing
						fieldList.PerformAction(UltraGridAction.ExitEditMode, false, false);

						//upload data dialog
						using (var uploadData = new UploadData(fieldList, m_currentTable, commRef))
						{
							uploadData.Show();
							uploadData.RecieveData();
						}
					}
					catch
					{
						MessageBox.Show(this, Properties.Resources.DatabaseDataControl_UploadTable_There_was_an_error_uploading_the_databases);
					}
				}
				else
				{
					MessageBox.Show(this,
									Properties.Resources.
										DatabaseDataControl_ClearAll_Please_connect_to_the_Indicator_to_perform_this_action_);
				}
			}
		}

		/// <summary>
		/// Mirrors UploadTable, but uses a DownloadData window and its SendData call.
		/// </summary>
		private void DownloadTable()
		{
			if (m_currentTable != null)
			{
				IIndicatorComm commRef = m_parentComm.GetCommReference();

				if (commRef != null && commRef.IsConnected)
				{
					try
					{
						//finish editing
						fieldList.PerformAction(UltraGridAction.ExitEditMode, false, false);

						//download data dialog
						using (var downloadData = new DownloadData(fieldList, m_currentTable, commRef))
						{
							downloadData.Show();
							downloadData.SendData();
						}
					}
					catch
					{
						MessageBox.Show(this, Properties.Resources.DatabaseDataControl_DownloadTable_There_was_an_error_downloading_the_databases_);
					}
				}
				else
				{
					MessageBox.Show(this,
									Properties.Resources.
										DatabaseDataControl_ClearAll_Please_connect_to_the_Indicator_to_perform_this_action_);
				}
			}
		}

		/// <summary>
		/// An OK result reports success and an Abort result reports an error. Any other result,
		/// such as the user cancelling, closes the dialog without a message.
		/// </summary>
		private void ExportTable()
		{
			if (m_currentTable != null)
			{
				using (var exportTable = new ExportTable(fieldList))
				{
					DialogResult dialogResult = exportTable.ShowDialog();

					if (dialogResult == DialogResult.OK)
					{
						MessageBox.Show(Properties.Resources.DatabaseDataControl_ExportTable_Export_Successful);
					}
					else if (dialogResult == DialogResult.Abort)
					{
						MessageBox.Show(Properties.Resources.DatabaseDataControl_ExportTable_Export_Error);
					}
				}
			}
		}

		/// <summary>
		/// Lets the user pick a file, then passes the file name and current table to an import
		/// wizard. On OK, the wizard's data replaces the table's DataTable and the grid is rebound.
		/// </summary>
		private void ImportTable()
		{
			if (m_currentTable != null)
			{
				using (var openFileDialog = new OpenFileDialog())
				{
					openFileDialog.DefaultExt = ".txt";
					openFileDialog.Filter =
						Properties.Resources.
							DatabaseDataControl_ImportTable__1280i_Database_Files____db______db_Text_Files____txt______txt;

					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						using (var importWizard = new ImportWizard(openFileDialog.FileName, m_currentTable))
						{
							if (importWizard.ShowDialog() == DialogResult.OK)
							{
								// LoadData keeps this imported table only if DataTableSchema still
								// equals SchemaString. Otherwise LoadData replaces it with a fresh
								// empty table.
								m_currentTable.DataTable = importWizard.ImportData;
								LoadData();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears only the local copy; nothing is sent to the device. ClearAll calls it after the
		/// device has confirmed its own clear.
		/// </summary>
		private void ClearTable()
		{
			if (m_currentTable == null)
			{
				return;
			}

			//clear the data
			m_currentTable.DataTable = null;

			//clear the UI too
			fieldList.ResetDisplayLayout();
			// Dropping the display layout and saved layouts keeps the old table's column settings
			// from carrying over to the rebuilt table.
			fieldList.Layouts.Clear();

			//reload the table
			LoadData();
		}

		/// <summary>
		/// Rebuilds the DataTable when none exists or when the schema string stored with it no
		/// longer matches the table's current schema. It then binds the result to the grid.
		/// </summary>
		private void LoadData()
		{
			//check to see if the current data table schema matches the table to be viewed
			if (m_currentTable.DataTable == null ||
				m_currentTable.DataTableSchema != m_currentTable.SchemaString)
			{
				//new data table
				var dataTable = new System.Data.DataTable(m_currentTable.TableName);

				//construct the data table DatabaseDataControl.
				foreach (DatabaseField dbField in m_currentTable.Schema)
				{
					// String columns get MaxLength equal to the field size, so the grid limits
					// text to what the field can hold; other types take no length limit here.
					var dataColumn = new System.Data.DataColumn(dbField.Name, DatabaseType.GetSystemType(dbField.Type));
					if ((dbField.Type == DatabaseType.DBType.FixedString) || (dbField.Type == DatabaseType.DBType.VariableString))
					{
						dataColumn.MaxLength = dbField.Size;
					}

					dataTable.Columns.Add(dataColumn);
				}

				//add rows
				for (int rowIndex = 0; rowIndex < m_currentTable.MaxRecords; rowIndex++)
				{
					// The table is pre-filled with MaxRecords empty rows. For example, a
					// MaxRecords of 100 gives 100 blank rows numbered 0 to 99 by the row
					// selectors.
					dataTable.Rows.Add(dataTable.NewRow());
				}

				//finish up
				m_currentTable.DataTableSchema = m_currentTable.SchemaString;
				m_currentTable.DataTable = dataTable;
			}

			// Clearing the data source first forces the grid to rebind even when the same
			// DataTable instance is assigned again.
			fieldList.DataSource = null;
			fieldList.DataSource = m_currentTable.DataTable;
		}

		/// <summary>
		/// Adds one expanded root node per database, tagged with the Database, and one child node
		/// per table, tagged with the Table. The node click handler relies on these tags.
		/// </summary>
		private void InitControls()
		{
			foreach (Database database in m_database)
			{
				var dbRootTreeNode = new TreeNode(Properties.Resources.DatabaseDataControl_InitControls_Onboard_Database)
				{
					Tag = database
				};
				memoryList.Nodes.Add(dbRootTreeNode);

				foreach (Table table in database)
				{
					//add a new tree item
					var dbTreeNode = new TreeNode(table.TableName)
					{
						Tag = table
					};
					dbRootTreeNode.Nodes.Add(dbTreeNode);
				}

				dbRootTreeNode.Expand();
			}
		}

		/// <summary>
		/// Compares the clicked button's Tag with each command string. Buttons owned by other parts
		/// of the parent toolbar match none of them and are ignored.
		/// </summary>
		private void ToolBarButtonClicked(object sender, ToolBarButtonClickedEventArgs e)
		{
			if (string.CompareOrdinal(e.button.Tag.ToString(), CLEAR_ALL) == 0)
			{
				ClearAll();
			}
			else if (string.CompareOrdinal(e.button.Tag.ToString(), DOWNLOAD) == 0)
			{
				DownloadTable();
			}
			else if (string.CompareOrdinal(e.button.Tag.ToString(), UPLOAD) == 0)
			{
				UploadTable();
			}
			else if (string.CompareOrdinal(e.button.Tag.ToString(), EXPORT) == 0)
			{
				ExportTable();
			}
			else if (string.CompareOrdinal(e.button.Tag.ToString(), IMPORT) == 0)
			{
				ImportTable();
			}
			else if (string.CompareOrdinal(e.button.Tag.ToString(), CLEAR_TABLE) == 0)
			{
				ClearTable();
			}
		}

		#region Event Handlers

		/// <summary>
		/// A root node's Tag is a Database, so clicking it sets the current table to null and the
		/// toolbar actions do nothing until a table node is chosen. Errors from LoadData are only
		/// traced.
		/// </summary>
		private void memoryList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			try
			{
				m_currentTable = e.Node.Tag as Table;

				if (m_currentTable != null)
				{
					LoadData();
				}
			}
			catch (Exception error)
			{
				Trace.WriteLine(error);
			}
		}

		private void fieldList_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			e.Layout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;
			//allow multiple operation
			e.Layout.Override.AllowMultiCellOperations = AllowMultiCellOperation.All;
			e.Layout.Override.CellClickAction = CellClickAction.CellSelect;
			e.Layout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
			e.Layout.RowSelectorImages.DataChangedImage = null;

			//create the editor
			var dateTimeEditor = new EditorWithMask
			{
				SpinButtonDisplayStyle = SpinButtonDisplayStyle.OnRight
			};

			// All DateTime columns share one masked editor with spin buttons on the right, and
			// take a mask for date plus time with seconds and AM/PM.
			foreach (UltraGridColumn column in
				e.Layout.Bands[0].Columns.Cast<UltraGridColumn>().Where(
					column => column.DataType == typeof(DateTime)))
			{
				column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
				column.Editor = dateTimeEditor;
				column.MaskInput = "{date} hh:mm:ss tt";
			}
		}

		/// <summary>
		/// Sets column-level limits from each cell's column type. Because the handler runs for
		/// every row, the same columns are configured again for every row.
		/// </summary>
		private void fieldList_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			foreach (UltraGridCell cell in e.Row.Cells)
			{
				if ((cell.Column.DataType == typeof(int) || cell.Column.DataType == typeof(short) ||
					 cell.Column.DataType == typeof(long)))
				{
					// Integer columns take their length limit from DatabaseType.GetMaxSize and
					// skip the checks that follow.
					cell.Column.MaxLength = DatabaseType.GetMaxSize(cell.Column.DataType);
					cell.Column.Style = ColumnStyle.Integer;
					continue;
				}

				if (cell.Column.DataType == typeof(byte))
				{
					// Byte columns accept at most three digits within 0 to 255.
					cell.Column.MaxLength = 3;
					cell.Column.Style = ColumnStyle.Byte;
					cell.Column.MaxValue = 255;
					cell.Column.MinValue = 0;
					cell.Column.MaskInput = "nnn";
					cell.Column.Format = "N0";
					cell.Column.FormatInfo = CultureInfo.CurrentCulture;
					continue;
				}

				if (cell.Column.DataType == typeof(double))
				{
					cell.Column.MinValue = double.MinValue;
					cell.Column.MaxValue = double.MaxValue;
					cell.Column.MaxLength = DatabaseType.GetMaxSize(cell.Column.DataType);
					cell.Column.Style = ColumnStyle.Double;
					// Double and float columns accept up to nine integer digits and six decimals,
					// and display six decimals using the current culture's separators.
					cell.Column.MaskInput = "nnnnnnnnn.nnnnnn";
					cell.Column.Format = "N6";
					cell.Column.FormatInfo = CultureInfo.CurrentCulture;
				}
				else if (cell.Column.DataType == typeof(float))
				{
					cell.Column.MinValue = float.MinValue;
					cell.Column.MaxValue = float.MaxValue;
					cell.Column.MaxLength = DatabaseType.GetMaxSize(cell.Column.DataType);
					cell.Column.Style = ColumnStyle.Double;
					cell.Column.MaskInput = "nnnnnnnnn.nnnnnn";
					cell.Column.Format = "N6";
					cell.Column.FormatInfo = CultureInfo.CurrentCulture;
				}
			}
		}

		private void fieldList_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
		}

		private void fieldList_CellDataError(object sender, CellDataErrorEventArgs e)
		{
			// Stops the grid from raising its error event for invalid cell data.
			e.RaiseErrorEvent = false;
		}

		/// <summary>
		/// A mouse press on the row-selector header selects every row in the grid; presses anywhere
		/// else are left to the grid.
		/// </summary>
		private void fieldList_MouseDown(object sender, MouseEventArgs e)
		{
			//check to see if the mouse pointer is the cell selector
			if (!(((UltraGrid)sender).DisplayLayout.UIElement.LastElementEntered is RowSelectorHeaderUIElement))
			{
				return;
			}

			//add all the rows to the selected item list
			fieldList.Selected.Rows.AddRange(fieldList.Rows.All.Cast<UltraGridRow>().ToArray());
		}

		/// <summary>
		/// Each arrow key ends editing, moves one cell and re-enters edit mode, so arrow navigation
		/// always lands in an editing cell. Left and Right follow tab order instead of the
		/// on-screen column direction.
		/// </summary>
		private void fieldList_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
					fieldList.PerformAction(UltraGridAction.ExitEditMode, false, false);
					fieldList.PerformAction(UltraGridAction.AboveCell, false, false);
					e.Handled = true;
					fieldList.PerformAction(UltraGridAction.EnterEditMode, false, false);
					break;
				case Keys.Down:
					fieldList.PerformAction(UltraGridAction.ExitEditMode, false, false);
					fieldList.PerformAction(UltraGridAction.BelowCell, false, false);
					e.Handled = true;
					fieldList.PerformAction(UltraGridAction.EnterEditMode, false, false);
					break;
				case Keys.Right:
					fieldList.PerformAction(UltraGridAction.ExitEditMode, false, false);
					fieldList.PerformAction(UltraGridAction.NextCellByTab, false, false);
					e.Handled = true;
					fieldList.PerformAction(UltraGridAction.EnterEditMode, false, false);
					break;
				case Keys.Left:
					fieldList.PerformAction(UltraGridAction.ExitEditMode, false, false);
					fieldList.PerformAction(UltraGridAction.PrevCellByTab, false, false);
					e.Handled = true;
					fieldList.PerformAction(UltraGridAction.EnterEditMode, false, false);
					break;
			}
		}

		/// <summary>
		/// Starts editing when a printable key is typed on a selected cell that is not already in
		/// edit mode, so typing replaces the cell's content.
		/// </summary>
		private void fieldList_KeyPress(object sender, KeyPressEventArgs e)
		{
			var ultraGrid = sender as UltraGrid;
			UltraGridCell activeCell = ultraGrid?.ActiveCell;

			// Only process this on a non-control character and in cell selection mode.
			if (activeCell == null || (activeCell.IsInEditMode) || !activeCell.CanEnterEditMode ||
				(char.IsControl(e.KeyChar)))
			{
				return;
			}

			// Switch to edit mode in the cell, as long as it can be edited.
			ultraGrid.PerformAction(UltraGridAction.EnterEditMode);

			// Stops here if entering edit mode failed or activated a different cell, so the
			// keystroke is handled normally.
			if (ultraGrid.ActiveCell != activeCell || !activeCell.IsInEditMode)
			{
				return;
			}

			EmbeddableEditorBase editor = fieldList.ActiveCell.EditorResolved;

			if (!editor.SupportsSelectableText)
			{
				return;
			}

			editor.SelectionStart = 0;
			editor.SelectionLength = editor.TextLength;
			// A masked editor's text is only cleared and the key is left unhandled, so the mask
			// processes it. Other editors receive the typed character directly.
			if (editor is EditorWithMask)
			{
				editor.SelectedText = string.Empty;
			}
			else
			{
				editor.SelectedText = new string(e.KeyChar, 1);

				// Indicate that the keystroke has been handled.
				e.Handled = true;
			}
		}

		/// <summary>
		/// A single click on a cell puts it straight into edit mode.
		/// </summary>
		private void fieldList_ClickCell(object sender, ClickCellEventArgs e)
		{
			fieldList.PerformAction(UltraGridAction.EnterEditMode);
		}

		#endregion

		#region Designer

		/// <summary>
		/// Designer-generated layout: the tree docks left, a splitter sits between the panels, the
		/// grid fills the rest and the title runs across the top. The constructor reads the image
		/// list by position 0 to 4.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseDataControl));
			this.memoryList = new System.Windows.Forms.TreeView();
			this.fieldList = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.m_imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.excelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.fieldList)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// memoryList
			// 
			this.memoryList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memoryList.HideSelection = false;
			this.memoryList.Location = new System.Drawing.Point(5, 5);
			this.memoryList.Name = "memoryList";
			this.memoryList.ShowPlusMinus = false;
			this.memoryList.Size = new System.Drawing.Size(142, 422);
			this.memoryList.TabIndex = 0;
			this.memoryList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.memoryList_NodeMouseClick);
			// 
			// fieldList
			// 
			this.fieldList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.fieldList.DisplayLayout.MaxRowScrollRegions = 1;
			this.fieldList.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.fieldList.DisplayLayout.Override.AllowMultiCellOperations = ((Infragistics.Win.UltraWinGrid.AllowMultiCellOperation)(((Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.Copy | Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.Cut) 
            | Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.Paste)));
			this.fieldList.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
			this.fieldList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fieldList.GesturesEnabled = Infragistics.Win.DefaultableBoolean.False;
			this.fieldList.Location = new System.Drawing.Point(5, 5);
			this.fieldList.Name = "fieldList";
			this.fieldList.Size = new System.Drawing.Size(573, 422);
			this.fieldList.TabIndex = 0;
			this.fieldList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.fieldList_InitializeLayout);
			this.fieldList.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.fieldList_InitializeRow);
			this.fieldList.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.fieldList_BeforeExitEditMode);
			this.fieldList.CellDataError += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.fieldList_CellDataError);
			this.fieldList.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.fieldList_ClickCell);
			this.fieldList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fieldList_KeyDown);
			this.fieldList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fieldList_KeyPress);
			this.fieldList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fieldList_MouseDown);
			// 
			// m_imlParentToolbar
			// 
			this.m_imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imlParentToolbar.ImageStream")));
			this.m_imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imlParentToolbar.Images.SetKeyName(0, "delete.ico");
			this.m_imlParentToolbar.Images.SetKeyName(1, "download_data.ico");
			this.m_imlParentToolbar.Images.SetKeyName(2, "upload_data.ico");
			this.m_imlParentToolbar.Images.SetKeyName(3, "import_data.ico");
			this.m_imlParentToolbar.Images.SetKeyName(4, "export_data.ico");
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
			this.lblTitle.Size = new System.Drawing.Size(744, 32);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Data Editor";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.memoryList);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(5);
			this.panel1.Size = new System.Drawing.Size(152, 432);
			this.panel1.TabIndex = 8;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.fieldList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(157, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(5);
			this.panel2.Size = new System.Drawing.Size(583, 432);
			this.panel2.TabIndex = 9;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(152, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 432);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.splitter1);
			this.panel3.Controls.Add(this.panel1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 32);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(744, 436);
			this.panel3.TabIndex = 8;
			// 
			// DatabaseDataControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.lblTitle);
			this.Name = "DatabaseDataControl";
			this.Size = new System.Drawing.Size(744, 468);
			((System.ComponentModel.ISupportInitialize)(this.fieldList)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Unsubscribes from the parent toolbar first so no click reaches a disposed control, then
		/// removes every button and image this control added. Errors from the parent toolbar during
		/// removal are ignored.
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
						m_parentToolbar.RemoveToolbarButton(m_clearAllButton);
						m_parentToolbar.RemoveToolbarButton(m_downloadButton);
						m_parentToolbar.RemoveToolbarButton(m_uploadButton);
						m_parentToolbar.RemoveToolbarButton(m_exportButton);
						m_parentToolbar.RemoveToolbarButton(m_importButton);
						m_parentToolbar.RemoveToolbarButton(m_clearTableButton);

						//remove images
						m_parentToolbar.RemoveImage(m_imageIdxImport);
						m_parentToolbar.RemoveImage(m_imageIdxExport);
						m_parentToolbar.RemoveImage(m_imageIdxUpload);
						m_parentToolbar.RemoveImage(m_imageIdxDownload);
						m_parentToolbar.RemoveImage(m_imageIdxClear);

						// Unbinding the grid releases its hold on the current table's DataTable.
						fieldList.DataSource = null;
					}
					catch
					{
					}
				}

				// The container holds the image list and Excel exporter created in the designer
				// code, so disposing it disposes them too.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	}
}
