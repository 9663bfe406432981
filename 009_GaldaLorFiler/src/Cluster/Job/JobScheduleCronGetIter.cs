using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Job
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "job-schedule". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("job-schedule-cron-get-iter")]
    public partial class JobScheduleCronGetIter : NaApi<JobScheduleCronGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        
        /// <summary>
        /// Each member is a reference or Nullable type. An unset one stays null and produces no
        /// element, so only assigned members are sent.
        /// </summary>
        private JobScheduleCronInfo DesiredAttributesField;
        
        private Nullable<long> MaxRecordsField;
        
        private JobScheduleCronInfo QueryField;
        
        private string TagField;
        
        /// <summary>
        /// DesiredAttributes and Query are both JobScheduleCronInfo. Swapping them compiles fine,
        /// and only the element name tells them apart.
        /// </summary>
        [XmlElement("desired-attributes")]
        public JobScheduleCronInfo DesiredAttributes {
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
                // Assigning MaxRecords, even to null, sets MaxRecordsSpecified, and nothing here
                // resets that flag.
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public JobScheduleCronInfo Query {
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
    public class JobScheduleCronGetIterResult : ApiResult
    {
        
        
        /// <summary>
        /// The array stays null if the reply omits attributes-list. Three job-schedule-cron-info
        /// children would give three entries. The shared results root doesn't say which result type
        /// this is.
        /// </summary>
        private JobScheduleCronInfo[] AttributesListField;
        
        private string NextTagField;
        
        private Nullable<long> NumRecordsField;
        
        [XmlArray("attributes-list")]
        [XmlArrayItem("job-schedule-cron-info")]
        public JobScheduleCronInfo[] AttributesList {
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
