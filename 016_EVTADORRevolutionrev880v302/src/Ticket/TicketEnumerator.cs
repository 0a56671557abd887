/*
 * Walks a Ticket array from first to last for non-generic enumeration, with Cursor starting one
 * place before the first element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev880.v302.Ticket
{
    public class TicketEnumerator: IEnumerator
    {
        private int Cursor;
        private Ticket[] m_array;

        public TicketEnumerator(Ticket[] ticketArray)
        {
            m_array = ticketArray;
            Cursor = -1;
        }

        /// <summary>
        /// Cursor stops at the array length. For two tickets, the calls return true at 0 and 1,
        /// then false at 2 and on every later call.
        /// </summary>
        bool IEnumerator.MoveNext ()
        {
            if (Cursor < m_array.Length)
            {
                Cursor++;
            }
            return (Cursor != m_array.Length);
        }

        void IEnumerator.Reset ()
        {
            Cursor = -1;
        }

        object IEnumerator.Current
        {
            get
            {
                if (Cursor < 0 || Cursor == m_array.Length)
                    throw new InvalidOperationException();

                return m_array[Cursor];
            }
        }
    }
}
