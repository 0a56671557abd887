/*
 * Shows upload progress: a caller pushes byte counts through Received, and a timer redraws the
 * elapsed time as minutes and seconds. Call StartElapsedTimer before the first tick, since elapsed
 * time is measured from m_startTime, which is only set there. Cancel records the choice in
 * m_wasCancelled, raises UploadCancelled and stops the timer. The caller can either handle the
 * event or poll Cancelled.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.My.Resources;

namespace EVTADOR.Revolution
{
    using System.Reflection;
    using log4net;

    public class UploadForm : System.Windows.Forms.Form
    {
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        // Events
        public event UploadCancelledEventHandler UploadCancelled;
        public delegate void UploadCancelledEventHandler();

        // Private Data
        private bool m_wasCancelled;
        /// <summary>
        /// Millisecond count from Environment.TickCount, taken when the timer was last started.
        /// </summary>
        private int m_startTime;

        // Designer Data
        private System.ComponentModel.IContainer components;
        internal TileLabel lblTitle;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal GradientLabel lblReceived;
        internal GradientLabel lblElapsed;
        internal System.Windows.Forms.Timer Timer1;

        // WINMM Function
        // winmm.dll is absent under Mono; Environment.TickCount counts the same milliseconds.
        private static int timeGetTime() => System.Environment.TickCount;

        // Constructor
        public UploadForm()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering New"); }
            try
            {
                // The tile settings below must come after InitializeComponent, because the title
                // label is created there.
                InitializeComponent();
                AppSettings appCfg = AppSettings.Create();
                this.lblTitle.TileImageIndex = appCfg.TileImageIndex;
                this.lblTitle.TileImage = appCfg.TileBackgrounds;
                appCfg = null;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting New"); }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns Timer1, so disposing it also disposes the timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new TileLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.lblReceived = new GradientLabel();
            this.lblElapsed = new GradientLabel();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // lblTitle
            //
            this.lblTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(316, 40);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Uploading Data";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnCancel
            //
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(104, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // Label1
            //
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(8, 56);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(72, 16);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "Received:";
            //
            // Label2
            //
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(8, 80);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(72, 16);
            this.Label2.TabIndex = 4;
            this.Label2.Text = "Elapsed:";
            //
            // lblReceived
            //
            this.lblReceived.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblReceived.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblReceived.ColorRight = System.Drawing.SystemColors.Control;
            this.lblReceived.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblReceived.EnableColorBorder = true;
            this.lblReceived.EnableGradient = true;
            this.lblReceived.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblReceived.Location = new System.Drawing.Point(88, 54);
            this.lblReceived.Name = "lblReceived";
            this.lblReceived.Size = new System.Drawing.Size(208, 20);
            this.lblReceived.TabIndex = 5;
            this.lblReceived.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblElapsed
            //
            this.lblElapsed.BorderColor = System.Drawing.SystemColors.Highlight;
            this.lblElapsed.ColorLeft = System.Drawing.SystemColors.Window;
            this.lblElapsed.ColorRight = System.Drawing.SystemColors.Control;
            this.lblElapsed.Direction = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.lblElapsed.EnableColorBorder = true;
            this.lblElapsed.EnableGradient = true;
            this.lblElapsed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblElapsed.Location = new System.Drawing.Point(88, 78);
            this.lblElapsed.Name = "lblElapsed";
            this.lblElapsed.Size = new System.Drawing.Size(208, 20);
            this.lblElapsed.TabIndex = 6;
            this.lblElapsed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // Timer1
            //
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            //
            // UploadForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 186);
            this.ControlBox = false;
            this.Controls.Add(this.lblElapsed);
            this.Controls.Add(this.lblReceived);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        // Cancel the upload
        private void btnCancel_Click(System.Object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering btnCancel_Click"); }
            try
            {
                // The flag is set before the event is raised, so handlers that read Cancelled
                // already see true.
                m_wasCancelled = true;

                UploadCancelledEventHandler handler = UploadCancelled;
                if (handler != null)
                {
                    handler();
                }

                // Stopping the timer after the handlers run freezes the elapsed display at the
                // moment of cancelling.
                Timer1.Enabled = false;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting btnCancel_Click"); }
            }
        }

        // Timer function for the elapsed time
        private void Timer1_Tick(System.Object sender, EventArgs e)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering Timer1_Tick"); }
            try
            {
                // The milliseconds become a DateTime so that a time format string can be used. For
                // example, 75,000 ms formats as "01:15". Hours are not shown, so 3,700,000 ms
                // appears as "01:40".
                var elapsed_time = new DateTime(TimeSpan.FromMilliseconds(checked(timeGetTime() - m_startTime)).Ticks);
                lblElapsed.Text = string.Format("{0:mm:ss}", elapsed_time);
                // Refresh repaints right away instead of waiting for the message loop.
                lblElapsed.Refresh();
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting Timer1_Tick"); }
            }
        }

        // Used by the import to start and restart the timer on the form
        public void StartElapsedTimer()
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering StartElapsedTimer"); }
            try
            {
                // Calling this again resets the start point, so the elapsed display restarts from
                // 00:00.
                m_startTime = timeGetTime();
                Timer1.Enabled = true;
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting StartElapsedTimer"); }
            }
        }

        public bool Cancelled
        {
            get
            {
                return m_wasCancelled;
            }
        }

        public int Received
        {
            set
            {
                // The property is write-only and only formats the value into the label text;
                // nothing stores the count.
                lblReceived.Text = System.String.Format(Revolution.My.Resources.Resources.X0N0Bytes, value);
                lblReceived.Refresh();
            }
        }

    }

}
