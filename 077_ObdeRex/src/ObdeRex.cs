/*
 * Declares a COM event sink interface whose members are called through IDispatch by dispatch ID,
 * plus one delegate type for each of its 29 events with the same parameter list. An event source
 * calls into an object that implements the interface. The delegates give managed handlers the
 * matching shapes. Values passed by ref or out flow back to the caller when a handler returns.
 * Nothing here holds state or runs code; it only describes signatures the interop runtime binds
 * to.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObdeRex
{
    /// <summary>
    /// ComImport with an IDispatch-only interface type routes each call through IDispatch::Invoke
    /// using the member's DispId rather than its position. Changing a DispId therefore breaks the
    /// binding. The Guid has to equal the interface ID the event source uses for its sink, or the
    /// sink is not matched.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("65e3fda4-5da7-4d90-9004-5dd9b20d510e")]
    public interface _IJalvaNiaEvents
    {
        /// <summary>
        /// InternalCall leaves each member without a managed body for the interop runtime to
        /// supply, and PreserveSig keeps the declared signature as written instead of rewriting it
        /// around an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Receive();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void Click();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void KeyDown([In, Out] ref short Keycode, [In, Out] ref short Shift);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        void KeyPress([In, Out] ref short KeyAscii);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void KeyUp([In, Out] ref short Keycode, [In, Out] ref short Shift);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        void Send();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void CTSChanged();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        void DSRChanged();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        void CarrierChanged();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        void Ring();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void AbortFileTransfer();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        void FinishFileTransfer();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        void WaitForFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        void PrepareFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        void StartFile();
        /// <summary>
        /// The dispatch IDs run unbroken from 1 to 29 though the notation changes: 0x10 is 16 and
        /// follows 15, 0x13 is 19 and comes before decimal 20, and 0x15 to 0x1d are 21 to 29.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        void AbortFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        void FinishFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12)]
        void TransferBlock();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13)]
        void OnComm();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        void Command([In] CommCommand Command, out bool Cancel);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        void DblClick();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x16)]
        void Hide();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x17)]
        void Paint();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x18)]
        void Show();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x19)]
        void MouseMove(out short Button, out short Shift, out float X, out float Y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1a)]
        void MouseDown(out short Button, out short Shift, out float X, out float Y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b)]
        void MouseUp(out short Button, out short Shift, out float X, out float Y);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c)]
        void NewConnection();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1d)]
        void LookUp();
    }

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of COM exports. Each copies the parameter
    /// list of the sink member with the matching name, so a handler of that type has the same shape
    /// as the member.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_AbortFileEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_AbortFileTransferEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_CTSChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_CarrierChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_ClickEventHandler();

    /// <summary>
    /// The In and out markers repeat those on the sink's Command member, so Command is marshalled
    /// inward and Cancel back out just as there.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_CommandEventHandler([In] CommCommand Command, out bool Cancel);

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_DSRChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_FinishFileEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_FinishFileTransferEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_HideEventHandler();

    /// <summary>
    /// Because both parameters are ref, changes a handler makes to Keycode or Shift are seen by the
    /// code that invoked it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_KeyDownEventHandler([In, Out] ref short Keycode, [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_KeyPressEventHandler([In, Out] ref short KeyAscii);

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_KeyUpEventHandler([In, Out] ref short Keycode, [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_LookUpEventHandler();

    /// <summary>
    /// The caller passes variables for the handler to fill, and the compiler rejects a handler that
    /// returns without assigning all four.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_MouseDownEventHandler(out short Button, out short Shift, out float X, out float Y);

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_MouseMoveEventHandler(out short Button, out short Shift, out float X, out float Y);

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_MouseUpEventHandler(out short Button, out short Shift, out float X, out float Y);

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_NewConnectionEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_OnCommEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_PaintEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_PrepareFileEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_ReceiveEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_RingEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_SendEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_ShowEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_StartFileEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_TransferBlockEventHandler();

    [ComVisible(false)]
    public delegate void _IJalvaNiaEvents_WaitForFileEventHandler();

}
