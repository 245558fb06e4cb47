using System;
using System.Collections.Generic;
using System.IO;
using CTLISTBARLib;
using StdType;
using Stubs;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Every call goes through the ctListBarClass wrapper and every handler through the event
	/// provider, as a program hosting the control joins them.
	/// </summary>
	public class ListBarTests
	{
		/// <summary>
		/// Has no members; the tests only check that the same instance comes back.
		/// </summary>
		private class Picture : IPictureDisp
		{
		}

		private readonly ListBarControl control = new ListBarControl();
		private readonly List<string> calls = new List<string>();

		private ctListBarClass Bar => this.control.Wrapper;

		private _DctListBarEvents_Event Events => this.control.Events;

		/// <summary>
		/// Two lists; rows from y = 0: Mail, Inbox, Sent, Tasks.
		/// </summary>
		private void AddMailAndTasks()
		{
			this.Bar.AddList("Mail");
			this.Bar.AddListItem(0, "Inbox", null);
			this.Bar.AddListItem(0, "Sent", null);
			// AddList sets the current list only while it is -1, so Mail stays current and its
			// items are shown.
			this.Bar.AddList("Tasks");
		}

		private void Click(int y)
		{
			this.control.MouseDown(1, 0, 5, y);
			this.control.MouseUp(1, 0, 5, y);
		}

		[Fact]
		public void ListsAreAddedRenamedDeletedAndCleared()
		{
			Assert.Equal(0, this.Bar.AddList("Mail"));
			Assert.Equal(1, this.Bar.AddList("Tasks"));
			this.Bar.set_BarText(1, "Jobs");
			Assert.Equal("Jobs", this.Bar.get_BarText(1));
			// Deleting Mail shifts Tasks, now renamed Jobs, to index 0.
			Assert.True(this.Bar.DeleteList(0));
			Assert.Equal("Jobs", this.Bar.get_BarText(0));
			this.Bar.ClearLists();
			Assert.Equal(0, this.Bar.AddList("Mail"));
		}

		[Fact]
		public void ItemsAreAddedInsertedDeletedAndKeepCargoAndPicture()
		{
			Picture picture = new Picture();
			this.Bar.AddList("Mail");
			Assert.Equal(0, this.Bar.AddListItem(0, "Inbox", null));
			Assert.Equal(1, this.Bar.AddListItem(0, "Sent", picture));
			// Inserting at 1 pushes Sent to 2, which is where its picture is read. After Inbox is
			// deleted, Drafts and its cargo move to 0.
			Assert.Equal(1, this.Bar.InsertListItem(0, 1, "Drafts", null));
			this.Bar.set_ItemCargo(0, 1, "drafts");
			Assert.Equal("drafts", this.Bar.get_ItemCargo(0, 1));
			Assert.Same(picture, this.Bar.get_ItemPicture(0, 2));
			Assert.True(this.Bar.DeleteItem(0, 0));
			Assert.Equal("drafts", this.Bar.get_ItemCargo(0, 0));
			this.Bar.set_ItemPicture(0, 0, picture);
			Assert.Same(picture, this.Bar.get_ItemPicture(0, 0));
		}

		[Fact]
		public void ADraggedItemIsDroppedOnTheItemUnderThePoint()
		{
			this.AddMailAndTasks();
			this.Bar.AddListItem(0, "Drafts", null);
			this.Bar.set_ItemCargo(0, 0, "inbox");
			this.Events.DragItem += (list, item) => this.calls.Add($"DragItem {list} {item}");
			this.Events.DropItem += (list, item) => this.calls.Add($"DropItem {list} {item}");
			// The rows are Mail 0, Inbox 20, Sent 40, Drafts 60 and Tasks 80, so y 25 gives row 1,
			// which is Inbox, item 0.
			this.control.MouseDown(1, 0, 5, 25);
			// The first move with the button down starts the drag. The second finds dragged
			// already set and starts nothing.
			this.control.MouseMove(1, 0, 5, 35);
			this.control.MouseMove(1, 0, 5, 55);
			// y 65 is row 3, which is Drafts, item 2. y 5 is the Mail caption, item -1.
			Assert.Equal(2, this.Bar.DragOver(5, 65, 0));
			Assert.Equal(-1, this.Bar.DragOver(5, 5, 0));
			// Inbox is removed before the insert, which leaves Sent and Drafts. Inserting at 2
			// therefore puts Inbox last.
			Assert.Equal(2, this.Bar.DragDrop(5, 65));
			Assert.Equal("inbox", this.Bar.get_ItemCargo(0, 2));
			Assert.Equal(new[] { "DragItem 0 0", "DropItem 0 2" }, this.calls);
		}

		[Fact]
		public void ReDrawPaintsTheRowsAndAboutBoxNamesTheControl()
		{
			this.AddMailAndTasks();
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				this.Bar.ReDraw();
				this.Bar.AboutBox();
			}
			finally
			{
				Console.SetOut(console);
			}
			string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(new[] { "Mail", "  Inbox", "  Sent", "Tasks" }, new ArraySegment<string>(lines, 0, 4));
			// The four rows plus the AboutBox line make five lines.
			Assert.Equal(5, lines.Length);
		}

		[Fact]
		public void EveryEventReachesItsHandler()
		{
			this.AddMailAndTasks();
			this.Events.Click += () => this.calls.Add("Click");
			this.Events.DblClick += () => this.calls.Add("DblClick");
			this.Events.MouseDown += (button, shift, x, y) => this.calls.Add($"MouseDown {button} {shift} {x} {y}");
			this.Events.MouseMove += (button, shift, x, y) => this.calls.Add($"MouseMove {button} {shift} {x} {y}");
			this.Events.MouseUp += (button, shift, x, y) => this.calls.Add($"MouseUp {button} {shift} {x} {y}");
			this.Events.CtrlError += (error, index) => this.calls.Add($"CtrlError {error} {index}");
			this.Events.ListChange += list => this.calls.Add($"ListChange {list}");
			this.Events.ItemClick += (list, item) => this.calls.Add($"ItemClick {list} {item}");
			this.Events.DragItem += (list, item) => this.calls.Add($"DragItem {list} {item}");
			this.Events.DropItem += (list, item) => this.calls.Add($"DropItem {list} {item}");
			// y 45 gives row 2, which is Sent, item 1. The move starts a drag, and the up at 47 is
			// still on row 2, so it counts as a click.
			this.control.MouseDown(1, 4, 5, 45);
			this.control.MouseMove(1, 4, 6, 46);
			this.control.MouseUp(1, 4, 7, 47);
			this.control.DoubleClick(5, 45);
			// MouseUp does not clear dragged, so this drop at y 25, on Inbox, moves Sent to item
			// 0.
			this.Bar.DragDrop(5, 25);
			// y 65 is the Tasks caption, which is not current, so the click raises ListChange 1.
			this.Click(65);
			// Mail has two items, so index 5 raises CtrlError 9 5.
			this.Bar.DeleteItem(0, 5);
			Assert.Equal(new[]
			{
				"MouseDown 1 4 5 45", "MouseMove 1 4 6 46", "DragItem 0 1",
				"MouseUp 1 4 7 47", "Click", "ItemClick 0 1", "DblClick", "DropItem 0 0",
				"MouseDown 1 0 5 65", "MouseUp 1 0 5 65", "Click", "ListChange 1", "CtrlError 9 5",
			}, this.calls);
		}

		[Fact]
		public void BadIndexesRaiseCtrlErrorAndReturnNothing()
		{
			this.Bar.AddList("Mail");
			this.Events.CtrlError += (error, index) => this.calls.Add($"CtrlError {error} {index}");
			// List 3 does not exist. List 0 exists but is empty, so item 0 fails the item check
			// once per call, and -1 falls back to an empty string.
			Assert.Equal(-1, this.Bar.AddListItem(3, "Inbox", null));
			Assert.False(this.Bar.DeleteItem(0, 0));
			Assert.Null(this.Bar.get_ItemPicture(0, 0));
			Assert.Equal("", this.Bar.get_BarText(-1));
			Assert.Equal(new[] { "CtrlError 9 3", "CtrlError 9 0", "CtrlError 9 0", "CtrlError 9 -1" }, this.calls);
		}

		[Fact]
		public void RemovedHandlersGetNothingAndTheLastRemovalReconnectsOnTheNextAdd()
		{
			this.AddMailAndTasks();
			_DctListBarEvents_ClickEventHandler first = () => this.calls.Add("first");
			_DctListBarEvents_ClickEventHandler second = () => this.calls.Add("second");
			this.Events.Click += first;
			this.Events.Click += second;
			// Adding first twice and removing second means the test expects first to run twice for
			// each click.
			this.Events.Click += first;
			this.Events.Click -= second;
			this.Click(5);
			Assert.Equal(new[] { "first", "first" }, this.calls);
			// These are three removals after two adds. The click that follows logs nothing, and
			// the next add must connect again.
			this.Events.Click -= first;
			this.Events.Click -= first;
			this.Events.Click -= first;
			this.Click(5);
			this.Events.Click += second;
			this.Click(5);
			Assert.Equal(new[] { "first", "first", "second" }, this.calls);
		}

		[Fact]
		public void DisposingTheProviderUnadvisesEveryHandler()
		{
			this.AddMailAndTasks();
			this.Events.Click += () => this.calls.Add("Click");
			this.Events.ItemClick += (list, item) => this.calls.Add($"ItemClick {list} {item}");
			((IDisposable)this.Events).Dispose();
			// y 25 is Inbox, which would raise Click and ItemClick, but Dispose has unadvised both
			// handlers.
			this.Click(25);
			Assert.Empty(this.calls);
			// An add after Dispose connects again, and only the new handler runs.
			this.Events.Click += () => this.calls.Add("again");
			this.Click(25);
			Assert.Equal(new[] { "again" }, this.calls);
		}
	}
}
