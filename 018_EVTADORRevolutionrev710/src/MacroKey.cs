/*
 * Holds the macro setting for one key. The setting has three parts: a machine-readable type
 * command checked against a TextList, an optional prompt name index and, for the pause-release
 * timer type only, a timeout. GetEDPCommandText writes this state as colon-separated command text
 * and LoadFromEDPCommandText reads it back. Changes to the type, name index or timeout raise
 * matching events, so views such as MacroNode can refresh. The TextList given to the constructor
 * serves every type check and every mapping between human and machine names.
 */
using System;
using System.Globalization;
using System.Text;

using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// This class is used to define the macro functionality for a key.
	/// </summary>
	public class MacroKey
	{
		#region Public Methods

		/// <summary>
		/// The type is stored without the presence check that the TypeCommand setter makes.
		/// </summary>
		public MacroKey( string typeCommand, TextList typeList )
		{
			m_type = typeCommand;
			m_typeList = typeList;
		}

		#endregion //Public Methods

		#region Public Properties

		public int NameIndex
		{
			get { return m_nameIndex; }
			set
			{
				// Out-of-range values are clamped, not rejected: -4 becomes 0, and anything above
				// PromptsData.MaxPrompts becomes that maximum.
				if ( value < 0 ) value = 0;
				if ( value > PromptsData.MaxPrompts ) value = PromptsData.MaxPrompts;

				m_nameIndex = value;
				OnNameIndexChanged( EventArgs.Empty );
			}
		}

		public int Timeout
		{
			get { return m_timeout; }
			set 
			{
				if ( value < 0 ) value = 0;
				if ( value > MAX_TIMEOUT ) value = MAX_TIMEOUT;

				// The value is clamped to 0..65535 first but stored only for the timer type; any
				// other type throws, so set TypeCommand before Timeout.
				if ( !IsTimerType() )
					throw new ApplicationException( "Incorrect Macro Type. Must be Pause Release: Timer type" );

				m_timeout = value;
				OnTimeoutChanged( EventArgs.Empty );
			}
		}

		public string TypeCommand
		{
			get { return m_type; }
			set 
			{ 
				if ( m_typeList == null )
					throw new ApplicationException( "TextList can not be null." );
				if ( !m_typeList.IsMachineReadablePresent( value ) )
					throw new ApplicationException( "Macro Key Type Command Not Present" );

				m_type = value; 
				OnTypeCommandChanged( EventArgs.Empty );
			}
		}

		public string MacroType
		{
			get { return m_typeList.GetHumanReadable( m_type ); }
			set
			{
				string machineReadable = m_typeList.GetMachineReadable( value );
				// An empty mapping result leaves the type as it was; otherwise the TypeCommand
				// setter checks the value again and raises its event.
				if ( machineReadable.Length > 0 )
					TypeCommand = machineReadable; 
			}
		}

		#endregion //Public Properties

		#region Protected Methods

		protected void OnTypeCommandChanged( EventArgs e )
		{
			if ( TypeCommandChanged != null )
				TypeCommandChanged( this, e );
		}

		protected void OnNameIndexChanged( EventArgs e )
		{
			if ( NameIndexChanged != null )
				NameIndexChanged( this, e );
		}

		protected void OnTimeoutChanged( EventArgs e )
		{
			if ( TimeoutChanged != null )
				TimeoutChanged( this, e );
		}

		#endregion //Protected Methods

		#region Events

		public event EventHandler TypeCommandChanged;
		public event EventHandler NameIndexChanged;
		public event EventHandler TimeoutChanged;

		#endregion //Events

		#region Private Methods

		private void ParseName( string name )
		{
			string[] commandPart = name.Split( new char[] { '.' } );

			// - Only have name command.
			if ( commandPart.Length > 1 )
			{
				// For "NAME.3" the parts are "NAME" and "3", so NameIndex becomes 3; a non-numeric
				// number is ignored and the index keeps its value.
				try { NameIndex = Int32.Parse( commandPart[ 1 ], CultureInfo.InvariantCulture ); }
				catch { }
			}
		}

		private void ParseTimeout( string timeout )
		{
			string[] commandPart = timeout.Split( new char[] { '.' } );

			// - Only have timeout command.
			if ( commandPart.Length > 1 )
			{
				// The catch also swallows the exception the Timeout setter throws for a non-timer
				// type, which leaves the timeout unchanged.
				try { Timeout = Int32.Parse( commandPart[ 1 ], CultureInfo.InvariantCulture ); }
				catch { }
			}
		}

		#endregion //Private Methods

		#region Public Methods

		/// <summary>
		/// Type PAUSREL.TIMER with name index 3 and timeout 10 gives
		/// "PAUSREL.TIMER:NAME.3:TIMEOUT.10"; a zero name index omits the NAME part, and other
		/// types never get a TIMEOUT part.
		/// </summary>
		public string GetEDPCommandText()
		{
			StringBuilder commandBuilder = new StringBuilder();
			commandBuilder.Append( m_type );
			if ( m_nameIndex != 0 )
			{
				commandBuilder.Append( ":" );
				commandBuilder.Append( NAME_COMMAND );
				commandBuilder.Append( "." );
				commandBuilder.Append( m_nameIndex );
			}
			if ( IsTimerType() )
			{
				commandBuilder.Append( ":" );
				commandBuilder.Append( TIMEOUT_COMMAND );
				commandBuilder.Append( "." );
				commandBuilder.Append( m_timeout );
			}
	
			return commandBuilder.ToString();
		}

		public bool IsTimerType()
		{
			return m_type.ToUpper() == TIMER_COMMAND;
		}

		public void LoadFromEDPCommandText( string commandText )
		{
			// Splitting on ':' keeps the dot inside PAUSREL.TIMER in part 0. Two parts may hold
			// NAME or TIMEOUT, three must be NAME then TIMEOUT, and more parts set only the type.
			string[] macroParts = commandText.Split( new char[] { ':' } );
			
			// - If not present, will remain inactive.
			if ( m_typeList.IsMachineReadablePresent( macroParts[ 0 ] ) )
			{	
				m_type = macroParts[ 0 ];
				OnTypeCommandChanged( EventArgs.Empty );
				if ( macroParts.Length == 2 )
				{
					// - Only have name command
					if ( macroParts[ 1 ].ToUpper().StartsWith( NAME_COMMAND ) )
					{
						ParseName( macroParts[ 1 ] );
						OnNameIndexChanged( EventArgs.Empty );
					}
					// - Only have timeout command.
					else if ( macroParts[ 1 ].ToUpper().StartsWith( TIMEOUT_COMMAND ) )
					{
						ParseTimeout( macroParts[ 1 ] );
						OnTimeoutChanged( EventArgs.Empty );
					}
				}
				// - Has both name and timeout commands.
				if ( macroParts.Length == 3 )
				{
					if ( macroParts[ 1 ].ToUpper().StartsWith( NAME_COMMAND ) )
					{
						ParseName( macroParts[ 1 ] );
						OnNameIndexChanged( EventArgs.Empty );
					}
					if ( macroParts[ 2 ].ToUpper().StartsWith( TIMEOUT_COMMAND ) )
					{
						ParseTimeout( macroParts[ 2 ] );
						OnTimeoutChanged( EventArgs.Empty );
					}
				}
			}
		}

		public MacroKey Clone()
		{
			MacroKey mk = new MacroKey( TypeCommand, m_typeList );
			mk.NameIndex = NameIndex;
			// Timeout is copied only for the timer type because its setter throws otherwise; the
			// clone shares this key's TextList but none of its event subscribers.
			if ( IsTimerType() )
				mk.Timeout = Timeout;

			return mk;
		}

		#endregion

		#region Private data

		private int m_timeout;
		private int m_nameIndex;
		private TextList m_typeList;
		private string m_type = "OFF"; //This is here just for insurance.

		private const int MAX_TIMEOUT = 65535; //Largest allowable timeout.
		private const string TIMER_COMMAND = "PAUSREL.TIMER";
		private const string TIMEOUT_COMMAND = "TIMEOUT";
		private const string NAME_COMMAND = "NAME";

		#endregion // Private data
	}
}
