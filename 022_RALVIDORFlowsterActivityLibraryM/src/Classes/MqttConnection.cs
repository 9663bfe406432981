using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.MQTT.Classes
{
    /// <summary>
    /// A connection to an MQTT broker (MQTT 3.1.1 over TCP, optionally TLS), made by MQTT Connect
    /// and handed to the other MQTT activities. After the broker accepts the connection a reader
    /// thread takes the broker's packets: acknowledgements complete the waiting calls, and the
    /// messages of subscribed topics wait in arrival order until ReceiveMessageAsync takes them.
    /// </summary>
    public class MqttConnection : IDisposable
    {
        private readonly string server;
        private readonly int port;
        private readonly string clientId;
        private readonly string username;
        private readonly string password;
        private readonly bool useTls;

        private readonly object sync = new object();
        private readonly Queue<(string topic, string payload)> messages = new Queue<(string topic, string payload)>();
        private readonly Dictionary<int, TaskCompletionSource<byte[]>> acknowledgements = new Dictionary<int, TaskCompletionSource<byte[]>>();
        private TaskCompletionSource<(string topic, string payload)?> pendingReceive;
        private TcpClient client;
        private Stream stream;
        private int nextPacketId;
        private volatile bool connected;

        public MqttConnection(string server, int port, string clientId, string username, string password, bool useTls)
        {
            this.server = server;
            this.port = port;
            this.clientId = clientId;
            this.username = username;
            this.password = password;
            this.useTls = useTls;
        }

        public bool IsConnected
        {
            get { return connected; }
        }

        /// <summary>Opens the connection and sends CONNECT (clean session, no keep-alive); fails unless the broker answers CONNACK with code 0.</summary>
        public Task ConnectAsync()
        {
            return Task.Run(() =>
            {
                client = new TcpClient();
                client.Connect(server, port);
                stream = client.GetStream();
                if (useTls)
                {
                    SslStream ssl = new SslStream(stream, false);
                    ssl.AuthenticateAsClient(server);
                    stream = ssl;
                }

                byte flags = 0x02;
                List<byte> payload = new List<byte>(EncodeString(clientId));
                if (!string.IsNullOrEmpty(username))
                {
                    flags |= 0x80;
                    payload.AddRange(EncodeString(username));
                    if (!string.IsNullOrEmpty(password))
                    {
                        flags |= 0x40;
                        payload.AddRange(EncodeString(password));
                    }
                }
                List<byte> body = new List<byte>(EncodeString("MQTT")) { 4, flags, 0, 0 };
                body.AddRange(payload);
                Send(0x10, body.ToArray());

                byte header;
                byte[] connack = ReadPacket(out header);
                if ((header & 0xF0) != 0x20 || connack.Length < 2)
                    throw new IOException("The broker did not answer CONNECT with CONNACK.");
                if (connack[1] != 0)
                    throw new IOException("The broker refused the connection (CONNACK return code " + connack[1] + ").");

                connected = true;
                new Thread(ReadLoop) { IsBackground = true, Name = "MQTT " + clientId }.Start();
            });
        }

        /// <summary>Sends SUBSCRIBE for one topic filter and completes when the broker grants it in SUBACK.</summary>
        public Task SubscribeAsync(string topic, int qos)
        {
            int packetId = NextPacketId();
            TaskCompletionSource<byte[]> ack = Expect(packetId);
            List<byte> body = new List<byte> { (byte)(packetId >> 8), (byte)packetId };
            body.AddRange(EncodeString(topic));
            body.Add((byte)qos);
            Send(0x82, body.ToArray());
            return ack.Task.ContinueWith(t =>
            {
                byte[] suback = t.Result;
                if (suback.Length < 3 || suback[2] == 0x80)
                    throw new IOException("The broker refused the subscription to '" + topic + "'.");
            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// The next message of a subscribed topic, waiting for one to arrive. A call made while an
        /// earlier one still waits gets the same task, so a message is never handed to a waiter
        /// that was given up. Cancelling the token cancels the waiting task.
        /// </summary>
        public Task<(string topic, string payload)?> ReceiveMessageAsync(CancellationToken cancellationToken)
        {
            lock (sync)
            {
                if (messages.Count > 0)
                    return Task.FromResult<(string topic, string payload)?>(messages.Dequeue());
                if (!connected)
                    return Task.FromResult<(string topic, string payload)?>(null);
                if (pendingReceive == null || pendingReceive.Task.IsCompleted)
                {
                    TaskCompletionSource<(string topic, string payload)?> waiting = new TaskCompletionSource<(string topic, string payload)?>();
                    pendingReceive = waiting;
                    cancellationToken.Register(() => waiting.TrySetCanceled());
                }
                return pendingReceive.Task;
            }
        }

        public void Dispose()
        {
            if (connected)
            {
                try
                {
                    Send(0xE0, new byte[0]);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
            Close();
            client?.Close();
        }

        private void ReadLoop()
        {
            try
            {
                while (connected)
                {
                    byte header;
                    byte[] body = ReadPacket(out header);
                    switch (header >> 4)
                    {
                        case 3:
                            OnPublish(header, body);
                            break;
                        case 6:
                            // PUBREL of an exactly-once message: complete it with PUBCOMP.
                            Send(0x70, new byte[] { body[0], body[1] });
                            break;
                        case 9:
                            Acknowledge((body[0] << 8) | body[1], body);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Close();
            }
        }

        private void OnPublish(byte header, byte[] body)
        {
            int qos = (header >> 1) & 0x03;
            int topicLength = (body[0] << 8) | body[1];
            string topic = Encoding.UTF8.GetString(body, 2, topicLength);
            int offset = 2 + topicLength;
            if (qos > 0)
            {
                byte[] id = { body[offset], body[offset + 1] };
                offset += 2;
                // PUBACK for at-least-once, PUBREC for exactly-once.
                Send(qos == 1 ? (byte)0x40 : (byte)0x50, id);
            }
            string payload = Encoding.UTF8.GetString(body, offset, body.Length - offset);

            TaskCompletionSource<(string topic, string payload)?> waiting = null;
            lock (sync)
            {
                if (pendingReceive != null && !pendingReceive.Task.IsCompleted)
                {
                    waiting = pendingReceive;
                    pendingReceive = null;
                }
                else
                {
                    messages.Enqueue((topic, payload));
                }
            }
            if (waiting != null && !waiting.TrySetResult((topic, payload)))
            {
                lock (sync)
                    messages.Enqueue((topic, payload));
            }
        }

        private void Close()
        {
            connected = false;
            TaskCompletionSource<(string topic, string payload)?> waiting;
            List<TaskCompletionSource<byte[]>> waitingAcks;
            lock (sync)
            {
                waiting = pendingReceive;
                pendingReceive = null;
                waitingAcks = new List<TaskCompletionSource<byte[]>>(acknowledgements.Values);
                acknowledgements.Clear();
            }
            waiting?.TrySetResult(null);
            foreach (TaskCompletionSource<byte[]> ack in waitingAcks)
                ack.TrySetException(new IOException("The connection to the MQTT broker was closed."));
            stream?.Dispose();
        }

        private int NextPacketId()
        {
            return Interlocked.Increment(ref nextPacketId) % 65535 + 1;
        }

        private TaskCompletionSource<byte[]> Expect(int packetId)
        {
            if (!connected)
                throw new InvalidOperationException("MQTT connection is not established");
            TaskCompletionSource<byte[]> ack = new TaskCompletionSource<byte[]>();
            lock (sync)
                acknowledgements[packetId] = ack;
            return ack;
        }

        private void Acknowledge(int packetId, byte[] body)
        {
            TaskCompletionSource<byte[]> ack;
            lock (sync)
            {
                if (!acknowledgements.TryGetValue(packetId, out ack))
                    return;
                acknowledgements.Remove(packetId);
            }
            ack.TrySetResult(body);
        }

        private void Send(byte header, byte[] body)
        {
            List<byte> packet = new List<byte> { header };
            int length = body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.Add(length > 0 ? (byte)(digit | 0x80) : digit);
            }
            while (length > 0);
            packet.AddRange(body);
            lock (client)
            {
                stream.Write(packet.ToArray(), 0, packet.Count);
                stream.Flush();
            }
        }

        private byte[] ReadPacket(out byte header)
        {
            header = ReadByte();
            int length = 0;
            int multiplier = 1;
            byte digit;
            do
            {
                digit = ReadByte();
                length += (digit & 0x7F) * multiplier;
                multiplier *= 128;
            }
            while ((digit & 0x80) != 0);

            byte[] body = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0)
                    throw new IOException("The MQTT broker closed the connection.");
                read += n;
            }
            return body;
        }

        private byte ReadByte()
        {
            int value = stream.ReadByte();
            if (value < 0)
                throw new IOException("The MQTT broker closed the connection.");
            return (byte)value;
        }

        private static byte[] EncodeString(string value)
        {
            byte[] text = Encoding.UTF8.GetBytes(value ?? "");
            byte[] encoded = new byte[text.Length + 2];
            encoded[0] = (byte)(text.Length >> 8);
            encoded[1] = (byte)text.Length;
            Array.Copy(text, 0, encoded, 2, text.Length);
            return encoded;
        }
    }
}
