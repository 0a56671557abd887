/*
 * Wraps one Ethernet stream-format command, read from the ETH.SERVER.SFMT node of the
 * configuration XML, as an indicator child told apart by its command suffix. It contributes
 * nothing to printed output.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Communications
{
  [Serializable]
  public class StreamFormat : IndicatorChildBase, IChildPrint
  {
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']/EDPCommand[@name='ETH.SERVER.SFMT']";

    public const string ETH_CLIENT_COMMAND = "ETH.CLIENT.SFMT";
    public const string ETH_SERVER_COMMAND = "ETH.SERVER.SFMT";

    #region Public Methods

    #region Constructors

    public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, StreamFormat StreamFormat) : base(xmlDoc, XPATH, StreamFormat, indicator, commandSuffix)
    {
    }

    public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
    {
    }

    #endregion

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // Returns an empty string, so the print report gets no section for this child.
      return string.Empty;
    }

    #endregion
  }
}
