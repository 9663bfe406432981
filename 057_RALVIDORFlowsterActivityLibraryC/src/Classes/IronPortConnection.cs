using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Classes
{
    /// <summary>
    /// An open SSH session to an IronPort appliance, as the connect step hands it on to the steps
    /// that take a Connection.
    /// </summary>
    public class IronPortConnection
    {
        public SshClient clientConnection { get; set; }
    }
}
