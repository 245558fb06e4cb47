using System;
using CTLISTBARLib;
using StdType;
using Stubs;

namespace ListBarExample
{
	/// <summary>
	/// A picture to hand to the control; the interop only passes it on.
	/// </summary>
	internal class Picture : IPictureDisp
	{
	}

	internal static class Program
	{
		private static void Main()
		{
			ListBarControl control = new ListBarControl();
			ctListBarClass bar = control.Wrapper;
			_DctListBarEvents_Event events = control.Events;
			events.ItemClick += (list, item) => Console.WriteLine("ItemClick: list {0}, item {1}", list, item);
			events.ListChange += list => Console.WriteLine("ListChange: list {0}", list);
			events.DropItem += (list, item) => Console.WriteLine("DropItem: list {0}, item {1}", list, item);
			events.CtrlError += (error, index) => Console.WriteLine("CtrlError: error {0}, index {1}", error, index);

			short mail = bar.AddList("Mail");
			bar.AddListItem(mail, "Inbox", null);
			bar.AddListItem(mail, "Sent", new Picture());
			short tasks = bar.AddList("Tasks");
			bar.AddListItem(tasks, "Today", null);
			bar.AddListItem(tasks, "Later", null);
			bar.set_ItemCargo(tasks, 1, "due next week");
			Console.WriteLine("Sent has a picture: {0}", bar.get_ItemPicture(mail, 1) != null);
			Console.WriteLine("Cargo of Later: {0}", bar.get_ItemCargo(tasks, 1));

			// Rows are 20 pixels high: Mail at 0, Inbox at 20, Sent at 40, Tasks at 60.
			control.MouseDown(1, 0, 5, 45);
			control.MouseUp(1, 0, 5, 45);
			control.MouseDown(1, 0, 5, 65);
			control.MouseUp(1, 0, 5, 65);
			// Now Mail at 0, Tasks at 20, Today at 40, Later at 60: drag Today onto Later.
			control.MouseDown(1, 0, 5, 45);
			control.MouseMove(1, 0, 5, 55);
			bar.DragDrop(5, 65);
			bar.get_ItemCargo(7, 0);
			bar.ReDraw();
		}
	}
}
