/*
 * Keeps one Calibration per platform, numbered from 0 below Indicator.MaxPlatforms, behind a
 * shared single instance, and passes reads, writes, dirty checks and printing on to them. Create
 * builds the instance on its first call and returns that same one afterwards, ignoring later
 * arguments, until Dispose clears it. Reads and writes go platform by platform in index order and
 * stop at the first one that returns false.
 */
using System;
using System.Collections;
using System.Xml;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube.v313
{
  [Serializable()]
	public class CalibrationCollection : DataChildBase, IDisposable, IChildPrint, IEnumerable 
	{
    #region "Static Data Members"
	  private const string XPATH = "//Revolution/Indicator/Dataset[@type='Calibration']";

      /// <summary>
      /// Shared by every Create call; only Create sets it and only Dispose clears it.
      /// </summary>
      private static CalibrationCollection m_singletonInstance = null;
    #endregion

    #region "Instance Data Members"
    private Calibration[] m_list;
    #endregion
    
    #region "Constructor(s)"
      /// <summary>
      /// Private, so instances come only from Create; the byte loop counter gives each Calibration
      /// its zero-based platform number.
      /// </summary>
      private CalibrationCollection(CellCollection cells, XmlDocument xmlDoc) : base(xmlDoc, XPATH)
      {
          m_list = new Calibration[Indicator.MaxPlatforms];

          for (byte i = 0;
              i < Indicator.MaxPlatforms;
              i++)
          {
              m_list[i] = new Calibration(i, xmlDoc, cells);
          }
      }
      #endregion
      #region "Factory"

      public static CalibrationCollection Create(CellCollection cells, XmlDocument xmlDoc)
      {
          if (null == m_singletonInstance)
          {
              m_singletonInstance = new CalibrationCollection(cells, xmlDoc);
          }

          return m_singletonInstance;
      }
    #endregion
    #region "IDisposable Members"

    /// <summary>
    /// Only drops the shared reference, so the next Create builds a new collection; the existing
    /// Calibration objects are left as they are.
    /// </summary>
    public  void Dispose()
    {
      m_singletonInstance = null;
    }
    #endregion
    #region "Object Implementation"

    /// <summary>
    /// Both accessors index the array directly, so an index of MaxPlatforms or more throws.
    /// </summary>
    public Calibration getCalibration(byte index) { return m_list[index]; }

    public Calibration this[byte index] { get { return m_list[index]; } }
    #endregion

    #region DataChildBase overrides
    /// <summary>
    /// Returns an empty string; the per-platform text comes from each Calibration.
    /// </summary>
    protected internal override string GetConfigData()
    {
      return "";
    }

    override protected void CreateMyChildren(XmlDocument xmlDoc) 
		{		
		}

    override protected void LoadFactoryDefaults(XmlDocument xmlDoc)
    {
      // nothing to do in this class
    }
    #endregion

    #region IIndicatorProtocol overrides
    override public bool GetFromIndicator(IIndicatorComm IndicatorComm)
    {
      foreach(Calibration cal in m_list) 
      {
        if (!cal.GetFromIndicator(IndicatorComm))
        { return false; }
      }

      return true;
    }

    /// <summary>
    /// Calibration.SendToIndicator returns false only when its callback asks to stop, so that is
    /// what ends this loop early.
    /// </summary>
    override public bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {
      foreach(Calibration cal in m_list) 
      {
        if (!cal.SendToIndicator(IndicatorComm, callbackFunc))
        { return false; }
      }

      return true;
    }

    override public byte[] BuildInitPacket() { return null; }

    /// <summary>
    /// True if any platform is dirty; the short-circuit OR stops asking the remaining platforms
    /// once one is found dirty.
    /// </summary>
    override public bool IsDirty
    {
      get 
        {
          bool dirtyCheck = false;

          foreach(Calibration cal in m_list)
          {
            dirtyCheck = dirtyCheck || cal.IsDirty;
          }
          return dirtyCheck;
        }
    }
    #endregion

    #region IChildPrint implementation

    /// <summary>
    /// Writes a section heading, then each platform's own print block in index order.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      System.Text.StringBuilder strToReturn = new System.Text.StringBuilder(MaxPrintLength);

      strToReturn.Append(pc.SectionToken);
      strToReturn.Append("Calibration");
      strToReturn.Append("\r\n");

      for (int i = 0; i < Indicator.MaxPlatforms; i++)
        strToReturn.Append(((IChildPrint)m_list[i]).GetPrintData(pc));

      return strToReturn.ToString();
    }

    #endregion

    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
        return (new CalibrationEnumerator(m_list));
    }

    #endregion
	}

  #region "Enumerator Class"
  /// <summary>
  /// Walks the array held by the collection itself, not a copy of it.
  /// </summary>
  public class CalibrationEnumerator : IEnumerator
  {
      private Calibration[] m_array;
      private int Cursor;

      public CalibrationEnumerator(Calibration[] calArr)
      {
          m_array = calArr;
          Cursor = -1;
      }

      #region IEnumerator Members

      void IEnumerator.Reset()
      {
          Cursor = -1;
      }

      /// <summary>
      /// Cursor stops at Length, so repeated calls after the end keep returning false.
      /// </summary>
      bool IEnumerator.MoveNext()
      {
          if (Cursor < m_array.Length)
          {
              Cursor++;
          }
          return (Cursor != m_array.Length);
      }

      /// <summary>
      /// Throws before the first MoveNext, after Reset, and once the cursor is past the end.
      /// </summary>
      object IEnumerator.Current
      {
          get
          {
              if (Cursor < 0 || Cursor == m_array.Length)
              {
                  throw new InvalidOperationException();
              }
              return m_array[Cursor];
          }
      }

      #endregion
  }
  #endregion
}
