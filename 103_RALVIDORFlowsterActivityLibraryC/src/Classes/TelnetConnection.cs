using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
    /// <summary>
    /// A plain Telnet client session over TCP. Option negotiation is answered so that the server
    /// goes on: Suppress-Go-Ahead is accepted, every other option refused (Verbs, Options).
    /// </summary>
    public class TelnetConnection
    {
        private readonly TcpClient tcpSocket;

        /// <summary>Milliseconds Read waits for the server to start and to go on answering.</summary>
        private int timeOutMs = 100;

        public TelnetConnection(string hostname, int port)
        {
            tcpSocket = new TcpClient(hostname, port);
        }

        public bool IsConnected
        {
            get { return tcpSocket.Connected; }
        }

        /// <summary>
        /// Answers the login and password prompts (text ending in ':') and returns all the server
        /// sent, ending with what followed the password.
        /// </summary>
        public string Login(string username, string password, int loginTimeOutMs)
        {
            int oldTimeOutMs = timeOutMs;
            timeOutMs = loginTimeOutMs;
            try
            {
                string s = Read();
                if (!s.TrimEnd().EndsWith(":"))
                    throw new Exception("Failed to connect : no login prompt");
                WriteLine(username);

                s += Read();
                if (!s.TrimEnd().EndsWith(":"))
                    throw new Exception("Failed to connect : no password prompt");
                WriteLine(password);

                s += Read();
                return s;
            }
            finally
            {
                timeOutMs = oldTimeOutMs;
            }
        }

        public void WriteLine(string command)
        {
            Write(command + "\r\n");
        }

        public void Write(string command)
        {
            if (!tcpSocket.Connected)
                return;
            byte[] buffer = Encoding.ASCII.GetBytes(command.Replace("\0xFF", "\0xFF\0xFF"));
            tcpSocket.GetStream().Write(buffer, 0, buffer.Length);
        }

        /// <summary>What the server sent until it fell silent for the time-out.</summary>
        public string Read()
        {
            if (!tcpSocket.Connected)
                return null;
            StringBuilder sb = new StringBuilder();
            do
            {
                Thread.Sleep(timeOutMs);
                ParseTelnet(sb);
            } while (tcpSocket.Available > 0);
            return sb.ToString();
        }

        public void Close()
        {
            tcpSocket.Close();
        }

        private void ParseTelnet(StringBuilder sb)
        {
            NetworkStream stream = tcpSocket.GetStream();
            while (tcpSocket.Available > 0)
            {
                int input = stream.ReadByte();
                if (input != (int)Verbs.IAC)
                {
                    sb.Append((char)input);
                    continue;
                }

                int verb = stream.ReadByte();
                if (verb == (int)Verbs.IAC)
                {
                    sb.Append((char)verb);
                }
                else if (verb == (int)Verbs.DO || verb == (int)Verbs.DONT || verb == (int)Verbs.WILL || verb == (int)Verbs.WONT)
                {
                    int option = stream.ReadByte();
                    if (option == -1)
                        break;
                    stream.WriteByte((byte)Verbs.IAC);
                    if (option == (int)Options.SGA)
                        stream.WriteByte(verb == (int)Verbs.DO ? (byte)Verbs.WILL : (byte)Verbs.DO);
                    else
                        stream.WriteByte(verb == (int)Verbs.DO ? (byte)Verbs.WONT : (byte)Verbs.DONT);
                    stream.WriteByte((byte)option);
                }
            }
        }
    }
}
