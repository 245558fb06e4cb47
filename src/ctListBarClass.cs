/*
 * Binds the list-bar ActiveX coclass to managed code. Every member is extern, so each call is
 * dispatched to the COM object by its DispId. Lists are added, filled, edited and cleared through
 * methods keyed by short list and item numbers. Each indexed property pairs a get_ and a set_
 * accessor on one DispId, and events come from the source interface named in ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using StdType;

namespace CTLISTBARLib
{
	/// <summary>
	/// The source-interface list is a null-separated string ended by a double null, and here it
	/// holds one event interface.
	/// </summary>
	[ComSourceInterfaces("CTLISTBARLib._DctListBarEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed)]
	[Guid("6D5E3203-FEE5-11D0-943D-444553540000")]
	public class ctListBarClass : _DctListBar, ctListBar, _DctListBarEvents_Event
	{
		/// <summary>
		/// strCaption is marshalled as a BSTR, and the short result comes back from the control
		/// unchanged.
		/// </summary>
		[DispId(32)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern short AddList([MarshalAs(UnmanagedType.BStr)] string strCaption);

		/// <summary>
		/// picImage crosses as an IPictureDisp interface pointer, the standard OLE picture type,
		/// while strText goes as a BSTR.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern short AddListItem(short nIndex, [MarshalAs(UnmanagedType.BStr)] string strText, [MarshalAs(UnmanagedType.Interface)] [ComAliasName("StdType.IPictureDisp")] IPictureDisp picImage);

		[DispId(34)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void ClearLists();

		[DispId(35)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool DeleteList(short nList);

		[DispId(36)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern bool DeleteItem(short nList, short nItem);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern short InsertListItem(short nIndex, short nPosn, [MarshalAs(UnmanagedType.BStr)] string strText, [MarshalAs(UnmanagedType.Interface)] [ComAliasName("StdType.IPictureDisp")] IPictureDisp picPicture);

		/// <summary>
		/// Coordinates and state are 16-bit shorts, so no value outside -32768 to 32767 can be
		/// passed.
		/// </summary>
		[DispId(38)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern short DragOver(short nxPoint, short nyPoint, short nState);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern short DragDrop(short nxPoint, short nyPoint);

		[DispId(40)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void ReDraw();

		/// <summary>
		/// get_ItemPicture and set_ItemPicture share DispId 42 and together form one indexed
		/// property taking a list and an item number. SpecialName marks them as accessors rather
		/// than plain methods.
		/// </summary>
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: ComAliasName("StdType.IPictureDisp")]
		[SpecialName]
		public virtual extern IPictureDisp get_ItemPicture(short nList, short nItem);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_ItemPicture(short nList, short nItem, [MarshalAs(UnmanagedType.Interface)] [ComAliasName("StdType.IPictureDisp")] IPictureDisp p2);

		/// <summary>
		/// BarText follows the same getter/setter pattern on DispId 43. It is indexed by a single
		/// nIndex and carried as a BSTR.
		/// </summary>
		[DispId(43)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern string get_BarText(short nIndex);

		[DispId(43)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_BarText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string p1);

		/// <summary>
		/// ItemCargo on DispId 44 is a BSTR-valued property indexed by the same list and item
		/// numbers as ItemPicture.
		/// </summary>
		[DispId(44)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern string get_ItemCargo(short nList, short nItem);

		[DispId(44)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void set_ItemCargo(short nList, short nItem, [MarshalAs(UnmanagedType.BStr)] string p2);

		/// <summary>
		/// -552 is the standard DISPID_ABOUTBOX, which asks the control to show its about dialog.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		public virtual extern void AboutBox();

		/// <summary>
		/// The runtime serves these through the provider named on _DctListBarEvents_Event, so they
		/// have no body here.
		/// </summary>
		public virtual extern event _DctListBarEvents_ClickEventHandler Click;

		/// <summary>
		/// Each event here matches a delegate and a _DctListBarEvents method of the same name.
		/// </summary>
		public virtual extern event _DctListBarEvents_DblClickEventHandler DblClick;

		public virtual extern event _DctListBarEvents_MouseDownEventHandler MouseDown;

		public virtual extern event _DctListBarEvents_MouseMoveEventHandler MouseMove;

		public virtual extern event _DctListBarEvents_MouseUpEventHandler MouseUp;

		public virtual extern event _DctListBarEvents_CtrlErrorEventHandler CtrlError;

		public virtual extern event _DctListBarEvents_ListChangeEventHandler ListChange;

		public virtual extern event _DctListBarEvents_ItemClickEventHandler ItemClick;

		public virtual extern event _DctListBarEvents_DragItemEventHandler DragItem;

		public virtual extern event _DctListBarEvents_DropItemEventHandler DropItem;
	}
}
