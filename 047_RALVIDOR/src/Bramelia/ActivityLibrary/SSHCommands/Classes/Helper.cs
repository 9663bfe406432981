/*
 * Turns a session object into a LinuxConnection of connected SSH.NET clients, and closes those
 * clients again. For a PersistanceConnection, CheckPersistanceConnection decrypts the secrets with
 * the Globals.lsb key and logs in by password or by private key. It opens SSH, then SFTP, then
 * asks ConnectToDoubleHopServer for an optional second host reached through a port forwarded over
 * the first SSH session. When that second host exists, the returned SshClient and SftpClient point
 * at it, and the first host's clients move to the DoubleHop properties. CloseConnection only acts
 * on connections built from a PersistanceConnection.
 */
using RALVIDOR.Helpers.Cryptography;
using Renci.SshNet;
using System;
using System.IO;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes
{
    public class Helper
    {

        /// <summary>
        /// Never returns null. A LinuxConnection is returned as is, and anything that is neither
        /// type, null included, yields an empty LinuxConnection with no clients.
        /// </summary>
        public static LinuxConnection CheckPersistanceConnection(object sshConnection)
        {

            if (sshConnection is LinuxConnection)
            {
                return (LinuxConnection)sshConnection;

            }
            else
            {
                if (sshConnection is PersistanceConnection)
                {
                    PersistanceConnection persistanceConnection = sshConnection as PersistanceConnection;

                    string pass;
                    SshClient sshClient;
                    SftpClient sftpClient;

                    // A blank Certificate selects password login. The stored Password is decrypted
                    // once, and the same plain text serves both SSH and SFTP.
                    if (string.IsNullOrWhiteSpace(persistanceConnection.Certificate))
                    {
                        pass = Decrypt.TripleDES(persistanceConnection.Password, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(Classes.Globals.lsb));
                        sshClient = new SshClient(persistanceConnection.Hostname, persistanceConnection.Port, persistanceConnection.Username, pass);
                        // Timeout is in seconds, so 30 gives a 30-second connect timeout. It must
                        // be set before Connect to apply; the password-path SFTP client below
                        // keeps the library default.
                        sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, persistanceConnection.Timeout);
                        sshClient.Connect();

                        sftpClient = new SftpClient(persistanceConnection.Hostname, persistanceConnection.Port, persistanceConnection.Username, pass);
                        // Here a failed SFTP connect is not caught and propagates to the caller,
                        // unlike on the key path.
                        sftpClient.Connect();

                        // Null means no second host is configured. Otherwise the result already
                        // holds the clients for that host.
                        LinuxConnection linuxConnectionDoubleHop = ConnectToDoubleHopServer(persistanceConnection, sshClient);
                        if (linuxConnectionDoubleHop == null)
                        {
                            return new LinuxConnection { SshClient = sshClient, SftpClient = sftpClient };
                        }
                        else
                        {
                            // The first-hop clients are kept here so CloseConnection can reach
                            // them. The inner session runs through the port forwarded over
                            // sshClient.
                            linuxConnectionDoubleHop.DoubleHopSshClient = sshClient;
                            linuxConnectionDoubleHop.DoubleHopSftpClient = sftpClient;
                            return linuxConnectionDoubleHop;
                        }
                    }
                    else
                    {
                        PrivateKeyFile key = null;

                        // Certificate text containing "-----BEGIN" is read from memory as the key
                        // itself; anything else is passed to PrivateKeyFile as a file path. A
                        // blank CertificatePassword means an unencrypted key. Otherwise the
                        // passphrase is decrypted with the same key as the password.
                        if (string.IsNullOrWhiteSpace(persistanceConnection.CertificatePassword)
                            && persistanceConnection.Certificate.Contains("-----BEGIN"))
                        {

                            key = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(persistanceConnection.Certificate)));
                        }
                        else if (!string.IsNullOrWhiteSpace(persistanceConnection.CertificatePassword) && persistanceConnection.Certificate.Contains("-----BEGIN"))
                        {
                            key = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(persistanceConnection.Certificate)), Decrypt.TripleDES(persistanceConnection.CertificatePassword, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(Classes.Globals.lsb)));
                        }
                        else if (string.IsNullOrWhiteSpace(persistanceConnection.CertificatePassword))
                        {
                            key = new PrivateKeyFile(persistanceConnection.Certificate);
                        }
                        else
                        {
                            key = new PrivateKeyFile(persistanceConnection.Certificate, Decrypt.TripleDES(persistanceConnection.CertificatePassword, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(Classes.Globals.lsb)));
                        }
                        sshClient = new SshClient(persistanceConnection.Hostname, persistanceConnection.Port, persistanceConnection.Username, new[] { key });
                        sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, persistanceConnection.Timeout);
                        sshClient.Connect();


                        sftpClient = null;
                        // Any SFTP failure is swallowed, so a key-based connection can come back
                        // with a null or unconnected SftpClient while SSH works. Check it before
                        // using SFTP.
                        try
                        {
                            sftpClient = new SftpClient(persistanceConnection.Hostname, persistanceConnection.Port, persistanceConnection.Username, new[] { key });
                            sftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, persistanceConnection.Timeout);
                            sftpClient.Connect();
                        }
                        catch
                        {

                        }

                        LinuxConnection linuxConnectionDoubleHop = ConnectToDoubleHopServer(persistanceConnection, sshClient);
                        if (linuxConnectionDoubleHop == null)
                        {
                            return new LinuxConnection { SshClient = sshClient, SftpClient = sftpClient };
                        }
                        else
                        {
                            linuxConnectionDoubleHop.DoubleHopSshClient = sshClient;
                            linuxConnectionDoubleHop.DoubleHopSftpClient = sftpClient;
                            return linuxConnectionDoubleHop;
                        }

                    }
                }
                else
                {
                    return new LinuxConnection();
                }
            }
        }

        #region Method ConnectToDoubleHopServer

        /// <summary>
        /// Returns null unless both DoubleHopUsername and DoubleHopHostname are non-blank.
        /// Otherwise it returns a LinuxConnection whose SshClient reaches the second host through a
        /// port forwarded over client. CheckPersistanceConnection calls this only after client has
        /// connected.
        /// </summary>
        private static LinuxConnection ConnectToDoubleHopServer(PersistanceConnection persistanceConnection, SshClient client)
        {
            PrivateKeyFile doubleHopKey = null;

            // Decrypted before any check, but used only when no DoubleHopCertificate is given.
            string passsword = Decrypt.TripleDES(persistanceConnection.DoubleHopPassword, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(Classes.Globals.lsb));

            // Only null skips the key. Unlike the first hop, this certificate is always read from
            // memory as key text, never as a file path.
            if (persistanceConnection.DoubleHopCertificate != null)
            {
                if (string.IsNullOrWhiteSpace(persistanceConnection.DoubleHopCertificatePassword))
                {
                    doubleHopKey = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(persistanceConnection.DoubleHopCertificate)));
                }
                else
                {
                    doubleHopKey = new PrivateKeyFile(new MemoryStream(Encoding.Default.GetBytes(persistanceConnection.DoubleHopCertificate)), persistanceConnection.DoubleHopCertificatePassword);
                }
            }

            if (!string.IsNullOrWhiteSpace(persistanceConnection.DoubleHopUsername) && !string.IsNullOrWhiteSpace(persistanceConnection.DoubleHopHostname))
            {

                SshClient doubleHopSshClient = null;
                SftpClient doubleHopSftpClient = null;

                var forwardedPort = new ForwardedPortLocal("127.0.0.1", persistanceConnection.DoubleHopHostname, (uint)persistanceConnection.DoubleHopPort);

                // The port is attached to the session before Start, so it has a session to forward
                // through.
                client.AddForwardedPort(forwardedPort);

                forwardedPort.Start();

                if (doubleHopKey != null)
                {
                    // Connecting to the bound local address sends this SSH session through the
                    // tunnel, so the second host need not be reachable from this machine.
                    doubleHopSshClient = new SshClient(forwardedPort.BoundHost, (int)forwardedPort.BoundPort, persistanceConnection.DoubleHopUsername, new[] { doubleHopKey });
                }
                else
                {
                    doubleHopSshClient = new SshClient(forwardedPort.BoundHost, (int)forwardedPort.BoundPort, persistanceConnection.DoubleHopUsername, passsword);
                }
                doubleHopSshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, persistanceConnection.Timeout);
                doubleHopSshClient.Connect();

                if (doubleHopKey != null)
                {
                    #region Method Key is not null

                    try
                    {
                        // Unlike the SSH client, this SFTP client dials
                        // DoubleHopHostname:DoubleHopPort directly rather than the forwarded port.
                        // It connects only when that host is reachable from here; failures are
                        // swallowed and leave it null or unconnected.
                        doubleHopSftpClient = new SftpClient(persistanceConnection.DoubleHopHostname, persistanceConnection.DoubleHopPort, persistanceConnection.DoubleHopUsername, new[] { doubleHopKey });
                        doubleHopSftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, persistanceConnection.Timeout);
                        doubleHopSftpClient.Connect();
                    }
                    catch
                    {

                    }

                    #endregion Method Key is not null
                }
                else
                {
                    #region Method Key is null
                    try
                    {
                        doubleHopSftpClient = new SftpClient(persistanceConnection.DoubleHopHostname, persistanceConnection.DoubleHopPort, persistanceConnection.DoubleHopUsername, passsword);
                        doubleHopSftpClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, persistanceConnection.Timeout);
                        doubleHopSftpClient.Connect();
                    }
                    catch
                    {

                    }
                    #endregion Method Key is null
                }

                return new LinuxConnection { SftpClient = doubleHopSftpClient, SshClient = doubleHopSshClient };
            }

            return null;
        }
        #endregion Method ConnectToDoubleHopServer

        /// <summary>
        /// Acts only when linuxSession is a PersistanceConnection, the case in which
        /// CheckPersistanceConnection opened the clients. A LinuxConnection passed in directly
        /// stays open. In the acting case, linuxConnection must be non-null.
        /// </summary>
        public static void CloseConnection(object linuxSession, LinuxConnection linuxConnection)
        {

            #region Method LinuxSessionConnection Close


            if (linuxSession is PersistanceConnection)
            {
                SshClient sshClient = linuxConnection.SshClient;
                SftpClient sftpClient = linuxConnection.SftpClient;

                // Clients that are null or already disconnected are skipped, not disposed. The
                // target's clients close first, while the first-hop client carrying their
                // forwarded port is still up.
                if (sshClient != null && sshClient.IsConnected)
                {
                    sshClient.Disconnect();
                    sshClient.Dispose();
                }
                if (sftpClient != null && sftpClient.IsConnected)
                {
                    sftpClient.Disconnect();
                    sftpClient.Dispose();
                }

                SshClient doubleHopSshClient = linuxConnection.DoubleHopSshClient;
                SftpClient doubleHopSftpClient = linuxConnection.DoubleHopSftpClient;

                if (doubleHopSshClient != null && doubleHopSshClient.IsConnected)
                {
                    doubleHopSshClient.Disconnect();
                    doubleHopSshClient.Dispose();
                }

                if (doubleHopSftpClient != null && doubleHopSftpClient.IsConnected)
                {
                    doubleHopSftpClient.Disconnect();
                    doubleHopSftpClient.Dispose();
                }
            }

            #endregion Method LinuxSessionConnection Close

        }




    }
}
