using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WUApiLib;

namespace WUApiLib
{
	/// <summary>
	/// TypeIdentifier matches this local interface to the COM type by its Guid, so only the members
	/// declared here can be called.
	/// </summary>
	[ComImport]
	[Guid("8F45ABF1-F9AE-4B95-A933-F0F66E5056EA")]
	[TypeIdentifier]
	public interface IUpdateSearcher
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743820)]
		ISearchResult Search([In] [MarshalAs(UnmanagedType.BStr)] string criteria);

		/// <summary>
		/// The getter and setter share the DispId of the COM property.
		/// </summary>
		[DispId(1610743821)]
		bool Online
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743821)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(1610743821)]
			[param: In]
			set;
		}
	}
}
