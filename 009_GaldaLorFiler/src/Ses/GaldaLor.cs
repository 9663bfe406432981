/*
 * Maps XML messages to C# objects for use with the standard XmlSerializer, grouped into one
 * namespace per feature area. Request classes derive from NaApi<T>, with T the result class
 * declared right after them, and each request's XmlRoot element carries the call's name. Every
 * result class uses the root element "results" and derives from ApiResult. Record classes derive
 * from NaSerializable and are nested inside results as elements or array items. No member holds
 * logic beyond storing a value, except that some setters also raise a companion Specified flag
 * that the serializer reads.
 */
namespace GaldaLor.Filer.Ses {
    [global::System.Xml.Serialization.XmlRootAttribute("enclosure-info")]
    public partial class EnclosureInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Holds the enclosure type exactly as the XML text gives it. Nothing here parses it or
        /// limits it to a set of values, so callers compare it as a string.
        /// </summary>
        private string EnclosureTypeField;
        /// <summary>
        /// When serialized, the array sits inside a "module-list" wrapper element and each entry is
        /// written as "module-info". When the wrapper is absent from the XML, the property stays
        /// null. When the wrapper is present but empty, it comes back as an empty array, so readers
        /// must check for both before looping.
        /// </summary>
        private global::GaldaLor.Filer.Ses.ModuleInfo[] ModuleListField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("enclosure-type")]
        public string EnclosureType {
            get {
                return this.EnclosureTypeField;
            }
            set {
                this.EnclosureTypeField = value;
            }
        }
        
        /// <summary>
        /// The XmlArrayItem and XmlArray attributes may appear in either order. C# gives attribute
        /// order no meaning, and the serializer still pairs the wrapper name with the item name.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("module-info")]
        [global::System.Xml.Serialization.XmlArrayAttribute("module-list")]
        public global::GaldaLor.Filer.Ses.ModuleInfo[] ModuleList {
            get {
                return this.ModuleListField;
            }
            set {
                this.ModuleListField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Reallocate {
    [global::System.Xml.Serialization.XmlRootAttribute("reallocate-job-info")]
    public partial class ReallocateJobInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Flags, interval, schedule and state are all kept as raw strings. This class neither
        /// converts nor checks them, so any text the other side sends or a caller assigns passes
        /// through unchanged.
        /// </summary>
        private string FlagsField;
        private string IntervalField;
        /// <summary>
        /// Layout factor is a nullable long with no Specified companion, unlike Threshold below. It
        /// is therefore governed only by the serializer's handling of a null Nullable value, and
        /// not by a flag.
        /// </summary>
        private global::System.Nullable<long> LayoutFactorField;
        private string MeasureLogfileField;
        /// <summary>
        /// Holds three states: true, false, or null when the "measure-only" element was not in the
        /// XML or was never assigned.
        /// </summary>
        private global::System.Nullable<bool> MeasureOnlyField;
        private string PathField;
        private string ScanDetailField;
        private string ScheduleField;
        private string StateField;
        private global::System.Nullable<long> ThresholdField;
        /// <summary>
        /// The serializer looks for a public bool named after a property with "Specified" appended,
        /// and writes that property only when the bool is true. XmlIgnore keeps the flag itself out
        /// of the XML. A fresh instance starts with the flag false, so "threshold" is left out
        /// until the setter runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ThresholdSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("flags")]
        public string Flags {
            get {
                return this.FlagsField;
            }
            set {
                this.FlagsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("interval")]
        public string Interval {
            get {
                return this.IntervalField;
            }
            set {
                this.IntervalField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("layout-factor")]
        public global::System.Nullable<long> LayoutFactor {
            get {
                return this.LayoutFactorField;
            }
            set {
                this.LayoutFactorField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("measure-logfile")]
        public string MeasureLogfile {
            get {
                return this.MeasureLogfileField;
            }
            set {
                this.MeasureLogfileField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("measure-only")]
        public global::System.Nullable<bool> MeasureOnly {
            get {
                return this.MeasureOnlyField;
            }
            set {
                this.MeasureOnlyField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("scan-detail")]
        public string ScanDetail {
            get {
                return this.ScanDetailField;
            }
            set {
                this.ScanDetailField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("schedule")]
        public string Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("threshold")]
        public global::System.Nullable<long> Threshold {
            get {
                return this.ThresholdField;
            }
            set {
                // The value is stored first and then the flag is raised. Assigning null through
                // the property still sets ThresholdSpecified to true. Only a direct assignment of
                // false to the public field turns it back off.
                this.ThresholdField = value;
                this.ThresholdSpecified = true;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("reallocate-delete-schedule")]
    public partial class ReallocateDeleteSchedule : global::GaldaLor.NaApi<global::GaldaLor.Filer.Reallocate.ReallocateDeleteScheduleResult> {
        /// <summary>
        /// The only input to the delete-schedule request. It is not checked for null or format
        /// here, and a null string is left out of the serialized request because the element is not
        /// marked nullable.
        /// </summary>
        private string PathField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class ReallocateDeleteScheduleResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Radius {
    [global::System.Xml.Serialization.XmlRootAttribute("radius-service-status")]
    public partial class RadiusServiceStatus : global::GaldaLor.NaApi<global::GaldaLor.Filer.Radius.RadiusServiceStatusResult> {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class RadiusServiceStatusResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Null here means the "is-available" element was absent from the reply. A caller must tell
        /// that case apart from an explicit false, for example with HasValue, before acting on it.
        /// </summary>
        private global::System.Nullable<bool> IsAvailableField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-available")]
        public global::System.Nullable<bool> IsAvailable {
            get {
                return this.IsAvailableField;
            }
            set {
                this.IsAvailableField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("radius-server-add")]
    public partial class RadiusServerAdd : global::GaldaLor.NaApi<global::GaldaLor.Filer.Radius.RadiusServerAddResult> {
        /// <summary>
        /// The companion flag decides whether "is-default-server" is written. Until the setter runs
        /// it stays false, so a new RadiusServerAdd carries only the fields a caller has actually
        /// assigned.
        /// </summary>
        private global::System.Nullable<bool> IsDefaultServerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDefaultServerSpecified;
        /// <summary>
        /// The port is held as a nullable int with no range check. A value such as 70000 or -1
        /// would be stored and serialized as given.
        /// </summary>
        private global::System.Nullable<int> PortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
        /// <summary>
        /// The server address is a plain string. The class does not parse it as an IP address, so
        /// its format is left to whatever consumes the request.
        /// </summary>
        private string RadiusIpAddrField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-default-server")]
        public global::System.Nullable<bool> IsDefaultServer {
            get {
                return this.IsDefaultServerField;
            }
            set {
                // Raising the flag inside the setter means callers never need to set
                // IsDefaultServerSpecified by hand. For example, setting IsDefaultServer = false
                // still sends "is-default-server" with false, because the flag, not the value,
                // controls inclusion.
                this.IsDefaultServerField = value;
                this.IsDefaultServerSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("port")]
        public global::System.Nullable<int> Port {
            get {
                return this.PortField;
            }
            set {
                // As with IsDefaultServer, any assignment to Port marks it as present, so Port = 0
                // is written out rather than treated as unset.
                this.PortField = value;
                this.PortSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("radius-ip-addr")]
        public string RadiusIpAddr {
            get {
                return this.RadiusIpAddrField;
            }
            set {
                this.RadiusIpAddrField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class RadiusServerAddResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Quota {
    [global::System.Xml.Serialization.XmlRootAttribute("quota-list-entries-iter-start")]
    public partial class QuotaListEntriesIterStart : global::GaldaLor.NaApi<global::GaldaLor.Filer.Quota.QuotaListEntriesIterStartResult> {
        /// <summary>
        /// This is the only input of the iteration-start request. Leaving it unassigned keeps
        /// IncludeOutputEntrySpecified false, and the element is then not written at all.
        /// </summary>
        private global::System.Nullable<bool> IncludeOutputEntryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncludeOutputEntrySpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("include-output-entry")]
        public global::System.Nullable<bool> IncludeOutputEntry {
            get {
                return this.IncludeOutputEntryField;
            }
            set {
                // The setter stores the value and marks it as present. Once assigned, even to
                // null, the flag stays true until the public field is reset directly.
                this.IncludeOutputEntryField = value;
                this.IncludeOutputEntrySpecified = true;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaListEntriesIterStartResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Records and Tag are read from the "results" reply. This class does not link the tag to
        /// any later request, and it treats the tag as opaque text it never inspects.
        /// </summary>
        private global::System.Nullable<long> RecordsField;
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("records")]
        public global::System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("quota-error")]
    public partial class QuotaError : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Detail and reason are free-form strings. Errno is a nullable long that stays null when
        /// the "errno" element is missing, so a caller cannot assume a numeric code is always
        /// present.
        /// </summary>
        private string DetailField;
        private global::System.Nullable<long> ErrnoField;
        private string ReasonField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("detail")]
        public string Detail {
            get {
                return this.DetailField;
            }
            set {
                this.DetailField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("errno")]
        public global::System.Nullable<long> Errno {
            get {
                return this.ErrnoField;
            }
            set {
                this.ErrnoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("reason")]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Qtree {
    [global::System.Xml.Serialization.XmlRootAttribute("qtree-delete")]
    public partial class QtreeDelete : global::GaldaLor.NaApi<global::GaldaLor.Filer.Qtree.QtreeDeleteResult> {
        /// <summary>
        /// Force is optional through ForceSpecified and is omitted until assigned. The qtree name
        /// is a plain string that is serialized as given, with no check for null or an empty value.
        /// </summary>
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string QtreeField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("force")]
        public global::System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                // Assigning Force, whether true, false or null, raises ForceSpecified. That is
                // what makes an explicit false reach the request instead of being dropped.
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("qtree")]
        public string Qtree {
            get {
                return this.QtreeField;
            }
            set {
                this.QtreeField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QtreeDeleteResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Priority {
    [global::System.Xml.Serialization.XmlRootAttribute("priority-hybridcache-get")]
    public partial class PriorityHybridcacheGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Priority.PriorityHybridcacheGetResult> {
        /// <summary>
        /// The volume name is the only request field. It is stored as text and not checked for
        /// existence or format here.
        /// </summary>
        private string VolumeField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PriorityHybridcacheGetResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// The enable flag is a nullable bool. The read and write cache settings are strings kept
        /// as the reply gives them, and this class does not map them to any fixed set of values.
        /// </summary>
        private global::System.Nullable<bool> IsHybridCacheEnabledField;
        private string ReadCacheField;
        private string WriteCacheField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-hybrid-cache-enabled")]
        public global::System.Nullable<bool> IsHybridCacheEnabled {
            get {
                return this.IsHybridCacheEnabledField;
            }
            set {
                this.IsHybridCacheEnabledField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("read-cache")]
        public string ReadCache {
            get {
                return this.ReadCacheField;
            }
            set {
                this.ReadCacheField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("write-cache")]
        public string WriteCache {
            get {
                return this.WriteCacheField;
            }
            set {
                this.WriteCacheField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Portset {
    [global::System.Xml.Serialization.XmlRootAttribute("portset-add")]
    public partial class PortsetAdd : global::GaldaLor.NaApi<global::GaldaLor.Filer.Portset.PortsetAddResult> {
        /// <summary>
        /// Both portset fields are plain strings that are serialized as given. Neither has a
        /// Specified flag, so unassigned (null) strings are simply not written as elements.
        /// </summary>
        private string PortsetNameField;
        private string PortsetPortNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("portset-name")]
        public string PortsetName {
            get {
                return this.PortsetNameField;
            }
            set {
                this.PortsetNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("portset-port-name")]
        public string PortsetPortName {
            get {
                return this.PortsetPortNameField;
            }
            set {
                this.PortsetPortNameField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PortsetAddResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Nfs {
    [global::System.Xml.Serialization.XmlRootAttribute("sec-flavor-info")]
    public partial class SecFlavorInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A single-element record that keeps the flavor as raw text. The code does not restrict it
        /// to any set of values.
        /// </summary>
        private string FlavorField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("flavor")]
        public string Flavor {
            get {
                return this.FlavorField;
            }
            set {
                this.FlavorField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("rpc-stats-info")]
    public partial class RpcStatsInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// TCP and UDP statistics use the same RpcDataInfo type under two element names. Either can
        /// be null independently when its element is absent, so readers should check each one
        /// before dereferencing it.
        /// </summary>
        private global::GaldaLor.Filer.Nfs.RpcDataInfo TcpInfoField;
        private global::GaldaLor.Filer.Nfs.RpcDataInfo UdpInfoField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("tcp-info")]
        public global::GaldaLor.Filer.Nfs.RpcDataInfo TcpInfo {
            get {
                return this.TcpInfoField;
            }
            set {
                this.TcpInfoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("udp-info")]
        public global::GaldaLor.Filer.Nfs.RpcDataInfo UdpInfo {
            get {
                return this.UdpInfoField;
            }
            set {
                this.UdpInfoField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("nfs-enable")]
    public partial class NfsEnable : global::GaldaLor.NaApi<global::GaldaLor.Filer.Nfs.NfsEnableResult> {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NfsEnableResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Net {
    [global::System.Xml.Serialization.XmlRootAttribute("interface-dcb-entry-info")]
    public partial class InterfaceDcbEntryInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Application is kept as a string. Priority group ID and bandwidth percentage are nullable
        /// ints that stay null when their elements are missing.
        /// </summary>
        private string ApplicationField;
        /// <summary>
        /// No range is enforced on the percentage. A value of 150 or -5 would be stored and written
        /// as is.
        /// </summary>
        private global::System.Nullable<int> BandwidthPercentageField;
        /// <summary>
        /// Serialized as a "priority-entries" wrapper with one "priority-entry-info" element per
        /// item. It is null when the wrapper is absent and empty when the wrapper has no children.
        /// </summary>
        private global::GaldaLor.Filer.Net.PriorityEntryInfo[] PriorityEntriesField;
        private global::System.Nullable<int> PriorityGroupIdField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("application")]
        public string Application {
            get {
                return this.ApplicationField;
            }
            set {
                this.ApplicationField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("bandwidth-percentage")]
        public global::System.Nullable<int> BandwidthPercentage {
            get {
                return this.BandwidthPercentageField;
            }
            set {
                this.BandwidthPercentageField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayItemAttribute("priority-entry-info")]
        [global::System.Xml.Serialization.XmlArrayAttribute("priority-entries")]
        public global::GaldaLor.Filer.Net.PriorityEntryInfo[] PriorityEntries {
            get {
                return this.PriorityEntriesField;
            }
            set {
                this.PriorityEntriesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("priority-group-id")]
        public global::System.Nullable<int> PriorityGroupId {
            get {
                return this.PriorityGroupIdField;
            }
            set {
                this.PriorityGroupIdField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Nameservice {
    [global::System.Xml.Serialization.XmlRootAttribute("nameservice-map-windows-to-unix")]
    public partial class NameserviceMapWindowsToUnix : global::GaldaLor.NaApi<global::GaldaLor.Filer.Nameservice.NameserviceMapWindowsToUnixResult> {
        /// <summary>
        /// Domain and user are separate strings and are not combined by this class. The "user"
        /// element name also appears in the result class, but that is a distinct field on a
        /// distinct type.
        /// </summary>
        private string DomainField;
        private string UserField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("domain")]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("user")]
        public string User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameserviceMapWindowsToUnixResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Holds the single user name returned in "results". It stays null if the reply has no
        /// "user" element.
        /// </summary>
        private string UserField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("user")]
        public string User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Lun {
    [global::System.Xml.Serialization.XmlRootAttribute("lun-set-device-id")]
    public partial class LunSetDeviceId : global::GaldaLor.NaApi<global::GaldaLor.Filer.Lun.LunSetDeviceIdResult> {
        /// <summary>
        /// Both the device ID and the LUN path are raw strings. The class does not validate either
        /// before they are serialized into the request.
        /// </summary>
        private string DeviceIdField;
        private string PathField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("device-id")]
        public string DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunSetDeviceIdResult : global::GaldaLor.ApiResult {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("lun-map-info")]
    public partial class LunMapInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Describes one mapping record. The initiator group and path are strings, and the LUN ID
        /// is a nullable int that stays null when "lun-id" is absent, so an ID of zero can be told
        /// apart from a missing one.
        /// </summary>
        private string InitiatorGroupField;
        private global::System.Nullable<int> LunIdField;
        private string PathField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group")]
        public string InitiatorGroup {
            get {
                return this.InitiatorGroupField;
            }
            set {
                this.InitiatorGroupField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("lun-id")]
        public global::System.Nullable<int> LunId {
            get {
                return this.LunIdField;
            }
            set {
                this.LunIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("lun-config-check-alua-conflicts-info")]
    public partial class LunConfigCheckAluaConflictsInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Lun.LunConfigCheckAluaConflictsInfoResult> {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunConfigCheckAluaConflictsInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Each list entry is an element named "conflicting-luns-list" inside a "conflicting-luns"
        /// wrapper. The property is null when the reply omits the wrapper, and an empty array when
        /// the wrapper is present with no entries.
        /// </summary>
        private global::GaldaLor.Filer.Lun.ConflictingLunsList[] ConflictingLunsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("conflicting-luns")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("conflicting-luns-list")]
        public global::GaldaLor.Filer.Lun.ConflictingLunsList[] ConflictingLuns {
            get {
                return this.ConflictingLunsField;
            }
            set {
                this.ConflictingLunsField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-down-hba-info")]
    public partial class FcpDownHbaInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Both adapter and state are kept as the XML text gives them. The state is not parsed into
        /// any enumerated type here.
        /// </summary>
        private string AdapterField;
        private string StateField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("adapter")]
        public string Adapter {
            get {
                return this.AdapterField;
            }
            set {
                this.AdapterField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Iscsi {
    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-service-start")]
    public partial class IscsiServiceStart : global::GaldaLor.NaApi<global::GaldaLor.Filer.Iscsi.IscsiServiceStartResult> {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiServiceStartResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Ic {
    [global::System.Xml.Serialization.XmlRootAttribute("virtual-interface-socket-stat-info")]
    public partial class VirtualInterfaceSocketStatInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// The channel number is a nullable long. Its counters come as an array of IcCounter items
        /// under "per-channel-counters", and the class does not tie the array's length to the
        /// channel number.
        /// </summary>
        private global::System.Nullable<long> ChannelNumberField;
        private global::GaldaLor.Filer.Ic.IcCounter[] PerChannelCountersField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("channel-number")]
        public global::System.Nullable<long> ChannelNumber {
            get {
                return this.ChannelNumberField;
            }
            set {
                this.ChannelNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute("per-channel-counters")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ic-counter")]
        public global::GaldaLor.Filer.Ic.IcCounter[] PerChannelCounters {
            get {
                return this.PerChannelCountersField;
            }
            set {
                this.PerChannelCountersField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Fpolicy {
    [global::System.Xml.Serialization.XmlRootAttribute("monitored-protocol-info")]
    public partial class MonitoredProtocolInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// A one-field record that keeps the protocol as a raw string, with no list of allowed
        /// values enforced.
        /// </summary>
        private string ProtocolField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("protocol")]
        public string Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("fpolicy-get-required-info")]
    public partial class FpolicyGetRequiredInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Fpolicy.FpolicyGetRequiredInfoResult> {
        /// <summary>
        /// The policy name is the request's only input. It is serialized as given, and a null name
        /// leaves the element out.
        /// </summary>
        private string PolicyNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FpolicyGetRequiredInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// A null IsRequired means the reply carried no "is-required" element. That is distinct
        /// from an explicit false.
        /// </summary>
        private global::System.Nullable<bool> IsRequiredField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-required")]
        public global::System.Nullable<bool> IsRequired {
            get {
                return this.IsRequiredField;
            }
            set {
                this.IsRequiredField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("fpolicy-enable")]
    public partial class FpolicyEnable : global::GaldaLor.NaApi<global::GaldaLor.Filer.Fpolicy.FpolicyEnableResult> {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FpolicyEnableResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.File {
    [global::System.Xml.Serialization.XmlRootAttribute("file-inode-info")]
    public partial class FileInodeInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.File.FileInodeInfoResult> {
        /// <summary>
        /// This request has many optional inputs. Ten nullable members are paired with Specified
        /// flags, and each flag is raised by its setter. InodeNumber is the one nullable member
        /// without a flag. The four string members rely on null to be left out. The class does not
        /// enforce which combination of volume identifiers or snapshot selectors a caller supplies.
        /// </summary>
        private global::System.Nullable<bool> EncodedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EncodedSpecified;
        private global::System.Nullable<long> GenerationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GenerationSpecified;
        /// <summary>
        /// Unlike the other nullable members of this request, the inode number has no Specified
        /// companion. Whether it appears therefore depends only on whether it holds a value.
        /// </summary>
        private global::System.Nullable<long> InodeNumberField;
        private global::System.Nullable<int> LogicalSnapIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogicalSnapIdSpecified;
        private global::System.Nullable<bool> ReportCifsPathsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReportCifsPathsSpecified;
        private global::System.Nullable<bool> ReportLeafNameField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReportLeafNameSpecified;
        private global::System.Nullable<bool> ReportNoPathnameField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReportNoPathnameSpecified;
        private global::System.Nullable<bool> ReportOtherParentsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReportOtherParentsSpecified;
        private global::System.Nullable<bool> ReportParentDataField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReportParentDataSpecified;
        private global::System.Nullable<long> SnapIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapIdSpecified;
        /// <summary>
        /// The volume can be identified by dsid, fsid, name or uuid. Nothing here stops a caller
        /// from setting several at once, so they would all be serialized together.
        /// </summary>
        private string SnapNameField;
        private string VolumeDsidField;
        private global::System.Nullable<long> VolumeFsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeFsidSpecified;
        private string VolumeNameField;
        private string VolumeUuidField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("encoded")]
        public global::System.Nullable<bool> Encoded {
            get {
                return this.EncodedField;
            }
            set {
                // This pattern repeats in every flagged setter in this class: store the value,
                // then set the matching flag. Reordering the two lines would not change the
                // outcome, but dropping the second would keep an assigned value out of the XML.
                this.EncodedField = value;
                this.EncodedSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("generation")]
        public global::System.Nullable<long> Generation {
            get {
                return this.GenerationField;
            }
            set {
                this.GenerationField = value;
                this.GenerationSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("inode-number")]
        public global::System.Nullable<long> InodeNumber {
            get {
                return this.InodeNumberField;
            }
            set {
                this.InodeNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("logical-snap-id")]
        public global::System.Nullable<int> LogicalSnapId {
            get {
                return this.LogicalSnapIdField;
            }
            set {
                // LogicalSnapId is an int while SnapId below is a long, so the two snapshot
                // identifiers accept different ranges. For example, a value above 2147483647 fits
                // only SnapId.
                this.LogicalSnapIdField = value;
                this.LogicalSnapIdSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("report-cifs-paths")]
        public global::System.Nullable<bool> ReportCifsPaths {
            get {
                return this.ReportCifsPathsField;
            }
            set {
                this.ReportCifsPathsField = value;
                // Each Report* setter raises its own flag. Setting ReportCifsPaths = false
                // therefore sends an explicit false instead of omitting the element.
                this.ReportCifsPathsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("report-leaf-name")]
        public global::System.Nullable<bool> ReportLeafName {
            get {
                return this.ReportLeafNameField;
            }
            set {
                this.ReportLeafNameField = value;
                this.ReportLeafNameSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("report-no-pathname")]
        public global::System.Nullable<bool> ReportNoPathname {
            get {
                return this.ReportNoPathnameField;
            }
            set {
                this.ReportNoPathnameField = value;
                this.ReportNoPathnameSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("report-other-parents")]
        public global::System.Nullable<bool> ReportOtherParents {
            get {
                return this.ReportOtherParentsField;
            }
            set {
                this.ReportOtherParentsField = value;
                this.ReportOtherParentsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("report-parent-data")]
        public global::System.Nullable<bool> ReportParentData {
            get {
                return this.ReportParentDataField;
            }
            set {
                this.ReportParentDataField = value;
                this.ReportParentDataSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("snap-id")]
        public global::System.Nullable<long> SnapId {
            get {
                return this.SnapIdField;
            }
            set {
                // Assigning SnapId sets SnapIdSpecified. SnapName is a separate string with no
                // flag, so both can be sent at the same time if a caller sets both.
                this.SnapIdField = value;
                this.SnapIdSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("snap-name")]
        public string SnapName {
            get {
                return this.SnapNameField;
            }
            set {
                this.SnapNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-dsid")]
        public string VolumeDsid {
            get {
                return this.VolumeDsidField;
            }
            set {
                this.VolumeDsidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-fsid")]
        public global::System.Nullable<long> VolumeFsid {
            get {
                return this.VolumeFsidField;
            }
            set {
                // In the request, the volume fsid carries a Specified flag. In FileInodeInfoResult
                // the matching property has none.
                this.VolumeFsidField = value;
                this.VolumeFsidSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-uuid")]
        public string VolumeUuid {
            get {
                return this.VolumeUuidField;
            }
            set {
                this.VolumeUuidField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FileInodeInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// NumberOfParents is a separate nullable count read from "number-of-parents". It is not
        /// computed from InodePaths, so the two can disagree if the reply carries differing values.
        /// </summary>
        private global::System.Nullable<long> InodeNumberField;
        /// <summary>
        /// The paths arrive as "inode-parent-info" items inside an "inode-paths" wrapper. The array
        /// is null when the wrapper is missing and empty when the wrapper holds no items.
        /// </summary>
        private global::GaldaLor.Filer.File.InodeParentInfo[] InodePathsField;
        private global::System.Nullable<int> LogicalSnapIdField;
        /// <summary>
        /// Only LogicalSnapId and SnapshotId in this result carry Specified flags. The other
        /// nullable members depend solely on whether they hold a value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogicalSnapIdSpecified;
        private global::System.Nullable<long> NumberOfParentsField;
        private global::System.Nullable<long> SnapshotIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotIdSpecified;
        private string SnapshotNameField;
        private string VolumeDsidField;
        private global::System.Nullable<long> VolumeFsidField;
        private string VolumeNameField;
        private string VolumeUuidField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("inode-number")]
        public global::System.Nullable<long> InodeNumber {
            get {
                return this.InodeNumberField;
            }
            set {
                this.InodeNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlArrayAttribute("inode-paths")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("inode-parent-info")]
        public global::GaldaLor.Filer.File.InodeParentInfo[] InodePaths {
            get {
                return this.InodePathsField;
            }
            set {
                this.InodePathsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("logical-snap-id")]
        public global::System.Nullable<int> LogicalSnapId {
            get {
                return this.LogicalSnapIdField;
            }
            set {
                // During deserialization the serializer assigns this property through its setter
                // when the element is present. That raises LogicalSnapIdSpecified, so the flag
                // reflects whether "logical-snap-id" appeared in the reply.
                this.LogicalSnapIdField = value;
                this.LogicalSnapIdSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("number-of-parents")]
        public global::System.Nullable<long> NumberOfParents {
            get {
                return this.NumberOfParentsField;
            }
            set {
                this.NumberOfParentsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("snapshot-id")]
        public global::System.Nullable<long> SnapshotId {
            get {
                return this.SnapshotIdField;
            }
            set {
                // Like LogicalSnapId, this setter marks the snapshot ID as present whenever it is
                // assigned, whether by the serializer or by a caller.
                this.SnapshotIdField = value;
                this.SnapshotIdSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("snapshot-name")]
        public string SnapshotName {
            get {
                return this.SnapshotNameField;
            }
            set {
                this.SnapshotNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-dsid")]
        public string VolumeDsid {
            get {
                return this.VolumeDsidField;
            }
            set {
                this.VolumeDsidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-fsid")]
        public global::System.Nullable<long> VolumeFsid {
            get {
                return this.VolumeFsidField;
            }
            set {
                this.VolumeFsidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-uuid")]
        public string VolumeUuid {
            get {
                return this.VolumeUuidField;
            }
            set {
                this.VolumeUuidField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Fcp {
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-adapter-list-info")]
    public partial class FcpAdapterListInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Fcp.FcpAdapterListInfoResult> {
        /// <summary>
        /// The adapter name is a string. PartnerOnly and Verbose are optional bools whose flags
        /// keep them out of the request until assigned.
        /// </summary>
        private string FcpAdapterField;
        private global::System.Nullable<bool> PartnerOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PartnerOnlySpecified;
        private global::System.Nullable<bool> VerboseField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("fcp-adapter")]
        public string FcpAdapter {
            get {
                return this.FcpAdapterField;
            }
            set {
                this.FcpAdapterField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("partner-only")]
        public global::System.Nullable<bool> PartnerOnly {
            get {
                return this.PartnerOnlyField;
            }
            set {
                // The setter raises PartnerOnlySpecified on any assignment. A new request with
                // only FcpAdapter set therefore sends neither partner-only nor verbose.
                this.PartnerOnlyField = value;
                this.PartnerOnlySpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("verbose")]
        public global::System.Nullable<bool> Verbose {
            get {
                return this.VerboseField;
            }
            set {
                this.VerboseField = value;
                this.VerboseSpecified = true;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FcpAdapterListInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Adapter records are read from "fcp-config-adapter-info" items inside
        /// "fcp-config-adapters". Callers should expect null when the wrapper is absent.
        /// </summary>
        private global::GaldaLor.Filer.Fcp.FcpConfigAdapterInfo[] FcpConfigAdaptersField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("fcp-config-adapters")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("fcp-config-adapter-info")]
        public global::GaldaLor.Filer.Fcp.FcpConfigAdapterInfo[] FcpConfigAdapters {
            get {
                return this.FcpConfigAdaptersField;
            }
            set {
                this.FcpConfigAdaptersField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Disk {
    [global::System.Xml.Serialization.XmlRootAttribute("disk-sanown-filer-detail-info")]
    public partial class DiskSanownFilerDetailInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// The filer ID is a nullable long and the filer name a string. Both stay at their defaults
        /// (null) when the element is absent.
        /// </summary>
        private global::System.Nullable<long> FilerIdField;
        private string FilerNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("filer-id")]
        public global::System.Nullable<long> FilerId {
            get {
                return this.FilerIdField;
            }
            set {
                this.FilerIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("filer-name")]
        public string FilerName {
            get {
                return this.FilerNameField;
            }
            set {
                this.FilerNameField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Cifs {
    [global::System.Xml.Serialization.XmlRootAttribute("cifs-setup-verify-passwd-and-group")]
    public partial class CifsSetupVerifyPasswdAndGroup : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cifs.CifsSetupVerifyPasswdAndGroupResult> {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsSetupVerifyPasswdAndGroupResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// The three existence and requirement flags are nullable bools. Null means the matching
        /// element was missing from "results", and that case must not be read as false.
        /// </summary>
        private global::System.Nullable<bool> GroupFileExistsField;
        private global::System.Nullable<bool> PasswdFileExistsField;
        private global::System.Nullable<bool> RequiredField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("group-file-exists")]
        public global::System.Nullable<bool> GroupFileExists {
            get {
                return this.GroupFileExistsField;
            }
            set {
                this.GroupFileExistsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("passwd-file-exists")]
        public global::System.Nullable<bool> PasswdFileExists {
            get {
                return this.PasswdFileExistsField;
            }
            set {
                this.PasswdFileExistsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("required")]
        public global::System.Nullable<bool> Required {
            get {
                return this.RequiredField;
            }
            set {
                this.RequiredField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("cifs-setup-ou-list-iter-next")]
    public partial class CifsSetupOuListIterNext : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cifs.CifsSetupOuListIterNextResult> {
        /// <summary>
        /// Maximum is a nullable long with no Specified flag and no lower or upper bound checked
        /// here. Zero or a negative number would be sent as given. The tag is opaque text that this
        /// class does not parse.
        /// </summary>
        private global::System.Nullable<long> MaximumField;
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("maximum")]
        public global::System.Nullable<long> Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsSetupOuListIterNextResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Each organizational unit is a bare string serialized as a "cifs-setup-ou" element inside
        /// "cifs-setup-ous". Records is a separate count that is not derived from the array length.
        /// </summary>
        private string[] CifsSetupOusField;
        private global::System.Nullable<long> RecordsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("cifs-setup-ous")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("cifs-setup-ou")]
        public string[] CifsSetupOus {
            get {
                return this.CifsSetupOusField;
            }
            set {
                this.CifsSetupOusField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("records")]
        public global::System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("cifs-setup-ou-list-iter-end")]
    public partial class CifsSetupOuListIterEnd : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cifs.CifsSetupOuListIterEndResult> {
        /// <summary>
        /// The end request carries only the tag string. It is serialized unchanged and is not
        /// checked against any earlier reply in this class.
        /// </summary>
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsSetupOuListIterEndResult : global::GaldaLor.ApiResult {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("cifs-setup-create-passwd-file")]
    public partial class CifsSetupCreatePasswdFile : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cifs.CifsSetupCreatePasswdFileResult> {
        /// <summary>
        /// The password is held in a plain string field and serialized as ordinary element text,
        /// like every other string property in this namespace.
        /// </summary>
        private string DefaultRootPasswordField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("default-root-password")]
        public string DefaultRootPassword {
            get {
                return this.DefaultRootPasswordField;
            }
            set {
                this.DefaultRootPasswordField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsSetupCreatePasswdFileResult : global::GaldaLor.ApiResult {
    }
}
