/*
 * Channel proxy for IExecutionAgent, built from a caller-supplied binding and address; each method
 * forwards to the matching service operation. StartPerformance and GetPerformanceLoad are second
 * names for StartPerformanceCounter and GetPerformanceScore and reach the same operations.
 * LinuxExecutionAgentCall uses the second names.
 */
using RALVIDOR.Flowster.LinuxRuntimeExtension;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent
{
        public class LinuxServiceClient  : ClientBase<IExecutionAgent>, IExecutionAgent
        {


            public LinuxServiceClient(Binding binding, EndpointAddress address) : base(binding, address) { }

            /// <summary>
            /// The command arrives already encrypted from LinuxExecutionAgentCall.Run and is passed
            /// on unchanged.
            /// </summary>
            public string RunOperation(string command, string user, string password)
            {
                return Channel.RunOperation(command, user, password);
            }
            public void Write(string line)
            {
                Channel.Write(line);
            }

            public void StartPerformance()
            {
                Channel.StartPerformanceCounter();
            }
            public float GetPerformanceLoad()
            {
                return Channel.GetPerformanceScore();
            }
            #region IExecutionAgent Members

            public void StartPerformanceCounter()
            {
                Channel.StartPerformanceCounter();
            }
            public float GetPerformanceScore()
            {
                return Channel.GetPerformanceScore();

            }

            #endregion IExecutionAgent Members
        }
}
