/*
 * Request and response types for listing interconnect mirror multipath entries. The request
 * serializes under its own root name and can carry a query template, a template of wanted
 * attributes, a record limit and a tag. The response is read from a results element into an array
 * of entries plus a next tag and a record count. The filter, the projection and each returned
 * entry all use the MetroclusterInterconnectMirrorMultipath type. The NaApi type argument ties the
 * request class to its result class.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
    /// <summary>
    /// Returns a list of metrocluster interconnect mirror configuration.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.3-cdot-dev"&gt;
    ///     &lt;metrocluster-interconnect-mirror-multipath-get-iter/&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// <para>Example response:</para>
    /// <code>
    /// &lt;galdalor version="1.3-cdot-dev"&gt;
    ///     &lt;results status="passed"&gt;
    ///         &lt;attributes-list&gt;
    ///             &lt;metrocluster-interconnect-mirror-multipath&gt;
    ///                 &lt;local-ha-partner&gt;node2&lt;/local-ha-partner&gt;
    ///                 &lt;local-node&gt;node1&lt;/local-node&gt;
    ///                 &lt;local-port1&gt;ib1a&lt;/local-port1&gt;
    ///                 &lt;local-port2&gt;ib2a&lt;/local-port2&gt;
    ///                 &lt;remote-node&gt;node3&lt;/remote-node&gt;
    ///                 &lt;remote-port1&gt;ib4a&lt;/remote-port1&gt;
    ///                 &lt;remote-port2&gt;ib3a&lt;/remote-port2&gt;
    ///             &lt;/metrocluster-interconnect-mirror-multipath&gt;
    ///             &lt;metrocluster-interconnect-mirror-multipath&gt;
    ///                 &lt;local-ha-partner&gt;node2&lt;/local-ha-partner&gt;
    ///                 &lt;local-node&gt;node1&lt;/local-node&gt;
    ///                 &lt;local-port1&gt;ib1a&lt;/local-port1&gt;
    ///                 &lt;local-port2&gt;ib2a&lt;/local-port2&gt;
    ///                 &lt;remote-node&gt;node4&lt;/remote-node&gt;
    ///                 &lt;remote-port1&gt;ib9a&lt;/remote-port1&gt;
    ///                 &lt;remote-port2&gt;ib3a&lt;/remote-port2&gt;
    ///             &lt;/metrocluster-interconnect-mirror-multipath&gt;
    ///             &lt;metrocluster-interconnect-mirror-multipath&gt;
    ///                 &lt;local-ha-partner&gt;node2&lt;/local-ha-partner&gt;
    ///                 &lt;local-node&gt;node2&lt;/local-node&gt;
    ///                 &lt;local-port1&gt;ib1b&lt;/local-port1&gt;
    ///                 &lt;local-port2&gt;ib2b&lt;/local-port2&gt;
    ///                 &lt;remote-node&gt;node3&lt;/remote-node&gt;
    ///                 &lt;remote-port1&gt;ib5b&lt;/remote-port1&gt;
    ///                 &lt;remote-port2&gt;ib4b&lt;/remote-port2&gt;
    ///             &lt;/metrocluster-interconnect-mirror-multipath&gt;
    ///             &lt;metrocluster-interconnect-mirror-multipath&gt;
    ///                 &lt;local-ha-partner&gt;node2&lt;/local-ha-partner&gt;
    ///                 &lt;local-node&gt;node2&lt;/local-node&gt;
    ///                 &lt;local-port1&gt;ib1b&lt;/local-port1&gt;
    ///                 &lt;local-port2&gt;ib2b&lt;/local-port2&gt;
    ///                 &lt;remote-node&gt;node4&lt;/remote-node&gt;
    ///                 &lt;remote-port1&gt;ib11b&lt;/remote-port1&gt;
    ///                 &lt;remote-port2&gt;ib4b&lt;/remote-port2&gt;
    ///             &lt;/metrocluster-interconnect-mirror-multipath&gt;
    ///         &lt;/attributes-list&gt;
    ///         &lt;num-records&gt;4&lt;/num-records&gt;
    ///     &lt;/results&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("metrocluster-interconnect-mirror-multipath-get-iter")]
    public partial class MetroclusterInterconnectMirrorMultipathGetIter : NaApi<MetroclusterInterconnectMirrorMultipathGetIterResult>
    {
        /// <summary>
        /// Template whose populated members name the attributes to return. When null,
        /// desired-attributes is not written.
        /// </summary>
        private MetroclusterInterconnectMirrorMultipath DesiredAttributesField;
        /// <summary>
        /// MaxRecords is the only request member with a Specified flag. Assigning 50 writes
        /// max-records with text 50; never assigning it leaves the element out.
        /// </summary>
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query shares its type with the returned entries; null omits the query element.
        /// </summary>
        private MetroclusterInterconnectMirrorMultipath QueryField;
        /// <summary>
        /// Tag is carried as opaque text that this class neither builds nor inspects.
        /// </summary>
        private string TagField;
        [ XmlElement("desired-attributes") ]
        public MetroclusterInterconnectMirrorMultipath DesiredAttributes 
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        [ XmlElement("max-records") ]
        public long? MaxRecords 
        {
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [ XmlElement("query") ]
        public MetroclusterInterconnectMirrorMultipath Query 
        {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        [ XmlElement("tag") ]
        public string Tag 
        {
            get { return TagField; }
            set { TagField = value; }
        }
        
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the object; this one only
        /// defers to NaApi.
        /// </summary>
        public MetroclusterInterconnectMirrorMultipathGetIter() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the metrocluster-interconnect-mirror-multipath-get-iter api.
    /// </summary>
    [XmlRoot("results")]
    public partial class MetroclusterInterconnectMirrorMultipathGetIterResult : ApiResult
    {
        /// <summary>
        /// The result root is named results, like every other result class here, so the root name
        /// alone cannot tell which class a response maps to.
        /// </summary>
        private MetroclusterInterconnectMirrorMultipath[] AttributesListField;
        /// <summary>
        /// Kept as raw text; it is null when the response has no next-tag element.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// long? without a Specified flag, so a missing num-records leaves it null. In the sample
        /// response it reads 4, matching the four listed entries, but nothing here checks that it
        /// matches.
        /// </summary>
        private long? NumRecordsField;
        /// <summary>
        /// Each entry arrives as a metrocluster-interconnect-mirror-multipath item inside
        /// attributes-list. If the wrapper is absent, the array stays null, so check it before
        /// iterating; four items in the sample give a four-element array.
        /// </summary>
        [ XmlArray("attributes-list")]
        [XmlArrayItem("metrocluster-interconnect-mirror-multipath")]
        public MetroclusterInterconnectMirrorMultipath[] AttributesList 
        {
            get { return AttributesListField; }
            set {AttributesListField = value; }
        }
        
        [ XmlElement("next-tag") ]
        public string NextTag 
        {
            get { return NextTagField; }
            set {NextTagField = value; }
        }
        
        [ XmlElement("num-records") ]
        public long? NumRecords 
        {
            get { return NumRecordsField; }
            set {NumRecordsField = value; }
        }
        
    }
}
