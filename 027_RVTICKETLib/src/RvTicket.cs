/*
 * Declares the COM-side types of the RvTicket control. RvTicket joins the method interface
 * _DRvTicket with the event interface, and its CoClass attribute makes `new RvTicket()` create an
 * RvTicketClass. _DRvTicketEvents_Event lists the add/remove accessor pairs that hook handlers to
 * the control's events. RvTicketClass declares those same accessors as extern members with no
 * managed body.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RVTICKETLib
{
    /// <summary>
    /// The coclass interface of the RvTicket control: its methods and its events together.
    /// </summary>
    [ComImport]
    [Guid("5DE847BA-13C2-4AA7-A19A-942C5FDDDDFF")]
    [CoClass(typeof(RvTicketClass))]
    public interface RvTicket : _DRvTicket, _DRvTicketEvents_Event
    {
    }

    /// <summary>
    /// The event side of the control: one add/remove pair per event of _DRvTicketEvents, which
    /// _DRvTicketEvents_EventProvider implements over the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(_DRvTicketEvents), typeof(_DRvTicketEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DRvTicketEvents_Event
    {
        /// <summary>
        /// These delegate names resolve inside RVTICKETLib, not to the same-named handler types in
        /// AxRVTICKETLib, because this file imports only the runtime namespaces.
        /// </summary>
        void add_CoordDisplay(_DRvTicketEvents_CoordDisplayEventHandler handler);
        void remove_CoordDisplay(_DRvTicketEvents_CoordDisplayEventHandler handler);
        void add_GetHeader(_DRvTicketEvents_GetHeaderEventHandler handler);
        void remove_GetHeader(_DRvTicketEvents_GetHeaderEventHandler handler);
        void add_TicketTruncated(_DRvTicketEvents_TicketTruncatedEventHandler handler);
        void remove_TicketTruncated(_DRvTicketEvents_TicketTruncatedEventHandler handler);
        /// <summary>
        /// Unlike AxRvTicket, which uses plain EventHandler for SignalUpdate and
        /// PrtCodeButtonPress, these two events have their own handler delegate types.
        /// </summary>
        void add_SignalUpdate(_DRvTicketEvents_SignalUpdateEventHandler handler);
        void remove_SignalUpdate(_DRvTicketEvents_SignalUpdateEventHandler handler);
        void add_PrtCodeButtonPress(_DRvTicketEvents_PrtCodeButtonPressEventHandler handler);
        void remove_PrtCodeButtonPress(_DRvTicketEvents_PrtCodeButtonPressEventHandler handler);
    }

    /// <summary>
    /// The event accessors of the COM class; like its other members they are extern, so the
    /// runtime routes them to the control's connection point.
    /// </summary>
    public partial class RvTicketClass
    {
        /// <summary>
        /// The accessors are extern and have no managed body, so their behaviour comes entirely
        /// from the runtime and the COM object. An add must be matched by a remove with the same
        /// delegate instance to detach the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_CoordDisplay(_DRvTicketEvents_CoordDisplayEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_CoordDisplay(_DRvTicketEvents_CoordDisplayEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetHeader(_DRvTicketEvents_GetHeaderEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetHeader(_DRvTicketEvents_GetHeaderEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_TicketTruncated(_DRvTicketEvents_TicketTruncatedEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_TicketTruncated(_DRvTicketEvents_TicketTruncatedEventHandler handler);
        /// <summary>
        /// The names and order follow the interface above, one add/remove pair per event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_SignalUpdate(_DRvTicketEvents_SignalUpdateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SignalUpdate(_DRvTicketEvents_SignalUpdateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_PrtCodeButtonPress(_DRvTicketEvents_PrtCodeButtonPressEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_PrtCodeButtonPress(_DRvTicketEvents_PrtCodeButtonPressEventHandler handler);
    }
}
