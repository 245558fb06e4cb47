using System.Runtime.InteropServices;

namespace CTLISTBARLib
{
	/// <summary>
	/// The coclass interface shares the dispatch interface's Guid, so a query for it reaches the
	/// control's _DctListBar; new ctListBar() creates ctListBarClass.
	/// </summary>
	[ComImport]
	[Guid("6D5E3201-FEE5-11D0-943D-444553540000")]
	[CoClass(typeof(ctListBarClass))]
	public interface ctListBar : _DctListBar, _DctListBarEvents_Event
	{
	}
}
