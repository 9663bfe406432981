/*
 * Defines the fcp-adapter-stats-get-iter request and its results type. The request is bound
 * through NaApi to FcpAdapterStatsGetIterResult. Query, desired-attributes and each item in the
 * returned list are all FcpAdapterStatsInfo, so one shape covers the filter, the chosen fields and
 * the records. Only max-records uses a Specified flag, which its setter raises. The other members
 * are written when non-null.
 */
namespace GaldaLor.Filer.Cluster.Fcp
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-stats-get-iter")]
    public partial class FcpAdapterStatsGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Fcp.FcpAdapterStatsGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.Fcp.FcpAdapterStatsInfo DesiredAttributesField;

        private global::System.Nullable<long> MaxRecordsField;

        private bool MaxRecordsFieldField;

        private global::GaldaLor.Filer.Cluster.Fcp.FcpAdapterStatsInfo QueryField;

        private string TagField;

        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Fcp.FcpAdapterStatsInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public global::System.Nullable<long> MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Any set, even to null, raises the flag. MaxRecords = 10 serializes max-records
                // as 10, while an untouched request writes no such element.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes max-records only while this is true and sets it when the element is
        /// read. XmlIgnore keeps it out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified
        {
            get
            {
                return this.MaxRecordsFieldField;
            }
            set
            {
                this.MaxRecordsFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Fcp.FcpAdapterStatsInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FcpAdapterStatsGetIterResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Fcp.FcpAdapterStatsInfo[] AttributesListField;

        private string NextTagField;

        private global::System.Nullable<long> NumRecordsField;

        /// <summary>
        /// Serialized as an attributes-list wrapper containing one fcp-adapter-stats-info element
        /// per entry; the attribute order has no effect.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("fcp-adapter-stats-info")]
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        public global::GaldaLor.Filer.Cluster.Fcp.FcpAdapterStatsInfo[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Same string type as the request's Tag, so the value can be assigned across to a later
        /// request without conversion.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public global::System.Nullable<long> NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
