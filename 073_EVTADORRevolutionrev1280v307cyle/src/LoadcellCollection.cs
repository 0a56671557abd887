using System;
using System.Xml;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{

	#region Loadcell Collection

	/// <summary>
	/// Summary description for LoadcellCollection.
	/// </summary>
	public class LoadcellCollection : IndicatorChildBase, IReloadDefaults, IChildPrint, IEnumerable
	{
		/// <summary>
		/// Loadcell XPath
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Loadcells']";

		/// <summary>
		/// List of loadcells
		/// </summary>
		private readonly Loadcell [] m_childList;

		/// <summary>
		/// Creates a new instance of the LoadcellCollection class
		/// </summary>
		/// <param name="xmlDoc">XmlDocument that represents candidate/factory defaults</param>
		/// <param name="indicator">Indicator config file for loadcell group</param>
		public LoadcellCollection( XmlDocument xmlDoc, Indicator indicator ) : base( xmlDoc, XPATH, indicator )
		{
			// One Loadcell is created per indicator input, so the array length always equals
			// Indicator.NumberOfLoadcells and its index matches each loadcell's number.
			m_childList = new Loadcell[Indicator.NumberOfLoadcells];
			for ( int i = 0; i < Indicator.NumberOfLoadcells; i++ )
				m_childList[i] = new Loadcell( i, xmlDoc, indicator );
		}

		/// <summary>
		/// Gets a string representation of the loadcell group
		/// </summary>
		/// <returns>String representation of the load</returns>
		public string GetPrintData( IPrintController pc )
		{
			StringBuilder buffer = new StringBuilder( MaxPrintLength );
			buffer.Append( pc.SectionToken );
			buffer.Append( "Loadcell Configuration" );
			buffer.Append( "\r\n" );

			foreach ( Loadcell loadcell in m_childList )
				buffer.Append( loadcell.GetPrintData(pc) );

			buffer.Append( "\r\n\r\n" );
			return buffer.ToString();
		}

		/// <summary>
		/// Returns an enumerator that can iterate through all loadcell configurations.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public IEnumerator GetEnumerator()
		{
			return new LoadcellEnumerator( m_childList );
		}

		/// <summary>
		/// Reload all loadcell configs from factory defaults
		/// </summary>
		public void ReloadDefaults()
		{
			foreach ( Loadcell lc in m_childList )
				lc.ReloadDefaults();
		}

		/// <summary>
		/// Get loadcell configuration from xmldoc
		/// </summary>
		/// <param name="xmlDoc">XmlDoc that represents candidate/factory defaults</param>
		protected override void CreateMyChildren( XmlDocument xmlDoc )
		{
		}

		/// <summary>
		/// Saves this object's data to candidate-settings.xml
		/// </summary>
		/// <returns>null if successful otherwise error message</returns>
		public override string Save()
		{
			// Children and this object are marked clean before the base save runs, so they stay
			// clean even if the base save returns an error message.
			MarkAsNotDirty();
			return base.Save();
		}

		/// <summary>
		/// Gets all configuration settings suitable for saving to
		/// a config file or for serialization
		/// </summary>
		/// <param name="savingToFile">True, if being called to save to config file</param>
		/// <returns>key value pairs of settings that are dirty</returns>
		[ SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity") ]
		protected internal override string GetConfigData( bool savingToFile )
		{
			StringBuilder buffer = new StringBuilder( MaxPrintLength );
			foreach ( Loadcell lc in m_childList )
			{
				// Each loadcell's block ends with a line break, so three loadcells give three
				// blocks each followed by "\r\n".
				buffer.Append( lc.GetConfigData(savingToFile) );
				buffer.Append( "\r\n" );
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Gets all configuration settings used to verify calibration signature sector
		/// </summary>
		/// <returns>key value pairs of settings in this object that can change if calibration
		/// procedure is run</returns>
		[ SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity") ]
		protected internal override string GetCalibrationData()
		{
			StringBuilder buffer = new StringBuilder( MaxPrintLength );
			foreach ( Loadcell lc in m_childList )
			{
				buffer.Append( lc.GetCalibrationData() );
				buffer.Append( "\r\n" );
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Marks all settings as clean
		/// </summary>
		internal override void MarkAsNotDirty()
		{
			foreach ( Loadcell lc in m_childList )
				lc.MarkAsNotDirty();
			base.MarkAsNotDirty();
		}

		/// <summary>
		/// Called by the base class to create and load factory defaults into xmldoc
		/// </summary>
		/// <param name="xmlDoc">XmlDocument that represents candidate/factory defaults</param>
		protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
		{
		}

		/// <summary>
		/// Loads config settings from dictionary - typically deserialized from candidate.xml
		/// </summary>
		/// <param name="dicConfig">Dictionary of config settings</param>
		/// <returns>true if successful</returns>
		[ SuppressMessage( "Microsoft.Reliability", "CA2000" ) ]
		public override bool Load( Dictionary<string, string> dicConfig )
		{
			bool allGood = true;
			foreach ( Loadcell lc in m_childList )
			{
				// Every loadcell is loaded even after one fails, so a single bad entry does not
				// leave the remaining loadcells unloaded; the result is false if any failed.
				bool good = lc.Load( dicConfig );
				if ( allGood && !good )
					allGood = false;
			}
			return allGood;
		}

		/// <summary>
		/// Gets config data from indicator and loads it into this program. Used for 'Restore
		/// from Indicator...' functionality
		/// </summary>
		[ SuppressMessage( "Microsoft.Reliability", "CA2000" ) ]
		public override bool GetFromIndicator( IIndicatorComm indicatorComm )
		{
			bool allGood = true;
			foreach ( Loadcell lc in m_childList )
			{
				// Every loadcell is read even after one fails; the result is true only if all
				// reads succeeded.
				bool good = lc.GetFromIndicator( indicatorComm );
				if ( allGood && !good )
					allGood = false;
			}
			return allGood;
		}

		/// <summary>
		/// Gets the indexed loadcell
		/// </summary>
		public Loadcell this[ int index ]
		{
			// Index is zero-based, from 0 to NumberOfLoadcells - 1; anything outside throws
			// IndexOutOfRangeException.
			get { return m_childList[index]; }
		}

		/// <summary>
		/// Returns 'true' if one or more objects contained in this object has unsaved changes
		/// or if this object itself has unsaved changes
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				// Only the children are checked, so a change held by this object alone and not by
				// any loadcell is not reported here.
				return m_childList.Aggregate( false, (current, child) => (current || child.IsDirty) );
			}
		}
	}
	#endregion

	#region Enumerator

	public class LoadcellEnumerator : IEnumerator
	{
		private int m_cursor;
		private readonly Loadcell [] m_array;

		// ----------------------------------------------------
		public LoadcellEnumerator( Loadcell [] loadcellArray )
		{
			m_array = loadcellArray;
			m_cursor = -1;
		}

		// ----------------------------------------------------
		void System.Collections.IEnumerator.Reset()
		{
			m_cursor = -1;
		}

		// ----------------------------------------------------
		bool System.Collections.IEnumerator.MoveNext()
		{
			// The cursor stops at Length, so extra MoveNext calls after the end keep returning
			// false instead of running past the array.
			if ( m_cursor < m_array.Length ) m_cursor++;
			return (m_cursor != m_array.Length);
		}

		// ----------------------------------------------------
		object System.Collections.IEnumerator.Current
		{
			get
			{
				// Current is only valid after a successful MoveNext; before the first call (-1) or
				// after the end (Length) it throws, as IEnumerator requires.
				if ( m_cursor < 0 || m_cursor == m_array.Length )
					throw new InvalidOperationException();
				return m_array[m_cursor];
			}
		}
	}
	#endregion
}
