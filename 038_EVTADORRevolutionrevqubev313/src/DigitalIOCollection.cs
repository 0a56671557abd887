using System;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// This class contains the collection of digital I/O configuration
	/// data for a Revolution indicator.
	/// </summary>
	/// <remarks>
	/// This class can contain up to Indicator.MaxDigitalIO
	/// bitItems.
	/// </remarks>
	[Serializable]
	public class DigitalIOCollection : DataChildBase, IDisposable, IChildPrint, System.Collections.IEnumerable
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
		
		// singleton implementation...
		private static DigitalIOCollection m_singletonInstance = null;

		private const string DEFAULT_NAME = "Digital I/O ";

		/// <summary>
		/// An array containing the DigitalIO objects.
		/// </summary>
		/// <remarks>
		/// This array is also used as the data array for transactions with the
		/// physical indicator.
		/// </remarks>
		private DigitalIO[] m_IOArray;

		/// <summary>
		/// Used by the static Create method to create an instance
		/// of the class.
		/// </summary>
		/// <param name="xmlDoc">The parent Xml document
		/// node for the global data area, or the Revolution root node</param>
		/// <param name="platforms">A pointer to the platforms object for passing on to each DigitalIO</param>
		/// <param name="systems">A pointer to the systems object for passing on to each DigitalIO</param>
		private DigitalIOCollection(XmlDocument xmlDoc, PlatformCollection platforms, QubeSystemCollection systems)
			: base(xmlDoc, XPATH)
		{
			// Create the digital I/O array and listen for changes on each item...
			m_IOArray = new DigitalIO[Indicator.MaxDigitalIO];
			for ( int i = 0; i < Indicator.MaxDigitalIO; i++ )
			{
				// Each item's index is passed as its bit number, so array position and BitNumber
				// always match.
				m_IOArray[i] = new DigitalIO(xmlDoc, (byte)i, platforms, systems);
				// The collection subscribes to every child so a direction change on one channel
				// can update the trigger masks of the others.
				m_IOArray[i].DataChanged += new EVTADOR.Revolution.revqube.v313.DataChildBase.DataChangedEventHandler(
					Child_DataChanged);
			}
		}

		/// <summary>
		/// A static public method to be called by the global data class to create
		/// an instance of the class.
		/// </summary>
		/// <param name="xmlDoc">The parent Xml document
		/// node for the global data area, or the Revolution root node</param>
		/// <param name="platforms">A pointer to the platforms object for passing on to each DigitalIO</param>
		/// <param name="systems">A pointer to the systems object for passing on to each DigitalIO</param>
		public static DigitalIOCollection Create(XmlDocument xmlDoc, PlatformCollection platforms, QubeSystemCollection systems)
		{
			// If this is the first time in here, create the singleton...
			if (m_singletonInstance == null)
				m_singletonInstance = new DigitalIOCollection(xmlDoc, platforms, systems);
			// Later calls return the existing instance and ignore their arguments, so a different
			// document, platforms or systems passed after the first call has no effect until
			// Dispose resets the singleton.
			return m_singletonInstance;
		}

		/// <summary>
		/// Dispose of this instance
		/// </summary>
		public void Dispose()
		{
			// Clearing the static reference lets the next Create build a fresh collection; this
			// instance and its children stay usable by anyone still holding them.
			m_singletonInstance = null;	
		}
		
		/// <summary>
		/// Used for internal access to a specific digital I/O in the collection
		/// </summary>
		/// <param name="index">The index of the digital I/O to retrieve</param>
		public DigitalIO getDigitalIO(int index)
		{
			// Valid indexes run from 0 to Indicator.MaxDigitalIO - 1; anything else throws rather
			// than returning null.
			if ( index < 0 || index > Indicator.MaxDigitalIO - 1 )
				throw new IndexOutOfRangeException("Digital IO Index was out of range.");
			return m_IOArray[index];
		}
	
		/// <summary>
		/// Public accessor for the items in the collection
		/// </summary>
		/// <param name="index">The index of the digital I/O to get</param>
		public DigitalIO this[int index]
		{
			get
			{
				if ( index < 0 || index > Indicator.MaxDigitalIO - 1 )
					throw new IndexOutOfRangeException("Digital IO Index was out of range.");
				return m_IOArray[index];
			}
		}

		/// <summary>
		/// <para>Returns an empty string; the configuration data is held by
		/// the individual items.</para>
		/// </summary>
		/// <returns>An empty string</returns>
		protected internal override string GetConfigData() { return ""; }

		/// <summary>
		/// <para>This collection creates no child nodes of its own.</para>
		/// </summary>
		/// <param name="xmlDoc">The Revolution Xml document</param>
		protected override void CreateMyChildren(XmlDocument xmlDoc) { return; }
		
		/// <summary>
		/// Used for debugging to make sure pointers are pointing to the same
		/// instance of the objects
		/// </summary>
		protected internal override string ObjectName() { return "Digital I/O Collection"; }
		
		/// <summary>
		/// <para>This collection has no factory defaults of its own.</para>
		/// </summary>
		/// <param name="xmlDoc">The Xml data document to read from</param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc) { return ; }

		/// <summary>
		/// Retrieves the values for this object from the Indicator.  The collection
		/// itself holds no indicator data, so this always succeeds.
		/// </summary>
		/// <param name="IndicatorComm">The comm object used for communication</param>
		/// <returns>Always true</returns>
		public override bool GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm)
		{
			// The collection holds no indicator data of its own, so there is nothing to read here.
			return true;
		}

		/// <summary>
		/// The collection has no init packet of its own.
		/// </summary>
		/// <returns>Always null</returns>
		public override byte[] BuildInitPacket() { return null; }

		/// <summary>
		/// Sends the values of each digital I/O in this collection into the indicator.
		/// </summary>
		/// <param name="IndicatorComm">The comm object used for communication</param>
		/// <param name="callbackFunc">A <see cref="DownloadErrorHandlerCallback"/> delegate that the
		/// child classes can call to update the user of any invalid data</param>
		/// <returns>True if the data was successfully updated to the indicator</returns>
		public override bool SendToIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Send each digital I/O, stopping at the first failure...
			for ( int i = 0; i < Indicator.MaxDigitalIO; i++ )
			{
				// Channels are sent in index order and the loop stops at the first failure, so
				// channels after a failing one are not sent and earlier ones stay sent.
				if ( !m_IOArray[i].SendToIndicator(IndicatorComm, callbackFunc) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// True if this object needs to be sent to the indicator, False if it does not.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool retVal = false;
				for ( int i = 0; i < Indicator.MaxDigitalIO; i++ )
				{
					// The short-circuit OR stops reading IsDirty once one channel is dirty; the
					// result is true if any channel needs sending.
					retVal = retVal || this.m_IOArray[i].IsDirty;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Used to reset the configuration when the I/O direction changes
		/// </summary>
		private void Child_DataChanged(object sender, DataChildBase.DataChangedEventArgs e)
		{
			// The property name is matched case-insensitively, so "Direction" and "direction" both
			// trigger the mask update.
			if ( string.Compare(e.propertyName, "direction", true) == 0)
			{
				byte mask = ((DigitalIO)sender).BitNumber;
				// Only a change to Output clears trigger bits; a channel switching back to Input
				// is not re-added to any mask.
				if ( ((DigitalIO)sender).getCurrentDirection() == DigitalIODirection.Output)
				{
					for ( int i = 0; i < Indicator.MaxDigitalIO; i++)
					{
						DigitalIO item = this[i];
						// Only channels in Multiple_Inputs_Trigger_Digital_Output mode hold a
						// trigger input mask, so other modes are left unchanged. The loop includes
						// the sender itself.
						if ( (DigitalIOMode)item.getCurrentMode() == DigitalIOMode.Multiple_Inputs_Trigger_Digital_Output)
						{
							// The bit is now an output, so remove it from the trigger input mask...
							item.TriggerDigitalInputMask &= (byte)((byte)255 - (byte)Math.Pow(2, mask));
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates the print string for printing a document
		/// </summary>
		/// <remarks>The returned string is already formatted for printing.  Printing
		/// will fail if the string does not contain an initial formatting call.</remarks>
		public string GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
		{
			StringBuilder retVal = new StringBuilder(MaxPrintLength);
			// The section token must come first because printing fails without an initial
			// formatting call.
			retVal.Append(pc.SectionToken);
			retVal.Append("Digital I/O Configuration");
			retVal.Append("\r\n");

			for ( int i = 0; i < Indicator.MaxDigitalIO; i++ )
			{
				// Each channel appends its own formatted block, in index order, after the section
				// heading.
				retVal.Append(((IChildPrint)this.m_IOArray[i]).GetPrintData(pc));
			}

			return retVal.ToString();
		}

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new DigitalIOEnumerator(this.m_IOArray);	
		}

		#endregion
	}
}
