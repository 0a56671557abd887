/*
 * Two serialization binders remap type names saved under older revqube namespaces onto a newer
 * namespace during deserialization. Each BindToType checks the type name's prefix, swaps the old
 * namespace for the target one, and resolves the result with Type.GetType. Names with no matching
 * prefix resolve unchanged, and the assembly name is ignored.
 */
using System;

namespace EVTADOR.Revolution.revqube.v316
{
    internal sealed class Version314ToVersion315DeserializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Typically, these are namespace changes.
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v313"))
            {
                // Replace rewrites every occurrence of the v313 prefix in the name, so a generic
                // argument naming a v313 type is mapped too.
                return System.Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v313", "EVTADOR.Revolution.revqube.v315"));
            }
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v312"))
            {
                return System.Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v312", "EVTADOR.Revolution.revqube.v315"));
            }
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v314"))
            {
                return System.Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v314", "EVTADOR.Revolution.revqube.v315"));
            }

            // Type.GetType returns null when the name cannot be found, so an unknown name yields
            // null rather than an exception.
            return System.Type.GetType(typeName);
        }
    }

    /// <summary>
    /// Unlike the binder above, this one also maps v315 names, so v312 through v315 names all land
    /// on v316 types.
    /// </summary>
    internal sealed class Version315ToVersion316DeserializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Typically, these are namespace changes.
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v313"))
            {
                return System.Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v313", "EVTADOR.Revolution.revqube.v316"));
            }
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v312"))
            {
                return System.Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v312", "EVTADOR.Revolution.revqube.v316"));
            }
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v314"))
            {
                return System.Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v314", "EVTADOR.Revolution.revqube.v316"));
            }
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v315"))
            {
                return System.Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v315", "EVTADOR.Revolution.revqube.v316"));
            }
            return System.Type.GetType(typeName);
        }
    }
}
