using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RALVIDOR.Flowster.ActivityLibrary.SNMP.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Xunit;

namespace ActivityLibraries.Data.Tests
{
    /// <summary>
    /// 063, SNMP activities against the local snmpd (sysName.0, writable through the private
    /// community and the v3 user of services-setup.sh); traps go to a UDP listener of the test or
    /// come from net-snmp's snmptrap.
    /// </summary>
    [Collection("snmpd")]
    public class SnmpTests
    {
        private const string SysName = "1.3.6.1.2.1.1.5.0";

        private static string NetSnmp(string tool, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }

        private static void SetSysName(string value)
        {
            NetSnmp("snmpset", "-v2c -c private 127.0.0.1 " + SysName + " s " + value);
        }

        private static string GetSysName()
        {
            return NetSnmp("snmpget", "-v2c -c public -Oqv 127.0.0.1 " + SysName).Trim().Trim('"');
        }

        private static ObservableCollection<NameValuePair> Pairs(string name, string value)
        {
            return new ObservableCollection<NameValuePair> { new NameValuePair { Name = name, Value = value } };
        }

        private static int FreeUdpPort()
        {
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        [Fact]
        public void GetSNMP_v2c_reads_the_values_of_the_oids()
        {
            SetSysName("flowster-get");
            var run = Workflow.Run(new GetSNMP { SNMPVersion = "v2", CommunityName = "public", SNMPValues = Pairs("name", SysName) });

            Assert.Equal(new[] { SysName }, (List<string>)run["OutputOIDs"]);
            Assert.Equal(new[] { "flowster-get" }, (List<string>)run["OutputSNMPValues"]);
            Assert.Equal(new[] { "OctetString" }, (List<string>)run["OutputSNMPValueTypes"]);
        }

        [Fact]
        public void GetSNMP_v3_signs_and_encrypts_for_the_user()
        {
            SetSysName("flowster-v3");
            var run = Workflow.Run(new GetSNMP
            {
                SNMPVersion = "v3",
                Username = "flowsterv3",
                AuthenticationDigests = "SHA1",
                Password1V3 = Servers.Encrypted("flowster-auth"),
                PrivacyProtocols = "AES128",
                Password2V3 = Servers.Encrypted("flowster-priv"),
                SNMPValues = Pairs("name", SysName)
            });

            Assert.Equal(new[] { "True" }, run.Tracked("Is Authenticated"));
            Assert.Equal(new[] { "flowster-v3" }, (List<string>)run["OutputSNMPValues"]);
        }

        [Fact]
        public void SetSNMP_v2c_sets_the_value_through_the_private_community()
        {
            var run = Workflow.Run(new SetSNMP { SNMPVersion = "V2", SNMPValues = Pairs(SysName, "flowster-set") });

            Assert.True((bool)run["Output"]);
            Assert.Equal("flowster-set", GetSysName());
        }

        [Fact]
        public void SetSNMP_v3_sets_the_value_as_the_user()
        {
            var run = Workflow.Run(new SetSNMP
            {
                SNMPVersion = "V3",
                SecurityName = "flowsterv3",
                AuthenticationDigests = "SHA1",
                Password1V3 = Servers.Encrypted("flowster-auth"),
                PrivacyProtocols = "AES128",
                Password2V3 = Servers.Encrypted("flowster-priv"),
                SNMPValues = Pairs(SysName, "flowster-set3")
            });

            Assert.True((bool)run["Output"]);
            Assert.Equal("flowster-set3", GetSysName());
        }

        [Theory]
        [InlineData("V1", "02-01-00", "-A4-")]
        [InlineData("V2", "02-01-01", "-A7-")]
        [InlineData("V3", "02-01-03", "-A7-")]
        public void SendSNMPTrap_sends_a_trap_of_the_version_with_the_bindings(string version, string versionField, string pduTag)
        {
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int port = ((IPEndPoint)listener.Client.LocalEndPoint).Port;
                Workflow.Run(new SendSNMPTrap { SNMPVersion = version, Port = (ushort)port, SecurityName = "flowster", SNMPTraps = Pairs("1.3.6.1.4.1.8072.9999.1", "disk full") });

                listener.Client.ReceiveTimeout = 5000;
                IPEndPoint from = null;
                string hex = BitConverter.ToString(listener.Receive(ref from));
                // a message of the version, the trap PDU, and the binding 1.3.6.1.4.1.8072.9999.1 = "disk full"
                Assert.StartsWith("30", hex);
                Assert.Contains(versionField, hex);
                Assert.Contains(pduTag, hex);
                Assert.Contains("06-0A-2B-06-01-04-01-BF-08-CE-0F-01-04-09-" + BitConverter.ToString(Encoding.ASCII.GetBytes("disk full")), hex);
            }
        }

        [Theory]
        [InlineData("-v 1 -c public {0} 1.3.6.1.4.1.8072.9999 127.0.0.1 6 17 ''", 1)]
        [InlineData("-v 2c -c public {0} '' 1.3.6.1.6.3.1.1.5.1", 2)]
        public void SNMPTrigger_waits_for_a_trap_and_gives_its_bindings(string trap, int version)
        {
            int port = FreeUdpPort();
            Task<Workflow> waiting = Task.Run(() => Workflow.Run(new SNMPTrigger { Port = (ushort)port, TimeOut = 30 }));
            // Sent until the trigger, once listening, takes one.
            for (int i = 0; i < 40 && !waiting.Wait(500); i++)
                NetSnmp("snmptrap", string.Format(trap, "127.0.0.1:" + port) + " 1.3.6.1.4.1.8072.9999.2 s 'link down'");

            Workflow run = waiting.Result;
            Assert.Equal(version, run["OutputVersion"]);
            var bindings = (List<KeyValuePair<object, object>>)run["OutputVarBind"];
            Assert.Equal("1.3.6.1.4.1.8072.9999.2", bindings.Single().Key.ToString());
            Assert.Equal("link down", bindings.Single().Value.ToString());
        }

        [Fact]
        public void Failures_are_reported()
        {
            var noAgent = Workflow.Run(new GetSNMP { SNMPVersion = "v2", CommunityName = "public", Port = FreeUdpPort(), Timeout = 300, SNMPValues = Pairs("name", SysName) });
            Assert.False(noAgent.Outputs.TryGetValue("OutputOIDs", out object oids) && oids != null);

            var badOid = Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetSNMP { SNMPVersion = "v2", SNMPValues = Pairs("name", "not.an.oid") }));
            Assert.Contains("not.an.oid", badOid.Message);

            var wrongCommunity = Workflow.Run(new SetSNMP { SNMPVersion = "V2", SNMPValues = Pairs("1.3.6.1.2.1.1.3.0", "x") });
            Assert.False((bool)wrongCommunity["Output"]);
            Assert.Contains("ErrorStatus", wrongCommunity.AllTracked);
        }
    }
}
