using System;
using System.IO;
using System.Text;
using RALVIDOR.Helpers.Cryptography;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
    /// <summary>
    /// Turns the connection object an SFTP activity receives into an open session: a
    /// LinuxConnection is used as it is; a PersistanceConnection is connected again (and closed
    /// again by CloseConnection once the activity is done).
    /// </summary>
    public class Helper
    {
        public static LinuxConnection CheckPersistanceConnection(object connection)
        {
            LinuxConnection linuxConnection = connection as LinuxConnection;
            if (linuxConnection != null)
                return linuxConnection;

            PersistanceConnection persisted = connection as PersistanceConnection;
            if (persisted == null)
                return new LinuxConnection();

            string password = Decrypted(persisted.Password);
            PrivateKeyFile key = Key(persisted.Certificate, Decrypted(persisted.CertificatePassword));
            SshClient sshClient = key != null
                ? new SshClient(persisted.Hostname, persisted.Port, persisted.Username, key)
                : new SshClient(persisted.Hostname, persisted.Port, persisted.Username, password);
            sshClient.ConnectionInfo.Timeout = TimeSpan.FromSeconds(persisted.Timeout);
            sshClient.Connect();

            SftpClient sftpClient = key != null
                ? new SftpClient(persisted.Hostname, persisted.Port, persisted.Username, key)
                : new SftpClient(persisted.Hostname, persisted.Port, persisted.Username, password);
            sftpClient.ConnectionInfo.Timeout = TimeSpan.FromSeconds(persisted.Timeout);
            sftpClient.Connect();

            if (string.IsNullOrWhiteSpace(persisted.DoubleHopHostname) || string.IsNullOrWhiteSpace(persisted.DoubleHopUsername))
                return new LinuxConnection { SshClient = sshClient, SftpClient = sftpClient, User = persisted.Username, Password = password };

            // The inner host is reached through a local port forwarded over the outer session
            // (the SSH port: the persisted settings keep no other).
            string doubleHopPassword = Decrypted(persisted.DoubleHopPassword);
            PrivateKeyFile doubleHopKey = Key(persisted.DoubleHopCertificate, Decrypted(persisted.DoubleHopCertificatePassword));
            var forwardedPort = new ForwardedPortLocal("127.0.0.1", persisted.DoubleHopHostname, 22);
            sshClient.AddForwardedPort(forwardedPort);
            forwardedPort.Start();

            SshClient innerSsh = doubleHopKey != null
                ? new SshClient(forwardedPort.BoundHost, (int)forwardedPort.BoundPort, persisted.DoubleHopUsername, doubleHopKey)
                : new SshClient(forwardedPort.BoundHost, (int)forwardedPort.BoundPort, persisted.DoubleHopUsername, doubleHopPassword);
            innerSsh.ConnectionInfo.Timeout = TimeSpan.FromSeconds(persisted.Timeout);
            innerSsh.Connect();

            SftpClient innerSftp = doubleHopKey != null
                ? new SftpClient(forwardedPort.BoundHost, (int)forwardedPort.BoundPort, persisted.DoubleHopUsername, doubleHopKey)
                : new SftpClient(forwardedPort.BoundHost, (int)forwardedPort.BoundPort, persisted.DoubleHopUsername, doubleHopPassword);
            innerSftp.ConnectionInfo.Timeout = TimeSpan.FromSeconds(persisted.Timeout);
            innerSftp.Connect();

            return new LinuxConnection
            {
                SshClient = innerSsh,
                SftpClient = innerSftp,
                User = persisted.DoubleHopUsername,
                Password = doubleHopPassword,
                DoubleHopSshClient = sshClient,
                DoubleHopSftpClient = sftpClient,
                DoubleHopUser = persisted.Username,
                DoubleHopPassword = password
            };
        }

        /// <summary>Closes a session that CheckPersistanceConnection opened for a PersistanceConnection.</summary>
        public static void CloseConnection(object connection, LinuxConnection linuxConnection)
        {
            if (!(connection is PersistanceConnection) || linuxConnection == null)
                return;

            foreach (BaseClient client in new BaseClient[] { linuxConnection.SftpClient, linuxConnection.SshClient, linuxConnection.DoubleHopSftpClient, linuxConnection.DoubleHopSshClient })
            {
                if (client != null && client.IsConnected)
                    client.Disconnect();
                client?.Dispose();
            }
        }

        private static string Decrypted(string text)
        {
            return string.IsNullOrEmpty(text) ? text : Decrypt.TripleDES(text, Globals.GetString(Globals.lsb));
        }

        /// <summary>A private key from key text ("-----BEGIN ...") or from a key file's path.</summary>
        private static PrivateKeyFile Key(string certificate, string passPhrase)
        {
            if (string.IsNullOrWhiteSpace(certificate))
                return null;
            if (certificate.Contains("-----BEGIN"))
            {
                var stream = new MemoryStream(Encoding.Default.GetBytes(certificate));
                return string.IsNullOrEmpty(passPhrase) ? new PrivateKeyFile(stream) : new PrivateKeyFile(stream, passPhrase);
            }
            return string.IsNullOrEmpty(passPhrase) ? new PrivateKeyFile(certificate) : new PrivateKeyFile(certificate, passPhrase);
        }
    }
}
