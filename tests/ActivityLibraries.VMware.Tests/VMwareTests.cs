using System;
using System.Activities;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Helpers.Cryptography;
using VimApi25;
using Xunit;
using Legacy = RALVIDOR.Flowster.ActivityLibrary.VMware.Activities;

namespace ActivityLibraries.VMware.Tests
{
    // 088 (the legacy VMware set) against the VimApi25 stand-in: an in-memory vCenter at
    // 127.0.0.1:9488 that each test seeds (datacenter dc1, host esx01 in a compute resource, VM web01
    // powered off with 2 CPUs and 2048 MB); any other address is unreachable.
    public class VMwareTests : IDisposable
    {
        private const string Address = "127.0.0.1:9488";

        private readonly VCenter vcenter = new VCenter("https://" + Address + "/sdk", "administrator", "secret");
        private readonly ManagedObjectReference web01;

        public VMwareTests()
        {
            ManagedObjectReference dc = vcenter.Add(vcenter.RootFolder, "Datacenter", "dc1");
            ManagedObjectReference compute = vcenter.Add((ManagedObjectReference)vcenter[dc, "hostFolder"], "ComputeResource", "esx01");
            vcenter[compute, "resourcePool"] = vcenter.Add(compute, "ResourcePool", "Resources");
            ManagedObjectReference host = vcenter.Add(compute, "HostSystem", "esx01");
            web01 = vcenter.Add((ManagedObjectReference)vcenter[dc, "vmFolder"], "VirtualMachine", "web01", new
            {
                resourcePool = vcenter[compute, "resourcePool"],
                runtime = new VirtualMachineRuntimeInfo { host = host },
                config = new VirtualMachineConfigInfo { hardware = new VirtualHardware { numCPU = 2, memoryMB = 2048 } },
            });
        }

        public void Dispose() => vcenter.Dispose();

        // The placeholder key the library's Globals and 131's RALVIDOR.Globals hold.
        private static string Encrypted(string password) => Encrypt.TripleDES(password, VMware6xTests.Key("LSB_KEY_PLACEHOLDER"));

        private Connection Connected() => (Connection)Workflow.Run(new Legacy.VMwareConnect
        {
            hostName = new InArgument<string>(Address),
            username = new InArgument<string>("administrator"),
            Password = Encrypted("secret"),
        })["Output"];

        private static InArgument<object> Arg(object connection) => new InArgument<object>(ctx => connection);

        private InArgument<string> Web01 => new InArgument<string>("web01 (" + web01.Value + ")");

        private object State(ManagedObjectReference vm) => vcenter[vm, "runtime.powerState"];

        [Fact]
        public void Connect_refused_by_the_vcenter_is_tracked()
        {
            Workflow run = Workflow.Run(new Legacy.VMwareConnect
            {
                hostName = new InArgument<string>("127.0.0.1"),
                username = new InArgument<string>("administrator"),
                Password = Encrypted("secret"),
                UseSecure = "True",
                Persistable = "True",
                StopOnError = "No",
            });

            Assert.Null(run["Output"]);
            Assert.Contains("no vCenter is reached from here (https://127.0.0.1/sdk)", run.AllTracked);
        }

        [Fact]
        public void Connect_logs_in_and_the_session_powers_the_vm_on_and_off()
        {
            Connection conn = Connected();

            Workflow.Run(new Legacy.VMPowerOnSVC { connection = Arg(conn), VM = Web01 });
            Assert.Equal(VirtualMachinePowerState.poweredOn, State(web01));

            Workflow.Run(new Legacy.VMPowerOffSVC { connection = Arg(conn), VM = Web01 });
            Assert.Equal(VirtualMachinePowerState.poweredOff, State(web01));
        }

        [Fact]
        public void PowerOn_with_a_persisted_connection_logs_in_for_the_activity()
        {
            PersistanceConnection persisted = new PersistanceConnection
            {
                Address = "https://" + Address + "/sdk",
                Username = "administrator",
                Password = Encrypted("secret"),
            };

            Workflow.Run(new Legacy.VMPowerOnSVC { connection = Arg(persisted), VM = Web01 });

            Assert.Equal(VirtualMachinePowerState.poweredOn, State(web01));
        }

        [Fact]
        public void PowerOn_of_a_running_vm_tracks_the_failed_task()
        {
            ((VirtualMachineRuntimeInfo)vcenter[web01, "runtime"]).powerState = VirtualMachinePowerState.poweredOn;

            Workflow run = Workflow.Run(new Legacy.VMPowerOnSVC { connection = Arg(Connected()), VM = Web01, StopOnError = "No" });

            Assert.Contains("InvalidPowerState: web01 is already powered on", run.AllTracked);
        }

        [Fact]
        public void PowerOn_of_an_unknown_vm_or_without_a_session_is_tracked()
        {
            Connection conn = Connected();
            Workflow unknown = Workflow.Run(new Legacy.VMPowerOnSVC { connection = Arg(conn), VM = new InArgument<string>("vm-404"), StopOnError = "No" });
            conn.vSVCConnection.service.Logout(conn.vSVCConnection.sic.sessionManager);
            Workflow loggedOut = Workflow.Run(new Legacy.VMPowerOnSVC { connection = Arg(conn), VM = Web01, StopOnError = "No" });

            Assert.Contains("ManagedObjectNotFound: VirtualMachine vm-404", unknown.AllTracked);
            Assert.Contains("NotAuthenticated", loggedOut.AllTracked);
            Assert.Equal(VirtualMachinePowerState.poweredOff, State(web01));
        }

