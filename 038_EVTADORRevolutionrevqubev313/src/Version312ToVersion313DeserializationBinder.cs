namespace EVTADOR.Revolution.revqube.v313 
{
    using System;

    internal sealed class Version312ToVersion313DeserializationBinder : System.Runtime.Serialization.SerializationBinder {
        
        /// <summary>
        /// Rebinds types saved under the v312 namespace to the same names under v313, so older
        /// saved settings load into these classes; assemblyName is ignored.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName) {
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v312")) {
                return Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v312", "EVTADOR.Revolution.revqube.v313"));
            }
            else {
                return Type.GetType(typeName);
            }
        }
    }
}
