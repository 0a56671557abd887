// From 064_EVTADORRevolutionrev1280v308/src/Database/DatabaseForms.cs, namespace renamed; a table holds at most 20 fields, as this model's message says.
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Properties;
using Infragistics.Win.UltraWinGrid;

namespace EVTADOR.Revolution.rev882d.v1.Database
{
    // The dialogs of the Database Schema and Database Editor screens. A table's records travel as
    // one line per record, the fields comma-separated in schema order: the indicator answers
    // DB.DATA#n with them, and takes each record as DB.ADD#n=field,field,...

    /// <summary>
    /// The progress window of a table's upload or download: the grid, the table, the connection
    /// and a status line.
    /// </summary>
    public abstract class TableTransferForm : Form
    {
        /// <summary>
        /// The grid whose DataSource is read and replaced; both subclasses cast that source to
        /// DataTable.
        /// </summary>
        protected readonly UltraGrid m_grid;
        protected readonly Table m_table;
        /// <summary>
        /// The indicator connection; it is kept here but never opened or closed by this form.
        /// </summary>
        protected readonly IIndicatorComm m_comm;
        /// <summary>
        /// Fills the client area, so the progress text is centred in the 320 by 80 window.
        /// </summary>
        protected readonly Label lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        protected TableTransferForm(string title, UltraGrid grid, Table table, IIndicatorComm comm)
        {
            m_grid = grid;
            m_table = table;
            m_comm = comm;
            // Gives, for example, "Upload Scales" when the table is named Scales.
            Text = title + " " + table.TableName;
            ClientSize = new Size(320, 80);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lblStatus);
        }
    }

    /// <summary>
    /// Reads the chosen table's records from the indicator into the editor's grid.
    /// </summary>
    public class UploadData : TableTransferForm
    {
        public UploadData(UltraGrid grid, Table table, IIndicatorComm comm)
            : base("Upload", grid, table, comm)
        {
        }

        /// <summary>
        /// Replaces the table's records by the indicator's; a table without records is reported.
        /// </summary>
        public void RecieveData()
        {
            // The request names the table by its Index, so table 3 sends DB.DATA#3; the whole
            // reply comes back as one string.
            string data = m_comm.GetData($"DB.DATA#{m_table.Index}", 0, 500, true, true, Encoding.UTF8);
            // data.Length counts the characters of the decoded reply.
            lblStatus.Text = string.Format(Resources.UploadData_ReceivingData__0__Bytes, data.Length);
            // Splitting on both CR and LF with empty entries removed turns "1,A\r\n2,B\r\n" into
            // two records; lines starting with "??" are dropped.
            string[] records = data.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Where(line => !line.StartsWith("??")).ToArray();
            // When no records are left, the table and the grid keep their current data.
            if (records.Length == 0)
            {
                MessageBox.Show(this, Resources.UploadData_RecieveData_The_selected_table_does_not_contain_any_records_);
                return;
            }
            // Clone copies the columns but no rows, so the new table starts empty with the grid's
            // schema.
            DataTable dataTable = ((DataTable)m_grid.DataSource).Clone();
            // Records beyond MaxRecords are ignored.
            foreach (string record in records.Take(m_table.MaxRecords))
            {
                // There is no quoting, so every comma separates fields.
                string[] fields = record.Split(',');
                DataRow row = dataTable.NewRow();
                // Extra fields are ignored, and missing ones leave the remaining columns at their
                // defaults: "1,A,x" read into two columns stores 1 and "A".
                for (int i = 0; i < Math.Min(fields.Length, dataTable.Columns.Count); i++)
                {
                    // A field that does not convert throws. The table is only swapped in at the
                    // end, so the grid then keeps its old data.
                    row[i] = Convert.ChangeType(fields[i], dataTable.Columns[i].DataType, CultureInfo.InvariantCulture);
                }
                dataTable.Rows.Add(row);
            }
            // The table and the grid get the same DataTable object, so edits made in the grid
            // reach the table.
            m_table.DataTable = dataTable;
            m_grid.DataSource = dataTable;
        }
    }

    /// <summary>
    /// Sends the grid's filled records to the indicator, one DB.ADD#n command each.
    /// </summary>
    public class DownloadData : TableTransferForm
    {
        public DownloadData(UltraGrid grid, Table table, IIndicatorComm comm)
            : base("Download", grid, table, comm)
        {
        }

        /// <summary>
        /// An empty record is skipped; a refused one throws, which the editor reports.
        /// </summary>
        public void SendData()
        {
            // The grid must be bound to a DataTable, or the cast throws.
            var dataTable = (DataTable)m_grid.DataSource;
            int sent = 0;
            foreach (DataRow row in dataTable.Rows)
            {
                // A row counts as empty when every field is DBNull or formats to empty text; such
                // rows are neither sent nor counted.
                if (row.ItemArray.All(field => field == DBNull.Value || Convert.ToString(field).Length == 0))
                {
                    continue;
                }
                // Fields are formatted with the invariant culture, so 2.5 is sent as 2.5 whatever
                // the user's settings.
                string record = string.Join(",", row.ItemArray.Select(field => Convert.ToString(field, CultureInfo.InvariantCulture)));
                // Each record is its own command: table 2 with fields 7 and Box sends
                // DB.ADD#2=7,Box. Records sent before a refusal are not taken back here.
                if (!m_comm.SendCommand($"DB.ADD#{m_table.Index}={record}", 0))
                {
                    // Only sent records are counted, so with rows A, empty, B a refusal of B
                    // reports record 2.
                    throw new InvalidOperationException("The indicator refused record " + (sent + 1));
                }
                lblStatus.Text = (++sent).ToString(CultureInfo.CurrentCulture);
                // DoEvents pumps pending messages so the status label repaints during the loop.
                Application.DoEvents();
            }
        }
    }

    /// <summary>
    /// Writes the grid's records to a comma-separated text file the user names: OK when written,
    /// Abort when it fails, Cancel when no file was chosen.
    /// </summary>
    public class ExportTable : Form
    {
        private readonly UltraGrid m_grid;

        public ExportTable(UltraGrid grid)
        {
            m_grid = grid;
        }

        /// <summary>
        /// Hides Form.ShowDialog with new, so this runs only when called through an ExportTable
        /// reference; the form itself is never shown.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            using (var saveDialog = new SaveFileDialog { Filter = "Text Files (*.txt)|*.txt", DefaultExt = ".txt" })
            {
                // Closing or cancelling the file dialog gives Cancel and writes nothing.
                if (saveDialog.ShowDialog() != DialogResult.OK)
                {
                    return DialogResult.Cancel;
                }
                try
                {
                    // WriteAllLines replaces any existing file of that name.
                    File.WriteAllLines(saveDialog.FileName, ToLines((DataTable)m_grid.DataSource));
                    return DialogResult.OK;
                }
                catch (Exception)
                {
                    // Any failure, such as an IOException, becomes Abort, and the exception itself
                    // is discarded.
                    return DialogResult.Abort;
                }
            }
        }

        /// <summary>
        /// The column names, then each record that holds anything.
        /// </summary>
        internal static string[] ToLines(DataTable dataTable)
        {
            // Columns Id and Name with rows (1, "A") and (empty, empty) give the lines "Id,Name"
            // and "1,A". A row is kept when any field is non-null and non-empty, the reverse of
            // the test SendData uses to skip rows.
            return new[] { string.Join(",", dataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) }
                .Concat(dataTable.Rows.Cast<DataRow>()
                    .Where(row => row.ItemArray.Any(field => field != DBNull.Value && Convert.ToString(field).Length > 0))
                    .Select(row => string.Join(",", row.ItemArray.Select(field => Convert.ToString(field, CultureInfo.InvariantCulture)))))
                .ToArray();
        }
    }

    /// <summary>
    /// Reads a comma-separated text file (as ExportTable writes it, its first line naming the
    /// columns) into a table of the current schema and shows it; OK takes it.
    /// </summary>
    public class ImportWizard : Form
    {
        public ImportWizard(string fileName, Table table)
        {
            // The table and its columns come from the current schema, not from the file.
            ImportData = new DataTable(table.TableName);
            foreach (DatabaseField field in table.Schema)
            {
                ImportData.Columns.Add(field.Name, DatabaseType.GetSystemType(field.Type));
            }
            string[] lines = File.ReadAllLines(fileName);
            // The first line counts as a header only if it exactly equals the schema's field names
            // joined by commas; a header in another order or with spaces is read as data.
            bool hasHeader = lines.Length > 0 && lines[0] == string.Join(",", table.Schema.Select(f => f.Name));
            // Blank lines are skipped, and at most MaxRecords data lines are read.
            foreach (string line in lines.Skip(hasHeader ? 1 : 0).Where(l => l.Length > 0).Take(table.MaxRecords))
            {
                string[] fields = line.Split(',');
                DataRow row = ImportData.NewRow();
                for (int i = 0; i < Math.Min(fields.Length, ImportData.Columns.Count); i++)
                {
                    // A field that does not convert to its column type throws out of the
                    // constructor, so the wizard is never shown.
                    row[i] = Convert.ChangeType(fields[i], ImportData.Columns[i].DataType, CultureInfo.InvariantCulture);
                }
                ImportData.Rows.Add(row);
            }

            Text = "Import " + Path.GetFileName(fileName);
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = ImportData };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "Import", DialogResult = DialogResult.OK };
            // With RightToLeft flow, Cancel is added first and so sits at the right edge.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(grid);
            Controls.Add(buttons);
            // Enter chooses Import and Escape chooses Cancel; both buttons close the dialog
            // through their DialogResult.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Filled once in the constructor; the caller reads it after OK.
        /// </summary>
        public DataTable ImportData { get; }
    }

    /// <summary>
    /// Edits a table's name, its number of records and its fields (name, type, size). The name
    /// must be an identifier; at most 20 fields. OK writes the edits to the table.
    /// </summary>
    public class DatabaseConfigForm : Form
    {
        /// <summary>
        /// Checked only when the user adds a row; fields loaded from the schema are not counted
        /// against it.
        /// </summary>
        private const int MAX_FIELDS = 20;
        private readonly Table m_table;
        private readonly TextBox tableName = new TextBox();
        /// <summary>
        /// NumericUpDown throws when Value goes outside Minimum..Maximum, which is why the
        /// constructor clamps MaxRecords before assigning it.
        /// </summary>
        private readonly NumericUpDown maxRecords = new NumericUpDown { Minimum = 1, Maximum = 999999 };
        private readonly DataGridView fields = new DataGridView();
        private readonly ErrorProvider errorProvider = new ErrorProvider();

        public DatabaseConfigForm(Table table)
        {
            m_table = table;
            Text = "Table " + table.Index;
            ClientSize = new Size(480, 420);
            StartPosition = FormStartPosition.CenterParent;

            var header = new TableLayoutPanel { Dock = DockStyle.Top, Height = 60, ColumnCount = 2 };
            header.Controls.Add(new Label { Text = "Table Name", AutoSize = true }, 0, 0);
            header.Controls.Add(tableName, 1, 0);
            header.Controls.Add(new Label { Text = "Maximum Records", AutoSize = true }, 0, 1);
            header.Controls.Add(maxRecords, 1, 1);
            tableName.Text = table.TableName;
            tableName.TextChanged += tableName_TextChanged;
            // Clamping keeps the assignment legal: a table with MaxRecords 0 shows 1.
            maxRecords.Value = Math.Min(Math.Max(table.MaxRecords, 1), 999999);

            fields.Dock = DockStyle.Fill;
            fields.Columns.Add(new DataGridViewTextBoxColumn { Name = "FieldName", HeaderText = "Field Name" });
            var typeColumn = new DataGridViewComboBoxColumn { Name = "FieldType", HeaderText = "Type" };
            // The combo offers every DBType except None, each shown by its string form.
            typeColumn.Items.AddRange(Enum.GetValues(typeof(DatabaseType.DBType)).Cast<DatabaseType.DBType>()
                                          .Where(t => t != DatabaseType.DBType.None).Select(t => (object)DatabaseType.GetString(t)).ToArray());
            fields.Columns.Add(typeColumn);
            fields.Columns.Add(new DataGridViewTextBoxColumn { Name = "FieldSize", HeaderText = "Size" });
            foreach (DatabaseField field in table.Schema)
            {
                fields.Rows.Add(field.Name, DatabaseType.GetString(field.Type), field.Size.ToString(CultureInfo.CurrentCulture));
            }
            fields.UserAddedRow += (s, e) =>
            {
                // Rows.Count includes the empty new-row placeholder, so Count - 1 is the real
                // number of fields. With 21 fields, the one just added, second from last, is
                // removed.
                if (fields.Rows.Count - 1 > MAX_FIELDS)
                {
                    MessageBox.Show(this, Resources.DatabaseConfigForm_addButton_Click_Database_can_only_contain_up_to_20_Fields);
                    fields.Rows.RemoveAt(fields.Rows.Count - 2);
                }
            };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "OK" };
            btnOk.Click += btnOk_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(fields);
            Controls.Add(header);
            Controls.Add(buttons);
            CancelButton = btnCancel;
        }

        private static bool IsValidName(string name)
        {
            // Allows a letter or underscore followed by word characters: "_id1" passes, while
            // "1id" and the empty string fail.
            return Regex.IsMatch(name, @"^[A-Za-z_]\w*$");
        }

        private void tableName_TextChanged(object sender, EventArgs e)
        {
            // An empty message clears the error mark.
            errorProvider.SetError(tableName, IsValidName(tableName.Text) ? string.Empty : Resources.DatabaseConfigForm__tableName_TextChanged_Invalid_Table_Name);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An invalid name leaves the dialog open, because the OK button has no DialogResult of
            // its own.
            if (!IsValidName(tableName.Text))
            {
                return;
            }
            m_table.TableName = tableName.Text;
            m_table.MaxRecords = (int)maxRecords.Value;
            // The schema is rebuilt from the grid, so fields are stored in grid order and removed
            // rows disappear.
            m_table.Schema.Clear();
            foreach (DataGridViewRow row in fields.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
                string name = Convert.ToString(row.Cells[0].Value);
                if (!IsValidName(name))
                {
                    // Rows whose name is not an identifier, blank ones included, are dropped
                    // without notice.
                    continue;
                }
                DatabaseType.DBType type = DatabaseType.GetTypeFromString(Convert.ToString(row.Cells[1].Value));
                int size;
                // Only a positive integer size is passed on; "0", "-4" or "abc" use the
                // two-argument DatabaseField constructor.
                m_table.Schema.Add(int.TryParse(Convert.ToString(row.Cells[2].Value), out size) && size > 0
                    ? new DatabaseField(name, type, size)
                    : new DatabaseField(name, type));
            }
            // Called only after the schema has been fully rebuilt.
            m_table.MarkSchemaChanged();
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }
    }
}
