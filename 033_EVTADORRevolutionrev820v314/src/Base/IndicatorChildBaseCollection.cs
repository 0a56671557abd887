// From 073_EVTADORRevolutionrev1280v307cyle/src/IndicatorChildBaseCollection.cs, namespace renamed; only the members the Indicator uses.
using System;
using System.Collections;

namespace EVTADOR.Revolution.rev820.v314.Base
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

      public int Add(IndicatorChildBase Value)
      {
         return (List.Add(Value));
      }
   }
}
