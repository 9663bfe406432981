using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WUApiLib;

namespace WUApiLib
{
	/// <summary>
	/// Declares only Updates, which is returned as a COM interface pointer.
	/// </summary>
	[ComImport]
	[Guid("D40CFF62-E08C-4498-941A-01E25F0FD33C")]
	[TypeIdentifier]
	public interface ISearchResult
	{
		[DispId(1610743811)]
		UpdateCollection Updates
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743811)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
