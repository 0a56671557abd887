/*
 * Walks a DigitalIO array through the non-generic IEnumerator interface, with Cursor starting at
 * -1 so the first MoveNext lands on index 0.
 */
using System.Collections;

namespace EVTADOR.Revolution.revqube.v313
{

	public class DigitalIOEnumerator : IEnumerator
    {

        private DigitalIO[] m_array;
        private int Cursor;

        public DigitalIOEnumerator(DigitalIO[] digitalIOArray)
        {
            m_array = digitalIOArray;
            Cursor = -1;
        }

        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        /// <summary>
        /// Cursor stops at Length and goes no further, so repeated calls past the end keep
        /// returning false; an empty array returns false at once.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            if (Cursor < m_array.Length)
            {
                Cursor++;
            }
            return (Cursor != m_array.Length);
        }

        object IEnumerator.Current
        {
            get
            {
                if (Cursor < 0 || Cursor == m_array.Length)
                {
                    throw new System.InvalidOperationException();
                }
				return m_array[Cursor];
            }
        }
	}
}
