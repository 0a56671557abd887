/*
 * Holds IndicatorChildBase objects in a typed list built on CollectionBase, so every add, insert
 * and indexed set goes through its inner list and every read comes back cast to
 * IndicatorChildBase. The copy constructors and both AddRange overloads append one item at a time
 * through Add, keeping the source order. A nested enumerator wraps the inner list's enumerator, so
 * foreach yields IndicatorChildBase without a cast at the call site.
 */
using System;
using System.Collections;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
   /// ***********************************************************************************
   /// <summary>
   /// Collection class used in IndicatorBase
   /// </summary>
   /// ***********************************************************************************
   internal class IndicatorChildBaseCollection : CollectionBase
   {
      public IndicatorChildBaseCollection()
      {
      }

      /// <summary>
      /// Copies references, not the children themselves, so a change to a child shows through both
      /// collections.
      /// </summary>
      public IndicatorChildBaseCollection(IndicatorChildBaseCollection Value)
      {
         AddRange(Value);
      }

      public IndicatorChildBaseCollection(IndicatorChildBase[] Value)
      {
         AddRange(Value);
      }

      /// <summary>
      /// Get casts the stored object back, and an index outside 0 to Count-1 throws
      /// ArgumentOutOfRangeException from the inner list.
      /// </summary>
      public IndicatorChildBase this[int Index]
      {
         get { return (IndicatorChildBase)(List[Index]); }
         set { List[Index] = value; }
      }

      /// <summary>
      /// Returns the position the item landed at, for example 0 for the first add to an empty
      /// collection.
      /// </summary>
      public int Add(IndicatorChildBase Value)
      {
         return (List.Add(Value));
      }

      public void AddRange(IndicatorChildBase[] Value)
      {
         for (var i = 0; i < Value.Length; i++)
         {
            Add(Value[i]);
         }
      }

      public void AddRange(IndicatorChildBaseCollection Value)
      {
         for (var i = 0; i < Value.Count; i++)
         {
            Add(Value[i]);
         }
      }

      public bool Contains(IndicatorChildBase Value)
      {
         return (List.Contains(Value));
      }

      public void CopyTo(IndicatorChildBase[] Array, int Index)
      {
         List.CopyTo(Array, Index);
      }

      public int IndexOf(IndicatorChildBase Value)
      {
         return (List.IndexOf(Value));
      }

      public void Insert(int Index, IndicatorChildBase Value)
      {
         List.Insert(Index, Value);
      }

      /// <summary>
      /// Hides CollectionBase.GetEnumerator, so foreach over this type uses the typed enumerator
      /// below.
      /// </summary>
      public IndicatorChildBaseEnumerator GetEnumerator()
      {
         return (new IndicatorChildBaseEnumerator(this));
      }

      public void Remove(IndicatorChildBase Value)
      {
         List.Remove(Value);
      }

      public class IndicatorChildBaseEnumerator : IEnumerator
      {
         private readonly IEnumerator Base;
         private readonly IEnumerable Local;

         public IndicatorChildBaseEnumerator(IndicatorChildBaseCollection Mappings)
         {
            Local = (Mappings);
            Base = (Local.GetEnumerator());
         }

         public IndicatorChildBase Current
         {
            get { return ((IndicatorChildBase)(Base.Current)); }
         }

         object IEnumerator.Current
         {
            get { return (Base.Current); }
         }

         /// <summary>
         /// Changing the collection while enumerating makes the next MoveNext throw
         /// InvalidOperationException from the inner list's enumerator.
         /// </summary>
         public bool MoveNext()
         {
            return (Base.MoveNext());
         }

         bool IEnumerator.MoveNext()
         {
            return (Base.MoveNext());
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
