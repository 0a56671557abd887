using System;
using System.Collections.Generic;

namespace EVTADOR.Revolution.rev1280
{
    /// <summary>
    /// Used by types that take their settings from a 920 file's key/value pairs.
    /// </summary>
    public interface ILoad920I
    {
        /// <summary>
        /// Loads the 920 file values.
        /// </summary>
        /// <param name="dicConfig">A list of configuration parameters.</param>
        void Load920File(Dictionary<String, String> dicConfig);
    }
}
