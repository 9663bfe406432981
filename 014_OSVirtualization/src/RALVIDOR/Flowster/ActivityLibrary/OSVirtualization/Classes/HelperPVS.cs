using System;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes
{
    /// <summary>The channel of a ConnectToPVS session: the open client itself, or one opened from a PersistanceConnection.</summary>
    public static class HelperPVS
    {
        private const long DEFAULT_MAX_RECEIVED_MESSAGE_SIZE = 594244;
        private const string CHANNEL_PATH = "/pvs/mapi/commandset";

        /// <summary>The session's client; for a PersistanceConnection, a new client to its site (the protocols and URLs of ConnectToPVS).</summary>
        public static CommandSetClient CheckPersistanceConnection(object session)
        {
            var store = session as PersistanceConnection;
            if (store == null)
            {
                if (session == null)
                {
                    throw new ArgumentNullException("session", "No Provisioning Services connection: the output of Connect To PVS is required.");
                }
                return (CommandSetClient)session;
            }

            string url;
            Binding binding;
            switch (store.ConnectProtocol)
            {
                case 3: // IPC
                    url = "net.pipe://" + store.SiteIP + CHANNEL_PATH;
                    binding = new NetNamedPipeBinding();
                    break;
                case 2: // TCP, on the port after the HTTP one
                    url = "net.tcp://" + store.SiteIP + ":" + (store.Port + 1) + CHANNEL_PATH;
                    binding = new NetTcpBinding { MaxReceivedMessageSize = DEFAULT_MAX_RECEIVED_MESSAGE_SIZE };
                    break;
                case 4: // HTTPS
                    url = "https://" + store.SiteIP + ":" + store.Port + CHANNEL_PATH;
                    binding = new WSHttpBinding { MaxReceivedMessageSize = DEFAULT_MAX_RECEIVED_MESSAGE_SIZE };
                    break;
                default: // HTTP
                    url = "http://" + store.SiteIP + ":" + store.Port + CHANNEL_PATH;
                    binding = new WSHttpBinding { MaxReceivedMessageSize = DEFAULT_MAX_RECEIVED_MESSAGE_SIZE, ReceiveTimeout = new TimeSpan(2, 0, 0), MessageEncoding = WSMessageEncoding.Text };
                    break;
            }

            var client = new CommandSetClient(binding, new EndpointAddress(url));
            if (store.Username != null)
            {
                client.ClientCredentials.Windows.ClientCredential = new NetworkCredential(store.Username, Decrypt.TripleDES(store.Password, Globals.GetString(Globals.lsb)), store.Domain);
            }
            client.ClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
            client.InnerChannel.OperationTimeout = new TimeSpan(2, 0, 0);
            return client;
        }

        /// <summary>Closes a client opened from a PersistanceConnection; the client of an open session stays open.</summary>
        public static void CloseConnection(object session, CommandSetClient client)
        {
            if (session is PersistanceConnection && client != null)
            {
                client.Close();
            }
        }
    }
}
