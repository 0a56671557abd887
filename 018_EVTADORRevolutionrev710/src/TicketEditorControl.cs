/*
 * Hosts the ticket layout editor control below a format list and keeps the two in step with the
 * ticket data. Each LoadData runs the ShowFormat loader, which pushes the current format's type,
 * size and layout text into the editor. The editor's SignalUpdate reports user edits, which are
 * written back into the current format unless loading raised them. The editor's coordinate events
 * and print code events feed the status bar and a control code dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// The Ticket Editor screen: the chosen ticket format in the RvTicket editor. Each edit is
	/// stored in the ticket data; the cursor position goes to the status bar, and the print codes
	/// button inserts the control codes of the format's printer.
	/// </summary>
	public class TicketEditorControl : ChildControlBase
	{
		private TicketData m_Ticket;
		/// <summary>
		/// May be null; every use checks it first.
		/// </summary>
		private IChildStatus m_Status;
		private TextList m_FormatList;
		internal AxRVTICKETLib.AxRvTicket AXRevTicket;

		public TicketEditorControl( TicketData TicketObj, int ModelNbr, IChildStatus childStatus ) : base( TicketObj, "Ticket Editor" )
		{
			m_Ticket = TicketObj;
			m_Status = childStatus;
			// Uses the same format list builder as the Ticket Information screen, so both screens
			// offer the same labels.
			m_FormatList = TktInfoControl.CreateFormatList( m_Ticket );

			AddList( "Ticket Format", () => m_FormatList, () => TktFormat.GetLabelFromType( m_Ticket.CurrentFormat.TicketType ), SelectFormat );

			AXRevTicket = new AxRVTICKETLib.AxRvTicket();
			((System.ComponentModel.ISupportInitialize)AXRevTicket).BeginInit();
			// Placed below the fields added so far and anchored on all four sides, so it grows
			// with the panel.
			AXRevTicket.Location = new Point( 12, NextTop + 4 );
			AXRevTicket.Size = new Size( 520, 360 );
			AXRevTicket.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			Panel2.Controls.Add( AXRevTicket );
			((System.ComponentModel.ISupportInitialize)AXRevTicket).EndInit();
			// Called after EndInit has finished initialisation; Convert.ToInt16 throws
			// OverflowException for a model number outside the Int16 range.
			AXRevTicket.IndicatorModel( Convert.ToInt16( ModelNbr ) );
			AXRevTicket.SignalUpdate += new EventHandler( AXRevTicket_SignalUpdate );
			AXRevTicket.CoordDisplay += new AxRVTICKETLib._DRvTicketEvents_CoordDisplayEventHandler( AXRevTicket_CoordDisplay );
			AXRevTicket.PrtCodeButtonPress += new EventHandler( AXRevTicket_PrtCodeButtonPress );

			// ShowFormat is registered before the first LoadData, so that load and every later one
			// refresh the editor.
			AddLoader( ShowFormat );
			LoadData();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate for the same method and target compares equal, so these removals
				// undo the subscriptions made in the constructor.
				AXRevTicket.SignalUpdate -= new EventHandler( AXRevTicket_SignalUpdate );
				AXRevTicket.CoordDisplay -= new AxRVTICKETLib._DRvTicketEvents_CoordDisplayEventHandler( AXRevTicket_CoordDisplay );
				AXRevTicket.PrtCodeButtonPress -= new EventHandler( AXRevTicket_PrtCodeButtonPress );
				// Clears the column and row text, so the status bar stops showing this editor's
				// cursor.
				if( m_Status != null )
					m_Status.UpdateStatusText( "" );
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs inside LoadData, so the SignalUpdate that loading raises is not stored.
		/// </summary>
		private void ShowFormat()
		{
			TktFormat fmt = m_Ticket.CurrentFormat;
			// Type, columns and rows are narrowed to Int16; a value outside that range throws
			// OverflowException.
			AXRevTicket.ChangeFormat( Convert.ToInt16( (int)fmt.TicketType ), Convert.ToInt16( fmt.Columns ), Convert.ToInt16( fmt.Rows ), fmt.FormatString );
		}

		private void SelectFormat( string label )
		{
			TktFormat fmt = m_Ticket.GetFormatFromLabel( label );
			// An unknown label leaves both the current format and the screen unchanged.
			if( fmt != null )
			{
				m_Ticket.CurrentFormat = fmt;
				LoadData();
			}
		}

		private void AXRevTicket_SignalUpdate( object sender, EventArgs e )
		{
			// An update raised during loading would write the just-loaded text straight back, so
			// it is dropped.
			if( m_isLoading )
				return;
			// Reads the whole layout text back from the editor, keeps it in the current format and
			// passes it to SaveFormat.
			string format = AXRevTicket.GetFormatString();
			m_Ticket.CurrentFormat.FormatString = format;
			m_Ticket.SaveFormat( format );
		}

		private void AXRevTicket_CoordDisplay( object sender, AxRVTICKETLib._DRvTicketEvents_CoordDisplayEvent e )
		{
			if( m_Status != null )
				m_Status.UpdateStatusText( "Column: " + e.nColumn.ToString() + "  Row: " + e.nRow.ToString() );
		}

		private void AXRevTicket_PrtCodeButtonPress( object sender, EventArgs e )
		{
			PrinterModel printer = m_Ticket.PrinterData.GetPrinterInfo( m_Ticket.CurrentFormat.PrinterName );
			// If the format's printer name is not known, no control codes are offered and the
			// button does nothing.
			if( printer == null )
				return;
			using( PrintCtlCodesForm dlg = new PrintCtlCodesForm( printer ) )
			{
				if( dlg.ShowDialog( this ) == DialogResult.OK )
					AXRevTicket.InsertPrintCodes( dlg.ControlCodes );
			}
		}
	}
}
