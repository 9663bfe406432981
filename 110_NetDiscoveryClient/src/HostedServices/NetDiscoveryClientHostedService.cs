/*
 * Runs discovery rounds in the background. Each round waits for a signal from the shared discovery
 * service, multicasts a JSON request over UDP carrying this host's TCP address and port, then
 * accepts TCP connections for four seconds. Each connection is read to its end, parsed as
 * DiscoveryInfo, and added to or updated in the shared store by Identification. The signal is then
 * released and the loop sleeps for the interval. The constructor resolves option defaults once, so
 * later code reads only _options.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NetDiscoveryClient.Interfaces;
using NetDiscoveryCore.Helpers;
using NetDiscoveryCore.Models;
using NetDiscoveryCore.Options;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

namespace NetDiscoveryClient.HostedServices
{
    public class NetDiscoveryClientHostedService : BackgroundService
    {
        private readonly ILogger<NetDiscoveryClientHostedService> _logger;
        private readonly NetDiscoveryOptions _options;
        private readonly IDiscoveryService _discoveryService;
        private readonly Socket _socket = new Socket(AddressFamily.InterNetwork,
                                                        SocketType.Dgram,
                                                        ProtocolType.Udp);

        public NetDiscoveryClientHostedService(ILogger<NetDiscoveryClientHostedService> logger,
                                               IOptions<NetDiscoveryOptions> options,
                                               IDiscoveryService discoveryService,
                                               IHostingEnvironment hostingEnvironment)
        {
            _logger = logger;
            _discoveryService = discoveryService;
            var discoveryOptions = options.Value;
            // Copies the options and fills each unset value. For example, an Interval of
            // TimeSpan.Zero becomes 2 seconds, a MulticastPort of 0 becomes 11235 and a TcpPort of
            // 0 becomes 13000. TcpAddress is copied as is and resolved later if it is null.
            _options = new NetDiscoveryOptions
            {
                Address = discoveryOptions.Address ?? IPAddressHelper.GetLocalAddress(),
                ApplicationName = discoveryOptions.ApplicationName ?? hostingEnvironment.ApplicationName,
                Identification = discoveryOptions.Identification ?? Guid.NewGuid().ToString(),
                Interval = discoveryOptions.Interval != TimeSpan.Zero ? discoveryOptions.Interval : TimeSpan.FromSeconds(2),
                MulticastAddress = discoveryOptions.MulticastAddress ?? "230.230.230.230",
                MulticastPort = discoveryOptions.MulticastPort != 0 ? discoveryOptions.MulticastPort : 11235,
                TcpAddress = discoveryOptions.TcpAddress,
                TcpPort = discoveryOptions.TcpPort != default ? discoveryOptions.TcpPort : 13000,
                PlatformGuid = discoveryOptions.PlatformGuid ?? string.Empty
            };
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogInformation($"Discovery service is starting!");

            // ReuseAddress is set before Bind so that other sockets on this host can also bind the
            // multicast port.
            var multicastSocket = new UdpClient
            {
                EnableBroadcast = true,
                ExclusiveAddressUse = false
            };

            multicastSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            multicastSocket.Client.Bind(new IPEndPoint(IPAddress.Any, _options.MulticastPort));
            var mcastIp = IPAddress.Parse(_options.MulticastAddress);
            multicastSocket.JoinMulticastGroup(mcastIp);
            var serverAddress = IPAddress.Parse(_options.MulticastAddress);
            var endPoint = new IPEndPoint(serverAddress, _options.MulticastPort);

            var hnEntry = Dns.GetHostEntry(Dns.GetHostName());
            // Without a configured TcpAddress, the first IPv4 address of this host is advertised
            // as the place to connect back.
            string tcpAddress = _options.TcpAddress ?? hnEntry.AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
            // Built once before the loop, so every round sends the same payload, including the
            // SentAt taken here.
            var requestInfo = new DiscoveryReqeustInfo
            {
                Identification = _options.Identification,
                SentAt = DateTime.UtcNow,
                PlatformGuid = _options.PlatformGuid,
                TcpAddress = tcpAddress,
                TcpPort = _options.TcpPort
            };

            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    // Blocks until the shared semaphore, which starts at zero, has a count, so no
                    // round runs before DiscoverServicesAsync releases one.
                    await _discoveryService.WaitReleaseAsync(new CancellationTokenSource().Token);
                    var buffer = Encoding.ASCII.GetBytes(JsonConvert.SerializeObject(requestInfo));
                    var cts = new CancellationTokenSource();
                    var token = cts.Token;

                    // The listener binds to the first IPv4 address that the advertised TcpAddress
                    // resolves to, on the advertised port.
                    var ipHostEntry = Dns.GetHostEntry(requestInfo.TcpAddress);
                    var server = new TcpListener(ipHostEntry.AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork), _options.TcpPort);
                    
                    var tasks = new List<Task>();
                    var discover =  Task.Run(async () =>
                    {
                        // The listener starts before the multicast is sent, so replies that arrive
                        // right after the datagram find it already accepting.
                        server.Start();
                        multicastSocket?.Send(buffer, buffer.Length, endPoint);
                        while (!token.IsCancellationRequested)
                        {
                            try
                            {
                                TcpClient client = await server.AcceptTcpClientAsync();
                                try
                                {
                                    // ProcessIncommingData runs synchronously and returns a
                                    // completed task. Its exceptions, such as the one for an empty
                                    // payload, are therefore caught and logged here, and the
                                    // accept loop continues.
                                    var task = ProcessIncommingData(client);
                                    tasks.Add(task);
                                }
                                catch (Exception ex)
                                {
                                    _logger.LogError(ex.Message, ex);
                                }
                                finally
                                {
                                    client = null;
                                }
                            }
                            catch (SocketException sex)
                            {
                                // Interrupted errors are not logged; any other socket error is
                                // logged.
                                if (sex.SocketErrorCode != SocketError.Interrupted)
                                    _logger.LogError(sex.Message, sex);
                            }
                        }
                    });

                    // The accept window is fixed at 4000 ms whatever the Interval is. With the
                    // default 2 s interval, a full round takes about 6 s plus any wait for the
                    // signal.
                    await Task.Delay(4000);
                    cts.Cancel();
                    await Task.WhenAll(tasks);
                    server.Stop();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex.Message, ex);
                }

                // Called outside the try, so the signal is returned even when the round failed,
                // which lets a waiting DiscoverServicesAsync complete.
                _discoveryService.ReleaseSignal();

                await Task.Delay((int)_options.Interval.TotalMilliseconds, stoppingToken);
            }

            _logger.LogInformation($"Discovery service is stopping");
        }

        private Task ProcessIncommingData(TcpClient client)
        {
            int i;
            // Reads in 256-byte chunks until the peer closes its side. ASCII maps one byte to one
            // character, so a chunk boundary never splits a character.
            var bytes = new byte[256];
            var data = string.Empty;

            using (client)
            {
                NetworkStream stream = client.GetStream();
                while ((i = stream.Read(bytes, 0, bytes.Length)) != 0)
                {
                    data += Encoding.ASCII.GetString(bytes, 0, i);
                }

                if (string.IsNullOrEmpty(data))
                {
                    throw new ArgumentNullException("jsonData");
                }

                var infoFromServer = JsonConvert.DeserializeObject<DiscoveryInfo>(data);
                if (infoFromServer != null)
                {
                    _logger.LogInformation($"Received data from {infoFromServer.ApplicationName} with address {infoFromServer.Address}");
                    // Matching is by Identification: an unknown one is added, and a known one goes
                    // to UpdateDiscoveryService.
                    var discoveredService = _discoveryService.GetDiscoveryService(infoFromServer.Identification);
                    if (discoveredService == null)
                    {
                        _discoveryService.AddDiscoveredService(infoFromServer);
                    }
                    else
                    {
                        _discoveryService.UpdateDiscoveryService(infoFromServer);
                    }
                }
            }
            return Task.CompletedTask;
        }
    }
}
