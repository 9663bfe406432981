/*
 * Implements CommsClient over SSH: Connect opens the session, RunCommand runs one command and
 * returns its output text, and RunBolCommand turns that output into an on/off flag. Close and the
 * run methods need a prior successful Connect.
 */
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO
{
    public class SSHLib : CommsClient
    {
        Renci.SshNet.SshClient shell;
        public int Connect(string url, int port, string username, string password)
        {
            try
            {
                // The port argument is not used here.
                shell = new Renci.SshNet.SshClient(url, username, password);
                shell.Connect();
                return 0;
            }
            catch
            {
                // Any failure while creating or connecting returns -1 instead of throwing; 0 means
                // connected.
                return -1;
            }

        }
        public void Close()
        {
            shell.Disconnect();
        }
        public string RunCommand(string cmd)
        {
            Renci.SshNet.SshCommand outputCommand = shell.CreateCommand(cmd);
            outputCommand.Execute();
            return outputCommand.Result;
        }
        public bool RunBolCommand(string cmd)
        {
            string strStatus = RunCommand(cmd);

            // Example: "Power is currently: On\r\n" gives "on", so true; any other value gives
            // false.
            strStatus = strStatus.Substring(strStatus.IndexOf(" currently: ") + " currently: ".Length);
            strStatus = strStatus.Substring(0, strStatus.IndexOf("\r\n")).ToLower();

            if (strStatus == "on")
                return true;
            else if (strStatus == "off")
                return false;
            return false;
        }
    }
}
