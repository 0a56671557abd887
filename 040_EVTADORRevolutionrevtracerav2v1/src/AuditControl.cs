// From 030_EVTADORRevolutionrev680v1/src/AuditControl.cs, namespace renamed: the tracer's InterfaceHandler opens it (Audit Trail Info) and no tracer part holds it.
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revtracerav2.v1
{
	/// <summary>
	/// Shows the audit trail information of the indicator.
	/// </summary>
	public class AuditControl : System.Windows.Forms.UserControl
	{
		#region Constructors
		/// <summary>
		/// Adds a separator and a refresh button to the parent's toolbar and listens for its
		/// clicks; the one-argument constructor's body runs first, and with a null toolbar nothing
		/// more happens.
		/// </summary>
		public AuditControl(IParentComm parentComm, IParentToolbar parentToolbar) : this(parentComm)
		{
			if (parentToolbar != null)
			{
				//Store the parent toolbar
				m_parentToolbar = parentToolbar;
				// Dispose undoes this subscription and removes both buttons again.
				m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler(ToolBarButtonClicked);

				//Create a new separator button
				m_separatorButton = new System.Windows.Forms.ToolBarButton();
				m_separatorButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;

				//Add the new refresh image to the parent toolbar
				try
				{
					// A failure to add the image is swallowed; the index then stays -1 and the
					// refresh button is shown without an image.
					m_imageIdxRefresh = m_parentToolbar.AddImage(imlParentToolbar.Images[0], Color.Transparent);
				}
				catch
				{
				}

				//Create a new refresh button
				m_refreshButton = new System.Windows.Forms.ToolBarButton();
				m_refreshButton.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
				m_refreshButton.ToolTipText = "Refresh Audit Trail Info";
				if (m_imageIdxRefresh != -1)
					m_refreshButton.ImageIndex = m_imageIdxRefresh;

				//Add the new buttons to the parent toolbar
				m_parentToolbar.AddToolbarButton(m_separatorButton);
				// The separator is added first, so it sits before the refresh button.
				m_parentToolbar.AddToolbarButton(m_refreshButton);
			}
		}

		/// <summary>
		/// -1 means no image was added to the parent toolbar.
		/// </summary>
		private int m_imageIdxRefresh = -1;

		/// <summary>
		/// Works without a toolbar; with a null parentComm the control can only show an "unable to
		/// retrieve" message.
		/// </summary>
		public AuditControl(IParentComm parentComm)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Create the AppSettings instance and observ for changes
			m_settings = AppSettings.Create();
			// The title's tiling follows the shared settings now and on each later change; Dispose
			// unsubscribes.
			m_settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;

			//Store parent comm. If null, we only see the cached data
			m_parentComm = parentComm;
		}
		#endregion

		#region Class Implementation
		/// <summary>
		/// The trail is fetched when the control first loads, and again on each refresh click.
		/// </summary>
		private void AuditControl_Load(object sender, EventArgs e)
		{
			LoadAuditInfo();
		}

		/// <summary>
		/// Returns the indicator's DUMPAUDIT text when a connection is open; otherwise it returns a
		/// message saying why the trail could not be fetched.
		/// </summary>
		private string GetAuditInfo()
		{
			if (m_parentComm != null)
			{
				IIndicatorComm commRef = m_parentComm.GetCommReference();
				if (commRef != null && commRef.IsConnected)
				{
					return commRef.GetData("DUMPAUDIT", 0, true, true);
				}
				else
					return STR_UnableToRetrieveTheAuditTrailInformationPleaseConnect;
			}

			return STR_UnableToRetrieveTheAuditTrailInformation;
		}

		/// <summary>
		/// Repeats GetAuditInfo's connection checks so it can choose the text to show without
		/// making a request; only an open connection leads to the indicator being asked.
		/// </summary>
		private void LoadAuditInfo()
		{
			if (m_parentComm != null)
			{
				IIndicatorComm commRef = m_parentComm.GetCommReference();
				if (commRef != null && commRef.IsConnected)
				{
					auditOutput.Text = STR_PleaseWaitRetrievingTheAuditTrailInformation;
					// Repainted at once, so the wait text is visible while GetAuditInfo runs on
					// this thread.
					auditOutput.Refresh();

					this.Cursor = Cursors.WaitCursor;
					try
					{
						// Get the audit info from the indicator
						auditOutput.Text = GetAuditInfo();
					}
					finally
					{
						// Restored in finally, so the wait cursor is cleared even when the request
						// throws; the exception still propagates.
						this.Cursor = Cursors.Default;
					}
				}
				else
					auditOutput.Text = STR_PleaseConnectToTheIndicatorAndClickRefreshToRetr;
			}
			else
				auditOutput.Text = STR_UnableToRetrieveTheAuditTrailInformationPleaseConnect;
		}

		private void SettingsChanged(object sender, EventArgs e)
		{
			lblTitle.TileImage = m_settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_settings.TileImageIndex;
		}

		private void ToolBarButtonClicked(object sender, ToolBarButtonClickedEventArgs e)
		{
			// The parent's click event reports every toolbar button, so only the refresh button is
			// acted on.
			if (e.button == m_refreshButton)
			{
				LoadAuditInfo();
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Panel Panel1;
		internal EVTADOR.Revolution.Library.TileLabel lblTitle;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.RichTextBox auditOutput;
		private System.Windows.Forms.ImageList imlParentToolbar;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditControl));
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new EVTADOR.Revolution.Library.TileLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.auditOutput = new System.Windows.Forms.RichTextBox();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imlParentToolbar = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Red;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// Panel1
			// 
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.Controls.Add(this.lblTitle);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(824, 36);
			this.Panel1.TabIndex = 3;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblTitle.Image")));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(824, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = " Audit Trail Info";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.auditOutput);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 36);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(4);
			this.panel2.Size = new System.Drawing.Size(824, 476);
			this.panel2.TabIndex = 4;
			// 
			// auditOutput
			// 
			this.auditOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.auditOutput.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.auditOutput.Location = new System.Drawing.Point(4, 4);
			this.auditOutput.Name = "auditOutput";
			this.auditOutput.Size = new System.Drawing.Size(812, 464);
			this.auditOutput.TabIndex = 0;
			this.auditOutput.Text = "Please Wait...";
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			this.imageList2.Images.SetKeyName(2, "");
			// 
			// imlParentToolbar
			// 
			this.imlParentToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlParentToolbar.ImageStream")));
			this.imlParentToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.imlParentToolbar.Images.SetKeyName(0, "");
			// 
			// AuditControl
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.Panel1);
			this.Name = "AuditControl";
			this.Size = new System.Drawing.Size(824, 512);
			this.Load += new System.EventHandler(this.AuditControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing means the settings object no longer references or calls into this
				// control.
				m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);

				if (m_parentToolbar != null)
				{
					//Remove us from the toolbar clicked observers
					m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler(ToolBarButtonClicked);

					// Failures while removing the buttons and image are swallowed, so disposal
					// goes on to release the components.
					try
					{
						//Remove buttons from parent
						m_parentToolbar.RemoveToolbarButton(m_refreshButton);
						m_parentToolbar.RemoveToolbarButton(m_separatorButton);

						//Remove image(s) from parent
						m_parentToolbar.RemoveImage(m_imageIdxRefresh);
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
		#endregion

		#region String Constants
		/// <summary>
		/// GetAuditInfo returns the first message when there is no parent comm and the second when
		/// it is not connected; LoadAuditInfo shows the second when there is no parent comm, the
		/// third when not connected, and the fourth while it waits.
		/// </summary>
		const string	STR_UnableToRetrieveTheAuditTrailInformation = "Unable to retrieve the audit trail information.";
		const string	STR_UnableToRetrieveTheAuditTrailInformationPleaseConnect = "Unable to retrieve the audit trail information. Please connect to the indicator and click 'Refresh' to retrieve the audit trail information.";
		const string	STR_PleaseConnectToTheIndicatorAndClickRefreshToRetr = "Please connect to the indicator and click 'Refresh' to retrieve the audit trail information.";
		const string	STR_PleaseWaitRetrievingTheAuditTrailInformation = "Please wait, Retrieving the audit trail information...";
		#endregion

		#region Data

		#region Revolution Reference Objects
		/// <summary>
		/// Revolution object reference declarations
		/// </summary>
		private IParentComm					m_parentComm = null;
		/// <summary>
		/// Null when no toolbar was given; Dispose checks it before touching the toolbar.
		/// </summary>
		private IParentToolbar				m_parentToolbar = null;
		private AppSettings					m_settings = null;
		#endregion

		#endregion

		/// <summary>
		/// Both buttons exist only when a toolbar was given; the click handler compares the clicked
		/// button with m_refreshButton.
		/// </summary>
		private System.Windows.Forms.ToolBarButton m_separatorButton;
		private System.Windows.Forms.ToolBarButton m_refreshButton;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ImageList imageList1;
	}
}
