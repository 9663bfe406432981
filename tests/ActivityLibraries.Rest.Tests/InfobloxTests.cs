using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>A WAPI of an Infoblox grid (HTTPS on 127.0.0.1) answering as Infoblox documents.</summary>
    public sealed class InfobloxService : IDisposable
    {
        private const string Network = "[{\"_ref\":\"network/ZG5zLm5ldHdvcms:10.0.0.0/24/default\",\"network\":\"10.0.0.0/24\",\"disable\":true,"
            + "\"options\":[{\"name\":\"routers\",\"num\":3,\"value\":\"10.0.0.1,10.0.0.2\"}]}]";

        private static readonly X509Certificate2 Certificate = RestService.TrustedCertificate();

        internal RestService Service { get; } = new RestService(Answer, Certificate);

        internal static Tuple<int, string> Answer(Received r)
        {
            string path = r.Path.Substring("/wapi/v1.6/".Length);
            switch (r.Method + " " + path)
            {
                case "GET ": return RestService.Reply(200, "{\"supported_objects\":[\"network\",\"record:host\"]}");
                case "GET network": return RestService.Reply(200, Network);
                case "POST network/ZG5zLm5ldHdvcms": return RestService.Reply(200, "{\"ips\":[\"10.0.0.5\",\"10.0.0.6\"]}");
                case "GET ipv4address": return RestService.Reply(200, "[{\"_ref\":\"ipv4address/Li5pcHY0:10.0.0.5\",\"ip_address\":\"10.0.0.5\",\"status\":\"USED\"},{\"_ref\":\"ipv4address/Li5pcHY1:10.0.0.6\",\"ip_address\":\"10.0.0.6\"}]");
                case "GET fixedaddress": return RestService.Reply(200, "[{\"_ref\":\"fixedaddress/ZG5zLmZpeGVk:10.0.0.5/default\",\"ipv4addr\":\"10.0.0.5\"}]");
                case "DELETE fixedaddress/ZG5zLmZpeGVk": return RestService.Reply(200, "\"fixedaddress/ZG5zLmZpeGVk:10.0.0.5/default\"");
                case "GET zone_auth": return RestService.Reply(200, "[{\"_ref\":\"zone_auth/ZG5zLnpvbmU:example.com/default\",\"fqdn\":\"example.com\"}]");
                case "GET record:ptr":
                case "GET record:a": return RestService.Reply(200, "{\"result\":[{\"_ref\":\"" + path + "/ZG5zLmJpbmQ:web.example.com/default\"}]}");
                case "DELETE record:ptr":
                case "DELETE record:a": return RestService.Reply(200, "[{\"name\":\"web.example.com\"}]");
                default: return RestService.Reply(201, "\"" + path + "/ZG5zLm5ldw:new/default\"");
            }
        }

        public void Dispose()
        {
            Service.Dispose();
        }
    }

    /// <summary>041, Infoblox activities against a local WAPI over HTTPS.</summary>
    public class InfobloxTests : IClassFixture<InfobloxService>
    {
        private readonly RestService wapi;

        public InfobloxTests(InfobloxService service)
        {
            wapi = service.Service;
        }

        private object Connect(string password = "secret")
        {
            var run = Workflow.Run(new ConnectToInfoblox { Password = RestService.Secret(password) },
                new Dictionary<string, object> { { "InfobloxIP", "127.0.0.1:" + wapi.Port }, { "User", "admin" } });
            return run["session"];
        }

        private Workflow Run(System.Activities.Activity activity, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "Session", Connect() } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return Workflow.Run(activity, inputs);
        }

        private Received Sent(string method, string path)
        {
            lock (wapi.Requests)
                return wapi.Requests.Last(r => r.Method == method && r.Path == "/wapi/v1.6/" + path);
        }

        [Fact]
        public void ConnectToInfoblox_checks_the_schema_with_basic_authentication()
        {
            Assert.NotNull(Connect());
            Received probe = Sent("GET", "");
            Assert.Equal("?_schema", probe.Query);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:secret")), probe.Headers["Authorization"]);
        }

        [Fact]
        public void DisconnectFromInfoblox_drops_the_session()
        {
            var run = Workflow.Run(new DisconnectFromInfoblox { TrackOutputs = "Yes" }, new Dictionary<string, object> { { "session", Connect() } });
            Assert.Contains("Disconnection completed successfully", run.AllTracked);
        }

        [Fact]
        public void GetFreeIPAddress_asks_the_network_for_the_next_available_ip()
        {
            Assert.Equal("10.0.0.5", Run(new GetFreeIPAddress(), "SpecifiedNetwork", "10.0.0.0/24")["Output"]);
            Received next = Sent("POST", "network/ZG5zLm5ldHdvcms");
            Assert.Equal("?_function=next_available_ip", next.Query);
            Assert.Equal("{\"num\":1}", next.Body);
        }

        [Fact]
        public void GetFreeIPAddresses_asks_for_the_given_count()
        {
            Assert.Equal(new List<string> { "10.0.0.5", "10.0.0.6" }, Run(new GetFreeIPAddresses(), "SpecifiedNetwork", "10.0.0.0/24", "IPAddressCount", 2)["Output"]);
            Assert.Equal("{\"num\":2}", Sent("POST", "network/ZG5zLm5ldHdvcms").Body);
        }

        [Fact]
        public void ReserveIP_posts_a_fixed_address()
        {
            var run = Run(new ReserveIP(), "IPv4Address", "10.0.0.5", "Name", "web", "MAC", "00:11:22:33:44:55", "Comment", "web server");
            Assert.True((bool)run["Output"]);
            JObject sent = JObject.Parse(Sent("POST", "fixedaddress").Body);
            Assert.Equal("00:11:22:33:44:55", (string)sent["mac"]);
            Assert.Equal("web server", (string)sent["comment"]);
        }

        [Fact]
        public void DeleteIPReservation_deletes_the_fixed_address_found_for_the_ip()
        {
            Assert.True((bool)Run(new DeleteIPReservation(), "IPv4Address", "10.0.0.5")["Output"]);
            Assert.Equal("?ipv4addr=10.0.0.5", Sent("GET", "fixedaddress").Query);
            Sent("DELETE", "fixedaddress/ZG5zLmZpeGVk");
        }

        [Fact]
        public void GetNetworkAreaConfiguration_returns_the_network_fields()
        {
            var output = (List<KeyValuePair<string, string>>)Run(new GetNetworkAreaConfiguration(), "SpecifiedNetwork", "10.0.0.0/24")["Output"];
            Assert.Contains(new KeyValuePair<string, string>("_ref", "ZG5zLm5ldHdvcms"), output);
            Assert.Contains(new KeyValuePair<string, string>("network", "10.0.0.0/24"), output);
        }

        [Fact]
        public void GetDhcpInfo_is_false_for_a_disabled_network()
        {
            Assert.False((bool)Run(new GetDhcpInfo(), "SpecifiedNetwork", "10.0.0.0/24")["Output"]);
            Assert.Equal("?network=10.0.0.0/24&_return_fields=disable", Sent("GET", "network").Query);
        }

        [Fact]
        public void GetGatewayAddress_returns_the_address_fields()
        {
            var output = (List<KeyValuePair<string, string>>)Run(new GetGatewayAddress(), "SpecifiedNetwork", "10.0.0.0/24", "SpecifieIPAddress", "10.0.0.5")["Output"];
            Assert.Contains(new KeyValuePair<string, string>("ip_address", "10.0.0.5"), output);
            Assert.Equal("?network=10.0.0.0/24&ip_address=10.0.0.5", Sent("GET", "ipv4address").Query);
        }

        [Fact]
        public void GetDnsAddress_returns_the_address_used_by_DNS()
        {
            var output = (List<KeyValuePair<string, string>>)Run(new GetDnsAddress(), "SpecifiedNetwork", "10.0.0.0/24", "SpecifieIPAddress", "10.0.0.5")["Output"];
            Assert.Contains(new KeyValuePair<string, string>("_ref", "Li5pcHY0"), output);
            Assert.Equal("?network=10.0.0.0/24&ip_address=10.0.0.5&usage=DNS", Sent("GET", "ipv4address").Query);
        }

        [Fact]
        public void ListDnsAddresses_lists_the_addresses_used_by_DNS()
        {
            Assert.Equal(new List<string> { "10.0.0.5", "10.0.0.6" }, Run(new ListDnsAddresses(), "SpecifiedNetwork", "10.0.0.0/24")["Output"]);
        }

        [Fact]
        public void ListGatewayAddresses_lists_the_routers_option()
        {
            Assert.Equal(new List<string> { "10.0.0.1", "10.0.0.2" }, Run(new ListGatewayAddresses(), "SpecifiedNetwork", "10.0.0.0/24")["Output"]);
        }

        [Fact]
        public void AddHost_posts_a_host_record_in_the_existing_zone()
        {
            var run = Run(new AddHost(), "HostName", "web", "FQDN", "example.com", "IPv4Address", "10.0.0.9");
            Assert.True((bool)run["Output"]);
            JObject sent = JObject.Parse(Sent("POST", "record:host").Body);
            Assert.Equal("web.example.com", (string)sent["name"]);
            Assert.Equal("10.0.0.9", (string)sent["ipv4addrs"][0]["ipv4addr"]);
            Assert.DoesNotContain(wapi.Requests.ToList(), r => r.Method == "POST" && r.Path.EndsWith("zone_auth"));
        }

        [Fact]
        public void RemoveRecordDNS_deletes_the_PTR_and_A_records_by_name()
        {
            Assert.True((bool)Run(new RemoveRecordDNS(), "DNSName", "web.example.com")["Output"]);
            Assert.Equal("?name=web.example.com", Sent("DELETE", "record:ptr").Query);
            Assert.Equal("?name=web.example.com", Sent("DELETE", "record:a").Query);
        }

        [Fact]
        public void A_refused_sign_in_bad_input_and_a_WAPI_error_fail_the_step()
        {
            using (var refusing = new RestService(r => RestService.Reply(401, "{\"Error\":\"AdmConProtoError\",\"text\":\"Authorization required\"}"), RestService.TrustedCertificate()))
            {
                var error = Assert.Throws<Exception>(() => Workflow.Run(new ConnectToInfoblox { Password = RestService.Secret("x") },
                    new Dictionary<string, object> { { "InfobloxIP", "127.0.0.1:" + refusing.Port }, { "User", "admin" } }));
                Assert.Contains("Could not connect to the specified Infoblox account", error.Message);
            }

            var invalid = Assert.Throws<Exception>(() => Run(new ReserveIP(), "IPv4Address", "10.0.0.5", "Name", "web", "MAC", "00:11", "Comment", "web#1"));
            Assert.Contains("doesn't contain special characters", invalid.Message);
            invalid = Assert.Throws<Exception>(() => Run(new AddHost(), "HostName", "web", "FQDN", "example.com"));
            Assert.Contains("valid IPv4Address or IPv6Address", invalid.Message);
        }
    }
}
