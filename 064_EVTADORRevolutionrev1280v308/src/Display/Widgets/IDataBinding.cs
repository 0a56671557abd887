using System;
using System.Collections.Generic;


namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
	/// <summary>
	/// Three dependent dropdown levels: the source chooses the available fields and each field
	/// chooses its subfields.
	/// </summary>
	public interface IDataBinding
	{
		/// <summary>
		/// Updates and returns the same numbers each time it's called because the dropdowns are dynamic.
		/// </summary>
		void DataSourceChanged();

		/// <summary>
		/// data source : data field 
		/// </summary>
		Dictionary<Int32, string> DataSources { get; }

		/// <summary>
		/// data field : data sub field
		/// </summary>
		Dictionary<Int32, string> DataFields { get; }

		/// <summary>
		/// data sub field : data sub field value
		/// </summary>
		Dictionary<Int32, string> DataSubFields { get; }
		
		/// <summary>
		/// These hold keys into the matching dictionaries above.
		/// </summary>
		int DataSource { get; set; }
		int DataField { get; set; }
		int DataSubField { get; set; }
	}
}
