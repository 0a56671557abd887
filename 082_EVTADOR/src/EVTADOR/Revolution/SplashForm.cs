using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Reflection;
using System.Runtime.CompilerServices;
using log4net;

namespace EVTADOR.Revolution {
	/// <summary>
	/// Description of frmSplash.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form {

		/// <summary>
		/// Starts at 1 and Timer_Tick adds one each second. With MaximumDisplayTime 3, the ticks
		/// give 2, 3, 4, so the form closes on the third tick, about 3 s in.
		/// </summary>
		private int m_cycleCount;
		/// <summary>
		/// Zero or less never starts the timer. The form then stays until it is clicked or
		/// HideSplashScreen is called.
		/// </summary>
		private int m_maxDisplayTime;
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region Windows Form Designer generated code

		public SplashForm() {
			// Hooked before InitializeComponent. The Timer property setter wires Tick itself when
			// InitializeComponent assigns the timer.
			base.Paint += new PaintEventHandler(SplashForm_Paint);
			base.Click += new EventHandler(SplashForm_Click);

			m_cycleCount = 1;
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try {
				InitializeComponent();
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

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Like btnCancel, the setter moves the Tick handler to whatever timer is assigned.
		/// </summary>
		internal virtual System.Windows.Forms.Timer Timer {
			get { return _Timer; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler handler = new EventHandler(Timer_Tick);
				System.Windows.Forms.Timer timer = _Timer;
				if (timer != null)
					timer.Tick -= handler;
				_Timer = value;
				timer = _Timer;
				if (timer != null)
					timer.Tick += handler;
			}
		}
		[AccessedThroughProperty("Timer")]
		private System.Windows.Forms.Timer _Timer;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			this.Timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//
			//SplashForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(574, 174);
			this.ControlBox = false;
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The version text is drawn at the fixed point (184,153) in the 574x174 client area, so
		/// changing the image or size may mean moving it. Strings.Space(1) supplies one space as
		/// {0}.
		/// </summary>
		private void SplashForm_Paint(object sender, PaintEventArgs e) {
			using (Font drawFont = new Font("Tahoma", 10, FontStyle.Italic)) {
				e.Graphics.DrawString(string.Format(My.Resources.Resources.VersionX0X1, Strings.Space(1), Support.AppVersion), drawFont, Brushes.Black, (float)184, (float)153);
			}
		}

		#region Events

		private void SplashForm_Click(object sender, EventArgs e) {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering SplashForm_Click");
			try {
				HideSplashScreen();
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SplashForm_Click");
			}
		}

		/// <remarks>
		/// The Splash Screen's default action is to close after a certain amount of time.
		///  A process timer controls this time.  Once you tell it to start the clock (Timer.Interval = 1000)
		///  A timer tick shows that the process has taken 1 second.  The process keeps it up until the maximum display time is exceeded.
		/// </remarks>
		private void Timer_Tick(object sender, EventArgs e) {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering Timer_Tick");
			try {
				this.m_cycleCount = checked(this.m_cycleCount + 1);
				if (m_cycleCount > m_maxDisplayTime)
					HideSplashScreen();
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Timer_Tick");
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// This can be called from any thread. Off the form's thread, it queues itself with
		/// BeginInvoke and returns without waiting, so the form may still be open afterwards.
		/// </summary>
		public void HideSplashScreen() {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering HideSplashScreen");
			try {
				// If we are not on the UI thread, then calling Invoke 
				// will call this method again. In this way, we can be
				//	sure that this method is always called on the UI thread.
				if ((this.InvokeRequired == false)) {
					// Closing ends ShowDialog, and with it the splash thread's message loop.
					Close();
					return;
				}
				else {
					MethodInvoker method = new MethodInvoker(HideSplashScreen);
					this.BeginInvoke(method);
				}
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting HideSplashScreen");
			}
		}
		#endregion

		#region Properties
		public int MaximumDisplayTime {

			// The interval is fixed at 1000 ms, so the value counts seconds.
			set {
				m_maxDisplayTime = value;
				// Prepare the process timer
				this.Timer.Interval = 1000; // Tick once every 1000ms
				// Now that we have obtained a parameter, start the process
				if (value > 0) {
					this.Timer.Start();
				}
			}
		}
		#endregion
	}
}
