using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using RALVIDOR.Helpers.Cryptography;
using Xunit;

namespace ActivityLibraries.Network.Tests
{
    /// <summary>Local servers the tests start on 127.0.0.1, and the passwords they hand to activities.</summary>
    internal static class Servers
    {
        /// <summary>A password as the activities take it: TripleDES-encrypted with the placeholder key.</summary>
        public static string Secret(string plain)
        {
            SecureString key = new SecureString();
            foreach (char c in "LSB_KEY_PLACEHOLDER")
                key.AppendChar(c);
            return Encrypt.TripleDES(plain, key);
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string TempFolder(string prefix)
        {
            string path = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Starts a server process and waits until its port takes connections.</summary>
        public static Process Start(string file, string arguments, int port)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return process;
                }
                catch (SocketException)
                {
                    if (process.HasExited)
                        break;
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException(file + " did not start on port " + port);
        }

        public static void Stop(Process process)
        {
            if (process != null && !process.HasExited)
                process.Kill();
        }
    }

    /// <summary>A fact that runs only where the server program it needs is installed.</summary>
    public sealed class ServerFactAttribute : FactAttribute
    {
        public ServerFactAttribute(string program)
        {
            if (!File.Exists(program))
                Skip = program + " is not installed";
        }
    }
}
