using System.Runtime.InteropServices;

namespace CTLISTBARLib
{
	/// <summary>
	/// Not a COM interface: the attribute tells the runtime which provider serves these events, and
	/// the provider turns each subscription into a connection to _DctListBarEvents.
	/// </summary>
	[ComEventInterface(typeof(_DctListBarEvents), typeof(_DctListBarEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _DctListBarEvents_Event
	{
		event _DctListBarEvents_ClickEventHandler Click;

		event _DctListBarEvents_DblClickEventHandler DblClick;

		event _DctListBarEvents_MouseDownEventHandler MouseDown;

		event _DctListBarEvents_MouseMoveEventHandler MouseMove;

		event _DctListBarEvents_MouseUpEventHandler MouseUp;

		event _DctListBarEvents_CtrlErrorEventHandler CtrlError;

		event _DctListBarEvents_ListChangeEventHandler ListChange;

		event _DctListBarEvents_ItemClickEventHandler ItemClick;

		event _DctListBarEvents_DragItemEventHandler DragItem;

		event _DctListBarEvents_DropItemEventHandler DropItem;
	}
}
