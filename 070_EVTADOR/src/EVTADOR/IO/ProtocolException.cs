/*
 * Serializable exception type whose three standard constructors pass their message and inner
 * exception straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace EVTADOR.IO
{
    [Serializable]
    public class ProtocolException : Exception, ISerializable
    {
        public ProtocolException() : base()
        {}
        public ProtocolException(String message)
            : base(message)
        {}
        public ProtocolException(String message, Exception e)
            : base(message, e)
        {}
    }
}
