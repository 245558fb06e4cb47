/*
 * Declares the managed side of the list-bar control's COM event source. _DctListBarEvents is the
 * IDispatch interface the control calls back on, and each delegate mirrors one of its methods
 * parameter for parameter so .NET code can subscribe handlers. Stock events use the standard OLE
 * DISPIDs, while the control's own events are numbered 1 to 5.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CTLISTBARLib
{
	/// <summary>
	/// ComVisible(false) keeps these handler delegates out of what COM sees, so they exist only for
	/// managed subscribers.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DctListBarEvents_ClickEventHandler();

	[ComVisible(false)]
	public delegate void _DctListBarEvents_DblClickEventHandler();

	/// <summary>
	/// x and y carry the ComAliasName of the OLE pixel-position types, so they are pixel
	/// coordinates. Button and Shift are 16-bit values in the stock mouse-event form.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DctListBarEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);

	[ComVisible(false)]
	public delegate void _DctListBarEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);

	[ComVisible(false)]
	public delegate void _DctListBarEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);

	/// <summary>
	/// nError and nIndex arrive as raw 16-bit values, and their meaning is set by the control.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DctListBarEvents_CtrlErrorEventHandler(short nError, short nIndex);

	[ComVisible(false)]
	public delegate void _DctListBarEvents_ListChangeEventHandler(short nList);

	[ComVisible(false)]
	public delegate void _DctListBarEvents_ItemClickEventHandler(short nList, short nItem);

	[ComVisible(false)]
	public delegate void _DctListBarEvents_DragItemEventHandler(short nList, short nItem);

	[ComVisible(false)]
	public delegate void _DctListBarEvents_DropItemEventHandler(short nList, short nItem);

	/// <summary>
	/// Dispatch-only interface: calls reach handlers by DISPID through IDispatch::Invoke, so each
	/// DispId must match the control's type library, whatever order the methods are declared in.
	/// </summary>
	[ComImport]
	[Guid("6D5E3202-FEE5-11D0-943D-444553540000")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DctListBarEvents
	{
		/// <summary>
		/// -600 is the standard DISPID for the stock Click event. The -601, -605, -606 and -607
		/// below are the stock DblClick, MouseDown, MouseMove and MouseUp IDs.
		/// </summary>
		[DispId(-600)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Click();

		[DispId(-601)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DblClick();

		[DispId(-605)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseDown(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);

		[DispId(-606)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseMove(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);

		[DispId(-607)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseUp(short Button, short Shift, [ComAliasName("StdType.OLE_XPOS_PIXELS")] int x, [ComAliasName("StdType.OLE_YPOS_PIXELS")] int y);

		/// <summary>
		/// The control's own events start at DISPID 1, and the list and item numbers in the events
		/// after it are 16-bit shorts.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CtrlError(short nError, short nIndex);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ListChange(short nList);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ItemClick(short nList, short nItem);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DragItem(short nList, short nItem);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DropItem(short nList, short nItem);
	}
}
