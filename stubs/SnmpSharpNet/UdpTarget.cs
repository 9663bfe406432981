// Stands in for SnmpSharpNet (not served here): an SNMP agent reached over UDP, asked with
// requests (v1, v2c, v3) and answered in kind, and the sending of v1 traps.
using System;
using System.Net;
using System.Net.Sockets;

namespace SnmpSharpNet
{
    public class UdpTarget : IDisposable
    {
        private readonly IPEndPoint agent;
        private readonly int timeout;
        private readonly int retry;
        private readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

        public UdpTarget(IPAddress peer)
            : this(peer, 161, 2000, 2)
        {
        }

        /// <param name="timeout">milliseconds to wait for each reply</param>
        /// <param name="retry">how many times a request is sent again when no reply comes</param>
        public UdpTarget(IPAddress peer, int port, int timeout, int retry)
        {
            agent = new IPEndPoint(peer, port);
            this.timeout = timeout;
            this.retry = retry;
            socket.Bind(new IPEndPoint(IPAddress.Any, 0));
        }

        /// <summary>The reply to the request, or null when the agent does not answer.</summary>
        public SnmpPacket Request(Pdu pdu, IAgentParameters parameters)
        {
            SecureAgentParameters secure = parameters as SecureAgentParameters;
            if (secure != null)
            {
                SnmpV3Packet reply = RequestV3(pdu, secure);
                // An agent whose clock moved answers notInTimeWindows with its engine time; the
                // request is sent once more with that time.
                if (reply != null && reply.ScopedPdu.Type == PduType.Report && reply.ScopedPdu.VbList.Count > 0
                    && reply.ScopedPdu.VbList[0].Oid.Equals(SnmpConstants.UsmStatsNotInTimeWindows))
                {
                    secure.EngineBoots = reply.USM.EngineBoots;
                    secure.EngineTime = reply.USM.EngineTime;
                    reply = RequestV3(pdu, secure);
                }
                return reply;
            }

            AgentParameters community = (AgentParameters)parameters;
            SnmpCommunityPacket packet = community.Version == SnmpVersion.Ver1 ? (SnmpCommunityPacket)new SnmpV1Packet() : new SnmpV2Packet();
            packet.Community = community.Community;
            Copy(pdu, packet.Pdu);
            byte[] answer = Exchange(packet.encode(), bytes => ResponseId(bytes, packet) == pdu.RequestId);
            if (answer == null)
                return null;
            SnmpCommunityPacket result = community.Version == SnmpVersion.Ver1 ? (SnmpCommunityPacket)new SnmpV1Packet() : new SnmpV2Packet();
            result.decode(answer, answer.Length);
            return result;
        }

        /// <summary>Asks the agent for its engine id, boots and time (an empty v3 request), into parameters.</summary>
        public bool Discovery(SecureAgentParameters parameters)
        {
            SnmpV3Packet probe = new SnmpV3Packet();
            probe.NoAuthNoPriv(new byte[0]);
            byte[] answer = Exchange(probe.encode(), bytes => true);
            if (answer == null)
                return false;
            SnmpV3Packet report = new SnmpV3Packet();
            report.decode(answer, answer.Length);
            if (report.USM.EngineId.Length == 0)
                return false;
            parameters.EngineId.Set(report.USM.EngineId);
            parameters.EngineBoots = report.USM.EngineBoots;
            parameters.EngineTime = report.USM.EngineTime;
            return true;
        }

        public void Close()
        {
            socket.Close();
        }

        public void Dispose()
        {
            Close();
        }

        private SnmpV3Packet RequestV3(Pdu pdu, SecureAgentParameters parameters)
        {
            SnmpV3Packet packet = new SnmpV3Packet();
            parameters.CopyTo(packet.USM);
            packet.ScopedPdu.ContextEngineId.Set(parameters.EngineId);
            Copy(pdu, packet.ScopedPdu);
            byte[] answer = Exchange(packet.encode(), bytes => true);
            if (answer == null)
                return null;
            SnmpV3Packet reply = new SnmpV3Packet();
            parameters.CopyTo(reply.USM);
            reply.decode(answer, answer.Length);
            return reply;
        }

        private static void Copy(Pdu from, Pdu to)
        {
            to.Type = from.Type;
            to.RequestId = from.RequestId;
            to.ErrorStatus = from.ErrorStatus;
            to.ErrorIndex = from.ErrorIndex;
            foreach (Vb vb in from.VbList)
                to.VbList.Add(vb.Oid, vb.Value);
        }

        private static int ResponseId(byte[] bytes, SnmpCommunityPacket sent)
        {
            try
            {
                SnmpCommunityPacket reply = sent is SnmpV1Packet ? (SnmpCommunityPacket)new SnmpV1Packet() : new SnmpV2Packet();
                reply.decode(bytes, bytes.Length);
                return reply.Pdu.RequestId;
            }
            catch (SnmpException)
            {
                return -1;
            }
        }

        private byte[] Exchange(byte[] request, Func<byte[], bool> isAnswer)
        {
            byte[] buffer = new byte[65535];
            for (int attempt = 0; attempt <= retry; attempt++)
            {
                socket.SendTo(request, agent);
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout);
                while (true)
                {
                    int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0 || !socket.Poll(left * 1000, SelectMode.SelectRead))
                        break;
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int length;
                    try
                    {
                        length = socket.ReceiveFrom(buffer, ref from);
                    }
                    catch (SocketException)
                    {
                        // An ICMP port-unreachable for an earlier send: nobody listens there.
                        continue;
                    }
                    byte[] answer = new byte[length];
                    Array.Copy(buffer, answer, length);
                    if (isAnswer(answer))
                        return answer;
                }
            }
            return null;
        }
    }

    public class TrapAgent
    {
        public void SendV1Trap(IpAddress receiver, int receiverPort, string community, Oid senderSysObjectID, IpAddress senderIpAdress, int genericTrap, int specificTrap, uint senderUpTime, VbCollection varList)
        {
            SnmpV1TrapPacket packet = new SnmpV1TrapPacket();
            packet.Community.Set(community);
            packet.Pdu.Enterprise = senderSysObjectID;
            packet.Pdu.AgentAddress = senderIpAdress;
            packet.Pdu.Generic = genericTrap;
            packet.Pdu.Specific = specificTrap;
            packet.Pdu.TimeStamp.Value = senderUpTime;
            foreach (Vb vb in varList)
                packet.Pdu.VbList.Add(vb.Oid, vb.Value);
            byte[] bytes = packet.encode();
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                socket.SendTo(bytes, new IPEndPoint((IPAddress)receiver, receiverPort));
        }
    }
}
