// From 047_EVTADORRevolutionrev320isplus/src/Analog/AnalogDataCollection.cs, namespace renamed; it takes the 810's Indicator, as 058's AnalogData does.
using System;
using System.Xml;
using System.Threading ;
using System.Text ;
using System.Collections.Specialized ;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev810;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Holds one AnalogData per analog output. Only one instance exists at a time, and it is
	/// obtained through Create.
	/// </summary>
	public class AnalogDataCollection : IndicatorChildBase , IDisposable , IReloadDefaults , IChildPrint , System.Collections.IEnumerable
	{
		#region class data

		// holds the subordiate AO analogs
		private AnalogData[] m_childList ;

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Analog']";

		// singletone instance
		private static AnalogDataCollection m_singletonInstance = null ;

		// for singleton thread-safing
		static Mutex m_mutex = new Mutex() ;

		// for IDisposable
		bool m_disposed = false;
		#endregion class data

		#region ctors, factory
		/// <summary>
		/// The output count is read from Indicator.NumberOfAnalogOutputs once, at construction.
		/// Each child gets its zero-based index.
		/// </summary>
		private AnalogDataCollection( XmlDocument xmlDoc , Indicator indicator ) 
		: base ( xmlDoc , XPATH , indicator )
		{
			// create the indicated number of analog outputs
			m_childList = new AnalogData[rev810.Indicator.NumberOfAnalogOutputs] ;

			for ( int cntr = 0 ; cntr < rev810.Indicator.NumberOfAnalogOutputs ; cntr++ )
			{
				m_childList [ cntr ] = new AnalogData ( cntr , xmlDoc , indicator ) ;
			}
		}//ctor

		public static AnalogDataCollection Create( XmlDocument xmlDoc , Indicator indicator )
		{
			// The mutex makes the null check and the construction one step, so two threads calling
			// Create together cannot build two collections. Later calls return the first instance
			// and ignore their arguments.
			m_mutex.WaitOne() ; // begin critical section 

			if ( m_singletonInstance == null )
			{
				m_singletonInstance = new AnalogDataCollection ( xmlDoc , indicator ) ;

			} //End if

			m_mutex.ReleaseMutex() ; // end critical section

			return m_singletonInstance ;

		}//End Create
		#endregion ctors, factory

		#region dtor, IDisposable
		~AnalogDataCollection()
		{
			this.Dispose ( false ) ;
		}

		/// <summary>
		/// override region
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if(m_disposed == true)
			{
				return;
			}

			// After an explicit Dispose, clearing the static lets the next Create build a fresh
			// collection.
			if(disposing)
			{
				// get rid of managed resources or streams
				
				m_singletonInstance = null ;

				// don't run a finalize
				GC.SuppressFinalize( this ) ;
			}

			m_disposed = true;

		}//End Dispose

		/// <summary>
		/// public region, do not override
		/// </summary>
		public void Dispose() 
		{
			// dispose all resources
			this.Dispose ( true ) ;
		}
		#endregion dtor, IDisposable


		#region extended methods

		protected override void  CreateMyChildren (XmlDocument xmlDoc )
		{
			// nothing to do for individual ao's, itterated already by factory

			// AnalogData in the nodes are instantiated from ctor already
			return ;
		}

		/// <summary>
		/// The children and the collection are marked not dirty before the base saves the document.
		/// </summary>
		public override string Save()
		{
			// reset the dirty flags
			this.MarkAsNotDirty() ;

			// save the overall doc in the base class
			return base.Save ();
		}

		// returns the data as set up for posting in a configuration file
		protected internal override string GetConfigData ()
		{
			// send all the values back to the indicator for permanent storage
			StringBuilder sb = new StringBuilder ( MaxPrintLength ) ;

			// A blank line follows each output's block of commands.
			foreach ( AnalogData child in m_childList )
			{
				sb.Append ( child.GetConfigData() ) ;
				sb.Append ( "\r\n" ) ;
			}

			return sb.ToString() ;
		}

		// all all subordiates to be not dirty as well
		internal override void MarkAsNotDirty()
		{
			// Overridden so that one call clears the flag on every output as well as on the
			// collection.
			foreach ( AnalogData child in m_childList )
			{
				child.MarkAsNotDirty() ;
			}

			base.MarkAsNotDirty () ;
		}


		/// <summary>
		/// sets all the values to the factory defaults, which != reload default
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// No need, done at child level
		}//LoadFactoryDefaults

	
		#endregion extended methods


		#region IIndicatorData Properties

		/// <summary>
		/// Every child is read even after one fails. The result is true only if all children
		/// succeeded.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool everyOperationSuccessful = true ;

			// itterate
			foreach ( AnalogData child in m_childList )
			{
				// notice the order of evaluation here
				bool childSuccessful = child.GetFromIndicator ( IndicatorComm ) ;
				
				if ( everyOperationSuccessful && !childSuccessful )
				{
					everyOperationSuccessful = false ;
				}
			}
	
			return everyOperationSuccessful ;
		}

		/// <summary>
		/// All children load from the one dictionary. The result is false if any child returned
		/// false, for example when the dictionary is null.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool everyOperationSuccessful = true ;

			// itterate
			foreach ( AnalogData child in m_childList )
			{
				// notice the order of evaluation here
				bool childSuccessful = child.Load ( dicConfig ) ;
				
				if ( everyOperationSuccessful && !childSuccessful )
				{
					everyOperationSuccessful = false ;
				}
			}

			return everyOperationSuccessful ;

		}//End Load

		public void ReloadDefaults()
		{
			// call reload from all the sub children
			foreach ( AnalogData child in m_childList )
			{
				child.ReloadDefaults() ;
			}
		}

		public string GetPrintData ( IPrintController pc )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder ( MaxPrintLength ) ;

			sb.Append ( pc.SectionToken ) ;
			sb.Append ( "Analog Output Configuration" ) ;
			sb.Append ( "\r\n" ) ;

			foreach ( AnalogData child in m_childList )
			{
				sb.Append (((IChildPrint)child).GetPrintData ( pc ) ) ;
			}

			// need a couple of line feeds on the end here
			sb.Append ( "\r\n\r\n" ) ;

			return sb.ToString() ;
		}

		/// <summary>
		/// Gets an enumerator for this class.
		/// </summary>
		/// <returns>Returns an enumerator for this class.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// The enumerator walks the live child array in output order.
			return new AnalogDataEnumerator ( m_childList ) ;
		}

		public AnalogData this[int index]
		{
			get
			{
				return m_childList[index];
			}
		}

		/// <summary>
		/// The collection counts as dirty if any output is dirty. Its own flag is not consulted
		/// here.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool value = false ;

				// iterate our entire list
				foreach ( AnalogData child in m_childList )
				{
					value = value || child.IsDirty ;
				}

				return value ;
			}
		}

		#endregion

	}//End AnalogDataCollection
}
