using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EVTADOR.Revolution.revqube.v315 {
    #region class: Version314ToVersion315DeserializationBinder

    /// <summary>
    /// This class maps types serialized by versions 3.1.2, 3.1.3 and 3.1.4
    /// onto the matching version 3.1.5 types
    /// </summary>
    internal sealed class Version314ToVersion315DeserializationBinder : SerializationBinder {

        /// <summary>
        /// This is called to translate serialized item that has been saved to string by version 3.1.2, 3.1.3 or 3.1.4
        /// to become of type version 3.1.5 when re-inflating it
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public override Type BindToType(string assemblyName, string typeName) {
            // Only the namespace prefix is rewritten, so an older type must keep its exact nested
            // name and member layout in v315. Type.GetType with a bare type name searches only the
            // calling assembly and mscorlib, so a null result here makes deserialization fail for
            // that type.
            if (typeName.StartsWith("EVTADOR.Revolution.revqube.v313")) {
                return Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v313", "EVTADOR.Revolution.revqube.v315"));
            }
            else if (typeName.StartsWith("EVTADOR.Revolution.revqube.v312")) {
                // The branch order does not matter, since each prefix names a distinct version and
                // at most one can match a given type name.
                return Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v312", "EVTADOR.Revolution.revqube.v315"));
            }
            else if (typeName.StartsWith("EVTADOR.Revolution.revqube.v314")) {
                return Type.GetType(typeName.Replace("EVTADOR.Revolution.revqube.v314", "EVTADOR.Revolution.revqube.v315"));
            }
            else {
                // Any other name, including a v315 one or a system type, is resolved unchanged,
                // and assemblyName is ignored on every path.
                return Type.GetType(typeName);
            }
        }

    }

    #endregion class: Version314ToVersion315DeserializationBinder

} //end of namespace
