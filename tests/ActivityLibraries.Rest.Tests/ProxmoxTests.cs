using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Proxmox.Activities;
using Xunit;

namespace ActivityLibraries.Rest.Tests
{
    /// <summary>The Proxmox VE API (api2/json) of a node pve1 with VM 100, template 9000 and container 200.</summary>
    public sealed class ProxmoxService : IDisposable
    {
        public const string Upid = "UPID:pve1:0000A1B2:00C3D4E5:65530000:qmstart:100:root@pam:";

        internal RestService Service { get; } = new RestService(Answer);

        private static Tuple<int, string> Answer(Received r)
        {
            string data;
            switch (r.Method + " " + r.Path.Substring("/api2/json".Length))
            {
                case "GET /nodes": data = "[{\"node\":\"pve1\",\"status\":\"online\"}]"; break;
                case "GET /nodes/pve1/qemu":
                    data = "[{\"vmid\":100,\"name\":\"web\",\"status\":\"running\",\"maxmem\":2048,\"mem\":1024,\"cpus\":2,\"cpu\":0.5,\"maxdisk\":100},"
                        + "{\"vmid\":9000,\"name\":\"tpl\",\"status\":\"stopped\",\"template\":1,\"maxdisk\":10737418240}]"; break;
                case "GET /nodes/pve1/lxc": data = "[{\"vmid\":200,\"name\":\"ct\",\"status\":\"running\"}]"; break;
                case "GET /nodes/pve1/qemu/100/status/current": data = "{\"cpu\":0.25,\"mem\":512,\"maxmem\":2048,\"status\":\"running\"}"; break;
                case "GET /nodes/pve1/qemu/100/config": data = "{\"cores\":2}"; break;
                case "GET /nodes/pve1/qemu/100/snapshot": data = "[{\"name\":\"before\"},{\"name\":\"current\"}]"; break;
                case "GET /cluster/status": data = "[{\"type\":\"cluster\",\"name\":\"c1\"}]"; break;
                case "GET /storage": data = "[{\"storage\":\"local\"},{\"storage\":\"nfs\"}]"; break;
                case "GET /storage/local/content": data = "[{\"volid\":\"local:backup/vzdump-qemu-100.vma.zst\",\"vmid\":100,\"size\":1234,\"format\":\"vma.zst\",\"ctime\":1700000000}]"; break;
                default: data = "\"" + Upid + "\""; break;
            }
            return RestService.Reply(200, "{\"data\":" + data + "}");
        }

        public void Dispose()
        {
            Service.Dispose();
        }
    }

    /// <summary>031, Proxmox activities against a local Proxmox VE API.</summary>
    public class ProxmoxTests : IClassFixture<ProxmoxService>
    {
        private readonly RestService pve;

        public ProxmoxTests(ProxmoxService service)
        {
            pve = service.Service;
        }

        private Workflow Run(Activity activity, params object[] pairs)
        {
            var inputs = new Dictionary<string, object> { { "BaseUrl", pve.Url }, { "ApiToken", "PVEAPIToken=root@pam!ci=1234" } };
            for (int i = 0; i < pairs.Length; i += 2)
                inputs.Add((string)pairs[i], pairs[i + 1]);
            return Workflow.Run(activity, inputs);
        }

        private Received Last(string method)
        {
            lock (pve.Requests)
                return pve.Requests.Last(r => r.Method == method);
        }

