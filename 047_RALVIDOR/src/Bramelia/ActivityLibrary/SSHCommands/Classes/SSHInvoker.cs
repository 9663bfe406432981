/*
 * Runs one script over an existing SshClient and joins its standard output and error into a single
 * string.
 */
using Renci.SshNet;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes
{
    public class SSHInvoker
    {
        private SshClient _sshClient;

        public SSHInvoker(SshClient sshclient)
        {
            _sshClient = sshclient;
        }



        /// <summary>
        /// Standard error is read only after Execute returns. Output "ok" with no errors gives "ok
        /// "; with errors the result becomes "ok DEBUG:" followed by the error text.
        /// </summary>
        private string SendCommand(string script)
        {

            var cmdResult = _sshClient.CreateCommand(script);

            string E_Result = "";
            string R_Result = "";

            R_Result = cmdResult.Execute();

            var stream = cmdResult.ExtendedOutputStream;
            var reader = new StreamReader(stream);
            E_Result = reader.ReadToEnd();

            return R_Result + " " + (!string.IsNullOrEmpty(E_Result) ? $"DEBUG:{E_Result}" : "");
        }

        /// <summary>
        /// Returns an empty string when built with a null client.
        /// </summary>
        public string SendScript(string script)
        {
            if (_sshClient != null)
            {
                return SendCommand(script);
            }
            return "";
        }

    }
}
