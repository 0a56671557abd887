/*
 * Keeps a scale's calibration (zero counts, span counts and a weight value) as strings, each in a
 * two-slot array addressed by DEFINDEX for defaults and USRINDEX for the current value. Values
 * come from a parameter dictionary through Load or from the indicator through GetFromIndicator,
 * and can be edited through validating properties. GetCalibrationData writes them as key=value
 * lines, which SendCalibrationToIndicator transmits. Edits and indicator reads mark the base
 * object dirty, while Load and factory defaults leave it clean.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Text;
using System.Diagnostics;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320isplus.Scales
{
	public class CalibrationData : IndicatorChildBase,
		IReloadDefaults, IChildPrint
  {
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

    string[] m_WeightValue = new string[2];
    const string WVAL = "WVAL";

    string[] m_ZeroCounts = new string[2];
    const string WZERO = "LC.CD";

    string[] m_SpanCounts = new string[2];
    const string WSPAN = "LC.CW";

    /// <summary>
    /// Starts true. Load clears it only when all three current values are non-empty, while
    /// GetFromIndicator and any successful property set clear it unconditionally.
    /// </summary>
    bool m_isNew = true;

    // must have constructor to inherit IndicatorChildBase.			
    public CalibrationData(XmlDocument xmlDoc, IIndicator indicator) :
      base(xmlDoc, XPATH, indicator)
    {
    }

    #region override IndicatorChildBase
    protected override void CreateMyChildren(XmlDocument xmlDoc)
    {
    }

    protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
    {
      // all we need to do here is set all of the array
      // elements to ""
      try
      {
        // Only the default slots are blanked. ReloadDefaults then copies them into the current
        // slots, and the MarkAsNotDirty that follows undoes its dirty mark, so a fresh object
        // starts clean. Any exception is written to Trace and not rethrown.
        m_WeightValue[DEFINDEX] = "";
        m_ZeroCounts[DEFINDEX] = "";
        m_SpanCounts[DEFINDEX] = "";
        this.ReloadDefaults();
        base.MarkAsNotDirty();
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }
    }
    protected internal override string GetConfigData()
    {
        return (string.Empty);
    }
    #endregion

    #region IReloadDefaults
    public void ReloadDefaults()
    {
			// The getters, printing and GetCalibrationData read only the USRINDEX slot, so this
			// copy is what makes the defaults visible.
			this.m_WeightValue[USRINDEX] = this.m_WeightValue[DEFINDEX];
			this.m_ZeroCounts[USRINDEX] = this.m_ZeroCounts[DEFINDEX];
			this.m_SpanCounts[USRINDEX] = this.m_SpanCounts[DEFINDEX];
      base.MarkAsDirty();
    }
    #endregion

    #region IChildPrint
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // build the print data here, return it in string form
      StringBuilder sb = new StringBuilder(MaxPrintLength);

      sb.Append(pc.SectionToken + "Calibration Data" + "\r\n");
      sb.Append(pc.ElementToken + "Scale" + "\r\n");
      // Prints the current values in the order zero, weight, span, which differs from the order
      // GetCalibrationData sends.
      sb.Append("Zero Counts: " + ZeroCounts + "\r\n");
      sb.Append("Weight Value: " + WeightValue + "\r\n");
      sb.Append("Span Counts: " + SpanCounts + "\r\n");

      return sb.ToString();
    }
    #endregion

    public override bool Load(ListDictionary dictionary)
    {
      // Returns false only for a null dictionary, and in that case no value, flag or dirty state
      // changes.
      bool status = false;

      if (dictionary != null)
      {
        LoadParmValueArray(dictionary, (TextList)null, WZERO, this.m_ZeroCounts);
        LoadParmValueArray(dictionary, (TextList)null, WVAL, this.m_WeightValue);
        LoadParmValueArray(dictionary, (TextList)null, WSPAN, this.m_SpanCounts);
				

        // mark as not dirty...			
        MarkAsNotDirty();

        status = true;

				// If any of the three values is empty, IsNew keeps its previous value; for
				// example, an empty SpanCounts leaves a fresh object still new.
				if ((ZeroCounts != "") && (SpanCounts != "") && (WeightValue != ""))
				{
					m_isNew = false;
				}
      }

      return status;
    }

    public bool SendCalibrationToIndicator(IIndicatorComm comm, DownloadErrorHandlerCallback callback)
    {
      string parm = GetCalibrationData();

      return TransmitParameters(comm, callback, parm);
    }

		public override bool GetFromIndicator(IIndicatorComm comm)
		{
			bool success = true;

			LoadParmValueArray(comm, WZERO, m_ZeroCounts);
			LoadParmValueArray(comm, WVAL, m_WeightValue);
			LoadParmValueArray(comm, WSPAN, m_SpanCounts);
			m_isNew = false;


			// Unlike Load, values read from the indicator leave the object dirty. Success is
			// always true here.
			MarkAsDirty();

			return success;
		}

		public string GetCalibrationData()
    {
			StringBuilder sb = new StringBuilder(MaxDataLength);

			// For weight 100, span 50000 and zero 1200, the text is
			// "WVAL=100\r\nLC.CW=50000\r\nLC.CD=1200\r\n".
			sb.Append(WVAL + "=" + m_WeightValue[USRINDEX] + "\r\n");
			sb.Append(WSPAN + "=" + m_SpanCounts[USRINDEX] + "\r\n");
			sb.Append(WZERO + "=" + m_ZeroCounts[USRINDEX] + "\r\n");

      return sb.ToString();
    }

		public bool IsNew
		{
			get
			{
				return this.m_isNew;
			}
		}

    #region class properties
    public string ZeroCounts
    {
		  get
		  {
			  return this.m_ZeroCounts[USRINDEX];
		  }
		  set
		  {
        try
        {
          // The result is discarded and serves only as a check. Text like "12.5", or a number
          // beyond Int32, raises an exception that becomes ArgumentOutOfRangeException, leaving
          // the stored value and IsNew unchanged. Valid input is stored trimmed, so " 1200 "
          // becomes "1200".
          Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture);
          m_ZeroCounts[USRINDEX] = value.Trim();
					m_isNew = false;
				}
        catch
        {
          throw new System.ArgumentOutOfRangeException("Value out of range");
        }
        base.MarkAsDirty();
      }
    }

    public string SpanCounts
    {
		  get
		  {
			  return this.m_SpanCounts[USRINDEX];
		  }
		  set
		  {
        try
        {
          // Uses the same integer check and trimming as ZeroCounts.
          Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture);
          m_SpanCounts[USRINDEX] = value.Trim();
					m_isNew = false;
        }
        catch
        {
          throw new System.ArgumentOutOfRangeException("Value out of range");
        }
        base.MarkAsDirty();
      }
    }

    public string WeightValue
    {
		  get
		  {
			  return this.m_WeightValue[USRINDEX];
		  }
		  set
		  {
        double fval;

        // NumberStyles.Any under the current culture also accepts separators and currency symbols,
        // such as "1,000.5" in en-US. The text is stored trimmed as typed, not reformatted, and
        // dirty is set only on success.
        if (Double.TryParse(value, System.Globalization.NumberStyles.Any,
          System.Globalization.CultureInfo.CurrentCulture, out fval))
        {
          m_WeightValue[USRINDEX] = value.Trim();
					m_isNew = false;
					MarkAsDirty();
        }
        else
        {
          throw new System.ArgumentOutOfRangeException("Value out of range");
        }
      }
    }
    #endregion		
  }
}
