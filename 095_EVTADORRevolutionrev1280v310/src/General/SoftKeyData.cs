namespace EVTADOR.Revolution.rev1280.v308.General
{
#region Namespace Imports

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Fieldbus;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

#endregion

/// <summary>
/// Contains DataSet for Softkey menu
/// </summary>
public sealed class SoftKeyData : IndicatorChildBase, IChildPrint, IDisposable
{
#region constants

    private const string XPATH = "//Revolution/Indicator/Dataset[@type='Softkeys']";
    public const int MAX_USER_DEFINED_SOFTKEYS = 10;
    public const int MAX_DEFINED_SOFTKEYS = 32;
    public const string SOFTKEY_COMMAND = "SK.OP#";
    public const string USERSOFTKEY_COMMAND = "SKT.TEXT#";

    // Old 920 commands
    public const string SOFTKEY_920_COMMAND = "SK#";
    public const string USERSOFTKEY_920_COMMAND = "SKT#";

#endregion

#region member variables

    private static SoftKeyData m_singletonInstance;
    private int m_insertIndex;

#endregion

#region Constructors

    /// <summary>
    /// Hidden constructor.
    /// </summary>
    private SoftKeyData(XmlDocument xmlDoc, Indicator indicator)
        : base(xmlDoc, XPATH, indicator, MAX_USER_DEFINED_SOFTKEYS)
    {}

#endregion

#region IChildPrint

    /// <summary>
    /// Returns data that should be printed for SoftKey Settings by
    /// the Print Controller.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
    {
        StringBuilder sb = new StringBuilder(MaxPrintLength);
        sb.AppendFormat("{0}SoftKey Settings\r\n", pc.SectionToken);

        // Standard softkeys
        for (int i = 0; i < MAX_DEFINED_SOFTKEYS; i++)
        {
            // Keys are 1-based, so loop index 0 reads "SK.OP#1" and index 31 reads "SK.OP#32".
            string parameter = SOFTKEY_COMMAND + (i + 1).ToString();
            SerialCommandList command = (SerialCommandList)Parameters[parameter];
            // Unassigned keys are skipped; the test is case-sensitive and matches only values
            // beginning with upper-case "NONE".
            if (command != null && !command.MachineValue.StartsWith("NONE"))
            {
                sb.AppendFormat("SoftKey #{0}" + ": ", i + 1);
                sb.Append(command);
                sb.Append("\r\n");
            }
        }

        // User Soft Keys
        for (int i = 0; i < MAX_USER_DEFINED_SOFTKEYS; i++)
        {
            string parameter = USERSOFTKEY_COMMAND + (i + 1).ToString();
            SerialCommandString command = (SerialCommandString)Parameters[parameter];
            // User key texts are printed even when empty, unlike the standard keys above.
            if (command != null)
            {
                sb.AppendFormat("SoftKey Text #{0}" + ": ", i + 1);
                sb.Append(command);
                sb.Append("\r\n");
            }
        }
        sb.Append("\r\n");
        return sb.ToString();
    }

#endregion

#region Public Methods

    /// <summary>
    /// implements IDispose
    /// </summary>
    public void Dispose()
    {
        // Only the static reference is cleared, so the next Create builds a fresh instance; no
        // other state is released here.
        m_singletonInstance = null;
    }

    /// <summary>
    /// Factory Method
    /// </summary>
    /// <returns></returns>
    public static SoftKeyData Create(XmlDocument xmlDoc, Indicator indicator)
    {
        // Returns the first instance ever created; later calls ignore their arguments until
        // Dispose clears the static field, so a new XmlDocument or Indicator has no effect before
        // then.
        return m_singletonInstance ?? (m_singletonInstance = new SoftKeyData(xmlDoc, indicator));
    }

    /// <summary>
    /// This method is used to load the parameter list for the Softkey Menu settings
    /// </summary>
    protected override void LoadXmlParameters()
    {
        string cmd;

        // Softkey Text
        for (int i = 0; i < MAX_USER_DEFINED_SOFTKEYS; i++)
        {
            cmd = USERSOFTKEY_COMMAND + (i + 1);
            var udsk = new SerialCommandString(cmd, ConfigDoc, XPATH, Indicator);
            Parameters.Add(cmd, udsk);
        }

        // Softkey OP
        // The first one is set up individually. It is used to instantiate a new SerialCommandList object
        // from an existing ListItemCollection object, rather than using an XML file input.  This speeds up
        // startup since the Input folder doesn't have to be scanned and the Input files do not need to be loaded.
        cmd = "SK.OP#1";
        // Only SK.OP#1 is built from the XML; its ParameterList is then handed to the other 31
        // keys, so all 32 share one list of choices.
        var sk = new SerialCommandList(cmd, ConfigDoc, XPATH, Indicator);
        Parameters.Add(cmd, sk);
        var list = sk.ParameterList;

        // Starts at 1 because SK.OP#1 was added above; starting at 0 would add "SK.OP#1" twice and
        // the dictionary add would throw.
        for (int i = 1; i < MAX_DEFINED_SOFTKEYS; i++)
        {
            cmd = SOFTKEY_COMMAND + (i + 1);
            sk = new SerialCommandList(cmd, list, ConfigDoc, XPATH, Indicator);
            Parameters.Add(cmd, sk);
        }
    }

    /// <summary>
    /// Send data to the indicator.
    /// </summary>
    /// <param name="indicatorComm"></param>
    /// <param name="callbackFunc"></param>
    /// <returns></returns>
    protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {
        string cmd;

        // Texts go out before the key assignments; the first failed send stops the whole download
        // and returns false.
        for (int i = 0; i < MAX_USER_DEFINED_SOFTKEYS; i++)
        {
            cmd = USERSOFTKEY_COMMAND + (i + 1);
            if (!Parameters[cmd].SendToIndicator(indicatorComm, callbackFunc))
            {
                return false;
            }
        }

        for (int i = 0; i < MAX_DEFINED_SOFTKEYS; i++)
        {
            cmd = SOFTKEY_COMMAND + (i + 1);
            if (!Parameters[cmd].SendToIndicator(indicatorComm, callbackFunc))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// This method loads the SoftKey Menu elements from config file. If the
    /// passed dictionary is null, nothing is loaded.
    /// </summary>
    /// <param name="dicConfig"></param>
    protected override void LoadImpl(Dictionary<string, string> dicConfig)
    {
        if (dicConfig == null)
        {
            return;
        }

        // Load the values into the hash table from the file

        // Reset m_insertIndex to 0; otherwise will yield wrong number
        m_insertIndex = 0;

        // Set the SK.OP#? softkeys
        foreach (KeyValuePair<string, SerialCommandBase> kvp in Parameters)
        {
            // This runs for every parameter, including "SKT.TEXT#n", where cutting six characters
            // from "SKT.TEXT#3" leaves "XT#3", so the 920 lookup below finds nothing for text
            // keys.
            string index = kvp.Key.Substring(SOFTKEY_COMMAND.Length);

            SerialCommandBase cmd = kvp.Value;
            cmd.Load(dicConfig);

            // Check for 920 SK parameter
            if (dicConfig.ContainsKey(string.Format("{0}{1}", SOFTKEY_920_COMMAND, index)))
            {
                string val = dicConfig[string.Format("{0}{1}", SOFTKEY_920_COMMAND, index)];
                try
                {
                    string readable = ((SerialCommandList) cmd).ParameterList.GetHumanReadable(val);
                    cmd.Value = readable;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }

            if (cmd.EdpCommand.StartsWith(SOFTKEY_COMMAND))
            {
                SerialCommandList command = (SerialCommandList)cmd;
                // Tracks the highest assigned slot number, so gaps below it are never written over;
                // "NONE" is matched here without regard to case.
                if (command.Value != null && command.Value.ToString().Length > 0 &&
                    string.Compare(command.Value.ToString(), "NONE", StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        m_insertIndex = Math.Max(m_insertIndex, int.Parse(index, CultureInfo.InvariantCulture));
                    }
            }
        }
        // Values just loaded from a file are treated as the saved state.
        MarkAsNotDirty();
    }

    /// <summary>
    /// Swaps the contents of two softkeys
    /// </summary>
    /// <returns>Whether or not the operation was successful</returns>
    public bool SwapSoftKeys(string commandOne, string commandTwo)
    {
        // Only "SK.OP#" keys can be swapped; text keys and unknown prefixes return false without a
        // lookup.
        if ((commandOne.StartsWith(SOFTKEY_COMMAND)) && (commandTwo.StartsWith(SOFTKEY_COMMAND)))
        {
            SerialCommandList cmdOne = Parameters[commandOne] as SerialCommandList;
            SerialCommandList cmdTwo = Parameters[commandTwo] as SerialCommandList;

            if ((cmdOne != null) && (cmdTwo != null))
            {
                // Values are swapped as strings, so both keys must already hold a non-null value.
                string tempValue = cmdOne.Value.ToString();
                cmdOne.Value = cmdTwo.Value.ToString();
                cmdTwo.Value = tempValue;

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Swaps the contents of two softkeys
    /// </summary>
    /// <param name="indexFrom">The softkey command index to move from</param>
    /// <param name="indexTo">The softkey command index to move to</param>
    /// <returns>Whether or not the operation was successful</returns>
    public bool SwapSoftKeys(int indexFrom, int indexTo)
    {
        // Indexes are 1-based; an index outside 1..32 builds a key that is not in Parameters.
        SerialCommandList cmdOne = Parameters[SOFTKEY_COMMAND + indexFrom] as SerialCommandList;
        SerialCommandList cmdTwo = Parameters[SOFTKEY_COMMAND + indexTo] as SerialCommandList;

        if ((cmdOne != null) && (cmdTwo != null))
        {
            string tempValue = cmdOne.Value.ToString();
            cmdOne.Value = cmdTwo.Value.ToString();
            cmdTwo.Value = tempValue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds a softkey
    /// </summary>
    /// <param name="humanReadableListValue">The human-readable value</param>
    /// <returns>The SerialCommandList that should be added to any related grid</returns>
    public SerialCommandList AddSoftkey(string humanReadableListValue)
    {
        // Writes to slot m_insertIndex + 1, e.g. with "SK.OP#3" the highest assigned key the new value goes to
        // "SK.OP#4"; no check is made against MAX_DEFINED_SOFTKEYS.
        SerialCommandList cmd = (SerialCommandList)Parameters[SOFTKEY_COMMAND + (m_insertIndex + 1).ToString(CultureInfo.InvariantCulture)];
        cmd.Value = humanReadableListValue;

        m_insertIndex++;

        return cmd;
    }

    /// <summary>
    /// Removes a softkey
    /// </summary>
    /// <param name="command">The SerialCommandList of the softkey to remove</param>
    public void RemoveSoftkey(SerialCommandList command)
    {
        // Six is the length of "SK.OP#", so "SK.OP#5" gives 5.
        int iter = int.Parse(command.EdpCommand.Substring(6), CultureInfo.InvariantCulture);
        // Bubbles the removed value toward the end by swapping each slot with the next; the last
        // pass uses index 33.
        for (; iter < MAX_DEFINED_SOFTKEYS; iter++)
        {
            SwapSoftKeys(iter, iter + 1);
        }

        // The last slot is set to "None" so the removed key does not reappear at the end.
        Parameters[string.Format("SK.OP#{0}", MAX_DEFINED_SOFTKEYS)].Value = "None";

        // The count drops by one whatever value the removed key held.
        m_insertIndex--;
    }

#endregion

#region properties

    public int MaxSoftkeys
    {
        get { return MAX_DEFINED_SOFTKEYS; }
    }

    public int MaxUserSoftkeys
    {
        get { return MAX_USER_DEFINED_SOFTKEYS; }
    }

#endregion
}

/// <summary>
/// Contains custom fields of a ListViewItem for the SoftKey menu.
/// </summary>
public class SoftKeyListViewItem : ListViewItem
{
    /// <summary>
    /// The softkey this list row edits.
    /// </summary>
    public SerialCommandList SerialCommand;

    public SoftKeyListViewItem()
    {
    }

    public SoftKeyListViewItem(string text) : base(text)
    {
    }
}
}
