/*
 * Edits the printer and the ticket size of one ticket format at a time. The format list chooses
 * which of TicketData's formats is current, and the reload that follows refills the printer and
 * size fields from it. Those fields write straight into the current format object.
 * CreateFormatList is also used by the ticket editor screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The Ticket Information screen: for the chosen ticket format, the printer it is laid out
	/// for and the ticket size in columns and rows that the ticket editor shows.
	/// </summary>
	public class TktInfoControl : ChildControlBase
	{
		/// <summary>
		/// Upper bounds for ParseSize: columns run 1..132 and rows run 1..99.
		/// </summary>
		private const int MAX_COLUMNS = 132;
		private const int MAX_ROWS = 99;

		private TicketData m_Ticket;
		private TextList m_FormatList;
		private TextList m_PrinterList;

		public TktInfoControl( TicketData TicketObj ) : base( TicketObj, "Ticket Information" )
		{
			m_Ticket = TicketObj;
			m_FormatList = CreateFormatList( m_Ticket );

			// Printer names serve as both the shown and the stored text, so the chosen name goes
			// unchanged into PrinterName.
			List<string> printers = new List<string>();
			foreach( PrinterModel model in m_Ticket.PrinterData.PrinterModels )
				printers.Add( model.ModelName );
			m_PrinterList = new TextList( string.Join( ",", printers.ToArray() ), string.Join( ",", printers.ToArray() ) );

			AddHeading( "Ticket Format" );
			AddList( "Format", () => m_FormatList, () => TktFormat.GetLabelFromType( m_Ticket.CurrentFormat.TicketType ), SelectFormat );
			AddHeading( "Printer and Ticket Size" );
			AddList( "Printer Model", () => m_PrinterList, () => m_Ticket.CurrentFormat.PrinterName, value => m_Ticket.CurrentFormat.PrinterName = value );
			// Sizes are written directly into the current format without a reload, unlike the
			// format choice.
			AddText( "Columns", () => m_Ticket.CurrentFormat.Columns.ToString( CultureInfo.InvariantCulture ),
				value => m_Ticket.CurrentFormat.Columns = ParseSize( value, MAX_COLUMNS ) );
			AddText( "Rows", () => m_Ticket.CurrentFormat.Rows.ToString( CultureInfo.InvariantCulture ),
				value => m_Ticket.CurrentFormat.Rows = ParseSize( value, MAX_ROWS ) );

			LoadData();
		}

		/// <summary>
		/// The formats' labels (shown) and EDP names, in the order TicketData keeps them.
		/// </summary>
		internal static TextList CreateFormatList( TicketData ticket )
		{
			List<string> labels = new List<string>();
			List<string> names = new List<string>();
			// Labels and names are added in step, so each label pairs with the EDP name at the
			// same position.
			foreach( TktFormat fmt in ticket.TicketFormats )
			{
				labels.Add( TktFormat.GetLabelFromType( fmt.TicketType ) );
				names.Add( fmt.FormatName );
			}
			return new TextList( string.Join( ",", labels.ToArray() ), string.Join( ",", names.ToArray() ) );
		}

		private void SelectFormat( string label )
		{
			TktFormat fmt = m_Ticket.GetFormatFromLabel( label );
			if( fmt != null )
			{
				m_Ticket.CurrentFormat = fmt;
				// Reloads so that the printer, columns and rows show the newly chosen format.
				LoadData();
			}
		}

		private static int ParseSize( string text, int max )
		{
			// Text that is not a number throws FormatException; a number outside 1..max, such as
			// 133 columns, throws ArgumentOutOfRangeException.
			int value = Int32.Parse( text, CultureInfo.InvariantCulture );
			if( value < 1 || value > max )
				throw new ArgumentOutOfRangeException( "Value out of range" );
			return value;
		}
	}
}
