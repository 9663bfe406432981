using System;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes
{
    /// <summary>Runs kubectl on a host of the cluster over SSH.</summary>
    public class KubernetesSshClient : IDisposable
    {
        private readonly SshClient client;

        public KubernetesSshClient(string host, int port, string username, string password)
        {
            client = new SshClient(host, port, username, password);
            client.Connect();
        }

        /// <summary>Runs "kubectl" with the arguments and returns its output; a non-zero exit throws with its error output.</summary>
        public string ExecuteKubectlCommand(string arguments)
        {
            using (var command = client.RunCommand("kubectl " + arguments))
            {
                if (command.ExitStatus != 0)
                {
                    throw new InvalidOperationException(string.IsNullOrWhiteSpace(command.Error) ? "kubectl exited with " + command.ExitStatus : command.Error.Trim());
                }
                return command.Result;
            }
        }

        public void Dispose()
        {
            if (client.IsConnected)
            {
                client.Disconnect();
            }
            client.Dispose();
        }
    }
}
