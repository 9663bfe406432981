using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
    /// <summary>
    /// An open SSH/SFTP session, the output of SFTP Connect and Unix Server SSH Connection. With a
    /// double hop, SshClient/SftpClient reach the inner host through a port forwarded over the
    /// DoubleHop clients of the outer one. IsBooted marks a session closed by the server.
    /// </summary>
    public class LinuxConnection
    {
        public SshClient SshClient { get; set; }

        public SftpClient SftpClient { get; set; }

        public SshClient DoubleHopSshClient { get; set; }

        public SftpClient DoubleHopSftpClient { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string DoubleHopUser { get; set; }

        public string DoubleHopPassword { get; set; }

        public bool IsBooted { get; set; }
    }
}
