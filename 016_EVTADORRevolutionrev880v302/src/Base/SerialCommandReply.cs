// From 030_EVTADORRevolutionrev680v1/src/Base/SerialCommandReply.cs, namespace renamed; the rev880 v3.02 names: a dump is a ListDictionary, EDPCommand, LoadXMLParameters.
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev880.v302.Base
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
