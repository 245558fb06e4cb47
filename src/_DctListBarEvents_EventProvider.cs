/*
 * Subscriptions made through the _DctListBarEvents_Event interface are passed to the provider's
 * add and remove methods, and Finalize takes the connection down. The explicit event
 * implementations keep no state of their own. The state they share is the connection point and the
 * list of sink helpers. Each helper keeps the cookie its Advise returned. Finalize holds the
 * monitor on the provider while it unadvises those cookies, releases the connection point and
 * drops both references.
 */
using System.Runtime.InteropServices;
using System.Threading;

namespace CTLISTBARLib
{
    internal sealed partial class _DctListBarEvents_EventProvider
    {
        /// <summary>
        /// C# takes no plain methods as an interface's events, so each event hands on to the add
        /// and remove methods that do the work.
        /// </summary>
        event _DctListBarEvents_ClickEventHandler _DctListBarEvents_Event.Click
        {
            add { this.add_Click(value); }
            remove { this.remove_Click(value); }
        }

        event _DctListBarEvents_DblClickEventHandler _DctListBarEvents_Event.DblClick
        {
            add { this.add_DblClick(value); }
            remove { this.remove_DblClick(value); }
        }

        event _DctListBarEvents_MouseDownEventHandler _DctListBarEvents_Event.MouseDown
        {
            add { this.add_MouseDown(value); }
            remove { this.remove_MouseDown(value); }
        }

        event _DctListBarEvents_MouseMoveEventHandler _DctListBarEvents_Event.MouseMove
        {
            add { this.add_MouseMove(value); }
            remove { this.remove_MouseMove(value); }
        }

        event _DctListBarEvents_MouseUpEventHandler _DctListBarEvents_Event.MouseUp
        {
            add { this.add_MouseUp(value); }
            remove { this.remove_MouseUp(value); }
        }

        event _DctListBarEvents_CtrlErrorEventHandler _DctListBarEvents_Event.CtrlError
        {
            add { this.add_CtrlError(value); }
            remove { this.remove_CtrlError(value); }
        }

        event _DctListBarEvents_ListChangeEventHandler _DctListBarEvents_Event.ListChange
        {
            add { this.add_ListChange(value); }
            remove { this.remove_ListChange(value); }
        }

        event _DctListBarEvents_ItemClickEventHandler _DctListBarEvents_Event.ItemClick
        {
            add { this.add_ItemClick(value); }
            remove { this.remove_ItemClick(value); }
        }

        event _DctListBarEvents_DragItemEventHandler _DctListBarEvents_Event.DragItem
        {
            add { this.add_DragItem(value); }
            remove { this.remove_DragItem(value); }
        }

        event _DctListBarEvents_DropItemEventHandler _DctListBarEvents_Event.DropItem
        {
            add { this.add_DropItem(value); }
            remove { this.remove_DropItem(value); }
        }

        /// <summary>
        /// Dispose calls it to tear every connection down, as the last remove does, under the same
        /// lock as the add and remove methods; a later add connects again.
        /// </summary>
        public void Finalize()
        {
            // Enter comes before the try, so the finally block calls Exit only after the lock is
            // held.
            Monitor.Enter(this);
            try
            {
                // A null connection point means nothing is connected, so a second call, or a call
                // before any add, does nothing.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DctListBarEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // FindConnectionPoint hands the point out as a COM object, so ReleaseComObject
                    // applies to it.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // Clearing both fields returns the provider to its never-connected state,
                    // which lets a later add connect again, as the dispose test checks.
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
