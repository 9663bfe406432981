/*
 * Keeps one process-wide WCF client to a remote execution agent, chosen by the LinuxRuntime
 * workflow extension, and routes scripts, log lines and performance queries to it.
 * LinuxExecutionAgentConnection must run first to create or swap the client. After that, Run,
 * TestWrite, GetPerformanceScore and Close act only while the client is Created, Opening or
 * Opened; otherwise they return a fallback or do nothing. Commands and lines are
 * TripleDES-encrypted with the Globals.lsb key before sending. The fields are static, so every
 * workflow in the process shares the same client and endpoint.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.LinuxRuntimeExtension;
using System;
using System.ServiceModel;
using System.Text;
using System.Activities;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent
{
        public static class LinuxExecutionAgentCall
        {
            private static LinuxServiceClient client;
            /// <summary>
            /// Set true whenever a client is created and false only by Close. It does not follow
            /// later WCF state changes.
            /// </summary>
            private static bool _isAvailable = false;
            private static LinuxRuntime linuxRuntime;
            public static bool IsAvailable
            {
                get { return _isAvailable; }
            }

            /// <summary>
            /// EndPoint decides the outcome: null or "--" gives false, "-" throws, and any other
            /// value connects. The first such call creates the client and returns true. A call with
            /// the cached endpoint returns true without reconnecting. A new endpoint reconnects
            /// only when IsLinuxRuntime is set; otherwise the call returns false and keeps the old
            /// client.
            /// </summary>
            public static bool LinuxExecutionAgentConnection(NativeActivityContext context)
            {
                if (context.GetExtension<LinuxRuntime>() == null)
                {
                    return false;
                }
                if (context.GetExtension<LinuxRuntime>().EndPoint == null)
                {
                    return false;
                }
                if (context.GetExtension<LinuxRuntime>() != null && context.GetExtension<LinuxRuntime>().EndPoint == "--")
                {
                    return false;
                }
                // The nested if/else chain below is the whole body of this if, so the later
                // else-if for "-" pairs with this condition.
                if (context.GetExtension<LinuxRuntime>() != null && context.GetExtension<LinuxRuntime>().EndPoint != "-")
                    if (linuxRuntime == null)
                    {
                        linuxRuntime = context.GetExtension<LinuxRuntime>();
                        var binding = new BasicHttpBinding();
                        var endpoint = new EndpointAddress(linuxRuntime.EndPoint);
                        client = new LinuxServiceClient(binding, endpoint);
                        _isAvailable = true;
                        // This is the first call on the new proxy, which opens the channel, so an
                        // unreachable endpoint throws here.
                        client.StartPerformance();
                        return true;
                    }
                    else if (linuxRuntime.EndPoint != context.GetExtension<LinuxRuntime>().EndPoint)
                    {
                        if (context.GetExtension<LinuxRuntime>().IsLinuxRuntime)
                        {
                            linuxRuntime = context.GetExtension<LinuxRuntime>();
                            // The old proxy is closed only in states where Close is valid. A
                            // Faulted or Closed one is simply replaced.
                            if (client != null
                                && (client.State == CommunicationState.Created
                                || client.State == CommunicationState.Opened
                                || client.State == CommunicationState.Opening))
                            {
                                client.Close();
                            }
                            var binding = new BasicHttpBinding();
                            var endpoint = new EndpointAddress(linuxRuntime.EndPoint);
                            client = new LinuxServiceClient(binding, endpoint);
                            _isAvailable = true;
                            client.StartPerformance();
                            return true;

                        }

                    }
                    else
                    {
                        return true;
                    }
                else if (context.GetExtension<LinuxRuntime>() != null && context.GetExtension<LinuxRuntime>().EndPoint == "-")
                {
                    throw new Exception("No linux runtime available");
                }
                return false;
            }

            /// <summary>
            /// Returns the agent's reply, or null when there is no usable client, such as before
            /// LinuxExecutionAgentConnection or after Close. Only the command is encrypted; user
            /// and password are sent as given.
            /// </summary>
            public static string Run(string command, string user = "", string password = "")
            {

                // Created counts as usable because a ClientBase proxy opens itself on its first
                // call.
                if (client != null
                && (client.State == CommunicationState.Created
                || client.State == CommunicationState.Opened
                || client.State == CommunicationState.Opening))
                {
                    command = Encrypt.TripleDES(command, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(Classes.Globals.lsb));
                    return client.RunOperation(command, user, password); 

                }
                return null;

            }

            /// <summary>
            /// _isAvailable is cleared only when the client was in a state that allows Close.
            /// </summary>
            public static void Close()
            {
                if (client != null
               && (client.State == CommunicationState.Created
               || client.State == CommunicationState.Opened
               || client.State == CommunicationState.Opening))
                {
                    client.Close();
                    _isAvailable = false;

                }
            }


            public static void TestWrite(string line)
            {
                if (client != null
                   && (client.State == CommunicationState.Created
                   || client.State == CommunicationState.Opened
                   || client.State == CommunicationState.Opening))
                {
                    line = Encrypt.TripleDES(line, RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Globals.GetString(Classes.Globals.lsb));
                    client.Write(line);
                }


            }

            /// <summary>
            /// Returns -1 when no usable client exists; a score from the agent is passed back
            /// unchanged.
            /// </summary>
            public static float GetPerformanceScore()
            {
                if (client != null
                && (client.State == CommunicationState.Created
                || client.State == CommunicationState.Opened
                || client.State == CommunicationState.Opening))
                {
                    return client.GetPerformanceLoad();
                }
                return -1;
            }
        }

}
