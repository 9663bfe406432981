/*
 * Declares an empty COM-visible dual interface with a fixed GUID that IHTMLDocument2 extends.
 */
namespace mshtml
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("626FC520-A41E-11CF-A731-00A0C9082637"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IHTMLDocument
    {
    }
}
