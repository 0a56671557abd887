using System;
using System.Collections;
using System.Runtime.Serialization;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// Admits only what the binary form of a module's stream format file holds, the list and the
    /// module's preset type; any other type throws, which ends the binary load.
    /// </summary>
    public sealed class StreamFormatFileBinder : SerializationBinder
    {
        private readonly Type m_presetType;

        public StreamFormatFileBinder(Type presetType)
        {
            m_presetType = presetType;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(ArrayList).FullName)
                return typeof(ArrayList);
            if (typeName == m_presetType.FullName)
                return m_presetType;
            throw new SerializationException("Unexpected type in stream format file: " + typeName);
        }
    }
}
