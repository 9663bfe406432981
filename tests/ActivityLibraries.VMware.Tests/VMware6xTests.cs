using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.Security;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Helpers.Cryptography;
using VMware.Vim;
using Xunit;

namespace ActivityLibraries.VMware.Tests
{
    // 037 (VMware 6.x) against the VMware.Vim stand-in: an in-memory vCenter at 127.0.0.1:9437 that
    // each test seeds (datacenter dc1, host esx01 in a compute resource, VM web01 powered off with
    // 2 CPUs and 2048 MB); any other address is unreachable.
    public class VMware6xTests : IDisposable
    {
        private const string Address = "127.0.0.1:9437";

        private readonly VCenter vcenter = new VCenter("https://" + Address + "/sdk", "administrator", "secret");
        private readonly VirtualMachine web01;

        public VMware6xTests()
        {
            Datacenter dc = vcenter.Add(vcenter.RootFolder, new Datacenter { Name = "dc1" });
            ComputeResource compute = vcenter.Add(vcenter.Get<Folder>(dc.HostFolder), new ComputeResource { Name = "esx01" });
            compute.ResourcePool = vcenter.Add(compute, new ResourcePool { Name = "Resources" }).MoRef;
            HostSystem host = vcenter.Add(compute, new HostSystem { Name = "esx01" });
            web01 = vcenter.Add(vcenter.Get<Folder>(dc.VmFolder), new VirtualMachine
            {
                Name = "web01",
                ResourcePool = compute.ResourcePool,
                Runtime = new VirtualMachineRuntimeInfo { Host = host.MoRef },
                Config = new VirtualMachineConfigInfo { Hardware = new VirtualHardware { NumCPU = 2, MemoryMB = 2048 } },
            });
        }

        public void Dispose() => vcenter.Dispose();

        internal static SecureString Key(string key)
        {
            SecureString s = new SecureString();
            foreach (char c in key)
            {
                s.AppendChar(c);
            }
            return s;
        }

        private static string Encrypted(string password) => Encrypt.TripleDES(password, Key("LSB_KEY_PLACEHOLDER"));

        private static VMwareConnect Connect(string persistable, string useSecure, string hostName = "127.0.0.1") => new VMwareConnect
        {
            hostName = new InArgument<string>(hostName),
            username = new InArgument<string>("administrator"),
            Password = Encrypted("secret"),
            UseSecure = useSecure,
            Persistable = persistable,
            StopOnError = "No",
        };

        [Fact]
        public void Connect_persistable_gives_the_sdk_address_and_the_encrypted_password()
        {
            Workflow run = Workflow.Run(Connect("True", "False"));

            PersistanceConnection conn = Assert.IsType<PersistanceConnection>(run["Output"]);
            Assert.Equal("http://127.0.0.1/sdk", conn.Address);
            Assert.Equal("administrator", conn.Username);
            Assert.Equal("secret", Decrypt.TripleDES(conn.Password, Key("LSB_KEY_PLACEHOLDER")));
        }

        [Fact]
        public void Connect_refused_by_the_vcenter_is_tracked()
        {
            Workflow run = Workflow.Run(Connect("False", "True"));

            Assert.Null(run["Output"]);
            Assert.Contains("no vCenter is reached from here (https://127.0.0.1/sdk)", run.AllTracked);
        }

        private static VMPowerOnSVC PowerOn(object connection, string enabled, string stopOnError) => new VMPowerOnSVC
        {
            connection = new InArgument<object>(ctx => connection),
            VM = new InArgument<string>("web01 (VirtualMachine-vm-55)"),
            Wait = new InArgument<string>("true"),
            Enabled = enabled,
            StopOnError = stopOnError,
        };

        private static PersistanceConnection Persisted() => new PersistanceConnection
        {
            Address = "https://127.0.0.1/sdk",
            Username = "administrator",
            Password = Encrypted("secret"),
        };

        private Connection Connected() => (Connection)Workflow.Run(Connect("False", "True", Address))["Output"];

        private static InArgument<object> Arg(object connection) => new InArgument<object>(ctx => connection);

        private static InArgument<string> Id(VirtualMachine vm) => new InArgument<string>(vm.Name + " (VirtualMachine-" + vm.MoRef.Value + ")");

        [Fact]
        public void Connect_logs_in_and_the_session_powers_the_vm_on_and_off()
        {
            Connection conn = Connected();

            Workflow.Run(new VMPowerOnSVC { connection = Arg(conn), VM = Id(web01) });
            Assert.Equal(VirtualMachinePowerState.poweredOn, web01.Runtime.PowerState);

            Workflow.Run(new VMPowerOffSVC { connection = Arg(conn), VM = Id(web01) });
            Assert.Equal(VirtualMachinePowerState.poweredOff, web01.Runtime.PowerState);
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

            Workflow.Run(new VMPowerOnSVC { connection = Arg(persisted), VM = Id(web01) });

            Assert.Equal(VirtualMachinePowerState.poweredOn, web01.Runtime.PowerState);
        }

        [Fact]
        public void PowerOn_of_a_running_vm_tracks_the_failed_task()
        {
            web01.Runtime.PowerState = VirtualMachinePowerState.poweredOn;

            Workflow run = Workflow.Run(new VMPowerOnSVC { connection = Arg(Connected()), VM = Id(web01), StopOnError = "No" });

            Assert.Contains("InvalidPowerState: web01 is already powered on", run.AllTracked);
        }

