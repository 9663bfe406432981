using System;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Classes
{
    /// <summary>
    /// Turns the Connection a step receives into its open session, and closes what it opened.
    /// </summary>
    public class Helper
    {
        public static IronPortConnection CheckPersistanceConnection(object connection)
        {
            IronPortConnection ironPortConnection = connection as IronPortConnection;
            if (ironPortConnection == null || ironPortConnection.clientConnection == null)
            {
                throw new Exception("The connection is not an IronPort connection. Use the output of a ConnectToIronPort activity");
            }
            return ironPortConnection;
        }

        /// <summary>
        /// A session handed on by the connect step stays open for the next steps; only one this
        /// class opened itself would be closed here, and it opens none.
        /// </summary>
        public static void CloseConnection(object connection, SshClient sshClient)
        {
            if (!(connection is IronPortConnection) && sshClient != null && sshClient.IsConnected)
            {
                sshClient.Disconnect();
                sshClient.Dispose();
            }
        }
    }
}
