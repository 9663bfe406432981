using System.Collections.Generic;
using GaldaLor.Filer.Cluster.Aggr;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
    /// <summary>
    /// Fetch information about the filer's capabilities with regards to
    ///             the file storage subsystem (aggregates, volumes, and disks)
    /// </summary>
    [XmlRoot("aggr-get-filer-info")]
    public partial class AggrGetFilerInfo : NaApi<AggrGetFilerInfoResult>{
        private string NodeNameField;


        /// <summary>
        /// Element node-name (string) nodeName
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName { 
            // Names the node to query. A null value is omitted from the request.
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class AggrGetFilerInfoResult : ApiResult {
        private GaldaLor.Filer.Cluster.Volume.RaidtypeInfo[] AllowedRaidtypesField;
        private string ChecksumTypesField;
        private string DefaultRaidtypeField;
        private string DiskTypesField;
        private int? MaxNamedDisksPerRequestField;
        private MinAggrDiskCountInfo[] MinAggrDiskCountField;
        private GaldaLor.Filer.Cluster.Volume.RaidgroupSizeInfo[] RaidgroupSizeField;
        private string RootVolumeField;
        private int? SnapshotsMaxField;


        /// <summary>
        /// List of allowed RAID type information. If
            ///             there are more than 25 raid types allowed, the raid types are put in a
            ///             sub api with tag &lt;allowed-raidtypes-data&gt;
        /// </summary>
        [XmlArray("allowed-raidtypes"), XmlArrayItem("raidtype-info")]
        public GaldaLor.Filer.Cluster.Volume.RaidtypeInfo[] AllowedRaidtypes { 
            // Holds only the items directly under <allowed-raidtypes>. Past 25 types they move to
            // an <allowed-raidtypes-data> sub API, which this property does not read.
            get { return this.AllowedRaidtypesField; }
            set { this.AllowedRaidtypesField = value; }
        }


        /// <summary>
        /// List of supported checksum types. If there are
            ///             more than 25 checksum types, they are put in a sub API with tag
            ///             &lt;checksum-types-data&gt;
        /// </summary>
        [XmlElement("checksum-types")]
        public string ChecksumTypes { 
            // Held as one string. Past 25 checksum types the data moves to <checksum-types-data>,
            // and no property here maps that element.
            get { return this.ChecksumTypesField; }
            set { this.ChecksumTypesField = value; }
        }


        /// <summary>
        /// The RAID type of the default aggregate that gets created after boot. Not used by pools.
        /// </summary>
        [XmlElement("default-raidtype")]
        public string DefaultRaidtype { 
            get { return this.DefaultRaidtypeField; }
            set { this.DefaultRaidtypeField = value; }
        }


        /// <summary>
        /// List of supported disk types.
        /// </summary>
        [XmlElement("disk-types")]
        public string DiskTypes { 
            get { return this.DiskTypesField; }
            set { this.DiskTypesField = value; }
        }


        /// <summary>
        /// Maximum number of disks that can be named on a single
            ///             &lt;I&gt;aggr-create&lt;/I&gt; or &lt;I&gt;aggrmigrate-create&lt;/I&gt; API call.
        /// </summary>
        [XmlElement("max-named-disks-per-request")]
        public int? MaxNamedDisksPerRequest { 
            // Limit on disks named in a single aggr-create or aggrmigrate-create call. Result
            // values here carry no specified flag and stay null when absent.
            get { return this.MaxNamedDisksPerRequestField; }
            set { this.MaxNamedDisksPerRequestField = value; }
        }


        /// <summary>
        /// List of minimum disk counts for given disk types and
            ///             RAID-DP type. If there are more than 25 possibilities, then the
            ///             minimum aggregate disk counts are in a sub API with tag
            ///             &lt;min-aggr-disk-counts-data&gt;
        /// </summary>
        [XmlArray("min-aggr-disk-count"), XmlArrayItem("min-aggr-disk-count-info")]
        public MinAggrDiskCountInfo[] MinAggrDiskCount { 
            // The same 25-entry rule applies: beyond it the counts sit under
            // <min-aggr-disk-counts-data>, not in this array.
            get { return this.MinAggrDiskCountField; }
            set { this.MinAggrDiskCountField = value; }
        }


        /// <summary>
        /// List of raidgroup size information for each aggregate/volume type.
        /// </summary>
        [XmlArray("raidgroup-size"), XmlArrayItem("raidgroup-size-info")]
        public GaldaLor.Filer.Cluster.Volume.RaidgroupSizeInfo[] RaidgroupSize { 
            // Item type comes from the Volume namespace, as with allowed-raidtypes.
            get { return this.RaidgroupSizeField; }
            set { this.RaidgroupSizeField = value; }
        }


        /// <summary>
        /// Element root-volume (string) rootVolume
        /// </summary>
        [XmlElement("root-volume")]
        public string RootVolume { 
            get { return this.RootVolumeField; }
            set { this.RootVolumeField = value; }
        }


        /// <summary>
        /// Element snapshots-max (int) snapshotsMax
        /// </summary>
        [XmlElement("snapshots-max")]
        public int? SnapshotsMax { 
            get { return this.SnapshotsMaxField; }
            set { this.SnapshotsMaxField = value; }
        }
    }
}
