using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.CompatibilityManagementService;
using RALVIDOR.Flowster.HttpClientManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.VirtualizationManagementService;
using Services.Tests;
using Xunit;

namespace Services.Small.Tests
{
    /// <summary>
    /// 020, the virtualization service as the REST API builds it per request: every call goes to
    /// the compatibility service (149's api/VM routes, PUT with the details as JSON), played here
    /// by a listener that answers as 149's VMController does.
    /// </summary>
    public class VirtualizationTests
    {
        static VirtualizationManagementService Service(ServiceDatabases dbs, string compatibilityAddress) =>
            new VirtualizationManagementService(new VMService(
                new CompatibilityHttpClientService(Options.Create(new BaseAddresses { CompatibilityServiceBaseAddress = compatibilityAddress })), dbs.Logging()));

        static object Answer(string route, string body) =>
            route.Contains("/Test") ? (object)true
            : route.EndsWith("/GetDatacenters") ? (object)new List<string> { "DC1" }
            : new List<VMItemDto> { new VMItemDto("vm-12", "web01") };

        static JObject Sent(CompatibilityServiceListener compatibility, string route)
        {
            var request = compatibility.Received.Single(r => r.Item1 == route);
            Assert.Equal("PUT", request.Item3);
            return JObject.Parse(request.Item2);
        }

        [Fact]
        public async Task VMware_lists_VMs_and_datacenters_and_tests_the_connection_through_149()
        {
            using (var dbs = new ServiceDatabases())
            using (var compatibility = new CompatibilityServiceListener(Answer))
            {
                var service = Service(dbs, compatibility.BaseAddress);
                var details = new VirtualMachineDetailsVM { Url = "https://vc1/sdk", UserName = "admin", UserPassword = "enc", FolderId = "group-v3", Recursive = true, Templates = false, ConnectionString = "vc1" };

                var vms = await service.GetVMList(details);
                Assert.Equal("vm-12 web01", vms.Single().Id + " " + vms.Single().Name);
                Assert.Equal("DC1", (await service.GetDatacenters(details)).Single());
                Assert.True(await service.TestVMConnection(details));

                var sent = Sent(compatibility, "/api/VM/GetVMList");
                Assert.Equal("https://vc1/sdk|admin|enc|group-v3|True|False", string.Join("|", sent["Url"], sent["UserName"], sent["UserPassword"], sent["FolderId"], sent["Recursive"], sent["Templates"]));
                Assert.Equal("https://vc1/sdk", (string)Sent(compatibility, "/api/VM/GetDatacenters")["Url"]);
                Assert.Equal("vc1", (string)Sent(compatibility, "/api/VM/TestVMConnection")["ConnectionString"]);
            }
        }

        [Fact]
        public async Task HyperV_lists_VMs_and_tests_the_connection_through_149()
        {
            using (var dbs = new ServiceDatabases())
            using (var compatibility = new CompatibilityServiceListener(Answer))
            {
                var service = Service(dbs, compatibility.BaseAddress);
                var details = new VirtualMachineDetailsVM { Url = "hv1", ConnectionString = "hv1", UserName = "admin", UserPassword = "enc" };

                Assert.Equal("web01", (await service.GetVMHVList(details)).Single().Name);
                Assert.True(await service.TestVMHVConnection(details));
                Assert.Equal("hv1", (string)Sent(compatibility, "/api/VM/GetVMHVList")["Url"]);
                Assert.Equal("hv1", (string)Sent(compatibility, "/api/VM/TestVMHVConnection")["ConnectionString"]);
            }
        }

        [Fact]
        public async Task XenServer_lists_VMs_and_tests_the_connection_through_149()
        {
            using (var dbs = new ServiceDatabases())
            using (var compatibility = new CompatibilityServiceListener(Answer))
            {
                var service = Service(dbs, compatibility.BaseAddress);
                var details = new VirtualMachineDetailsVM { VmName = "xen1", HostName = "xen1", Port = 443, UserName = "root", UserPassword = "enc" };

                Assert.Equal("vm-12", (await service.GetVMXENList(details)).Single().Id);
                Assert.True(await service.TestVMXenConnection(details));
                var sent = Sent(compatibility, "/api/VM/GetVMXENList");
                Assert.Equal("xen1|443|root", string.Join("|", sent["VmName"], sent["Port"], sent["UserName"]));
                Assert.Equal("xen1", (string)Sent(compatibility, "/api/VM/TestVMXenConnection")["HostName"]);
            }
        }

        [Fact]
        public async Task An_unreachable_compatibility_service_fails_the_call_and_is_logged()
        {
            using (var dbs = new ServiceDatabases())
            {
                var service = Service(dbs, "http://127.0.0.1:" + ServiceDatabases.FreePort());

                await Assert.ThrowsAnyAsync<Exception>(() => service.GetVMList(new VirtualMachineDetailsVM { Url = "https://vc1/sdk" }));
                var logged = dbs.Logged.Single();
                Assert.Equal("/api/Logging/LogException", logged.Item1);
                Assert.Contains("GetVMList()", logged.Item3);
            }
        }
    }
}
