/*
 * Walks a Diagnostic array for the non-generic foreach. MoveNext advances the cursor from -1 until
 * it equals the array length and then keeps it there, and Current throws at either end.
 */
using System;
using System.Collections;

namespace EVTADOR.Revolution.revqube2
{
	public class DiagnosticEnumerator : IEnumerator
	{
		Diagnostic[] m_array;
		int Cursor;

		public DiagnosticEnumerator(Diagnostic[] DiagnosticArray)
		{
			this.m_array = DiagnosticArray;
			Cursor = -1;
		}

		void IEnumerator.Reset() 
		{
			Cursor = -1;
		}

		bool IEnumerator.MoveNext() 
		{
			if (Cursor < m_array.Length) 
				Cursor++;

			return (Cursor != m_array.Length);
		}


		object IEnumerator.Current 
		{
			get 
			{
				if (Cursor < 0 || Cursor == m_array.Length)
					throw new InvalidOperationException();
				else
					return m_array[Cursor];
			}
		}

	}
}
