/*
 * Walks an array of Diagnostic objects in index order through the non-generic IEnumerator members.
 * These are implemented explicitly, so they are reached only through the interface. The cursor
 * starts before the first element at -1 and stops at the array length.
 */
using System;
using System.Collections;
namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    public class DiagnosticEnumerator : IEnumerator
    {
        #region Internal Constructors
        public DiagnosticEnumerator(Diagnostic[] diagnosticArray)
        {
            m_array = diagnosticArray;
            m_cursor = -1;
        }
        #endregion Internal Constructors
        #region Public Methods
        void IEnumerator.Reset()
        {
            m_cursor = -1;
        }

        /// <summary>
        /// The cursor moves at most up to the length and then stays there. With two elements,
        /// successive calls return true, true, false, false; with an empty array the first call
        /// returns false.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            if (m_cursor < m_array.Length)
            {
                m_cursor++;
            }
            return (m_cursor != m_array.Length);
        }
        #endregion Public Methods
        #region Public Properties
        object IEnumerator.Current
        {
            get
            {
                if (m_cursor < 0 || m_cursor == m_array.Length)
                {
                    throw new InvalidOperationException();
                }
                return m_array[m_cursor];
            }
        }
        #endregion Public Properties
        #region Private Fields
        private int m_cursor;
        private readonly Diagnostic[] m_array;
        #endregion Private Fields
    }
}
