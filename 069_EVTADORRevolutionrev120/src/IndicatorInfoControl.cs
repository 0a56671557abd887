// From 085_EVTADORRevolutionrev120plus/src/IndicatorInfoControl.cs (rev120plus's copy of 018_EVTADORRevolutionrev710/src/IndicatorInfoControl.cs), namespace renamed: the InterfaceHandler's Indicator Info screen; no rev120 part holds it.
using System;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120
{
	/// <summary>
	/// The Indicator Info screen, the first one the module shows: the model, its software and
	/// firmware revisions, the file and this module's revision.
	/// </summary>
	public class IndicatorInfoControl : UserControl
	{
		/// <summary>
		/// The source of every indicator value on screen; LoadData reads it once in the constructor
		/// and nothing refreshes those labels afterwards.
		/// </summary>
		private Indicator m_Indicator;
		/// <summary>
		/// Supplies the title tile image; its SettingsChanged event is hooked in the constructor
		/// and unhooked in Dispose.
		/// </summary>
		private AppSettings m_Settings;

		internal Panel Panel1;
		internal Panel Panel2;
		internal TileLabel lblTitle;
		internal Label lblModelName;
		internal Label lblSoftwareRev;
		internal Label lblFirmwareRev;
		internal Label lblFilename;
		internal Label lblFiledate;
		internal Label lblAssemblyVersion;

		public IndicatorInfoControl( Indicator indicator )
		{
			InitializeComponent();

			m_Settings = AppSettings.Create();
			m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			// The current tile image is applied here, because SettingsChanged fires only on later
			// changes.
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;

			m_Indicator = indicator;
			// This runs after m_Indicator is assigned because LoadData reads it, so the indicator
			// passed in must not be null.
			LoadData();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler( SettingsChanged );
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Panel2 is added before Panel1 so that, under WinForms docking order, Panel1 takes the
		/// top strip first and Panel2 fills what remains below it.
		/// </summary>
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

		/// <summary>
		/// Adds a caption at x=24 and a bordered value box at x=170, 28 px apart per row; for row 2
		/// the caption sits at y=80 and the box at y=78, 2 px higher and 4 px taller so it centres
		/// on the caption. Panel2 must exist before this is called.
		/// </summary>
		private Label AddRow( string caption, int row )
		{
			Label label = new Label();
			label.Text = caption;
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
			// The module revision comes from Support.AppVersion, not from the indicator.
			lblAssemblyVersion.Text = Support.AppVersion;
		}

		private void SettingsChanged( object sender, EventArgs e )
		{
			lblTitle.TileImage = m_Settings.TileBackgrounds;
			lblTitle.TileImageIndex = m_Settings.TileImageIndex;
		}
	}
}
