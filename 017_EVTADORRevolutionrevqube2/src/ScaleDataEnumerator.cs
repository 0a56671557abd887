// From 073_EVTADORRevolutionrev1280v307cyle/src/ScaleDataEnumerator.cs, namespace renamed.
using System;
using System.Collections;



namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	///    IEnumerator implementation for the ScaleDataCollection
	/// </summary>
	public class ScaleDataEnumerator : IEnumerator
	{

		#region DATA MEMBERS

        private readonly ScaleData[] m_array;

		/// <summary>
		/// -1 before the first MoveNext, and it stops at m_array.Length once past the end.
		/// </summary>
		private int	m_cursor;

		#endregion



		#region CONSTRUCTORS

		public ScaleDataEnumerator(  ScaleData[] scaleDataArray ) {
			m_array  = scaleDataArray;
			m_cursor = -1;
		}

		#endregion
		

		#region INTERFACE : IENUMERATOR

		void IEnumerator.Reset() {
			m_cursor = -1;
		}

		
		/// <summary>
		/// Example with two scales: the cursor goes from -1 to 0 (true), then 1 (true), then 2
		/// (false). Later calls stay at 2 and keep returning false.
		/// </summary>
		bool IEnumerator.MoveNext() {

			if ( m_cursor < m_array.Length ) {
				m_cursor++;
			}

			return ( m_cursor == m_array.Length ) ? false : true;
		}
		
		/// <summary>
		/// Throws before the first MoveNext and after the end.
		/// </summary>
		object IEnumerator.Current {
			get { 
				if ( m_cursor < 0  ||  m_cursor == m_array.Length ) {
					throw new InvalidOperationException();
				}

				return m_array[m_cursor];
			}
		}

		#endregion

	}

}
