/*
 * Holds one shared string constant that names a log text file.
 */
namespace EVTADOR.Revolution
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule()]
    sealed class Globals
    {
        public const string COMM_LOG_FILE = "commlog.txt";
    }
}
