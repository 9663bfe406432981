/*
 * Wraps the Windows networking API so that a UNC share can be used under explicit credentials for
 * the lifetime of a using block. The constructor builds a NETRESOURCE record for a disk share,
 * composes a domain-qualified user name and connects, throwing on any nonzero result; Dispose
 * cancels the connection by the same name. The enums supply the numeric values that the native
 * record expects.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.PythonScript.Classes
{
    using System;
    using System.ComponentModel;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Security.Principal;

    /// <summary>
    /// A connection to a network share (\\computer\share) under the given credentials, held
    /// until Dispose (WNetAddConnection2 / WNetCancelConnection2). Files on the share are then
    /// reachable by their UNC paths.
    /// </summary>
    public class NetworkConnection : IDisposable
    {
        /// <summary>
        /// Kept so that Dispose cancels exactly the name that was connected.
        /// </summary>
        private readonly string networkName;

        public NetworkConnection(string networkName, NetworkCredential credentials)
        {
            this.networkName = networkName;

            var netResource = new NetResource
            {
                Scope = ResourceScope.GlobalNetwork,
                ResourceType = ResourceType.Disk,
                DisplayType = ResourceDisplaytype.Share,
                RemoteName = networkName
            };

            // For example, domain 'srv01' and user 'admin' give 'srv01\admin'; without a domain
            // the bare user name is passed.
            var userName = string.IsNullOrEmpty(credentials.Domain)
                ? credentials.UserName
                : credentials.Domain + @"\" + credentials.UserName;

            // Flags 0 makes the connection temporary, and LocalName stays null, so no drive letter
            // is mapped.
            var result = WNetAddConnection2(netResource, credentials.Password, userName, 0);
            if (result != 0)
            {
                throw new Win32Exception(result, "Error connecting to remote share " + networkName);
            }
        }

        public void Dispose()
        {
            // With force set to true the connection is dropped even with open files; the returned
            // status is not checked.
            WNetCancelConnection2(networkName, 0, true);
        }

        [DllImport("mpr.dll")]
        private static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);

        [DllImport("mpr.dll")]
        private static extern int WNetCancelConnection2(string name, int flags, bool force);

        /// <summary>
        /// The field order and sequential layout must match the native NETRESOURCE structure; as a
        /// class, it is marshaled by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NetResource
        {
            public ResourceScope Scope;
            public ResourceType ResourceType;
            public ResourceDisplaytype DisplayType;
            public int Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }
    }

    /// <summary>
    /// Values mirror the Win32 RESOURCETYPE constants and must not be renumbered.
    /// </summary>
    public enum ResourceType
    {
        Any = 0,
        Disk = 1,
        Print = 2,
        Reserved = 8
    }

    /// <summary>
    /// Numbering starts at 1 to match the Win32 RESOURCE scope constants.
    /// </summary>
    public enum ResourceScope
    {
        Connected = 1,
        GlobalNetwork,
        Remembered,
        Recent,
        Context
    }

    /// <summary>
    /// Values mirror the Win32 RESOURCEDISPLAYTYPE constants and must keep these numbers.
    /// </summary>
    public enum ResourceDisplaytype
    {
        Generic = 0x0,
        Domain = 0x01,
        Server = 0x02,
        Share = 0x03,
        File = 0x04,
        Group = 0x05,
        Network = 0x06,
        Root = 0x07,
        Shareadmin = 0x08,
        Directory = 0x09,
        Tree = 0x0a,
        Ndscontainer = 0x0b
    }
}
