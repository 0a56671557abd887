/*
 * Walks a two-dimensional Cell array as a non-generic enumerator, with the first index running
 * fastest and the second stepping once per full pass.
 */
using System;
using System.Collections;

namespace EVTADOR.Revolution.revqube.v312{

	public class CellEnumerator: IEnumerator
	{
		Cell[,] m_array;
		int cellCursor;		
		int boardCursor;
		int elementCounter;

		public CellEnumerator(Cell[,] cellArray)
		{
			this.m_array = cellArray;
			this.cellCursor = -1;
			this.boardCursor = 0;
			this.elementCounter = -1;
		}


		void System.Collections.IEnumerator.Reset()
		{
			this.cellCursor = -1;
			this.boardCursor = 0;
			this.elementCounter = -1;
		}


		bool System.Collections.IEnumerator.MoveNext()
		{
			// In a 2x2 array the visits are (0,0), (1,0), (0,1), (1,1); the fifth call returns
			// false.
			if (cellCursor < this.m_array.GetLength(0) - 1)
			{
				cellCursor++;
			}
			else
			{
				cellCursor = 0;
				
				if (this.boardCursor < this.m_array.GetLength(1) - 1 )
				{
					this.boardCursor++;
				}
			}

			// The count, not the cursors, ends the walk, so an empty array returns false on the
			// first call.
			elementCounter ++;
			return (this.elementCounter != this.m_array.Length);
		}


		Object System.Collections.IEnumerator.Current
		{
			get 
			{
				if (cellCursor < 0 || cellCursor == this.m_array.GetLength(0))
				{
					throw new System.InvalidOperationException();
				}

				if (this.boardCursor< 0 || this.boardCursor == this.m_array.GetLength(1)) 
				{
					throw new System.InvalidOperationException();
				}

				return m_array[cellCursor, boardCursor];
			}
		}
	}

}
