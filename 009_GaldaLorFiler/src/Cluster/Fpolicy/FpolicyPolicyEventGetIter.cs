using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Fpolicy
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "fpolicy-policy-event". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("fpolicy-policy-event-get-iter")]
    public partial class FpolicyPolicyEventGetIter : NaApi<FpolicyPolicyEventGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        
        /// <summary>
        /// Members left unset remain null and write no element. Only values a caller assigns appear
        /// in the request.
        /// </summary>
        private FpolicyEventOptionsConfig DesiredAttributesField;
        
        private Nullable<long> MaxRecordsField;
        
        private FpolicyEventOptionsConfig QueryField;
        
        private string TagField;
        
        /// <summary>
        /// DesiredAttributes and Query are both FpolicyEventOptionsConfig. A value put in the wrong
        /// one still compiles, since only the element name separates them.
        /// </summary>
        [XmlElement("desired-attributes")]
        public FpolicyEventOptionsConfig DesiredAttributes {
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
                // Every assignment, null included, sets MaxRecordsSpecified; nothing here turns it
                // back off.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public FpolicyEventOptionsConfig Query {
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
    public class FpolicyPolicyEventGetIterResult : ApiResult
    {
        
        /// <summary>
        /// Stays null when the reply carries no attributes-list element. Two
        /// fpolicy-event-options-config children under it give two entries. The results root is
        /// common to all result types.
        /// </summary>
        private FpolicyEventOptionsConfig[] AttributesListField;

        private string NextTagField;
        
        private Nullable<long> NumRecordsField;

        [XmlArray("attributes-list")]
        [XmlArrayItem("fpolicy-event-options-config")]
        public FpolicyEventOptionsConfig[] AttributesList {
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
