/*
 * Defines a native-layout rectangle of four 32-bit ints at fixed byte offsets 0, 4, 8 and 12, in
 * left, top, right, bottom order.
 */
using System.Runtime.InteropServices;

namespace EVTADOR.Windows.Forms
{
    /// <summary>
    /// Native rectangle layout.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct RECT
    {
        [FieldOffset(0)]
        public int left;
        [FieldOffset(4)]
        public int top;
        [FieldOffset(8)]
        public int right;
        [FieldOffset(12)]
        public int bottom;
    }
}
