/*
 * A fixed-size, top-most dialog that reports progress while a file is sent line by line and lets
 * the user ask for cancellation. The caller shows it, calls UpdateStatus for each step and reads
 * Cancelled; the form itself stops nothing. The Cancel button's click handler is attached by the
 * btnCancel property setter, so assigning the button in InitializeComponent is what wires it up.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using EVTADOR.Revolution.Library;
using log4net;
using System.Reflection;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Summary description for SendFileForm.
	/// </summary>
	public class SendFileForm : System.Windows.Forms.Form {
		/// <summary>
		/// Only the Cancel button sets this flag, and nothing resets it, so once true it stays true
		/// for this form instance.
		/// </summary>
		private bool m_Cancelled;

		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region Windows Form Designer generated code
		public SendFileForm() {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try {
				//This call is required by the Windows Form Designer.
				InitializeComponent();

				// The title artwork comes from the shared application settings rather than the
				// designer, so this must run after InitializeComponent has created lblTitle.
				AppSettings appSettings = AppSettings.Create();
				lblTitle.TileImageIndex = appSettings.TileImageIndex;
				lblTitle.TileImage = appSettings.TileBackgrounds;
				
				//Add any initialization after the InitializeComponent() call
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		internal virtual TileLabel lblTitle {
			get { return _lblTitle; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblTitle = value; }
		}
		[AccessedThroughProperty("lblTitle")]
		private TileLabel _lblTitle;
		internal virtual Label Label1 {
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label1 = value; }
		}
		[AccessedThroughProperty("Label1")]
		private Label _Label1;
		internal virtual Button btnCancel {
			get { return _btnCancel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				// The handler is detached from the old button before the swap and attached to the
				// new one, so replacing the button leaves exactly one button wired to
				// btnCancel_Click.
				EventHandler handler = new EventHandler(btnCancel_Click);
				Button button = _btnCancel;
				if (button != null)
					button.Click -= handler;
				_btnCancel = value;
				button = _btnCancel;
				if (button != null)
					button.Click += handler;
			}
		}
		[AccessedThroughProperty("btnCancel")]
		private Button _btnCancel;
		internal virtual GradientLabel lblFilename {
			get { return _lblFilename; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblFilename = value; }
		}
		[AccessedThroughProperty("lblFilename")]
		private GradientLabel _lblFilename;
		internal virtual GradientLabel lblLines {
			get { return _lblLines; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblLines = value; }
		}
		[AccessedThroughProperty("lblLines")]
		private GradientLabel _lblLines;
		internal virtual Label Label2 {
			get { return _Label2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _Label2 = value; }
		}
		[AccessedThroughProperty("Label2")]
		private Label _Label2;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.lblTitle = new TileLabel();
			this.Label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblFilename = new GradientLabel();
			this.lblLines = new GradientLabel();
			this.Label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//lblTitle
			//
			this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(328, 40);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Sending File";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//Label1
			//
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(8, 56);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(72, 16);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Filename:";
			//
			//btnCancel
			//
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(116, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			//
			//lblFilename
			//
			this.lblFilename.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblFilename.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblFilename.ColorRight = System.Drawing.SystemColors.Control;
			this.lblFilename.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblFilename.EnableColorBorder = true;
			this.lblFilename.EnableGradient = true;
			this.lblFilename.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFilename.Location = new System.Drawing.Point(80, 54);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(232, 20);
			this.lblFilename.TabIndex = 5;
			this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblLines
			//
			this.lblLines.BorderColor = System.Drawing.SystemColors.Highlight;
			this.lblLines.ColorLeft = System.Drawing.SystemColors.Window;
			this.lblLines.ColorRight = System.Drawing.SystemColors.Control;
			this.lblLines.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.lblLines.EnableColorBorder = true;
			this.lblLines.EnableGradient = true;
			this.lblLines.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLines.Location = new System.Drawing.Point(80, 86);
			this.lblLines.Name = "lblLines";
			this.lblLines.Size = new System.Drawing.Size(232, 20);
			this.lblLines.TabIndex = 6;
			this.lblLines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//Label2
			//
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(8, 88);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(64, 16);
			this.Label2.TabIndex = 7;
			this.Label2.Text = "Sending:";
			//
			//SendFileForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(328, 160);
			this.ControlBox = false;
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.lblLines);
			this.Controls.Add(this.lblFilename);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SendFileForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Send File";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		#region Events

		private void btnCancel_Click(object sender, EventArgs e) {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering btnCancel_Click");
			try {
				m_Cancelled = true;
				// The form is hidden rather than closed, so it and its Cancelled flag stay
				// readable until the owner disposes of it.
				this.Hide();
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting btnCancel_Click");
			}
		}
		#endregion

		#region Methods

		public void UpdateStatus(string Filename, int CurrentLine, int TotalLines) {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering UpdateStatus");
			try {
				// Only the file name part of the path is shown; for example, a path ending in
				// \out\data.txt displays as data.txt.
				lblFilename.Text = Path.GetFileName(Filename);
				// Refresh repaints the label at once instead of waiting for the message loop to
				// handle a paint message.
				lblFilename.Refresh();
				// The LineX0OfX1 resource string receives CurrentLine as argument 0 and TotalLines
				// as argument 1; neither value is range-checked.
				lblLines.Text = string.Format(My.Resources.Resources.LineX0OfX1, CurrentLine, TotalLines);
				lblLines.Refresh();
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting UpdateStatus");
			}
			
		}
		#endregion

		#region Properties

		/// <summary>
		/// Read-only; it reports whether the Cancel button has been clicked on this instance.
		/// </summary>
		public Boolean Cancelled {
			get { return m_Cancelled; }
		}
		#endregion

	}
}
