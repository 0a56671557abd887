// From 066_EVTADORRevolutionrev682v114/src/Base/SerialCommandReply.cs (rev682 v1.14's Base, itself taken from rev680's), namespace renamed.
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Base
{
    /// <summary>
    /// Reads one setting from the indicator: the command is its name, the reply its value (an
    /// indicator may answer "NAME=VALUE"; the name is cut off). Line ends are dropped.
    /// </summary>
    internal static class SerialCommandReply
    {
        internal static string Read(IIndicatorComm indicatorComm, string edpCommand, bool trimResponse)
        {
            string response = indicatorComm.GetData(edpCommand, true, true) ?? "";
            response = response.Replace("\r", "").Replace("\n", "");
            if (response.StartsWith(edpCommand + "="))
            {
                response = response.Substring(edpCommand.Length + 1);
            }
            return trimResponse ? response.Trim() : response;
        }
    }
}
