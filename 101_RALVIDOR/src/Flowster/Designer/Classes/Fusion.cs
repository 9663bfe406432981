using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// The global assembly cache's enumeration API of fusion.dll (Windows only): CreateAssemblyEnum
    /// and the IAssemblyEnum / IAssemblyName COM interfaces with the methods the import dialog calls.
    /// </summary>
    public static class Fusion
    {
        [Flags]
        public enum ASM_CACHE_FLAGS
        {
            ASM_CACHE_ZAP = 0x1,
            ASM_CACHE_GAC = 0x2,
            ASM_CACHE_DOWNLOAD = 0x4
        }

        [ComImport, Guid("21B8916C-F28E-11D2-A473-00C04F8EF448"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IAssemblyEnum
        {
            [PreserveSig]
            int GetNextAssembly(IntPtr pvReserved, out IAssemblyName ppName, int dwFlags);

            [PreserveSig]
            int Reset();

            [PreserveSig]
            int Clone(out IAssemblyEnum ppEnum);
        }

        [ComImport, Guid("CD193BC0-B4BC-11D2-9833-00C04FC31D2E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IAssemblyName
        {
            [PreserveSig]
            int SetProperty(int PropertyId, IntPtr pvProperty, int cbProperty);

            [PreserveSig]
            int GetProperty(int PropertyId, IntPtr pvProperty, ref int pcbProperty);

            [PreserveSig]
            int Finalize();

            [PreserveSig]
            int GetDisplayName([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder szDisplayName, ref uint pccDisplayName, int dwDisplayFlags);
        }

        [DllImport("fusion.dll")]
        public static extern int CreateAssemblyEnum(out IAssemblyEnum ppEnum, IntPtr pUnkReserved, IAssemblyName pName, ASM_CACHE_FLAGS dwFlags, IntPtr pvReserved);
    }
}
