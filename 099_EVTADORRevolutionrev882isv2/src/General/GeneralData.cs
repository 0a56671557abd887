/*
 * Loads the indicator's general feature settings from the XML dataset whose type attribute is
 * 'General' and prints them as a text report. The constructor creates an IndustrialModeData child
 * from the same document and indicator and registers it with AddChild. GetPrintData writes a
 * header, one "Label: value" line per parameter key and a blank line, then appends the print text
 * of every child that implements IChildPrint. IndustrialModeData reads the REGULATORY_MODE value
 * here to decide whether its own settings are sent to the indicator.
 */
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;

namespace EVTADOR.Revolution.rev882is.v2.General
{
  /// <summary>
  /// class GeneralData: defines indicator features
  /// </summary>
  public sealed class GeneralData : IndicatorChildBase, IChildPrint
  {
    /// <summary>
    /// Keys into Parameters; GetPrintData looks each value up by this string, so changing a
    /// constant's value changes which setting is read and printed.
    /// </summary>
    public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
    public const string CONSECUTIVE_NUMBER = "CONSNUM";
    public const string DATE_FORMAT = "DATEFMT";
    public const string DATE_SEPARATOR = "DATESEP";
    public const string DECIMAL_FORMAT = "DECFMT";
    public const string ELEV_LOC = "ELEV.LOC";
    public const string GRAVITY_ADJUST = "GRAVADJ";
    public const string KEYLOCK_GROSSNET = "KEYLCK.GROSSNET";
    public const string KEYLOCK_MENU = "KEYLCK.MENU";
    public const string KEYLOCK_PRINT = "KEYLCK.PRINT";
    public const string KEYLOCK_TARE = "KEYLCK.TARE";
    public const string KEYLOCK_UNITS = "KEYLCK.UNITS";
    public const string KEYLOCK_ZERO = "KEYLCK.ZERO";
    public const string KEYLOCK_FUNCTION = "KEYLCK.FUNCTION";
    public const string KEYLOCK_NUMERIC = "KEYLCK.NUMERIC";
    public const string LAT_LOC = "LAT.LOC";
    public const string PWD_SETUP = "PWD.SETUP";
    public const string PWD_USER = "PWD.USER";
    /// <summary>
    /// IndustrialModeData casts this parameter to SerialCommandList and sends its settings only
    /// when MachineValue equals "INDUST", ignoring case; for any other value it returns true
    /// without sending.
    /// </summary>
    public const string REGULATORY_MODE = "REGULAT";
    public const string REGULATORY_WORDING = "REGWORD";
    public const string TIME_FORMAT = "TIMEFMT";
    public const string TIME_SEPARATOR = "TIMESEP";
    public const string UNIT_ID = "UID";
    public const string FB_BYTESWAP1 = "FB.BYTESWAP#1";
    public const string FB_DEVICENETADDRESS1 = "FB.DEVICENETADDRESS#1";
    public const string FB_PROFIBUSADDRESS1 = "FB.PROFIBUSADDRESS#1";
    public const string POWERSAVINGMODE = "POWERSAVINGMODE";
    public const string BACKLIGHT = "BACKLIGHT";
    public const string WAKETHRESHOLD = "WAKETHRESHOLD";
    public const string BATTERYINSTALLED = "BATTERYINSTALLED";
    public const string SLEEPTIMER = "SLEEPTIMER";

    /// <summary>
    /// Selects the Dataset element with type='General' under Revolution/Indicator; the base class
    /// receives it together with the document.
    /// </summary>
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="xmlDoc"></param>
    /// <param name="indicator"></param>
    public GeneralData(XmlDocument xmlDoc, Indicator indicator) :
      base(xmlDoc, XPATH, indicator, 35)
    {
      // Called from the constructor so IndustrialModeSettings is assigned and added as a child as
      // soon as the object exists.
      CreateChildren();
    }

    /// <summary>
    /// Explicit interface implementation, so it can be called only through an IChildPrint
    /// reference. MaxPrintLength sets only the builder's starting capacity, and the builder grows
    /// past it if the text is longer.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // Build the print string
      var buff = new System.Text.StringBuilder(MaxPrintLength);

      // Create a header 
      buff.Append(pc.SectionToken + "Features\r\n");

      // Regulatory Wording
      buff.Append(string.Format("Regulatory Wording: {0}\r\n", Parameters[REGULATORY_WORDING]));

      // Regulatory Mode
      buff.Append(string.Format("Regulatory Mode: {0}\r\n", Parameters[REGULATORY_MODE]));

      // Consecutive Number Start
      buff.Append(string.Format("Consecutive Number Start: {0}\r\n", Parameters[CONSECUTIVE_NUMBER_START]));

      // Consecutive Number
      buff.Append(string.Format("Consecutive Number: {0}\r\n", Parameters[CONSECUTIVE_NUMBER]));

