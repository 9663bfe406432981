using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "ems-destination". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("ems-destination-get-iter")]
    public partial class EmsDestinationGetIter : NaApi<EmsDestinationGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        
        /// <summary>
        /// Every member is a reference or Nullable type. Anything not assigned stays null and
        /// writes no element.
        /// </summary>
        private EmsDestinationInfo DesiredAttributesField;
        
        private Nullable<long> MaxRecordsField;
        
        private EmsDestinationInfo QueryField;
        
        private string TagField;
        
        /// <summary>
        /// DesiredAttributes and Query both take EmsDestinationInfo. A swap between them compiles,
        /// and only the element name differs.
        /// </summary>
        [XmlElement("desired-attributes")]
        public EmsDestinationInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [XmlElement("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment, null included, sets MaxRecordsSpecified, and nothing here clears
                // it.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public EmsDestinationInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// The result returned by calling the ExecuteNoIteration() method or in an iteration
    /// </summary>
    [XmlRoot("results")]
    public class EmsDestinationGetIterResult : ApiResult
    {
        
        
        /// <summary>
        /// Null when the reply omits attributes-list. Two ems-destination-info children under it
        /// give two entries. The results root is shared by every result type.
        /// </summary>
        private EmsDestinationInfo[] AttributesListField;
        
        private string NextTagField;
        
        private Nullable<long> NumRecordsField;
        
        [XmlArray("attributes-list")]
        [XmlArrayItem("ems-destination-info")]
        public EmsDestinationInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [XmlElement("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
