using System;
using System.Collections;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// Walks a Cell[,] with the first index changing fastest: for a [2,3] array the order is [0,0],
	/// [1,0], [0,1], [1,1], [0,2], [1,2].
	/// </summary>
	public class CellEnumerator : IEnumerator
	{
		//Set up variables
		private Cell[,] m_array;
		private int cellCursor;
		private int boardCursor;  
		private int elementCounter;

		public CellEnumerator(Cell[,] cellArray)
		{
			m_array = cellArray;
			cellCursor = -1;
			boardCursor = 0;
			// MoveNext compares this count with the array's total Length to know when to stop, so
			// that the cursors never run past the end.
			elementCounter = -1;  //Keep track of how many times MoveNext is called so that we can stop at the right time..
		}
    
		void IEnumerator.Reset() 
		{
			cellCursor = -1;
			boardCursor = 0;
			elementCounter = -1; 
		}

		bool IEnumerator.MoveNext() 
		{
			// Past the last element the cursors wrap back, but by then elementCounter equals
			// Length and MoveNext returns false. For an empty array the first call already returns
			// false.
			if (cellCursor < (m_array.GetLength(0) - 1)) 
			{
				cellCursor++;
			} 
			else      //then goto the next row
			{    
				cellCursor = 0;
				if (boardCursor < (m_array.GetLength(1) - 1)) 
				{
					boardCursor ++;
				}
			}
			elementCounter++;  
			return !(elementCounter == m_array.Length);
		}

		object IEnumerator.Current 
		{
			get 
			{
				// Current throws before the first MoveNext, because cellCursor is still -1.
				if (cellCursor < 0 || cellCursor == m_array.GetLength(0)) 
				{
					throw new InvalidOperationException();
				}
				if (boardCursor < 0 || boardCursor == m_array.GetLength(1)) 
				{
					throw new InvalidOperationException();
				}
				return (m_array[cellCursor, boardCursor]);
			}
		}
	}
}