        [Fact]
        public void PowerOn_of_an_unknown_vm_or_without_a_session_is_tracked()
        {
            Connection conn = Connected();
            Workflow unknown = Workflow.Run(new VMPowerOnSVC { connection = Arg(conn), VM = new InArgument<string>("vm-404"), StopOnError = "No" });
            conn.vSVCConnection.client.Logout();
            Workflow loggedOut = Workflow.Run(new VMPowerOnSVC { connection = Arg(conn), VM = Id(web01), StopOnError = "No" });

            Assert.Contains("ManagedObjectNotFound: VirtualMachine vm-404", unknown.AllTracked);
            Assert.Contains("NotAuthenticated", loggedOut.AllTracked);
            Assert.Equal(VirtualMachinePowerState.poweredOff, web01.Runtime.PowerState);
        }

        [Fact]
        public void Snapshots_are_taken_listed_reverted_to_and_removed_in_a_tree()
        {
            Connection conn = Connected();
            Workflow.Run(new VMTakeSnapshotSVC { connection = Arg(conn), VM = Id(web01), snapName = new InArgument<string>("before"), snapDesc = new InArgument<string>("2 GB") });
            web01.Config.Hardware.MemoryMB = 4096;
            Workflow.Run(new VMTakeSnapshotSVC { connection = Arg(conn), VM = Id(web01), snapName = new InArgument<string>("after"), snapDesc = new InArgument<string>("4 GB") });

            Workflow list = Workflow.Run(new VMListAllSnapshots { connection = Arg(conn), VM = Id(web01) });
            Assert.Equal(new[] { "before", "after" }, (Collection<string>)list["Output"]);

            Workflow.Run(new VMRevertToGivenSnapshot { connection = Arg(conn), SnapshotID = ((Collection<Collection<string>>)list["OutputID"])[0][1] });
            Assert.Equal(2048, web01.Config.Hardware.MemoryMB);

            Workflow removed = Workflow.Run(new VMRemoveSnapshot { connection = Arg(conn), VM = Id(web01), SnapShotName = new InArgument<string>("before") });
            Assert.True((bool)removed["OutputStatus"]);
            Assert.Equal("after", Assert.Single(web01.Snapshot.RootSnapshotList).Name);
        }

        [Fact]
        public void Clone_puts_a_powered_off_copy_beside_the_vm()
        {
            Workflow run = Workflow.Run(new CloneVM { connection = Arg(Connected()), VM = Id(web01), vmName = new InArgument<string>("web02") });

            VirtualMachine web02 = vcenter.Get<VirtualMachine>(new ManagedObjectReference { Type = "VirtualMachine", Value = (string)run["Output"] });
            Assert.Equal("web02", web02.Config.Name);
            Assert.Equal(2048, web02.Config.Hardware.MemoryMB);
            Assert.Equal(VirtualMachinePowerState.poweredOff, web02.Runtime.PowerState);
            Assert.Equal(web01.Parent.Value, web02.Parent.Value);
        }

        [Fact]
        public void Edit_reconfigures_the_vm()
        {
            Workflow run = Workflow.Run(new VMEdit
            {
                connection = Arg(Connected()),
                VM = Id(web01),
                MemoryMB = new InArgument<long>(4096),
                numCPUs = new InArgument<int>(4),
                cpuReservation = new InArgument<long>(500),
                syncTimeWithHost = "true",
            });

            Assert.Equal("Completed", run["Output"]);
            Assert.Equal(4096, web01.Config.Hardware.MemoryMB);
            Assert.Equal(4, web01.Config.Hardware.NumCPU);
            Assert.Equal(500, web01.Config.CpuAllocation.Reservation);
            Assert.True(web01.Config.Tools.SyncTimeWithHost);
            Assert.Equal("192", Assert.Single(web01.Config.ExtraConfig).Value);
        }

        [Fact]
        public void Exists_tells_a_vm_of_the_inventory_from_an_unknown_one()
        {
            Connection conn = Connected();

            Assert.True((bool)Workflow.Run(new VMExists { connection = Arg(conn), VM = Id(web01) })["Output"]);
            Assert.False((bool)Workflow.Run(new VMExists { connection = Arg(conn), VM = new InArgument<string>("vm-404") })["Output"]);
        }

        [Fact]
        public void List_finds_the_vms_of_a_folder_by_inventory_path()
        {
            Workflow run = Workflow.Run(new VMListSVC { connection = Arg(Connected()), Location = new InArgument<string>("dc1/vm"), VMName = new InArgument<string>("web01") });

            Collection<string> row = Assert.Single((Collection<Collection<string>>)run["Output"]);
            Assert.Equal(new[] { "web01", web01.MoRef.Value }, row);
            Assert.Equal(web01.MoRef.Value, run["OutputVMID"]);
        }

        [Fact]
        public void PowerOn_without_a_connection_tracks_the_error_and_goes_on()
        {
            Workflow run = Workflow.Run(PowerOn(null, "Yes", "No"));

            Assert.StartsWith("An error has occurred.", run.Tracked("")[0]);
        }

        [Fact]
        public void PowerOn_disabled_does_nothing()
        {
            Workflow run = Workflow.Run(PowerOn(Persisted(), "No", "Yes"));

            Assert.Equal("", run.AllTracked);
        }
    }
}
