/*
 * Byte bit flags for system state; the bits combine, so SystemIsStable can appear together with
 * the error bits.
 */
using System;

namespace EVTADOR.Revolution.revqube.v313
{
    [Flags()]
    public enum QubeSystemStatusFlag: byte
    {
        NoError = 0x00,
        SystemErrorDueToPlatformError = 0x01,
        SystemIsStable = 0x02,
        SystemUnbalancedError = 0x04,
        SystemBoundaryError = 0x08
    }
}
