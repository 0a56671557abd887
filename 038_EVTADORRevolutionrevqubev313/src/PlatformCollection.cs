using System;
using System.Collections;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// Encapsulates a collection of cyleDex platforms
	/// </summary>
	[Serializable]	
	public class PlatformCollection : DataChildBase, IDisposable, IChildPrint, IEnumerable
	{
		/// <summary>
		/// There is one shared instance per process; Create returns it and ignores its arguments
		/// once it exists.
		/// </summary>
		private static PlatformCollection m_singletonInstance;
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Platforms']";
		private const string DEFAULT_NAME = "Platform ";

		/// <summary>
		/// Platform array
		/// </summary>
		private Platform[] m_platformArray;

		/// <summary>
		/// Create an instance of the PlatformCollection object. 
		/// </summary>
		private PlatformCollection(XmlDocument xmlDoc, CellCollection cells) : base(xmlDoc, XPATH)
		{
			m_platformArray = new Platform[Indicator.MaxPlatforms];
			for (int i=0; i<Indicator.MaxPlatforms; i++)
			{
				m_platformArray[i] = new Platform((byte)i, xmlDoc, cells);
			}
		}

		/// <summary>
		/// Creates the specified XML doc.
		/// </summary>
		/// <param name="xmlDoc">The XML doc.</param>
		/// <param name="cells">The cells.</param>
		/// <returns></returns>
		public static PlatformCollection Create(XmlDocument xmlDoc, CellCollection cells)
		{
			if (m_singletonInstance == null)
			{
				// Builds one Platform per platform number, all sharing the same XML document and
				// cell collection.
				m_singletonInstance = new PlatformCollection(xmlDoc, cells);
			}
			return m_singletonInstance;
		}

		#region IDisposable Members

		/// <summary>
		/// Resets the static/singleton instance. 
		/// </summary>
		public void Dispose()
		{
			// Only clears the shared reference, so the next Create builds a fresh collection from
			// its arguments.
			m_singletonInstance = null;
		}

		#endregion

		/// <summary>
		/// Gets the specified platform.
		/// </summary>
		/// <param name="platformNumber">The platform number.</param>
		/// <returns>Platform object</returns>
		public Platform GetPlatform(int platformNumber)
		{
			if ( (platformNumber >= 0) && (platformNumber < Indicator.MaxPlatforms) )
			{
				return m_platformArray[platformNumber];
			}
			else
			{
				throw new System.ApplicationException("Platform Number out of range");
			}
		}

		/// <summary>
		/// Gets a Platform object by platform number (byte)
		/// </summary>
		/// <param name="platformNumber"></param>
		/// <returns></returns>
		public Platform GetPlatform(byte platformNumber)
		{
			int nbr = (int)platformNumber;
			if ( (nbr >= 0) && (nbr < Indicator.MaxPlatforms) )
			{
				return m_platformArray[platformNumber];
			}
			else
			{
				throw new System.ApplicationException("Platform Number out of range");
			}
		}

		/// <summary>
		/// The index operator allows array or indexer-like access to a platform item.
		/// </summary>
		/// <value></value>
		public Platform this[int platformNumber]
		{
			get
			{
				// There is no range check here: an out-of-range number throws
				// IndexOutOfRangeException rather than the ApplicationException thrown by
				// GetPlatform.
				return m_platformArray[platformNumber];
			}
		}

		/// <summary>
		/// The ANSI text string representation of this instance.
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
		{
			// Each platform reports its own configuration text, so the collection adds nothing of
			// its own.
			return "";
		}

		/// <summary>
		/// Add child object specific to this instance
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// Get the name of this instance
		/// </summary>
		/// <returns></returns>
		protected internal override string ObjectName()
		{
			return "Platforms";
		}

		/// <summary>
		/// Populate any unique local property values from the XmlDocument
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <returns></returns>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override byte[] BuildInitPacket()
		{
			// No packet of its own is built, because SendToIndicator sends each platform
			// separately.
			return null;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <param name="callbackFunc"></param>
		/// <returns></returns>
		public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			for (int i=0; i < Indicator.MaxPlatforms; i++)
			{
				// Stops at the first failing platform; the platforms before it have already been
				// sent and are not rolled back.
				if ( !this.m_platformArray[i].SendToIndicator(IndicatorComm, callbackFunc) )
				{
					return false;
				}
			}
			return true;
		}

		#region Properties
		/// <summary>
		/// Is this a dirty instance?
		/// </summary>
		/// <value></value>
		public override bool IsDirty
		{
			get
			{
				bool retVal = false;
				for (int i=0; i < Indicator.MaxPlatforms; i++)
				{
					// The collection counts as dirty when any platform is dirty; its own flag is
					// not consulted.
					retVal = retVal || this.m_platformArray[i].IsDirty;
				}
				return retVal;
			}
		}
		#endregion

		/// <summary>
		/// Gets the print text for this object.
		/// </summary>
		/// <param name="pc">The print controller to be used.</param>
		/// <returns></returns>
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken);

			sb.Append("Platform Configuration");
			sb.Append("\r\n");
			int assignedCount = 0;
			for (int i=0; i < Indicator.MaxPlatforms; i++)
			{
				// Only platforms that have at least one cell are printed; the note below covers
				// the rest.
				if (m_platformArray[i].CellsAssigned)
				{
					sb.Append(((IChildPrint)m_platformArray[i]).GetPrintData(pc));
					assignedCount++;
				}
			}
			if (assignedCount < Indicator.MaxPlatforms)
			{
				sb.Append("\r\nThe remaining platforms do not have load cells assigned to them.\r\n\r\n");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
		/// </returns>
		/// <filterpriority>1</filterpriority>
		public IEnumerator GetEnumerator()
		{
			return new PlatformEnumerator(m_platformArray);
		}
	}
}
