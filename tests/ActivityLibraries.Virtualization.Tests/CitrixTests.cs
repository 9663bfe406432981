using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ActivityLibraries.Rest2.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.Cloud;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using XenAPI;
using Xunit;

namespace ActivityLibraries.Virtualization.Tests
{
    /// <summary>
    /// 013, XenServer: the activities run on the XenAPI stand-in's in-memory pool, served at
    /// 127.0.0.1 with one host and the VMs each test seeds.
    /// </summary>
    public class XenServerTests : IDisposable
    {
        private readonly int port = Service.FreePort();
        private readonly StandInServer xen;
        private readonly XenRef<SR> sr;

        public XenServerTests()
        {
            xen = StandInServer.Serve("127.0.0.1", port, "root", "pw1");
            XenRef<Host> host = xen.Add(new Host { hostname = "xen1", address = "127.0.0.1" });
            xen.Add(new XenAPI.Pool { name_label = "pool1", master = host });
            sr = xen.Add(new SR { name_label = "Local storage", type = "lvm" });
        }

        public void Dispose()
        {
            xen.Stop();
        }

        private XenRef<XenAPI.VM> SeedVM(string name)
        {
            XenRef<XenAPI.VM> vm = xen.Add(new XenAPI.VM { name_label = name });
            XenRef<VDI> disk = xen.Add(new VDI { name_label = name + " disk", SR = sr });
            xen.Add(new VBD { VM = vm, VDI = disk, type = vbd_type.Disk, userdevice = "0" });
            return vm;
        }

        private object Connect(string persistable = "True", string password = "pw1")
        {
            return Workflow.Run(new ConnectToXenServer { Password = Service.Secret(password), Persistable = persistable, StopOnError = "Yes" },
                new Dictionary<string, object> { { "hostname", "127.0.0.1" }, { "port", port.ToString() }, { "username", "root" } })["Output"];
        }

        private static Workflow Run(System.Activities.Activity activity, object session, params object[] inputs)
        {
            var arguments = new Dictionary<string, object> { { "xenSession", session } };
            for (int i = 0; i < inputs.Length; i += 2)
            {
                arguments.Add((string)inputs[i], inputs[i + 1]);
            }
            return Workflow.Run(activity, arguments);
        }

        [Fact]
        public void Start_status_and_power_off_change_the_VMs_power_state()
        {
            XenRef<XenAPI.VM> vm = SeedVM("web1");
            object session = Connect();

            Run(new VMStart(), session, "VMName", "web1");
            var running = Run(new VMGetStatus(), session, "VMName", "web1");
            Run(new XenServerVMPowerOff { Wait = "Yes" }, session, "VMName", "web1");

            Assert.IsType<SSLXenSession>(session);
            Assert.Equal("Running", running["Output"]);
            Assert.Equal(vm_power_state.Halted, xen.Get(vm).power_state);
        }

        [Fact]
        public void Clone_through_a_persisted_connection_copies_the_VM_and_its_disk()
        {
            XenRef<XenAPI.VM> vm = SeedVM("base");
            object stored = Connect(persistable: "False");

            var run = Run(new VMClone(), stored, "VMName", "base", "CloneName", "copy1");

            XenAPI.VM clone = xen.All<XenAPI.VM>().Single(v => v.name_label == "copy1");
            Assert.IsType<PersistanceConnection>(stored);
            Assert.True((bool)run["OutputStatus"]);
            Assert.Equal(2, xen.All<VDI>().Count());
            Assert.Single(xen.All<VBD>(), b => b.VM.opaque_ref == clone.opaque_ref);
        }

        [Fact]
        public void Snapshot_is_listed_and_restoring_it_puts_a_copy_of_its_disk_back()
        {
            XenRef<XenAPI.VM> vm = SeedVM("db1");
            string disk = xen.All<VBD>().Single().VDI.opaque_ref;
            object session = Connect();

            var taken = Run(new takeSnapshot(), session, "vmName", "db1", "snapshotName", "before-update");
            var listed = Run(new SnapshotsList(), session, "vmName", "db1", "folderPath", "");
            var restored = Run(new RestoreToSnapshot(), session, "vmName", "db1", "snapshotName", "before-update");

            VBD drive = xen.All<VBD>().Single(b => b.VM.opaque_ref == vm.opaque_ref);
            Assert.True((bool)taken["OutputCode"]);
            Assert.Equal(new[] { "before-update" }, ((Collection<string>)listed["Output"]).ToArray());
            Assert.True((bool)restored["OutputCode"]);
            Assert.NotEqual(disk, drive.VDI.opaque_ref);
            Assert.DoesNotContain(xen.All<VDI>(), d => d.opaque_ref == disk);
        }

