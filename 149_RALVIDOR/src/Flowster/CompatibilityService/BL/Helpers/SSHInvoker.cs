/*
 * Runs a command over an injected SSH.NET client and returns its standard output, joined with any
 * standard error text. SendScript is the public entry and guards against a missing client.
 */
using System;
using System.IO;
using Renci.SshNet;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Helpers
{
    public class SSHInvoker
    {
        private readonly SshClient _sshClient;

        public SSHInvoker(SshClient sshclient)
        {
            _sshClient = sshclient;
        }

        private string SendCommand(string script)
        {
            var result = "";
            var cmd = _sshClient.CreateCommand(script);
            result = cmd.Execute();
            using (var reader = new StreamReader(cmd.ExtendedOutputStream))
            {
                var receivedData = reader.ReadToEnd();
                // A space is always appended, even when the error stream is empty. So stdout "ok"
                // gives "ok ", and with stderr "x" it gives "ok DEBUG:x".
                result += " " + (!String.IsNullOrEmpty(receivedData) ? "DEBUG:" + receivedData : "");
            }
            return result;
        }

        public string SendScript(string script)
        {
            // A null client returns an empty string without running anything.
            return _sshClient != null ? SendCommand(script) : "";
        }
    }
}
