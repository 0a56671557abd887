/*
 * Requests and holds the status reading of one platform through an indicator connection, keeping
 * its value, status flag, format and update outcome. RTPlatform.Update builds a status request for
 * its platform number and sends it as a code page 1252 string. It then stores the parsed reply or
 * records why it failed, raising DataChanged each time it rewrites the fields.
 * RTPlatformCollection makes one RTPlatform per indicator platform with cells assigned, and its
 * nested enumerator gives foreach typed items.
 */
using System;
using System.Collections;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;

#pragma warning disable

namespace EVTADOR.Revolution.revqube.v313
{
  public class RTPlatform
  {
    // members
    Indicator               m_indicator;
    Platform                m_platform;
    /// <summary>
    /// Last stored result. These fields keep their defaults until Update first stores a reply, and
    /// keep their old values when a reply is empty or answers another format or platform.
    /// </summary>
    float                   m_currentValue;
    PlatformStatusFlag      m_currentStatus;
    UpdateStatusFlag        m_updateStatus;
    PlatformStatusFormat    m_currentFormat;

    // constructor
    public RTPlatform(Indicator indicator, Platform platform)
    {
      m_indicator = indicator;
      m_platform = platform;
    }

    // data changed event
    public delegate void DataChangedEventHandler(object sender, EventArgs args);
    public event DataChangedEventHandler DataChanged;
    /// <summary>
    /// Fires on the failure branches of Update as well as on success, so handlers should read
    /// UpdateStatus before trusting Value.
    /// </summary>
    protected virtual void OnDataChanged(EventArgs e)
    {
      if(DataChanged != null)
        DataChanged(this, e);
    }

    // update the value
    public bool Update(IIndicatorComm comm, PlatformStatusFormat format, bool decimalPointCorrection)
    {
      // Stays false unless the reply parses and matches both the requested format and this
      // platform's number. An empty reply changes nothing and raises no event.
      bool success = false;

      // create the send data packet
      string sendString = System.Text.Encoding.GetEncoding(1252).
        GetString(EVTADOR.Revolution.revqube.v313.Platform.BuildStatusPacket(format, m_platform.PlatformNumber, decimalPointCorrection));

      // send it to the indicator
      string resp = comm.SendRawCommand(sendString, false, true, 200);

      // check the response
      if(resp.Length > 0)
      {
        // parse the status packet
        byte platformNumber;
        float value;
        PlatformStatusFormat statusFormat;
        PlatformStatusFlag status;
        // A parsed reply for another format or platform number is dropped: nothing is stored, no
        // event fires, and the result is false.
        if(EVTADOR.Revolution.revqube.v313.Platform.ParseStatusPacket(Packet.ConvertTo(resp),
          out value, out platformNumber, out statusFormat, out status) == PacketError.Success)
        {
          // make sure we got the data that we asked for and store it
          if(format == statusFormat && m_platform.PlatformNumber == platformNumber)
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
          // An unparsable reply that is a NAK with code NotAvailable is recorded as
          // PlatformNotCalibrated, and anything else as GeneralPacketError. Both set Value to 0
          // and Status to NoError, keep the requested format, raise DataChanged and still return
          // false.
          PacketNakResponseCode code;
          if(Packet.IsNakPacket(out code, Packet.ConvertTo(resp)) &&
            code == PacketNakResponseCode.NotAvailable)
          {
            m_currentValue = 0;
            m_currentStatus = PlatformStatusFlag.NoError;
            m_updateStatus = UpdateStatusFlag.PlatformNotCalibrated;
            m_currentFormat = format;
			OnDataChanged(new EventArgs());
            success = false;
          }
          else
          {
            m_currentValue = 0;
            m_currentStatus = PlatformStatusFlag.NoError;
            m_updateStatus = UpdateStatusFlag.GeneralPacketError;
            m_currentFormat = format;
			OnDataChanged(new EventArgs());
            success = false;
          }
        }
      }

      return success;
    }

    // get the platform
    public Platform Platform
    {
      get
      {
        return m_platform;
      }
    }

    // get the current value of this platform
    public float Value
    {
      get
      {
        return m_currentValue;
      }
    }

    // get the platform status flag for the current value
    public PlatformStatusFlag Status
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

    // get the platform status display format
    public PlatformStatusFormat Format
    {
      get
      {
        return m_currentFormat;
      }
    }
  }

  /// <summary>
  /// Keeps only slots whose CellsAssigned is set, in slot order, so an index here need not match
  /// the platform slot. With only slots 0 and 2 assigned, slot 2 sits at index 1.
  /// </summary>
  public class RTPlatformCollection : CollectionBase
  {
    // constructor
    public RTPlatformCollection(Indicator indicator)
    {
      // create objects for all the assigned platforms
      int platformCount = Indicator.MaxPlatforms;
      for(int i = 0; i < platformCount; i++)
      {
        if(indicator.Platforms[i].CellsAssigned)
          Add(new RTPlatform(indicator, indicator.Platforms[i]));
      }
    }

    public RTPlatform this[int Index]
    {
      get
      {
        return( (RTPlatform)List[Index] );
      }
      set
      {
        List[Index] = value;
      }
    }

    /// <summary>
    /// Private, like Remove, so outside code changes the contents only through the indexer setter
    /// and Insert.
    /// </summary>
    private int Add(RTPlatform Value)
    {
      return( List.Add(Value) );
    }

    public bool Contains(RTPlatform Value)
    {
      return( List.Contains(Value) );
    }

    public void CopyTo(RTPlatform[] Array, int Index)
    {
      List.CopyTo(Array, Index);
    }

    public int IndexOf(RTPlatform Value)
    {
      return( List.IndexOf(Value) );
    }

    public void Insert(int Index, RTPlatform Value)
    {
      List.Insert(Index, Value);
    }

    public RTPlatformEnumerator GetEnumerator()
    {
      return new RTPlatformEnumerator(this);
    }

    private void Remove(RTPlatform Value)
    {
      List.Remove(Value);
    }

    public class RTPlatformEnumerator : IEnumerator
    {
      private IEnumerator Base;
      private IEnumerable Local;

      public RTPlatformEnumerator(RTPlatformCollection Mappings)
      {
        // The cast reaches CollectionBase's enumerator over the inner list. Calling
        // Mappings.GetEnumerator() instead would bind to the typed GetEnumerator and recurse
        // without end.
        Local = (IEnumerable)Mappings;
        Base = Local.GetEnumerator();
      }

      public RTPlatform Current
      {
        get
        {
          return((RTPlatform)Base.Current);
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
