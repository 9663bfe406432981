using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.NameMapping
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "name-mapping". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("name-mapping-unix-group-get-iter")]
    public partial class NameMappingUnixGroupGetIter : NaApi<NameMappingUnixGroupGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        
        /// <summary>
        /// Every member is a reference or Nullable type, so anything left unset stays null and
        /// writes no element; only assigned members reach the request.
        /// </summary>
        private UnixGroupInfo DesiredAttributesField;
        
        private Nullable<long> MaxRecordsField;
        
        private UnixGroupInfo QueryField;
        
        private string TagField;
        
        /// <summary>
        /// DesiredAttributes and Query share the type UnixGroupInfo, so the compiler won't flag one
        /// assigned in place of the other. Only the element name separates them.
        /// </summary>
        [XmlElement("desired-attributes")]
        public UnixGroupInfo DesiredAttributes {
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
                // it again.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public UnixGroupInfo Query {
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
    public class NameMappingUnixGroupGetIterResult : ApiResult
    {
        
        
        /// <summary>
        /// Stays null when the reply has no attributes-list element. Two unix-group-info children
        /// under it give a two-element array. Every result type uses the root name results, so the
        /// root alone doesn't identify the type.
        /// </summary>
        private UnixGroupInfo[] AttributesListField;
        
        private string NextTagField;
        
        private Nullable<long> NumRecordsField;
        
        [XmlArray("attributes-list")]
        [XmlArrayItem("unix-group-info")]
        public UnixGroupInfo[] AttributesList {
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
