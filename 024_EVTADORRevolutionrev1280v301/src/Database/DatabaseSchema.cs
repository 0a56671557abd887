/*
 * Defines a table field record (name, type, byte size) and a Windows Forms control that edits the
 * tables of an indicator's database. The control's constructor builds the designer layout and then
 * reads the indicator's database collection. InitControls picks the working database before
 * LoadData fills the grid from it, so those two calls must stay in that order. Add, edit, delete,
 * cut and paste all act on that working database and then call LoadData to rebuild every row. The
 * second constructor first runs the first one, then adds separator, add, edit and delete buttons
 * to an optional parent toolbar; Dispose removes them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Database {
	/// <summary>
	/// DatabaseField
	/// </summary>
	public class DatabaseField {

		string m_name;

		DatabaseType.DBType m_type;

		int m_size;

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="name"></param>
		/// <param name="type"></param>
		public DatabaseField(string name, DatabaseType.DBType type) {
			m_name = name;
			m_type = type;
			// The size comes from the type's default, for example LongInt gives 4, FixedString
			// gives 20 and None gives 0.
			m_size = DatabaseType.GetDefaultSize(m_type);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name"></param>
		/// <param name="type"></param>
		/// <param name="size"></param>
		public DatabaseField(string name, DatabaseType.DBType type, int size) {
			m_name = name;
			m_type = type;
			m_size = size;
		}

		/// <summary>
		/// Clone this field
		/// </summary>
		/// <returns></returns>
		public DatabaseField Clone() {
			// Uses the three-argument constructor so the current size is carried over instead of
			// being reset to the type's default.
			DatabaseField newField = new DatabaseField(m_name, m_type, m_size);

			return newField;
		}

		/// <summary>
		/// Convert a typed DBType to an iRite string type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static string ConvertToiRiteType(DatabaseType.DBType type) {
			// Several database types fold into one iRite type: Byte, ShortInt and LongInt all
			// become "Integer". None and any unlisted value give "None".
			string retStr = "None";

			switch (type) {
				case DatabaseType.DBType.Byte:
				case DatabaseType.DBType.ShortInt:
				case DatabaseType.DBType.LongInt:
					retStr = "Integer";
					break;
				case DatabaseType.DBType.SingleReal:
				case DatabaseType.DBType.DoubleReal:
					retStr = "Real";
					break;
				case DatabaseType.DBType.FixedString:
				case DatabaseType.DBType.VariableString:
					retStr = "String";
					break;
				case DatabaseType.DBType.DateTime:
					retStr = "DateTime";
					break;
				default:
					retStr = "None";
					break;
			}
			return retStr;
		}

		/// <summary>
		/// Field name
		/// </summary>
		public string Name {
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Field type
		/// </summary>
		public DatabaseType.DBType Type {
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// Field size
		/// </summary>
		public int Size {
			get { return m_size; }
			set { m_size = value; }
		}
	}

	/// <summary>
	/// DatabaseSchemaControl
	/// </summary>
	public class DatabaseSchemaControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard {

		/// <summary>
		/// Limit in KB for the running total of table sizes in LoadData; rows where the total is
		/// above it are shown in red.
		/// </summary>
		const double DBSIZE = 449218.75;  //kb

		ToolBarButton m_addButton;

		/// <summary>
		/// A value of -1 means the image was not added to the parent toolbar, and the matching
		/// button is then created without an ImageIndex.
		/// </summary>
		int m_imageIdxAdd = -1;

		int m_imageIdxDelete = -1;

		int m_imageIdxEdit = -1;

		/// <summary>
		/// Set by InitControls to the last database enumerated. LoadData, the toolbar actions and
		/// the clipboard actions all read it, and it stays null if the collection is empty.
		/// </summary>
		Database m_currentDatabase;

		DatabaseCollection m_database;

		ToolBarButton m_deleteButton;

		ToolBarButton m_editButton;

		ImageList m_imlParentToolbar;

		Indicator m_indicator;

		ListView m_memoryList;

		IParentToolbar m_parentToolbar;

		Panel m_panel1;

		ToolBarButton m_seperatorButton;

		AppSettings m_settings;

		DataGridView m_tableList;

		#region Designer variables
		private IContainer components;
		private Panel databaseSchemaPanel;
		private RichTextBox m_rtfTextView;
		private Panel panel1;
		private Panel panel2;
		private Splitter splitter1;
		internal TileLabel tileLabel1;
		private DataGridViewTextBoxColumn tableSize;
		private DataGridViewTextBoxColumn maxRows;
		private DataGridViewTextBoxColumn tableNameCol;
		private DataGridViewTextBoxColumn indexCol;
		#endregion

		/// <summary>
		/// Holds the same Table object that the grid row's Tag refers to. Paste passes this object
		/// to AddTable as it is.
		/// </summary>
		Table m_copiedTable;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="indicator"></param>
		public DatabaseSchemaControl(Indicator indicator) {
			// Must run first, because m_tableList and the other controls used below are created
			// here.
			InitializeComponent();

			m_settings = AppSettings.Create();
			m_settings.SettingsChanged += SettingsChanged;

			m_tableList.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
			m_tableList.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
			m_tableList.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
			m_tableList.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

			m_indicator = indicator;
			m_database = m_indicator.Database;

			// Must come before LoadData, since LoadData enumerates m_currentDatabase, which
			// InitControls assigns.
			InitControls();

			LoadData();

		}

		/// <summary>
		/// DatabaseSchemaControl
		/// </summary>
		/// <param name="indicator">indicator</param>
		/// <param name="parentToolbar">parentToolbar</param>
		public DatabaseSchemaControl(Indicator indicator, IParentToolbar parentToolbar) : this(indicator){
			// With a null toolbar no buttons are created and m_parentToolbar stays null, which
			// Dispose checks before unhooking.
			if(parentToolbar != null) {
				// assign locals
				m_parentToolbar = parentToolbar;

				// create a toolbar seperator
				m_seperatorButton = new ToolBarButton { Style = ToolBarButtonStyle.Separator };
				// add button to toolbar
				m_parentToolbar.AddToolbarButton(m_seperatorButton);

				// attempt to add item images to toolbar
				// ----------------------------------------
				// Index   Image Name
				// 0       add_table.ico
				// 1       edit_table.ico
				// 2       delete.ico
				try {
					// add the add item image to parent toolbar
					m_imageIdxAdd = m_parentToolbar.AddImage(m_imlParentToolbar.Images[0], Color.Transparent);

					// add the edit item image to parent toolbar
					m_imageIdxEdit = m_parentToolbar.AddImage(m_imlParentToolbar.Images[1], Color.Transparent);

					// Images 0 to 2 are the add, edit and delete icons. If one AddImage call
					// throws, the later indices keep -1, the error is only traced, and the buttons
					// are still added without images.
					m_imageIdxDelete = m_parentToolbar.AddImage(m_imlParentToolbar.Images[2], Color.Transparent);

				} catch (Exception ex) {
					Trace.WriteLine(ex);
				}

				// Add the even handle to the toolbar button
				m_parentToolbar.ToolBarButtonClicked += ToolBarButtonClicked;

				// Create tool bar items
				// ---------------------
				// create add button
				m_addButton = new ToolBarButton() {
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Resources.DatabaseSchemaControl_DatabaseSchemaControl_Add_Table,
					Tag = "ADD"
				};
				// if we have the add images then apply the image
				if(m_imageIdxAdd != -1) {
					m_addButton.ImageIndex = m_imageIdxAdd;
				}
				// add button to toolbar
				m_parentToolbar.AddToolbarButton(m_addButton);

				// create edit tool bar button
				m_editButton = new ToolBarButton() {
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Resources.DatabaseSchemaControl_DatabaseSchemaControl_Edit_Table,
					Tag = "EDIT"
				};

				// if we have edit images then apply the image
				if(m_imageIdxEdit != -1) {
					m_editButton.ImageIndex = m_imageIdxEdit;
				}

				// add button to toolbar
				m_parentToolbar.AddToolbarButton(m_editButton);

				// create delete button
				m_deleteButton = new ToolBarButton() {
					Style = ToolBarButtonStyle.PushButton,
					ToolTipText = Resources.DatabaseSchemaControl_DatabaseSchemaControl_Delete_Table,
					Tag = "DELETE"
				};
				// if we have the delete images then apply the image
				if(m_imageIdxDelete != -1) {
					m_deleteButton.ImageIndex = m_imageIdxDelete;
				}
				// add button to toolbar
				m_parentToolbar.AddToolbarButton(m_deleteButton);
			}
		}

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc) {
			string retStr = null;

			// Print output comes entirely from the database collection, not from the grid.
			retStr = m_database.GetPrintData(pc);

			return retStr;
		}

		#endregion

		#region IChildView Members

		void IChildView.SetView(ChildViewType newView) {
			// ControllerGraphics brings the grid back; any other view swaps in a read-only text
			// box built from the database's text data. The box is only created when none exists,
			// so calling this twice for text view does nothing the second time.
			this.SuspendLayout();

			// are we setting to data view
			if(newView == ChildViewType.ControllerGraphics) {
				// does the textview have anything
				if(m_rtfTextView != null) {
					// remove it from the controls
					m_rtfTextView.Visible = false;
					// The text box is removed before the loop, so the loop only makes the original
					// controls visible again.
					databaseSchemaPanel.Controls.Remove(m_rtfTextView);
					m_rtfTextView.Dispose();
					// add the original controls back
					foreach(Control control in databaseSchemaPanel.Controls) {
						control.Visible = true;
					}

					m_rtfTextView = null;
				}

			} else {
				// we are setting to text view
				// do we have one currently
				if(m_rtfTextView == null) {
					// create it
					m_rtfTextView = new RichTextBox() {
						Dock = DockStyle.Fill,
						BorderStyle = BorderStyle.Fixed3D
					};

					// remove the original controls 
					foreach(Control control in databaseSchemaPanel.Controls) {
						// The original controls are hidden before the text box is added, so the
						// new box is not hidden by this loop.
						control.Visible = false;
					}

					// add it to the control list
					databaseSchemaPanel.Controls.Add(m_rtfTextView);

					// get the text from the indicatoird
					string textData = m_indicator.Database.GetTextViewData();

					// assign to view
					m_rtfTextView.Text = textData;

					// set the background colour
					m_rtfTextView.BackColor = SystemColors.Window;

					// make sure its visible
					m_rtfTextView.Visible = true;
				}

			}
			// Passing true runs the pending layout at once, so a newly added docked text box fills
			// the panel.
			this.ResumeLayout(true);
		}

		#endregion

		#region " Clipboard "
		bool IClipboard.CanCut {
			get {
				// A cut needs the grid to have focus and a current row.
				if(this.ActiveControl is DataGridView) {
					// make sure we have a row selected
					if(m_tableList.CurrentRow != null) {
						// we are good to perform a cut
						return true;
					}
					return false;
				}
				return false;
			}
		}

		void IClipboard.Cut() {
			if(this.ActiveControl is DataGridView) {
				// make sure a row is selected
				if(m_tableList.CurrentRow != null) {
					// get the table
					Table table = (Table)m_tableList.CurrentRow.Tag;
					// save the table to local memory
					m_copiedTable = table;
					// remove the table from the indicator
					m_currentDatabase.RemoveTable(table);
					// The removed table stays in m_copiedTable, so it can be pasted back later.
					LoadData();
				}
			}
		}

		bool IClipboard.CanCopy {
			get {
				if(this.ActiveControl is DataGridView) {
					// make sure we have a row selected
					if(m_tableList.CurrentRow != null) {
						// we are good to perform a copy
						return true;
					}
					return false;
				}
				return false;
			}
		}

		void IClipboard.Copy() {
			if(this.ActiveControl is DataGridView) {
				// make sure a row is selected
				if(m_tableList.CurrentRow != null) {
					// get the table
					Table table = (Table)m_tableList.CurrentRow.Tag;
					// save the table to local memory
					m_copiedTable = table;
				}
			}
		}

		bool IClipboard.CanPaste {
			get {
				if(this.ActiveControl is DataGridView) {
					// Paste is offered whenever something has been copied or cut, whether or not a
					// row is selected.
					if(m_copiedTable != null) {
						return true;
					}

					return false;
				}
				return false;
			}
		}

		void IClipboard.Paste() {
			if(this.ActiveControl is DataGridView) {
				m_currentDatabase.AddTable(m_copiedTable);
				LoadData();
			}
		} // Paste

		bool IClipboard.CanUndo {
			get {
				return false;
			}
		}

		void IClipboard.Undo() {} // Undo

		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults() {
			// Defaults are reloaded in the database collection first, then the grid is rebuilt
			// from the result.
			m_database.ReloadDefaults();
			LoadData();
		}

		#endregion

		void SettingsChanged(object sender, EventArgs e) {
			// Keeps the title label's tiling in step with the application settings each time they
			// change.
			tileLabel1.TileImage = m_settings.TileBackgrounds;
			tileLabel1.TileImageIndex = m_settings.TileImageIndex;
		}

		void LoadData() {
			double dbSize = 0;

			// The grid is always rebuilt from scratch, so rows never go stale after a table is
			// added or removed.
			m_tableList.Rows.Clear();

			// add the files that exist
			foreach(Table table in m_currentDatabase) {
				dbSize += table.Size;

				// add the table
				DataGridViewRow row = AddTable(table);

				// The check uses the total so far, including this table. With tables of 300000 and
				// 200000 KB, the first row gives 300000, which is within the limit; the second
				// gives 500000, which is above 449218.75, so the second row turns red.
				bool overFlow = (dbSize > DBSIZE);

				row.DefaultCellStyle.BackColor = overFlow ? Color.PaleVioletRed : SystemColors.Window;
				row.DefaultCellStyle.ForeColor = overFlow ? Color.Black : SystemColors.WindowText;
			}
		}

		DataGridViewRow AddTable(Table table) {
			// The Table object is kept in the row's Tag; Cut, Copy, Delete and EditTable cast it
			// back from CurrentRow.Tag.
			DataGridViewRow row = new DataGridViewRow { Tag = table };
			row.CreateCells(m_tableList);

			row.Cells[0].Value = string.Format("{0}", table.Index);
			row.Cells[1].Value = table.TableName;
			row.Cells[2].Value = string.Format("{0} Rows", table.MaxRecords);
			// For example, a size of 1234.5 shows as "1,234.50 KB" under an en-US culture.
			row.Cells[3].Value = table.Size.ToString("N2", CultureInfo.CurrentCulture) + " KB";

			m_tableList.Rows.Add(row);
			// The grid is sorted again after each row is added, so the order shown can differ from
			// the enumeration order that LoadData uses for the running total.
			m_tableList.Sort(indexCol, ListSortDirection.Ascending);

			return row;
		}

		void InitControls() {	
			// Adds one list item per database, each with the same label. Because the assignment
			// runs every time, the last database becomes the working one.
			foreach(Database database in m_database) {
				ListViewItem item = new ListViewItem(Resources.DatabaseSchemaControl_InitControls_Onboard_Database){Tag = database};

				m_currentDatabase = database;
				// add database to list
				m_memoryList.Items.Add(item);
			}
		}

		void ToolBarButtonClicked(object sender, ToolBarButtonClickedEventArgs e) {
			// The tags compared here are the ones set on the buttons in the constructor. The
			// comparison is ordinal and case-sensitive, and clicks with any other tag are ignored.
			if(string.CompareOrdinal(e.button.Tag.ToString(), "ADD") == 0) {
				m_currentDatabase.AddTable();
				LoadData();
				return;
			}

			if(string.CompareOrdinal(e.button.Tag.ToString(), "EDIT") == 0) {
				EditTable();
				return;
			}

			if(string.CompareOrdinal(e.button.Tag.ToString(), "DELETE") == 0) {
				// Delete does nothing when no row is current.
				if(m_tableList.CurrentRow != null) {

					m_currentDatabase.RemoveTable((Table)m_tableList.CurrentRow.Tag);
					LoadData();
				}
				return;
			}
		}

		void tableList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			EditTable();
		}

		void EditTable() {
			if(m_tableList.CurrentRow != null) {
				// The dialog is modal. The grid is rebuilt after it closes whatever the dialog
				// result, and the form is disposed when the using block ends.
				using(DatabaseConfigForm db = new DatabaseConfigForm((Table)m_tableList.CurrentRow.Tag)) {
					db.ShowDialog(this);
					LoadData();
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>

		void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSchemaControl));
            this.m_panel1 = new System.Windows.Forms.Panel();
            this.m_memoryList = new System.Windows.Forms.ListView();
            this.m_imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
            this.tileLabel1 = new EVTADOR.Revolution.Library.TileLabel();
            this.m_tableList = new System.Windows.Forms.DataGridView();
            this.indexCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxRows = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.databaseSchemaPanel = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableList)).BeginInit();
            this.databaseSchemaPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panel1
            // 
            this.m_panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_panel1.Controls.Add(this.m_memoryList);
            this.m_panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_panel1.Location = new System.Drawing.Point(0, 0);
            this.m_panel1.Name = "m_panel1";
            this.m_panel1.Padding = new System.Windows.Forms.Padding(5);
            this.m_panel1.Size = new System.Drawing.Size(185, 455);
            this.m_panel1.TabIndex = 2;
            // 
            // m_memoryList
            // 
            this.m_memoryList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_memoryList.FullRowSelect = true;
            this.m_memoryList.HideSelection = false;
            this.m_memoryList.Location = new System.Drawing.Point(5, 5);
            this.m_memoryList.MultiSelect = false;
            this.m_memoryList.Name = "m_memoryList";
            this.m_memoryList.Size = new System.Drawing.Size(173, 443);
            this.m_memoryList.TabIndex = 0;
            this.m_memoryList.UseCompatibleStateImageBehavior = false;
            this.m_memoryList.View = System.Windows.Forms.View.List;
            // 
            // m_imlParentToolbar
            // 
            this.m_imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imlParentToolbar.ImageStream")));
            this.m_imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imlParentToolbar.Images.SetKeyName(0, "add_table.ico");
            this.m_imlParentToolbar.Images.SetKeyName(1, "edit_table.ico");
            this.m_imlParentToolbar.Images.SetKeyName(2, "delete.ico");
            // 
            // tileLabel1
            // 
            this.tileLabel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tileLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileLabel1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tileLabel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tileLabel1.Image = ((System.Drawing.Image)(resources.GetObject("tileLabel1.Image")));
            this.tileLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tileLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tileLabel1.Location = new System.Drawing.Point(0, 0);
            this.tileLabel1.Name = "tileLabel1";
            this.tileLabel1.Size = new System.Drawing.Size(744, 40);
            this.tileLabel1.TabIndex = 4;
            this.tileLabel1.Text = "Table Editor";
            this.tileLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tableList
            // 
            this.m_tableList.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.m_tableList.AllowUserToAddRows = false;
            this.m_tableList.AllowUserToDeleteRows = false;
            this.m_tableList.AllowUserToResizeRows = false;
            this.m_tableList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tableList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_tableList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexCol,
            this.tableNameCol,
            this.maxRows,
            this.tableSize});
            this.m_tableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableList.Location = new System.Drawing.Point(5, 5);
            this.m_tableList.MultiSelect = false;
            this.m_tableList.Name = "m_tableList";
            this.m_tableList.ReadOnly = true;
            this.m_tableList.RowHeadersVisible = false;
            this.m_tableList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.m_tableList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_tableList.Size = new System.Drawing.Size(538, 443);
            this.m_tableList.TabIndex = 0;
            this.m_tableList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tableList_CellMouseDoubleClick);
            // 
            // indexCol
            // 
            this.indexCol.HeaderText = "Index";
            this.indexCol.MinimumWidth = 40;
            this.indexCol.Name = "indexCol";
            this.indexCol.ReadOnly = true;
            this.indexCol.Width = 40;
            // 
            // tableNameCol
            // 
            this.tableNameCol.HeaderText = "Table Name";
            this.tableNameCol.Name = "tableNameCol";
            this.tableNameCol.ReadOnly = true;
            // 
            // maxRows
            // 
            this.maxRows.HeaderText = "Max Row";
            this.maxRows.Name = "maxRows";
            this.maxRows.ReadOnly = true;
            // 
            // tableSize
            // 
            this.tableSize.HeaderText = "Size";
            this.tableSize.Name = "tableSize";
            this.tableSize.ReadOnly = true;
            // 
            // databaseSchemaPanel
            // 
            this.databaseSchemaPanel.AutoScroll = true;
            this.databaseSchemaPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.databaseSchemaPanel.Controls.Add(this.m_tableList);
            this.databaseSchemaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.databaseSchemaPanel.Location = new System.Drawing.Point(190, 0);
            this.databaseSchemaPanel.Name = "databaseSchemaPanel";
            this.databaseSchemaPanel.Padding = new System.Windows.Forms.Padding(5);
            this.databaseSchemaPanel.Size = new System.Drawing.Size(550, 455);
            this.databaseSchemaPanel.TabIndex = 5;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(185, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(5, 455);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tileLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 39);
            this.panel1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.databaseSchemaPanel);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.m_panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(744, 459);
            this.panel2.TabIndex = 1;
            // 
            // DatabaseSchemaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "DatabaseSchemaControl";
            this.Size = new System.Drawing.Size(744, 498);
            this.m_panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tableList)).EndInit();
            this.databaseSchemaPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Clean up any memory we allocated
		/// </summary>
		/// <param name="disposing">true if to free all resources; false otherwise</param>
		protected override void Dispose(bool disposing) {

			if(disposing) {
				// Unsubscribes so that the settings object no longer calls SettingsChanged on this
				// disposed control.
				m_settings.SettingsChanged -= SettingsChanged;

				// if we have a parent then unhook from its events
				if(m_parentToolbar != null) {

					// remove the tool bar event handler
					m_parentToolbar.ToolBarButtonClicked -= ToolBarButtonClicked;

					// attempt to remove toolbar items
					try {
						// remove tool bar buttons
						m_parentToolbar.RemoveToolbarButton(m_addButton);
						m_parentToolbar.RemoveToolbarButton(m_editButton);
						m_parentToolbar.RemoveToolbarButton(m_deleteButton);
						m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
						// remove tool bar images index
						m_parentToolbar.RemoveImage(m_imageIdxDelete);
						m_parentToolbar.RemoveImage(m_imageIdxEdit);
						m_parentToolbar.RemoveImage(m_imageIdxAdd);

					} catch (Exception ex){
						Trace.WriteLine(ex, "DatabaeSchemaControl Dispose");
					}
				}

				if(components != null) {
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base control always releases its own
			// resources.
			base.Dispose(disposing);
		}
	}

}
