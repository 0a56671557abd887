// From 073_EVTADORRevolutionrev1280v307cyle/src/SetpointEnumerator.cs, namespace renamed.
using System;
using System.Collections;

namespace EVTADOR.Revolution.revqube2
{
    /// <summary>
    /// Enumerator used by the IEnumerable implementation in the SetpointCollection class.
    /// </summary>
    public class SetpointEnumerator : IEnumerator 
    {
        #region Field(s)
        //_______________________________________________________________parameters
        private Setpoint[] m_array;
        private int Cursor;
        //_______________________________________________________________parameters
        #endregion

        #region Construction
        /// <summary>
        /// Constructor for SetpointEnumerator class. Takes an array of Setpoint objects as parameter.
        /// </summary>
        public SetpointEnumerator(Setpoint[] SetpointArray)
        {
            m_array = SetpointArray;
            // Starts before the first element, so the first MoveNext moves to index 0.
            Cursor = -1;
        }
        #endregion

        #region IEnumerator interface implementation
        /// <summary>
        /// Implementation of the Reset method in IEnumerator.
        /// </summary>
        void IEnumerator.Reset()
        {
            Cursor = -1;
        }

        /// <summary>
        /// Implementation of the MoveNext method in IEnumerator.
        /// </summary>
        /// <returns>false is end of collection has been reached.</returns>
        bool IEnumerator.MoveNext()
        {
            // The cursor stops at Length, so further MoveNext calls keep returning false without
            // running past the end.
            if (Cursor < m_array.Length)
                Cursor++;
            return (Cursor != m_array.Length);
        }


        /// <summary>
        /// Implementation of the Current property in IEnumerator.
        /// </summary>
        /// <returns>Object reference to the current element in the collection</returns>
        object IEnumerator.Current
        {
            get
            {
                // Reading Current before the first MoveNext or after the end throws, as
                // IEnumerator requires.
                if ((Cursor < 0) || (Cursor == m_array.Length))
                {
                    throw new InvalidOperationException();
                }
                return m_array[Cursor];
            }
        }
        #endregion
    }
}
