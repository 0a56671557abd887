using System;
using System.Collections;
using System.Collections.Generic;
using Revolution;
using Revolution.Types;

namespace EVTADOR.Revolution.revqube.v315 {
    public class CellEnumerator : IEnumerator {
        //************
        // Local Data
       
        private Cell[,] m_array;
        private int cellCursor; //walks in the cell dimension of the array (X-axis)
        private int boardCursor; //walks in the board dimension of the array (Y-axis)
        private int elementCounter; //keeps track of the total # of elements that were enumerated
		
		/// <summary>
		/// The starting values must match Reset so the first MoveNext lands on (0,0).
		/// </summary>
		public CellEnumerator(Cell[,] cellArray)  {
            m_array = cellArray;
			cellCursor = -1;
            boardCursor = 0;
            elementCounter = -1;
		}

        //********
        // Methods

        void IEnumerator.Reset() {
            cellCursor = -1;
            boardCursor = 0;
            elementCounter = -1;
        }

        bool IEnumerator.MoveNext() {
            if (cellCursor < (m_array.GetLength(0) - 1)) { //(m_array.GetLength(0) - 1) == upper bounds of X-axis
                cellCursor++;
            } else {
                cellCursor = 0;
                if (boardCursor < (m_array.GetLength(1) - 1)) { //(m_array.GetLength(1) - 1) == upper bounds of Y-axis
                    boardCursor++;
                }
            }
            elementCounter++;
            // The count, not the cursors, ends the walk: on the last board the board cursor stays
            // put while the cell cursor wraps to 0. For a 3x2 array the first six calls return
            // true and visit (0,0),(1,0),(2,0),(0,1),(1,1),(2,1); the seventh returns false.
            return (elementCounter != m_array.Length); //stop enumerating when we reach the end
        }

        object IEnumerator.Current {
            get {
                // Throws before the first MoveNext, while the cell cursor is still -1.
                if (cellCursor < 0 || cellCursor == m_array.GetLength(0)) { //validate cellCursor
                    throw new InvalidOperationException();
                }
                if (boardCursor < 0 || boardCursor == m_array.GetLength(1)) { //validate boardCursor
                    throw new InvalidOperationException();
                }
                return m_array[cellCursor, boardCursor];
            }
        }
    }
}
