/*
 * Connects a list-bar control to .NET. `_DctListBar` describes the control's methods and indexed
 * properties, which are reached through late-bound dispatch ids. The other two types carry the
 * control's events back to managed delegates. The event provider holds the control's
 * connection-point container and finds the events connection point on the first subscription. For
 * each handler added, it advises a new sink helper and stores it with its cookie. When the control
 * calls a helper, the helper invokes only the delegate it was given. Removing the last handler
 * releases the connection point, so the next add starts again through Init.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Threading;
using StdType;

namespace CTLISTBARLib
{
    /// <summary>
    /// Dispatch-only interface: each call is routed through IDispatch by the DispId on its member,
    /// so those ids, not member order or names, must agree with the control. List and item indexes
    /// are 16-bit shorts, so numbers above 32767 cannot be passed at all.
    /// </summary>
    [ComImport, Guid("6D5E3201-FEE5-11D0-943D-444553540000"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DctListBar
    {
        /// <summary>
        /// The caption goes across as a BSTR. The short result comes back from the control as is,
        /// with no checking on the managed side.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short AddList([MarshalAs(UnmanagedType.BStr)] string strCaption);
        /// <summary>
        /// nIndex picks the list that receives the item. The picture travels as an IPictureDisp
        /// interface pointer, so the control gets a COM reference to the picture object.
        /// </summary>
        [DispId(0x21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short AddListItem(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strText, [MarshalAs(UnmanagedType.Interface), ComAliasName("StdType.IPictureDisp")] StdType.IPictureDisp picImage);
        /// <summary>
        /// Takes no arguments and returns nothing, so nothing on the managed side reports how many
        /// lists were removed.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearLists();
        /// <summary>
        /// No range check is made here before the call; the bool result is whatever the control
        /// answers for nList.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DeleteList(short nList);
        /// <summary>
        /// Items are addressed by list number then item number. The same pair is used by the
        /// ItemPicture and ItemCargo accessors and by the ItemClick, DragItem and DropItem events.
        /// </summary>
        [DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DeleteItem(short nList, short nItem);
        /// <summary>
        /// Unlike AddListItem, nPosn gives the place of the new item inside list nIndex instead of
        /// leaving the control to append it.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short InsertListItem(short nIndex, short nPosn, [MarshalAs(UnmanagedType.BStr)] string strText, [ComAliasName("StdType.IPictureDisp"), MarshalAs(UnmanagedType.Interface)] StdType.IPictureDisp picPicture);
        /// <summary>
        /// Coordinates and state are shorts here, while the mouse events report x and y as ints.
        /// Values outside the 16-bit range therefore cannot be passed back through this method.
        /// </summary>
        [DispId(0x26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short DragOver(short nxPoint, short nyPoint, short nState);
        /// <summary>
        /// Takes the same short point pair as DragOver but no state argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        short DragDrop(short nxPoint, short nyPoint);
        /// <summary>
        /// DispId 40 is decimal, that is 0x28, and follows on from the hexadecimal ids of the
        /// members before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void ReDraw();
        /// <summary>
        /// Read half of an indexed property. get_ItemPicture and set_ItemPicture share DispId 0x2a,
        /// so dispatch tells them apart by the property-get or property-put call kind, not by id.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        [return: ComAliasName("StdType.IPictureDisp"), MarshalAs(UnmanagedType.Interface)]
        StdType.IPictureDisp get_ItemPicture(short nList, short nItem);
        /// <summary>
        /// The new picture p2 comes last, after the two index arguments, which is the order a
        /// property put passes them in.
        /// </summary>
        [DispId(0x2a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ItemPicture(short nList, short nItem, [ComAliasName("StdType.IPictureDisp"), MarshalAs(UnmanagedType.Interface)] StdType.IPictureDisp p2);
        /// <summary>
        /// BarText is indexed by one number only, unlike the item properties, which take a list and
        /// an item.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_BarText(short nIndex);
        /// <summary>
        /// Shares DispId 0x2b with get_BarText; p1 is the new caption and is marshaled as a BSTR.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_BarText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// Cargo is a string kept per item. Both accessors use DispId 0x2c and the same list and
        /// item pair.
        /// </summary>
        [DispId(0x2c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ItemCargo(short nList, short nItem);
        /// <summary>
        /// p2 is the value to store; it follows the two indexes as in set_ItemPicture.
        /// </summary>
        [DispId(0x2c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ItemCargo(short nList, short nItem, [MarshalAs(UnmanagedType.BStr)] string p2);
        /// <summary>
        /// Uses a negative dispatch id from the reserved range instead of the 0x20-based sequence
        /// the control's own members use.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Sink that the control calls through the events interface. The provider creates one helper
    /// per subscription, advises it on its own and then sets exactly one of its delegate fields.
    /// Each helper therefore maps to one handler and one cookie. ClassInterface None means COM
    /// callers see only the implemented events interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DctListBarEvents_SinkHelper : _DctListBarEvents
    {
        /// <summary>
        /// Public so the provider can assign and compare it. A handler added through add_Click
        /// lands here, and every other delegate field of that helper stays null.
        /// </summary>
        public _DctListBarEvents_ClickEventHandler m_ClickDelegate;
        public _DctListBarEvents_DblClickEventHandler m_DblClickDelegate;
        /// <summary>
        /// Mouse handlers receive button and shift as shorts and the coordinates as ints, passed
        /// through unchanged by the helper methods below.
        /// </summary>
        public _DctListBarEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DctListBarEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DctListBarEvents_MouseUpEventHandler m_MouseUpDelegate;
        /// <summary>
        /// Filled only by add_CtrlError; remove_CtrlError compares handlers against this field.
        /// </summary>
        public _DctListBarEvents_CtrlErrorEventHandler m_CtrlErrorDelegate;
        /// <summary>
        /// Filled only by add_ListChange; the handler receives the list number the control reports.
        /// </summary>
        public _DctListBarEvents_ListChangeEventHandler m_ListChangeDelegate;
        /// <summary>
        /// Filled only by add_ItemClick; ItemClick, DragItem and DropItem all pass a list and item
        /// pair.
        /// </summary>
        public _DctListBarEvents_ItemClickEventHandler m_ItemClickDelegate;
        public _DctListBarEvents_DragItemEventHandler m_DragItemDelegate;
        public _DctListBarEvents_DropItemEventHandler m_DropItemDelegate;


        /// <summary>
        /// Cookie that Advise returned for this helper. A remove_ method hands it back to Unadvise,
        /// so it must stay as Advise gave it. It is zero from the constructor until the add_ method
        /// stores the real value.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the control when it raises Click. It does nothing when this helper was created
        /// for another event, because its Click field is then null.
        /// </summary>
        public void Click()
        {
            // Copying the field to a local first means the null check and the call see the same
            // delegate, even if another thread changes the field in between.
            _DctListBarEvents_ClickEventHandler eventDelegate = this.m_ClickDelegate;
            if (eventDelegate != null)
            {
                eventDelegate();
            }
        }

        /// <summary>
        /// Same pattern as Click, reading only the DblClick field of this helper.
        /// </summary>
        public void DblClick()
        {
            _DctListBarEvents_DblClickEventHandler eventDelegate = this.m_DblClickDelegate;
            if (eventDelegate != null)
            {
                eventDelegate();
            }
        }

        /// <summary>
        /// Example: a press reported as Button 1, Shift 0 at (120, 45) reaches the handler as
        /// exactly those four values.
        /// </summary>
        public void MouseDown(short Button, short Shift, int x, int y)
        {
            _DctListBarEvents_MouseDownEventHandler eventDelegate = this.m_MouseDownDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(Button, Shift, x, y);
            }
        }

        /// <summary>
        /// Passes button, shift and position through unchanged to the MouseMove delegate, if this
        /// helper holds one.
        /// </summary>
        public void MouseMove(short Button, short Shift, int x, int y)
        {
            _DctListBarEvents_MouseMoveEventHandler eventDelegate = this.m_MouseMoveDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(Button, Shift, x, y);
            }
        }


        /// <summary>
        /// Same shape as MouseDown and MouseMove, but reads only the MouseUp field.
        /// </summary>
        public void MouseUp(short Button, short Shift, int x, int y)
        {
            _DctListBarEvents_MouseUpEventHandler eventDelegate = this.m_MouseUpDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(Button, Shift, x, y);
            }
        }

        /// <summary>
        /// Passes the control's error code and index on to the handler. This method raises
        /// nothing by itself.
        /// </summary>
        public void CtrlError(short nError, short nIndex)
        {
            // Local copy for the same reason as in Click: the checked delegate is the one that
            // gets called.
            _DctListBarEvents_CtrlErrorEventHandler eventDelegate = this.m_CtrlErrorDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(nError, nIndex);
            }
        }

        /// <summary>
        /// Forwards the list number from the control; a helper made for any other event ignores the
        /// call.
        /// </summary>
        public void ListChange(short nList)
        {
            _DctListBarEvents_ListChangeEventHandler eventDelegate = this.m_ListChangeDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(nList);
            }
        }

        /// <summary>
        /// Forwards the list and item pair only when this helper was subscribed for ItemClick.
        /// </summary>
        public void ItemClick(short nList, short nItem)
        {
            _DctListBarEvents_ItemClickEventHandler eventDelegate = this.m_ItemClickDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(nList, nItem);
            }
        }

        /// <summary>
        /// Calls the DragItem delegate with the list and item the control reports, or does nothing
        /// if the field is null.
        /// </summary>
        public void DragItem(short nList, short nItem)
        {
            _DctListBarEvents_DragItemEventHandler eventDelegate = this.m_DragItemDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(nList, nItem);
            }
        }

        /// <summary>
        /// Last of the event methods. It forwards list and item to the DropItem delegate when one
        /// is set.
        /// </summary>
        public void DropItem(short nList, short nItem)
        {
            _DctListBarEvents_DropItemEventHandler eventDelegate = this.m_DropItemDelegate;
            if (eventDelegate != null)
            {
                eventDelegate(nList, nItem);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates helpers. Every
        /// field starts at zero or null, so a new helper runs no handler until the provider assigns
        /// one.
        /// </summary>
        internal _DctListBarEvents_SinkHelper()
        {
            // Marks the helper as not yet advised; the real cookie arrives only after Advise
            // succeeds.
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_CtrlErrorDelegate = null;
            this.m_ListChangeDelegate = null;
            this.m_ItemClickDelegate = null;
            this.m_DragItemDelegate = null;
            this.m_DropItemDelegate = null;
        }
    }

    internal sealed partial class _DctListBarEvents_EventProvider : _DctListBarEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init needs it to look up the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null before the first add and again after the last remove. Each add_ method treats that
        /// null as the signal to run Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Holds one helper per successful add, in subscription order. Removal scans from index 0,
        /// so with duplicates the earliest matching helper goes first. It is set to null together
        /// with the connection point when the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Called only from an add_ method, under the lock, when no connection point is held. It
        /// replaces the helper list with a new empty one. That is only correct because the
        /// connection point is null only after the list has emptied, or before any add.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPointLocal = null;
            // Interface id of the control's event interface. It must match the outgoing interface
            // the control exposes, or FindConnectionPoint fails.
            Guid eventsGuid = typeof(_DctListBarEvents).GUID;
            // FindConnectionPoint reports failure as an exception. If it throws, m_ConnectionPoint
            // stays null and the list is not replaced, so the calling add_ fails without advising
            // anything.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPointLocal);
            this.m_ConnectionPoint = connectionPointLocal;
            // A fresh list for the new connection point. Any helpers from an earlier connection
            // were all removed before it was released.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Only stores the container; no COM call happens until the first handler is added. The
        /// cast throws InvalidCastException if container does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _DctListBarEvents_EventProvider(object container)
        {
            // The cast is the only check on container, so a wrong object fails here rather than at
            // the first subscription.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Subscribes one Click handler by advising a new helper. Adding the same handler twice
        /// advises two helpers, so the handler runs twice per click and needs two removals to stop.
        /// </summary>
        public void add_Click(_DctListBarEvents_ClickEventHandler handler)
        {
            // Locks on the provider itself, so adds and removes cannot interleave their changes to
            // the list and the connection point.
            Monitor.Enter(this);
            try
            {
                // Lazy setup: the first add, or the first add after everything was removed, looks
                // up the connection point.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws, the exception passes through the finally block and the helper
                // is dropped. The list is unchanged, and the connection point found by Init stays
                // held for the next add.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Assigned after Advise. An event the control raises in that gap reaches a helper
                // whose field is still null, and the helper skips it.
                helper.m_ClickDelegate = handler;
                // Stored only after a successful Advise, so every helper in the list has a valid
                // cookie for Unadvise.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // Released in finally, so a failed Init or Advise does not leave the provider
                // locked.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first helper whose Click delegate equals handler, drops it and unadvises it. A
        /// handler that was never added, or null, matches nothing, and the call has no effect.
        /// </summary>
        public void remove_Click(_DctListBarEvents_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Null before any add and after the last removal, so removing at those times does
                // nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read once before the loop. It still equals the list size at the moment of a
                    // match, because the loop ends right after the single removal.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Delegate equality compares target and method. A handler built again
                            // from the same instance method therefore matches the one stored at
                            // add time. The null test skips helpers made for other events.
                            if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt, so count <= 1 means the list
                                // is now empty. Example: with helpers for Click and MouseMove,
                                // count is 2, and removing the Click one keeps the connection
                                // point. Removing the MouseMove one next sees count 1 and releases
                                // it.
                                if (count <= 1)
                                {
                                    // Releases the runtime wrapper for the connection point.
                                    // Nulling both fields afterwards makes the next add run Init
                                    // and look the connection point up again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops after one match, so each call undoes exactly one add.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                // Released in finally, so an exception from Unadvise or the release still leaves
                // the provider unlocked.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Click, but the handler goes into the DblClick field. Click and
        /// DblClick subscriptions share the one connection point and list, each with its own helper
        /// and cookie.
        /// </summary>
        public void add_DblClick(_DctListBarEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only helpers whose DblClick field is set are candidates. Helpers made for other events
        /// have null there and are passed over before Equals is called.
        /// </summary>
        public void remove_DblClick(_DctListBarEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The list counts helpers for every event. Removing the last
                                // DblClick handler therefore keeps the connection point while any
                                // other handler is still advised.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Example: adding a MouseDown handler and then a MouseUp handler gives a list of two
        /// helpers with two cookies. Both are advised on the same connection point, which Init
        /// found once.
        /// </summary>
        public void add_MouseDown(_DctListBarEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Example: with helpers for Click, h and h again, removing h checks index 0 and skips it
        /// because its MouseDown field is null. It matches at index 1, removes that helper and
        /// stops, leaving Click and the second h advised.
        /// </summary>
        public void remove_MouseDown(_DctListBarEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Reached with count <= 1 only when the removed helper was the
                                // sole entry, whatever event it served.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each MouseMove subscription adds one more advised helper. Every helper the control calls
        /// for this event runs only if its own MouseMove field is set.
        /// </summary>
        public void add_MouseMove(_DctListBarEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matching and teardown follow remove_Click; only the MouseMove field is compared.
        /// </summary>
        public void remove_MouseMove(_DctListBarEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds a helper that reacts only to MouseUp; its other nine delegate fields stay null.
        /// </summary>
        public void add_MouseUp(_DctListBarEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the earliest helper holding an equal MouseUp handler and unadvises its cookie.
        /// </summary>
        public void remove_MouseUp(_DctListBarEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Handlers added here receive the error code and index exactly as the control reports
        /// them; the provider neither checks nor maps them.
        /// </summary>
        public void add_CtrlError(_DctListBarEvents_CtrlErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_CtrlErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same scan as the other remove_ methods, comparing only CtrlError fields. Unmatched
        /// handlers leave the list untouched.
        /// </summary>
        public void remove_CtrlError(_DctListBarEvents_CtrlErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_CtrlErrorDelegate != null) && helper.m_CtrlErrorDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ListChange handler with its own helper and cookie on the shared connection
        /// point.
        /// </summary>
        public void add_ListChange(_DctListBarEvents_ListChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ListChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// When this removes the only remaining helper of any kind, the connection point is
        /// released and both fields are cleared.
        /// </summary>
        public void remove_ListChange(_DctListBarEvents_ListChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ListChangeDelegate != null) && helper.m_ListChangeDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Adds an ItemClick handler. Like every add_ method, it runs Init first when no connection
        /// point is held.
        /// </summary>
        public void add_ItemClick(_DctListBarEvents_ItemClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ItemClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks only at ItemClick fields. A helper advised for DragItem with the same handler
        /// object is not removed here.
        /// </summary>
        public void remove_ItemClick(_DctListBarEvents_ItemClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ItemClickDelegate != null) && helper.m_ItemClickDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a DragItem handler. Adding it twice creates two helpers, both called per
        /// drag.
        /// </summary>
        public void add_DragItem(_DctListBarEvents_DragItemEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_DragItemDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one matching DragItem helper per call, the earliest in the list.
        /// </summary>
        public void remove_DragItem(_DctListBarEvents_DragItemEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_DragItemDelegate != null) && helper.m_DragItemDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Last add_ method. It follows the same lock, lazy Init, Advise, cookie and list steps as
        /// the others.
        /// </summary>
        public void add_DropItem(_DctListBarEvents_DropItemEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctListBarEvents_SinkHelper helper = new _DctListBarEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_DropItemDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Last remove_ method. It empties the connection only when its match was the sole helper
        /// left.
        /// </summary>
        public void remove_DropItem(_DctListBarEvents_DropItemEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DctListBarEvents_SinkHelper helper = (_DctListBarEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_DropItemDelegate != null) && helper.m_DropItemDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // After this the provider is back in its starting state, and
                                    // the next add of any event calls Init again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the finalizer body directly, then tells the garbage collector not to run it again.
        /// That cleanup therefore happens once, either here or at collection.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            // Must come after Finalize. Without it the collector would run the finalizer a second
            // time on an object already cleaned up.
            GC.SuppressFinalize(this);
        }
    }
}
