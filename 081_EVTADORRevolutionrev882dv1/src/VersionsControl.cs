// From 064_EVTADORRevolutionrev1280v308/src/VersionsControl.cs, namespace renamed.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Text;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1
{
    /// <summary>
    /// Shows the firmware version text read from the connected indicator. It can add a Refresh
    /// button to the parent toolbar, and that button reloads the text.
    /// </summary>
    public class VersionsControl : UserControl
    {
        #region string tables
        /// <summary>
        /// LoadVersionsInfo shows this when there is no parent comm, and GetVersionInfo returns it
        /// when the comm reference is missing or disconnected at query time.
        /// </summary>
        private const string STR_UnableToRetrieveTheVersionInformationPleaseConnect = @"Unable to retrieve the firmware version information. Please connect to the indicator and click 'Refresh' to retrieve the audit trail information.";
        /// <summary>
        /// This stays in the text box until the background query's continuation replaces it with
        /// the reply or an error message.
        /// </summary>
        private const string STR_PleaseWaitRetrievingTheVersionInformation = @"Please wait, Retrieving the firmware version information...";
        /// <summary>
        /// GetVersionInfo returns this only when m_parentComm is null.
        /// </summary>
        private const string STR_UnableToRetrieveTheVersionInformation = @"Unable to retrieve the firmware version information.";
        /// <summary>
        /// LoadVersionsInfo shows this when a parent comm exists but its comm reference is null or
        /// not connected, so no query is started.
        /// </summary>
        private const string STR_PleaseConnectToTheIndicatorAndClickRefreshToRetr = @"Please connect to the indicator and click 'Refresh' to retrieve the firmware version information.";
        #endregion


        #region Variables
        private RichTextBox versionOutput;
        private System.ComponentModel.IContainer components;
        private ErrorProvider errorProvider1;
        private ImageList imageList1;
        internal Panel Panel1;
        private Panel panel2;
        private ImageList imageList2;
        private ImageList imlParentToolbar;
        internal EVTADOR.Revolution.Library.TileLabel lblTitle;
        /// <summary>
        /// This may be null. LoadVersionsInfo and GetVersionInfo each check it before asking for a
        /// comm reference.
        /// </summary>
        private IParentComm m_parentComm;
        private IParentToolbar m_parentToolbar;
        /// <summary>
        /// This and m_seperatorButton stay null when no toolbar is given, and then Dispose does not
        /// touch them.
        /// </summary>
        private ToolBarButton m_refreshButton;
        private ToolBarButton m_seperatorButton;
        private EVTADOR.Revolution.Library.AppSettings m_settings;
        /// <summary>
        /// Stays -1 when the toolbar image could not be added. Then the button gets no image index.
        /// </summary>
        private int m_imageIdxRefresh = -1;
        #endregion

        #region Class Interface

        /// <summary>
        /// The text is not fetched here. The Load event runs the first query, so m_parentComm is
        /// set before any query can happen.
        /// </summary>
        public VersionsControl(IParentComm parentComm)
        {
            InitializeComponent();

            m_settings = EVTADOR.Revolution.Library.AppSettings.Create();
            // Title tiles follow later settings changes through SettingsChanged. Dispose removes
            // this handler.
            m_settings.SettingsChanged += new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;

            m_parentComm = parentComm;
        }

        /// <summary>
        /// When a toolbar is given, a separator and a refresh button are added to it. Dispose
        /// removes both, so every control that is created must be disposed.
        /// </summary>
        public VersionsControl(IParentComm parentComm, IParentToolbar parentToolbar) : this(parentComm)
        {
            // With a null toolbar the control still works, but it has no Refresh button. Then it
            // can only load the text once, on Load.
            if (parentToolbar != null)
            {
                m_parentToolbar = parentToolbar;
                // The toolbar raises this for every button click, so ToolBarButtonClicked ignores
                // clicks on buttons other than m_refreshButton.
                m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler(ToolBarButtonClicked);

                // Add the toolbar image
                m_seperatorButton = new ToolBarButton();
                m_seperatorButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
                // A failure to add the image is ignored, so the button is still added without an
                // icon.
                try
                {
                    // imlParentToolbar holds a single image at index 0. The returned index is in
                    // the parent toolbar's own image list.
                    m_imageIdxRefresh = m_parentToolbar.AddImage(imlParentToolbar.Images[0], Color.Transparent);
                }
                catch {}

                // Add the refresh button
                m_refreshButton = new ToolBarButton();
                m_refreshButton.Style = ToolBarButtonStyle.PushButton;
                m_refreshButton.ToolTipText = "Refresh Firmware Version Info";
                if (m_imageIdxRefresh != -1)
                    m_refreshButton.ImageIndex = m_imageIdxRefresh;

                // Adding the separator first places it before the refresh button on the toolbar.
                m_parentToolbar.AddToolbarButton(m_seperatorButton);
                m_parentToolbar.AddToolbarButton(m_refreshButton);

            }
        }
        #endregion

        #region component mods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionsControl));
            this.errorProvider1 = new ErrorProvider(this.components);
            this.imageList1 = new ImageList(this.components);
            this.Panel1 = new Panel();
            this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
            this.panel2 = new Panel();
            this.versionOutput = new RichTextBox();
            this.imageList2 = new ImageList(this.components);
            this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.Panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            // errorProvider1
            this.errorProvider1.ContainerControl = this;

            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Red;
            this.imageList1.Images.SetKeyName(0, "");

            // Panel1
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.lblTitle);
            this.Panel1.Dock = DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(824, 36);
            this.Panel1.TabIndex = 3;

            // lblTitle
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(824, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Firmware Version Info";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // panel2
            this.panel2.BorderStyle = BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.versionOutput);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(4);
            this.panel2.Size = new System.Drawing.Size(824, 476);
            this.panel2.TabIndex = 4;

            // versionOutput
            this.versionOutput.Dock = DockStyle.Fill;
            this.versionOutput.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionOutput.Location = new System.Drawing.Point(4, 4);
            this.versionOutput.Name = "versionOutput";
            this.versionOutput.Size = new System.Drawing.Size(812, 464);
            this.versionOutput.TabIndex = 0;
            this.versionOutput.Text = @"Please Wait...";

            // imageList2
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");

            // imlParentToolbar
            this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
            this.imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imlParentToolbar.Images.SetKeyName(0, "");

            // VersionsControl
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.Panel1);
            this.Name = "VersionsControl";
            this.Size = new System.Drawing.Size(824, 512);
            this.Load += new System.EventHandler(this.VersionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.Panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Toolbar cleanup runs only when disposing is true, so a control that is only finalized
        /// leaves its buttons on the parent toolbar.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the settings event so the shared settings object does not keep this
                // control alive.
                m_settings.SettingsChanged -= new EVTADOR.Revolution.Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (m_parentToolbar != null)
                {
                    m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(ToolBarButtonClicked);
                    // Errors while removing the toolbar items are swallowed so the rest of dispose
                    // still runs.
                    try
                    {
                        // The items are removed in the reverse order of adding: button, then
                        // separator, then image.
                        m_parentToolbar.RemoveToolbarButton(m_refreshButton);
                        m_parentToolbar.RemoveToolbarButton(m_seperatorButton);
                        m_parentToolbar.RemoveImage(m_imageIdxRefresh);
                    }
                    catch {}
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Private Functions

        /// <summary>
        /// Runs the version query off the UI thread. The continuation runs on the UI
        /// synchronization context, so it may update versionOutput and the cursor. This method must
        /// be called on the UI thread.
        /// </summary>
        private void LoadVersionsInfo()
        {
            // There are three outcomes: no parent comm, a comm that is missing or disconnected, or
            // a background query. Only the last sets the wait cursor.
            if (m_parentComm != null)
            {
                IIndicatorComm comm = m_parentComm.GetCommReference();
                if ((comm != null) && comm.IsConnected)
                {
                    versionOutput.Text = STR_PleaseWaitRetrievingTheVersionInformation;
                    // Repaints at once so the wait text shows before the query starts.
                    versionOutput.Refresh();

                    // The cursor is reset only inside the continuation, so it stays busy until the
                    // query finishes or faults.
                    this.Cursor = Cursors.WaitCursor;

                    // This must be captured here on the UI thread. It makes the continuation post
                    // back to that thread.
                    TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                    // StartNew uses the default scheduler, so GetVersionInfo runs on the thread
                    // pool. The continuation has no options set, so it runs after success and
                    // after a fault alike.
                    Task.Factory.StartNew<string>(() => GetVersionInfo())
                        .ContinueWith(result => {
                            this.Cursor = Cursors.Default;
                            // A faulted task holds an AggregateException, so this message may be
                            // generic rather than the inner error's text.
                            if (result.Exception != null)
                            {
                                versionOutput.Text = result.Exception.Message;
                            }
                            else
                            {
                                // This is reached only when the task did not fault, so reading
                                // Result does not throw.
                                versionOutput.Text = result.Result;
                            }
                        },
                        scheduler);
                }
                else
                {
                    versionOutput.Text = STR_PleaseConnectToTheIndicatorAndClickRefreshToRetr;
                }
            }
            else
            {
                versionOutput.Text = STR_UnableToRetrieveTheVersionInformationPleaseConnect;
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it must not touch controls. Connection state is checked
        /// again because it may have changed since the caller checked.
        /// </summary>
        private string GetVersionInfo()
        {
            if (m_parentComm != null)
            {
                IIndicatorComm comm = m_parentComm.GetCommReference();
                if ((comm != null) && comm.IsConnected)
                {
                    // The reply to the DUMPVERSIONS request is decoded as UTF-8 and returned as it
                    // comes. Any exception here faults the task, and the continuation then shows
                    // it.
                    return comm.GetData("DUMPVERSIONS", 0, true, true, Encoding.UTF8);
                }
                else
                {
                    // Here the longer message is returned, unlike LoadVersionsInfo's disconnected
                    // branch. A connection dropped between the two checks therefore shows
                    // different text.
                    return STR_UnableToRetrieveTheVersionInformationPleaseConnect;
                }
            }
            else
            {
                return STR_UnableToRetrieveTheVersionInformation;
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Event Called when the VersionControl loads
        /// </summary>
        private void VersionControl_Load(object sender, System.EventArgs e)
        {
            // Load runs once, when the control is first shown. After that only the Refresh button
            // reloads the text.
            LoadVersionsInfo();
        }

        /// <summary>
        /// Event handler for Toolbar buttons clicked
        /// </summary>
        private void ToolBarButtonClicked(object sender, ToolBarButtonClickedEventArgs e)
        {
            // The test compares references, so only the exact button created in the constructor
            // triggers a reload. When no toolbar was given this handler is never subscribed.
            if (e.button == m_refreshButton)
            {
                LoadVersionsInfo();
            }
        }
        #endregion

        #region Settings handler

        private void SettingsChanged(object sender, System.EventArgs e)
        {
            // Both tile values are read again from m_settings, not from the event arguments, so
            // the title always reflects the current settings.
            this.lblTitle.TileImage = m_settings.TileBackgrounds;
            this.lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }
        #endregion
    }
}
