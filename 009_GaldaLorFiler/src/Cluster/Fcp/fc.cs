//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Fcp
{
    using System = global::System;

    [XmlRoot("fcp-adapter-get-iter")]
    public partial class FcpAdapterGetIter : NaApi<FcpAdapterGetIterResult>
    {
        /// <summary>
        /// Maps an iterating fibre-channel adapter query and one page of its reply to XML. The
        /// request's desired-attributes and query elements, and each item in the reply's
        /// attributes-list, share the FcpConfigAdapterInfo shape. The NaApi type argument fixes the
        /// reply type. Paging values are plain properties: Tag goes out with the request, NextTag
        /// and NumRecords come back in the reply, and nothing in these classes copies one into the
        /// other.
        /// </summary>
        private FcpConfigAdapterInfo DesiredAttributesField;
        private System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter and read by XmlSerializer. While it is false,
        /// max-records is left out of the request even if a value is stored.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FcpConfigAdapterInfo QueryField;
        private string TagField;
        
        [XmlElement("desired-attributes")]
        public FcpConfigAdapterInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            // Assigning null still raises the flag, so clearing MaxRecords also needs
            // MaxRecordsSpecified set back to false.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public FcpConfigAdapterInfo Query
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
    public partial class FcpAdapterGetIterResult : ApiResult
    {
        private FcpConfigAdapterInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Unlike MaxRecords, NumRecords has no Specified flag, and its setter changes nothing but
        /// the stored value.
        /// </summary>
        private System.Nullable<long> NumRecordsField;
        
        [XmlArrayItem("fcp-config-adapter-info")]
        [XmlArray("attributes-list")]
        public FcpConfigAdapterInfo[] AttributesList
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
