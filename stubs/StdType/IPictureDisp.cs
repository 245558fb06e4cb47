// Stand-in for OLE's standard picture interface from StdType, which can't be had here under this name.
using System.Runtime.InteropServices;

namespace StdType
{
	/// <summary>
	/// The list bar's interop only hands pictures on, so the interface needs no members.
	/// </summary>
	[ComImport]
	[Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPictureDisp
	{
	}
}
