/*
 * Byte bit flags for cell conditions, combined with bitwise OR; None (0) means no bit is set.
 */
using System;

namespace EVTADOR.Revolution.revqube.v313
{
    [Flags()]
    public enum DeadLoadCellPerformOn : byte
    {
        None = 0x00,
        CellErrorAtoD = 0x01,
        TimeoutAtoDError = 0x02,
        CellAtRail = 0x04,
        CellErrorBoundary = 0x08
    }
}
