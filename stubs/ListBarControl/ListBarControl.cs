// Stand-in for the list bar ActiveX control, which can't be had here: it keeps its lists in
// memory, takes mouse input from its caller in place of a mouse, and raises the control's events.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using CTLISTBARLib;
using StdType;

namespace Stubs
{
	public class ListBarControl : _DctListBar, IConnectionPointContainer
	{
		/// <summary>
		/// The error number CtrlError reports for a list or item index out of range.
		/// </summary>
		private const short SubscriptOutOfRange = 9;
		private const int RowHeight = 20;

		private sealed class BarItem
		{
			public string Text;
			public IPictureDisp Picture;
			public string Cargo = "";
		}

		private sealed class BarList
		{
			public string Caption;
			public List<BarItem> Items = new List<BarItem>();
		}

		private readonly List<BarList> lists = new List<BarList>();
		private readonly ListBarConnectionPoint point = new ListBarConnectionPoint();
		/// <summary>
		/// The list whose items are shown under its caption; -1 while the bar has no list.
		/// </summary>
		private int current = -1;
		/// <summary>
		/// The row a button went down on, null while no button is down.
		/// </summary>
		private (short List, short Item)? down;
		private BarItem dragged;
		private BarList draggedFrom;

		/// <summary>
		/// The ctListBarClass that new ctListBarClass() gives on Windows: its calls reach this
		/// control through COM interop.
		/// </summary>
		public ctListBarClass Wrapper { get; }

		/// <summary>
		/// The provider the runtime builds for ctListBarClass's events on Windows, made the same way.
		/// </summary>
		public _DctListBarEvents_Event Events { get; }

