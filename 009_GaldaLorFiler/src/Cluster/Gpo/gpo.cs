//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Gpo
{
    using System = global::System;

    [XmlRoot("gpo-restricted-group-applied-info-get-iter")]
    public partial class GpoRestrictedGroupAppliedInfoGetIter : NaApi<GpoRestrictedGroupAppliedInfoGetIterResult>
    {
        /// <summary>
        /// Maps an iterating query over applied restricted-group records, and one page of its
        /// reply, to XML. GpoRestrictedGroupAppliedInfo serves three roles: the attributes to
        /// return, the filter in query, and each item of the reply's attributes-list. Tag and
        /// MaxRecords shape the request, while NextTag and NumRecords are only carried back in the
        /// reply.
        /// </summary>
        private GpoRestrictedGroupAppliedInfo DesiredAttributesField;
        private System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Raised whenever MaxRecords is assigned. XmlSerializer writes max-records only while this
        /// flag is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GpoRestrictedGroupAppliedInfo QueryField;
        private string TagField;
        
        [XmlElement("desired-attributes")]
        public GpoRestrictedGroupAppliedInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            // Because the setter raises the flag even for null, leaving MaxRecords unassigned is
            // what keeps the element out.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public GpoRestrictedGroupAppliedInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
        
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class GpoRestrictedGroupAppliedInfoGetIterResult : ApiResult
    {
        private GpoRestrictedGroupAppliedInfo[] AttributesListField;
        private string NextTagField;
        private System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// XmlSerializer ignores the order of these two attributes. The wrapper attributes-list and
        /// the item name gpo-restricted-group-applied-info are what it matches.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("gpo-restricted-group-applied-info")]
        public GpoRestrictedGroupAppliedInfo[] AttributesList
        {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
        
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
        
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords
        {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