        /// <summary>The activities that send one change and return Proxmox's reply: activity, inputs, request sent.</summary>
        public static IEnumerable<object[]> Changes()
        {
            object[] vm = { "NodeName", "pve1", "VMId", 100 };
            yield return new object[] { new VMStartActivity(), vm, "POST /nodes/pve1/qemu/100/status/start " };
            yield return new object[] { new VMStopActivity(), vm, "POST /nodes/pve1/qemu/100/status/stop " };
            yield return new object[] { new VMRebootActivity(), vm, "POST /nodes/pve1/qemu/100/status/reboot " };
            yield return new object[] { new VMShutdownActivity(), vm, "POST /nodes/pve1/qemu/100/status/shutdown " };
            yield return new object[] { new VMDeleteActivity(), vm, "DELETE /nodes/pve1/qemu/100 " };
            yield return new object[] { new VMCreateTemplateActivity(), vm, "POST /nodes/pve1/qemu/100/template " };
            yield return new object[] { new VMCloneActivity(), new object[] { "NodeName", "pve1", "SourceVMId", 9000, "NewVMId", 101, "NewVMName", "web2" }, "POST /nodes/pve1/qemu/9000/clone newid=101&name=web2" };
            yield return new object[] { new VMCreateActivity(), new object[] { "NodeName", "pve1", "VMId", 102, "VMName", "db", "TemplateVMName", "tpl", "Cores", 2, "Memory", 1024, "DiskSize", 8, "Storage", "local" }, "POST /nodes/pve1/qemu/9000/clone newid=102&name=db" };
            yield return new object[] { new VMResizeCPUActivity(), vm.Concat(new object[] { "Cores", 4, "Sockets", 2 }).ToArray(), "POST /nodes/pve1/qemu/100/config cores=4&sockets=2" };
            yield return new object[] { new VMResizeMemoryActivity(), vm.Concat(new object[] { "Memory", 4096 }).ToArray(), "POST /nodes/pve1/qemu/100/config memory=4096" };
            yield return new object[] { new VMResizeDiskActivity(), vm.Concat(new object[] { "DiskName", "scsi0", "Size", 20 }).ToArray(), "PUT /nodes/pve1/qemu/100/resize disk=scsi0&size=20G" };
            yield return new object[] { new VMAddNetworkActivity(), vm.Concat(new object[] { "Bridge", "vmbr1", "Model", "e1000" }).ToArray(), "POST /nodes/pve1/qemu/100/config net0=e1000%2Cbridge%3Dvmbr1" };
            yield return new object[] { new VMConfigureNetworkInterfaceActivity(), vm.Concat(new object[] { "NetDevice", "net1", "Bridge", "vmbr0", "MacAddress", "AA:BB:CC:00:11:22" }).ToArray(), "PUT /nodes/pve1/qemu/100/config net1=virtio%2Cbridge%3Dvmbr0%2Cmacaddr%3DAA%3ABB%3ACC%3A00%3A11%3A22" };
            yield return new object[] { new VMSnapshotCreateActivity(), vm.Concat(new object[] { "SnapshotName", "before", "Description", "pre update" }).ToArray(), "POST /nodes/pve1/qemu/100/snapshot snapname=before&description=pre%20update" };
            yield return new object[] { new VMSnapshotDeleteActivity(), vm.Concat(new object[] { "SnapshotName", "before" }).ToArray(), "DELETE /nodes/pve1/qemu/100/snapshot/before " };
            yield return new object[] { new VMSnapshotRestoreActivity(), vm.Concat(new object[] { "SnapshotName", "before" }).ToArray(), "POST /nodes/pve1/qemu/100/snapshot/before/rollback " };
            yield return new object[] { new VMStartContainerActivity(), new object[] { "NodeName", "pve1", "ContainerId", 200 }, "POST /nodes/pve1/lxc/200/status/start " };
            yield return new object[] { new VMCreateContainerActivity(), new object[] { "NodeName", "pve1", "ContainerId", 201, "ContainerName", "ct2", "Template", "local:vztmpl/debian.tar.zst", "Storage", "local", "Memory", 512, "DiskSize", 8 },
                "POST /nodes/pve1/lxc vmid=201&ostemplate=local%3Avztmpl%2Fdebian.tar.zst&hostname=ct2&storage=local&memory=512&rootfs=8G" };
        }

        [Theory]
        [MemberData(nameof(Changes))]
        public void A_change_is_sent_to_the_VM_with_the_token_and_returns_the_task(Activity activity, object[] inputs, string sent)
        {
            var run = Run(activity, inputs);

            Assert.Contains(ProxmoxService.Upid, (string)run["Result"]);
            Received request = pve.Last;
            Assert.Equal(sent, request.Method + " " + request.Path.Substring("/api2/json".Length) + " " + request.Body);
            Assert.Equal("Bearer PVEAPIToken=root@pam!ci=1234", request.Headers["Authorization"]);
        }

        [Fact]
        public void VMCreateBackupActivity_returns_the_backup_task()
        {
            var run = Run(new VMCreateBackupActivity(), "NodeName", "pve1", "VMId", 100, "Storage", "local");
            Assert.Equal(ProxmoxService.Upid, run["TaskId"]);
            Assert.Equal("storage=local&mode=snapshot", Last("POST").Body);
        }

