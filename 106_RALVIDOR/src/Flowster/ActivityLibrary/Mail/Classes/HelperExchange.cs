using System;
using Microsoft.Exchange.WebServices.Data;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Classes
{
    /// <summary>
    /// The Exchange session of an activity: the { ExchangeService, PSCredential, server name } array
    /// Connect To Exchange Server outputs, or, for a persisted connection, the same array built anew
    /// from its settings.
    /// </summary>
    public static class HelperExchange
    {
        public static object[] PersistanceConnectionCheck(object session)
        {
            PersistanceExchangeConnection conn = session as PersistanceExchangeConnection;
            if (conn == null)
            {
                object[] values = session as object[];
                if (values == null)
                {
                    throw new Exception("The connection is not an Exchange connection. Use the output of Connect To Exchange Server.");
                }
                return values;
            }
            string password = Decrypt.TripleDES(conn.Password, Globals.GetString(Globals.lsb));
            ExchangeService service = new ConnectToExchangeServer().ConnectToService(conn.EmailAddress, conn.Username, password, conn.Version, conn.Url);
            System.Security.SecureString secure = new System.Security.SecureString();
            foreach (char c in password)
            {
                secure.AppendChar(c);
            }
            return new object[] { service, new System.Management.Automation.PSCredential(conn.Username, secure), conn.ServerName };
        }

        /// <summary>EWS holds no open connection between requests: a persisted session's objects are dropped.</summary>
        public static void CloseConnection(object session, object[] connection)
        {
            if (session is PersistanceExchangeConnection && connection != null)
            {
                Array.Clear(connection, 0, connection.Length);
            }
        }
    }
}
