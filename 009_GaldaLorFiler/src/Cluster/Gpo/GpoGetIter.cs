using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Gpo
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "gpo". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("gpo-get-iter")]
    public partial class GpoGetIter : NaApi<GpoGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        
        /// <summary>
        /// An unassigned member stays null and is not serialized. Only members a caller sets end up
        /// in the gpo-get-iter element.
        /// </summary>
        private GpoConfig DesiredAttributesField;
        
        private Nullable<long> MaxRecordsField;
        
        private GpoConfig QueryField;
        
        private string TagField;
        
        /// <summary>
        /// DesiredAttributes and Query share GpoConfig as their type. The compiler cannot catch a
        /// mix-up between them; only the element name differs.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GpoConfig DesiredAttributes {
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
        public GpoConfig Query {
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
    public class GpoGetIterResult : ApiResult
    {
        
        
        /// <summary>
        /// Null when attributes-list is absent from the reply. For example, two gpo-config children
        /// under it yield a two-element array.
        /// </summary>
        private GpoConfig[] AttributesListField;
        
        private string NextTagField;
        
        private Nullable<long> NumRecordsField;
        
        [XmlArray("attributes-list")]
        [XmlArrayItem("gpo-config")]
        public GpoConfig[] AttributesList {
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
