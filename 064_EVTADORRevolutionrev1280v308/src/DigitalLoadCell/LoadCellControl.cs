/*
 * Lists an indicator's digital load cells on the left and edits the selected cell's alias, trim,
 * address and capacity on a tab on the right. Selecting an item looks the cell up by the command
 * suffix kept in the item's Tag, and LoadData copies its parameters into the text boxes while
 * m_isLoading is set, so the TextChanged handlers don't write them back. Each TextChanged handler
 * parses the text into the current cell and flags failures with the error provider. Each Leave
 * handler rewrites the box from the stored value. The control can also swap its editor for a
 * read-only text view, routes clipboard commands to the focused text box, and hands printing,
 * defaults and indicator sync to the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.DigitalLoadCell;

public class LoadCellControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
{
    /// <summary>
    /// Collection taken from the indicator; the list, printing, sync and defaults all go through
    /// it.
    /// </summary>
    private readonly LoadCellDataCollection m_loadCells;
    private readonly AppSettings m_settings;
    /// <summary>
    /// Null until a list item is selected, and every edit handler returns early while it is null.
    /// </summary>
    private LoadCellData m_currentLoadCell;
    /// <summary>
    /// True only inside LoadData, so text written there is not parsed back into the cell.
    /// </summary>
    private bool m_isLoading;
    /// <summary>
    /// Exists only while the text view is shown; SetView creates and disposes it.
    /// </summary>
    private RichTextBox m_rtfTextView;
    internal Panel Panel1;
    private ErrorProvider ErrorProvider1;
    internal Panel Panel2;
    internal TileLabel lblTitle;
    internal TabControl tabSections;
    internal TabPage generalTab;
    internal Splitter splVSplitter;
    private Panel panel3;
    internal ListView lvwItems;
    private ImageList imageList1;
    private IContainer components;
    private TextBox capacityTextBox;
    private TextBox addressTextBox;
    private TextBox trimTextBox;
    private TextBox aliasTextBox;
    private Label label65;
    private Label label63;
    private Label label59;
    private Label label56;

    /// <summary>
    /// The list is filled but nothing is selected, so the text boxes stay empty until the user
    /// picks a cell.
    /// </summary>
    public LoadCellControl(Indicator indicator)
    {
        InitializeComponent();

        m_settings = AppSettings.Create();
        // Unsubscribed in Dispose.
        m_settings.SettingsChanged += SettingsChanged;
        lblTitle.TileImage = m_settings.TileBackgrounds;
        lblTitle.TileImageIndex = m_settings.TileImageIndex;

        m_loadCells = indicator.DigitalLoadCells;
        LoadCellsList();
    }

    string IChildPrint.GetPrintData(IPrintController pc) => ((IChildPrint)m_loadCells).GetPrintData(pc);

    /// <summary>
    /// Sends every cell in turn, then the commit command; if any cell's send fails, the remaining
    /// cells and the commit are not sent.
    /// </summary>
    bool IChildSync.SendToIndicator(IIndicatorComm indicatorComm) => m_loadCells.ToList().All(loadCell => loadCell.SendToIndicator(indicatorComm, DownloadScreenErrHandler)) && indicatorComm.SendCommand("KCOMMIT", 0, 10000, 5, Encoding.UTF8);

    bool IChildSync.GetFromIndicator(IIndicatorComm indicatorComm)
    {
        // The boxes are refreshed after the fetch whatever it returns, and the fetch's result is
        // passed on unchanged.
        var result = m_loadCells.GetFromIndicator(indicatorComm, true);
        LoadData();
        return result;
    }

    /// <summary>
    /// The graphics view restores the editor; any other view type builds the text view. The text is
    /// captured once, when the box is created, so choosing the text view again while it is already
    /// shown does not refresh it.
    /// </summary>
    void IChildView.SetView(ChildViewType newView)
    {
        SuspendLayout();
        if (newView == ChildViewType.ControllerGraphics)
        {
            if (m_rtfTextView != null)
            {
                m_rtfTextView.Visible = false;
                // Removed and nulled so the next switch to text view builds a fresh box.
                Panel2.Controls.Remove(m_rtfTextView);
                m_rtfTextView.Dispose();
                m_rtfTextView = null;
            }

            tabSections.Visible = true;
            splVSplitter.Visible = true;
            lvwItems.Visible = true;
            panel3.Visible = true;
        }
        else
        {
            if (m_rtfTextView == null)
            {
                tabSections.Visible = false;
                splVSplitter.Visible = false;
                lvwItems.Visible = false;
                panel3.Visible = false;

                m_rtfTextView = new RichTextBox
                {
                    Dock = DockStyle.Fill,
                    BorderStyle = BorderStyle.None
                };
                Panel2.Controls.Add(m_rtfTextView);

                var sb = new StringBuilder();
                sb.Append(m_loadCells.GetTextViewData());
                m_rtfTextView.Text = sb.ToString();
                m_rtfTextView.BackColor = SystemColors.Window;
                m_rtfTextView.Visible = true;
            }
        }
        ResumeLayout(true);
    }

    void IClipboard.Cut()
    {
        if (ActiveControl is TextBoxBase tb && tb.SelectionLength > 0)
        {
            tb.Cut();
        }
    }

    void IClipboard.Copy()
    {
        if (ActiveControl is TextBoxBase tb && tb.SelectionLength > 0)
        {
            tb.Copy();
        }
    }

    /// <summary>
    /// Pastes only when the clipboard holds text.
    /// </summary>
    void IClipboard.Paste()
    {
        if (ActiveControl is TextBoxBase tb)
        {
            var data = Clipboard.GetDataObject();
            if (data != null && data.GetDataPresent(DataFormats.Text))
            {
                tb.Paste();
            }
        }
    }

    void IClipboard.Undo()
    {
        if (ActiveControl is TextBoxBase tb && tb.CanUndo)
        {
            tb.Undo();
        }
    }

    bool IClipboard.CanCut => ActiveControl is TextBoxBase tb && tb.SelectionLength > 0;

    bool IClipboard.CanCopy => ActiveControl is TextBoxBase tb && tb.SelectionLength > 0;

    /// <summary>
    /// Checks only the clipboard, not which control has focus, so this can be true while Paste does
    /// nothing.
    /// </summary>
    bool IClipboard.CanPaste
    {
        get
        {
            var data = Clipboard.GetDataObject();
            return data != null && data.GetDataPresent(DataFormats.Text);
        }
    }

    bool IClipboard.CanUndo => ActiveControl is TextBoxBase tb && tb.CanUndo;

    void IReloadDefaults.ReloadDefaults()
    {
        m_loadCells.ReloadDefaults();
        LoadData();
    }

    /// <summary>
    /// The Leave handlers undo rejected text. For example, "12" stores 12, then "12x" fails to
    /// parse and leaves 12 stored. On leaving, the box is reset to "12", which raises TextChanged
    /// again and clears the error.
    /// </summary>
    private void addressTextBox_Leave(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;
        addressTextBox.Text = m_currentLoadCell["LC.SLAVEADDRESS"].Value.ToString();
    }

    private void addressTextBox_TextChanged(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;
        var tb = (TextBoxBase)sender;
        try
        {
            // NumberStyles.Float lets int.Parse accept "1e2" as 100 and "2.0" as 2, but "2.5"
            // throws. The catch also takes any exception thrown by the assignment.
            m_currentLoadCell["LC.SLAVEADDRESS"].Value = int.Parse(tb.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
            ErrorProvider1.SetError(tb, "");
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(tb, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(tb, "Invalid Entry");
        }
    }

    private void aliasTextBox_Leave(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;
        aliasTextBox.Text = m_currentLoadCell["LC.ALIAS"].Value.ToString();
    }

    private void aliasTextBox_TextChanged(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;
        var tb = (TextBoxBase)sender;
        try
        {
            // The alias is stored as typed, and any exception thrown by the assignment shows the
            // error icon.
            m_currentLoadCell["LC.ALIAS"].Value = tb.Text;
            ErrorProvider1.SetError(tb, "");
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(tb, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(tb, "Invalid Entry");
        }
    }

    private void capacityTextBox_Leave(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;
        capacityTextBox.Text = m_currentLoadCell["LC.CAPACITY"].Value.ToString();
    }

    private void capacityTextBox_TextChanged(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;
        var tb = (TextBoxBase)sender;
        try
        {
            // Parsed with the current culture, so where the decimal separator is a comma "1,5" is
            // 1.5.
            m_currentLoadCell["LC.CAPACITY"].Value = double.Parse(tb.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
            ErrorProvider1.SetError(tb, "");
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(tb, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(tb, "Invalid Entry");
        }
    }

    /// <summary>
    /// Returns false for every command; it is passed to each cell's SendToIndicator.
    /// </summary>
    private static bool DownloadScreenErrHandler(string command) => false;

    private void LoadData()
    {
        // When no cell is selected the boxes keep their current text.
        m_isLoading = true;
        if (m_currentLoadCell != null)
        {
            aliasTextBox.Text = m_currentLoadCell["LC.ALIAS"].ToString(CultureInfo.CurrentCulture);
            trimTextBox.Text = m_currentLoadCell["LC.TRIM"].ToString(CultureInfo.CurrentCulture);
            addressTextBox.Text = m_currentLoadCell["LC.SLAVEADDRESS"].ToString(CultureInfo.CurrentCulture);
            capacityTextBox.Text = m_currentLoadCell["LC.CAPACITY"].ToString(CultureInfo.CurrentCulture);
        }

        m_isLoading = false;
    }

    /// <summary>
    /// Each item shows "Digital Load Cell " plus the suffix, uses image 0 and keeps the suffix as
    /// its Tag for lookup. EndUpdate sits in finally so the list repaints even if enumeration
    /// throws.
    /// </summary>
    private void LoadCellsList()
    {
        lvwItems.BeginUpdate();
        try
        {
            // Clearing the list does not reset m_currentLoadCell, so the boxes still edit the
            // previously chosen cell.
            lvwItems.Items.Clear();
            foreach (var loadCell in m_loadCells.ToList())
            {
                var item = new ListViewItem("Digital Load Cell " + loadCell.CommandSuffix, 0)
                {
                    Tag = loadCell.CommandSuffix
                };
                lvwItems.Items.Add(item);
            }
        }
        finally
        {
            lvwItems.EndUpdate();
        }
    }

    private void lvwItems_SelectedIndexChanged(object sender, EventArgs e)
    {
        // When the selection is cleared the current cell and the boxes are left unchanged.
        if (lvwItems.SelectedItems.Count > 0)
        {
            // Items whose Tag is not a string are ignored.
            if (lvwItems.SelectedItems[0].Tag is string commandSuffix)
            {
                m_currentLoadCell = m_loadCells.GetLoadCellData(commandSuffix);
                LoadData();
            }
        }
    }

    /// <summary>
    /// Keeps the title's tile image in step with the application settings.
    /// </summary>
    private void SettingsChanged(object sender, EventArgs e)
    {
        lblTitle.TileImage = m_settings.TileBackgrounds;
        lblTitle.TileImageIndex = m_settings.TileImageIndex;
    }

    private void trimTextBox_Leave(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;
        trimTextBox.Text = m_currentLoadCell["LC.TRIM"].Value.ToString();
    }

    private void trimTextBox_TextChanged(object sender, EventArgs e)
    {
        if (m_isLoading) return;
        if (m_currentLoadCell == null) return;

        var tb = (TextBoxBase)sender;
        try
        {
            m_currentLoadCell["LC.TRIM"].Value = double.Parse(tb.Text, NumberStyles.Float, CultureInfo.CurrentCulture);
            ErrorProvider1.SetError(tb, "");
        }
        catch
        {
            ErrorProvider1.SetIconAlignment(tb, ErrorIconAlignment.MiddleLeft);
            ErrorProvider1.SetError(tb, "Invalid Entry");
        }
    }

    /// <summary>
    /// Lays out the title panel on top, then the list docked left, the splitter and the tab panel
    /// filling the rest. It also wires each text box's TextChanged and Leave handlers and the
    /// list's selection handler.
    /// </summary>
    private void InitializeComponent()
    {

        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadCellControl));
        this.Panel1 = new System.Windows.Forms.Panel();
        this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
        this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
        this.Panel2 = new System.Windows.Forms.Panel();
        this.panel3 = new System.Windows.Forms.Panel();
        this.tabSections = new System.Windows.Forms.TabControl();
        this.generalTab = new System.Windows.Forms.TabPage();
        this.capacityTextBox = new System.Windows.Forms.TextBox();
        this.addressTextBox = new System.Windows.Forms.TextBox();
        this.trimTextBox = new System.Windows.Forms.TextBox();
        this.aliasTextBox = new System.Windows.Forms.TextBox();
        this.label65 = new System.Windows.Forms.Label();
        this.label63 = new System.Windows.Forms.Label();
        this.label59 = new System.Windows.Forms.Label();
        this.label56 = new System.Windows.Forms.Label();
        this.splVSplitter = new System.Windows.Forms.Splitter();
        this.lvwItems = new System.Windows.Forms.ListView();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.Panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
        this.Panel2.SuspendLayout();
        this.panel3.SuspendLayout();
        this.tabSections.SuspendLayout();
        this.generalTab.SuspendLayout();
        this.SuspendLayout();
        // 
        // Panel1
        // 
        this.Panel1.BackColor = System.Drawing.SystemColors.Control;
        this.Panel1.Controls.Add(this.lblTitle);
        this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.Panel1.Location = new System.Drawing.Point(0, 0);
        this.Panel1.Name = "Panel1";
        this.Panel1.Size = new System.Drawing.Size(791, 36);
        this.Panel1.TabIndex = 0;
        // 
        // lblTitle
        // 
        this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
        this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lblTitle.Location = new System.Drawing.Point(0, 0);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new System.Drawing.Size(791, 32);
        this.lblTitle.TabIndex = 0;
        this.lblTitle.Text = "Digital Load Cells";
        this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // ErrorProvider1
        // 
        this.ErrorProvider1.ContainerControl = this;
        // 
        // Panel2
        // 
        this.Panel2.AutoScroll = true;
        this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.Panel2.Controls.Add(this.panel3);
        this.Panel2.Controls.Add(this.splVSplitter);
        this.Panel2.Controls.Add(this.lvwItems);
        this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Panel2.Location = new System.Drawing.Point(0, 36);
        this.Panel2.Name = "Panel2";
        this.Panel2.Padding = new System.Windows.Forms.Padding(4);
        this.Panel2.Size = new System.Drawing.Size(791, 496);
        this.Panel2.TabIndex = 1;
        // 
        // panel3
        // 
        this.panel3.AutoScroll = true;
        this.panel3.Controls.Add(this.tabSections);
        this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel3.Location = new System.Drawing.Point(210, 4);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(573, 484);
        this.panel3.TabIndex = 3;
        // 
        // tabSections
        // 
        this.tabSections.Controls.Add(this.generalTab);
        this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
        this.tabSections.Location = new System.Drawing.Point(0, 0);
        this.tabSections.Name = "tabSections";
        this.tabSections.SelectedIndex = 0;
        this.tabSections.Size = new System.Drawing.Size(552, 464);
        this.tabSections.TabIndex = 0;
        // 
        // generalTab
        // 
        this.generalTab.BackColor = System.Drawing.Color.Transparent;
        this.generalTab.Controls.Add(this.capacityTextBox);
        this.generalTab.Controls.Add(this.addressTextBox);
        this.generalTab.Controls.Add(this.trimTextBox);
        this.generalTab.Controls.Add(this.aliasTextBox);
        this.generalTab.Controls.Add(this.label65);
        this.generalTab.Controls.Add(this.label63);
        this.generalTab.Controls.Add(this.label59);
        this.generalTab.Controls.Add(this.label56);
        this.generalTab.Location = new System.Drawing.Point(4, 22);
        this.generalTab.Name = "generalTab";
        this.generalTab.Size = new System.Drawing.Size(544, 438);
        this.generalTab.TabIndex = 2;
        this.generalTab.Text = "General";
        this.generalTab.UseVisualStyleBackColor = true;
        // 
        // capacityTextBox
        // 
        this.capacityTextBox.Location = new System.Drawing.Point(23, 185);
        this.capacityTextBox.Name = "capacityTextBox";
        this.capacityTextBox.Size = new System.Drawing.Size(184, 24);
        this.capacityTextBox.TabIndex = 30;
        this.capacityTextBox.TextChanged += new System.EventHandler(this.capacityTextBox_TextChanged);
        this.capacityTextBox.Leave += new System.EventHandler(this.capacityTextBox_Leave);
        // 
        // addressTextBox
        // 
        this.addressTextBox.Location = new System.Drawing.Point(23, 134);
        this.addressTextBox.Name = "addressTextBox";
        this.addressTextBox.Size = new System.Drawing.Size(184, 24);
        this.addressTextBox.TabIndex = 28;
        this.addressTextBox.TextChanged += new System.EventHandler(this.addressTextBox_TextChanged);
        this.addressTextBox.Leave += new System.EventHandler(this.addressTextBox_Leave);
        // 
        // trimTextBox
        // 
        this.trimTextBox.Location = new System.Drawing.Point(23, 83);
        this.trimTextBox.Name = "trimTextBox";
        this.trimTextBox.Size = new System.Drawing.Size(184, 24);
        this.trimTextBox.TabIndex = 27;
        this.trimTextBox.TextChanged += new System.EventHandler(this.trimTextBox_TextChanged);
        this.trimTextBox.Leave += new System.EventHandler(this.trimTextBox_Leave);
        // 
        // aliasTextBox
        // 
        this.aliasTextBox.Location = new System.Drawing.Point(23, 32);
        this.aliasTextBox.Name = "aliasTextBox";
        this.aliasTextBox.Size = new System.Drawing.Size(184, 24);
        this.aliasTextBox.TabIndex = 26;
        this.aliasTextBox.TextChanged += new System.EventHandler(this.aliasTextBox_TextChanged);
        this.aliasTextBox.Leave += new System.EventHandler(this.aliasTextBox_Leave);
        // 
        // label65
        // 
        this.label65.AutoSize = true;
        this.label65.Location = new System.Drawing.Point(22, 169);
        this.label65.Name = "label65";
        this.label65.Size = new System.Drawing.Size(61, 17);
        this.label65.TabIndex = 24;
        this.label65.Text = "Capacity";
        // 
        // label63
        // 
        this.label63.AutoSize = true;
        this.label63.Location = new System.Drawing.Point(20, 118);
        this.label63.Name = "label63";
        this.label63.Size = new System.Drawing.Size(56, 17);
        this.label63.TabIndex = 22;
        this.label63.Text = "Address";
        // 
        // label59
        // 
        this.label59.AutoSize = true;
        this.label59.Location = new System.Drawing.Point(22, 67);
        this.label59.Name = "label59";
        this.label59.Size = new System.Drawing.Size(35, 17);
        this.label59.TabIndex = 21;
        this.label59.Text = "Trim";
        // 
        // label56
        // 
        this.label56.AutoSize = true;
        this.label56.Location = new System.Drawing.Point(20, 16);
        this.label56.Name = "label56";
        this.label56.Size = new System.Drawing.Size(33, 17);
        this.label56.TabIndex = 20;
        this.label56.Text = "Alias";
        // 
        // splVSplitter
        // 
        this.splVSplitter.Location = new System.Drawing.Point(204, 4);
        this.splVSplitter.Name = "splVSplitter";
        this.splVSplitter.Size = new System.Drawing.Size(6, 484);
        this.splVSplitter.TabIndex = 2;
        this.splVSplitter.TabStop = false;
        // 
        // lvwItems
        // 
        this.lvwItems.Dock = System.Windows.Forms.DockStyle.Left;
        this.lvwItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwItems.HideSelection = false;
        this.lvwItems.Location = new System.Drawing.Point(4, 4);
        this.lvwItems.Name = "lvwItems";
        this.lvwItems.Size = new System.Drawing.Size(200, 484);
        this.lvwItems.SmallImageList = this.imageList1;
        this.lvwItems.TabIndex = 0;
        this.lvwItems.UseCompatibleStateImageBehavior = false;
        this.lvwItems.View = System.Windows.Forms.View.List;
        this.lvwItems.SelectedIndexChanged += new System.EventHandler(this.lvwItems_SelectedIndexChanged);
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
        this.imageList1.Images.SetKeyName(0, "");
        // 
        // LoadCellControl
        // 
        this.Controls.Add(this.Panel2);
        this.Controls.Add(this.Panel1);
        this.Name = "LoadCellControl";
        this.Size = new System.Drawing.Size(791, 532);
        this.Panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
        this.Panel2.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.tabSections.ResumeLayout(false);
        this.generalTab.ResumeLayout(false);
        this.generalTab.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Removing the handler stops the settings object from holding a reference to this control
    /// after disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            m_settings.SettingsChanged -= SettingsChanged;
            components?.Dispose();
        }
        base.Dispose(disposing);
    }
}
