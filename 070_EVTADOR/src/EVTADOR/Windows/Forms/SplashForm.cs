using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace EVTADOR.Windows.Forms
{
	public class SplashForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Seconds before the form closes itself; 0 or less leaves the timer stopped.
		/// </summary>
		private int m_maxDisplayTime = 0;
		private System.Windows.Forms.Timer _timer1;
		private System.ComponentModel.IContainer components;
		private string m_copyrightText = "";
		private Color m_copyrightForeColor = Color.WhiteSmoke;
		private Rectangle m_copyrightRect = Rectangle.Empty;

		private string m_statusText = "";
		private Color m_statusForeColor = Color.Black;
		private Rectangle m_statusRect = Rectangle.Empty;
		/// <summary>
		/// Starts at 1 and rises by one per tick; timer1_Tick compares it with m_maxDisplayTime.
		/// </summary>
		private int m_cycleCount = 1;
		private string m_resourcePath = "";

		public SplashForm()
		{
            RoundedCorners = false;
				InitializeComponent();
				SetStatus("");
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._timer1 = new System.Windows.Forms.Timer(this.components);
			this._timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(575, 328);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashForm";
			this.TopMost = true;
			this.Resize += new System.EventHandler(this.SplashForm_Resize);
			this.Click += new System.EventHandler(this.SplashForm_Click);
			this.Load += new System.EventHandler(this.SplashForm_Load);

		}
		#endregion

		#region Clean up code
		protected override void Dispose( bool disposing ) 
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Private Helpr Methods

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
      
			if ( m_copyrightRect != Rectangle.Empty )
			{
				e.Graphics.DrawString( m_copyrightText, this.Font, new SolidBrush(m_copyrightForeColor), m_copyrightRect );
			}

			if ( m_statusRect != Rectangle.Empty )
			{
				using( Font boldFont = new Font( "Arial", 9, FontStyle.Bold ) )
				{
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Center;
					e.Graphics.DrawString( m_statusText, boldFont, new SolidBrush(m_statusForeColor), m_statusRect, sf );
				}
			}
		}

        private void SetRegion()
        {
            // Clips the window to a rounded rectangle built from the client area, with 10 as the
            // corner argument; resize calls this again so the shape follows the new size.
            using (System.Drawing.Drawing2D.GraphicsPath gp = GraphicsHelper.GetRoundedRectanglePath(ClientRectangle, 10))
            {
                Region = new Region(gp);
            }
        }

		private void StartTimer()
		{
			// Calls from another thread are sent back with Invoke and wait, so the timer is
			// started on the form's own thread, whose message loop delivers its ticks.
			if ( !this.InvokeRequired )
			{
				// Each tick is one second, so MaximumDisplayTime is counted in seconds.
				_timer1.Interval = 1000;
			
				if ( MaximumDisplayTime > 0 )
				{
					_timer1.Start();
				}
			}
			else
			{
				Invoke( new MethodInvoker( StartTimer ) );
			}
		}

		private void SplashForm_Click( object sender, EventArgs e )
		{
			HideSplashScreen();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// With MaximumDisplayTime 3, the count goes 2, 3, 4 over three ticks and the form
			// hides on the third, about 3 seconds after the timer started.
			m_cycleCount++;
			
			if ( m_cycleCount > m_maxDisplayTime )
			{
				HideSplashScreen();
			}
		}

		private void SplashForm_Load(object sender, EventArgs e)
		{
            if (RoundedCorners)
            {
                SetRegion();
            }
		}

		private void SplashForm_Resize(object sender, EventArgs e)
		{
			if ( RoundedCorners )
			{
				SetRegion();
			}
		}
		#endregion
		#region Public Members

		public void HideSplashScreen()
		{
			// Close also ends a ShowDialog message loop, which lets SplashScreenController's
			// thread finish.
			Hide();
			Close();
		}

		private delegate void SetStatusInvoker( string message );

		public void SetStatus( string message )
		{
			// Callable from any thread: off-thread calls are queued with BeginInvoke and return
			// without waiting. On the form's thread, only the status area is repainted, or the
			// whole form if no StatusLocation is set.
			if ( !this.InvokeRequired )
			{
				m_statusText = message;
				
				if ( m_statusRect == Rectangle.Empty )
				{
					Invalidate();
				}
				else
				{
					Invalidate( m_statusRect );
				}
			}
			else
			{
				BeginInvoke( new SetStatusInvoker( SetStatus ), new object[] { message } );
			}
		}


		public int MaximumDisplayTime
		{
			get 
			{ 
				lock(this)
				{
					return m_maxDisplayTime; 
				}
			}

			set 
			{ 
				lock(this)
				{
					m_maxDisplayTime = value;
				}

				// A positive value starts the timer; the lock guards only the field itself.
				StartTimer();
			}
		}

		public Image BackgroundPicture
		{
			get
			{
				return BackgroundImage;
			}

			set
			{
				// The form is resized to the image before the image is assigned, and that resize
				// reapplies rounded corners when they are enabled.
				this.Size = value.Size;
				this.BackgroundImage = value;
				Refresh();
			}
		}

		public string BackgroundPictureResourcePath
		{
			get
			{
				return m_resourcePath;
			}

			set
			{
				m_resourcePath = value;
				// Looks up the name in the manifest resources of the assembly whose code calls
				// this setter; when nothing matches, the background stays unchanged.
				Stream imageStream = Assembly.GetCallingAssembly().GetManifestResourceStream( m_resourcePath );
				
				if ( imageStream != null )
				{
					BackgroundPicture = Image.FromStream( imageStream );
				}
			}
		}

		public Rectangle StatusLocation
		{
			get
			{
				return m_statusRect;
			}

			set
			{
				// Rectangle.Empty, the default, hides the status text.
				m_statusRect = value;
				Invalidate();
			}
		}

		public Color StatusColor
		{
			get
			{
				return m_statusForeColor;
			}

			set
			{
				m_statusForeColor = value;

				if ( m_statusRect == Rectangle.Empty )
				{
					Invalidate();
				}
				else
				{
					Invalidate( m_statusRect );
				}
			}
		}

		public string Copyright
		{
			get
			{
				return m_copyrightText;
			}

			set
			{
				m_copyrightText = value;
				
				if ( m_copyrightRect == Rectangle.Empty )
				{
					Invalidate();
				}
				else
				{
					Invalidate( m_copyrightRect );
				}
			}
		}

		public Color CopyrightColor
		{
			get
			{
				return m_copyrightForeColor;
			}

			set
			{
				m_copyrightForeColor = value;

				if ( m_copyrightRect == Rectangle.Empty )
				{
					Invalidate();
				}
				else
				{
					Invalidate( m_copyrightRect );
				}
			}
		}

		public Rectangle CopyrightLocation
		{
			get
			{
				return m_copyrightRect;
			}
			set
			{
				m_copyrightRect = value;
				Invalidate();
			}
		}

		public bool RoundedCorners
		{
			get;
			set;
		}
			
		#endregion
    }
}
