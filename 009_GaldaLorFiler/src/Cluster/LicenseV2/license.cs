//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.LicenseV2
{
    using System = global::System;

    [XmlRoot("license-v2-entitlement-risk-get-iter")]
    public partial class LicenseV2EntitlementRiskGetIter : NaApi<LicenseV2EntitlementRiskGetIterResult>
    {
        /// <summary>
        /// Maps an iterating query over license entitlement risk records, and one page of its
        /// reply, to XML. LicenseV2EntitlementRiskInfo is the shape for desired-attributes, for
        /// query, and for each item under attributes-list. The request's Tag and MaxRecords and the
        /// reply's NextTag and NumRecords are plain carried values, with no logic tying them
        /// together.
        /// </summary>
        private LicenseV2EntitlementRiskInfo DesiredAttributesField;
        private System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer checks this flag before writing max-records. The MaxRecords setter raises
        /// it on every assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private LicenseV2EntitlementRiskInfo QueryField;
        private string TagField;
        
        [XmlElement("desired-attributes")]
        public LicenseV2EntitlementRiskInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            // Assigning null still marks max-records as specified, so only leaving the property
            // untouched omits it.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public LicenseV2EntitlementRiskInfo Query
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
    public partial class LicenseV2EntitlementRiskGetIterResult : ApiResult
    {
        private LicenseV2EntitlementRiskInfo[] AttributesListField;
        private string NextTagField;
        private System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Each license-v2-entitlement-risk-info child becomes one array entry; a missing wrapper
        /// leaves the array null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("license-v2-entitlement-risk-info")]
        public LicenseV2EntitlementRiskInfo[] AttributesList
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
