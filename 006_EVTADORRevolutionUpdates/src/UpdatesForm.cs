/*
 * Fetches an XML list of update components from the URL in the "UpdatesURL" app setting, shows
 * each with its installed and available version, and downloads the checked ones to files the user
 * picks. The constructor enables a 500 ms timer, and its first tick starts an asynchronous HTTP
 * request. ASyncGetUpdates then parses the reply on a worker thread and uses Invoke to hand it to
 * LoadAvailableUpdates, which stores each XML element in its list item's Tag. The download button
 * handles the checked items one at a time, chaining 8 KB asynchronous reads through
 * AsyncReadWebStream while the UI thread pumps messages until m_downloadInProgress is cleared. The
 * buffer, the streams and the cancel and progress flags are fields shared between the UI thread
 * and those callbacks. The readme button follows the same request pattern through ASyncGetDetails
 * and shows the text in a DetailsViewerForm.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Net;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using log4net;
using FormPos = EVTADOR.Windows.Forms.FormPos;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EVTADOR.Revolution.Updates
{
    internal class UpdatesForm : Form
    {
        /// <summary>
        /// Created in the constructor to restore or center the window, and saved again in
        /// UpdatesForm_Closing.
        /// </summary>
        private FormPos m_formPos;

        /// <summary>
        /// The logger is keyed to the declaring type, and every method writes Entering and Exiting
        /// lines only when Info logging is enabled.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Last folder the user saved into; it starts empty, so the first save dialog falls back to
        /// the Personal folder because Directory.Exists("") is false.
        /// </summary>
        private string m_currentFolder;
        /// <summary>
        /// Set once btnDownload_Click has gone through all checked items, even when every item was
        /// skipped or failed; exposed through UpdatesDownloaded.
        /// </summary>
        private bool m_updatesDownloaded;
        /// <summary>
        /// Shared by the update-list fetch and the readme fetch; each callback calls EndGetResponse
        /// on whichever request this field holds when the callback runs.
        /// </summary>
        private HttpWebRequest m_httpRequest;
        /// <summary>
        /// Parsed update list; it is null until a fetch succeeds and is reset to null when one
        /// fails, and LoadAvailableUpdates does nothing while it is null.
        /// </summary>
        private XmlDocument m_updatesDoc;
        private WebClient m_webClient;
        /// <summary>
        /// One chunk buffer: every BeginRead fills at most 8192 bytes, and AsyncReadWebStream
        /// writes that chunk to the file before starting the next read, so only one read is ever in
        /// flight.
        /// </summary>
        private byte[] m_fileBuffer;
        /// <summary>
        /// The web stream and local file of the current item are opened in btnDownload_Click and
        /// closed by AsyncReadWebStream at end of stream, on cancel, or on error.
        /// </summary>
        private Stream m_downloadStream;
        private FileStream m_downloadFile;
        /// <summary>
        /// Path from the save dialog; an empty string means the user cancelled, and this file is
        /// deleted when a download is cancelled.
        /// </summary>
        private string m_downloadFilename;
        /// <summary>
        /// List index of the item being downloaded; ClearDownloadItemFlags unchecks it, and it is
        /// reset to 0 when each download ends.
        /// </summary>
        private int m_downloadItemIndex;
        /// <summary>
        /// Size in KB from GetFileSize, used as the progress bar maximum and in the "x KB of y KB"
        /// status text.
        /// </summary>
        private int m_currentFileSize;
        /// <summary>
        /// Running byte total for the current item; the checked add throws on overflow, which lands
        /// in the callback's catch and ends the download.
        /// </summary>
        private int m_bytesTransfered;
        /// <summary>
        /// Set on the UI thread by the Cancel button and read by the worker-thread callback when
        /// the next chunk arrives.
        /// </summary>
        private bool m_cancelDownload;
        /// <summary>
        /// The UI thread spins on this in btnDownload_Click; only the read callback or the click
        /// handler's catch clears it.
        /// </summary>
        private bool m_downloadInProgress;

        /// <summary>
        /// Typed delegates for Control.Invoke, so that worker-thread callbacks run these UI methods
        /// on the form's thread; each args array must match the parameter list.
        /// </summary>
        private delegate void UpdateProgressBarInvoker(int byteCount);
        private delegate void UpdateStatusBarInvoker(string text);
        private delegate void LoadAvailableUpdatesInvoker();
        private delegate void DisplayDetailsInvoker(string text);

        [System.Diagnostics.DebuggerNonUserCode]
        public UpdatesForm()
        {
            // Hooked here so the window position is saved whenever the form closes.
            Closing += UpdatesForm_Closing;
            m_currentFolder = "";
            // Sized to match the 8192 count passed to every BeginRead call.
            m_fileBuffer = new byte[8192];
            m_downloadFilename = "";
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering New"); }
            try
            {
                //This call is required by the Windows Form Designer.
                InitializeComponent();

                //Restore the saved window state, or center the form
                //when there is none.
                m_formPos = new FormPos(this);
                // RestoreForm returns false when it cannot restore a position, and the form is
                // centered instead.
                if (!m_formPos.RestoreForm(true))
                {
                    m_formPos.CenterForm();
                }

                //You must add the progress bar control as a child
                //control of the StatusBar
                sbStatusbar.Controls.Add(pbrSend);

                //Mark the form as currently being disconnected from
                //the Web server.
                MarkAsDisconnected();

                //Timer to delay beginning the retrieval of the list of
                //available updates
                timerGetUpdates.Enabled = true;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting New"); }
            }
        }

		//Form override dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the web client and the streams are not
            // touched.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		//Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The setter detaches the handler from the old control and attaches it to the new one, so
        /// the assignment in InitializeComponent is what wires DrawItem. Synchronized locks on the
        /// form instance while it swaps.
        /// </summary>
        internal virtual System.Windows.Forms.StatusBar sbStatusbar
        {
            get { return _sbStatusbar; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                StatusBarDrawItemEventHandler handler = sbStatusbar_DrawItem;
                if (_sbStatusbar != null) {
                    _sbStatusbar.DrawItem -= handler;
                }
                _sbStatusbar = value;
                if (_sbStatusbar != null) {
                    _sbStatusbar.DrawItem += handler;
                }
            }
        }
        private System.Windows.Forms.StatusBar _sbStatusbar;

        /// <summary>
        /// Plain holder with no event wiring; the same goes for the column headers, panels,
        /// progress bar and dialog below.
        /// </summary>
        internal virtual System.Windows.Forms.StatusBarPanel StatusBarPanel1
        {
            get { return _StatusBarPanel1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _StatusBarPanel1 = value;
            }
        }
        private System.Windows.Forms.StatusBarPanel _StatusBarPanel1;

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader1
        {
            get { return _ColumnHeader1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _ColumnHeader1 = value;
            }
        }
        private System.Windows.Forms.ColumnHeader _ColumnHeader1;

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader2
        {
            get { return _ColumnHeader2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _ColumnHeader2 = value;
            }
        }
        private System.Windows.Forms.ColumnHeader _ColumnHeader2;

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader3
        {
            get { return _ColumnHeader3; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _ColumnHeader3 = value;
            }
        }
        private System.Windows.Forms.ColumnHeader _ColumnHeader3;

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader4
        {
            get { return _ColumnHeader4; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _ColumnHeader4 = value;
            }
        }
        private System.Windows.Forms.ColumnHeader _ColumnHeader4;

        /// <summary>
        /// Assigning the list view wires SelectedIndexChanged, which enables the readme button.
        /// </summary>
        internal virtual System.Windows.Forms.ListView lvwUpdates
        {
            get { return _lvwUpdates; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                EventHandler handler = lvwUpdates_SelectedIndexChanged;
                if (_lvwUpdates != null) {
                    _lvwUpdates.SelectedIndexChanged -= handler;
                }
                _lvwUpdates = value;
                if (_lvwUpdates != null) {
                    _lvwUpdates.SelectedIndexChanged += handler;
                }
            }
        }
        private System.Windows.Forms.ListView _lvwUpdates;

        /// <summary>
        /// Assigning the button wires its Click handler, which starts the download loop.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnDownload
        {
            get { return _btnDownload; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                EventHandler handler = btnDownload_Click;
                if (_btnDownload != null) {
                    _btnDownload.Click -= handler;
                }
                _btnDownload = value;
                if (_btnDownload != null) {
                    _btnDownload.Click += handler;
                }
            }
        }
        private System.Windows.Forms.Button _btnDownload;

        /// <summary>
        /// Assigning the timer wires Tick; the constructor enables it, and the first tick disables
        /// it.
        /// </summary>
        internal virtual System.Windows.Forms.Timer timerGetUpdates
        {
            get { return _timerGetUpdates; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                EventHandler handler = timerGetUpdates_Tick;
                if (_timerGetUpdates != null) {
                    _timerGetUpdates.Tick -= handler;
                }
                _timerGetUpdates = value;
                if (_timerGetUpdates != null) {
                    _timerGetUpdates.Tick += handler;
                }
            }
        }
        private System.Windows.Forms.Timer _timerGetUpdates;

        internal virtual System.Windows.Forms.ColumnHeader ColumnHeader5
        {
            get { return _ColumnHeader5; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _ColumnHeader5 = value;
            }
        }
        private System.Windows.Forms.ColumnHeader _ColumnHeader5;

        /// <summary>
        /// Assigning the button wires its Click handler for readme retrieval; the designer leaves
        /// it disabled.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnViewDetails
        {
            get { return _btnViewDetails; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                EventHandler handler = btnViewDetails_Click;
                if (_btnViewDetails != null) {
                    _btnViewDetails.Click -= handler;
                }
                _btnViewDetails = value;
                if (_btnViewDetails != null) {
                    _btnViewDetails.Click += handler;
                }
            }
        }
        private System.Windows.Forms.Button _btnViewDetails;

        /// <summary>
        /// Assigning the button wires its Click handler, which only raises m_cancelDownload.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnCancel
        {
            get { return _btnCancel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                EventHandler handler = btnCancel_Click;
                if (_btnCancel != null) {
                    _btnCancel.Click -= handler;
                }
                _btnCancel = value;
                if (_btnCancel != null) {
                    _btnCancel.Click += handler;
                }
            }
        }
        private System.Windows.Forms.Button _btnCancel;

        internal virtual System.Windows.Forms.StatusBarPanel pnlProgress
        {
            get { return _pnlProgress; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _pnlProgress = value;
            }
        }
        private System.Windows.Forms.StatusBarPanel _pnlProgress;

        /// <summary>
        /// Its Maximum is set per item to the KB size, and sbStatusbar_DrawItem positions it inside
        /// the owner-drawn panel.
        /// </summary>
        internal virtual System.Windows.Forms.ProgressBar pbrSend
        {
            get { return _pbrSend; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _pbrSend = value;
            }
        }
        private System.Windows.Forms.ProgressBar _pbrSend;

        /// <summary>
        /// Reused by GetFileFromSaveDialog, which overwrites its filter, title, file name and
        /// folder on every call.
        /// </summary>
        internal virtual System.Windows.Forms.SaveFileDialog SaveFileDialog1
        {
            get { return _SaveFileDialog1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [System.Diagnostics.DebuggerNonUserCode]
            set {
                _SaveFileDialog1 = value;
            }
        }
        private System.Windows.Forms.SaveFileDialog _SaveFileDialog1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lvwUpdates = new System.Windows.Forms.ListView();
            ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            ColumnHeader5 = new System.Windows.Forms.ColumnHeader();
            sbStatusbar = new System.Windows.Forms.StatusBar();
            StatusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            pnlProgress = new System.Windows.Forms.StatusBarPanel();
            btnDownload = new System.Windows.Forms.Button();
            timerGetUpdates = new System.Windows.Forms.Timer(components);
            btnViewDetails = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            pbrSend = new System.Windows.Forms.ProgressBar();
            SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(StatusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlProgress)).BeginInit();
            SuspendLayout();
            //lvwUpdates
            lvwUpdates.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lvwUpdates.CheckBoxes = true;
            lvwUpdates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				ColumnHeader1,
				ColumnHeader2,
				ColumnHeader3,
				ColumnHeader4,
				ColumnHeader5});
            lvwUpdates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvwUpdates.Location = new System.Drawing.Point(4, 4);
            lvwUpdates.Name = "lvwUpdates";
            lvwUpdates.Size = new System.Drawing.Size(536, 276);
            lvwUpdates.TabIndex = 0;
            lvwUpdates.View = System.Windows.Forms.View.Details;
            //Column Headers
            ColumnHeader1.Text = "Package";
            ColumnHeader1.Width = 162;
            ColumnHeader2.Text = "Installed Version";
            ColumnHeader2.Width = 103;
            ColumnHeader3.Text = "Available Version";
            ColumnHeader3.Width = 102;
            ColumnHeader4.Text = "Release Date";
            ColumnHeader4.Width = 90;
            ColumnHeader5.Text = "Size";
            ColumnHeader5.Width = 62;
            //StatusBar
            sbStatusbar.Location = new System.Drawing.Point(0, 326);
            sbStatusbar.Name = "sbStatusbar";
            sbStatusbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				StatusBarPanel1,
				pnlProgress});
            sbStatusbar.ShowPanels = true;
            sbStatusbar.Size = new System.Drawing.Size(544, 24);
            sbStatusbar.TabIndex = 1;
            //StatusBarPanel1
            StatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            StatusBarPanel1.Width = 428;
            //pnlProgress
            pnlProgress.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            //btnDownload
            btnDownload.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnDownload.Location = new System.Drawing.Point(368, 288);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new System.Drawing.Size(168, 32);
            btnDownload.TabIndex = 2;
            btnDownload.Text = "Download Checked Items";
            //timerGetUpdates
            timerGetUpdates.Interval = 500;
            //btnViewDetails
            btnViewDetails.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnViewDetails.Enabled = false;
            btnViewDetails.Location = new System.Drawing.Point(192, 288);
            btnViewDetails.Name = "btnViewDetails";
            btnViewDetails.Size = new System.Drawing.Size(168, 32);
            btnViewDetails.TabIndex = 3;
            btnViewDetails.Text = "View Selected Item Readme";
            //btnCancel
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCancel.Location = new System.Drawing.Point(8, 288);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(112, 32);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "&Cancel";
            //pbrSend
            pbrSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            pbrSend.Location = new System.Drawing.Point(128, 312);
            pbrSend.Name = "pbrSend";
            pbrSend.Size = new System.Drawing.Size(48, 8);
            pbrSend.Step = 1;
            pbrSend.TabIndex = 15;
            pbrSend.Visible = false;
            //SaveFileDialog1
            SaveFileDialog1.FileName = "doc1";
            //UpdatesForm
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            ClientSize = new System.Drawing.Size(544, 350);
            Controls.AddRange(new System.Windows.Forms.Control[] {
				pbrSend,
				btnCancel,
				btnViewDetails,
				btnDownload,
				sbStatusbar,
				lvwUpdates});
            Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            Name = "UpdatesForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Software Updates";
            ((System.ComponentModel.ISupportInitialize)(StatusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlProgress)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Completion callback for BeginRead, run on a pool thread. Each call handles one chunk,
        /// then starts the next read with itself as the callback, forming a chain that ends at end
        /// of stream, on cancel, or on error. For a 20,000-byte file the reads return 8192, 8192
        /// and 3616 bytes, then 0; the total reaches 20000 and DisplayBar shows 19 KB. End of
        /// stream is tested before cancel, so a cancel that arrives with the final zero-byte read
        /// keeps the finished file.
        /// </summary>
        private void AsyncReadWebStream(IAsyncResult ar)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering AsyncReadWebStream"); }
            try
            {
                int bytesRecd;
                object[] args;

                // EndRead returns the number of bytes read, and 0 means the server has sent
                // everything.
                bytesRecd = m_downloadStream.EndRead(ar);
                if (bytesRecd < 1)
                {
                    // Completion path: both streams are closed so the file is flushed.
                    // MarkAsConnected keeps the cancel-only button state because the click loop
                    // may still move on to another item, and that loop restores the buttons when
                    // it ends.
                    m_downloadStream.Close();
                    m_downloadFile.Close();
                    Invoke((Delegate)new MethodInvoker(MarkAsConnected));
                    // Runs before m_downloadItemIndex is reset below; Invoke waits, so the
                    // finished item is unchecked and deselected while the index is still valid.
                    Invoke((Delegate)new MethodInvoker(ClearDownloadItemFlags));
                    m_cancelDownload = false;
                    m_downloadItemIndex = 0;
                    // Clearing this releases the DoEvents loop in btnDownload_Click, which then
                    // moves on to the next checked item.
                    m_downloadInProgress = false;
                    args = new object[]{0};
                    // Resets the bar to zero and the status text to "0 KB of N KB".
                    Invoke((Delegate)new UpdateProgressBarInvoker(DisplayBar), args);
                    return;
                }

                // Cancel takes effect only when the next chunk arrives. That chunk is thrown away
                // and the partial file is deleted; the item stays checked because
                // ClearDownloadItemFlags is not called here.
                if (m_cancelDownload == true)
                {
                    m_downloadStream.Close();
                    m_downloadFile.Close();
                    File.Delete(m_downloadFilename);
                    Invoke((Delegate)new MethodInvoker(MarkAsDisconnected));
                    m_cancelDownload = false;
                    m_downloadItemIndex = 0;
                    m_downloadInProgress = false;
                    args = new object[]{0};
                    Invoke((Delegate)new UpdateProgressBarInvoker(DisplayBar), args);
                    return;
                }

                // The total is added before the write so the progress display matches the bytes
                // written.
                m_bytesTransfered = checked(m_bytesTransfered + bytesRecd);
                m_downloadFile.Write(m_fileBuffer, 0, bytesRecd);
                args = new object[]{m_bytesTransfered};
                Invoke((Delegate)new UpdateProgressBarInvoker(DisplayBar), args);

                // Queues the next chunk into the same buffer; no state object is needed because
                // all state is in fields.
                m_downloadStream.BeginRead(m_fileBuffer, 0, 8192, new AsyncCallback(AsyncReadWebStream), null);
            }
            catch (Exception ex)
            {
                // Any failure in the chain is logged and ends the download: the streams are
                // closed, the buttons are reset, the item is unchecked and the flags are cleared.
                m_logger.Error(ex);
                // Cleanup has its own try because the streams may be null or the form may no
                // longer accept Invoke; those errors are only logged.
                try
                {
                    m_downloadStream.Close();
                    m_downloadFile.Close();
                    Invoke((Delegate)new MethodInvoker(MarkAsDisconnected));
                    Invoke((Delegate)new MethodInvoker(ClearDownloadItemFlags));
                    m_cancelDownload = false;
                    m_downloadItemIndex = 0;
                    m_downloadInProgress = false;
                }
                catch (Exception cleanupEx)
                {
                    m_logger.Warn(cleanupEx);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting AsyncReadWebStream"); }
            }
        }

        /// <summary>
        /// Response callback for the update-list request. The "read" state string from
        /// GetUpdatesFile routes the call here, and any other state returns at once. Because it
        /// runs on a worker thread, every UI change goes through Invoke.
        /// </summary>
        private void ASyncGetUpdates(IAsyncResult ar)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering ASyncGetUpdates"); }
            try
            {
                string method = ar.AsyncState.ToString();
                if (method != "read") return;

                try
                {
                    // EndGetResponse throws on connection or HTTP errors; the inner catch turns
                    // that into a status message.
                    HttpWebResponse myHttpWebResponse = (HttpWebResponse)m_httpRequest.EndGetResponse(ar);

                    //The response was successful - get the network stream
                    Stream myStream = myHttpWebResponse.GetResponseStream();

                    //Load the XML document from the stream
                    m_updatesDoc = new XmlDocument();
                    // With no resolver, the document does not fetch external DTDs or entities
                    // while loading.
                    m_updatesDoc.XmlResolver = null;
                    m_updatesDoc.Load(myStream);

                    //Close the stream
                    myStream.Close();
                    myHttpWebResponse.Close();

                    //Receive List of Updates Succeeded. Invoke method that
                    //updates the status bar
                    object[] args;
                    // The status text is set first, then LoadAvailableUpdates reads m_updatesDoc
                    // on the UI thread.
                    args = new object[] {My.Resources.Resources.ListOfUpdatesReceived};
                    Invoke((Delegate)new UpdateStatusBarInvoker(UpdateStatusBar), args);

                    //Invoke method that will read the XML file
                    //and load the dialog
                    Invoke((Delegate)new LoadAvailableUpdatesInvoker(LoadAvailableUpdates));
                }
                catch (Exception ex)
                {
                    m_logger.Warn(ex);

                    // On failure the document and request are cleared, so nothing is listed and a
                    // later request starts afresh.
                    m_updatesDoc = null;
                    m_httpRequest = null;

                    //Receive Failure. Invoke method to display
                    //that updates weren't found
                    object[] args;
                    args = new object[] {My.Resources.Resources.UnableToRetrieveUpdates};
                    Invoke((Delegate)new UpdateStatusBarInvoker(UpdateStatusBar), args);
                }

            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting ASyncGetUpdates"); }
            }
        }

        /// <summary>
        /// Response callback for a readme request started by GetDetailsFile. It reads the whole
        /// body as text and shows it through DisplayDetails. Invoke blocks until that modal dialog
        /// closes, so the streams are closed only after the user dismisses it.
        /// </summary>
        private void ASyncGetDetails(IAsyncResult ar)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering ASyncGetDetails"); }
            try
            {
                string method = ar.AsyncState.ToString();
                if (method != "read") return;

                try
                {
                    HttpWebResponse myHttpWebResponse = (HttpWebResponse)m_httpRequest.EndGetResponse(ar);

                    //The response was successful - get the network stream
                    Stream myReadStream = myHttpWebResponse.GetResponseStream();

                    //Read the details text from the stream
                    StreamReader myReadStreamReader = new StreamReader(myReadStream, System.Text.Encoding.ASCII, true);

                    //Dump resulting details text
                    object[] args;
                    args = new object[]{myReadStreamReader.ReadToEnd()};
                    Invoke((Delegate)new DisplayDetailsInvoker(DisplayDetails), args);

                    //Close the stream
                    myReadStreamReader.Close();
                    myReadStream.Close();
                    myHttpWebResponse.Close();
                }
                catch (Exception ex)
                {
                    m_logger.Warn(ex);
                    // Only the request is cleared here; the update list and its items stay as they
                    // are.
                    m_httpRequest = null;

                    //Receive Failure. Invoke method to display
                    //that the details weren't found
                    object[] args;
                    args = new object[]{My.Resources.Resources.UnableToRetrieveDetails};
                    Invoke((Delegate)new UpdateStatusBarInvoker(UpdateStatusBar), args);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting ASyncGetDetails"); }
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke; m_downloadItemIndex must still point at the item
        /// just downloaded.
        /// </summary>
        private void ClearDownloadItemFlags()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering ClearDownloadItemFlags"); }
            try
            {
                lvwUpdates.Items[m_downloadItemIndex].Checked = false;
                lvwUpdates.Items[m_downloadItemIndex].Selected = false;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting ClearDownloadItemFlags"); }
            }
        }

        /// <summary>
        /// Converts bytes to whole KB by integer division, so 20,000 bytes shows as 19 KB. The
        /// value is clamped to Maximum because the maximum comes from a rounded or failed size
        /// lookup. When the size was unknown, Maximum is 0 and the bar stays empty while the text
        /// reads "19 KB of 0 KB".
        /// </summary>
        private void DisplayBar(int byteCount)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering DisplayBar"); }
            try
            {
                int byteCountKB;

                byteCountKB = byteCount / 1024;
                pbrSend.Value = Math.Min(byteCountKB, pbrSend.Maximum);
                sbStatusbar.Panels[0].Text = string.Format("{0} KB of {1} KB", byteCountKB, m_currentFileSize);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting DisplayBar"); }
            }
        }

        /// <summary>
        /// Clears the "retrieving" status, then shows the text in a modal viewer owned by this
        /// form; using disposes the viewer afterwards.
        /// </summary>
        private void DisplayDetails(string text)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering DisplayDetails"); }
            try
            {
                sbStatusbar.Panels[0].Text = "";
                using (DetailsViewerForm details = new DetailsViewerForm(text))
                {
                    details.ShowDialog(this);
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting DisplayDetails"); }
            }
        }

        private void UpdateStatusBar(string text)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering UpdateStatusBar"); }
            try
            {
                sbStatusbar.Panels[0].Text = text;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting UpdateStatusBar"); }
            }
        }


        /// <summary>
        /// Returns the chosen path, or "" when the user cancels, and btnDownload_Click skips the
        /// item on "". The dialog opens in the last folder used if it still exists, otherwise in
        /// Personal.
        /// </summary>
        private string GetFileFromSaveDialog(string DefaultFilename)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering GetFileFromSaveDialog"); }
            try
            {
                SaveFileDialog saveDialog;
                string returnString;

                saveDialog = SaveFileDialog1;
                saveDialog.Filter = My.Resources.Resources.AllFiles;
                saveDialog.Title = My.Resources.Resources.SaveAs;
                saveDialog.FileName = DefaultFilename;
                saveDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                if (Directory.Exists(m_currentFolder))
                {
                    saveDialog.InitialDirectory = m_currentFolder;
                }

                if (saveDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // GetDirectoryName returns null for a root path; ?? keeps the field non-null.
                    m_currentFolder = Path.GetDirectoryName(Path.GetFullPath(saveDialog.FileName)) ?? "";
                    return saveDialog.FileName;
                }
                else
                {
                    return "";
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting GetFileFromSaveDialog"); }
            }
        }

        /// <summary>
        /// Builds the path by appending the XML localfile value to Support.AppPath and refuses any
        /// path that resolves outside that folder, such as one with "..\". It then loads the
        /// assembly into the process and returns its version. A missing file or a file that is not
        /// an assembly returns "", which LoadAvailableUpdates treats as not installed.
        /// </summary>
        private static string GetInstalledVersion(string Filename)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering GetDetailsFile"); }
            try
            {
                string assemblyPath = Support.AppPath + Filename;
                if (!IsInsideFolder(Support.AppPath, assemblyPath))
                {
                    return "";
                }

                //Return it to our caller
                return Assembly.LoadFrom(assemblyPath).GetName().Version.ToString();
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting GetDetailsFile"); }
            }
        }

        /// <summary>
        /// Full-path prefix test. The trailing separator stops "C:\App" from matching
        /// "C:\AppOther\x.dll", and the comparison ignores case. An empty base is taken as the
        /// current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses the first selected item's XML element from its Tag and requests location plus
        /// details. An empty URL sends nothing. The call blocks the UI thread on the request's wait
        /// handle, and btnViewDetails_Click disables the button around it.
        /// </summary>
        private void GetDetailsFile()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering GetDetailsFile"); }
            try
            {
                if (lvwUpdates.SelectedItems.Count > 0)
                {
                    //Tell the user we're retrieving details
                    sbStatusbar.Panels[0].Text = My.Resources.Resources.RetrievingDetails;

                    //Read update item node
                    XmlElement updateItem = (XmlElement)lvwUpdates.SelectedItems[0].Tag;

                    //Extract all XML node values
                    string location = updateItem.GetElementsByTagName("location")[0].InnerText;
                    // Both values are joined as plain strings, so location must end with whatever
                    // separator the URL needs.
                    string detailsFilename = updateItem.GetElementsByTagName("details")[0].InnerText;

                    string urlString = location + detailsFilename;

                    //If there is a URL...
                    if (urlString.Length > 0)
                    {
                        //Create the request object
                        m_httpRequest = (HttpWebRequest)WebRequest.Create(urlString);

                        try
                        {
                            //Begin the get response asynchronous call and cause this thread
                            //to wait until the call returns back
                            m_httpRequest.BeginGetResponse(new AsyncCallback(ASyncGetDetails), "read").AsyncWaitHandle.WaitOne();
                        }
                        catch (Exception ex)
                        {
                            m_logger.Warn(ex);
                            m_httpRequest = null;
                            //Unable to retrieve details
                            sbStatusbar.Panels[0].Text = My.Resources.Resources.UnableToRetrieveDetails1;
                        }
                    }
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting GetDetailsFile"); }
            }
        }

        /// <summary>
        /// Starts the update-list request and returns without waiting; ASyncGetUpdates finishes the
        /// job. A missing or empty UpdatesURL setting shows the failure text without sending any
        /// request.
        /// </summary>
        private void GetUpdatesFile()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering GetUpdatesFile"); }
            try
            {
                //Load config file that has URL of XML file to load
                string configUpdatesURL;

                configUpdatesURL = ConfigurationManager.AppSettings.Get("UpdatesURL");

                //Read the config file updates URL
                if(!string.IsNullOrEmpty(configUpdatesURL))
                {
                    //Tell the user we're retrieving file
                    sbStatusbar.Panels[0].Text = My.Resources.Resources.RetrievingListOfAvailableUpdates;

                    //Create the request object
                    m_httpRequest = (HttpWebRequest)WebRequest.Create(configUpdatesURL);

                    try
                    {
                        //Begin the get response asynchronous call
                        m_httpRequest.BeginGetResponse(new AsyncCallback(ASyncGetUpdates), "read");
                    }
                    catch (Exception)
                    {
                        // A failure to start the request leaves the field null and shows the
                        // failure text right away.
                        m_httpRequest = null;
                        //Updates failure
                        sbStatusbar.Panels[0].Text = My.Resources.Resources.UnableToRetrieveUpdates1;
                    }
                }
                else
                {
                    //Updates failure
                    sbStatusbar.Panels[0].Text = My.Resources.Resources.UnableToRetrieveUpdates1;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting GetUpdatesFile"); }
            }
        }

        /// <summary>
        /// Makes a separate synchronous request only to read ContentLength and converts it to KB
        /// with Math.Round, which rounds halves to even: 1,536 bytes gives 2 and 2,560 bytes gives
        /// 2. An unknown length of -1 rounds to 0, and any error also returns 0.
        /// </summary>
        private static int GetFileSize(string URL)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering GetFileSize"); }
            try
            {
                WebRequest webRequest = WebRequest.Create(URL);
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                int downloadSpeedKB = checked((int)Math.Round(response.ContentLength / 1024d));
                response.Close();
                return downloadSpeedKB;
            }
            catch (Exception ex)
            {
                m_logger.Warn(ex);
                return 0;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting GetFileSize"); }
            }
        }

        /// <summary>
        /// Builds one row for every component element whose parent is an updates element, anywhere
        /// in the document. Each one must have package, localfile, version, releasedate and size
        /// children, added in the same order as the columns. BeginUpdate and EndUpdate hold off
        /// repainting while rows are added, and each row's Tag keeps its element for the readme and
        /// download handlers.
        /// </summary>
        private void LoadAvailableUpdates()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering LoadAvailableUpdates"); }
            try
            {
                //Display the updates and versions
                if (m_updatesDoc != null)
                {
                    XmlNodeList updateNodes;

                    sbStatusbar.Panels[0].Text = My.Resources.Resources.ScanningUpdates;

                    updateNodes = m_updatesDoc.SelectNodes("//updates/component");

                    lvwUpdates.BeginUpdate();

                    foreach (XmlNode updateNode in updateNodes)
                    {
                        //Create a new list view item for each component
                        ListViewItem newItem = new ListViewItem();

                        XmlElement updateItem = (XmlElement)updateNode;
                        newItem.Text = updateItem.GetElementsByTagName("package")[0].InnerText;
                        newItem.SubItems.Add(GetInstalledVersion(updateItem.GetElementsByTagName("localfile")[0].InnerText));
                        newItem.SubItems.Add(updateItem.GetElementsByTagName("version")[0].InnerText);
                        newItem.SubItems.Add(updateItem.GetElementsByTagName("releasedate")[0].InnerText);
                        newItem.SubItems.Add(updateItem.GetElementsByTagName("size")[0].InnerText);

                        //Gray out items whose installed version is not older
                        Version installedVersion;
                        Version availableVersion;
                        bool isCurrent;
                        if (Version.TryParse(newItem.SubItems[1].Text, out installedVersion) && Version.TryParse(newItem.SubItems[2].Text, out availableVersion))
                        {
                            isCurrent = installedVersion >= availableVersion;
                        }
                        else
                        {
                            isCurrent = string.CompareOrdinal(newItem.SubItems[1].Text.ToUpper(), newItem.SubItems[2].Text.ToUpper()) >= 0;
                        }

                        if (isCurrent)
                        {
                            // Graying is only visual; a current item can still be checked and
                            // downloaded.
                            newItem.ForeColor = SystemColors.GrayText;
                        }

                        newItem.Tag = updateItem;

                        //Add each new item to the list view
                        lvwUpdates.Items.Add(newItem);
                    }

                    lvwUpdates.EndUpdate();
                    sbStatusbar.Panels[0].Text = "";
                }

            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting LoadAvailableUpdates"); }
            }
        }

        /// <summary>
        /// Download state: only Cancel works while files are being transferred.
        /// </summary>
        private void MarkAsConnected()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering MarkAsConnected"); }
            try
            {
                //Set buttons so we can only cancel
                btnCancel.Enabled = true;
                btnDownload.Enabled = false;
                btnViewDetails.Enabled = false;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting MarkAsConnected"); }
            }
        }

        /// <summary>
        /// Idle state; the constructor also calls this, so Download is enabled before the list
        /// arrives.
        /// </summary>
        private void MarkAsDisconnected()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering MarkAsDisconnected"); }
            try
            {
                //Set buttons so we can't cancel
                btnCancel.Enabled = false;
                btnDownload.Enabled = true;
                btnViewDetails.Enabled = true;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting MarkAsDisconnected"); }
            }
        }

        /// <summary>
        /// Saves the window position; errors are logged and never stop the form from closing.
        /// </summary>
        private void UpdatesForm_Closing(object sender, CancelEventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering UpdatesForm_Closing"); }
            try
            {
                m_formPos.SaveForm();
            }
            catch (Exception ex)
            {
                m_logger.Warn(ex);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting UpdatesForm_Closing"); }
            }
        }

        /// <summary>
        /// One-shot timer: it fires 500 ms after the constructor enables it, which gives the form
        /// time to appear before the request starts.
        /// </summary>
        private void timerGetUpdates_Tick(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering timerGetUpdates_Tick"); }
            try
            {
                //Disable the timer so the retrieval of the
                //list of updates doesn't get called a second time
                timerGetUpdates.Enabled = false;

                //Get the list of updates from the source
                GetUpdatesFile();
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting timerGetUpdates_Tick"); }
            }
        }

        /// <summary>
        /// Downloads the checked items one after another inside this handler. For each item it gets
        /// the size, asks for a target file, opens the stream, starts the read chain, and pumps
        /// messages until the chain clears m_downloadInProgress. Pumping keeps Cancel and progress
        /// painting alive. Cancelling the save dialog or a failure to open skips only that item.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering btnDownload_Click"); }
            try
            {
                //Create a new instance of the .NET runtime's WebClient,
                //which we'll use to download our file
                m_webClient = new WebClient();
                {
                    //Mark the form as connected to the Web server
                    MarkAsConnected();

                    //Loop for each checked item
                    foreach (ListViewItem item in lvwUpdates.CheckedItems)
                    {
                        //Update packages are included in ListViewItem.Tag
                        XmlElement updateItem = (XmlElement)item.Tag;
                        {
                            //Extract all XML node values
                            string location = updateItem.GetElementsByTagName("location")[0].InnerText;
                            string filename = updateItem.GetElementsByTagName("filename")[0].InnerText;

                            //Retrieve the size of the file at the source before we attempt to download it
                            m_currentFileSize = GetFileSize(location + filename);

                            //Show the file size in the progress bar's maximum property
                            pbrSend.Maximum = m_currentFileSize;

                            //Now Clear bytes transfered and the file buffer
                            Array.Clear(m_fileBuffer,0,8191);
                            // Resets the count and display before the dialog, so an item the user
                            // skips still shows "0 KB".
                            m_bytesTransfered = 0;
                            DisplayBar(0);

                            //Show the file dialog for the item
                            m_downloadFilename = GetFileFromSaveDialog(filename);
                            //user didn't cancel
                            if(m_downloadFilename.Length > 0)
                            {
                                try
                                {
                                    //Note that a download is in progress and open the
                                    //Web stream
                                    m_downloadInProgress = true;
                                    m_downloadStream = m_webClient.OpenRead(location + filename);
                                    // FileMode.Create overwrites any existing file at the chosen
                                    // path.
                                    m_downloadFile = new FileStream(m_downloadFilename, FileMode.Create);

                                    //Call method that will begin an asyncronous read
                                    m_downloadStream.BeginRead(m_fileBuffer, 0, 8192, new AsyncCallback(AsyncReadWebStream), null);

                                    //Force the item to be selected so the user knows what item is
                                    //currently being downloaded
                                    item.Selected = true;
                                    // AsyncReadWebStream reads this index to uncheck the item when
                                    // its download finishes.
                                    m_downloadItemIndex = item.Index;

                                    //Sit in loop until download is completed
                                    while (m_downloadInProgress == true) Application.DoEvents();

                                    //Sleep a little bit so that the user can see status information
                                    //if this is the last item being downloaded
                                    Thread.Sleep(250);
                                }
                                catch (Exception ex)
                                {
                                    // Reached when the stream or file cannot be opened. The item
                                    // is unchecked and deselected, a message names it, and the
                                    // loop goes on to the next item.
                                    m_logger.Warn(ex);
                                    m_downloadInProgress = false;
                                    item.Selected = false;
                                    item.Checked = false;
                                    Interaction.MsgBox(string.Format(My.Resources.Resources.X0WasNotFoundOrTheConnectionToTheServerWas, item.Text), MsgBoxStyle.OkOnly, null);
                                }
                            }
                        }
                    }

                    //Tell our caller that the updates were downloaded
                    MarkAsDisconnected();
                    sbStatusbar.Panels[0].Text = "";
                    // Set after the loop, whatever happened to each item.
                    m_updatesDownloaded = true;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting btnDownload_Click"); }
            }
        }

        private void btnViewDetails_Click(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering btnViewDetails_Click"); }
            try
            {
                // Disabled during the blocking readme fetch so it cannot be started twice.
                btnViewDetails.Enabled = false;
                GetDetailsFile();
                btnViewDetails.Enabled = true;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting btnViewDetails_Click"); }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering btnCancel_Click"); }
            try
            {
                // Only raises the flag; the read callback acts on it when the next chunk arrives.
                m_cancelDownload = true;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting btnCancel_Click"); }
            }
        }

        private void lvwUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering lvwUpdates_SelectedIndexChanged"); }
            try
            {
                // A readme can be requested only while some item is selected.
                btnViewDetails.Enabled = (lvwUpdates.SelectedIndices.Count > 0);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting lvwUpdates_SelectedIndexChanged"); }
            }
        }

        /// <summary>
        /// Panel 1 is the owner-drawn progress panel. Each time it is drawn, the progress bar is
        /// moved over it: Inflate(1, -2) widens the bounds by 1 pixel on each side and trims 2 from
        /// top and bottom, so a 116×20 panel gives a 118×16 bar. The bar becomes visible on the
        /// first paint.
        /// </summary>
        private void sbStatusbar_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering sbStatusbar_DrawItem"); }
            try
            {
                if (sbdevent.Index == 1)
                {
                    //Position the progress bar control so that 
                    //the progress bar displays correctly       
                    Rectangle rect = sbdevent.Bounds;
                    rect.Inflate(1, -2);

                    pbrSend.Bounds = rect;
                    pbrSend.Visible = true;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting sbStatusbar_DrawItem"); }
            }
        }

        /// <summary>
        /// True once a download pass has run, whether or not any file was actually saved.
        /// </summary>
        public bool UpdatesDownloaded { get { return m_updatesDownloaded; } }
    }
}
