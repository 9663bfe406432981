using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WUApiLib;

namespace WUApiLib
{
	[ComImport]
	[TypeIdentifier]
	[Guid("6A92B07A-D821-4682-B423-5C805022CC4D")]
	[DefaultMember("Title")]
	public interface IUpdate
	{
		/// <summary>
		/// DispId 0 makes Title the default member, in line with DefaultMember.
		/// </summary>
		[DispId(0)]
		string Title
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
