// Stands in for XenAPI's storage and network classes (SR, PBD, VDI, VBD, Network, VIF; the Citrix
// XenServer SDK, not served here): the disks, drives and network cards of the in-memory pool.
using System.Collections.Generic;
using System.Linq;

namespace XenAPI
{
    public enum vbd_type
    {
        CD,
        Disk,
        Floppy,
        unknown
    }

    public enum vbd_mode
    {
        RO,
        RW,
        unknown
    }

    public enum vdi_operations
    {
        clone,
        copy,
        resize,
        snapshot,
        destroy,
        forget,
        update,
        unknown
    }

    /// <summary>A storage repository; type is "lvm", "nfs", "iso", ...</summary>
    public class SR : XenObject<SR>
    {
        public string name_label { get; set; } = "";
        public string type { get; set; } = "";
        public long physical_size { get; set; }
        public long physical_utilisation { get; set; }
        public long virtual_allocation { get; set; }

        public List<XenRef<VDI>> VDIs { get; private set; } = new List<XenRef<VDI>>();

        internal override void Fill(StandInServer server)
        {
            VDIs = Referring<VDI>(server, v => v.SR, opaque_ref);
        }

        public static SR get_record(Session session, string sr) => Calls<SR>.Record(session, sr);

        public static Dictionary<XenRef<SR>, SR> get_all_records(Session session) => Calls<SR>.AllRecords(session);
    }

    /// <summary>The plugging of an SR into a host.</summary>
    public class PBD : XenObject<PBD>
    {
        public XenRef<Host> host { get; set; } = XenRef<Host>.Null;
        public XenRef<SR> SR { get; set; } = XenRef<SR>.Null;

        public static PBD get_record(Session session, string pbd) => Calls<PBD>.Record(session, pbd);
    }

    /// <summary>A virtual disk (or an ISO image) in an SR.</summary>
    public class VDI : XenObject<VDI>
    {
        public string name_label { get; set; } = "";
        public XenRef<SR> SR { get; set; } = XenRef<SR>.Null;
        public long virtual_size { get; set; }
        public List<vdi_operations> allowed_operations { get; set; } = new List<vdi_operations> { vdi_operations.clone, vdi_operations.destroy };

        public static VDI get_record(Session session, string vdi) => Calls<VDI>.Record(session, vdi);

        public static Dictionary<XenRef<VDI>, VDI> get_all_records(Session session) => Calls<VDI>.AllRecords(session);

        public static XenRef<VDI> create(Session session, VDI record)
        {
            session.Server.Live<SR>(record.SR);
            return Calls<VDI>.Create(session, record);
        }

        /// <summary>A disk attached to a running (or paused, suspended) VM can't be destroyed.</summary>
        public static void destroy(Session session, string vdi)
        {
            List<string> inUse = session.Server.All<VBD>().Where(b => b.VDI.opaque_ref == vdi).Select(b => b.VM.opaque_ref).ToList();
            if (session.Server.Records<VM>().Any(v => inUse.Contains(v.Key) && v.Value.power_state != vm_power_state.Halted))
            {
                throw new Failure("VDI_IN_USE", vdi, "destroy");
            }
            Calls<VDI>.Destroy(session, vdi);
        }

        public static XenRef<VDI> clone(Session session, string vdi, Dictionary<string, string> driver_params)
        {
            VDI copy = Calls<VDI>.Live(session, vdi).Copy();
            copy.uuid = null;
            return session.Server.Add(copy);
        }
    }

    /// <summary>A VM's drive: a disk, or a CD drive that holds an ISO or is empty.</summary>
    public class VBD : XenObject<VBD>
    {
        public XenRef<VM> VM { get; set; } = XenRef<VM>.Null;
        public XenRef<VDI> VDI { get; set; } = XenRef<VDI>.Null;
        public string userdevice { get; set; } = "";
        public string device { get; set; } = "";
        public vbd_mode mode { get; set; } = vbd_mode.RW;
        public vbd_type type { get; set; } = vbd_type.Disk;
        public bool bootable { get; set; }
        public bool empty { get; set; }

        public static VBD get_record(Session session, string vbd) => Calls<VBD>.Record(session, vbd);

        public static XenRef<VDI> get_VDI(Session session, string vbd) => Calls<VBD>.Live(session, vbd).VDI;

        public static XenRef<VBD> create(Session session, VBD record)
        {
            session.Server.Live<VM>(record.VM);
            if (!record.empty)
            {
                session.Server.Live<VDI>(record.VDI);
            }
            return Calls<VBD>.Create(session, record);
        }

        public static void destroy(Session session, string vbd) => Calls<VBD>.Destroy(session, vbd);

        /// <summary>Takes the ISO out of a CD drive.</summary>
        public static void eject(Session session, string vbd)
        {
            VBD live = Calls<VBD>.Live(session, vbd);
            if (live.type != vbd_type.CD)
            {
                throw new Failure("VBD_NOT_REMOVABLE_MEDIA", vbd);
            }
            if (live.empty)
            {
                throw new Failure("VBD_IS_EMPTY", vbd);
            }
            live.VDI = XenRef<VDI>.Null;
            live.empty = true;
        }

        /// <summary>Puts an ISO into an empty CD drive.</summary>
        public static void insert(Session session, string vbd, string vdi)
        {
            VBD live = Calls<VBD>.Live(session, vbd);
            if (live.type != vbd_type.CD)
            {
                throw new Failure("VBD_NOT_REMOVABLE_MEDIA", vbd);
            }
            if (!live.empty)
            {
                throw new Failure("VBD_NOT_EMPTY", vbd);
            }
            session.Server.Live<VDI>(vdi);
            live.VDI = vdi;
            live.empty = false;
        }
    }

    public class Network : XenObject<Network>
    {
        public string name_label { get; set; } = "";

        public static List<XenRef<Network>> get_all(Session session) => Calls<Network>.All(session);

        public static Network get_record(Session session, string network) => Calls<Network>.Record(session, network);

        public static XenRef<Network> get_by_uuid(Session session, string uuid) => Calls<Network>.ByUuid(session, uuid);
    }

    /// <summary>A VM's network card on a network.</summary>
    public class VIF : XenObject<VIF>
    {
        public XenRef<VM> VM { get; set; } = XenRef<VM>.Null;
        public XenRef<Network> network { get; set; } = XenRef<Network>.Null;
        public string device { get; set; } = "";
        public string MAC { get; set; } = "";

        public static VIF get_record(Session session, string vif) => Calls<VIF>.Record(session, vif);

        /// <summary>A card's device number is unique within its VM.</summary>
        public static XenRef<VIF> create(Session session, VIF record)
        {
            session.Server.Live<VM>(record.VM);
            session.Server.Live<Network>(record.network);
            if (session.Server.All<VIF>().Any(v => v.VM.opaque_ref == record.VM.opaque_ref && v.device == record.device))
            {
                throw new Failure("DEVICE_ALREADY_EXISTS", record.device);
            }
            return Calls<VIF>.Create(session, record);
        }
    }
}
