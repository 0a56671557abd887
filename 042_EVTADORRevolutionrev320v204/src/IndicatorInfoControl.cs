// From 018_EVTADORRevolutionrev710/src/IndicatorInfoControl.cs, namespace renamed: the InterfaceHandler opens it first and no rev320 part holds it.
using System;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// The Indicator Info screen, the first one the module shows: the model, its software and
	/// firmware revisions, the file and this module's revision. While it is shown, the parent's
	/// toolbar has a "Set Indicator Time and Date" button, enabled while the indicator is
	/// connected, that sends the PC's time (ST=) and date (SD=, in the indicator's DATEFMT).
	/// </summary>
	public class IndicatorInfoControl : UserControl
	{
		private Indicator m_Indicator;
		private IParentToolbar m_parentToolbar;
		private IParentComm m_parentComm;
		private AppSettings m_Settings;
		private ToolBarButton m_seperatorButton;
		private ToolBarButton m_setTimeDateButton;
		/// <summary>
		/// This stays -1 until BuildToolbar adds the image, and Dispose removes the image only once
		/// it has been added.
		/// </summary>
		private int m_imageIdxSetTimeDate = -1;

		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal Label lblModelName;
		internal Label lblSoftwareRev;
		internal Label lblFirmwareRev;
		internal Label lblFilename;
		internal Label lblFiledate;
		internal Label lblAssemblyVersion;

		public IndicatorInfoControl( Indicator indicator, IParentToolbar parentToolbar, IParentComm parentComm )
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			// The subscription is undone in Dispose. A fresh delegate works there because
			// delegates to the same method and target compare equal.
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Indicator = indicator;
			m_parentComm = parentComm;
			m_parentToolbar = parentToolbar;
			// BuildToolbar runs before LoadData and does nothing without a parent toolbar. In that
			// case no buttons or Idle handler exist.
			BuildToolbar();
			LoadData();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler( SettingsChanged );
				// Removing the Idle handler is harmless when BuildToolbar never added it.
				Application.Idle -= new EventHandler( Application_Idle );
				if( m_parentToolbar != null )
				{
					m_parentToolbar.ToolBarButtonClicked -= new ToolBarButtonClickedEventHandler( ToolBarButton_Clicked );
					m_parentToolbar.RemoveToolbarButton( m_setTimeDateButton );
					m_parentToolbar.RemoveToolbarButton( m_seperatorButton );
					if( m_imageIdxSetTimeDate != -1 )
						m_parentToolbar.RemoveImage( m_imageIdxSetTimeDate );
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Panel1 = new Panel();
			Panel2 = new Panel();
			lblTitle = new TileLabel();
			SuspendLayout();

			lblTitle.Dock = DockStyle.Fill;
			lblTitle.Font = new Font( "Tahoma", 12F, FontStyle.Bold );
			lblTitle.Text = "Indicator Information";
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			Panel1.Controls.Add( lblTitle );
			Panel1.Dock = DockStyle.Top;
			Panel1.Height = 40;
			Panel2.Dock = DockStyle.Fill;

			lblModelName		= AddRow( "Model Name:", 0 );
			lblSoftwareRev		= AddRow( "Software Revision:", 1 );
			lblFirmwareRev		= AddRow( "Firmware Revision:", 2 );
			lblFilename			= AddRow( "File Name:", 3 );
			lblFiledate			= AddRow( "File Date:", 4 );
			lblAssemblyVersion	= AddRow( "Module Revision:", 5 );

			Controls.Add( Panel2 );
			Controls.Add( Panel1 );
			Font = new Font( "Tahoma", 8.25F );
			Name = "IndicatorInfoControl";
			Size = new Size( 560, 480 );
			ResumeLayout( false );
		}

		private Label AddRow( string caption, int row )
		{
			Label label = new Label();
			label.Text = caption;
			// Rows are 28 pixels apart. The value box starts 2 pixels higher and is 20 tall
			// against the caption's 16, so both centre on one line. For example, row 2 has its
			// caption at y 80 and its box at y 78.
			label.Location = new Point( 24, 24 + row * 28 );
			label.Size = new Size( 140, 16 );
			Label value = new Label();
			value.BorderStyle = BorderStyle.Fixed3D;
			value.Location = new Point( 170, 22 + row * 28 );
			value.Size = new Size( 340, 20 );
			Panel2.Controls.Add( label );
			Panel2.Controls.Add( value );
			return value;
		}

		private void LoadData()
		{
			lblModelName.Text = m_Indicator.IndicatorName;
			lblSoftwareRev.Text = m_Indicator.SoftwareRevision;
			lblFirmwareRev.Text = m_Indicator.FirmwareRevision;
			lblFilename.Text = m_Indicator.Filename;
			lblFiledate.Text = m_Indicator.FileDate;
			lblAssemblyVersion.Text = Support.AppVersion;
		}

		private void SettingsChanged( object sender, EventArgs e )
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}

		#region Set Indicator Time and Date

		private void BuildToolbar()
		{
			if( m_parentToolbar == null )
				return;

			m_parentToolbar.ToolBarButtonClicked += new ToolBarButtonClickedEventHandler( ToolBarButton_Clicked );
			m_seperatorButton = new ToolBarButton();
			m_seperatorButton.Style = ToolBarButtonStyle.Separator;
			// A blank 16 by 16 bitmap fills the button's image slot, and its index is kept so
			// Dispose can remove it.
			m_imageIdxSetTimeDate = m_parentToolbar.AddImage( new Bitmap( 16, 16 ), Color.Transparent );
			m_setTimeDateButton = new ToolBarButton();
			m_setTimeDateButton.Style = ToolBarButtonStyle.PushButton;
			m_setTimeDateButton.ToolTipText = "Set Indicator Time and Date";
			m_setTimeDateButton.ImageIndex = m_imageIdxSetTimeDate;
			m_parentToolbar.AddToolbarButton( m_seperatorButton );
			m_parentToolbar.AddToolbarButton( m_setTimeDateButton );
			// The starting state is set here. Application_Idle then refreshes it each time the
			// message queue empties.
			m_setTimeDateButton.Enabled = IsConnected;
			Application.Idle += new EventHandler( Application_Idle );
		}

		private bool IsConnected
		{
			get
			{
				// A missing parent comm or comm reference counts as not connected.
				IIndicatorComm comm = ( m_parentComm != null ) ? m_parentComm.GetCommReference() : null;
				return comm != null && comm.IsConnected;
			}
		}

		private void Application_Idle( object sender, EventArgs e )
		{
			m_setTimeDateButton.Enabled = IsConnected;
		}

		private void ToolBarButton_Clicked( object sender, ToolBarButtonClickedEventArgs e )
		{
			// The connection is checked again at click time, because the button state is only
			// refreshed on idle.
			if( e.button == m_setTimeDateButton && IsConnected )
				SetIndicatorTimeDate( m_parentComm.GetCommReference(), DateTime.Now );
		}

		/// <summary>
		/// Sends ST=HHmm, then SD= with the date in the indicator's own DATEFMT (e.g. MMDDYY gives
		/// MMddyy). Returns false if the indicator refused either.
		/// </summary>
		internal static bool SetIndicatorTimeDate( IIndicatorComm comm, DateTime now )
		{
			// HHmm is 24-hour, so 2:05 pm sends ST=1405.
			bool timeSet = comm.SendCommand( "ST=" + now.ToString( "HHmm" ) );

			string date = string.Empty;
			// An empty or "??" DATEFMT reply leaves the date empty, and "SD=" is then sent with
			// nothing after it.
			string dateformat = comm.GetData( "DATEFMT", true, true ).Trim();
			if( dateformat.Length > 0 && !dateformat.StartsWith( "??" ) )
				date = now.ToString( dateformat.Replace( "Y", "y" ).Replace( "D", "d" ) );

			// The date is sent even when the time was refused, and one message covers either
			// failure.
			bool dateSet = comm.SendCommand( "SD=" + date );
			if( !timeSet || !dateSet )
				MessageBox.Show( "Unable to set the indicator time and date.", "Set Time and Date", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
			return timeSet && dateSet;
		}

		#endregion
	}
}
