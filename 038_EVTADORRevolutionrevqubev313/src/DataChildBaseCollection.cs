/*
 * Typed list of DataChildBase items built on CollectionBase, whose inner List stores the objects
 * while each member here casts to and from DataChildBase. Items can be seeded from another
 * collection or from an array. Both AddRange overloads append one item at a time through Add,
 * keeping the source order. The nested enumerator wraps the base collection's enumerator so that
 * foreach yields DataChildBase directly. Its public and explicit interface members all forward to
 * that same inner enumerator.
 */
using System;
using System.Collections;

namespace EVTADOR.Revolution.revqube.v313
{
	[Serializable()]
	internal class DataChildBaseCollection : CollectionBase 
	{
		//---------------------------------------------------
		// DEFAULT CONSTRUCTOR
		//---------------------------------------------------
		public DataChildBaseCollection()
		{
		}

		//---------------------------------------------------
		// COPY CONSTRUCTOR
		//---------------------------------------------------
		public DataChildBaseCollection(DataChildBaseCollection Value)
		{
			// Copies references only, so both collections then share the same DataChildBase
			// objects.
			this.AddRange(Value);
		}
		
		//---------------------------------------------------
		// ARRAY CONSTRUCTOR
		//---------------------------------------------------
		public DataChildBaseCollection(DataChildBase[] Value)
		{
			this.AddRange(Value);
		}
		
		//---------------------------------------------------
		// INDEXER
		//---------------------------------------------------
		public DataChildBase this[int Index] 
		{
			get 
			{
				// Casts the stored object; an Index out of range throws from List.
				return( (DataChildBase) List[Index]);
			}
			set 
			{
				List[Index] = value;
			}
		}
		public int Add(DataChildBase Value)
		{
			// Returns the index at which the item was placed, as IList.Add does.
			return List.Add(Value);
		}

		public void AddRange(DataChildBase[] Value) 
		{
			// A null array throws on Value.Length before anything is added.
			for (int i = 0; (i < Value.Length); i = (i + 1)) 
			{
				this.Add(Value[i]);
			}
		}
		
		public void AddRange(DataChildBaseCollection Value) 
		{
			for (int i = 0; (i < Value.Count); i = (i + 1)) 
			{
				this.Add(Value[i]);
			}
		}

		public bool Contains(DataChildBase Value) 
		{
			return List.Contains(Value);
		}
		
		public void CopyTo(DataChildBase[] Array, int Index)
		{ 
			List.CopyTo(Array, Index);
		}
		public int IndexOf(DataChildBase Value) 
		{
			return List.IndexOf(Value);
		}
		public void Insert(int Index, DataChildBase Value) 
		{
			List.Insert(Index, Value);
		}
		
		//---------------------------------------------------
		// ENUMERATOR
		//---------------------------------------------------
		public DataChildBaseEnumerator GetEnumerator() 
		{
			// Hides CollectionBase.GetEnumerator, so foreach over this type uses the typed
			// enumerator.
			return new DataChildBaseEnumerator(this);
		}
		
		//---------------------------------------------------
		// REMOVE
		//---------------------------------------------------
		public void Remove(DataChildBase Value) 
		{
			List.Remove(Value);
		}
		
		//---------------------------------------------------
		// DataChildBaseEnumerator
		//---------------------------------------------------
		public class DataChildBaseEnumerator : IEnumerator 
		{
			private IEnumerator Base;
			private IEnumerable Local;
			
			//---------------------------------------------------
			// CONSTRUCTOR
			//---------------------------------------------------
			public DataChildBaseEnumerator(DataChildBaseCollection Mappings) 
			{
				// Going through IEnumerable reaches CollectionBase's own enumerator rather than
				// the typed GetEnumerator above, which avoids recursing back into this
				// constructor.
				this.Local = (IEnumerable)Mappings;
				this.Base = Local.GetEnumerator();
			}
			
			//---------------------------------------------------
			// PROPERTIES
			//---------------------------------------------------
			public DataChildBase Current 
			{
				get 
				{
					// The cast holds because every member here that adds or sets items takes a
					// DataChildBase.
					return ((DataChildBase)(Base.Current));
				}
			}
			System.Object IEnumerator.Current 
			{
				get 
				{
					return Base.Current;
				}
			}
			//---------------------------------------------------
			// ENUMERATOR METHODS
			//---------------------------------------------------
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
