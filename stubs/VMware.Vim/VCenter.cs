// Stands in for the vCenter server that VMware.Vim's client reaches. vCenter is a whole management
// plane that can't be had here: this is a plain in-memory one that lets the callers' own code run.
// Whoever hosts the stand-in (a test) makes a VCenter at an address and seeds its inventory
// (datacenters, folders, hosts, virtual machines); a client whose ServiceUrl is that address logs in
// to it. The views a client gets are the inventory's own objects, and the operations the callers run
// change them (power state, snapshot tree, clones, configuration), each recorded as a task that
// completes at once. An address no VCenter was made at stays unreachable.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace VMware.Vim
{
    public sealed class VCenter : IDisposable
    {
        private static readonly Dictionary<string, VCenter> Running = new Dictionary<string, VCenter>(StringComparer.OrdinalIgnoreCase);

        private readonly List<ViewBase> objects = new List<ViewBase>();
        private readonly HashSet<string> sessions = new HashSet<string>();
        private readonly string user;
        private readonly string password;
        private int next;

        /// <summary>A vCenter at url (as a client's ServiceUrl names it) that accepts one user.</summary>
        public VCenter(string url, string user, string password)
        {
            Url = url;
            this.user = user;
            this.password = password;
            RootFolder = new Folder { Name = "Datacenters", ChildEntity = new ManagedObjectReference[0] };
            Register(RootFolder, "group-d1");
            SearchIndex searchIndex = new SearchIndex();
            Register(searchIndex, "SearchIndex");
            Content = new ServiceContent
            {
                RootFolder = RootFolder.MoRef,
                SearchIndex = searchIndex.MoRef,
                About = new AboutInfo { Name = "in-memory vCenter", ApiVersion = "6.0" },
            };
            lock (Running)
            {
                Running.Add(url, this);
            }
        }

        public string Url { get; }

        public Folder RootFolder { get; }

        internal ServiceContent Content { get; }

        /// <summary>
        /// Puts an entity into the inventory under parent and gives it its reference. A datacenter gets
        /// its vm, host, datastore and network folders; a virtual machine gets a runtime (powered off
        /// unless seeded otherwise) that its summary shares.
        /// </summary>
        public T Add<T>(ManagedEntity parent, T entity) where T : ManagedEntity
        {
            Register(entity);
            entity.Parent = parent.MoRef;
            Folder folder = entity as Folder;
            if (folder != null && folder.ChildEntity == null)
            {
                folder.ChildEntity = new ManagedObjectReference[0];
            }
            Datacenter datacenter = entity as Datacenter;
            if (datacenter != null)
            {
                datacenter.VmFolder = Add(datacenter, new Folder { Name = "vm" }).MoRef;
                datacenter.HostFolder = Add(datacenter, new Folder { Name = "host" }).MoRef;
                datacenter.DatastoreFolder = Add(datacenter, new Folder { Name = "datastore" }).MoRef;
                datacenter.NetworkFolder = Add(datacenter, new Folder { Name = "network" }).MoRef;
            }
            VirtualMachine vm = entity as VirtualMachine;
            if (vm != null)
            {
                vm.Config = vm.Config ?? new VirtualMachineConfigInfo();
                vm.Config.Hardware = vm.Config.Hardware ?? new VirtualHardware { Device = new VirtualDevice[0] };
                vm.Config.Name = vm.Name;
                vm.Runtime = vm.Runtime ?? new VirtualMachineRuntimeInfo();
                vm.Summary = vm.Summary ?? new VirtualMachineSummary();
                vm.Summary.Vm = vm.MoRef;
                vm.Summary.Runtime = vm.Runtime;
            }
            Listed(parent);
            return entity;
        }

        /// <summary>The inventory's object with that reference (for the host to look at or seed further).</summary>
        public T Get<T>(ManagedObjectReference moRef) where T : ViewBase => (T)Find(moRef);

        public void Dispose()
        {
            lock (Running)
            {
                Running.Remove(Url);
            }
        }

        internal static VCenter At(string url)
        {
            lock (Running)
            {
                VCenter vcenter;
                return url != null && Running.TryGetValue(url, out vcenter) ? vcenter : null;
            }
        }

        internal static InvalidOperationException Fault(string message) => new InvalidOperationException(message);

        internal UserSession Login(string userName, string pwd)
        {
            if (userName != user || pwd != password)
            {
                throw Fault("InvalidLogin: the vCenter at " + Url + " does not accept this user name and password.");
            }
            UserSession session = new UserSession { Key = Guid.NewGuid().ToString(), UserName = userName, FullName = userName };
            sessions.Add(session.Key);
            return session;
        }

        internal void Logout(string session) => sessions.Remove(session ?? "");

        internal void Check(string session)
        {
            if (session == null || !sessions.Contains(session))
            {
                throw Fault("NotAuthenticated: the session is not logged in to the vCenter at " + Url + ".");
            }
        }

        internal ViewBase Find(ManagedObjectReference moRef)
        {
            ViewBase view = moRef == null ? null : objects.FirstOrDefault(x => Same(x.MoRef, moRef));
            if (view == null)
            {
                throw Fault("ManagedObjectNotFound: " + (moRef == null ? "no object was named" : moRef.Type + " " + moRef.Value + " is not in the inventory") + ".");
            }
            return view;
        }

        internal List<EntityViewBase> FindEntities(Type viewType, ManagedObjectReference begin, NameValueCollection filter)
        {
            List<EntityViewBase> found = Below(begin == null ? RootFolder : (ManagedEntity)Find(begin))
                .Where(x => viewType.IsInstanceOfType(x) && Matches(x, filter)).Cast<EntityViewBase>().ToList();
            return found.Count == 0 ? null : found;
        }

        internal ManagedObjectReference FindByInventoryPath(string path)
        {
            ManagedEntity entity = RootFolder;
            foreach (string name in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                entity = Children(entity).FirstOrDefault(x => x.Name == name);
                if (entity == null)
                {
                    return null;
                }
            }
            return entity.MoRef;
        }

        internal ManagedObjectReference FindByIp(ManagedObjectReference datacenter, string ip, bool vmSearch)
        {
            ManagedEntity found = Below(datacenter == null ? RootFolder : (ManagedEntity)Find(datacenter)).FirstOrDefault(x => vmSearch
                ? (x as VirtualMachine)?.Guest?.IpAddress == ip
                : x is HostSystem && x.Name == ip);
            return found?.MoRef;
        }

        internal ManagedObjectReference FindChild(ManagedObjectReference entity, string name) =>
            Children((ManagedEntity)Find(entity)).FirstOrDefault(x => x.Name == name)?.MoRef;

        /// <summary>Runs an operation as a task: the task completes at once, with the result or the fault.</summary>
        internal ManagedObjectReference Run(ViewBase target, string name, Func<object> operation)
        {
            Task task = new Task();
            Register(task);
            task.Info = new TaskInfo
            {
                Key = task.MoRef.Value,
                Task = task.MoRef,
                Name = name,
                DescriptionId = target.MoRef.Type + "." + name,
                Entity = target.MoRef,
                EntityName = (target as EntityViewBase)?.Name ?? (target as VirtualMachineSnapshot)?.Tree?.Name,
                State = TaskInfoState.running,
                StartTime = DateTime.Now,
            };
            try
            {
                task.Info.Result = operation();
                task.Info.State = TaskInfoState.success;
                task.Info.Progress = 100;
            }
            catch (InvalidOperationException fault)
            {
                task.Info.State = TaskInfoState.error;
                task.Info.Error = new LocalizedMethodFault { Fault = new MethodFault(), LocalizedMessage = fault.Message };
            }
            task.Info.CompleteTime = DateTime.Now;
            return task.MoRef;
        }

        internal object PowerOn(VirtualMachine vm, ManagedObjectReference host)
        {
            if (vm.Config.Template)
            {
                throw Fault("NotSupported: " + vm.Name + " is a template and is not powered on.");
            }
            if (vm.Runtime.PowerState == VirtualMachinePowerState.poweredOn)
            {
                throw Fault("InvalidPowerState: " + vm.Name + " is already powered on.");
            }
            if (host != null)
            {
                vm.Runtime.Host = Find(host).MoRef;
            }
            vm.Runtime.PowerState = VirtualMachinePowerState.poweredOn;
            vm.Runtime.BootTime = DateTime.Now;
            return null;
        }

        internal object PowerOff(VirtualMachine vm)
        {
            if (vm.Runtime.PowerState == VirtualMachinePowerState.poweredOff)
            {
                throw Fault("InvalidPowerState: " + vm.Name + " is already powered off.");
            }
            vm.Runtime.PowerState = VirtualMachinePowerState.poweredOff;
            vm.Runtime.BootTime = null;
            return null;
        }

        /// <summary>A snapshot keeps a copy of the configuration; it becomes a child of the current one.</summary>
        internal ManagedObjectReference CreateSnapshot(VirtualMachine vm, string name, string description, bool memory, bool quiesce)
        {
            VirtualMachineSnapshot current = CurrentSnapshot(vm);
            VirtualMachineSnapshot snapshot = new VirtualMachineSnapshot { Config = Copy(vm.Config), Machine = vm, ParentSnapshot = current, Memory = memory };
            Register(snapshot);
            snapshot.Tree = new VirtualMachineSnapshotTree
            {
                Snapshot = snapshot.MoRef,
                Vm = vm.MoRef,
                Name = name,
                Description = description,
                Id = ++next,
                CreateTime = DateTime.Now,
                State = vm.Runtime.PowerState,
                Quiesced = quiesce,
                ChildSnapshotList = new VirtualMachineSnapshotTree[0],
            };
            vm.Snapshot = vm.Snapshot ?? new VirtualMachineSnapshotInfo { RootSnapshotList = new VirtualMachineSnapshotTree[0] };
            if (current == null)
            {
                vm.Snapshot.RootSnapshotList = vm.Snapshot.RootSnapshotList.Concat(new[] { snapshot.Tree }).ToArray();
            }
            else
            {
                current.Tree.ChildSnapshotList = current.Tree.ChildSnapshotList.Concat(new[] { snapshot.Tree }).ToArray();
            }
            vm.Snapshot.CurrentSnapshot = snapshot.MoRef;
            return snapshot.MoRef;
        }

        /// <summary>
        /// The machine gets the snapshot's configuration back and its power state (powered off where
        /// the memory was not kept or power-on is suppressed); the snapshot becomes the current one.
        /// </summary>
        internal object Revert(VirtualMachineSnapshot snapshot, ManagedObjectReference host, bool? suppressPowerOn)
        {
            VirtualMachine vm = snapshot.Machine;
            vm.Config = Copy(snapshot.Config);
            vm.Name = vm.Config.Name;
            vm.Runtime.PowerState = snapshot.Memory && suppressPowerOn != true ? snapshot.Tree.State : VirtualMachinePowerState.poweredOff;
            if (host != null)
            {
                vm.Runtime.Host = Find(host).MoRef;
            }
            vm.Snapshot.CurrentSnapshot = snapshot.MoRef;
            return null;
        }

        internal object RevertToCurrent(VirtualMachine vm, ManagedObjectReference host, bool? suppressPowerOn)
        {
            VirtualMachineSnapshot current = CurrentSnapshot(vm);
            if (current == null)
            {
                throw Fault("NotFound: " + vm.Name + " has no current snapshot.");
            }
            return Revert(current, host, suppressPowerOn);
        }

        /// <summary>Removes a snapshot; its children go with it or move up to its parent.</summary>
        internal object RemoveSnapshot(VirtualMachineSnapshot snapshot, bool removeChildren)
        {
            VirtualMachine vm = snapshot.Machine;
            VirtualMachineSnapshotTree[] kept = removeChildren ? new VirtualMachineSnapshotTree[0] : snapshot.Tree.ChildSnapshotList;
            Func<VirtualMachineSnapshotTree[], VirtualMachineSnapshotTree[]> replace =
                list => list.SelectMany(x => x == snapshot.Tree ? kept : new[] { x }).ToArray();
            if (snapshot.ParentSnapshot == null)
            {
                vm.Snapshot.RootSnapshotList = replace(vm.Snapshot.RootSnapshotList);
            }
            else
            {
                snapshot.ParentSnapshot.Tree.ChildSnapshotList = replace(snapshot.ParentSnapshot.Tree.ChildSnapshotList);
            }
            List<VirtualMachineSnapshot> gone = objects.OfType<VirtualMachineSnapshot>()
                .Where(x => x == snapshot || (removeChildren && Under(x, snapshot))).ToList();
            foreach (VirtualMachineSnapshot child in objects.OfType<VirtualMachineSnapshot>().Where(x => x.ParentSnapshot == snapshot))
            {
                child.ParentSnapshot = snapshot.ParentSnapshot;
            }
            objects.RemoveAll(x => gone.Contains(x));
            if (gone.Any(x => Same(x.MoRef, vm.Snapshot.CurrentSnapshot)))
            {
                vm.Snapshot.CurrentSnapshot = snapshot.ParentSnapshot?.MoRef;
            }
            if (vm.Snapshot.RootSnapshotList.Length == 0)
            {
                vm.Snapshot = null;
            }
            return null;
        }

        internal object RemoveAllSnapshots(VirtualMachine vm)
        {
            objects.RemoveAll(x => (x as VirtualMachineSnapshot)?.Machine == vm);
            vm.Snapshot = null;
            return null;
        }

        /// <summary>Applies the parts of the spec that are set to the machine's configuration.</summary>
        internal object Reconfigure(VirtualMachine vm, VirtualMachineConfigSpec spec)
        {
            VirtualMachineConfigInfo config = vm.Config;
            if (spec.Name != null)
            {
                vm.Name = config.Name = spec.Name;
            }
            config.Annotation = spec.Annotation ?? config.Annotation;
            config.GuestId = spec.GuestId ?? config.GuestId;
            config.Hardware.NumCPU = spec.NumCPUs ?? config.Hardware.NumCPU;
            config.Hardware.NumCoresPerSocket = spec.NumCoresPerSocket ?? config.Hardware.NumCoresPerSocket;
            config.Hardware.MemoryMB = (int?)spec.MemoryMB ?? config.Hardware.MemoryMB;
            config.CpuHotAddEnabled = spec.CpuHotAddEnabled ?? config.CpuHotAddEnabled;
            config.MemoryHotAddEnabled = spec.MemoryHotAddEnabled ?? config.MemoryHotAddEnabled;
            config.CpuAllocation = Merge(config.CpuAllocation, spec.CpuAllocation);
            config.MemoryAllocation = Merge(config.MemoryAllocation, spec.MemoryAllocation);
            config.Tools = Merge(config.Tools, spec.Tools);
            foreach (OptionValue option in spec.ExtraConfig ?? new OptionValue[0])
            {
                config.ExtraConfig = (config.ExtraConfig ?? new OptionValue[0]).Where(x => x.Key != option.Key).Concat(new[] { option }).ToArray();
            }
            foreach (VirtualDeviceConfigSpec change in spec.DeviceChange ?? new VirtualDeviceConfigSpec[0])
            {
                List<VirtualDevice> devices = (config.Hardware.Device ?? new VirtualDevice[0]).Where(x => change.Operation == VirtualDeviceConfigSpecOperation.add || x.Key != change.Device.Key).ToList();
                if (change.Operation != VirtualDeviceConfigSpecOperation.remove)
                {
                    devices.Add(change.Device);
                }
                config.Hardware.Device = devices.ToArray();
            }
            return null;
        }

        /// <summary>A new machine in the folder, with a copy of the source's configuration, powered off unless the spec says otherwise.</summary>
        internal ManagedObjectReference Clone(VirtualMachine source, ManagedObjectReference folderRef, string name, VirtualMachineCloneSpec spec)
        {
            Folder folder = Find(folderRef) as Folder;
            if (folder == null)
            {
                throw Fault("InvalidArgument: a clone is placed in a folder, not in " + folderRef.Type + " " + folderRef.Value + ".");
            }
            if (string.IsNullOrEmpty(name) || Children(folder).Any(x => x.Name == name))
            {
                throw Fault("DuplicateName: the name '" + name + "' is empty or already used in " + folder.Name + ".");
            }
            VirtualMachineConfigInfo config = Copy(source.Config);
            config.Template = spec.Template;
            config.Uuid = Guid.NewGuid().ToString();
            VirtualMachineRelocateSpec location = spec.Location ?? new VirtualMachineRelocateSpec();
            VirtualMachine clone = Add(folder, new VirtualMachine
            {
                Name = name,
                Config = config,
                Runtime = new VirtualMachineRuntimeInfo { Host = location.Host ?? source.Runtime.Host },
                ResourcePool = location.Pool ?? source.ResourcePool,
                Datastore = location.Datastore == null ? source.Datastore : new[] { location.Datastore },
            });
            if (spec.Config != null)
            {
                Reconfigure(clone, spec.Config);
            }
            if (spec.PowerOn)
            {
                PowerOn(clone, null);
            }
            return clone.MoRef;
        }

        private void Register(ViewBase view, string value = null)
        {
            string type = view.GetType().Name;
            view.MoRef = new ManagedObjectReference { Type = type, Value = value ?? Prefix(type) + (++next) };
            objects.Add(view);
        }

        private static string Prefix(string type)
        {
            switch (type)
            {
                case "VirtualMachine": return "vm-";
                case "Folder": return "group-";
                case "HostSystem": return "host-";
                case "ClusterComputeResource": return "domain-c";
                case "ComputeResource": return "domain-s";
                case "ResourcePool": return "resgroup-";
                default: return type.ToLowerInvariant() + "-";
            }
        }

        private static bool Same(ManagedObjectReference a, ManagedObjectReference b) =>
            a != null && b != null && a.Type == b.Type && a.Value == b.Value;

        private IEnumerable<ManagedEntity> Children(ManagedEntity parent) =>
            objects.OfType<ManagedEntity>().Where(x => Same(x.Parent, parent.MoRef));

        private IEnumerable<ManagedEntity> Below(ManagedEntity entity) =>
            Children(entity).SelectMany(x => new[] { x }.Concat(Below(x)));

        private void Listed(ManagedEntity parent)
        {
            Folder folder = parent as Folder;
            if (folder != null)
            {
                folder.ChildEntity = Children(folder).Select(x => x.MoRef).ToArray();
            }
        }

        private VirtualMachineSnapshot CurrentSnapshot(VirtualMachine vm) =>
            vm.Snapshot?.CurrentSnapshot == null ? null : (VirtualMachineSnapshot)Find(vm.Snapshot.CurrentSnapshot);

        private static bool Under(VirtualMachineSnapshot snapshot, VirtualMachineSnapshot ancestor) =>
            snapshot.ParentSnapshot != null && (snapshot.ParentSnapshot == ancestor || Under(snapshot.ParentSnapshot, ancestor));

        // A filter names properties (a dotted path, any case) and the pattern their text matches.
        private static bool Matches(object entity, NameValueCollection filter) =>
            filter == null || filter.AllKeys.All(key => Regex.IsMatch(Convert.ToString(Read(entity, key)) ?? "", filter[key]));

        private static object Read(object value, string path)
        {
            foreach (string name in path.Split('.'))
            {
                PropertyInfo property = value?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                value = property?.GetValue(value);
            }
            return value;
        }

        private static VirtualMachineConfigInfo Copy(VirtualMachineConfigInfo config)
        {
            VirtualMachineConfigInfo copy = (VirtualMachineConfigInfo)config.Copy();
            copy.Hardware = (VirtualHardware)config.Hardware.Copy();
            copy.Hardware.Device = (VirtualDevice[])config.Hardware.Device?.Clone();
            return copy;
        }

        private static T Merge<T>(T current, T change) where T : DynamicData, new()
        {
            if (change == null)
            {
                return current;
            }
            current = current ?? new T();
            foreach (PropertyInfo property in typeof(T).GetProperties().Where(x => x.GetValue(change) != null))
            {
                property.SetValue(current, property.GetValue(change));
            }
            return current;
        }
    }
}
