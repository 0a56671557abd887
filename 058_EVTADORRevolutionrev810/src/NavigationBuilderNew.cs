// From 018_EVTADORRevolutionrev710/src/NavigationBuilderNew.cs, namespace renamed, without the macro item; the setpoint group is named Setpoints, as 058's Go To names it.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

//Modes are as follows
//0 Indicator Info
//1 Scale
//2 Calibration
//3  Program
//4  Comm Ports
//5  Analog Outputs
//6  Digital Inputs
//7  Ticket Information
//8  Ticket Editor
//9  Setpoint
//10  Prompts

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Summary description for NavigationBuilderNew.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		#region Constructor
		/// <summary>
		/// The host is stored before BuildFeatureBar, which uses it, so the bar is already filled
		/// when the factory returns.
		/// </summary>
		public NavigationBuilderNew( INavigationHost navHost ) : base()
		{
			m_navHost = navHost;

			BuildFeatureBar();
		}
		#endregion Constructor
		#region Overrides
		/// <summary>
		/// Unsubscribing with a new delegate works because delegates to the same method on the same
		/// instance compare equal. The host is left holding a single empty Indicator group. The
		/// finalizer path skips all of this.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler( m_navHost_NavigationItemClick );

				// - Standard way to remove all.
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				m_navHost.AddGroup( INDICATOR_GROUP_ID, "Indicator", null );
				m_navHost.ResumeLayout();
			}

			base.Dispose( disposing );
		}
		#endregion Overrides
		#region Private Methods
		/// <summary>
		/// Returns null when the path is null or empty or when the resource is missing, and that
		/// null is passed to AddItem as the item's image.
		/// </summary>
		private Image GetItemImage( string resourcePath )
		{
			System.Reflection.Assembly assembly = this.GetType().Assembly;
			if ( ( resourcePath != null ) && ( resourcePath != string.Empty ) )
			{
				System.IO.Stream stream = assembly.GetManifestResourceStream( resourcePath );
				if( stream != null)
				{
					return Image.FromStream( stream );
				}
				else
				{
					Trace.WriteLine( "Can't read icon from resource stream:" + resourcePath );
				}
			}
			return null;
		}

		/// <summary>
		/// The host is cleared first so its old items are not kept. Groups get negative IDs and
		/// items get their feature's enum value (0 or more), which is how the click handler tells
		/// them apart. The click handler is attached only after the bar is built.
		/// </summary>
		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			m_navHost.RemoveAll();

			//-1 INDICATOR
			INavigationGroup indicatorGroup = m_navHost.AddGroup( INDICATOR_GROUP_ID, "Indicator", null );
			// Hashtable.Add throws ArgumentException on a duplicate key, and m_groups is never
			// cleared, so each instance can build the bar only once.
			m_groups.Add( INDICATOR_GROUP_ID, indicatorGroup );

			// The item ID is the feature's int value, for example eIndicatorInfo is 0, and the
			// click handler casts it back to the enum.
			m_navHost.AddItem((int) InterfaceHandler.IndicatorFeature.eIndicatorInfo, "Indicator Info",
				GetItemImage(INFO_ICON_PATH),
				indicatorGroup );

			//-2 Scale
			INavigationGroup scaleGroup = m_navHost.AddGroup( SCALE_GROUP_ID, "Scale", null );
			m_groups.Add( SCALE_GROUP_ID, scaleGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eScales,
				"Scale",
				GetItemImage(SCALES_ICON_PATH),
				scaleGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eCalibration,
				"Calibration",
				GetItemImage(CALIBRATION_ICON_PATH),
				scaleGroup );

			//-3 Base configuration.
			INavigationGroup baseGroup = m_navHost.AddGroup( BASE_CONFIG_GROUP_ID, "Base Configuration", null );
			m_groups.Add( BASE_CONFIG_GROUP_ID, baseGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eGeneral, 
				"Program",
				GetItemImage(GENERAL_ICON_PATH),
				baseGroup );


			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eCommunications,
				"Comm Ports",
				GetItemImage(COMMUNICATIONS_ICON_PATH),
				baseGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eDigitalIO,
				"Digital Inputs",
				GetItemImage(DIGITALIO_ICON_PATH),
				baseGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eAnalogOut,
				"Analog Outputs",
				GetItemImage(ANALOG_ICON_PATH),
				baseGroup );

			//-4 Ticket Formatting
			INavigationGroup ticketGroup = m_navHost.AddGroup( TICKET_GROUP_ID, "Ticket Formatting", null );
			m_groups.Add( TICKET_GROUP_ID, ticketGroup );
			
			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eTicketInfo,
				"Ticket Information",
				GetItemImage(TICKETINFO_ICON_PATH),
				ticketGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eTicketEditor,
				"Ticket Editor",
				GetItemImage(TICKETEDITOR_ICON_PATH),
				ticketGroup );

			//-5 Setpoints
			INavigationGroup setpointGroup = m_navHost.AddGroup( SETPOINT_GROUP_ID, "Setpoints", null );
			m_groups.Add( SETPOINT_GROUP_ID, setpointGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eSetpointDefinition,
				"Setpoint Definition",
				GetItemImage(SETPOINTS_ICON_PATH),
				setpointGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.ePrompts,
				"Prompts",
				GetItemImage(PROMPTS_ICON_PATH),
				setpointGroup );

			m_navHost.ResumeLayout();		
			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler( m_navHost_NavigationItemClick );
		}
		
		#endregion Private Methods

		#region Event Handler
		/// <summary>
		/// Only IDs of 0 or more are forwarded, because the group IDs here run from -1 to -5. For
		/// example, ID 9 becomes eSetpointDefinition.
		/// </summary>
		private void m_navHost_NavigationItemClick( System.Object sender, NavigationItemEventArgs e )
		{
			// - Check for IDs other than those for specific items:
			if ( e.ID >= 0 )
			{
				OnItemClicked( new ItemClickedEventArgs( (InterfaceHandler.IndicatorFeature )e.ID ));
			}
		}
		#endregion Event Handler

		#region Public Methods

		/// <summary>
		/// Activates the group that holds the given feature. eDigitalIO, eAnalogOut,
		/// eStreamFormatting and eCustom have no case, so for them no group is activated.
		/// </summary>
		public override void Syncronize( InterfaceHandler.IndicatorFeature indicatorFeature )
		{
			switch( indicatorFeature )
			{
				case InterfaceHandler.IndicatorFeature.eIndicatorInfo:
					// Hashtable returns object, so each lookup is cast back to INavigationGroup.
					m_navHost.ActivateGroup( (INavigationGroup)m_groups[INDICATOR_GROUP_ID] );
					break;
				case InterfaceHandler.IndicatorFeature.eScales:
				case InterfaceHandler.IndicatorFeature.eCalibration:
					m_navHost.ActivateGroup( (INavigationGroup)m_groups[SCALE_GROUP_ID] );
					break;
				case InterfaceHandler.IndicatorFeature.eGeneral:
				case InterfaceHandler.IndicatorFeature.eCommunications:
					m_navHost.ActivateGroup( (INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID] );
					break;
				case InterfaceHandler.IndicatorFeature.eTicketInfo:
				case InterfaceHandler.IndicatorFeature.eTicketEditor:
					m_navHost.ActivateGroup( (INavigationGroup)m_groups[TICKET_GROUP_ID] );
					break;
				case InterfaceHandler.IndicatorFeature.eSetpointDefinition:
				case InterfaceHandler.IndicatorFeature.ePrompts:
					m_navHost.ActivateGroup( (INavigationGroup)m_groups[SETPOINT_GROUP_ID] );
					break;
			}
		}

		#endregion

		#region Private Data
		private INavigationHost m_navHost;

		/// <summary>
		/// Negative so that group IDs never collide with feature item IDs, which start at 0.
		/// </summary>
		private const int SETPOINT_GROUP_ID = -5;
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;

		/// <summary>
		/// Maps group ID to group. It is filled in BuildFeatureBar and read by Syncronize.
		/// </summary>
		private Hashtable m_groups = new Hashtable();
		#endregion Private Data
	}
}