        [Fact]
        public void Snapshots_are_taken_in_a_tree_reverted_to_and_all_removed()
        {
            Connection conn = Connected();
            Workflow.Run(new Legacy.VMTakeSnapshotSVC { connection = Arg(conn), VM = Web01, snapName = new InArgument<string>("before"), snapDesc = new InArgument<string>("2 GB") });
            ((VirtualMachineConfigInfo)vcenter[web01, "config"]).hardware.memoryMB = 4096;
            Workflow.Run(new Legacy.VMTakeSnapshotSVC { connection = Arg(conn), VM = Web01, snapName = new InArgument<string>("after"), snapDesc = new InArgument<string>("4 GB") });

            VirtualMachineSnapshotTree before = Assert.Single((VirtualMachineSnapshotTree[])vcenter[web01, "snapshot.rootSnapshotList"]);
            Assert.Equal("after", Assert.Single(before.childSnapshotList).name);

            Workflow.Run(new Legacy.VMRevertToGivenSnapshot { connection = Arg(conn), SnapshotID = new InArgument<string>(before.snapshot.Value) });
            Assert.Equal(2048, vcenter[web01, "config.hardware.memoryMB"]);
            Assert.Equal(before.snapshot.Value, ((ManagedObjectReference)vcenter[web01, "snapshot.currentSnapshot"]).Value);

            Workflow.Run(new Legacy.VMRemoveAllSnapshotsSVC { connection = Arg(conn), VM = Web01 });
            Assert.Null(vcenter[web01, "snapshot"]);
        }

        [Fact]
        public void Clone_puts_a_powered_off_copy_beside_the_vm()
        {
            Workflow run = Workflow.Run(new Legacy.CloneVM { connection = Arg(Connected()), VM = Web01, vmName = new InArgument<string>("web02") });

            ManagedObjectReference web02 = new ManagedObjectReference { type = "VirtualMachine", Value = (string)run["Output"] };
            Assert.Equal("web02", vcenter[web02, "config.name"]);
            Assert.Equal(2048, vcenter[web02, "config.hardware.memoryMB"]);
            Assert.Equal(VirtualMachinePowerState.poweredOff, State(web02));
            Assert.Equal(((ManagedObjectReference)vcenter[web01, "parent"]).Value, ((ManagedObjectReference)vcenter[web02, "parent"]).Value);
        }

        [Fact]
        public void Edit_reconfigures_the_vm()
        {
            Workflow run = Workflow.Run(new Legacy.VMEdit
            {
                connection = Arg(Connected()),
                VM = Web01,
                MemoryMB = new InArgument<long>(4096),
                numCPUs = new InArgument<int>(4),
                cpuReservation = new InArgument<long>(500),
                cpuSharesLevel = "low",
                memorySharesLevel = "high",
                syncTimeWithHost = "true",
            });

            Assert.Equal("Completed", run["Output"]);
            Assert.Equal(4096, vcenter[web01, "config.hardware.memoryMB"]);
            Assert.Equal(4, vcenter[web01, "config.hardware.numCPU"]);
            Assert.Equal(500L, vcenter[web01, "config.cpuAllocation.reservation"]);
            Assert.Equal(SharesLevel.low, vcenter[web01, "config.cpuAllocation.shares.level"]);
            Assert.Equal(SharesLevel.high, vcenter[web01, "config.memoryAllocation.shares.level"]);
            Assert.Equal(true, vcenter[web01, "config.tools.syncTimeWithHost"]);
            Assert.Equal("192", Assert.Single((OptionValue[])vcenter[web01, "config.extraConfig"]).value);
        }

        [Fact]
        public void Exists_tells_a_vm_of_the_inventory_from_an_unknown_one()
        {
            Connection conn = Connected();

            Assert.True((bool)Workflow.Run(new Legacy.VMExists { connection = Arg(conn), VM = Web01 })["Output"]);
            Assert.False((bool)Workflow.Run(new Legacy.VMExists { connection = Arg(conn), VM = new InArgument<string>("vm-404") })["Output"]);
        }

        [Fact]
        public void List_finds_the_vms_of_a_folder_by_inventory_path()
        {
            Workflow run = Workflow.Run(new Legacy.VMListSVC { connection = Arg(Connected()), Location = new InArgument<string>("dc1/vm"), VMName = new InArgument<string>("web01") });

            Collection<string> row = Assert.Single((Collection<Collection<string>>)run["Output"]);
            Assert.Equal(new[] { "web01", web01.Value }, row);
            Assert.Equal(web01.Value, run["OutputVMID"]);
        }

        [Fact]
        public void PowerOn_without_a_connection_tracks_the_error_and_goes_on()
        {
            Workflow run = Workflow.Run(new Legacy.VMPowerOnSVC
            {
                connection = new InArgument<object>(ctx => null),
                VM = new InArgument<string>("vm-55"),
                Wait = new InArgument<string>("true"),
                StopOnError = "No",
            });

            Assert.StartsWith("An error has occurred.", run.Tracked("")[0]);
        }

        [Fact]
        public void PowerOn_disabled_does_nothing()
        {
            Workflow run = Workflow.Run(new Legacy.VMPowerOnSVC
            {
                connection = new InArgument<object>(ctx => null),
                VM = new InArgument<string>("vm-55"),
                Enabled = "No",
            });

            Assert.Equal("", run.AllTracked);
        }
    }
}
