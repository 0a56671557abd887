/*
 * A small top-most status dialog that shows a message above an animated progress bar. The
 * animation runs from the moment the form loads until the form is disposed. Instances can only be
 * built through the message constructor, which chains to the private designer constructor before
 * it sets the text. StartPosition is Manual, so where the form appears depends on the Location the
 * caller gives it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using log4net;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Summary description for SimpleStatusForm.
	/// </summary>
	public class SimpleStatusForm : System.Windows.Forms.Form {

		#region Windows Form Designer generated code

		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Private so that every instance goes through the message constructor; the Load handler is
		/// attached here, before InitializeComponent runs.
		/// </summary>
		private SimpleStatusForm() {
			base.Load += new EventHandler(SimpleStatusForm_Load);
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try {
				//This call is required by the Windows Form Designer.
				InitializeComponent();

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
				// Stops the animation started in the Load handler; this runs only on an explicit
				// dispose, not during finalization.
				PerpetualProgressBar1.StopProcess();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		internal virtual Label lblStatus {
			get { return _lblStatus; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _lblStatus = value; }
		}
		[AccessedThroughProperty("lblStatus")]
		private Label _lblStatus;
        internal virtual PerpetualProgressBar PerpetualProgressBar1 {
            get { return _PerpetualProgressBar1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _PerpetualProgressBar1 = value; }
        }
        [AccessedThroughProperty("PerpetualProgressBar1")]
        private PerpetualProgressBar _PerpetualProgressBar1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.PerpetualProgressBar1 = new EVTADOR.Revolution.PerpetualProgressBar();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(296, 52);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PerpetualProgressBar1
            // 
            this.PerpetualProgressBar1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PerpetualProgressBar1.BorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.PerpetualProgressBar1.CycleSpeed = 700;
            this.PerpetualProgressBar1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.PerpetualProgressBar1.Location = new System.Drawing.Point(4, 70);
            this.PerpetualProgressBar1.Name = "PerpetualProgressBar1";
            this.PerpetualProgressBar1.ShapeSize = 6;
            this.PerpetualProgressBar1.ShapeSpacing = 9;
            this.PerpetualProgressBar1.ShapeToDraw = EVTADOR.Revolution.ElementStyle.Circle;
            this.PerpetualProgressBar1.Size = new System.Drawing.Size(288, 30);
            this.PerpetualProgressBar1.TabIndex = 1;
            // 
            // SimpleStatusForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(296, 118);
            this.ControlBox = false;
            this.Controls.Add(this.PerpetualProgressBar1);
            this.Controls.Add(this.lblStatus);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SimpleStatusForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// this() runs first, so the controls already exist when StatusMessage writes to lblStatus.
		/// </summary>
		public SimpleStatusForm(string Message) : this() {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try {
				StatusMessage = Message;
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		private void SimpleStatusForm_Load(object sender, EventArgs e) {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering SimpleStatusForm_Load");
			try {
				// The animation starts at Load rather than in the constructor, so it begins only
				// once the form is actually being shown.
				PerpetualProgressBar1.StartProcess();
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SimpleStatusForm_Load");
			}
		}

		#region Properties

		/// <summary>
		/// Backed directly by the label text; the setter repaints at once so a new message appears
		/// without waiting for the message loop.
		/// </summary>
		public string StatusMessage {
			get { return lblStatus.Text; }
			set {
				lblStatus.Text = value;
				lblStatus.Refresh();
			}
		}
		#endregion
	}
}
