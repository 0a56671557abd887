/*
 * Requests and holds the status reading of one system through an indicator connection, tracking
 * its value, status flag, format and the outcome of the last update. RTSystem.Update builds a
 * status request for its system number, sends it as a code page 1252 string, and either stores the
 * parsed reply or marks the failure, raising DataChanged whenever the fields are rewritten.
 * RTSystemCollection creates one RTSystem for each indicator system slot marked valid, and its
 * nested enumerator hands foreach typed RTSystem items.
 */
using System;
using System.Collections;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;

#pragma warning disable

namespace EVTADOR.Revolution.revqube.v313
{
  public class RTSystem
  {
    // members
    Indicator                 m_indicator;
    QubeSystem                m_system;
    float                     m_currentValue;
    QubeSystemStatusFlag      m_currentStatus;
    UpdateStatusFlag          m_updateStatus;
    /// <summary>
    /// Last stored result. These fields stay at their defaults until a matching reply arrives, and
    /// an empty or mismatched reply leaves them as they were.
    /// </summary>
    QubeSystemStatusFormat    m_currentFormat;

    // constructor
    public RTSystem(Indicator indicator, QubeSystem system)
    {
      m_indicator = indicator;
      m_system = system;
    }

    // data changed event
    public delegate void DataChangedEventHandler(object sender, EventArgs args);
    public event DataChangedEventHandler DataChanged;
    /// <summary>
    /// Raised on both failure branches of Update as well as on success, so subscribers must check
    /// UpdateStatus to tell a real reading from a reset to 0.
    /// </summary>
    protected virtual void OnDataChanged(EventArgs e)
    {
      if(DataChanged != null)
        DataChanged(this, e);
    }

    // update the value
    public bool Update(IIndicatorComm comm, QubeSystemStatusFormat format, bool decimalPointCorrection)
    {
      // True only when the reply parses and carries the requested format and this system's number.
      // An empty reply returns false with no state change and no event.
      bool success = false;

      // create the send data packet
      string sendString = System.Text.Encoding.GetEncoding(1252).
        GetString(EVTADOR.Revolution.revqube.v313.QubeSystem.BuildStatusPacket(format, m_system.SystemNumber, decimalPointCorrection));

      // send it to the indicator
      string resp = comm.SendRawCommand(sendString, false, true, 200);

      // check the response
      if(resp.Length > 0)
      {
        // parse the status packet
        byte systemNumber;
        float value;
        QubeSystemStatusFormat statusFormat;
        QubeSystemStatusFlag status;
        // A reply that parses but names a different format or system number is ignored: the fields
        // are unchanged, no event fires, and false is returned.
        if(Revolution.revqube.v313.QubeSystem.ParseStatusPacket(Packet.ConvertTo(resp), out value, 
          out systemNumber, out statusFormat, out status) == PacketError.Success)
        {
          // make sure we got the data that we asked for and store it
          if(format == statusFormat && m_system.SystemNumber == systemNumber)
          {
            m_currentValue = value;
            m_currentStatus = status;
            m_updateStatus = UpdateStatusFlag.NoError;
            m_currentFormat = statusFormat;

            // fire the data changed event
			OnDataChanged(new EventArgs());
            success = true;
          }
        }
        else
        {
          // When parsing fails, a NAK with code NotAvailable becomes SystemNotCalibrated and every
          // other failure becomes GeneralPacketError. Either way Value becomes 0, Status becomes
          // NoError, Format takes the requested format, DataChanged fires and false is returned.
          PacketNakResponseCode code;
          if(Packet.IsNakPacket(out code, Packet.ConvertTo(resp)) &&
            code == PacketNakResponseCode.NotAvailable)
          {
            m_currentValue = 0;
            m_currentStatus = QubeSystemStatusFlag.NoError;
            m_updateStatus = UpdateStatusFlag.SystemNotCalibrated;
            m_currentFormat = format;
			OnDataChanged(new EventArgs());
            success = false;
          }
          else
          {
            m_currentValue = 0;
            m_currentStatus = QubeSystemStatusFlag.NoError;
            m_updateStatus = UpdateStatusFlag.GeneralPacketError;
            m_currentFormat = format;
			OnDataChanged(new EventArgs());
            success = false;
          }
        }
      }

      return success;
    }

    // get the system
    public QubeSystem QubeSystem
    {
      get
      {
        return m_system;
      }
    }

    // get the current value of this system
    public float Value
    {
      get
      {
        return m_currentValue;
      }
    }

    // get the system status flag for the current value
    public QubeSystemStatusFlag Status
    {
      get
      {
        return m_currentStatus;
      }
    }

    // get the update status flag
    public UpdateStatusFlag UpdateStatus
    {
      get
      {
        return m_updateStatus;
      }
    }

    // get the system status display format
    public QubeSystemStatusFormat Format
    {
      get
      {
        return m_currentFormat;
      }
    }
  }

  /// <summary>
  /// Holds only the system slots whose IsValid is set, in slot order. Skipped slots shift later
  /// entries down, so with slots 1 and 3 valid, slot 3 is at index 1.
  /// </summary>
  public class RTSystemCollection : CollectionBase 
  {

    public RTSystemCollection(Indicator indicator)
    {
      // create objects for all the valid systems
      int systemCount = Indicator.MaxSystems;
      for(int i = 0; i < systemCount; i++)
      {
        if(indicator.Systems[i].IsValid)
          Add(new RTSystem(indicator, indicator.Systems[i]));
      }
    }

    public RTSystem this[int Index] 
    {
      get 
      {
        return( (RTSystem)List[Index] );
      }
      set  
      {
        List[Index] = value;
      }
    }

    /// <summary>
    /// Add, Insert and Remove are private, so outside code can only replace entries through the
    /// indexer setter.
    /// </summary>
    private int Add(RTSystem Value)  
    {
      return( List.Add(Value) );
    }

    public bool Contains(RTSystem Value)  
    {
      return( List.Contains(Value) );
    }

    public void CopyTo(RTSystem[] Array, int Index)
    {
      List.CopyTo(Array, Index);
    }

    public int IndexOf(RTSystem Value) 
    {
      return( List.IndexOf(Value) );
    }

    private void Insert(int Index, RTSystem Value)  
    {
      List.Insert(Index, Value);
    }

    public RTSystemEnumerator GetEnumerator()
    {
      return new RTSystemEnumerator(this);
    }

    private void Remove(RTSystem Value)  
    {
      List.Remove(Value);
    }


    public class RTSystemEnumerator : IEnumerator
    {
      private IEnumerator Base;
      private IEnumerable Local;

      public RTSystemEnumerator(RTSystemCollection Mappings)
      {
        // Going through IEnumerable selects CollectionBase's list enumerator. A direct
        // Mappings.GetEnumerator() call would pick the typed method and construct enumerators
        // endlessly.
        Local = (IEnumerable)Mappings;
        Base = Local.GetEnumerator();
      }

      public RTSystem Current
      {
        get
        {
          return((RTSystem)Base.Current);
        }
      }

      object IEnumerator.Current
      {
        get
        {
          return(Base.Current);
        }
      }

      public bool MoveNext()
        {
          return Base.MoveNext();
        }

      bool IEnumerator.MoveNext()
        {
          return Base.MoveNext();
        }

        public void Reset()
        {
          Base.Reset();
        }

        void IEnumerator.Reset()
        {
          Base.Reset();
        }
    }
  }
}
