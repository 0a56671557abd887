// From 047_EVTADORRevolutionrev320isplus/src/IndicatorChildBaseCollection.cs, namespace renamed; its sections are the Base ones.
using System;
using System.Collections;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart
{

	// This class provides a typed collection
	// of IndicatorChildBase objects.
	//
	class IndicatorChildBaseCollection : CollectionBase
	{
		// Initializes a new instance of IndicatorChildBaseCollection
		public IndicatorChildBaseCollection()
		{
			// Empty.
		}
    
		// Initializes a new instance of IndicatorChildBaseCollection, based on another IndicatorChildBaseCollection
		public IndicatorChildBaseCollection(IndicatorChildBaseCollection Value)
		{
			AddRange(Value);
		}
    
		// Initializes a new instance of IndicatorChildBaseCollection, containing any array of IndicatorChildBase objects
		public IndicatorChildBaseCollection(IndicatorChildBase[] Value)
		{
			AddRange(Value);
		}
    
		// Represents the entry at the specified index of the IndicatorChildBaseCollection.
		public IndicatorChildBase this[int Index]
		{
			// Get statement returns the value at the specified index.
			get
			{
				return((IndicatorChildBase) (List[Index]));
			}
			// Set statement sets this value as the current IndicatorChildBase at the specified index.
			set
			{
				List[Index] = value;
			}
		}
    
		// Adds an object to the end of the IndicatorChildBaseCollection.
		public int Add(IndicatorChildBase Value)
		{
			// Use the internal IList object that holds the collection elements to perform the action.
			return List.Add(Value);
		}
    
		// Copies the elements of an array to the end of the IndicatorChildBaseCollection.
		public void AddRange(IndicatorChildBase[] Value)
		{
			for (int i = 0; (i < Value.Length); i = (i + 1))
			{
				Add(Value[i]);
			}
		}
     
		// Copies the elements of an IndicatorChildBaseCollection to the end of the IndicatorChildBaseCollection.
		public void AddRange(IndicatorChildBaseCollection Value)
		{
			for (int i = 0; (i < Value.Count); i = (i + 1))
			{
				Add(Value[i]);
			}
		}
    
	    // Determines whether a specific IndicatorChildBase object is in the IndicatorChildBaseCollection.
		public bool Contains(IndicatorChildBase Value)
		{
			// Use the internal IList object that holds the collection elements to perform the action.
			return List.Contains(Value);
		}
    
		// Copies the entire IndicatorChildBaseCollection to a one-dimensional Array, starting at the specified index of the target array.
		public void CopyTo(IndicatorChildBase[] Array, int Index)
		{
			// Use the internal IList object that holds the collection elements to perform the action.
			List.CopyTo(Array, Index);
		}
    
		// Searches for the specified IndicatorChildBase and returns the zero-based index of the first occurrence within the entire IndicatorChildBaseCollection.
		public int IndexOf(IndicatorChildBase Value)
		{
			// Use the internal IList object that holds the collection elements to perform the action.
			return(List.IndexOf(Value));
		}
    
		// Inserts an element into the IndicatorChildBaseCollection at the specified index
		public void Insert(int Index, IndicatorChildBase Value)
		{
			// Use the internal IList object that holds the collection elements to perform the action.
			List.Insert(Index, Value);
		}
    
		// Returns an enumerator that can iterate through the IndicatorChildBaseCollection
		public new IndicatorChildBaseEnumerator GetEnumerator()
		{
			return new IndicatorChildBaseEnumerator(this);
		}
    
		// Removes a specific IndicatorChildBase object from the IndicatorChildBaseCollection.
		public void Remove(IndicatorChildBase Value)
		{
			// Use the internal IList object that holds the collection elements to perform the action.
			List.Remove(Value);
		}
    
		// Enumerator
		public class IndicatorChildBaseEnumerator : object, IEnumerator
		{
        
			private IEnumerator Base;
        
			private IEnumerable Local;
        
			public IndicatorChildBaseEnumerator(IndicatorChildBaseCollection Mappings)
			{
				Local = Mappings;
				Base = Local.GetEnumerator();
			}
        
			public IndicatorChildBase Current
			{
				get
				{
					return ((IndicatorChildBase)(Base.Current));
				}
			}
        
			object IEnumerator.Current
			{
				get
				{
					return Base.Current;
				}
			}
        
			public bool MoveNext()
			{
				return Base.MoveNext();
			}
        
			bool IEnumerator.MoveNext()
			{
				return Base.MoveNext();
			}
        
			public void Reset()
			{
				Base.Reset();
			}
        
			void IEnumerator.Reset()
			{
				Base.Reset();
			}
		}
	}
}
