/*
 * Result type named in AggrGetFilerInfo's NaApi argument, filled by XmlSerializer from the
 * children of the results element in the order set by Order 15 to 23. Three members are arrays,
 * each with a wrapper element and one item element per entry; the rest are single strings or
 * nullable ints. Every accessor only reads or writes its backing field, so an element the reply
 * lacks leaves its property null.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Volume;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class AggrGetFilerInfoResult : ApiResult
    {
    
        /// <summary>
        /// Filled from the raidtype-info items under allowed-raidtypes. It stays null if that
        /// wrapper is absent, and holds zero entries if the wrapper is present but empty.
        /// </summary>
        private RaidtypeInfo[] AllowedRaidtypesField;
    
        /// <summary>
        /// ChecksumTypes and DiskTypes are each one string element, kept as received with no
        /// splitting here.
        /// </summary>
        private string ChecksumTypesField;
    
        private string DefaultRaidtypeField;
    
        private string DiskTypesField;
    
        /// <summary>
        /// int? so that an absent max-named-disks-per-request element reads as null and is not
        /// mistaken for a limit of 0.
        /// </summary>
        private int? MaxNamedDisksPerRequestField;
    
        private MinAggrDiskCountInfo[] MinAggrDiskCountField;
    
        private RaidgroupSizeInfo[] RaidgroupSizeField;
    
        private string RootVolumeField;
    
        private int? SnapshotsMaxField;
    
        [XmlArrayAttribute("allowed-raidtypes", Order=15)]
        [XmlArrayItemAttribute("raidtype-info", IsNullable=false)]
        public RaidtypeInfo[] AllowedRaidtypes {
            get {
                return this.AllowedRaidtypesField;
            }
            set {
                this.AllowedRaidtypesField = value;
            }
        }
    
        [XmlElementAttribute("checksum-types", Order=16)]
        public string ChecksumTypes {
            get {
                return this.ChecksumTypesField;
            }
            set {
                this.ChecksumTypesField = value;
            }
        }
    
        [XmlElementAttribute("default-raidtype", Order=17)]
        public string DefaultRaidtype {
            get {
                return this.DefaultRaidtypeField;
            }
            set {
                this.DefaultRaidtypeField = value;
            }
        }
    
        [XmlElementAttribute("disk-types", Order=18)]
        public string DiskTypes {
            get {
                return this.DiskTypesField;
            }
            set {
                this.DiskTypesField = value;
            }
        }
    
        [XmlElementAttribute("max-named-disks-per-request", Order=19)]
        public int? MaxNamedDisksPerRequest {
            get {
                return this.MaxNamedDisksPerRequestField;
            }
            set {
                this.MaxNamedDisksPerRequestField = value;
            }
        }
    
        /// <summary>
        /// Same wrapper pattern as AllowedRaidtypes, here with min-aggr-disk-count-info items.
        /// </summary>
        [XmlArrayAttribute("min-aggr-disk-count", Order=20)]
        [XmlArrayItemAttribute("min-aggr-disk-count-info", IsNullable=false)]
        public MinAggrDiskCountInfo[] MinAggrDiskCount {
            get {
                return this.MinAggrDiskCountField;
            }
            set {
                this.MinAggrDiskCountField = value;
            }
        }
    
        /// <summary>
        /// Same wrapper pattern again, with raidgroup-size-info items under raidgroup-size.
        /// </summary>
        [XmlArrayAttribute("raidgroup-size", Order=21)]
        [XmlArrayItemAttribute("raidgroup-size-info", IsNullable=false)]
        public RaidgroupSizeInfo[] RaidgroupSize {
            get {
                return this.RaidgroupSizeField;
            }
            set {
                this.RaidgroupSizeField = value;
            }
        }
    
        [XmlElementAttribute("root-volume", Order=22)]
        public string RootVolume {
            get {
                return this.RootVolumeField;
            }
            set {
                this.RootVolumeField = value;
            }
        }
    
        /// <summary>
        /// The last element, at Order 23. Like MaxNamedDisksPerRequest it has no Specified flag, so
        /// null alone marks its absence.
        /// </summary>
        [XmlElementAttribute("snapshots-max", Order=23)]
        public int? SnapshotsMax {
            get {
                return this.SnapshotsMaxField;
            }
            set {
                this.SnapshotsMaxField = value;
            }
        }
    }
}
