using System;
using System.Collections;

namespace EVTADOR.Revolution.rev320 {
		/// <summary>
		/// Enumerator for the SetpointCollection class
		/// </summary>
		public class SetpointEnumerator : IEnumerator {
				/// <summary>
				/// The enumerator walks the caller's array directly, so the array is not copied.
				/// </summary>
				public SetpointEnumerator( Setpoint[] SetpointArray ) {
						// Define the array
						m_array = SetpointArray;
						// Define the cursor
						Cursor = -1;
				}

				#region Implmentation of IEnumerator

				object IEnumerator.Current {
						get {
								// Reading Current before the first MoveNext or after the end
								// throws.
								if ( ( Cursor == -1 ) || ( Cursor == m_array.Length ) )
										throw new System.InvalidOperationException();

								return m_array[Cursor];
						}
				}

				/// <summary>
				/// Once the cursor reaches Length it stops there, so every later call keeps
				/// returning false.
				/// </summary>
				bool IEnumerator.MoveNext() {
						// Move
						if ( Cursor < m_array.Length )
								Cursor++;

						return ( Cursor == m_array.Length ) ? false : true;
				}

				void IEnumerator.Reset() {
						// Clear the cursor
						Cursor = -1;
				}

				// Members
				private Setpoint[] m_array;
				// The index of the item currently being retrieved
				private int Cursor = -1; 

				#endregion
		}
}
