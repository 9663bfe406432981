/*
 * WCF service contract for the remote execution agent. LinuxServiceClient implements it as a
 * channel proxy, and LinuxExecutionAgentCall sends encrypted scripts and lines through it.
 */
using System.ServiceModel;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent
{
        [ServiceContract]
        public interface IExecutionAgent
        {
            [OperationContract]
            string RunOperation(string script, string user, string password);

            [OperationContract]
            void Write(string message);

            [OperationContract]
            void StartPerformanceCounter();

            [OperationContract]
            float GetPerformanceScore();
        }
}
