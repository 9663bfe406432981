namespace GaldaLor.Filer.Cluster.Net
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Retrieves a set of active neighbor entries with their corresponding
    /// IPv6 and MAC addresses in the Neighbor Discovery Protocol (NDP) table.
    /// </summary>
    [XmlRootAttribute("net-ndp-active-neighbor-get-iter")]
    public partial class NetNdpActiveNeighborGetIter : NaApi<GaldaLor.Filer.Cluster.Net.NetNdpActiveNeighborGetIterResult>
    {
        private GaldaLor.Filer.Cluster.Net.NetNdpNeighborCacheInfo DesiredAttributesField;
        private global::System.Nullable<global::System.Int64> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Net.NetNdpNeighborCacheInfo QueryField;
        private global::System.String TagField;
        /// <summary>
        /// If specified, retrieves the specified fields of the
        /// neighbor entries in the NDP table. Otherwise, the API returns all
        /// fields for the neighbor entries.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.NetNdpNeighborCacheInfo DesiredAttributes
        {
            // DesiredAttributes and Query share NetNdpNeighborCacheInfo: one shapes which fields
            // come back, the other filters which entries come back.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// Total number of net-ndp-active-neighbor-get-iter
        /// entries to retrieve at a time. If not specified, the API returns all
        /// neighbor entries in the NDP table.
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<System.Int64> MaxRecords
        {
            // For example, 1000 entries with MaxRecords 400 take three calls, returning 400, 400
            // and 200.
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// Specifies the fields for which the API returns
        /// neighbor entries which contain fields equal to or greater than the
        /// values of the fields you specified. If you do not specify this
        /// query, the API returns all neighbor entries in the NDP table.
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Cluster.Net.NetNdpNeighborCacheInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// Tag for the API. The API uses this tag to keep track of
        /// the next set of records to retrieve.
        /// </summary>
        [XmlElement("tag")]
        public System.String Tag
        {
            // Tag is null on the first call, then takes NextTag from the previous result.
            get { return this.TagField; }
            set { this.TagField = value; }
        }

        public NetNdpActiveNeighborGetIter()
        {
        }
    }

    /// <summary>
    /// Results for "net-ndp-active-neighbor-get-iter".
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetNdpActiveNeighborGetIterResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.Net.NetNdpNeighborCacheInfo[] AttributesListField;
        private global::System.String NextTagField;
        private global::System.Nullable<global::System.Int64> NumRecordsField;
        /// <summary>
        /// Neighbor cache entry records.
        /// </summary>
        [XmlArrayItem("net-ndp-neighbor-cache-info")]
        [XmlArray("attributes-list")]
        public GaldaLor.Filer.Cluster.Net.NetNdpNeighborCacheInfo[] AttributesList
        {
            // The attributes-list wrapper holds net-ndp-neighbor-cache-info items. It is null when
            // the reply has no wrapper.
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }

        /// <summary>
        /// Tag to be used for the next iteration. A non empty tag indicates
        /// that there are more records to fetch.
        /// </summary>
        [XmlElement("next-tag")]
        public System.String NextTag
        {
            // Keep calling until NextTag comes back null or empty.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// Number of records retrieved.
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<System.Int64> NumRecords
        {
            // NumRecords counts this page only: the last page of 1000 entries at 400 per call
            // reports 200.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public NetNdpActiveNeighborGetIterResult()
        {
        }
    }

}