        [Fact]
        public void Pool_hosts_are_listed_and_an_ISO_is_mounted_in_the_CD_drive()
        {
            XenRef<XenAPI.VM> vm = SeedVM("app1");
            XenRef<VBD> cd = xen.Add(new VBD { VM = vm, type = vbd_type.CD, empty = true, userdevice = "3" });
            XenRef<VDI> iso = xen.Add(new VDI { name_label = "tools.iso", SR = sr });
            object session = Connect();

            var hosts = Run(new ListPoolHosts(), session);
            Run(new MountIsoToVM(), session, "VMName", "app1", "IsoName", "TOOLS.ISO");

            Host host = xen.All<Host>().Single();
            Assert.Equal(new[] { new KeyValuePair<string, string>("xen1", host.uuid) }, hosts["hostsList"]);
            Assert.Equal(iso.opaque_ref, xen.Get(cd).VDI.opaque_ref);
        }

        [Fact]
        public void Leaving_maintenance_mode_enables_the_host()
        {
            Host host = xen.All<Host>().Single();
            host.enabled = false;

            var run = Run(new MaintenanceMode { MaintenanceModeOption = "Exit", StopOnError = "Yes" }, Connect(), "UUID", host.uuid);

            Assert.True((bool)run["isOpSucceeded"]);
            Assert.True(host.enabled);
        }

        [Fact]
        public void Missing_session_stops_the_workflow_and_a_missing_VM_or_refused_login_is_reported()
        {
            var noSession = Assert.ThrowsAny<Exception>(() => Run(new VMStart { StopOnError = "Yes" }, null, "VMName", "web1"));
            var notFound = Run(new VMStart { StopOnError = "Yes" }, Connect(), "VMName", "ghost");
            var refused = Assert.ThrowsAny<Exception>(() => Connect(password: "wrong"));

            Assert.Contains("No XenServer session", noSession.Message);
            Assert.Equal(new[] { "VM ghost was not found." }, notFound.Tracked(""));
            Assert.Contains("SESSION_AUTHENTICATION_FAILED", refused.Message);
        }
    }

    /// <summary>013, Citrix Cloud and XenApp/XenDesktop.</summary>
    public class CitrixTests
    {
        [Fact]
        public void CreateCustomer_posts_the_customer_to_the_portal_API()
        {
            using (var portal = new Service())
            {
                portal.On("POST /api", 200, "<response status='ok'/>");
                object connection = Workflow.Run(new ConnectToCitrixCloud { Password = Service.Secret("pw1"), StopOnError = "Yes" },
                    new Dictionary<string, object> { { "Username", "csp" }, { "ApiURL", portal.Url + "api" } })["Output"];

                var run = Workflow.Run(new CreateCustomer { StopOnError = "Yes" }, new Dictionary<string, object> {
                    { "citrixSession", connection }, { "FullName", "A&B Ltd" }, { "ContactName", "Ann" }, { "ContactEmail", "ann@ab.example" }, { "PrimaryDomain", "ab.example" } });

                Assert.Equal("<response status='ok'/>", run["Output"]);
                Assert.Contains("action='SET'><customer><fullname>A&amp;B Ltd</fullname><contactname>Ann</contactname>", portal.Last("POST").Body);
            }
        }

        /// <summary>XenApp/XenDesktop scripts need the Citrix snap-ins of Windows PowerShell: joined only, run up to the engine.</summary>
        [Fact]
        public void XenDesktop_scripts_reach_the_PowerShell_engine_and_need_a_connection()
        {
            object stored = Workflow.Run(new ConnectToXenDesktop { Password = Service.Secret("pw1"), Persistable = "True", ConnectionType = "Remote" },
                new Dictionary<string, object> { { "server", "ddc1" }, { "username", @"LAB\admin" } })["Output"];

            var engine = Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetMachines { StopOnError = "Yes" },
                new Dictionary<string, object> { { "connection", stored }, { "DesktopGroupName", "Sales" } }));
            var missing = Assert.ThrowsAny<Exception>(() => Workflow.Run(new GetMachines { StopOnError = "Yes" },
                new Dictionary<string, object> { { "connection", null } }));

            Assert.Equal("ddc1", ((PersistanceXenApp)stored).Server);
            Assert.Contains("Windows PowerShell is not available", engine.Message);
            Assert.Contains("No XenApp/XenDesktop connection", missing.Message);
        }
    }
}
