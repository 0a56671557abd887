// From 068_EVTADORRevolutionrev420v313/src/TktInfoControl.cs, namespace renamed.
#define TRACE

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev590ag
{
    /// <summary>
    /// A user control for editing ticket formats: a list of formats, a printer model list, column
    /// and line spinners, a grid preview of the ticket size, and an import of a text file into the
    /// selected format. The constructor fills both lists from the shared TicketData and selects its
    /// current format. Picking a format makes it the current format, and LoadData then copies its
    /// values into the spinners and printer list. While that copy runs, m_isLoading is set, so the
    /// change handlers update only local state and the grid instead of writing back into the
    /// format. The title's tiling follows the settings object's change event, which Dispose
    /// unsubscribes.
    /// </summary>
    public class TktInfoControl : System.Windows.Forms.UserControl
    {
        private const int CELL_HEIGHT = 6;
        private const int CELL_WIDTH = 4;

        /// <summary>
        /// Grid size in columns and lines, mirrored from the spinners by their change handlers; it
        /// stays 10 x 10 until a format or printer default is loaded.
        /// </summary>
        int m_Columns = 10;
        int m_Rows = 10;
        /// <summary>
        /// Lets the Load handler move focus to the format list only on the first Load.
        /// </summary>
        bool m_initialLoad = true;

        AppSettings m_Settings;
        /// <summary>
        /// While true, the spinner and printer list handlers leave the current format untouched.
        /// </summary>
        bool m_isLoading = false;
        /// <summary>
        /// Last folder a ticket was imported from; null until the first import.
        /// </summary>
        string m_currentFolder;

        TicketData m_TicketData;               // collection of ticket formats
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        private System.Windows.Forms.ErrorProvider ErrorProvider1;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        internal System.Windows.Forms.Splitter splVSplitter;
        internal System.Windows.Forms.ListView lvwTktType;
        internal System.Windows.Forms.Panel Panel3;
        internal System.Windows.Forms.TabControl tabSections;
        internal EVTADOR.Windows.Forms.ThemedTabPage TabPage1;
        internal EVTADOR.Windows.Forms.ThemedButton btnDefaultSize;
        internal EVTADOR.Windows.Forms.ThemedButton btnImport;
        internal System.Windows.Forms.NumericUpDown spinnerRows;
        internal System.Windows.Forms.NumericUpDown spinnerCols;
        private EVTADOR.Windows.Forms.ThemedLabel label3;
        private EVTADOR.Windows.Forms.ThemedLabel label2;
        internal System.Windows.Forms.Panel pnlGrid;
        internal System.Windows.Forms.VScrollBar vScrollBar1;
        internal System.Windows.Forms.HScrollBar hScrollBar1;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.ListBox lstPrinterModel;
        internal EVTADOR.Windows.Forms.ThemedLabel label1;
        private System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        private IContainer components;
        /// <summary>
        /// TicketData must be assigned before LoadLists and SelectCurrentFormat, since both read
        /// it; the settings come first so the title can be tiled at once.
        /// </summary>
        public TktInfoControl( TicketData TicketObj ) 
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            m_Settings = AppSettings.Create() ;
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged) ;

            lblTitle.TileImage = m_Settings.TileBackgrounds ;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex ;

            m_TicketData = TicketObj;
            LoadLists() ;
            SelectCurrentFormat() ;
            lvwTktType.Focus();
        }
       //UserControl overrides dispose to clean up the component list.
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // A new delegate with the same target and method removes the earlier subscription,
                // so the settings object stops calling into this disposed control.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged) ;

                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TktInfoControl));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.tabSections = new System.Windows.Forms.TabControl();
            this.TabPage1 = new EVTADOR.Windows.Forms.ThemedTabPage();
            this.btnDefaultSize = new EVTADOR.Windows.Forms.ThemedButton();
            this.btnImport = new EVTADOR.Windows.Forms.ThemedButton();
            this.spinnerRows = new System.Windows.Forms.NumericUpDown();
            this.spinnerCols = new System.Windows.Forms.NumericUpDown();
            this.label3 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.label2 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lstPrinterModel = new System.Windows.Forms.ListBox();
            this.label1 = new EVTADOR.Windows.Forms.ThemedLabel();
            this.splVSplitter = new System.Windows.Forms.Splitter();
            this.lvwTktType = new System.Windows.Forms.ListView();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.tabSections.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinnerRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinnerCols)).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(552, 36);
            this.Panel1.TabIndex = 0;
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(552, 32);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = " Ticket Information";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel2
            // 
            this.Panel2.AutoScroll = true;
            this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel2.Controls.Add(this.Panel3);
            this.Panel2.Controls.Add(this.splVSplitter);
            this.Panel2.Controls.Add(this.lvwTktType);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel2.Location = new System.Drawing.Point(0, 36);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.Panel2.Size = new System.Drawing.Size(552, 460);
            this.Panel2.TabIndex = 1;
            // 
            // Panel3
            // 
            this.Panel3.AutoScroll = true;
            this.Panel3.Controls.Add(this.tabSections);
            this.Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel3.Location = new System.Drawing.Point(134, 4);
            this.Panel3.Name = "Panel3";
            this.Panel3.Padding = new System.Windows.Forms.Padding(4);
            this.Panel3.Size = new System.Drawing.Size(410, 448);
            this.Panel3.TabIndex = 2;
            // 
            // tabSections
            // 
            this.tabSections.Controls.Add(this.TabPage1);
            this.tabSections.ItemSize = new System.Drawing.Size(49, 18);
            this.tabSections.Location = new System.Drawing.Point(0, 0);
            this.tabSections.Name = "tabSections";
            this.tabSections.SelectedIndex = 0;
            this.tabSections.Size = new System.Drawing.Size(394, 436);
            this.tabSections.TabIndex = 2;
            this.tabSections.TabStop = false;
            // 
            // TabPage1
            // 
            this.TabPage1.AutoScroll = true;
            this.TabPage1.Controls.Add(this.btnDefaultSize);
            this.TabPage1.Controls.Add(this.btnImport);
            this.TabPage1.Controls.Add(this.spinnerRows);
            this.TabPage1.Controls.Add(this.spinnerCols);
            this.TabPage1.Controls.Add(this.label3);
            this.TabPage1.Controls.Add(this.label2);
            this.TabPage1.Controls.Add(this.pnlGrid);
            this.TabPage1.Controls.Add(this.lstPrinterModel);
            this.TabPage1.Controls.Add(this.label1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(386, 410);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "General";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnDefaultSize
            // 
            this.btnDefaultSize.Location = new System.Drawing.Point(128, 322);
            this.btnDefaultSize.Name = "btnDefaultSize";
            this.btnDefaultSize.Size = new System.Drawing.Size(250, 24);
            this.btnDefaultSize.TabIndex = 5;
            this.btnDefaultSize.Text = "Set Default Printer Ticket Size:";
            this.btnDefaultSize.Click += new System.EventHandler(this.btnDefaultSize_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(226, 364);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(152, 24);
            this.btnImport.TabIndex = 6;
            this.btnImport.Text = "Import Print Format...";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // spinnerRows
            // 
            this.spinnerRows.Location = new System.Drawing.Point(292, 46);
            this.spinnerRows.Name = "spinnerRows";
            this.spinnerRows.Size = new System.Drawing.Size(60, 21);
            this.spinnerRows.TabIndex = 4;
            this.spinnerRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinnerRows.ValueChanged += new System.EventHandler(this.spinnerRows_ValueChanged);
            // 
            // spinnerCols
            // 
            this.spinnerCols.Location = new System.Drawing.Point(158, 46);
            this.spinnerCols.Maximum = new decimal(new int[] {
            320,
            0,
            0,
            0});
            this.spinnerCols.Name = "spinnerCols";
            this.spinnerCols.Size = new System.Drawing.Size(62, 21);
            this.spinnerCols.TabIndex = 3;
            this.spinnerCols.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinnerCols.ValueChanged += new System.EventHandler(this.spinnerCols_ValueChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(292, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Lines";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(158, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Columns";
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlGrid.AutoScroll = true;
            this.pnlGrid.Controls.Add(this.vScrollBar1);
            this.pnlGrid.Controls.Add(this.hScrollBar1);
            this.pnlGrid.Controls.Add(this.pictureBox1);
            this.pnlGrid.Location = new System.Drawing.Point(128, 78);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(250, 234);
            this.pnlGrid.TabIndex = 2;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(238, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(12, 222);
            this.vScrollBar1.TabIndex = 2;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 222);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(250, 12);
            this.hScrollBar1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(250, 234);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // lstPrinterModel
            // 
            this.ErrorProvider1.SetIconAlignment(this.lstPrinterModel, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.lstPrinterModel.Location = new System.Drawing.Point(6, 42);
            this.lstPrinterModel.Name = "lstPrinterModel";
            this.lstPrinterModel.Size = new System.Drawing.Size(112, 303);
            this.lstPrinterModel.TabIndex = 1;
            this.lstPrinterModel.SelectedIndexChanged += new System.EventHandler(this.lstPrinterModel_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printer Model";
            // 
            // splVSplitter
            // 
            this.splVSplitter.Location = new System.Drawing.Point(128, 4);
            this.splVSplitter.Name = "splVSplitter";
            this.splVSplitter.Size = new System.Drawing.Size(6, 448);
            this.splVSplitter.TabIndex = 1;
            this.splVSplitter.TabStop = false;
            // 
            // lvwTktType
            // 
            this.lvwTktType.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwTktType.Location = new System.Drawing.Point(4, 4);
            this.lvwTktType.Name = "lvwTktType";
            this.lvwTktType.Size = new System.Drawing.Size(124, 448);
            this.lvwTktType.TabIndex = 0;
            this.lvwTktType.UseCompatibleStateImageBehavior = false;
            this.lvwTktType.View = System.Windows.Forms.View.List;
            this.lvwTktType.SelectedIndexChanged += new System.EventHandler(this.lvwTktType_SelectedIndexChanged);
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.Title = "Ticket Import";
            // 
            // TktInfoControl
            // 
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "TktInfoControl";
            this.Size = new System.Drawing.Size(552, 496);
            this.Load += new System.EventHandler(this.TktInfoControl_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            this.tabSections.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinnerRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinnerCols)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// With 10 columns the grid is 40 px wide, so vertical lines fall at x = 0, 4, …, 40; with
        /// 10 lines it is 60 px high, with horizontal lines at y = 0, 6, …, 60. Each line is cut
        /// off at the client edge.
        /// </summary>
        private void DrawGrid( System.Windows.Forms.PaintEventArgs e )
        {
            Rectangle rc = pictureBox1.ClientRectangle;
            int iCellWidth = 4;
            int iCellHeight = 6;
            int width = iCellWidth * m_Columns;
            int height = iCellHeight * m_Rows;
            int cy = Math.Min( height, rc.Bottom ) ;
            int cx ;
            int pos ;
            for( pos = 0; pos <= width; pos += iCellWidth )
            {
                e.Graphics.DrawLine( System.Drawing.SystemPens.GrayText, pos, rc.Top, pos, cy );
            }
            cx = Math.Min( width, rc.Right ) ;
            for( pos = 0; pos <= height; pos += iCellHeight )
            {
                e.Graphics.DrawLine( System.Drawing.SystemPens.GrayText, rc.Left, pos, cx, pos ) ;
            }
            // Width and height are reduced by one so the right and bottom edges of the border fall
            // inside the client area.
            e.Graphics.DrawRectangle( System.Drawing.SystemPens.Highlight, rc.Left, rc.Top, rc.Width - 1, rc.Height - 1 ) ;
            // A scroll bar is shown once the grid reaches that edge of the picture box.
            vScrollBar1.Visible = ( height >= rc.Bottom ) ;
            hScrollBar1.Visible = ( width >= rc.Right ) ;
        }
        /// <summary>
        /// Each value must lie within its spinner's Minimum and Maximum (up to 320 columns, or the
        /// default 100 lines), or the assignment throws.
        /// </summary>
        private void LoadData()
        {
            if( m_TicketData.CurrentFormat == null )
                return ;
            m_isLoading = true ;
            spinnerCols.Value = m_TicketData.CurrentFormat.Columns ;
            spinnerRows.Value = m_TicketData.CurrentFormat.Rows ;
            // FindStringExact gives -1 when the name is not listed, which clears the printer
            // selection. Setting the index raises the printer list handler, which shows the
            // printer's size on the button.
            lstPrinterModel.SelectedIndex = lstPrinterModel.FindStringExact( m_TicketData.CurrentFormat.PrinterName );
            m_TicketData.PrinterData.GetPrinterInfo( m_TicketData.CurrentFormat.PrinterName ) ;
            // This runs after the printer list handler, so the button ends up showing the format's
            // own size rather than the printer's.
            SetDefaultSizeButton( m_Columns, m_Rows ) ;
            SelectCurrentFormat() ;
            m_isLoading = false ;
        }
        /// <summary>
        /// Each list item's Tag holds its TktFormat, so a selection maps straight back to the
        /// format. Null entries in the collection get no item.
        /// </summary>
        private void LoadLists()
        {
            // load available printers
            lstPrinterModel.BeginUpdate();
            lstPrinterModel.Items.Clear();
            lstPrinterModel.Items.AddRange( m_TicketData.PrinterData.PrinterModels.ToArray() );
            lstPrinterModel.EndUpdate() ;
                                       
            // load ticket formats
            lvwTktType.FullRowSelect = true;
            lvwTktType.HideSelection = false ;
            lvwTktType.SmallImageList = imageList1 ;
            lvwTktType.BeginUpdate() ;
            lvwTktType.Items.Clear() ;
            foreach (TktFormat tkt in m_TicketData.TicketFormats )
            {
                if (tkt != null)
                {
                    ListViewItem lvi = new ListViewItem() ;
                    lvi.Text = tkt.FormatName;
                    lvi.ImageIndex = 0 ;
                    lvi.Tag = tkt;
                    lvwTktType.Items.Add( lvi ) ;
                }
            }
            lvwTktType.EndUpdate() ;
        }
        /// <summary>
        /// Formats are matched by name, and the first match wins. If no item matches, the current
        /// selection is left as it is.
        /// </summary>
        private void SelectCurrentFormat()
        {
            for( int i = 0; i < lvwTktType.Items.Count ; i++ )
            {
                if( lvwTktType.Items[ i ].Text == m_TicketData.CurrentFormat.FormatName )
                {
                    lvwTktType.Items[ i ].Selected = true ;
                    lvwTktType.Items[ i ].Focused = true ;
                    return ;
                }
            }
        }
        private void SetDefaultSizeButton( int cols, int rows )
        {
            string sSizeText = "Set Default Printer Ticket Size:" ;
            // For 40 columns and 10 lines this reads "Set Default Printer Ticket Size:  40 x 10".
            btnDefaultSize.Text = sSizeText + "  " + cols.ToString() + " x " + rows.ToString() ;
        }
        /// <summary>
        /// The length check counts characters, not bytes. Any exception is caught, shown to the
        /// user and written to the trace output, which TRACE being defined keeps active.
        /// </summary>
        private void ImportTicket( string fileName )
        {
            // import text file to ticket
            // replace CRLFs with <NL>
            try
            {
                if( File.Exists( fileName ) )
                {
                    using( StreamReader sr = new StreamReader( fileName ) )
                    {
                        string text = sr.ReadToEnd() ;
                        // limit check
                        if( text.Length <= m_TicketData.MaxTicketSize )
                        {
                            // CRLF is replaced first so each pair becomes a single marker. For
                            // example, "A\r\nB" becomes "A<NL>B", not "A<NL><NL>B".
                            text = text.Replace( "\r\n", "<NL>" ).Replace( "\n", "<NL>" ).Replace( "\r", "<NL>" ) ;
                            // The text is set on the in-memory format and also passed to
                            // SaveFormat.
                            m_TicketData.CurrentFormat.FormatString = text ;
                            m_TicketData.SaveFormat( text ) ;
                            MessageBox.Show( "Ticket format successfully imported", "Ticket Import" ) ;
                        }
                        else
                        {
                            MessageBox.Show( "File too large - cannot import file", "File Error" ) ;
                        }
                    }
                }
                else
                {
                    MessageBox.Show( "Cannot find import file", "File Error" ) ;
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( "An error was encountered while importing the ticket. The process did not complete.", "File Error" ) ;
                Trace.WriteLine( "Error importing ticket - " + ex.ToString() ) ;
            }
        }
        private void SettingsChanged( object sender, EventArgs e )
        {
            lblTitle.TileImage = m_Settings.TileBackgrounds ;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex ;
        }
        private void lvwTktType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The list view raises this event with nothing selected while it moves a selection, so
            // returning here keeps the current format from being cleared.
            if( lvwTktType.SelectedItems.Count == 0 )
                return ;
            m_TicketData.CurrentFormat = lvwTktType.SelectedItems[ 0 ].Tag as TktFormat ;
            if( m_TicketData.CurrentFormat != null )
                LoadData() ;
        }
        /// <summary>
        /// The button always shows the chosen printer's default size. The format's printer name
        /// changes only when the user makes the choice, not during LoadData.
        /// </summary>
        private void lstPrinterModel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string printerModel = lstPrinterModel.Text;
            PrinterModel pModel = m_TicketData.PrinterData.GetPrinterInfo( printerModel );
            SetDefaultSizeButton( pModel.Columns, pModel.Rows );
            if( !m_isLoading )
                m_TicketData.CurrentFormat.PrinterName = printerModel ;
        }
        private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawGrid( e ) ;
        }
        /// <summary>
        /// Invalidate makes the picture box repaint, which redraws the grid at the new size.
        /// </summary>
        private void spinnerCols_ValueChanged(object sender, System.EventArgs e)
        {
            m_Columns = Convert.ToInt32( spinnerCols.Value ) ;
            if( !m_isLoading )
                m_TicketData.CurrentFormat.Columns = m_Columns ;
            pictureBox1.Invalidate() ;
        }

        private void spinnerRows_ValueChanged(object sender, System.EventArgs e)
        {
            m_Rows = Convert.ToInt32( spinnerRows.Value ) ;
            if( !m_isLoading )
                m_TicketData.CurrentFormat.Rows = m_Rows ;
            pictureBox1.Invalidate() ;
        }
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            // Starts in the user's documents folder. Directory.Exists returns false for a null
            // path, so the remembered folder is used only after a successful pick and only if it
            // still exists.
            OpenFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            // remember what folder we were in last time, if it's still there.
            if (Directory.Exists(m_currentFolder))
            {
                OpenFileDialog1.InitialDirectory = m_currentFolder;
            }

            if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                m_currentFolder = Path.GetDirectoryName(Path.GetFullPath(OpenFileDialog1.FileName));
                ImportTicket( OpenFileDialog1.FileName );
            }
        }

        /// <summary>
        /// Nothing happens while a format is loading. Take a printer default of 40 x 20 and a
        /// current size of 48 x 20: 40 &lt; 48, so the user is asked first, and answering No keeps
        /// the current size.
        /// </summary>
        private void btnDefaultSize_Click(object sender, System.EventArgs e)
        {
            bool bLoadData = true ;
            if( !m_isLoading )
            {
                string printerModel = lstPrinterModel.Text;
                PrinterModel pModel = m_TicketData.PrinterData.GetPrinterInfo( printerModel );
                if( pModel.Columns < m_Columns ||
                    pModel.Rows < m_Rows )
                {
                    if( MessageBox.Show( this, "New ticket size is smaller than the current size - ticket contents may be affected. Change the size?",
                                      "Set to default size", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
                        bLoadData = false ;
                }
                if( bLoadData )
                {
                    m_Columns = pModel.Columns ;
                    m_Rows = pModel.Rows ;
                    // The spinners' handlers run with m_isLoading false, so the new size is also
                    // written into the current format.
                    spinnerCols.Value = m_Columns ;
                    spinnerRows.Value = m_Rows ;
                    pictureBox1.Invalidate() ;
                }
            }
        }

        private void TktInfoControl_Load(object sender, System.EventArgs e)
        {
            // Focus is only moved if the list view is visible.
            if( m_initialLoad && lvwTktType.Visible )
                lvwTktType.Focus() ;
            m_initialLoad = false ;
        }
    }
}