        [Fact]
        public void VMListActivity_lists_the_VMs_of_every_node()
        {
            var list = (List<Dictionary<string, string>>)Run(new VMListActivity())["VMList"];
            Assert.Equal(new[] { "100", "9000" }, list.Select(v => v["VMId"]));
            Assert.Equal("web", list[0]["Name"]);
            Assert.Equal("2048", list[0]["MaxMem"]);
        }

        [Fact]
        public void VMListTemplatesActivity_lists_only_templates()
        {
            var templates = (System.Collections.IList)Run(new VMListTemplatesActivity())["TemplateList"];
            Assert.Equal(1, templates.Count);
            Assert.Contains("\"TemplateId\":\"9000\"", Newtonsoft.Json.JsonConvert.SerializeObject(templates));
        }

        [Fact]
        public void VMListContainersActivity_lists_the_containers_of_every_node()
        {
            Assert.Contains("{\"ContainerId\":\"200\",\"Name\":\"ct\",\"Status\":\"running\",\"Node\":\"pve1\"}", (string)Run(new VMListContainersActivity())["JsonResult"]);
        }

        [Fact]
        public void VMListBackupsActivity_lists_the_backups_in_the_storage()
        {
            string json = (string)Run(new VMListBackupsActivity(), "Storage", "local", "VMId", (int?)100)["JsonResult"];
            Assert.Contains("\"BackupId\":\"local:backup/vzdump-qemu-100.vma.zst\"", json);
            Assert.Equal("?vmid=100&content=backup", Last("GET").Query);
        }

        [Fact]
        public void VMListSnapshotsActivity_and_VMSnapshotListActivity_list_the_snapshot_names()
        {
            Assert.Equal(new List<string> { "before", "current" }, Run(new VMListSnapshotsActivity(), "NodeName", "pve1", "VMId", 100)["Snapshots"]);
            Assert.Equal(new List<string> { "before", "current" }, Run(new VMSnapshotListActivity(), "NodeName", "pve1", "VMId", 100)["Snapshots"]);
        }

        [Fact]
        public void VMGetStatusActivity_returns_the_current_status()
        {
            Assert.Contains("\"status\":\"running\"", (string)Run(new VMGetStatusActivity(), "NodeName", "pve1", "VMId", 100)["StatusJson"]);
        }

        [Fact]
        public void VMGetResourceUsageActivity_gives_cpu_and_memory_in_percent()
        {
            var run = Run(new VMGetResourceUsageActivity(), "NodeName", "pve1", "VMId", 100);
            Assert.Equal(25.0, (double)run["CPUUsage"], 3);
            Assert.Equal(25.0, (double)run["MemoryUsage"], 3);
        }

        [Fact]
        public void VMGetClusterStatusActivity_sees_a_cluster()
        {
            Assert.True((bool)Run(new VMGetClusterStatusActivity())["IsClustered"]);
        }

        [Fact]
        public void VMGetNodeListActivity_and_VMGetStorageListActivity_list_the_names()
        {
            Assert.Equal(new List<string> { "pve1" }, Run(new VMGetNodeListActivity())["NodeNames"]);
            Assert.Equal(new List<string> { "local", "nfs" }, Run(new VMGetStorageListActivity())["StorageNames"]);
        }

        [Fact]
        public void An_unknown_template_or_a_refused_request_fails_the_step()
        {
            var error = Assert.Throws<Exception>(() => Run(new VMCreateActivity(), "NodeName", "pve1", "VMId", 103, "VMName", "x", "TemplateVMName", "nope", "Cores", 2, "Memory", 1024, "DiskSize", 8, "Storage", "local"));
            Assert.Contains("Template with name 'nope' not found.", error.Message);

            using (var refusing = new RestService(r => RestService.Reply(401, "{\"data\":null}")))
            {
                var inputs = new Dictionary<string, object> { { "BaseUrl", refusing.Url }, { "ApiToken", "bad" }, { "NodeName", "pve1" }, { "VMId", 100 } };
                Assert.Contains("Error starting VM", Assert.Throws<Exception>(() => Workflow.Run(new VMStartActivity(), inputs)).Message);
                inputs.Remove("NodeName");
                inputs.Remove("VMId");
                Assert.Contains("Error fetching VM list. Statuscode: Unauthorized", Assert.Throws<Exception>(() => Workflow.Run(new VMListActivity(), inputs)).Message);
            }
        }
    }
}
