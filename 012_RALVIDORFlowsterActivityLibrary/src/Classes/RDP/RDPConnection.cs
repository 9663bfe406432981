using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes.RDP
{
    /// <summary>
    /// A Remote Desktop session opened on a server for a user (Windows only): the credentials are
    /// stored for the server (cmdkey), the Remote Desktop client (mstsc) connects, and the session
    /// is found, disconnected or signed out through the Remote Desktop Services API (wtsapi32).
    /// </summary>
    public class RDPConnection
    {
        public enum DisconnectType
        {
            Disconnect,
            SignOut
        }

        private string _server;
        private int? _sessionId;
        private Process _client;

        /// <summary>Connects and gives the new session's id, or null when none appears within a minute.</summary>
        public int? ConnectToRDP(string username, string domain, string password, bool isLocalMachine, string serverName, bool isolated)
        {
            _server = isLocalMachine ? Environment.MachineName : serverName;
            string user = string.IsNullOrEmpty(domain) ? username : domain + "\\" + username;
            Run("cmdkey", "/generic:TERMSRV/" + _server + " /user:" + Quote(user) + " /pass:" + Quote(password)).WaitForExit();
            // An isolated connection runs in its own client window that nothing else shares.
            _client = Run("mstsc", "/v:" + _server + (isolated ? " /admin" : ""));
            for (int i = 0; i < 60 && !_sessionId.HasValue; i++)
            {
                Thread.Sleep(1000);
                _sessionId = GetSessionID(username);
            }
            return _sessionId;
        }

        /// <summary>The id of the first session of the user on the server, or null.</summary>
        public int? GetSessionID(string username)
        {
            IntPtr server = WTSOpenServer(_server);
            try
            {
                IntPtr sessions;
                int count;
                if (!WTSEnumerateSessions(server, 0, 1, out sessions, out count))
                    return null;
                try
                {
                    int size = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
                    for (int i = 0; i < count; i++)
                    {
                        WTS_SESSION_INFO info = (WTS_SESSION_INFO)Marshal.PtrToStructure(new IntPtr(sessions.ToInt64() + i * size), typeof(WTS_SESSION_INFO));
                        IntPtr buffer;
                        int bytes;
                        if (WTSQuerySessionInformation(server, info.SessionID, 5 /* WTSUserName */, out buffer, out bytes))
                        {
                            string name = Marshal.PtrToStringAnsi(buffer);
                            WTSFreeMemory(buffer);
                            if (string.Equals(name, username, StringComparison.OrdinalIgnoreCase))
                                return info.SessionID;
                        }
                    }
                    return null;
                }
                finally
                {
                    WTSFreeMemory(sessions);
                }
            }
            finally
            {
                WTSCloseServer(server);
            }
        }

        /// <summary>Disconnects or signs out the session; true when the server did it.</summary>
        public bool CloseConnection(DisconnectType type)
        {
            if (!_sessionId.HasValue)
                return false;
            IntPtr server = WTSOpenServer(_server);
            try
            {
                bool done = type == DisconnectType.Disconnect
                    ? WTSDisconnectSession(server, _sessionId.Value, true)
                    : WTSLogoffSession(server, _sessionId.Value, true);
                if (_client != null && !_client.HasExited)
                    _client.Kill();
                return done;
            }
            finally
            {
                WTSCloseServer(server);
            }
        }

        private static Process Run(string fileName, string arguments)
        {
            return Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true });
        }

        private static string Quote(string value)
        {
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WTS_SESSION_INFO
        {
            public int SessionID;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pWinStationName;
            public int State;
        }

        [DllImport("wtsapi32.dll")]
        private static extern IntPtr WTSOpenServer(string pServerName);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSCloseServer(IntPtr hServer);

        [DllImport("wtsapi32.dll")]
        private static extern bool WTSEnumerateSessions(IntPtr hServer, int reserved, int version, out IntPtr ppSessionInfo, out int pCount);

        [DllImport("wtsapi32.dll")]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, int wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pMemory);

        [DllImport("wtsapi32.dll")]
        private static extern bool WTSDisconnectSession(IntPtr hServer, int sessionId, bool bWait);

        [DllImport("wtsapi32.dll")]
        private static extern bool WTSLogoffSession(IntPtr hServer, int sessionId, bool bWait);
    }
}
