using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320 {
	
		/// <summary>
		/// This class represents one of the setpoints of the indicator.
		/// This class is designed to be used within the 
		/// SetpointCollection class. 
		/// </summary>
		public class Setpoint : IndicatorChildBase, IReloadDefaults, IChildPrint {

				#region Members

				/// <summary>
				/// Zero-based index of this setpoint; command keys and printed headings add one, so
				/// setpoint 0 is addressed as "SP1.".
				/// </summary>
				private int	m_setpointNumber = 0;
				/// <summary>
				/// Shared by every instance: the lookup lists are built once, by the first Setpoint
				/// constructed, and reused afterwards.
				/// </summary>
				private static bool m_haveLoadedLists;
				private static TextList m_kindList;
				private static TextList m_tripList;
				private static TextList m_accessList;
				private static TextList m_enableList;
						
				// Current array values
				private string[] m_kind = new string[ 2 ];
				private string[] m_trip = new string[ 2 ];
				private string[] m_enable = new string[ 2 ];
				private string[] m_access = new string[ 2 ];
				private double[] m_value = new double[ 2 ];
				private double[] m_bandValue = new double[ 2 ];
				private double[] m_hysteresis = new double[ 2 ];
				
				// XPath and other parameter tokens
				private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
				private const string KIND = "KIND";
				private const string VALUE = "VALUE";
				private const string TRIP = "TRIP";
				private const string BNDVAL = "BNDVAL";
				private const string ENABLE = "ENABLE";
				private const string ACCESS = "ACCESS";
				private const string HYSTER = "HYSTER";			

				#endregion

				// Constructor
				public Setpoint( int SetpointNumber, XmlDocument xmlDoc, IIndicator indicator ) : base( xmlDoc, XPATH, indicator ) {
						
						// Assign setpoint number
						m_setpointNumber = SetpointNumber;

						// Now, only create the list variables once; they point at the
						// static data in XML and if an object within that data has been
						// garbage collected - the app chokes on the reload attempt when
						// some instance of this class is reloaded even though the data
						// belonging to that instance hasn't been changed or removed.
						if ( !m_haveLoadedLists ) LoadLists();
				}
				
				// Creating the setpoint has no properties of it's own - 
				// length and trip parameters are contained in the config 
				// list for the collection
				protected override void CreateMyChildren( XmlDocument xmlDoc ) {				}


				// Gets the configuration parameters data 
				protected internal override string GetConfigData() {
						// Each line is a full command of the form "SP<n>.<PARAM>=<value>" ending
						// in CR LF, for example "SP2.VALUE=150" for the setpoint at index 1.
						StringBuilder data = new StringBuilder( MaxDataLength );

						data.Append(BuildCommandHeader() + "KIND=" + m_kind[USRINDEX] + "\r\n");
						data.Append(BuildCommandHeader() + "TRIP=" + m_trip[USRINDEX] + "\r\n");
						// The doubles are written with the invariant culture, matching how the
						// defaults are parsed.
						data.Append(BuildCommandHeader() + "VALUE=" + m_value[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
						data.Append(BuildCommandHeader() + "ACCESS=" + m_access[USRINDEX] + "\r\n");
						data.Append(BuildCommandHeader() + "ENABLE=" + m_enable[USRINDEX] + "\r\n");
						// BNDVAL is sent only for the two band trip types; for any other trip the
						// band value is kept but not written.
						if(m_trip[USRINDEX]=="OUTBND" || m_trip[USRINDEX]=="INBAND")
						data.Append(BuildCommandHeader() + "BNDVAL=" + m_bandValue[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
						data.Append(BuildCommandHeader() + "HYSTER=" + m_hysteresis[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");

						return data.ToString();
				}

				// Load factory defaults for the configuration parameters
				protected override void LoadFactoryDefaults(XmlDocument xmlDoc) {
						try {
								// Defaults go into DEFINDEX and the working values into USRINDEX;
								// ReloadDefaults below copies one over the other.
								m_kind[DEFINDEX] = GetDefaultValue( KIND );
								m_trip[DEFINDEX] = GetDefaultValue( TRIP );
								// Defaults are parsed with the invariant culture, so the default
								// text must use '.' as its decimal separator.
								m_value[DEFINDEX] = Double.Parse( GetDefaultValue( VALUE ), CultureInfo.InvariantCulture );
								m_bandValue[DEFINDEX] = Double.Parse( GetDefaultValue( BNDVAL ), CultureInfo.InvariantCulture );
								m_access[DEFINDEX] = GetDefaultValue( ACCESS );
								m_enable[DEFINDEX] = GetDefaultValue( ENABLE );
								m_hysteresis[DEFINDEX] = Double.Parse( GetDefaultValue( HYSTER ), CultureInfo.InvariantCulture );						

								//default to 'defaults'
								ReloadDefaults();

								// ReloadDefaults marks the object dirty, so this call has to come
								// after it for a freshly defaulted setpoint to read as unchanged.
								base.MarkAsNotDirty();
						}
						catch ( Exception e ) {
								// Any failure, such as a missing or unparsable default, is only
								// traced; later fields keep whatever they held before.
								Trace.WriteLine ( e.ToString() );
						}
				}

				//Create and fill the textlist objects
				private void LoadLists() {
						try {
								// Each list pairs human-readable text with the machine-readable
								// tokens that the device commands use.
								m_kindList = new TextList( GetHRValue( KIND ), GetMRValue( KIND ) );
								m_tripList = new TextList( GetHRValue( TRIP ), GetMRValue( TRIP ) );
								m_accessList = new TextList( GetHRValue( ACCESS ), GetMRValue( ACCESS ) );
								m_enableList = new TextList( GetHRValue( ENABLE ), GetMRValue( ENABLE ) );

								// Set only once all four lists are built; if one throws, the flag
								// stays false and the next constructor tries again.
								m_haveLoadedLists = true;
						}
						catch ( Exception e ) {
								Trace.WriteLine ( e.ToString() );
						}
				}
				//Create a string that will prefix the setpoint command string and
				//identify the target setpoint for the command
				private string BuildCommandHeader()
				{
					// For example, m_setpointNumber 0 gives "SP1.".
					return "SP" + ( m_setpointNumber + 1 ).ToString() + ".";
				}

				// Member functions

				public void ReloadDefaults() {
						// Copies each default value over the matching working value.
						m_kind[USRINDEX] = m_kind[DEFINDEX];
						m_trip[USRINDEX] = m_trip[DEFINDEX];
						m_value[USRINDEX] = m_value[DEFINDEX];
						m_bandValue[USRINDEX] = m_bandValue[DEFINDEX];
						m_access[USRINDEX] = m_access[DEFINDEX];
						m_enable[USRINDEX] = m_enable[DEFINDEX];
						m_hysteresis[USRINDEX] = m_hysteresis[DEFINDEX];

						// Mark dirty
						base.MarkAsDirty();
				}

				// Gets print data
				public string GetPrintData( IPrintController pc ) {
						string divider = "\r\n";
						StringBuilder sb = new StringBuilder( MaxDataLength );

						sb.Append( "\r\n" );
						sb.Append( pc.ElementToken);
						// The heading number is one-based, matching the command header.
						sb.Append ("Setpoint #" + (m_setpointNumber + 1).ToString());
						sb.Append ( divider );

						sb.Append ("Kind: " + Kind + "\r\n");
						sb.Append ("Trip: " + Trip + "\r\n");
						sb.Append ("Value: " + TargetValue.ToString() + "\r\n");
						sb.Append ("Enable: " + Enable + "\r\n");
						sb.Append ("Access: " + Access + "\r\n");
						// The trip is compared against the machine token in USRINDEX, not against
						// the human-readable Trip text.
						if(m_trip[USRINDEX]=="OUTBND" || m_trip[USRINDEX]=="INBAND")
						sb.Append ("Band Value: " + BandValue.ToString() + "\r\n");						
						sb.Append ("Hysteresis: " + Hysteresis.ToString() + "\r\n");


						return sb.ToString();
				}

				//Loads the Setpoint from a name-value pair collection
				public override bool Load( ListDictionary dicConfig ) {
						bool result = false;
						
						// A null dictionary leaves every value unchanged and returns false.
						if ( dicConfig != null ) {
								// Keys are looked up by their full command name, such as
								// "SP1.KIND"; the enumerated fields are converted through their
								// lists, while numeric fields pass null.
								LoadParmValueArray(dicConfig, m_kindList, BuildCommandHeader() + KIND, m_kind);
								LoadParmValueArray(dicConfig, m_tripList, BuildCommandHeader() + TRIP, m_trip);
								LoadParmValueArray(dicConfig, m_accessList, BuildCommandHeader() + ACCESS, m_access);
								LoadParmValueArray(dicConfig, m_enableList, BuildCommandHeader() + ENABLE, m_enable);
								LoadParmValueArray(dicConfig, null, BuildCommandHeader() + VALUE, m_value);
								LoadParmValueArray(dicConfig, null, BuildCommandHeader() + BNDVAL, m_bandValue);
								LoadParmValueArray(dicConfig, null, BuildCommandHeader() + HYSTER, m_hysteresis);

								// Values loaded from a saved configuration count as unchanged.
								MarkAsNotDirty();

								result = true;
						}

						return result;
				}
				
				public string getTripCommandValue()
				{
					// Returns the machine token (for example "OUTBND"), not the human-readable
					// text that the Trip property returns.
					return m_trip[USRINDEX];
				}

				// Loads all of the parameters from the indicator
				public override bool GetFromIndicator( IIndicatorComm IndicatorComm ) {
						// Always returns true, because no outcome of the per-field reads is
						// checked.
						bool result = true;

						LoadParmValueArray(IndicatorComm, BuildCommandHeader() + KIND, m_kind);
						LoadParmValueArray(IndicatorComm, BuildCommandHeader() + TRIP, m_trip);
						LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ACCESS, m_access);
						LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ENABLE, m_enable); 
						LoadParmValueArray(IndicatorComm, BuildCommandHeader() + VALUE, m_value);
						LoadParmValueArray(IndicatorComm, BuildCommandHeader() + BNDVAL, m_bandValue);
						LoadParmValueArray(IndicatorComm, BuildCommandHeader() + HYSTER, m_hysteresis);				

						// Values read from the device are marked dirty, unlike those loaded from a
						// configuration.
						base.MarkAsDirty();

						return result;
				}
				
				public bool IsEnabled()
				{
					// Compares against the machine token "ON", which is the form stored in
					// USRINDEX.
					if(m_enable[USRINDEX] == "ON")
					return true;
					return false;
				}


				#region Properties

				public int SetpointNumber {
						get {
								return m_setpointNumber;
						}
				}
						
				public TextList KindList {
						get {
								return m_kindList;
						}
				}
				
				public TextList TripList {
						get {
								return m_tripList;
						}
				}

				public TextList AccessList {
						get {
								return m_accessList;
						}
				}

				public TextList EnableList {
						get {
								return m_enableList;
						}
				}	
	
				// Description: Property for the sp kind
				public string Kind {
						get {
								// Stored as a machine token and converted to human-readable text
								// on every read.
								return m_kindList.GetHumanReadable( m_kind[USRINDEX] );
						}
						set {
								// An empty token means the text is not in the list; the value is
								// rejected and nothing changes.
								string s = m_kindList.GetMachineReadable( value );
								if ( s.Length > 0 ) {
										m_kind[USRINDEX] = s;
										base.MarkAsDirty();
								}
								else {
										throw new ArgumentOutOfRangeException("Value out of range");
								}
						}
				}

				//Description: Property for trip type (OUTBND, INBAND, ...)
				public string Trip {
						get {
								return m_tripList.GetHumanReadable( m_trip[USRINDEX] );
						}
						set {
								string s = m_tripList.GetMachineReadable( value );
								if ( s.Length > 0 ) {
										m_trip[USRINDEX] = s;
										base.MarkAsDirty();
								}
								else {
										throw new ArgumentOutOfRangeException("Value out of range");
								}							
						}
				}

				//Descrption: Property for setpoint target value
				public double TargetValue{
						get{
								return m_value[USRINDEX];
						}
						set{
								// Check for valid values
								if ( ( value >= 0 ) && ( value <= MaxWeightValue ) ) {
										m_value[USRINDEX] = value;
										base.MarkAsDirty();
								}
								else {
										throw new ArgumentOutOfRangeException("Value out of range");
								}
						}
				}				
				
				//Descrption: Property for setpoint band value
				public double BandValue{
						get{
								return m_bandValue[USRINDEX];
						}
						set{
								// Check for valid values
								if ( ( value >= 0 ) && ( value <= MaxWeightValue ) ) {
										m_bandValue[USRINDEX] = value;
										base.MarkAsDirty();
								}
								else {
										throw new ArgumentOutOfRangeException("Value out of range");
								}
						}
				}
				
				//Description: Access property
				public string Access {
						get {
								// Unlike Kind and Trip, this returns the raw machine token, while
								// the setter expects text that the list can convert.
								return m_access[USRINDEX];
						}
						set {
								string s = m_accessList.GetMachineReadable( value );
								if ( s.Length > 0 ) {
										m_access[USRINDEX] = s;
										base.MarkAsDirty();
								}
								else {
										// Rejections here throw ApplicationException, not
										// ArgumentOutOfRangeException as the other setters do.
										throw new ApplicationException( "Value out of range");
								}
						}
				}

				// Description: Enable property
				public string Enable {
						get {
								// Returns the raw machine token, as Access does.
								return m_enable[USRINDEX];
						}
						set {
								string s = m_enableList.GetMachineReadable( value );
								if ( s.Length > 0 ) {
										m_enable[USRINDEX] = s;
										base.MarkAsDirty();
								}
								else {
										throw new ApplicationException( "Value out of range");
								}

						}
				}

				// Description: Hysteresis property
				public double Hysteresis {
						get {
								return m_hysteresis[USRINDEX];
						}
						set {
								// Check for valid values
								if ( ( value >= 0 ) && ( value <= MaxWeightValue ) ) {
										m_hysteresis[USRINDEX] = value;
										base.MarkAsDirty();
								}
								else {
										throw new ArgumentOutOfRangeException("Value out of range");
								}
						}
				}
				#endregion
		}
}
