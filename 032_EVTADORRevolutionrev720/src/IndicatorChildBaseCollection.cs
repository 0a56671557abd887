// From 018_EVTADORRevolutionrev710/src/IndicatorChildBaseCollection.cs, namespace renamed: the 720 Indicator holds its sections in it and no rev720 part holds it.
using System;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720 {
	/// <summary>
	/// Type specific collection of IndicatorChildBase items
	/// </summary>
	internal class IndicatorChildBaseCollection : System.Collections.CollectionBase {

		/// <summary>
		/// Creates an empty collection; items are then added through the typed Add, AddRange and
		/// Insert methods, so every stored item is an IndicatorChildBase.
		/// </summary>
		public IndicatorChildBaseCollection(){
		}

		/// <summary>
		/// Copies the references of Value's items in their order; the section objects themselves
		/// are shared between both collections.
		/// </summary>
		public IndicatorChildBaseCollection(IndicatorChildBaseCollection Value){
			this.AddRange(Value);
		}

		public IndicatorChildBaseCollection(IndicatorChildBase[] Value){
			this.AddRange(Value);
		}

		public IndicatorChildBase this[int Index] {
			get{return (IndicatorChildBase)List[Index];}
			set{List[Index] = value;}
		}

		public int Add(IndicatorChildBase Value) {
			return List.Add(Value);
		}

		/// <summary>
		/// Adds the items in array order, each through Add. A null array throws
		/// NullReferenceException at Value.Length before anything is added.
		/// </summary>
		public void AddRange(IndicatorChildBase[] Value) {
			for (int i = 0; (i < Value.Length); i = (i + 1)) {
				Add(Value[i]);
			}
		}

		public void AddRange(IndicatorChildBaseCollection Value) {
			for (int i = 0; (i < Value.Count); i = (i + 1)) {
				Add(Value[i]);
			}
		}

		public bool Contains(IndicatorChildBase Value) {
			return List.Contains(Value);
		}

		public void CopyTo(IndicatorChildBase[] Array, int Index) {
			List.CopyTo(Array, Index);
		}

		public int IndexOf(IndicatorChildBase Value) {
			return List.IndexOf(Value);
		}

		public void Insert(int Index, IndicatorChildBase Value) {
			List.Insert(Index, Value);
		}

		/// <summary>
		/// Returns the typed enumerator, so foreach over this collection yields IndicatorChildBase
		/// items with no cast at the call site.
		/// </summary>
		public IndicatorChildBaseEnumerator GetEnumerator() {
			return new IndicatorChildBaseEnumerator(this);
		}

		public void Remove(IndicatorChildBase Value) {
			List.Remove(Value);
		}

		public class IndicatorChildBaseEnumerator : System.Collections.IEnumerator {

			private System.Collections.IEnumerator Base;

			private System.Collections.IEnumerable Local;

			/// <summary>
			/// Local is typed as IEnumerable so that GetEnumerator here calls CollectionBase's
			/// enumerator over the inner list. Calling the typed GetEnumerator instead would
			/// construct another IndicatorChildBaseEnumerator and recurse without end.
			/// </summary>
			public IndicatorChildBaseEnumerator(IndicatorChildBaseCollection Mappings) {
				Local = Mappings;
				Base = Local.GetEnumerator();
			}

			public IndicatorChildBase Current {
				get{return (IndicatorChildBase)Base.Current;}
			}
			
			object System.Collections.IEnumerator.Current {
				get{return Base.Current;}
			}

			/// <summary>
			/// Delegates to the inner list's enumerator. Changing the collection during enumeration
			/// makes the next MoveNext throw InvalidOperationException.
			/// </summary>
			public bool MoveNext() {
				return Base.MoveNext();
			}
			
			bool System.Collections.IEnumerator.MoveNext() {
				return Base.MoveNext();
			}

			public void Reset() {
				Base.Reset();
			}
			
			void System.Collections.IEnumerator.Reset() {
				Base.Reset();
			}
		}
	}
}