		public ListBarControl()
		{
			this.Wrapper = (ctListBarClass)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(this), typeof(ctListBarClass));
			Type provider = typeof(_DctListBarEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
			this.Events = (_DctListBarEvents_Event)Activator.CreateInstance(provider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
		}

		public short AddList(string strCaption)
		{
			this.lists.Add(new BarList { Caption = strCaption });
			if (this.current < 0)
			{
				this.current = 0;
			}
			return (short)(this.lists.Count - 1);
		}

		public short AddListItem(short nIndex, string strText, IPictureDisp picImage)
		{
			BarList list = this.ListAt(nIndex);
			return list == null ? (short)-1 : this.InsertListItem(nIndex, (short)list.Items.Count, strText, picImage);
		}

		public short InsertListItem(short nIndex, short nPosn, string strText, IPictureDisp picPicture)
		{
			BarList list = this.ListAt(nIndex);
			if (list == null || !this.InRange(nPosn, list.Items.Count + 1))
			{
				return -1;
			}
			list.Items.Insert(nPosn, new BarItem { Text = strText, Picture = picPicture });
			return nPosn;
		}

		public void ClearLists()
		{
			this.lists.Clear();
			this.current = -1;
		}

		/// <summary>
		/// The current list stays current when a list before it goes; when it goes itself, the
		/// list that takes its place, or else the one before, becomes current.
		/// </summary>
		public bool DeleteList(short nList)
		{
			if (this.ListAt(nList) == null)
			{
				return false;
			}
			this.lists.RemoveAt(nList);
			if (this.current > nList || this.current == this.lists.Count)
			{
				this.current--;
			}
			return true;
		}

		public bool DeleteItem(short nList, short nItem)
		{
			if (this.ItemAt(nList, nItem) == null)
			{
				return false;
			}
			this.lists[nList].Items.RemoveAt(nItem);
			return true;
		}

		public IPictureDisp get_ItemPicture(short nList, short nItem)
		{
			return this.ItemAt(nList, nItem)?.Picture;
		}

		public void set_ItemPicture(short nList, short nItem, IPictureDisp p2)
		{
			BarItem item = this.ItemAt(nList, nItem);
			if (item != null)
			{
				item.Picture = p2;
			}
		}

		public string get_BarText(short nIndex)
		{
			return this.ListAt(nIndex)?.Caption ?? "";
		}

		public void set_BarText(short nIndex, string p1)
		{
			BarList list = this.ListAt(nIndex);
			if (list != null)
			{
				list.Caption = p1;
			}
		}

		public string get_ItemCargo(short nList, short nItem)
		{
			return this.ItemAt(nList, nItem)?.Cargo ?? "";
		}

		public void set_ItemCargo(short nList, short nItem, string p2)
		{
			BarItem item = this.ItemAt(nList, nItem);
			if (item != null)
			{
				item.Cargo = p2;
			}
		}

		/// <summary>
		/// nState is not needed to find the item under the point.
		/// </summary>
		public short DragOver(short nxPoint, short nyPoint, short nState)
		{
			(short List, short Item) at = this.HitTest(nyPoint);
			return at.List == this.current ? at.Item : (short)-1;
		}

		public short DragDrop(short nxPoint, short nyPoint)
		{
			short target = this.DragOver(nxPoint, nyPoint, 0);
			if (this.dragged == null || target < 0)
			{
				return -1;
			}
			this.draggedFrom.Items.Remove(this.dragged);
			this.lists[this.current].Items.Insert(target, this.dragged);
			this.dragged = null;
			this.point.Raise(sink => sink.DropItem((short)this.current, target));
			return target;
		}

		/// <summary>
		/// Writing the rows out is this stand-in's painting.
		/// </summary>
		public void ReDraw()
		{
			foreach ((short List, short Item) row in this.Rows())
			{
				Console.WriteLine(row.Item < 0 ? this.lists[row.List].Caption : "  " + this.lists[row.List].Items[row.Item].Text);
			}
		}

		public void AboutBox()
		{
			Console.WriteLine("List bar stand-in: an in-memory replacement for the list bar ActiveX control");
		}

		public void MouseDown(short button, short shift, int x, int y)
		{
			this.point.Raise(sink => sink.MouseDown(button, shift, x, y));
			this.down = this.HitTest(y);
			this.dragged = null;
		}

		/// <summary>
		/// Dragging starts once a button is down that went down on an item.
		/// </summary>
		public void MouseMove(short button, short shift, int x, int y)
		{
			this.point.Raise(sink => sink.MouseMove(button, shift, x, y));
			if (button != 0 && this.down?.Item >= 0 && this.dragged == null)
			{
				(short List, short Item) at = this.down.Value;
				this.draggedFrom = this.lists[at.List];
				this.dragged = this.draggedFrom.Items[at.Item];
				this.point.Raise(sink => sink.DragItem(at.List, at.Item));
			}
		}

		/// <summary>
		/// A click is a button going down and up on one row.
		/// </summary>
		public void MouseUp(short button, short shift, int x, int y)
		{
			this.point.Raise(sink => sink.MouseUp(button, shift, x, y));
			(short List, short Item) at = this.HitTest(y);
			if (this.down == at)
			{
				this.point.Raise(sink => sink.Click());
				if (at.Item >= 0)
				{
					this.point.Raise(sink => sink.ItemClick(at.List, at.Item));
				}
				else if (at.List >= 0 && at.List != this.current)
				{
					this.current = at.List;
					this.point.Raise(sink => sink.ListChange(at.List));
				}
			}
			this.down = null;
		}

		public void DoubleClick(int x, int y)
		{
			this.point.Raise(sink => sink.DblClick());
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Hands the connection point out as a COM object, as a COM server would, so that the
		/// provider can release it with Marshal.ReleaseComObject.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(_DctListBarEvents).GUID)
			{
				throw new COMException("The list bar has no connection point for that interface.", unchecked((int)0x80040200));
			}
			ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(this.point), typeof(ConnectionPointObject));
		}

		/// <summary>
		/// The rows from the top: each list's caption (item -1), with the current list's items
		/// right under it.
		/// </summary>
		private List<(short List, short Item)> Rows()
		{
			List<(short List, short Item)> rows = new List<(short List, short Item)>();
			for (short list = 0; list < this.lists.Count; list++)
			{
				rows.Add((list, -1));
				for (short item = 0; list == this.current && item < this.lists[list].Items.Count; item++)
				{
					rows.Add((list, item));
				}
			}
			return rows;
		}

		/// <summary>
		/// Only y counts, since the rows span the bar; below the last row is (-1, -1).
		/// </summary>
		private (short List, short Item) HitTest(int y)
		{
			List<(short List, short Item)> rows = this.Rows();
			return y >= 0 && y / RowHeight < rows.Count ? rows[y / RowHeight] : ((short)-1, (short)-1);
		}

		/// <summary>
		/// An index out of range is reported by CtrlError, as the control does, since no exception
		/// may cross COM.
		/// </summary>
		private bool InRange(short index, int count)
		{
			if (index >= 0 && index < count)
			{
				return true;
			}
			this.point.Raise(sink => sink.CtrlError(SubscriptOutOfRange, index));
			return false;
		}

		private BarList ListAt(short nList)
		{
			return this.InRange(nList, this.lists.Count) ? this.lists[nList] : null;
		}

		private BarItem ItemAt(short nList, short nItem)
		{
			BarList list = this.ListAt(nList);
			return list != null && this.InRange(nItem, list.Items.Count) ? list.Items[nItem] : null;
		}
	}
}
