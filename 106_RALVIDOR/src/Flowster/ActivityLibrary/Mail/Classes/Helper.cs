using System;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using ActiveUp.Net.Mail;
using ActiveUp.Net.Security;
using OpenPop.Pop3;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Classes
{
    /// <summary>
    /// Opens the real IMAP/POP3 client for a persisted mailbox connection and closes it again after
    /// the activity; a live client (persistence off) is used as it is and stays open.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// The client for a session: a live Imap4Client/Pop3Client as it is; a PersistanceConnection
        /// as it is when connect is false, else connected and logged in as Connect To Mailbox does.
        /// </summary>
        public static object PersistanceConnectionCheck(object session, bool connect)
        {
            PersistanceConnection conn = session as PersistanceConnection;
            if (conn == null || !connect)
            {
                return session;
            }
            string password = Decrypt.TripleDES(conn.Password, Globals.GetString(Globals.lsb));
            if (conn.Protocol == PersistanceConnection.MailProtocol.Pop3)
            {
                Pop3Client pop3 = new Pop3Client();
                pop3.Connect(conn.Host, conn.Port, conn.UseSSL);
                pop3.Authenticate(conn.Username, password);
                return pop3;
            }
            Imap4Client imap = new Imap4Client();
            imap.ReceiveTimeout = conn.ReceiveTimeout;
            if (conn.UseSSL)
            {
                imap.ConnectSsl(conn.Host, conn.Port, new SslHandShake(conn.Host, SslProtocols.Tls12,
                    (object s, X509Certificate cert, X509Chain ch, SslPolicyErrors e) => e == SslPolicyErrors.None));
            }
            else
            {
                imap.Connect(conn.Host, conn.Port);
            }
            imap.Login(conn.Username, password);
            return imap;
        }

        /// <summary>Closes a client that PersistanceConnectionCheck opened for a persisted connection.</summary>
        public static void CloseConnection(object session, object client)
        {
            if (!(session is PersistanceConnection))
            {
                return;
            }
            if (client is Imap4Client)
            {
                ((Imap4Client)client).Disconnect();
            }
            else if (client is Pop3Client)
            {
                ((Pop3Client)client).Disconnect();
            }
        }
    }
}
