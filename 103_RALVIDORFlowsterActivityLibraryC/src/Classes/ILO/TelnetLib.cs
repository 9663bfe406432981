/*
 * Implements CommsClient over a telnet connection. Connect only builds the TelnetConnection, and
 * RunCommand writes a line and reads back the reply text. RunBolCommand parses an on/off flag from
 * that text. Close and the run methods need a prior successful Connect.
 */
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO
{
    public class TelnetLib : CommsClient
    {
        TelnetConnection telnet;
        /// <summary>
        /// Username and password are not used; only url and port reach the connection.
        /// </summary>
        public int Connect(string url, int port, string username, string password)
        {
            try
            {
                telnet = new TelnetConnection(url, port);
                return 0;
            }
            catch
            {
                // Any exception from the constructor becomes -1; 0 means success.
                return -1;
            }
            
        }
        public void Close()
        {
            telnet.Close();
        }
        public string RunCommand(string cmd)
        {
            WriteLine(cmd);
            // Waits half a second so the reply can arrive before Read collects it.
            System.Threading.Thread.Sleep(500);
            return Read();
        }
        void WriteLine(string text)
        {
            telnet.WriteLine(text);
        }
        string Read()
        {
            return telnet.Read();
        }
        public bool RunBolCommand(string cmd)
        {
            string strStatus = RunCommand(cmd);

            strStatus = strStatus.Substring(strStatus.IndexOf(" currently: ") + " currently: ".Length);
            // Substring throws if no "\r\n" follows the marker.
            strStatus = strStatus.Substring(0, strStatus.IndexOf("\r\n")).ToLower();
            if (strStatus == "on")
                return true;
            else if (strStatus == "off")
                return false;
            return false;
        }
    }
}
