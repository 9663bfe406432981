// Stands in for the vCenter server that the VimApi25 web-service proxy reaches. vCenter is a whole
// management plane that can't be had here: this is a plain in-memory one that lets the callers' own
// code run. Whoever hosts the stand-in (a test) makes a VCenter at an address and seeds its inventory
// (datacenters, folders, hosts, virtual machines, each a managed object with the properties the
// property collector returns); a VimService whose Url is that address reaches it. The operations the
// callers run change those properties (power state, snapshot tree, clones, configuration), each
// recorded as a task that completes at once. An address no VCenter was made at stays unreachable.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VimApi25
{
    public sealed class VCenter : IDisposable
    {
        private static readonly Dictionary<string, VCenter> Running = new Dictionary<string, VCenter>(StringComparer.OrdinalIgnoreCase);

        private readonly List<ManagedObject> objects = new List<ManagedObject>();
        private readonly HashSet<string> sessions = new HashSet<string>();
        private readonly string user;
        private readonly string password;
        private int next;

        /// <summary>A vCenter at url (as a VimService's Url names it) that accepts one user.</summary>
        public VCenter(string url, string user, string password)
        {
            Url = url;
            this.user = user;
            this.password = password;
            Content = new ServiceContent
            {
                rootFolder = Register("Folder", "group-d1", "Datacenters").Ref,
                propertyCollector = Register("PropertyCollector", "propertyCollector", null).Ref,
                searchIndex = Register("SearchIndex", "SearchIndex", null).Ref,
                sessionManager = Register("SessionManager", "SessionManager", null).Ref,
                about = new AboutInfo { name = "in-memory vCenter", apiVersion = "2.5" },
            };
            Find(RootFolder).Properties["childEntity"] = new ManagedObjectReference[0];
            lock (Running)
            {
                Running.Add(url, this);
            }
        }

        public string Url { get; }

        public ManagedObjectReference RootFolder => Content.rootFolder;

        internal ServiceContent Content { get; }

        /// <summary>
        /// Puts a managed object of the type into the inventory under parent, with its name and the
        /// properties given (an object whose properties are named as the vSphere API names them). A
        /// folder lists its children; a datacenter gets its vm, host, datastore and network folders; a
        /// virtual machine gets a config with its name, a runtime (powered off unless seeded otherwise)
        /// and a summary sharing that runtime.
        /// </summary>
        public ManagedObjectReference Add(ManagedObjectReference parent, string type, string name, object properties = null)
        {
            ManagedObject entity = Register(type, null, name);
            entity.Properties["parent"] = parent;
            foreach (PropertyInfo property in properties?.GetType().GetProperties() ?? new PropertyInfo[0])
            {
                entity.Properties[property.Name] = property.GetValue(properties);
            }
            if (type == "Folder")
            {
                entity.Properties["childEntity"] = new ManagedObjectReference[0];
            }
            if (type == "Datacenter")
            {
                foreach (string folder in new[] { "vm", "host", "datastore", "network" })
                {
                    entity.Properties[folder + "Folder"] = Add(entity.Ref, "Folder", folder);
                }
            }
            if (type == "VirtualMachine")
            {
                VirtualMachineConfigInfo config = (VirtualMachineConfigInfo)Get(entity, "config") ?? new VirtualMachineConfigInfo();
                config.name = name;
                config.hardware = config.hardware ?? new VirtualHardware { device = new VirtualDevice[0] };
                VirtualMachineRuntimeInfo runtime = (VirtualMachineRuntimeInfo)Get(entity, "runtime") ?? new VirtualMachineRuntimeInfo();
                entity.Properties["config"] = config;
                entity.Properties["runtime"] = runtime;
                entity.Properties["summary"] = new VirtualMachineSummary { vm = entity.Ref, runtime = runtime };
            }
            Listed(parent);
            return entity.Ref;
        }

        /// <summary>
        /// A property (a dotted path) of a managed object, as the property collector reads it; set, a
        /// property of the managed object itself (for the host to seed further).
        /// </summary>
        public object this[ManagedObjectReference obj, string path]
        {
            get => Read(Find(obj), path);
            set => Find(obj).Properties[path] = value;
        }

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
            UserSession session = new UserSession { key = Guid.NewGuid().ToString(), userName = userName };
            sessions.Add(session.key);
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

        /// <summary>
        /// The property collector: for each object named, the paths its type's property spec asks for
        /// (all of them where the spec says all), leaving out those that are unset.
        /// </summary>
        internal ObjectContent[] RetrieveProperties(PropertyFilterSpec[] specSet)
        {
            List<ObjectContent> found = new List<ObjectContent>();
            foreach (PropertyFilterSpec spec in specSet)
            {
                foreach (ObjectSpec objectSpec in spec.objectSet ?? new ObjectSpec[0])
                {
                    ManagedObject entity = Find(objectSpec.obj);
                    string[] paths = (spec.propSet ?? new PropertySpec[0]).Where(x => x.type == entity.Ref.type)
                        .SelectMany(x => x.all ? entity.Properties.Keys.ToArray() : x.pathSet ?? new string[0]).Distinct().ToArray();
                    found.Add(new ObjectContent
                    {
                        obj = entity.Ref,
                        propSet = paths.Select(x => new DynamicProperty { name = x, val = Read(entity, x) }).Where(x => x.val != null).ToArray(),
                    });
                }
            }
            return found.ToArray();
        }

        internal ManagedObjectReference FindByInventoryPath(string path)
        {
            ManagedObject entity = Find(RootFolder);
            foreach (string name in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                entity = Children(entity).FirstOrDefault(x => Get(x, "name") as string == name);
                if (entity == null)
                {
                    return null;
                }
            }
            return entity.Ref;
        }

        internal ManagedObjectReference FindByIp(ManagedObjectReference datacenter, string ip, bool vmSearch)
        {
            ManagedObject found = Below(Find(datacenter ?? RootFolder)).FirstOrDefault(x => vmSearch
                ? x.Ref.type == "VirtualMachine" && Read(x, "guest.ipAddress") as string == ip
                : x.Ref.type == "HostSystem" && Get(x, "name") as string == ip);
            return found?.Ref;
        }

        /// <summary>Runs an operation on an object of the type as a task: the task completes at once, with the result or the fault.</summary>
        internal ManagedObjectReference Run(ManagedObjectReference target, string type, string name, Func<ManagedObject, object> operation)
        {
            ManagedObject entity = Find(target);
            if (entity.Ref.type != type)
            {
                throw Fault("InvalidRequest: " + name + " is an operation of a " + type + ", not of " + entity.Ref.type + " " + entity.Ref.Value + ".");
            }
            ManagedObject task = Register("Task", null, null);
            TaskInfo info = new TaskInfo { key = task.Ref.Value, task = task.Ref, name = name, state = TaskInfoState.running };
            task.Properties["info"] = info;
            try
            {
                info.result = operation(entity);
                info.state = TaskInfoState.success;
            }
            catch (InvalidOperationException fault)
            {
                info.state = TaskInfoState.error;
                info.error = new LocalizedMethodFault { fault = new MethodFault(), localizedMessage = fault.Message };
            }
            return task.Ref;
        }

        internal object PowerOn(ManagedObject vm, ManagedObjectReference host)
        {
            VirtualMachineRuntimeInfo runtime = (VirtualMachineRuntimeInfo)Get(vm, "runtime");
            if (((VirtualMachineConfigInfo)Get(vm, "config")).template)
            {
                throw Fault("NotSupported: " + Get(vm, "name") + " is a template and is not powered on.");
            }
            if (runtime.powerState == VirtualMachinePowerState.poweredOn)
            {
                throw Fault("InvalidPowerState: " + Get(vm, "name") + " is already powered on.");
            }
            runtime.host = host == null ? runtime.host : Find(host).Ref;
            runtime.powerState = VirtualMachinePowerState.poweredOn;
            runtime.bootTime = DateTime.Now;
            runtime.bootTimeSpecified = true;
            return null;
        }

        internal object PowerOff(ManagedObject vm)
        {
            VirtualMachineRuntimeInfo runtime = (VirtualMachineRuntimeInfo)Get(vm, "runtime");
            if (runtime.powerState == VirtualMachinePowerState.poweredOff)
            {
                throw Fault("InvalidPowerState: " + Get(vm, "name") + " is already powered off.");
            }
            runtime.powerState = VirtualMachinePowerState.poweredOff;
            runtime.bootTimeSpecified = false;
            return null;
        }

        /// <summary>A snapshot keeps a copy of the configuration; it becomes a child of the current one.</summary>
        internal object CreateSnapshot(ManagedObject vm, string name, string description, bool memory, bool quiesce)
        {
            ManagedObject current = CurrentSnapshot(vm);
            ManagedObject snapshot = Register("VirtualMachineSnapshot", null, null);
            snapshot.Properties["config"] = CopyConfig((VirtualMachineConfigInfo)Get(vm, "config"));
            snapshot.Machine = vm;
            snapshot.ParentSnapshot = current;
            snapshot.Memory = memory;
            snapshot.Tree = new VirtualMachineSnapshotTree
            {
                snapshot = snapshot.Ref,
                vm = vm.Ref,
                name = name,
                description = description,
                id = ++next,
                idSpecified = true,
                createTime = DateTime.Now,
                state = ((VirtualMachineRuntimeInfo)Get(vm, "runtime")).powerState,
                quiesced = quiesce,
                childSnapshotList = new VirtualMachineSnapshotTree[0],
            };
            VirtualMachineSnapshotInfo info = (VirtualMachineSnapshotInfo)Get(vm, "snapshot") ?? new VirtualMachineSnapshotInfo { rootSnapshotList = new VirtualMachineSnapshotTree[0] };
            if (current == null)
            {
                info.rootSnapshotList = info.rootSnapshotList.Concat(new[] { snapshot.Tree }).ToArray();
            }
            else
            {
                current.Tree.childSnapshotList = current.Tree.childSnapshotList.Concat(new[] { snapshot.Tree }).ToArray();
            }
            info.currentSnapshot = snapshot.Ref;
            vm.Properties["snapshot"] = info;
            return snapshot.Ref;
        }

        /// <summary>
        /// The machine gets the snapshot's configuration back and its power state (powered off where
        /// the memory was not kept or power-on is suppressed); the snapshot becomes the current one.
        /// </summary>
        internal object Revert(ManagedObject snapshot, ManagedObjectReference host, bool suppressPowerOn)
        {
            ManagedObject vm = snapshot.Machine;
            VirtualMachineConfigInfo config = CopyConfig((VirtualMachineConfigInfo)Get(snapshot, "config"));
            vm.Properties["config"] = config;
            vm.Properties["name"] = config.name;
            VirtualMachineRuntimeInfo runtime = (VirtualMachineRuntimeInfo)Get(vm, "runtime");
            runtime.powerState = snapshot.Memory && !suppressPowerOn ? snapshot.Tree.state : VirtualMachinePowerState.poweredOff;
            runtime.host = host == null ? runtime.host : Find(host).Ref;
            ((VirtualMachineSnapshotInfo)Get(vm, "snapshot")).currentSnapshot = snapshot.Ref;
            return null;
        }

        internal object RevertToCurrent(ManagedObject vm, ManagedObjectReference host, bool suppressPowerOn)
        {
            ManagedObject current = CurrentSnapshot(vm);
            if (current == null)
            {
                throw Fault("NotFound: " + Get(vm, "name") + " has no current snapshot.");
            }
            return Revert(current, host, suppressPowerOn);
        }

        internal object RemoveAllSnapshots(ManagedObject vm)
        {
            objects.RemoveAll(x => x.Machine == vm);
            vm.Properties.Remove("snapshot");
            return null;
        }

        /// <summary>Applies the parts of the spec that are set (or flagged as specified) to the machine's configuration.</summary>
        internal object Reconfigure(ManagedObject vm, VirtualMachineConfigSpec spec)
        {
            VirtualMachineConfigInfo config = (VirtualMachineConfigInfo)Get(vm, "config");
            if (spec.name != null)
            {
                vm.Properties["name"] = config.name = spec.name;
            }
            config.annotation = spec.annotation ?? config.annotation;
            config.guestId = spec.guestId ?? config.guestId;
            config.hardware.numCPU = spec.numCPUsSpecified ? spec.numCPUs : config.hardware.numCPU;
            config.hardware.memoryMB = spec.memoryMBSpecified ? (int)spec.memoryMB : config.hardware.memoryMB;
            config.cpuAllocation = Merge(config.cpuAllocation, spec.cpuAllocation);
            config.memoryAllocation = Merge(config.memoryAllocation, spec.memoryAllocation);
            config.tools = Merge(config.tools, spec.tools);
            foreach (OptionValue option in spec.extraConfig ?? new OptionValue[0])
            {
                config.extraConfig = (config.extraConfig ?? new OptionValue[0]).Where(x => x.key != option.key).Concat(new[] { option }).ToArray();
            }
            foreach (VirtualDeviceConfigSpec change in spec.deviceChange ?? new VirtualDeviceConfigSpec[0])
            {
                List<VirtualDevice> devices = (config.hardware.device ?? new VirtualDevice[0]).Where(x => change.operation == VirtualDeviceConfigSpecOperation.add || x.key != change.device.key).ToList();
                if (change.operation != VirtualDeviceConfigSpecOperation.remove)
                {
                    devices.Add(change.device);
                }
                config.hardware.device = devices.ToArray();
            }
            return null;
        }

        /// <summary>A new machine in the folder, with a copy of the source's configuration, powered off unless the spec says otherwise.</summary>
        internal object Clone(ManagedObject source, ManagedObjectReference folderRef, string name, VirtualMachineCloneSpec spec)
        {
            ManagedObject folder = Find(folderRef);
            if (folder.Ref.type != "Folder")
            {
                throw Fault("InvalidArgument: a clone is placed in a folder, not in " + folder.Ref.type + " " + folder.Ref.Value + ".");
            }
            if (string.IsNullOrEmpty(name) || Children(folder).Any(x => Get(x, "name") as string == name))
            {
                throw Fault("DuplicateName: the name '" + name + "' is empty or already used in " + Get(folder, "name") + ".");
            }
            VirtualMachineConfigInfo config = CopyConfig((VirtualMachineConfigInfo)Get(source, "config"));
            config.template = spec.template;
            config.uuid = Guid.NewGuid().ToString();
            VirtualMachineRelocateSpec location = spec.location ?? new VirtualMachineRelocateSpec();
            ManagedObjectReference clone = Add(folder.Ref, "VirtualMachine", name, new
            {
                config,
                runtime = new VirtualMachineRuntimeInfo { host = location.host ?? ((VirtualMachineRuntimeInfo)Get(source, "runtime")).host },
                resourcePool = location.pool ?? Get(source, "resourcePool"),
                datastore = location.datastore == null ? Get(source, "datastore") : new[] { location.datastore },
            });
            if (spec.config != null)
            {
                Reconfigure(Find(clone), spec.config);
            }
            if (spec.powerOn)
            {
                PowerOn(Find(clone), null);
            }
            return clone;
        }

        private ManagedObject Register(string type, string value, string name)
        {
            ManagedObject entity = new ManagedObject { Ref = new ManagedObjectReference { type = type, Value = value ?? Prefix(type) + (++next) } };
            if (name != null)
            {
                entity.Properties["name"] = name;
            }
            objects.Add(entity);
            return entity;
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

        private ManagedObject Find(ManagedObjectReference moRef)
        {
            ManagedObject entity = moRef == null ? null : objects.FirstOrDefault(x => x.Ref.type == moRef.type && x.Ref.Value == moRef.Value);
            if (entity == null)
            {
                throw Fault("ManagedObjectNotFound: " + (moRef == null ? "no object was named" : moRef.type + " " + moRef.Value + " is not in the inventory") + ".");
            }
            return entity;
        }

        private static object Get(ManagedObject entity, string name)
        {
            object value;
            return entity.Properties.TryGetValue(name, out value) ? value : null;
        }

        // The first name of the path is the managed object's property, the rest the data object's fields.
        private static object Read(ManagedObject entity, string path)
        {
            string[] names = path.Split('.');
            object value = Get(entity, names[0]);
            foreach (string name in names.Skip(1))
            {
                value = value?.GetType().GetProperty(name)?.GetValue(value);
            }
            return value;
        }

        private IEnumerable<ManagedObject> Children(ManagedObject parent) =>
            objects.Where(x => Get(x, "parent") is ManagedObjectReference p && p.type == parent.Ref.type && p.Value == parent.Ref.Value);

        private IEnumerable<ManagedObject> Below(ManagedObject entity) =>
            Children(entity).SelectMany(x => new[] { x }.Concat(Below(x)));

        private void Listed(ManagedObjectReference parent)
        {
            ManagedObject folder = Find(parent);
            if (folder.Ref.type == "Folder")
            {
                folder.Properties["childEntity"] = Children(folder).Select(x => x.Ref).ToArray();
            }
        }

        private ManagedObject CurrentSnapshot(ManagedObject vm)
        {
            ManagedObjectReference current = ((VirtualMachineSnapshotInfo)Get(vm, "snapshot"))?.currentSnapshot;
            return current == null ? null : Find(current);
        }

        private static VirtualMachineConfigInfo CopyConfig(VirtualMachineConfigInfo config)
        {
            VirtualMachineConfigInfo copy = Copy(config);
            copy.hardware = Copy(config.hardware);
            copy.hardware.device = (VirtualDevice[])config.hardware.device?.Clone();
            return copy;
        }

        private static T Copy<T>(T value) where T : new()
        {
            T copy = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                property.SetValue(copy, property.GetValue(value));
            }
            return copy;
        }

        // A field is taken from the change where it is set: an object that isn't null, a value whose
        // ...Specified flag is on.
        private static T Merge<T>(T current, T change) where T : class, new()
        {
            if (change == null)
            {
                return current;
            }
            current = current ?? new T();
            foreach (PropertyInfo property in typeof(T).GetProperties().Where(x => !x.Name.EndsWith("Specified")))
            {
                PropertyInfo specified = typeof(T).GetProperty(property.Name + "Specified");
                bool set = specified == null ? !property.PropertyType.IsValueType && property.GetValue(change) != null : (bool)specified.GetValue(change);
                if (set)
                {
                    property.SetValue(current, property.GetValue(change));
                    specified?.SetValue(current, true);
                }
            }
            return current;
        }

        /// <summary>A managed object of the inventory: its reference and its properties.</summary>
        internal sealed class ManagedObject
        {
            public ManagedObjectReference Ref;
            public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

            // A snapshot's machine, parent snapshot, node of the tree, and whether the memory was kept.
            public ManagedObject Machine;
            public ManagedObject ParentSnapshot;
            public VirtualMachineSnapshotTree Tree;
            public bool Memory;
        }
    }
}
