/*
 * Joins a UDP multicast group and answers each discovery request by opening a TCP connection back
 * to the address and port named in the request, then writing this instance's details as ASCII
 * JSON. The constructor settles every option first, filling unset values with defaults, and
 * ExecuteAsync reads only those settled values. ExecuteAsync loops until cancellation: it receives
 * one datagram, deserializes it, replies, then waits the configured interval before receiving
 * again. Errors within one pass are logged and the loop carries on.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using NetDiscoveryCore.Helpers;
using NetDiscoveryCore.Models;
using NetDiscoveryCore.Options;
using Polly;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace NetDiscovery.HostedService
{
    public class NetDiscoveryHostedService : BackgroundService
    {
        private readonly ILogger<NetDiscoveryHostedService> _logger;
        private readonly NetDiscoveryOptions _options;
        private readonly Socket _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        private List<DiscoveryReqeustInfo> TempList = new List<DiscoveryReqeustInfo>();

        /// <summary>
        /// Each option that is null or zero is replaced. For example, MulticastPort 0 becomes
        /// 11235, Interval TimeSpan.Zero becomes two seconds, and a missing Identification becomes
        /// a new GUID string, so each construction gets a fresh identity.
        /// </summary>
        public NetDiscoveryHostedService(ILogger<NetDiscoveryHostedService> logger, IOptions<NetDiscoveryOptions> options, IHostingEnvironment hostingEnvironment)
        {
            _logger = logger;

            var optionsValue = options.Value;

            var placeholder = new NetDiscoveryOptions()
            {
                Address = optionsValue.Address ?? IPAddressHelper.GetLocalAddress(),

                ApplicationName = optionsValue.ApplicationName ?? hostingEnvironment.ApplicationName,

                Identification = optionsValue.Identification ?? Guid.NewGuid().ToString(),

                Interval = optionsValue.Interval != TimeSpan.Zero ? optionsValue.Interval : TimeSpan.FromSeconds(2),

                MulticastAddress = optionsValue.MulticastAddress ?? "230.230.230.230",

                MulticastPort = optionsValue.MulticastPort != 0 ? optionsValue.MulticastPort : 11235,

                TcpAddress = optionsValue.TcpAddress ?? "127.0.0.1",

                TcpPort = optionsValue.TcpPort != 0 ? optionsValue.TcpPort : 13000,

                PlatformGuid = optionsValue.PlatformGuid ?? String.Empty,
            };

            _options = placeholder;
        }

        protected async override Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.LogInformation("Discovery service is starting!");

            var multicastSocket = new UdpClient
            {
                EnableBroadcast = true,
                ExclusiveAddressUse = false,
            };

            // ReuseAddress is set before Bind so that other sockets on the host can share the
            // multicast port; it must precede the bind to affect it.
            multicastSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

            multicastSocket.Client.Bind(new IPEndPoint(IPAddress.Any, _options.MulticastPort));

            var mcastIp = IPAddress.Parse(_options.MulticastAddress);

            multicastSocket.JoinMulticastGroup(mcastIp);

            var remoteEp = new IPEndPoint(IPAddress.Any, _options.MulticastPort);

            // The reply payload is built once, and only SendDate changes per request.
            var infoToSend = new DiscoveryInfo()
            {
                ApplicationName = _options.ApplicationName,

                Address = _options.Address,

                Identification = _options.Identification,

                PlatformGuid = _options.PlatformGuid,
            };

            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    _logger.LogInformation("Receiving ...");

                    // Waits for the next datagram and decodes the whole buffer as ASCII, so
                    // non-ASCII characters in the JSON do not survive decoding.
                    var byteData = await multicastSocket.ReceiveAsync();

                    if (byteData.Buffer.Length > 0)
                    {
                        var data = Encoding.ASCII.GetString(byteData.Buffer);

                        // JSON that deserializes to null, such as the literal null, gets no reply.
                        // Malformed JSON throws and is logged by the outer handler.
                        var deserialize = JsonConvert.DeserializeObject<DiscoveryReqeustInfo>(data);

                        _logger.LogInformation($"Received request from {deserialize?.Identification}.");

                        if (deserialize != null)
                        {
                            infoToSend.SendDate = DateTime.UtcNow;

                            var msg = JsonConvert.SerializeObject(infoToSend);

                            var msgbyte = Encoding.ASCII.GetBytes(msg);

                            await Task.Delay(200);

                            var policy = CreateRetryPolicy();

                            // Each request opens a new TCP connection to the requester's
                            // TcpAddress and TcpPort, writes the JSON once, and closes both stream
                            // and connection.
                            policy.Execute(() =>
                            {
                                try
                                {
                                    var connection = new TcpClient(deserialize.TcpAddress, deserialize.TcpPort);

                                    var stream = connection.GetStream();

                                    stream.Write(msgbyte, 0, msgbyte.Length);

                                    stream.Close();

                                    connection.Close();
                                }
                                catch
                                {
                                }
                            });
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Failures in receiving, decoding or replying end only the current pass, so
                    // one bad datagram does not stop the service.
                    _logger.LogError(ex.Message, ex);
                }

                _logger.LogInformation($"Delay ...");

                // This delay observes stoppingToken, so a stop during the wait ends ExecuteAsync
                // with a cancellation exception. With the two-second default, at most one request
                // is handled roughly every two seconds plus processing time.
                await Task.Delay((int)_options.Interval.TotalMilliseconds, stoppingToken);
            }

            _logger.LogInformation("Discovery service is stopping");
        }

        /// <summary>
        /// Builds a Polly policy that reruns the given action up to three more times when it throws
        /// SocketException, logging a warning before each rerun.
        /// </summary>
        private Policy CreateRetryPolicy()
        {
            var RETRY_COUNT = 3;

            return Policy.Handle<SocketException>().Retry(RETRY_COUNT,onRetry: (exception, retry) =>
            {
                _logger.LogWarning(exception.Message,exception);
            });
        }
    }
}
