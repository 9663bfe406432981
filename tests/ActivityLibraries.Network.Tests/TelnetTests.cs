using System;
using System.Activities;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RALVIDOR.Flowster.ActivityLibrary.Communication;
using Xunit;

namespace ActivityLibraries.Network.Tests
{
    /// <summary>
    /// The workflow an activity runs in once the agent has loaded it: its root keeps the workflow's
    /// arguments as Properties (here none). Telnet reads them, and its parent's variables, while its
    /// metadata is cached, so it can't run as the root itself.
    /// </summary>
    internal sealed class LoadedWorkflow : NativeActivity
    {
        private readonly Activity body;

        public LoadedWorkflow(Activity body)
        {
            this.body = body;
        }

        internal List<object> Properties { get; } = new List<object>();

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.AddChild(body);
        }

        protected override void Execute(NativeActivityContext context)
        {
            context.ScheduleActivity(body);
        }
    }

    /// <summary>
    /// A Telnet server on a free port of 127.0.0.1: asks for Suppress-Go-Ahead, then for login and
    /// password, and answers each command line with "out:command" and a "$ " prompt.
    /// </summary>
    internal sealed class TelnetService : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public TelnetService()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public List<string> Received { get; } = new List<string>();

        private void Serve()
        {
            try
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    Send(stream, "\xFF\xFD\x03login: ");
                    string user = ReadLine(stream);
                    Send(stream, "Password: ");
                    string password = ReadLine(stream);
                    if (user != "flowster" || password != "secret")
                    {
                        Send(stream, "Login incorrect\r\n");
                        return;
                    }
                    Send(stream, "Welcome\r\n$ ");
                    for (string line = ReadLine(stream); line != null; line = ReadLine(stream))
                        Send(stream, "out:" + line + "\r\n$ ");
                }
            }
            catch (Exception)
            {
                // The client went away or the listener was stopped.
            }
        }

        private static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>One line from the client, leaving out its answers to option negotiation.</summary>
        private string ReadLine(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b != -1; b = stream.ReadByte())
            {
                if (b == 255)
                {
                    stream.ReadByte();
                    stream.ReadByte();
                }
                else if (b == '\n')
                {
                    lock (Received)
                        Received.Add(line.ToString().TrimEnd('\r'));
                    return line.ToString().TrimEnd('\r');
                }
                else
                {
                    line.Append((char)b);
                }
            }
            return null;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    /// <summary>103, Telnet against a local Telnet service.</summary>
    public class TelnetTests
    {
        private static Telnet Telnet(TelnetService service, string password, string script)
        {
            return new Telnet { hostName = "127.0.0.1", port = service.Port, user = "flowster", Password = Servers.Secret(password), script = script };
        }

        [Fact]
        public void Telnet_logs_in_and_runs_each_command()
        {
            using (var service = new TelnetService())
            {
                var run = Workflow.Run(new LoadedWorkflow(Telnet(service, "secret", "uname;id")));

                Assert.Equal(new[] { "flowster", "secret", "uname", "id" }, service.Received);
                string tracked = string.Join("", run.Tracked(""));
                Assert.Contains("out:uname\r\n$ ", tracked);
                Assert.Contains("out:id\r\n$ ", tracked);
            }
        }

        [Fact]
        public void A_refused_login_fails_the_step_unless_StopOnError_is_No()
        {
            using (var service = new TelnetService())
            {
                var error = Assert.Throws<Exception>(() => Workflow.Run(new LoadedWorkflow(Telnet(service, "wrong", "uname"))));
                Assert.Contains("An error has occurred", error.Message);
            }
            using (var service = new TelnetService())
            {
                Telnet telnet = Telnet(service, "wrong", "uname");
                telnet.StopOnError = "No";
                var run = Workflow.Run(new LoadedWorkflow(telnet));
                Assert.DoesNotContain("uname", service.Received);
            }
        }
    }
}
