/*
 * Holds one digital load cell's parameters, read from the indicator's "DigitalLoadCell" dataset in
 * the XML document. It also prints them and adds an alias check before falling back to the base
 * validation. Both constructors give the cell a default alias built from its command suffix and
 * then call MarkAsNotDirty.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.DigitalLoadCell;

public class LoadCellData : IndicatorChildBase, IChildPrint
{
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalLoadCell']";
    public const int MAX_DIGITAL_LOAD_CELLS = 16;

    public const string CMD_LC_ALIAS = "LC.ALIAS";
    public const string CMD_LC_TRIM = "LC.TRIM";
    public const string CMD_LC_SLAVEADDRESS = "LC.SLAVEADDRESS";
    public const string CMD_LC_CAPACITY = "LC.CAPACITY";

    private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
    private const string ALIAS_PATTERN = "^[a-zA-z_]\\w{0,7}$";

    public LoadCellData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 100, commandSuffix)
    {
        // The leading '#' is stripped from the suffix, so "#3" gives "Cell3".
        Parameters[CMD_LC_ALIAS].Value = "Cell" + CommandSuffix.TrimStart('#');
        MarkAsNotDirty();
    }

    public LoadCellData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, LoadCellData cellData) : base(xmlDoc, XPATH, cellData, indicator, commandSuffix)
    {
        Parameters[CMD_LC_ALIAS].Value = "Cell" + CommandSuffix.TrimStart('#');
        MarkAsNotDirty();
    }

    string IChildPrint.GetPrintData(IPrintController pc)
    {
        var printOutputBuilder = new StringBuilder(MaxPrintLength);
        printOutputBuilder.AppendFormat("{0}Digital Load Cell {1}{2}", pc.SectionToken, CommandSuffix, Environment.NewLine);
        printOutputBuilder.AppendFormat("Alias{0}{1}{2}", ": ", Parameters[CMD_LC_ALIAS], Environment.NewLine);
        printOutputBuilder.AppendFormat("Trim{0}{1}{2}", ": ", Parameters[CMD_LC_TRIM], Environment.NewLine);
        printOutputBuilder.AppendFormat("Address{0}{1}{2}", ": ", Parameters[CMD_LC_SLAVEADDRESS], Environment.NewLine);
        printOutputBuilder.AppendFormat("Capacity{0}{1}{2}", ": ", Parameters[CMD_LC_CAPACITY], Environment.NewLine);
        printOutputBuilder.Append(Environment.NewLine);
        return printOutputBuilder.ToString();
    }

    /// <summary>
    /// An alias must be a string matching ALIAS_PATTERN, at most eight characters. It must not be a
    /// whole entry in KEYWORDS, compared case-sensitively. For example, "Cell1" passes, "if" fails,
    /// "IF" passes, and "Cell12345" fails on length. A non-string value fails. Any command not
    /// containing "LC.ALIAS" is checked by the base class.
    /// </summary>
    protected override bool Validate(string command, object newValue)
    {
        if (command.Contains(CMD_LC_ALIAS))
        {
            if (newValue is string alias)
            {
                // The pipes on both sides make the search match whole entries only, so "in" is not
                // found inside "integer".
                if (Regex.IsMatch(alias, ALIAS_PATTERN, RegexOptions.Singleline) && (KEYWORDS.IndexOf("|" + alias + "|", 0, StringComparison.Ordinal) == -1))
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        return base.Validate(command, newValue);
    }
}
