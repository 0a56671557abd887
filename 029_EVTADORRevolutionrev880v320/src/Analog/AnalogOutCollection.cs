/*
 * Groups the indicator's analog outputs, keyed by command suffix, and passes each operation on to
 * them: config text, upload, load, send, print, dirty check, clean marking and default reload all
 * loop over the children and combine their results. The single child is built in the constructor,
 * so every other member relies on the dictionary already holding it. Send and strict upload stop
 * at the first child that fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;
using EVTADOR.Revolution.rev880.v302.Navigation;
using System.Linq;
using System.Windows.Forms;
namespace EVTADOR.Revolution.rev880.v302.Analog
{
  public class AnalogOutCollection : IndicatorChildBase, IChildPrint, IEnumerable<AnalogOut>, IReloadDefaults, IIRiteImport
  {
    #region Constants

    public const String ANALOG_OUT_1_SUFFIX = "#1";      // Suffix for analog output #1 command menu
    public const Int32 MAX_ANALOG_OUTPUTS = 1;           // Maximum analog outputs

    #endregion


    #region Fields

    /// <summary>
    /// Maps a command suffix such as "#1" to its output; it is filled once in CreateChildren and
    /// not changed by the code shown here.
    /// </summary>
    private Dictionary<String, AnalogOut> _children;

    #endregion


    #region Constructors

    public AnalogOutCollection(XmlDocument xmlDoc, Indicator indicator) :
      base(xmlDoc, String.Empty, indicator, (Int32) IndicatorFeature.Communications)
    {
      // Runs after the base constructor has finished, so the dictionary stays null until this call
      // returns.
      CreateChildren(xmlDoc, indicator);
    }
    #endregion


    #region Implementation of IIRiteImport

    public String GetImportConfig()
    {
      StringBuilder sb = new StringBuilder(MaxDataLength);

      // The resource header is formatted with a newline as its only argument, and the alias line
      // that follows gives output #1 the constant value 1.
      sb.AppendFormat(Properties.Resources.AnalogOutCollection_GetImportConfig____Analog_Output_Aliases,
                      Environment.NewLine);
      sb.Append("AlgOut1   : constant integer := 1;" + Environment.NewLine);
      sb.Append(Environment.NewLine);

      return sb.ToString();
    }

    protected internal override String GetConfigData()
    {
      StringBuilder sb = new StringBuilder(MaxDataLength);

      // Joins each child's config text in dictionary order, with no separator added between
      // children.
      foreach (AnalogOut analogOut in _children.Values)
      {
        sb.Append(analogOut.GetConfigData());
      }

      return sb.ToString();
    }

    protected override Boolean GetFromIndicatorImpl(IIndicatorComm IndicatorComm, Boolean ignoreUploadErrors)
    {
      foreach (AnalogOut analogOut in _children.Values)
      {
        // In strict mode the first child that fails ends the upload with false, and later children
        // are not read. With ignoreUploadErrors every child is read, each result is discarded and
        // the method returns true.
        if (!ignoreUploadErrors)
        {
          if (!analogOut.GetFromIndicator(IndicatorComm))
          {
            return false;
          }
        } else
        {
          analogOut.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
        }
      }
      return true;
    }

    protected override void LoadImpl(System.Collections.Specialized.ListDictionary dicConfig)
    {
      foreach (AnalogOut analogOut in _children.Values)
      {
        analogOut.Load(dicConfig);
      }
    }
    protected override void MarkAsNotDirtyImpl()
    {
      foreach (AnalogOut analogOut in _children.Values)
      {
        analogOut.MarkAsNotDirty();
      }
    }

    protected override Boolean SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<String, Boolean> callbackFunc)
    {
      foreach (AnalogOut analogOut in _children.Values)
      {
        // Children after a failed send are not sent, and the false result tells the caller that
        // the send stopped.
        if (!analogOut.SendToIndicator(IndicatorComm, callbackFunc))
        {
          return false;
        }
      }
      return true;
    }
    #endregion


    #region IEnumerable Implementation

    IEnumerator<AnalogOut> IEnumerable<AnalogOut>.GetEnumerator()
    {
      return _children.Values.GetEnumerator();
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      return _children.Values.GetEnumerator();
    }

    #endregion


    #region Private Methods

    private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
    {
      // Create child objects for A/O collection
      _children = new Dictionary<String, AnalogOut>();
      _children.Add(ANALOG_OUT_1_SUFFIX, new AnalogOut(xmlDoc, indicator, ANALOG_OUT_1_SUFFIX));
    }

    #endregion


    #region Implementation of IChildPrint

    String IChildPrint.GetPrintData(IPrintController pc)
    {
      // Print
      StringBuilder sb = new StringBuilder(MaxPrintLength);

      // The section header is built from the controller's token and is followed by each child's
      // own print block.
      sb.Append(pc.SectionToken + "Analog Output Configuration\r\n");
      foreach (AnalogOut analogOut in _children.Values)
      {
        sb.Append(((IChildPrint) analogOut).GetPrintData(pc));
      }

      return sb.ToString();
    }
    #endregion


    #region Public Methods

    public AnalogOut GetChild(String commandSuffix)
    {
      // An unknown suffix gives null rather than throwing, so callers must check the result; only
      // "#1" is present.
      if (_children.ContainsKey(commandSuffix))
      {
        return _children[commandSuffix];
      }
      return null;
    }

    #endregion


    #region Public Properties

    public override Boolean IsDirty
    {
      get 
      {
        Boolean isDirty = false;

        foreach (AnalogOut analogOut in _children.Values)
        {
          // Once one child is dirty, the || skips reading IsDirty on the later children; with no
          // children the result is false.
          isDirty = isDirty || analogOut.IsDirty;
        }

        return isDirty;
      }
    }

    #endregion


    #region IReloadDefaults Implementation

    public void ReloadDefaults()
    {
      // Each child is cast to IReloadDefaults and resets itself, because the collection holds no
      // defaults of its own.
      foreach (AnalogOut analogout in _children.Values)
      {
        ((IReloadDefaults) analogout).ReloadDefaults();
      }
    }

    #endregion
  }
}
