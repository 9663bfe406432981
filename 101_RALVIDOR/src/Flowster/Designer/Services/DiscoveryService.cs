/*
 * Finds other services on the local network. It multicasts a UDP request that advertises a local
 * TCP endpoint, then accepts JSON replies on that endpoint for a four-second window. ExecuteAsync
 * is a long-running loop that waits on a semaphore before each round and releases it once the
 * round ends. GetServicesAsync clears the shared bag of replies, releases that semaphore to start
 * a round and then waits on it before returning the bag. The semaphore starts at zero, so no
 * request goes out until GetServicesAsync asks for one.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Services
{
    public class DiscoveryService
    {
        /// <summary>
        /// Supplies the multicast address and port, the optional TCP address and WaitTimeout, which
        /// is the pause between rounds.
        /// </summary>
        private Settings _options { get; set; }
        private string _currentAppHash { get; set; }
        /// <summary>
        /// Shared between the accept loop and GetServicesAsync, which empties it before each round.
        /// </summary>
        private ConcurrentBag<DiscoveryInfo> DiscoveredServices = new ConcurrentBag<DiscoveryInfo>();
        private SemaphoreSlim _signal = new SemaphoreSlim(0);
        private readonly Socket _socket = new Socket(AddressFamily.InterNetwork,
                                         SocketType.Dgram, ProtocolType.Udp);
        internal DiscoveryService(Settings settings, string currentAppHash)
        {
            _options = settings;
            _currentAppHash = currentAppHash;
        }

        public async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // Address reuse is turned on before Bind so that other sockets on the same host can
            // bind the same multicast port.
            var multicastSocket = new UdpClient
            {
                EnableBroadcast = true,
                ExclusiveAddressUse = false
            };
            multicastSocket.Client.SetSocketOption(SocketOptionLevel.Socket,
                                            SocketOptionName.ReuseAddress, true);
            multicastSocket.Client.Bind(new IPEndPoint(IPAddress.Any, _options.MulticastPort));
            IPAddress ip = IPAddress.Parse(_options.MulticastAddress);
            multicastSocket.JoinMulticastGroup(ip);

            var address = IPAddress.Parse(_options.MulticastAddress);
            var endPoint = new IPEndPoint(address, _options.MulticastPort);

            // Uses the configured TcpAddress, or else the host's first IPv4 address, and
            // advertises the first IPv4 entry from that DNS lookup. If none is found the address
            // is empty, IPAddress.Parse fails inside the loop, and each round reports that error.
            var host = Dns.GetHostEntry(_options.TcpAddress ?? GetLocalIPAddress());

            // Built once, so every round sends the same Identification and SentAt, with the
            // listening port fixed at 13000.
            var requestInfo = new DiscoveryReqeustInfo
            {
                Identification = Guid.NewGuid().ToString(),
                SentAt = DateTime.UtcNow,
                PlatformGuid = GlobalData.Instance.PlatformGuid,
                TcpAddress = host.AddressList.FirstOrDefault(x=>x.AddressFamily == AddressFamily.InterNetwork)?.ToString() ?? "",
                TcpPort = 13000
            };
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    // Blocks until GetServicesAsync releases the semaphore.
                    await _signal.WaitAsync();
                    var buffer = Encoding.ASCII.GetBytes(JsonConvert.SerializeObject(requestInfo));

                    var cts = new CancellationTokenSource();
                    var token = cts.Token;

                    var server = new TcpListener(IPAddress.Parse(requestInfo.TcpAddress), requestInfo.TcpPort);
                    var tasks = new List<Task>();

                    _ = Task.Run(async () =>
                    {
                        // The listener starts before the request is multicast, so a reply that
                        // arrives at once finds a socket listening.
                        server.Start();
                        multicastSocket?.Send(buffer, buffer.Length, endPoint);
                        // The token is checked only between accepts. A pending
                        // AcceptTcpClientAsync ends only when server.Stop runs.
                        while (!token.IsCancellationRequested)
                        {
                            try
                            {
                                var client = await server.AcceptTcpClientAsync();
                                try
                                {
                                    // ProcessIncommingData does all its work before returning, so
                                    // a bad reply throws here synchronously and is reported by the
                                    // catch below.
                                    var task = ProcessIncommingData(client);
                                    tasks.Add(task);
                                }
                                catch (Exception ex)
                                {
                                    App.ErrorHasOccurred(ex);
                                }
                            }
                            catch (SocketException ex)
                            {
                                // Stopping the listener interrupts the pending accept. That error
                                // is expected, so only other socket errors are reported.
                                if (ex.SocketErrorCode != SocketError.Interrupted) App.ErrorHasOccurred(ex, ex.Message);
                            }
                        }
                    });

                    // The collection window. After it the accept loop is cancelled, the recorded
                    // tasks are awaited and the listener is stopped.
                    await Task.Delay(4000);
                    cts.Cancel();
                    await Task.WhenAll(tasks);
                    server.Stop();
                }
                catch (Exception ex)
                {
                    App.ErrorHasOccurred(ex);
                }
                // The release happens even after a failed round, so a waiting GetServicesAsync can
                // resume.
                _signal.Release();

                // Cancelling stoppingToken during this pause throws out of ExecuteAsync and ends
                // the loop.
                await Task.Delay((int)_options.WaitTimeout.TotalMilliseconds, stoppingToken);
            }
        }
        /// <summary>
        /// Returns the first IPv4 address that DNS resolves for this host name, and throws if the
        /// host has none.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {

                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }

            throw new Exception("No network adapters with an IPv4 address in the system!");
        }
        /// <summary>
        /// Reads 256-byte ASCII chunks until the peer closes its side and Read returns 0, then
        /// parses the joined text as one DiscoveryInfo. An empty payload throws.
        /// </summary>
        private Task ProcessIncommingData(TcpClient client)
        {
            int i;
            byte[] bytes = new byte[256];
            string jsonData = string.Empty;
            using (client)
            {
                var stream = client.GetStream();

                while ((i = stream.Read(bytes, 0, bytes.Length)) != 0)
                {
                    jsonData += System.Text.Encoding.ASCII.GetString(bytes, 0, i);
                }
                if (String.IsNullOrEmpty(jsonData))
                    throw new ArgumentNullException(nameof(jsonData));
                var data = JsonConvert.DeserializeObject<DiscoveryInfo>(jsonData);
                // A reply that deserializes to null is skipped. Replies are handled one at a time
                // by the accept loop, so the duplicate check on Identification and the Add cannot
                // interleave.
                if (data != default)
                {
                    Console.WriteLine($"Received data from {data.ApplicationName} with address {data.Address}");
                    if (DiscoveredServices.FirstOrDefault(d => d.Identification == data.Identification) == null)
                        DiscoveredServices.Add(data);
                }
            }
            return Task.CompletedTask;
        }
        /// <summary>
        /// Returns the live bag itself, not a copy. With matchGuid it lazily keeps only services
        /// whose PlatformGuid equals this application's.
        /// </summary>
        public async Task<IEnumerable<DiscoveryInfo>> GetServicesAsync(CancellationToken cancellationToken, bool matchGuid = false)
        {
            // Drains the replies from any earlier round so that only this round's services are
            // returned.
            while (DiscoveredServices.TryTake(out var item)) { }
            _signal.Release();
            await _signal.WaitAsync(cancellationToken);
            var response = DiscoveredServices;
            if (matchGuid)
                return response.Where(s => s.PlatformGuid == GlobalData.Instance.PlatformGuid);
            else
                return response;
        }
    }
}
