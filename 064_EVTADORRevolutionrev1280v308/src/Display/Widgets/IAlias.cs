using System;

using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	/// <summary>
	/// Allows an additional layer of descriptiveness between user and indicator.
	/// Aliases include: widgets like toggle, selectoperator and more.
	/// </summary>
	public interface IAlias
	{
		/// <summary>
		/// Descriptive name visible to user, indicator will reference by number.
		/// </summary>
		String Alias{ get; set;}
	}
}
