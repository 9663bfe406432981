// Stands in for XenAPI's VM class (the Citrix XenServer SDK, not served here): a VM of the in-memory
// pool (StandInServer); power operations change its power state as the host would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace XenAPI
{
    public enum vm_power_state
    {
        Halted,
        Paused,
        Running,
        Suspended,
        unknown
    }

    public class VM : XenObject<VM>
    {
        public string name_label { get; set; } = "";
        public string name_description { get; set; } = "";
        public vm_power_state power_state { get; set; } = vm_power_state.Halted;
        public bool is_a_template { get; set; }
        public bool is_a_snapshot { get; set; }
        public bool is_control_domain { get; set; }
        public XenRef<VM> snapshot_of { get; set; } = XenRef<VM>.Null;
        public Dictionary<string, string> other_config { get; set; } = new Dictionary<string, string>();
        public string[] tags { get; set; } = new string[0];
        public long domid { get; set; } = -1;
        public XenRef<Host> affinity { get; set; } = XenRef<Host>.Null;
        public XenRef<Host> resident_on { get; set; } = XenRef<Host>.Null;
        public XenRef<VM_guest_metrics> guest_metrics { get; set; } = XenRef<VM_guest_metrics>.Null;
        public XenRef<VM_appliance> appliance { get; set; } = XenRef<VM_appliance>.Null;
        public long memory_target { get; set; }
        public long memory_static_max { get; set; }
        public long memory_static_min { get; set; }
        public long memory_dynamic_max { get; set; }
        public long memory_dynamic_min { get; set; }
        public long VCPUs_max { get; set; }
        public long VCPUs_at_startup { get; set; }
        public double HVM_shadow_multiplier { get; set; }
        public string HVM_boot_policy { get; set; } = "";
        public Dictionary<string, string> HVM_boot_params { get; set; } = new Dictionary<string, string>();

        /// <summary>Worked out by the pool from its VBDs, VIFs and snapshots.</summary>
        public List<XenRef<VBD>> VBDs { get; private set; } = new List<XenRef<VBD>>();
        public List<XenRef<VIF>> VIFs { get; private set; } = new List<XenRef<VIF>>();
        public List<XenRef<VM>> snapshots { get; private set; } = new List<XenRef<VM>>();

        internal override void Fill(StandInServer server)
        {
            VBDs = Referring<VBD>(server, v => v.VM, opaque_ref);
            VIFs = Referring<VIF>(server, v => v.VM, opaque_ref);
            snapshots = Referring<VM>(server, v => v.snapshot_of, opaque_ref);
        }

        public static List<XenRef<VM>> get_all(Session session) => Calls<VM>.All(session);

        public static VM get_record(Session session, string vm) => Calls<VM>.Record(session, vm);

        public static Dictionary<XenRef<VM>, VM> get_all_records(Session session) => Calls<VM>.AllRecords(session);

        public static List<XenRef<VM>> get_by_name_label(Session session, string label) => Calls<VM>.Where(session, v => v.name_label == label);

        public static XenRef<VM> get_by_uuid(Session session, string uuid) => Calls<VM>.ByUuid(session, uuid);

        public static List<XenRef<VBD>> get_VBDs(Session session, string vm) => get_record(session, vm).VBDs;

        public static List<XenRef<VIF>> get_VIFs(Session session, string vm) => get_record(session, vm).VIFs;

        public static List<XenRef<VM>> get_snapshots(Session session, string vm) => get_record(session, vm).snapshots;

        public static XenRef<VM_guest_metrics> get_guest_metrics(Session session, string vm) => Calls<VM>.Live(session, vm).guest_metrics;

        public static XenRef<VM> create(Session session, VM record) => Calls<VM>.Create(session, record);

        /// <summary>Destroys the VM with its VBDs and VIFs; its disks (VDIs) stay.</summary>
        public static void destroy(Session session, string vm)
        {
            VM live = Calls<VM>.Live(session, vm);
            if (live.power_state != vm_power_state.Halted && !live.is_a_snapshot)
            {
                throw BadPowerState(vm, vm_power_state.Halted, live);
            }
            foreach (XenRef<VBD> vbd in get_VBDs(session, vm))
            {
                Calls<VBD>.Destroy(session, vbd);
            }
            foreach (XenRef<VIF> vif in get_VIFs(session, vm))
            {
                Calls<VIF>.Destroy(session, vif);
            }
            Calls<VM>.Destroy(session, vm);
        }

        public static void start(Session session, string vm, bool start_paused, bool force)
        {
            VM live = Calls<VM>.Live(session, vm);
            if (live.is_a_template)
            {
                throw new Failure("VM_IS_TEMPLATE", vm, "start");
            }
            Expect(vm, live, vm_power_state.Halted);
            Host host;
            live.resident_on = live.affinity.opaque_ref != XenRef<Host>.Null && session.Server.Records<Host>().Any(h => h.Key == live.affinity.opaque_ref)
                ? live.affinity
                : new XenRef<Host>(session.this_host);
            host = session.Server.Live<Host>(live.resident_on);
            if (!host.enabled)
            {
                throw new Failure("HOST_DISABLED", live.resident_on);
            }
            live.domid = session.Server.NextDomid();
            live.power_state = start_paused ? vm_power_state.Paused : vm_power_state.Running;
        }

        public static void clean_shutdown(Session session, string vm) => Halt(session, vm, true);

        public static void hard_shutdown(Session session, string vm) => Halt(session, vm, false);

        public static void shutdown(Session session, string vm) => Halt(session, vm, true);

        public static void clean_reboot(Session session, string vm) => Reboot(session, vm, true);

        public static void hard_reboot(Session session, string vm) => Reboot(session, vm, false);

        public static void suspend(Session session, string vm)
        {
            VM live = Calls<VM>.Live(session, vm);
            Expect(vm, live, vm_power_state.Running);
            live.power_state = vm_power_state.Suspended;
            live.domid = -1;
        }

        public static XenRef<Task> async_clean_shutdown(Session session, string vm) => Task.Run(session, "VM.clean_shutdown", () => clean_shutdown(session, vm));

        public static XenRef<Task> async_hard_shutdown(Session session, string vm) => Task.Run(session, "VM.hard_shutdown", () => hard_shutdown(session, vm));

        public static XenRef<Task> async_clean_reboot(Session session, string vm) => Task.Run(session, "VM.clean_reboot", () => clean_reboot(session, vm));

        public static XenRef<Task> async_hard_reboot(Session session, string vm) => Task.Run(session, "VM.hard_reboot", () => hard_reboot(session, vm));

        /// <summary>Moves a running VM to another host of the pool.</summary>
        public static void pool_migrate(Session session, string vm, string host, Dictionary<string, string> options)
        {
            VM live = Calls<VM>.Live(session, vm);
            Expect(vm, live, vm_power_state.Running);
            if (!session.Server.Live<Host>(host).enabled)
            {
                throw new Failure("HOST_DISABLED", host);
            }
            live.resident_on = host;
        }

        public static XenRef<Task> async_pool_migrate(Session session, string vm, string host, Dictionary<string, string> options) =>
            Task.Run(session, "VM.pool_migrate", () => pool_migrate(session, vm, host, options));

        /// <summary>A copy of the VM, halted, under a new name; its disks are cloned.</summary>
        public static XenRef<VM> clone(Session session, string vm, string new_name) => Copy(session, vm, new_name, false);

        /// <summary>A snapshot of the VM (its disks cloned), listed in the VM's snapshots.</summary>
        public static XenRef<VM> snapshot(Session session, string vm, string new_name) => Copy(session, vm, new_name, true);

        /// <summary>Makes the disks a template describes and turns the clone into an installed VM.</summary>
        public static void provision(Session session, string vm)
        {
            VM live = Calls<VM>.Live(session, vm);
            if (!live.is_a_template)
            {
                throw new Failure("VM_NOT_A_TEMPLATE", vm);
            }
            live.is_a_template = false;
        }

        public static void set_name_label(Session session, string vm, string label) => Calls<VM>.Live(session, vm).name_label = label;

        public static void set_name_description(Session session, string vm, string description) => Calls<VM>.Live(session, vm).name_description = description;

        public static void set_tags(Session session, string vm, string[] tags) => Calls<VM>.Live(session, vm).tags = (string[])tags.Clone();

        public static void set_appliance(Session session, string vm, string appliance)
        {
            session.Server.Live<VM_appliance>(appliance);
            Calls<VM>.Live(session, vm).appliance = appliance;
        }

        private static XenRef<VM> Copy(Session session, string vm, string name, bool asSnapshot)
        {
            VM source = Calls<VM>.Live(session, vm);
            VM copy = source.Copy();
            copy.uuid = null;
            copy.name_label = name;
            copy.is_a_snapshot = asSnapshot;
            copy.snapshot_of = asSnapshot ? vm : XenRef<VM>.Null;
            copy.power_state = vm_power_state.Halted;
            copy.domid = -1;
            copy.resident_on = XenRef<Host>.Null;
            XenRef<VM> made = session.Server.Add(copy);
            foreach (XenRef<VBD> vbd in get_VBDs(session, vm))
            {
                VBD disk = Calls<VBD>.Live(session, vbd).Copy();
                disk.uuid = null;
                disk.VM = made;
                if (disk.type == vbd_type.Disk && disk.VDI.opaque_ref != XenRef<VDI>.Null)
                {
                    disk.VDI = VDI.clone(session, disk.VDI, null);
                }
                session.Server.Add(disk);
            }
            foreach (XenRef<VIF> vif in get_VIFs(session, vm))
            {
                VIF nic = Calls<VIF>.Live(session, vif).Copy();
                nic.uuid = null;
                nic.VM = made;
                session.Server.Add(nic);
            }
            return made;
        }

        private static void Halt(Session session, string vm, bool clean)
        {
            VM live = Calls<VM>.Live(session, vm);
            if (live.power_state == vm_power_state.Halted || (clean && live.power_state != vm_power_state.Running))
            {
                throw BadPowerState(vm, vm_power_state.Running, live);
            }
            live.power_state = vm_power_state.Halted;
            live.domid = -1;
            live.resident_on = XenRef<Host>.Null;
        }

        private static void Reboot(Session session, string vm, bool clean)
        {
            VM live = Calls<VM>.Live(session, vm);
            if (live.power_state != vm_power_state.Running && (clean || live.power_state != vm_power_state.Paused))
            {
                throw BadPowerState(vm, vm_power_state.Running, live);
            }
            live.domid = session.Server.NextDomid();
            live.power_state = vm_power_state.Running;
        }

        private static void Expect(string vm, VM live, vm_power_state expected)
        {
            if (live.power_state != expected)
            {
                throw BadPowerState(vm, expected, live);
            }
        }

        private static Failure BadPowerState(string vm, vm_power_state expected, VM live) =>
            new Failure("VM_BAD_POWER_STATE", vm, expected.ToString().ToLowerInvariant(), live.power_state.ToString().ToLowerInvariant());
    }

    public class VM_guest_metrics : XenObject<VM_guest_metrics>
    {
    }

    public enum vm_appliance_operation
    {
        start,
        clean_shutdown,
        hard_shutdown,
        shutdown,
        unknown
    }

    /// <summary>A vApp: a named group of VMs.</summary>
    public class VM_appliance : XenObject<VM_appliance>
    {
        public VM_appliance()
        {
        }

        public VM_appliance(string uuid, string name_label, string name_description, List<vm_appliance_operation> allowed_operations,
            Dictionary<string, vm_appliance_operation> current_operations, List<XenRef<VM>> VMs)
        {
            this.uuid = uuid;
            this.name_label = name_label;
            this.name_description = name_description;
            this.allowed_operations = allowed_operations;
            this.current_operations = current_operations;
            this.VMs = VMs;
        }

        public string name_label { get; set; } = "";
        public string name_description { get; set; } = "";
        public List<vm_appliance_operation> allowed_operations { get; set; } = new List<vm_appliance_operation>();
        public Dictionary<string, vm_appliance_operation> current_operations { get; set; } = new Dictionary<string, vm_appliance_operation>();
        public List<XenRef<VM>> VMs { get; set; } = new List<XenRef<VM>>();

        internal override void Fill(StandInServer server)
        {
            VMs = Referring<VM>(server, v => v.appliance, opaque_ref);
        }

        public static XenRef<VM_appliance> create(Session session, VM_appliance record) => Calls<VM_appliance>.Create(session, record);

        public static VM_appliance get_record(Session session, string appliance) => Calls<VM_appliance>.Record(session, appliance);

        public static List<XenRef<VM_appliance>> get_by_name_label(Session session, string label) =>
            Calls<VM_appliance>.Where(session, a => a.name_label == label);

        /// <summary>Destroys the vApp; its VMs stay, outside any vApp.</summary>
        public static void destroy(Session session, string appliance)
        {
            foreach (VM vm in session.Server.All<VM>().Where(v => v.appliance.opaque_ref == appliance))
            {
                vm.appliance = XenRef<VM_appliance>.Null;
            }
            Calls<VM_appliance>.Destroy(session, appliance);
        }
    }
}
