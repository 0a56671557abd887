// From 033_EVTADORRevolutionrev820v314/src/Ticket/TicketCollection.cs, namespace renamed: the v2 Indicator, DownloadForm and ticket screens use it and no rev882is part holds it. Its constructor is public (the v2 Indicator creates it with new), and it takes a dump as a Dictionary and a Func callback as the v2 base does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882is.v2.Base;

namespace EVTADOR.Revolution.rev882is.v2.Ticket
{
	/// <summary>
	/// Summary description for TicketCollection.
	/// </summary>
	public class TicketCollection : IndicatorChildBase, IEnumerable, IDisposable, IChildPrint, IReloadDefaults
	{
        #region Private Fields

        /// <summary>
        /// Keyed by Ticket.Name. Hashtable order is not insertion order, so config data, sends,
        /// reads and the printed report follow no fixed ticket order.
        /// </summary>
        Hashtable m_tickets = new Hashtable();
        Printers m_printers;
        /// <summary>
        /// Shared by every caller of Create until Dispose clears it.
        /// </summary>
        private static TicketCollection m_singletonInstance = null;
        private bool m_disposed = false;

		#endregion Private Fields

        #region Private Constructors

        /// <summary>
        /// Builds 31 tickets: 4 fixed formats, Auxiliary #1 to #20, then 7 more. Hashtable.Add
        /// throws on a repeated key, so all names here must differ.
        /// </summary>
        public TicketCollection( XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator)
		{
            m_printers = new Printers();
            Ticket t = new Ticket( TicketType.Gross, xmlDoc, indicator );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.Net, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.TruckIn, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.TruckOut, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            for ( int i = 0; i < 20; i++ )
            {
                t = new Ticket( TicketType.Auxiliary, xmlDoc, indicator, i+1  );
                m_tickets.Add( t.Name, t );
            }
            t = new Ticket( TicketType.Alert, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.Accumulator, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.Header1, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.Header2, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.Setpoint, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.TruckRegister, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            t = new Ticket( TicketType.Audit, xmlDoc, indicator  );
            m_tickets.Add( t.Name, t );
            
        }

        /// <summary>
        /// This will be the only way to get the one and only TicketCollection.
        /// </summary>
        public static TicketCollection Create( XmlDocument xmlDoc, Indicator indicator )
        {
            // Only the first call's document and indicator are used. Later calls return the
            // existing collection and ignore their arguments.
            if (m_singletonInstance == null) // if it has not been created yet
            {
                m_singletonInstance = new TicketCollection( xmlDoc, indicator ); // Create the object!
            }
            return m_singletonInstance; // return the ref to the object.
        }

        #endregion Private Constructors

        #region Destructor
        ~TicketCollection()
        {
            //
            // Call Dispose to cleanup any resources you might have allocated
            // and to notify unmanaged code that the object is going away.
            // Do NOT use the destructor to cleanup managed code because,
            // because an exception that occurs during the cleanup would
            // be swallowed, and also due to the fact that the GC does not
            // guarantee the order in which objects are cleaned up.  This
            // means that some object may already have been destroyed.
            //
            Dispose(false);
        }

        /// <summary>
        /// Only an explicit Dispose clears the shared instance, so the next Create builds a new
        /// collection. The finalizer path just sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            //
            // Do NOT dispose managed resources unless disposing is true
            // because we can be called from the finalizer and by then
            // managed objects may already have been destroyed.
            //
            if (m_disposed)
                return;

            if (disposing)
            {
                m_singletonInstance = null;

                //
                // Remember to tell the GC that the object doesn't need to have
                // its finalizer called anymore because all cleanup has been
                // performed
                //
                GC.SuppressFinalize(this);
            }
            m_disposed = true;
        }


        //
        // Public Dispose to be called by the user.
        //
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion Destructor
        
        #region Protected Members
        protected internal override string GetConfigData()
		{
            StringBuilder sb = new StringBuilder( MaxPrintLength );

            foreach ( Ticket t in m_tickets.Values )
            {
                sb.Append( t.GetConfigData() );
			}

 			return ( sb.ToString() );
		}

        /// <summary>
        /// Unless errors are ignored, stops at the first ticket whose read reports failure. Tickets
        /// not yet reached keep their current values.
        /// </summary>
        protected override bool GetFromIndicatorImpl( IIndicatorComm IndicatorComm, bool ignoreUploadErrors )
		{
            foreach ( Ticket t in m_tickets.Values )
            {
                if ( t.GetFromIndicator( IndicatorComm ) == false && !ignoreUploadErrors )
				{
					return false;
				}
            }
			return true;
		}

        protected override void LoadImpl( Dictionary<string, string> dicConfig )
		{
            foreach ( Ticket t in m_tickets.Values )
            {
                t.Load( dicConfig );
            }
		}

        /// <summary>
        /// Stops at the first failed ticket. Because of Hashtable order, which tickets were already
        /// sent is not predictable.
        /// </summary>
        protected override bool SendToIndicatorImpl( IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc )
        {
            foreach ( Ticket t in m_tickets.Values)
            {
                if (t.SendToIndicator( IndicatorComm, callbackFunc ) == false)
                {
                    return (false);
                }
            }
            return (true);
        }
		#endregion //Protected Members

		#region Public Methods
        /// <summary>
        /// Yields Ticket objects in Hashtable order, not construction order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return ( m_tickets.Values.GetEnumerator() );
        }
		#endregion Public Methods
        
        #region Privates
        public string GetPrintData( IPrintController pc )
        {
            StringBuilder sb = new StringBuilder( MaxPrintLength );

            sb.Append( pc.SectionToken );
            sb.Append( "Ticket Configuration" );
            sb.Append( "\r\n" );
            foreach ( Ticket t in m_tickets.Values )
            {
                sb.Append( t.GetPrintData( pc ) );
            }

            return ( sb.ToString() );
        }
        
        #endregion Privates

        #region Public Properties
        
        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;
                foreach(Ticket t in m_tickets.Values)
                {
                    isDirty |= t.IsDirty;
                }

                return(isDirty);
            }
        }

        #endregion Public Properties

        #region IReloadDefaults Members

        /// <summary>
        /// Ticket implements ReloadDefaults explicitly, so it can only be called through the
        /// interface.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach(Ticket t in m_tickets.Values)
            {
                ((IReloadDefaults) t).ReloadDefaults();
            }
        }

        #endregion
        #region Printers
        public Printers Printers
        {
            get{ return(m_printers); }
        }
        #endregion Printers

        #region Get Tickets

        /// <summary>
        /// Takes a name as built by Ticket.Name or GetNameForType. An unknown name returns null,
        /// and a null name makes Hashtable throw ArgumentNullException.
        /// </summary>
        public Ticket GetTicket( string ticketName )
        {
            if ( m_tickets.ContainsKey( ticketName) )
            {
                return ( Ticket)m_tickets[ticketName];
            }
            return ( null );
        }
        #endregion
    }
}
