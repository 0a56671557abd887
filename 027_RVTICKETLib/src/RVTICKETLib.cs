/*
 * Declares the managed COM bindings for an ActiveX ticket control. There are two dispatch
 * interfaces: one for the methods the control exposes and one for the events it raises.
 * RvTicketClass is a creatable control class whose extern methods have no managed body; the
 * runtime forwards each call to the COM object by DispId. In the other direction, the control
 * calls into _DRvTicketEvents_SinkHelper, which forwards each event to a public delegate field
 * only when that field is non-null. The sink also carries an int cookie field, which its
 * constructor sets to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RVTICKETLib
{
    /// <summary>
    /// Event interface that the control calls back on. Because it is IDispatch-based, each event is
    /// matched by its DispId, not by its position, so the DispId values 1 to 5 must match the
    /// control's type library.
    /// </summary>
    [ComImport]
    [Guid("EF9CA2F5-E2EC-49B1-ABA7-949517738C08")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DRvTicketEvents
    {
        /// <summary>
        /// Carries a column and a row as 16-bit signed values, so each is limited to the range
        /// -32768 to 32767.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordDisplay(short nColumn, short nRow);
        
        /// <summary>
        /// The header string is marshaled as a BSTR in both directions. A handler can therefore
        /// replace sHeaderFmt, and the new text is passed back to the control when the call
        /// returns.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetHeader(short iHeaderNbr, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sHeaderFmt);
        
        /// <summary>
        /// nOverrun is a short; the control supplies its value, and no range is enforced on this
        /// side.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void TicketTruncated(short nOverrun);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SignalUpdate();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrtCodeButtonPress();
    }

    /// <summary>
    /// Method interface of the control, marked hidden in the type library. Its methods are invoked
    /// through IDispatch using the DispIds below, so renaming a method here is harmless, but
    /// changing a DispId breaks the binding.
    /// </summary>
    [ComImport]
    [Guid("5DE847BA-13C2-4AA7-A19A-942C5FDDDDFF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface _DRvTicket
    {
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ContainerType(short nContainerType);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFormatString();
        
        /// <summary>
        /// sTktString is declared as object with UnmanagedType.Struct, so it travels as a VARIANT.
        /// A string or another VARIANT-compatible value can be passed. The bool result comes back
        /// from the control's VARIANT_BOOL.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ChangeFormat(short nTktFormat, short nColumns, short nRows, [MarshalAs(UnmanagedType.Struct)] object sTktString);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void IndicatorModel(short IndicatorModel);
        
        /// <summary>
        /// Like ChangeFormat, the print codes are passed as a VARIANT and the control reports the
        /// outcome as a bool.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool InsertPrintCodes([MarshalAs(UnmanagedType.Struct)] object sPrintCodes);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowCursor(short iShow);
        
        /// <summary>
        /// Colors are OLE_COLOR values carried as uint. The low three bytes hold red, green and
        /// blue as 0x00BBGGRR, so pure red is 0x000000FF and pure blue is 0x00FF0000.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTicketGridColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTicketBackColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTicketFieldColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTicketFieldTextColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTicketTextColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelection();
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CopyToClipboard();
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CutToClipboard();
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PasteFromClipboard();
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSavedFormat();
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UndoClipboardAction();
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableClipboardKeys(bool bEnable);
        
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX, which by ActiveX convention asks the control to
        /// show its about dialog.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("RVTICKETLib._DRvTicketEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0206BAD6-7D81-4746-9F97-1537D17389C4")]
    public partial class RvTicketClass : _DRvTicket, RvTicket, _DRvTicketEvents_Event
    {
        /// <summary>
        /// Every extern member of this class is an InternalCall with no managed body. The runtime
        /// routes each call to the underlying COM object, and the DispId on each member repeats the
        /// one on _DRvTicket so both paths reach the same dispatch entry.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ContainerType(short nContainerType);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFormatString();
        
        /// <summary>
        /// Same VARIANT marshaling for sTktString as on the interface; the attributes on both
        /// declarations must stay identical.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ChangeFormat(short nTktFormat, short nColumns, short nRows, [MarshalAs(UnmanagedType.Struct)] object sTktString);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void IndicatorModel(short IndicatorModel);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool InsertPrintCodes([MarshalAs(UnmanagedType.Struct)] object sPrintCodes);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ShowCursor(short iShow);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetTicketGridColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetTicketBackColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetTicketFieldColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetTicketFieldTextColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetTicketTextColor([ComAliasName("stdole.OLE_COLOR")] uint nColor);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSelection();
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CopyToClipboard();
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CutToClipboard();
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void PasteFromClipboard();
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSavedFormat();
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void UndoClipboardAction();
        
        /// <summary>
        /// bEnable crosses the dispatch boundary as a boolean VARIANT.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void EnableClipboardKeys(bool bEnable);
        
        /// <summary>
        /// Uses the same standard about-box DispId as the interface member.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// The delegates are hidden from COM and exist only for managed handlers. Each signature
    /// mirrors its event method one to one, so the sink can pass arguments straight through.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DRvTicketEvents_CoordDisplayEventHandler(short nColumn, short nRow);

    /// <summary>
    /// Because sHeaderFmt is by reference, a multicast delegate passes the string from handler to
    /// handler. Each handler sees the value the previous one left, and the last value goes back to
    /// the control.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DRvTicketEvents_GetHeaderEventHandler(short iHeaderNbr, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sHeaderFmt);

    [ComVisible(false)]
    public delegate void _DRvTicketEvents_TicketTruncatedEventHandler(short nOverrun);

    [ComVisible(false)]
    public delegate void _DRvTicketEvents_SignalUpdateEventHandler();

    [ComVisible(false)]
    public delegate void _DRvTicketEvents_PrtCodeButtonPressEventHandler();

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DRvTicketEvents_SinkHelper : _DRvTicketEvents
    {
        /// <summary>
        /// The sink holds one delegate field per event; a null field means that event has no
        /// subscriber.
        /// </summary>
        public _DRvTicketEvents_CoordDisplayEventHandler m_CoordDisplayDelegate;
        
        public _DRvTicketEvents_GetHeaderEventHandler m_GetHeaderDelegate;
        
        public _DRvTicketEvents_TicketTruncatedEventHandler m_TicketTruncatedDelegate;
        
        public _DRvTicketEvents_SignalUpdateEventHandler m_SignalUpdateDelegate;
        
        public _DRvTicketEvents_PrtCodeButtonPressEventHandler m_PrtCodeButtonPressDelegate;
        
        /// <summary>
        /// Public int, set to zero by the constructor; nothing else in this class reads or writes
        /// it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The null check means a CoordDisplay call with no handler assigned is dropped silently
        /// rather than throwing.
        /// </summary>
        public void CoordDisplay(short nColumn, short nRow)
        {
            if ((this.m_CoordDisplayDelegate != null))
            {
                this.m_CoordDisplayDelegate(nColumn, nRow);
            }
        }
        
        /// <summary>
        /// When no handler is set, sHeaderFmt is left untouched, so the control receives back
        /// exactly the string it passed in.
        /// </summary>
        public void GetHeader(short iHeaderNbr, ref string sHeaderFmt)
        {
            if ((this.m_GetHeaderDelegate != null))
            {
                this.m_GetHeaderDelegate(iHeaderNbr, ref sHeaderFmt);
            }
        }
        
        /// <summary>
        /// Forwards nOverrun unchanged to the handler, if one is set.
        /// </summary>
        public void TicketTruncated(short nOverrun)
        {
            if ((this.m_TicketTruncatedDelegate != null))
            {
                this.m_TicketTruncatedDelegate(nOverrun);
            }
        }
        
        /// <summary>
        /// SignalUpdate carries no data, so the handler learns only that the event fired.
        /// </summary>
        public void SignalUpdate()
        {
            if ((this.m_SignalUpdateDelegate != null))
            {
                this.m_SignalUpdateDelegate();
            }
        }
        
        /// <summary>
        /// Like SignalUpdate, this is a data-free notification forwarded only when a delegate is
        /// present.
        /// </summary>
        public void PrtCodeButtonPress()
        {
            if ((this.m_PrtCodeButtonPressDelegate != null))
            {
                this.m_PrtCodeButtonPressDelegate();
            }
        }
        
        /// <summary>
        /// The internal constructor means only code in this assembly can create a sink.
        /// </summary>
        internal _DRvTicketEvents_SinkHelper()
        {
            // Every delegate field starts null and the cookie starts at zero, so a new sink
            // ignores every event until a handler is assigned.
            this.m_dwCookie = 0;
            this.m_CoordDisplayDelegate = null;
            this.m_GetHeaderDelegate = null;
            this.m_TicketTruncatedDelegate = null;
            this.m_SignalUpdateDelegate = null;
            this.m_PrtCodeButtonPressDelegate = null;
        }
    }
}
