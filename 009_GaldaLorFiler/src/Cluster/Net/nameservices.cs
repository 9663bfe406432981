//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net
{
    using System = global::System;

    [XmlRoot("hosts-info")]
    public partial class HostsInfo : NaSerializable 
    {
        /// <summary>
        /// Declares XML shapes across three namespaces: a hosts-table entry, a request to clear DNS
        /// statistics, and two metrocluster requests. Each request names its reply type through
        /// NaApi. The three reply classes declare no members of their own, so a reply carries only
        /// what ApiResult provides. Every member is a string or string array, so null ones are left
        /// out when written and no Specified flags are needed.
        /// </summary>
        private string[] AliasesField;
        private string HostIpAddressField;
        private string HostnameField;
        private string VserverNameField;
        
        /// <summary>
        /// Each alias is one string item inside aliases. A null array writes no aliases element,
        /// and an empty one writes just the wrapper.
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("aliases")]
        public string[] Aliases
        {
            get { return this.AliasesField; }
            set { this.AliasesField = value; }
        }
        
        [XmlElement("host-ip-address")]
        public string HostIpAddress
        {
            get { return this.HostIpAddressField; }
            set { this.HostIpAddressField = value; }
        }
        
        [XmlElement("hostname")]
        public string Hostname
        {
            get { return this.HostnameField; }
            set { this.HostnameField = value; }
        }
        
        [XmlElement("vserver-name")]
        public string VserverName
        {
            get { return this.VserverNameField; }
            set { this.VserverNameField = value; }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Nameservice
{
    using System = global::System;

    [XmlRoot("nameservice-dns-statistics-clear")]
    public partial class NameserviceDnsStatisticsClear : NaApi<NameserviceDnsStatisticsClearResult>
    {
        /// <summary>
        /// All three selectors are optional strings, and leaving one null omits its element from
        /// the request.
        /// </summary>
        private string NameServerField;
        private string NodeField;
        private string VserverField;
        
        [XmlElement("name-server")]
        public string NameServer
        {
            get { return this.NameServerField; }
            set { this.NameServerField = value; }
        }
        
        [XmlElement("node")]
        public string Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class NameserviceDnsStatisticsClearResult : ApiResult
    {
    }
}

namespace GaldaLor.Filer.Cluster.Metrocluster
{
    using System = global::System;

    [XmlRoot("metrocluster-config-replication-cluster-storage-configuration-modify")]
    public partial class MetroclusterConfigReplicationClusterStorageConfigurationModify : NaApi<MetroclusterConfigReplicationClusterStorageConfigurationModifyResult>
    {
        /// <summary>
        /// Each aggregate name becomes one aggr-name child of disallowed-aggregates. An empty array
        /// sends the wrapper with no children, while null sends neither.
        /// </summary>
        private string[] DisallowedAggregatesField;
        
        [XmlArrayItem("aggr-name")]
        [XmlArray("disallowed-aggregates")]
        public string[] DisallowedAggregates
        {
            get { return this.DisallowedAggregatesField; }
            set { this.DisallowedAggregatesField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class MetroclusterConfigReplicationClusterStorageConfigurationModifyResult : ApiResult
    {
    }

    [XmlRoot("metrocluster-check-lif-repair-placement")]
    public partial class MetroclusterCheckLifRepairPlacement : NaApi<MetroclusterCheckLifRepairPlacementResult>
    {
        /// <summary>
        /// Lif and Vserver are sent only when non-null. The class does not require either one.
        /// </summary>
        private string LifField;
        private string VserverField;
        
        [XmlElement("lif")]
        public string Lif
        {
            get { return this.LifField; }
            set { this.LifField = value; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class MetroclusterCheckLifRepairPlacementResult : ApiResult
    {
    }
}
