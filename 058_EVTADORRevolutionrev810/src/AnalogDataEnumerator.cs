// From 047_EVTADORRevolutionrev320isplus/src/Analog/AnalogDataEnumerator.cs, namespace renamed.
using System;
using System.Collections;
using EVTADOR.Revolution.rev810 ;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Implements an enumerator for the AnalogDataCollection.
	/// </summary>
	public class AnalogDataEnumerator : IEnumerator
	{
		#region Implementation data
		/// <summary>
		/// A value of -1 means before the first element, and m_array.Length means past the end.
		/// </summary>
		private int Cursor;
		private AnalogData[] m_array ;

		#endregion

		/// <summary>
		/// Basic ctor, takes reference to items to enumerate.
		/// </summary>
		/// <param name="analogDataArray">Array to enumerate.</param>
		public AnalogDataEnumerator(AnalogData[] analogDataArray)
		{
			this.m_array = analogDataArray ;
			this.Cursor = -1;
		}


		#region IEnumerator Members
		/// <summary>
		/// Resets the enumerator object.  After invoking Reset(), it is mandatory to 
		/// call MoveNext() before the first access to Current.
		/// </summary>
		void IEnumerator.Reset()
		{
			this.Cursor = -1 ;
		}

		/// <summary>
		/// Method to seek the cursor to the next element.
		/// </summary>
		/// <returns>Returns true if not out of range, else false.</returns>
		bool IEnumerator.MoveNext()
		{
			// The cursor stops at Length, so calls after the end keep returning false. With two
			// outputs, successive calls return true, true, false, false.
			if ( this.Cursor < m_array.Length )
			{
				this.Cursor ++ ;
			}

			// return true as long as we're not one past the end
			return ( this.Cursor != this.m_array.Length ) ;
		}

		/// <summary>
		/// Returns the current element in the list.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				// this should not be possible, without change from MoveNext()
				if ( this.Cursor < 0 || this.Cursor == this.m_array.Length )
					throw new InvalidOperationException();

				return this.m_array[this.Cursor];
			}
		}
		#endregion
	}// End AnalogDataEnumerator
}
