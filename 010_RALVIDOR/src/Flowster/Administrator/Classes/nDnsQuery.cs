using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// DNS SRV lookups for high-availability engine discovery: asks the machine's DNS servers for
    /// the SRV records of a name and returns them as "target:port", lowest priority first.
    /// </summary>
    internal static class nDnsQuery
    {
        private const ushort TypeSrv = 33;

        public static IEnumerable<string> GetSRVRecords(string name)
        {
            byte[] query = BuildQuery(name);
            Exception lastError = null;
            foreach (IPAddress server in DnsServers())
            {
                try
                {
                    using (var udp = new UdpClient(server.AddressFamily))
                    {
                        udp.Client.ReceiveTimeout = 5000;
                        udp.Send(query, query.Length, new IPEndPoint(server, 53));
                        IPEndPoint from = null;
                        return ParseSrvAnswers(udp.Receive(ref from));
                    }
                }
                catch (Exception ex)
                {
                    lastError = ex;
                }
            }
            throw lastError ?? new InvalidOperationException("No DNS server is configured.");
        }

        private static IEnumerable<IPAddress> DnsServers()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().DnsAddresses)
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork || a.AddressFamily == AddressFamily.InterNetworkV6)
                .Distinct()
                .ToList();
        }

        private static byte[] BuildQuery(string name)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            ushort id = (ushort)new Random().Next(ushort.MaxValue);
            WriteUInt16(writer, id);
            WriteUInt16(writer, 0x0100); // standard query, recursion desired
            WriteUInt16(writer, 1);      // one question
            WriteUInt16(writer, 0);
            WriteUInt16(writer, 0);
            WriteUInt16(writer, 0);
            foreach (string label in name.TrimEnd('.').Split('.'))
            {
                byte[] bytes = Encoding.ASCII.GetBytes(label);
                writer.Write((byte)bytes.Length);
                writer.Write(bytes);
            }
            writer.Write((byte)0);
            WriteUInt16(writer, TypeSrv);
            WriteUInt16(writer, 1); // class IN
            return stream.ToArray();
        }

        private static IEnumerable<string> ParseSrvAnswers(byte[] reply)
        {
            int questions = ReadUInt16(reply, 4);
            int answers = ReadUInt16(reply, 6);
            int offset = 12;
            for (int i = 0; i < questions; i++)
            {
                ReadName(reply, ref offset);
                offset += 4;
            }
            var records = new List<Tuple<int, int, string>>();
            for (int i = 0; i < answers; i++)
            {
                ReadName(reply, ref offset);
                int type = ReadUInt16(reply, offset);
                int length = ReadUInt16(reply, offset + 8);
                int data = offset + 10;
                if (type == TypeSrv)
                {
                    int priority = ReadUInt16(reply, data);
                    int weight = ReadUInt16(reply, data + 2);
                    int port = ReadUInt16(reply, data + 4);
                    int targetOffset = data + 6;
                    string target = ReadName(reply, ref targetOffset);
                    records.Add(Tuple.Create(priority, -weight, target + ":" + port));
                }
                offset = data + length;
            }
            return records.OrderBy(r => r.Item1).ThenBy(r => r.Item2).Select(r => r.Item3).ToList();
        }

        private static string ReadName(byte[] message, ref int offset)
        {
            var labels = new List<string>();
            int position = offset;
            bool jumped = false;
            while (true)
            {
                int length = message[position];
                if (length == 0)
                {
                    position++;
                    break;
                }
                if ((length & 0xC0) == 0xC0)
                {
                    int pointer = ((length & 0x3F) << 8) | message[position + 1];
                    if (!jumped) offset = position + 2;
                    jumped = true;
                    position = pointer;
                    continue;
                }
                labels.Add(Encoding.ASCII.GetString(message, position + 1, length));
                position += length + 1;
            }
            if (!jumped) offset = position;
            return string.Join(".", labels);
        }

        private static int ReadUInt16(byte[] message, int offset)
        {
            return (message[offset] << 8) | message[offset + 1];
        }

        private static void WriteUInt16(BinaryWriter writer, int value)
        {
            writer.Write((byte)(value >> 8));
            writer.Write((byte)value);
        }
    }
}
