/*
 * Byte bit flags for platform errors; NoError (0) means neither bit is set.
 */
using System;

namespace EVTADOR.Revolution.revqube.v313
{
    [Flags()]
    public enum PlatformStatusFlag: byte
    {
        NoError = 0x00,
        PlatformBoundaryError = 0x01,
        PlatformErrorDueTOCellError = 0x02
    }
}
