/*
 * Redirects serialized type names from the EVTADOR.Revolution.rev520 namespace to the v314
 * namespace during deserialization, so saved UserStream and StreamData objects bind to the current
 * types; other names resolve unchanged.
 */
using System;
using System.Runtime.Serialization;


namespace EVTADOR.Revolution.rev520.v314
{
    internal sealed class Version310ToVersion313DeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName.StartsWith("EVTADOR.Revolution.rev520.UserStream"))
            {
                // Replace rewrites every occurrence, so "EVTADOR.Revolution.rev520.UserStream"
                // becomes "EVTADOR.Revolution.rev520.v314.UserStream"; assemblyName is ignored,
                // and a mapped name that does not resolve returns null.
                return Type.GetType(typeName.Replace("EVTADOR.Revolution.rev520.UserStream",
                    "EVTADOR.Revolution.rev520.v314.UserStream"));
            }

            if (typeName.StartsWith("EVTADOR.Revolution.rev520.StreamData"))
            {
             return Type.GetType(typeName.Replace("EVTADOR.Revolution.rev520.StreamData",
                 "EVTADOR.Revolution.rev520.v314.StreamData"));               
            }
            // Any other type name is resolved unchanged, and only this module's types and plain
            // values and lists of the core library are accepted.
            Type type = Type.GetType(typeName);
            if (type == null || (type.Assembly != typeof(UserStream).Assembly && !(type.IsPrimitive || type == typeof(string) || type == typeof(object[]) || type == typeof(System.Collections.ArrayList))))
                throw new SerializationException("Unexpected type in stream format file: " + typeName);
            return type;
        }
    }
}
