using System;
using System.Globalization;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The Prompts screen: the texts that setpoint names and macro prompts refer to by number.
	/// </summary>
	public class PromptsControl : ChildControlBase
	{
		private PromptsData m_Prompts;

		public PromptsControl( PromptsData PromptsObj ) : base( PromptsObj, "Prompts" )
		{
			m_Prompts = PromptsObj;

			AddHeading( "Setpoint Names / Macro Prompts" );
			for( int i = 0; i < PromptsData.MaxPrompts; i++ )
			{
				int prompt = i;
				AddText( "Prompt #" + (prompt + 1).ToString( CultureInfo.InvariantCulture ),
					() => m_Prompts[prompt],
					value => m_Prompts[prompt] = value ).MaxLength = PromptsData.MaxPromptLength;
			}

			LoadData();
		}
	}
}
