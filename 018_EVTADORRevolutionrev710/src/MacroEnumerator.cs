using System;
using System.Collections;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// This class is used to enumerate through an array of Macros.
	/// </summary>
	public class MacroEnumerator : IEnumerator
	{
		private Macro[] m_array;

		private int Cursor;

		/// <summary>
		/// This constructor takes an array of Macros to be iterated through.
		/// </summary>
		public MacroEnumerator( Macro[] macroArray )
		{
			m_array = macroArray;
			Cursor = -1;
		}

		#region IEnumerator Members

		void IEnumerator.Reset()
		{
			Cursor = -1;
		}

		bool IEnumerator.MoveNext()
		{
			// The cursor never moves past Length, so calling MoveNext again after the end keeps
			// returning false.
			if ( Cursor < m_array.Length )
			Cursor++;

			return ( Cursor != m_array.Length );
		}

		object IEnumerator.Current
		{
			get
			{
				// There is no current item before the first MoveNext or once the end is reached.
				if ( Cursor < 0 || Cursor == m_array.Length )
					throw new InvalidOperationException();

				return m_array[Cursor];
			}
		}

		#endregion
	}
}
