/*
 * Wraps a Cell so that any caller of ToString, such as a list control, gets its Name, while the
 * Cell stays reachable.
 */
namespace EVTADOR.Revolution.revqube.v313
{
	internal class CellDisplay
	{
		private Cell		m_cell;

		public CellDisplay(	Cell	cell)
		{
			m_cell			= cell;
		}

		public override string ToString()
		{
			return m_cell.Name;
		}
		public Cell Cell
		{
			get
			{
				return m_cell;
			}
		}
	}
}
