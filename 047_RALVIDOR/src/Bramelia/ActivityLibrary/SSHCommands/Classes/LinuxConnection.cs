/*
 * Mutable holder for one Linux session: SSH and SFTP clients, login names, passwords, a kept
 * ShellStream and a flag, each in a plain and a DoubleHop form. Helper.CheckPersistanceConnection
 * puts the clients of the host commands should reach in SshClient and SftpClient. When a second
 * hop is used, it stores the first host's clients in the DoubleHop properties, so there DoubleHop
 * means the jump host, not the target. No property validates or disposes anything; closing is left
 * to Helper.CloseConnection.
 */
using Renci.SshNet;
using Renci.SshNet.Common;
using System.ServiceModel;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes
{
    public class LinuxConnection
    {
        private SshClient _sshClient;
        private SshClient _doubleHopSSHClient;
        private string _user;
        private string _doubleHopUser;
        private bool _isClose;
        private bool _doubleHopConnectionIsClosed;
        private string _password;
        private string _doubleHopPassword;
        private SftpClient _sftpClient;
        private SftpClient _doubleHopSftpClient;
        private ShellStream keepShellStream;
        private ShellStream doubleHopKeepShellStream;

        /// <summary>
        /// Plain flag backed by _isClose; nothing in this class reads or sets it.
        /// </summary>
        public bool IsBooted { get => _isClose; set => _isClose = value; }
        public bool DoubleHopIsBooted { get => _doubleHopConnectionIsClosed; set => _doubleHopConnectionIsClosed = value; }
        public string User { get => _user; set => _user = value; }
        public string DoubleHopUser { get => _doubleHopUser; set => _doubleHopUser = value; }
        public SftpClient SftpClient { get => _sftpClient; set => _sftpClient = value; }
        public SftpClient DoubleHopSftpClient { get => _doubleHopSftpClient; set => _doubleHopSftpClient = value; }

        public SshClient SshClient
        {
            get => _sshClient; set => _sshClient = value;
        }

        public SshClient DoubleHopSshClient
        {
            get => _doubleHopSSHClient; set => _doubleHopSSHClient = value;
        }

        public string Password
        {
            get => _password;
            set => _password = value;
        }

        public string DoubleHopPassword
        {
            get => _doubleHopPassword;
            set => _doubleHopPassword = value;
        }


        public ShellStream KeepShellStream { get => keepShellStream; set => keepShellStream = value; }
        public ShellStream DoubleHopKeepShellStream { get => doubleHopKeepShellStream; set => doubleHopKeepShellStream = value; }
    }
}
