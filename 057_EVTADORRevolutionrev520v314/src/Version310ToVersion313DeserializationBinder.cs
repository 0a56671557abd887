using System;
using System.Runtime.Serialization;


namespace EVTADOR.Revolution.rev520.v314
{
    /// <summary>
    /// Maps saved type names from the rev520 namespace to the v314 namespace so older binary data
    /// still deserializes.
    /// </summary>
    internal sealed class Version310ToVersion313DeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName.StartsWith("EVTADOR.Revolution.rev520.UserStream"))
            {
                return Type.GetType(typeName.Replace("EVTADOR.Revolution.rev520.UserStream",
                    "EVTADOR.Revolution.rev520.v314.UserStream"));
            }

            if (typeName.StartsWith("EVTADOR.Revolution.rev520.StreamData"))
            {
             return Type.GetType(typeName.Replace("EVTADOR.Revolution.rev520.StreamData",
                 "EVTADOR.Revolution.rev520.v314.StreamData"));               
            }
            // Any other type name is resolved unchanged. Type.GetType returns null if the type
            // cannot be found.
            return Type.GetType(typeName);
        }
    }
}
