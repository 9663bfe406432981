// Stands in for XenAPI's Host and Pool classes (the Citrix XenServer SDK, not served here): the
// hosts and the pool of the in-memory pool (StandInServer).
using System.Collections.Generic;
using System.Linq;

namespace XenAPI
{
    public class Host : XenObject<Host>
    {
        public string name_label { get; set; } = "";
        public string name_description { get; set; } = "";
        public string hostname { get; set; } = "";
        public string address { get; set; } = "";
        public bool enabled { get; set; } = true;
        public Dictionary<string, string> cpu_info { get; set; } = new Dictionary<string, string>();

        /// <summary>Worked out by the pool: the VMs running on the host, the host's PBDs.</summary>
        public List<XenRef<VM>> resident_CynoTec { get; private set; } = new List<XenRef<VM>>();
        public List<XenRef<PBD>> PBDs { get; private set; } = new List<XenRef<PBD>>();

        internal override void Fill(StandInServer server)
        {
            resident_CynoTec = Referring<VM>(server, v => v.resident_on, opaque_ref);
            PBDs = Referring<PBD>(server, p => p.host, opaque_ref);
        }

        public static Dictionary<XenRef<Host>, Host> get_all_records(Session session) => Calls<Host>.AllRecords(session);

        public static List<XenRef<PBD>> get_PBDs(Session session, string host) => Calls<Host>.Record(session, host).PBDs;

        public static string get_address(Session session, string host) => Calls<Host>.Live(session, host).address;

        public static string get_uuid(Session session, string host) => Calls<Host>.Live(session, host).uuid;

        public static bool get_enabled(Session session, string host) => Calls<Host>.Live(session, host).enabled;

        /// <summary>No new VMs start on a disabled host (maintenance mode).</summary>
        public static void disable(Session session, string host) => Calls<Host>.Live(session, host).enabled = false;

        public static void enable(Session session, string host) => Calls<Host>.Live(session, host).enabled = true;

        /// <summary>Moves the host's running VMs to the other enabled hosts of the pool.</summary>
        public static void evacuate(Session session, string host)
        {
            Calls<Host>.Live(session, host);
            List<VM> resident = session.Server.All<VM>().Where(v => v.resident_on.opaque_ref == host && !v.is_control_domain).ToList();
            string target = session.Server.Records<Host>().Where(h => h.Key != host && h.Value.enabled).Select(h => h.Key).FirstOrDefault();
            if (resident.Count > 0 && target == null)
            {
                throw new Failure("HOST_NOT_ENOUGH_FREE_MEMORY", host);
            }
            foreach (VM vm in resident)
            {
                vm.resident_on = target;
            }
        }

        /// <summary>A disabled host reboots: its VMs stop, and it comes back enabled.</summary>
        public static void reboot(Session session, string host)
        {
            Stop(session, host);
            Calls<Host>.Live(session, host).enabled = true;
        }

        /// <summary>A disabled host shuts down: its VMs stop.</summary>
        public static void shutdown(Session session, string host) => Stop(session, host);

        /// <summary>Turns the pool's high availability off at once.</summary>
        public static void emergency_ha_disable(Session session)
        {
            foreach (Pool pool in session.Server.All<Pool>())
            {
                pool.ha_enabled = false;
            }
        }

        private static void Stop(Session session, string host)
        {
            if (Calls<Host>.Live(session, host).enabled)
            {
                throw new Failure("HOST_NOT_DISABLED", host);
            }
            foreach (VM vm in session.Server.All<VM>().Where(v => v.resident_on.opaque_ref == host && !v.is_control_domain))
            {
                vm.power_state = vm_power_state.Halted;
                vm.domid = -1;
                vm.resident_on = XenRef<Host>.Null;
            }
        }
    }

    public class Pool : XenObject<Pool>
    {
        public string name_label { get; set; } = "";
        public string name_description { get; set; } = "";
        public XenRef<Host> master { get; set; } = XenRef<Host>.Null;
        public XenRef<SR> default_SR { get; set; } = XenRef<SR>.Null;
        public bool ha_enabled { get; set; }
        public Dictionary<string, string> ha_configuration { get; set; } = new Dictionary<string, string>();

        public static List<XenRef<Pool>> get_all(Session session) => Calls<Pool>.All(session);

        public static Pool get_record(Session session, string pool) => Calls<Pool>.Record(session, pool);

        public static Dictionary<XenRef<Pool>, Pool> get_all_records(Session session) => Calls<Pool>.AllRecords(session);

        public static XenRef<Host> get_master(Session session, string pool) => Calls<Pool>.Live(session, pool).master;

        public static XenRef<SR> get_default_SR(Session session, string pool) => Calls<Pool>.Live(session, pool).default_SR;

        public static Dictionary<string, string> get_ha_configuration(Session session, string pool) =>
            new Dictionary<string, string>(Calls<Pool>.Live(session, pool).ha_configuration);

        public static bool get_ha_enabled(Session session, string pool) => Calls<Pool>.Live(session, pool).ha_enabled;

        /// <summary>Turns high availability on, with the given SRs for its heartbeat.</summary>
        public static void enable_ha(Session session, List<XenRef<SR>> heartbeat_srs, Dictionary<string, string> configuration)
        {
            Pool pool = session.Server.All<Pool>().First();
            if (pool.ha_enabled)
            {
                throw new Failure("HA_IS_ENABLED");
            }
            foreach (XenRef<SR> sr in heartbeat_srs)
            {
                session.Server.Live<SR>(sr);
            }
            pool.ha_configuration = new Dictionary<string, string>(configuration);
            pool.ha_enabled = true;
        }

        public static void disable_ha(Session session)
        {
            Pool pool = session.Server.All<Pool>().First();
            if (!pool.ha_enabled)
            {
                throw new Failure("HA_NOT_ENABLED");
            }
            pool.ha_enabled = false;
        }

        /// <summary>Makes another host of the pool its master.</summary>
        public static void designate_new_master(Session session, string host)
        {
            session.Server.Live<Host>(host);
            session.Server.All<Pool>().First().master = host;
        }
    }
}