      // Unit ID
      buff.Append(string.Format("Unit ID: {0}\r\n", Parameters[UNIT_ID]));

      // Decimal Format
      buff.Append(string.Format("Decimal Format: {0}\r\n", Parameters[DECIMAL_FORMAT]));

      // Time Seperator
      buff.Append(string.Format("Time Seperator: {0}\r\n", Parameters[TIME_SEPARATOR]));

      // Time Format
      buff.Append(string.Format("Time Format: {0}\r\n", Parameters[TIME_FORMAT]));

      // Date Seperator
      buff.Append(string.Format("Date Seperator: {0}\r\n", Parameters[DATE_SEPARATOR]));

      // Date Format
      buff.Append(string.Format("Date Format: {0}\r\n", Parameters[DATE_FORMAT]));

      // Keylock - GrossNet
      buff.Append(string.Format("Keylock - GrossNet: {0}\r\n", Parameters[KEYLOCK_GROSSNET]));

      // Keylock - Menu
      buff.Append(string.Format("Keylock - Menu: {0}\r\n", Parameters[KEYLOCK_MENU]));

      // Keylock - Tare
      buff.Append(string.Format("Keylock - Tare: {0}\r\n", Parameters[KEYLOCK_TARE]));

      // Keylock - Print
      buff.Append(string.Format("Keylock - Print: {0}\r\n", Parameters[KEYLOCK_PRINT]));

      // Keylock - Units
      buff.Append(string.Format("Keylock - Units: {0}\r\n", Parameters[KEYLOCK_UNITS]));

      // Keylock - Zero
      buff.Append(string.Format("Keylock - Zero: {0}\r\n", Parameters[KEYLOCK_ZERO]));

      // Keylock - Function
      buff.Append(string.Format("Keylock - Function: {0}\r\n", Parameters[KEYLOCK_FUNCTION]));

      // Keylock - Numeric
      buff.Append(string.Format("Keylock - Numeric: {0}\r\n", Parameters[KEYLOCK_NUMERIC]));

      // Gravity Adjustment
      buff.Append(string.Format("Gravity Adjustment: {0}\r\n", Parameters[GRAVITY_ADJUST]));

      // Elevation
      buff.Append(string.Format("Elevation: {0}\r\n", Parameters[ELEV_LOC]));

      // Latitude
      buff.Append(string.Format("Latitude: {0}\r\n", Parameters[LAT_LOC]));

      // Power Saving Mode
      buff.Append(string.Format("Power Saving Mode: {0}\r\n", Parameters[POWERSAVINGMODE]));

      // Backlight
      buff.Append(string.Format("Backlight Mode: {0}\r\n", Parameters[BACKLIGHT]));

      // WakeThreshold
      buff.Append(string.Format("Wake Threshold: {0}\r\n", Parameters[WAKETHRESHOLD]));

      // SleepTimer
      buff.Append(string.Format("Sleep Timer: {0}\r\n", Parameters[SLEEPTIMER]));

      // BatteryInstalled
      buff.Append(string.Format("Battery Installed: {0}\r\n", Parameters[BATTERYINSTALLED]));

      // Only the #1 fieldbus keys are printed, with no header comment, directly after the general
      // parameters.
      buff.Append(string.Format("Fieldbus Byteswapping: {0}\r\n", Parameters[FB_BYTESWAP1]));
      buff.Append(string.Format("Fieldbus Devicenet Address: {0}\r\n", Parameters[FB_DEVICENETADDRESS1]));
      buff.Append(string.Format("Fieldbus Profibus Address: {0}\r\n", Parameters[FB_PROFIBUSADDRESS1]));
      // The blank line ends this section before any child sections are appended.
      buff.Append("\r\n");

      // Children are printed in the order they appear in Children, after the parent's own lines.
      foreach (IndicatorChildBase child in Children)
      {
        // Children that do not implement IChildPrint add nothing to the output; IndustrialModeData
        // does implement it, so its "Industrial Regulatory Mode Settings" section follows this
        // one.
        if (child is IChildPrint)
        {
          // Each child receives the same print controller, so its header uses the same
          // SectionToken.
          buff.Append(((IChildPrint)child).GetPrintData(pc));
        }
      }

      return buff.ToString();
    }

    /// <summary>
    /// Builds the industrial-mode child from the same XML document and indicator, so both datasets
    /// are read from one configuration.
    /// </summary>
    private void CreateChildren()
    {
      // Create our IndustrialMode child node.
      IndustrialModeSettings = new IndustrialModeData(ConfigDoc, Indicator );
      // Registers the child with the base class so the Children loop in GetPrintData can reach it.
      AddChild(IndustrialModeSettings);
    }

    /// <summary>
    /// Gives direct, typed access to the industrial-mode child without searching Children.
    /// </summary>
    public IndustrialModeData IndustrialModeSettings
    {
      get;
      // The private setter is used only in CreateChildren, so the reference does not change after
      // construction.
      private set;
    }
  }
}
