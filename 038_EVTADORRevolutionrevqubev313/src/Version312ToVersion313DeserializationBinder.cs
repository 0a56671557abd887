namespace EVTADOR.Revolution.revqube.v313 
{
    using System;

    internal sealed class Version312ToVersion313DeserializationBinder : System.Runtime.Serialization.SerializationBinder {
        
        /// <summary>
        /// The types the settings hold besides this module's own: the library's TextList and the
        /// core lists of strings it keeps.
        /// </summary>
        private static readonly Type[] SavedTypes = { typeof(EVTADOR.Revolution.Library.TextList), typeof(System.Collections.ArrayList),
            typeof(System.Collections.Generic.List<string>), typeof(System.Collections.Generic.Dictionary<string, string>),
            typeof(System.Collections.Generic.KeyValuePair<string, string>), new System.Collections.Generic.Dictionary<string, string>().Comparer.GetType() };

        /// <summary>
        /// Rebinds types saved under the v312 namespace to the same names under v313, so older
        /// saved settings load into these classes; assemblyName is ignored. Any type the settings
        /// are not saved with is refused.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName) {
            Type type;
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v312")) {
                type = Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v312", "EVTADOR.Revolution.revqube.v313"));
            }
            else {
                type = Type.GetType(typeName) ?? Array.Find(SavedTypes, t => t.FullName == typeName);
            }
            if (type == null || (type.Assembly != typeof(Version312ToVersion313DeserializationBinder).Assembly && Array.IndexOf(SavedTypes, type) < 0))
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in saved settings: " + typeName);
            return type;
        }
    }
}
