// Stand-in for the list bar ActiveX control, which can't be had here: the connection point through
// which it raises _DctListBarEvents on every advised sink.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using CTLISTBARLib;

namespace Stubs
{
	public class ListBarConnectionPoint : IConnectionPoint
	{
		/// <summary>
		/// Cookies only grow, so the sorted order is the order of Advise, which is the order sinks
		/// are called in.
		/// </summary>
		private readonly SortedDictionary<int, _DctListBarEvents> sinks = new SortedDictionary<int, _DctListBarEvents>();
		private int lastCookie;

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++this.lastCookie;
			this.sinks.Add(pdwCookie, (_DctListBarEvents)pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			this.sinks.Remove(dwCookie);
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = typeof(_DctListBarEvents).GUID;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			throw new NotImplementedException();
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Works on a copy, so a handler that removes itself does not break the loop.
		/// </summary>
		internal void Raise(Action<_DctListBarEvents> call)
		{
			foreach (_DctListBarEvents sink in new List<_DctListBarEvents>(this.sinks.Values))
			{
				call(sink);
			}
		}
	}

	/// <summary>
	/// The class of the COM object that FindConnectionPoint hands out; it has no members, since
	/// its callers cast it to IConnectionPoint.
	/// </summary>
	[ComImport]
	[Guid("32BD2808-FD71-4EAC-915D-6963D1F25D6A")]
	internal class ConnectionPointObject
	{
	}
}
