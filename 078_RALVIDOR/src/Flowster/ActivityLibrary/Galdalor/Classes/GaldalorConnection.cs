using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes
{
    /// <summary>
    /// The session the Connect activity outputs: the connected SSH client to the storage cluster
    /// and the decrypted password (ScriptExecution masks it in the output).
    /// </summary>
    public class GaldalorConnection
    {
        public SshClient SshClient { get; set; }
        public string Password { get; set; }
    }
}
