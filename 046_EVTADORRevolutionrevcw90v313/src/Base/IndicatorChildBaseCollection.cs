// From 047_EVTADORRevolutionrev320isplus/src/IndicatorChildBaseCollection.cs, in the Base namespace the cw90's Indicator names; cut to the Add it calls.
using System;
using System.Collections;

namespace EVTADOR.Revolution.revcw90.v313.Base
{

	// This class provides a typed collection
	// of IndicatorChildBase objects.
	//
	class IndicatorChildBaseCollection : CollectionBase
	{
		// Adds an object to the end of the IndicatorChildBaseCollection.
		public int Add(IndicatorChildBase Value)
		{
			// Use the internal IList object that holds the collection elements to perform the action.
			return List.Add(Value);
		}
	}
}
