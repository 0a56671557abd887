using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320 {
	
	/// <summary>
	/// Define this class as a singleton, since it is created in
	/// nearly all layers of abstraction; Revolution could potentially
	/// be referenced by Revolution, Weigh500, and Remote500. Rather
	/// than create multiple instances of this class, we need to 
	/// make the class a singleton to prevent errors in instantiation
	/// and maintain memory integrity.
	/// </summary>
	public class SetpointCollection : IndicatorChildBase, IDisposable, IReloadDefaults, IChildPrint, IEnumerable {
				
				#region Members				
				// XPath Declaration
				private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
				// Members
				private Setpoint[] m_childList = null;
				/// <summary>
				/// Only one collection exists per process; after the first call, later Create calls
				/// ignore their arguments and return it.
				/// </summary>
				private static SetpointCollection m_singletonInstance;
				#endregion

				// Private Constructor
				private SetpointCollection( XmlDocument xmlDoc, IIndicator indicator ) : base ( xmlDoc, XPATH, indicator ) {
						//Create the array objects
						m_childList = new Setpoint[EVTADOR.Revolution.rev320.Indicator.NumberOfSetpoints];

						// Setpoint numbers run from 0 to NumberOfSetpoints - 1, and each setpoint
						// builds its own "SP<n>." prefix from its number.
						for ( int i = 0; i <  EVTADOR.Revolution.rev320.Indicator.NumberOfSetpoints; i ++ ) {
								m_childList[i] = new Setpoint( i, xmlDoc, indicator);
						}						
				}				

				static public SetpointCollection Create( XmlDocument xmlDoc, IIndicator indicator ) {
						if ( m_singletonInstance == null )
								m_singletonInstance = new SetpointCollection( xmlDoc, indicator );

						return m_singletonInstance;
				}

				// Implementation of Dispose
				public void Dispose() {
						// Clears only the singleton reference, so the next Create builds a new
						// collection; the setpoints themselves are not released.
						m_singletonInstance = null;
				}

				// Create any children of this class
				protected override void CreateMyChildren( XmlDocument xmlDoc ) {
				}

				// Override the Save method
				public override string Save() {
						// Clears the dirty flags on every setpoint before the base class saves.
						MarkAsNotDirty();

						return base.Save();
				}

				// Gets the configuration parameters data 
				protected internal override string GetConfigData() {
						// The output is every setpoint's commands in index order, each block
						// followed by an empty line.
						StringBuilder data = new StringBuilder( MaxPrintLength );

						// Iterate through each setpoint
						foreach (Setpoint sp in m_childList) {
								data.Append(sp.GetConfigData());
								data.Append("\r\n");
						}

						return data.ToString();
				}

				/// <summary>
				/// The base flag alone is not enough, because IsDirty is computed from the
				/// children.
				/// </summary>
				internal override void MarkAsNotDirty() {
						// Iterate through each setpoint - spawn dirtiness
						foreach ( Setpoint _setpt in m_childList )
								_setpt.MarkAsNotDirty();

						base.MarkAsNotDirty();
				}


				// Load factory defaults for the configuration parameters
				protected override void LoadFactoryDefaults(XmlDocument xmlDoc) {
				}
				
				// Loads from a configuration collection
				public override bool Load( ListDictionary dicConfig )
				{
						// Every setpoint is always loaded, even after one fails; the result is
						// true only when all of them succeed.
						bool result = true;

						// Iterate through each setpoint - spawn the load
						foreach ( Setpoint _setpt in m_childList ){
								bool setptReady = _setpt.Load( dicConfig );
								if(result && !setptReady)
								result = false;
								}

						return result;
				}

				/// <summary>
				/// This method loads the settings from the indicator
				/// If any one parameter can't be loaded settings will
				/// be reset to defaults and will be marked dirty.
				/// </summary>
				/// <param name="IndicatorComm">Interface to the indicator
				/// communications layer. The class does not ever implement
				/// methods and should use it conservatively. The sequence
				/// of exchanges should be to get all settings from indicator
				/// and then send all settings to indicator.</param>
				/// <returns>True if able to load all settings</returns>
				public override bool GetFromIndicator( IIndicatorComm IndicatorComm ){
						// Every setpoint is always queried, even after one fails.
						bool result = true;

						// Iterate through each setpoint - spawn the load
						foreach ( Setpoint _setpt in m_childList ){
								bool setptReady = _setpt.GetFromIndicator( IndicatorComm );
								if(result && !setptReady)
								result = false;
								}

						return result;
				}

				// Reload defaults
				public void ReloadDefaults() {
						// Iterate through each setpoint - spawn reload
						foreach ( Setpoint _setpt in m_childList )
								_setpt.ReloadDefaults();
				}
				
				// Gets print data
				public string GetPrintData( IPrintController pc ){
						string divider = "\r\n";
						StringBuilder sb = new StringBuilder( MaxPrintLength );

						sb.Append( pc.SectionToken);
						sb.Append ("Setpoint Configuration");
						sb.Append ( divider );

						// Now append collection-specific data - 
						// iterate through each setpoint - collecting print data
						foreach ( Setpoint _setpt in m_childList )
								sb.Append( _setpt.GetPrintData( pc ) );

						sb.Append ( "\r\n\r\n" );

						return sb.ToString();
				}

				// IEnumerable implementation
				#region implementation of IEnumerable		

				public IEnumerator GetEnumerator() {
						return new SetpointEnumerator( m_childList );
				}
						
				#endregion 

				#region Properties
				// class indexer
				public Setpoint this[int index] {
						get { 
								return m_childList[index];
						}
				}

				// Overriden property
				public override bool IsDirty{
						// The collection counts as dirty when any setpoint is dirty; its own base
						// flag is not consulted.
						get {
								bool result = false;

								foreach ( Setpoint _setpt in m_childList )
										result = result || _setpt.IsDirty;

								return result;
						}
				}
				#endregion
		}
}
