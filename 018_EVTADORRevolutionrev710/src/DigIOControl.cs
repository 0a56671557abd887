using System;
using System.Globalization;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The Digital Inputs screen: the function of each of the 710's digital inputs.
	/// </summary>
	public class DigIOControl : ChildControlBase
	{
		private DigioData m_DigIO;

		public DigIOControl( DigioData DigIOObj ) : base( DigIOObj, "Digital Inputs" )
		{
			m_DigIO = DigIOObj;

			AddHeading( "Digital Input Functions" );
			for( int i = 0; i < m_DigIO.MaxDigitalInputs; i++ )
			{
				int input = i;
				AddList( "Digital Input #" + (input + 1).ToString( CultureInfo.InvariantCulture ),
					() => m_DigIO.Functions,
					() => m_DigIO[input],
					value => m_DigIO[input] = value );
			}

			LoadData();
		}
	}
}
