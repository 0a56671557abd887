/*
 * Walks a Ticket array in order for non-generic enumeration, starting before the first element and
 * stopping one past the last; marked obsolete.
 */
using System;
using System.Collections;

namespace EVTADOR.Revolution.rev1280.v308.Ticket
{
	[Obsolete()]
	public class TicketEnumerator : IEnumerator
	{
		private int Cursor;
		private readonly Ticket[] m_array;

		public TicketEnumerator(Ticket[] ticketArray)
		{
			this.m_array = ticketArray;
			this.Cursor = -1;
		}

		#region IEnumerator Members

		void IEnumerator.Reset()
		{ Cursor = -1; }

		/// <summary>
		/// Once the cursor reaches the array length it stays there, so later calls keep returning
		/// false.
		/// </summary>
		bool IEnumerator.MoveNext()
		{
			if(this.Cursor < this.m_array.Length)
			{
				this.Cursor++;
			}

			return !(this.Cursor == this.m_array.Length);
		}

		object IEnumerator.Current
		{
			get
			{
				if(this.Cursor < 0 || this.Cursor == this.m_array.Length)
					throw (new InvalidOperationException());

				return this.m_array[this.Cursor];
			}
		}

		#endregion
	}
}
