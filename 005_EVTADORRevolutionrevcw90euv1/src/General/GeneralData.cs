/*
 * Reads the General dataset of an indicator's configuration XML and prints it as a report. The
 * constructor passes an XPath for that section to the base class, then builds the industrial mode
 * settings as a child section. The report lists a Features block taken from the Parameters
 * dictionary by key, then a blank line, then the text of each child that can print itself.
 */
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcw90eu.v1.Base;

namespace EVTADOR.Revolution.revcw90eu.v1.General
{
  public sealed class GeneralData : IndicatorChildBase, IChildPrint
  {
    /// <summary>
    /// The leading "//" matches a Revolution root anywhere in the document, and the predicate keeps
    /// only the Dataset whose type attribute is General.
    /// </summary>
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

    /// <summary>
    /// These keys index Parameters. The report prints 16 of them; the password, key lock, standby,
    /// brightness and other mode keys are declared here but never printed.
    /// </summary>
    public const string REGULATORY_WORDING    = "REGWORD";
    public const string REGULATORY_MODE       = "REGULAT";
    public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
    public const string CONSECUTIVE_NUMBER    = "CONSNUM";
    public const string CONFIGURATION_PASSWORD = "CFGPWD";
    public const string UNIT_ID               = "UID";
    public const string DECIMAL_FORMAT        = "DECFMT";
    public const string TIME_SEPARATOR        = "TIMESEP";
    public const string TIME_FORMAT           = "TIMEFMT";
    public const string DATE_SEPARATOR        = "DATESEP";
    public const string DATE_FORMAT           = "DATEFMT";
    public const string DSPRATE               = "DSPRATE";
    public const string STANDBY               = "STNDBY";
    public const string CALIBRATION_PASSWORD  = "CALPWD";
    public const string TEST_PASSWORD         = "TSTPWD";
    public const string TIMEDATE_PASSWORD     = "TDPWD";
    public const string ID_PASSWORD           = "IDPWD";
    public const string ACCUM_PASSWORD        = "ACCPWD";
    public const string RECALL                = "RECALL";
    public const string MODE                  = "MODE";
    public const string VALSET                = "VALSET";
    public const string NEGCKW                = "NEGCKW";
    public const string IDMODE                = "ID";
    public const string DATATYPE              = "DATATYPE";
    public const string DATAPORT              = "DATAPORT";
    public const string LIGHTS                = "LIGHTS";
    /// <summary>
    /// Dotted keys share the KEYLCK prefix, one key for each front-panel key whose lock is
    /// configured.
    /// </summary>
    public const string KEYLOCK_OVER          = "KEYLCK.OVER";
    public const string KEYLOCK_UNDER         = "KEYLCK.UNDER";
    public const string KEYLOCK_ZERO          = "KEYLCK.ZERO";
    public const string KEYLOCK_UNITS         = "KEYLCK.UNITS";
    public const string KEYLOCK_PRINT         = "KEYLCK.PRINT";
    public const string KEYLOCK_TARE          = "KEYLCK.TARE";
    public const string KEYLOCK_ID            = "KEYLCK.ID";
    public const string KEYLOCK_TARGET        = "KEYLCK.TARGET";
    public const string KEYLOCK_NUMERIC       = "KEYLCK.NUMBER";
    public const string DISPLAY_BRIGHTNESS    = "DSPBRIGHT";
    public const string GRAV_LOC              = "GRAV.LOC";
    public const string DEST_GRAV_LOC         = "DEST.GRAV.LOC";
    public const string LOCALE                = "LOCALE";

    /// <summary>
    /// CreateChildren runs in the body, after the base constructor has set ConfigDoc and Indicator,
    /// which it reads.
    /// </summary>
    public GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
    {
      this.CreateChildren();
    }

    /// <summary>
    /// As an explicit interface member, this can only be called through an IChildPrint reference,
    /// which is how the child loop below calls nested sections too.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // MaxPrintLength is only the starting capacity; the builder grows if the text runs longer.
      var result = new StringBuilder(MaxPrintLength);

      result.Append(pc.SectionToken + "Features\r\n");
      // Because of ?., a null entry still prints its label with an empty value, for example "Unit
      // ID: " followed by CRLF.
      result.Append("Regulatory Wording: "     + this.Parameters[REGULATORY_WORDING]?.ToString()    + "\r\n");
      result.Append("Regulatory Mode: "        + this.Parameters[REGULATORY_MODE]?.ToString()       + "\r\n");
      result.Append("Consecutive Number Start: " + this.Parameters[CONSECUTIVE_NUMBER_START]?.ToString() + "\r\n");
      result.Append("Consecutive Number: "     + this.Parameters[CONSECUTIVE_NUMBER]?.ToString()    + "\r\n");
      result.Append("Unit ID: "                + this.Parameters[UNIT_ID]?.ToString()               + "\r\n");
      result.Append("Decimal Format: "         + this.Parameters[DECIMAL_FORMAT]?.ToString()        + "\r\n");
      result.Append("Time Seperator: "         + this.Parameters[TIME_SEPARATOR]?.ToString()        + "\r\n");
      result.Append("Time Format: "            + this.Parameters[TIME_FORMAT]?.ToString()           + "\r\n");
      result.Append("Date Seperator: "         + this.Parameters[DATE_SEPARATOR]?.ToString()        + "\r\n");
      result.Append("Date Format: "            + this.Parameters[DATE_FORMAT]?.ToString()           + "\r\n");
      result.Append("Display Rate: "           + this.Parameters[DSPRATE]?.ToString()               + "\r\n");
      result.Append("Locale: "                 + this.Parameters[LOCALE]?.ToString()                + "\r\n");
      result.Append("Gravity Origin: "         + this.Parameters[GRAV_LOC]?.ToString()              + "\r\n");
      result.Append("Gravity Destination: "    + this.Parameters[DEST_GRAV_LOC]?.ToString()         + "\r\n");
      result.Append("Data Type: "              + this.Parameters[DATATYPE]?.ToString()              + "\r\n");
      result.Append("Data Port: "              + this.Parameters[DATAPORT]?.ToString()              + "\r\n");
      // The blank line separates this block from the first child's output.
      result.Append("\r\n");

      // Children print in their order in Children, and any child that does not implement
      // IChildPrint adds nothing.
      foreach (IndicatorChildBase child in this.Children)
      {
        var printable = child as IChildPrint;
        if (printable != null)
        {
          result.Append(printable.GetPrintData(pc));
        }
      }

      return result.ToString();
    }

    private void CreateChildren()
    {
      // The child reads the same ConfigDoc and Indicator as this section. The property is set
      // before AddChild, so it refers to the same object that is registered as a child.
      this.IndustrialModeSettings = new IndustrialModeData(this.ConfigDoc, this.Indicator);
      this.AddChild(this.IndustrialModeSettings);
    }

    /// <summary>
    /// The private setter means only CreateChildren assigns this, once, during construction.
    /// </summary>
    public IndustrialModeData IndustrialModeSettings { get; private set; }
  }
}
