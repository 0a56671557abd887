/*
 * Models one ticket print format on an indicator as a group of up to five serial commands: format
 * text, port, printer, vertical size and horizontal size. Initialize builds them from the ticket
 * type and an optional 1-based index. Loading, reading from the indicator, sending, reloading
 * defaults, dirty checks and config export each walk the existing commands in that same order and
 * skip null ones. Header tickets hold only the format command and the audit ticket only the port
 * command, so properties report empty or zero for the absent parts. Name gives the key under which
 * TicketCollection stores and looks up each ticket.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.Ticket
{
	/// <summary>
	/// Summary description for Ticket.
	/// </summary>
	public class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist
	{

        private const int MAX_TICKET_SIZE = 1000; // This may change in the future...

        #region Private Static Fields
        /// <summary>
        /// Every command this ticket creates is bound to the same Tickets dataset node of the
        /// configuration document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";

        #endregion Private Static Fields


        #region Private Constructor Members
        public Ticket( TicketType ticketType, XmlDocument xmlDoc, Indicator indicator ) : base( xmlDoc, "", indicator )
		{
            // The type must be stored before Initialize runs, because the command names are
            // derived from it.
            m_ticketType = ticketType;
            Initialize();
		}

        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex)
            : base(xmlDoc, "", indicator)
        {
            // Only the indexed constructor validates the index, so the -1 field default that means
            // "no index" can only come from the other constructor.
            if (formatIndex < 1)  // This should never happen because ticket index is 1 based.
            {
                throw( new ArgumentOutOfRangeException( "formatIndex is out of bounds." ) );
            }
            // Index and type are both set before Initialize, which embeds the index in every
            // command name, e.g. "AUXFMT.FMT#3".
            m_formatIndex = formatIndex;
            m_ticketType = ticketType;
            Initialize();
        }
        #endregion Private Constructor Members

		#region Protected Members
		/// <summary>
		/// Concatenates the config text of the existing commands in a fixed order (format, port,
		/// printer, vert, horz). Absent commands add nothing, so a header ticket yields only its
		/// format command's data.
		/// </summary>
		protected internal override string GetConfigData()
		{
            StringBuilder sb = new StringBuilder( MaxDataLength );

            if (m_format != null)
            {
                sb.Append( m_format.GetConfigData() );
            }
            if (m_port != null)
            {
                sb.Append( m_port.GetConfigData() );
            }
            if (m_printer != null)
            {
                sb.Append( m_printer.GetConfigData() );
            }
            if (m_vert != null)
            {
                sb.Append( m_vert.GetConfigData() );
            }
            if (m_horz != null)
            {
                sb.Append( m_horz.GetConfigData() );
            }

 			return ( sb.ToString() );
		}


        /// <summary>
        /// Returns false only when no comm object is given. Otherwise each existing command reads
        /// its value in the fixed order, and those calls' results do not affect the true that is
        /// returned.
        /// </summary>
        protected override bool GetFromIndicatorImpl( IIndicatorComm IndicatorComm, bool ignoreUploadErrors )
		{
			if(IndicatorComm == null)
			{
				return false;
			}
			if(m_format != null)
			{
                m_format.GetFromIndicator( IndicatorComm);
			}
			if(m_port != null)
			{
				m_port.GetFromIndicator( IndicatorComm);
			}
			if(m_printer != null)
			{
				m_printer.GetFromIndicator( IndicatorComm);
			}
			if(m_vert != null)
			{
				m_vert.GetFromIndicator( IndicatorComm);
			}
			if(m_horz != null)
			{
				m_horz.GetFromIndicator( IndicatorComm);
			}

			return true;
		}


        protected override void LoadImpl( ListDictionary dicConfig )
		{
			// A null dictionary leaves every command unchanged.
			if( dicConfig == null )
				return;

			if( m_format != null )
				m_format.Load( dicConfig );
			if( m_port != null )
				m_port.Load( dicConfig );
			if( m_printer != null )
				m_printer.Load( dicConfig );
			if( m_vert != null )
				m_vert.Load( dicConfig );
			if( m_horz != null )
				m_horz.Load( dicConfig );
		}


        /// <summary>
        /// Commands are sent in the order format, port, printer, vert, horz. The first failed send
        /// returns false at once, so the commands after it are not sent.
        /// </summary>
        protected override bool SendToIndicatorImpl( IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc )
        {
            ArrayList Commands = new ArrayList();
            if (m_format != null)
            {
                // For printer model "TM-U295" only, the stored format is trimmed before sending if
                // it contains the ESC followed by 'q' sequence built below.
                if((m_printer != null) && (new EVTADOR.Revolution.Library.Printers().PrinterModels[(int) m_printer.Value].ToString() == "TM-U295"))
                {
                    string frmt = this.Format;
                    string hStr = string.Format("{0}{1}", '\x1b', 'q');
                    // Example: a format containing ESC q and ending in "<NL>" loses those last 4
                    // characters. The result is written back through the Format property, so the
                    // stored value changes, not just the sent copy.
                    if (frmt.EndsWith("<NL>") && ( frmt.IndexOf( hStr, 0 ) > -1))
                    {
                        frmt = frmt.Substring( 0, frmt.Length - 4 );
                        this.Format = frmt;
                    }
                    // This check runs on the already-trimmed text, so a format ending in
                    // "\r\n<NL>" loses both endings.
                    if (frmt.EndsWith( "\r\n" ) && ( frmt.IndexOf( hStr, 0 ) > -1))
                    {
                        frmt = frmt.Substring( 0, frmt.Length - 2 );
                        this.Format = frmt;
                    }
                }
                Commands.Add( m_format );
            }
            if (m_port != null)
            {
                Commands.Add( m_port );
            }
            if (m_printer != null)
            {
                Commands.Add( m_printer );
            }
            if (m_vert != null)
            {
                Commands.Add( m_vert );
            }
            if (m_horz != null)
            {
                Commands.Add( m_horz );
            }

            // Every item in the list was added from a non-null field, so no null check is needed
            // inside the loop.
            foreach (SerialCommandBase s in Commands)
            {
                if (s.SendToIndicator( IndicatorComm, callbackFunc ) == false)
                {
                    return (false);
                }
            }
            return (true);
        }
		#endregion //Protected Members
 
        #region Private Static Methods
 
        /// <summary>
        /// Returns the command prefix for a ticket type. Unlisted types get an empty prefix, which
        /// would produce names such as ".FMT".
        /// </summary>
        private static string GetCommandForType(TicketType ticketType)
        {
            switch (ticketType)
            {
                case TicketType.Gross:
                {
                    return ("GFMT");
                }
                case TicketType.Net:
                {
                    return ("NFMT");
                }
                case TicketType.TruckIn:
                {
                    return ("TRWIN");
                }
                case TicketType.TruckOut:
                {
                    return ("TRWOUT");
                }
                case TicketType.TruckRegister:
                {
                    return ("TR");
                }
                case TicketType.Auxiliary:
                {
                    return ("AUXFMT");
                }
                case TicketType.Accumulator:
                {
                    return ("ACC");
                }
                case TicketType.Alert:
                {
                    return ("ALERT");
                }
                case TicketType.Setpoint:
                {
                    return ("SPFMT");
                }
                case TicketType.Header1:
                {
                    return ("HDRFMT1");
                }
                case TicketType.Header2:
                {
                    return ("HDRFMT2");
                }
                case TicketType.Audit:
                {
                    return ("AUD");
                }
                default:
                {
                    return (string.Empty);
                }
            }
        }
 
        #endregion Private Static Methods

        #region Private Methods

        private void Initialize()
        {
            // Header tickets get a single format command whose name is the bare prefix, e.g.
            // "HDRFMT1", with no ".FMT" suffix. Their port, printer and size fields stay null.
            if ((m_ticketType == TicketType.Header1) || (m_ticketType == TicketType.Header2))
            {
                m_format = new SerialCommandString( GetCommandForType( m_ticketType ), ConfigDoc, XPATH, this.Indicator );
                return;
            }
            // The audit ticket gets only a port command, "AUD.PORT". Its Format property therefore
            // returns an empty string.
            if (m_ticketType == TicketType.Audit)
            {
                m_port = new SerialCommandList( GetCommandForType( m_ticketType ) + ".PORT", ConfigDoc, XPATH, this.Indicator );
                return;
            }
            // Unindexed tickets get all five commands with dotted names, e.g. Gross gives
            // "GFMT.FMT", "GFMT.PORT", "GFMT.PRN", "GFMT.VERT" and "GFMT.HORZ".
            if (m_formatIndex == -1)
            {
                string prefix = GetCommandForType( m_ticketType ) + ".";
                m_format = new SerialCommandString( prefix + "FMT", ConfigDoc, XPATH, this.Indicator );
                m_port = new SerialCommandList( prefix + "PORT", ConfigDoc, XPATH, this.Indicator );
                m_printer = new SerialCommandInt( prefix + "PRN", ConfigDoc, XPATH, this.Indicator );
                m_vert = new SerialCommandInt( prefix + "VERT", ConfigDoc, XPATH, this.Indicator );
                m_horz = new SerialCommandInt( prefix + "HORZ", ConfigDoc, XPATH, this.Indicator );
                return;
            }
            // Indexed tickets add "#index" to each name, e.g. Auxiliary with index 3 gives
            // "AUXFMT.FMT#3" through "AUXFMT.HORZ#3".
            string command = GetCommandForType( m_ticketType );
            m_format = new SerialCommandString( string.Format( "{0}.FMT#{1}", command, m_formatIndex ), ConfigDoc, XPATH, this.Indicator );
            m_port = new SerialCommandList( string.Format( "{0}.PORT#{1}", command, m_formatIndex ), ConfigDoc, XPATH, this.Indicator );
            m_printer = new SerialCommandInt( string.Format( "{0}.PRN#{1}", command, m_formatIndex ), ConfigDoc, XPATH, this.Indicator );
            m_vert = new SerialCommandInt( string.Format( "{0}.VERT#{1}", command, m_formatIndex ), ConfigDoc, XPATH, this.Indicator );
            m_horz = new SerialCommandInt( string.Format( "{0}.HORZ#{1}", command, m_formatIndex ), ConfigDoc, XPATH, this.Indicator );
        }

		void  IReloadDefaults.ReloadDefaults()
		{
			if(m_format != null)
				m_format.ReloadDefault();
			if(m_port != null)
				m_port.ReloadDefault();
			if(m_printer != null)
				m_printer.ReloadDefault();
			if(m_vert != null)
				m_vert.ReloadDefault();
			if(m_horz != null)
				m_horz.ReloadDefault();
		}

		/// <summary>
		/// Output starts with the controller's element token, then the ticket name and its format,
		/// each line ending in CRLF.
		/// </summary>
		public string GetPrintData( IPrintController pc )
		{
			StringBuilder sb = new StringBuilder( MaxPrintLength );

            sb.Append( pc.ElementToken );
            sb.Append( Name );
            sb.Append( "\r\n" );
			sb.Append( "Format" );
			sb.Append( ": " );
			sb.Append( this.Format );
			sb.Append( "\r\n" );

            // Header tickets print only their format. For other types, missing commands print as
            // empty or 0 through the property getters.
            if ((TicketType != TicketType.Header1) && (TicketType != TicketType.Header2))
            {
			    sb.Append( "Port" );
			    sb.Append( ": " );
			    sb.Append( this.Port );
			    sb.Append( "\r\n" );

			    sb.Append( "Printer" );
			    sb.Append( ": " );
			    sb.Append( this.Printer );
			    sb.Append( "\r\n" );

			    sb.Append( "Ticket Height" );
			    sb.Append( ": " );
			    sb.Append( this.TicketHeight );
			    sb.Append( "\r\n" );

			    sb.Append( "Ticket Width" );
			    sb.Append( ": " );
			    sb.Append( this.TicketWidth );
			    sb.Append( "\r\n" );
            }

            return ( sb.ToString() );
		}

        #endregion Private Methods

        #region Private Fields

        TicketType m_ticketType;
        /// <summary>
        /// -1 marks an unindexed ticket. The indexed constructor accepts only values of 1 or more.
        /// </summary>
        int m_formatIndex = -1;
        SerialCommandString m_format;
        SerialCommandList m_port;
        SerialCommandInt m_printer;
        SerialCommandInt m_vert;
        SerialCommandInt m_horz;

        #endregion Private Fields

        #region Public Properties

		/// <summary>
		/// ORs the dirty flag of every existing command without stopping early. With no commands
		/// present, the result is false.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool isDirty = false;
				if(m_format != null)
				{
					isDirty |= m_format.IsDirty;
				}
				if(m_port != null)
				{
					isDirty |= m_port.IsDirty;
				}
				if(m_printer != null)
				{
					isDirty |= m_printer.IsDirty;
				}
				if(m_vert != null)
				{
					isDirty |= m_vert.IsDirty;
				}
				if(m_horz != null)
				{
					isDirty |= m_horz.IsDirty;
				}
				return (isDirty);
			}
		}
        public TicketType TicketType
        {
            get
            {
                return (m_ticketType);
            }
        }

        /// <summary>
        /// The getter returns the command's string form, or an empty string when the ticket has no
        /// format command (the audit ticket).
        /// </summary>
        public string Format
        {
            get
            {
                if (m_format == null)
                {
                    return (string.Empty) ;
                }
                return (m_format.ToString() );
            }
            set
            {
                m_format.Value = value;
            }
        }

        public string Port
        {
            get
            {
                if (m_port == null)
                {
                    return (string.Empty) ;
                }
                return (m_port.ToString() );
            }
            set
            {
                if(this.m_port != null)
                {
                    m_port.Value = value;
                }
            }
        }
        
        public SerialCommandList Ports
        {
            get
            {
                return ( this.m_port );
            }
        }

        /// <summary>
        /// Converts the stored value with Convert.ToInt32. The result is also used in
        /// SendToIndicatorImpl as an index into the printer model list.
        /// </summary>
        public int Printer
        {
            get
            {
                if (m_printer == null)
                {
                    return(0);
                }
                return (System.Convert.ToInt32(m_printer.Value));
            }
            set
            {
                if (m_printer != null)
                {
                    m_printer.Value = value;
                }
            }
        }

        /// <summary>
        /// Height comes from the VERT command and width from the HORZ command below. Both report 0
        /// when the command is absent, as for header and audit tickets, and setters on absent
        /// commands do nothing.
        /// </summary>
        public int TicketHeight
        {
            get
            {
                if (m_vert == null)
                {
                    return 0;
                }
                return ((int) m_vert.Value);
            }
            set
            {
                if (m_vert != null)
                {
                    m_vert.Value = value;
                }
            }
        }

        public int TicketWidth
        {
            get
            {
                if (m_horz == null)
                {
                    return 0;
                }
                return ((int) m_horz.Value);
            }
            set
            {
                if (m_horz != null)
                {
                    m_horz.Value = value;
                }
            }
        }

        public int MaxTicketSize
        {
            get
            {
                return (MAX_TICKET_SIZE);
            }
        }
        //This is the name that appears on the tab...
        public string Name
        {
            get
            {
                // Unindexed tickets use the plain type name, e.g. "Gross Format". Indexed ones
                // append "#index", e.g. "Auxiliary Format#3", which keeps the 20 auxiliary tickets
                // distinct as collection keys.
                if(m_formatIndex == -1)
                {
                    return(GetNameForType( this.TicketType ) );
                }
                return(string.Format( "{0}#{1}", GetNameForType( this.TicketType ), m_formatIndex ) );
            }
        }
		#endregion Public Properties

		#region Public Static Methods
        /// <summary>
        /// Always appends "#formatIndex", so it matches Name only for indexed tickets. For example,
        /// (Auxiliary, 5) gives "Auxiliary Format#5".
        /// </summary>
        public static string GetNameForType( TicketType ticketType, int formatIndex )
        {
            return ( string.Format( "{0}#{1}", GetNameForType( ticketType ), formatIndex ) );
        }

        /// <summary>
        /// Returns the display name for a type. Unlisted types get an empty string, which would
        /// make Name just "#index" or empty.
        /// </summary>
        public static string GetNameForType( TicketType ticketType )
        {
            switch ( ticketType )
            {
                case TicketType.Gross:
                {
                    return ( "Gross Format" );
                }
                case TicketType.Net:
                {
                    return ( "Net Format" );
                }
                case TicketType.TruckIn:
                {
                    return ( "Truck Weigh In Format" );
                }
                case TicketType.TruckOut:
                {
                    return ( "Truck Weigh Out Format" );
                }
                case TicketType.TruckRegister:
                {
                    return ( "Truck Register Format" );
                }
                case TicketType.Auxiliary:
                {
                    return ( "Auxiliary Format" );
                }
                case TicketType.Accumulator:
                {
                    return ( "Accumulator Format" );
                }
                case TicketType.Alert:
                {
                    return ( "Alert Format" );
                }
                case TicketType.Setpoint:
                {
                    return ( "Setpoint Format" );
                }
                case TicketType.Header1:
                {
                    return ( "Header One" );
                }
                case TicketType.Header2:
                {
                    return ( "Header Two" );
                }
                case TicketType.Audit:
                {
                    return ( "Audit Format" );
                }
                default:
                {
                    return ( string.Empty );
                }
            }
        }
		#endregion Public Static Methods

        #region IChildCustomPersist Members

        public bool CustomLoad(string dataString)
        {
            return false;
        }

        public string CustomSave()
        {
            return "Something to save...";
        }

        #endregion
    }
}
