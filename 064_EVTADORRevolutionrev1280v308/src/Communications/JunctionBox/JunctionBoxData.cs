using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Communications.JunctionBox
{
  /// <summary>
  /// This class handles a loadCells cyleDex calibration settings.
  /// </summary>
  public sealed class JunctionBoxData : IndicatorChildBase, IChildPrint
  {
    #region Fields

    #region Constants
    private const string XPATH = "";
    #endregion //Constants


    public static int NumberOfComPorts
    {
      get { return EVTADOR.Revolution.rev1280.v308.cyleDex.Indicator.NumberOfComPorts; }
    }

    #endregion //Fields
    public EVTADOR.Revolution.rev1280.v308.cyleDex.Indicator CyleDex { get; private set; }

    public JunctionBoxData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : 
      base(xmlDoc, XPATH, indicator, 100, commandSuffix)
    {
      // Each box holds its own cyleDex model built from the same configuration document.
      CyleDex = new EVTADOR.Revolution.rev1280.v308.cyleDex.Indicator(xmlDoc);
    }

    public JunctionBoxData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, JunctionBoxData junctionBoxData)
      : base(xmlDoc, XPATH, junctionBoxData, indicator, commandSuffix)
    {
      CyleDex = new EVTADOR.Revolution.rev1280.v308.cyleDex.Indicator(xmlDoc);
      Dictionary<string, string> dicCopy = new Dictionary<string, string>();
      foreach (string line in junctionBoxData.CyleDex.GetWriteableConfiguration().Replace("\n", "").Split('\r'))
      {
        var combine = line.Split('=');
        if (combine.Length == 2)
        {
          dicCopy[combine[0]] = combine[1];
        }
      }
      if (dicCopy.Count > 0)
      {
        CyleDex.Load(dicCopy);
      }
    }

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      StringBuilder sb = new StringBuilder(MaxPrintLength);
      sb.Append(pc.SectionToken + "Junction Box " + CommandSuffix + Environment.NewLine);

      // If the model does not implement IChildPrint, only the heading and a blank line are
      // printed.
      IChildPrint childTwo = this.CyleDex as IChildPrint;
      if (childTwo != null)
      {
        sb.Append(childTwo.GetPrintData(pc));
      }
      sb.Append(Environment.NewLine);

      return sb.ToString();
    }

    /// <summary>
    /// Each "name=value" line from the model becomes "SJ&lt;suffix&gt;.name=value". For example,
    /// "#PORT1" gives "SJ#PORT1.name=value". Line feeds are removed first and lines are split on
    /// carriage returns. A line with no '=' or more than one is dropped.
    /// </summary>
    protected internal override string GetConfigData()
    {
      char[] splitChars = {'\r'};
      var writeable = CyleDex.GetWriteableConfiguration().Replace("\n", "");

      var configLines = writeable.Split(splitChars);

      StringBuilder sb = new StringBuilder();
      foreach (string line in configLines)
      {
        var combine = line.Split('=');
        if (combine.Length == 2)
        {
          sb.Append("SJ" + CommandSuffix + "." + combine[0] + "=" + combine[1] + "\r\n");
        }
      }

      return sb.ToString();
    }

    /// <summary>
    /// This sends configuration only. Calibration goes through SendCalibrationDataToIndicator.
    /// </summary>
    protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {
      char[] splitChars = { '\r' };
      var writeable = CyleDex.GetSendableConfiguration().Replace("\n", "");

      var configLines = writeable.Split(splitChars);

      StringBuilder sb = new StringBuilder();
      foreach (string line in configLines)
      {
        var combine = line.Split('=');
        if (combine.Length == 2)
        {
          sb.Append("SJ" + CommandSuffix + "." + combine[0] + "=" + combine[1] + "\r\n");
        }
      }

      var command = sb.ToString();

      return this.TransmitParameters(indicatorComm, callbackFunc, command);
    }


    /// <summary>
    /// Sends zero and span calibration data to the indicator.  This is the only way it should be sent to the
    /// indicator.
    /// </summary>
    /// <param name="indicatorComm">the form of communications to the indicator (serial, tcp, etc)</param>
    /// <param name="callbackFunc">callback function to call if there's a failure</param>
    /// <returns></returns>
    public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {
      char[] splitChars = { '\r' };
      var writeable = CyleDex.GetSendableCalibration().Replace("\n", "");

      var configLines = writeable.Split(splitChars);

      StringBuilder sb = new StringBuilder();
      foreach (string line in configLines)
      {
        var combine = line.Split('=');
        if (combine.Length == 2)
        {
          sb.Append("SJ" + CommandSuffix + "." + combine[0] + "=" + combine[1] + "\r\n");
        }
      }

      var command = sb.ToString();

      return this.TransmitParameters(indicatorComm, callbackFunc, command);

    }

    protected override void LoadImpl(Dictionary<string, string> dicConfig)
    {

      //Holds the parameter names and values of this junction box.
      Dictionary<string, string> dicConfigParameters = new Dictionary<string, string>();

      //Prefix of this junction box's commands, e.g. "SJ#PORT1."
      string command = "SJ" + CommandSuffix + ".";

      // Keys that start with "SJ#PORT1." are taken with the prefix stripped. Replace strips every
      // copy of the prefix, not just the leading one.
      foreach (string word in dicConfig.Keys)
      {
        //Make sure the config file data have this command (startsWith).
        if (word.StartsWith(command))
        {
          //Strip the prefix to get the parameter name.
          string name = word.Replace(command, "");
          string value = dicConfig[word];

          dicConfigParameters.Add(name, value);
        }
      }

      //If any parameters were found, load them into the cyleDex.
      if (dicConfigParameters.Count > 0)
        CyleDex.Load(dicConfigParameters);
    }
  }
}
