/*
 * Declares an exception type that adds no state of its own; its three constructors pass the
 * message and inner exception straight to System.Exception.
 */
namespace EVTADOR.Data
{
    using System;

    public class DuplicateRecordException : Exception
    {
        public DuplicateRecordException()
            : base()
        { }

        public DuplicateRecordException(string message)
            : base(message)
        { }

        public DuplicateRecordException(string message, Exception e)
            : base(message, e)
        { }
    }
}
