using System;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Summary description for LoadcellEnumerator.
	/// </summary>
	public class LoadcellEnumerator : System.Collections.IEnumerator
	{
		private Loadcell[] m_array;
		private int Cursor;

		/// <summary>
		/// Constructor for loadcell enumerator
		/// </summary>
		/// <param name="LoadcellArray">array of loadcells to enumerate</param>
		public LoadcellEnumerator(Loadcell[] LoadcellArray)
		{
			m_array = LoadcellArray;
			// MoveNext must be called before Current, as with any IEnumerator.
			Cursor = -1;			// Cursor is set to -1 prior to first element
		}

		/// <summary>
		/// positions the cursor prior to first element
		/// </summary>
		void System.Collections.IEnumerator.Reset()
		{
			Cursor = -1;
		}

		/// <summary>
		/// moves the enumeration cursor, does th heavy lifting to control the enumeration
		/// </summary>
		/// <returns>true if there are more items to ennumerate, else false</returns>
		bool System.Collections.IEnumerator.MoveNext()
		{
			// The cursor stops at Length, so calls after the end keep returning false and do not
			// run past it.
			if(Cursor < m_array.Length) Cursor++;
			return (Cursor != m_array.Length);
		}

		object System.Collections.IEnumerator.Current 
		{
			get
			{
				// Reading Current before the first MoveNext or after the end throws, as
				// IEnumerator requires.
				if(Cursor == -1 || Cursor == m_array.Length)
					throw new System.InvalidOperationException();
				return m_array[Cursor];
			}
		}
	}
}
