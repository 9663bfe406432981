using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace NetDiscovery.Tests
{
    public class DiscoveryTests
    {
        /// <summary>
        /// Runs in a network namespace of its own (unshare -n, needs root) whose only network is the
        /// loopback, with the multicast range routed to it, so no discovery traffic leaves the
        /// machine. There the test's listener (the responder, 135) answers with its identification,
        /// and a discovery run of the client (110) must find it, with the default ports.
        /// </summary>
        [Fact]
        public void DiscoveryRunFindsTheListenerOnTheLoopbackNetwork()
        {
            var identification = "test-listener-" + Guid.NewGuid().ToString("N");
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var log = Path.Combine(Path.GetTempPath(), identification + ".log");
            var script = "ip link set lo up && ip route add 224.0.0.0/4 dev lo || exit 9; " +
                         $"mono NetDiscoveryHost.exe --NetDiscoveryOptions:Identification={identification} > '{log}' 2>&1 & listener=$!; " +
                         $"for i in $(seq 150); do grep -q 'Receiving' '{log}' && break; sleep 0.2; done; " +
                         "timeout 60 mono NetDiscoveryHost.exe --discover --NetDiscoveryOptions:TcpAddress=127.0.0.1; kill $listener";
            var scriptFile = log + ".sh";
            File.WriteAllText(scriptFile, script);
            var start = new ProcessStartInfo("unshare", $"-n sh '{scriptFile}'")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                File.Delete(log);
                File.Delete(scriptFile);
                Assert.Contains("\"Identification\":\"" + identification + "\"", output);
            }
        }
    }
}
