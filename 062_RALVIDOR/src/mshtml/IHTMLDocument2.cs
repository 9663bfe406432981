/*
 * Declares a COM-imported dual interface, derived from IHTMLDocument, that reaches two document
 * properties by fixed dispatch IDs. One is a read-only body element and the other is a read-write
 * designMode string. Calls go straight to the COM object, with strings marshaled as BSTR.
 */
namespace mshtml
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        [DispId(0x3ec)]
        IHTMLElement body { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ec)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x3f6)]
        string designMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] set; }
    }
}
