/*
 * Maps the ems-snmp-history-destroy-iter request and its results reply to classes for the
 * XmlSerializer. The request, an NaApi closed over its result type, selects entries with an
 * EmsSnmpHistoryInfo query element and carries optional failure-handling and record-limit options.
 * The result, an ApiResult, carries counts, a next-tag string and success and failure lists. All
 * members are plain field-backed properties. The setters of nullable properties also raise the
 * paired Specified flag, which decides whether XmlSerializer writes the element.
 */
using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// The main API class that is first initiated in order to call the specific ZAPI.
    /// Note that the name of the ZAPI class defines the resource it belongs with. This
    /// particular ZAPI is issued against "ems-snmp-history". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("ems-snmp-history-destroy-iter")]
    public partial class EmsSnmpHistoryDestroyIter : NaApi<EmsSnmpHistoryDestroyIterResult>
    {
        /// <summary>
        /// XmlSerializer writes each option only while its flag is true, and XmlIgnore keeps the
        /// flag itself out of the XML. All five flags start false, so a fresh request sends none of
        /// these options.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        
        
        /// <summary>
        /// Nullable backing fields distinguish an option that was never set from an explicit false
        /// or 0.
        /// </summary>
        private Nullable<bool> ContinueOnFailureField;
        
        private Nullable<long> MaxFailureCountField;
        
        private Nullable<long> MaxRecordsField;
        
        private EmsSnmpHistoryInfo QueryField;
        
        private Nullable<bool> ReturnFailureListField;
        
        private Nullable<bool> ReturnSuccessListField;
        
        private string TagField;
        
        /// <summary>
        /// Setting a value, even null, marks the flag true; resetting the property does not clear
        /// the flag.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public Nullable<bool> ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// For example, assigning 10 sets the field to 10 and MaxFailureCountSpecified to true, so
        /// max-failure-count is written as 10.
        /// </summary>
        [XmlElement("max-failure-count")]
        public Nullable<long> MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        [XmlElement("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Query has no flag; when it is null the query element is omitted.
        /// </summary>
        [XmlElement("query")]
        public EmsSnmpHistoryInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Like the other flagged options, only an explicit assignment causes return-failure-list
        /// to be written.
        /// </summary>
        [XmlElement("return-failure-list")]
        public Nullable<bool> ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        [XmlElement("return-success-list")]
        public Nullable<bool> ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// A null tag is left out of the request.
        /// </summary>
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
    public partial class EmsSnmpHistoryDestroyIterResult : ApiResult
    {
        /// <summary>
        /// When the reply is read, these flags become true only for counts present in it, which
        /// separates a missing count from a count of 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        
        
        /// <summary>
        /// Failure and success entries share the EmsSnmpHistoryDestroyIterInfo type.
        /// </summary>
        private EmsSnmpHistoryDestroyIterInfo[] FailureListField;
        
        private string NextTagField;
        
        private Nullable<long> NumFailedField;
        
        private Nullable<long> NumSucceededField;
        
        private EmsSnmpHistoryDestroyIterInfo[] SuccessListField;
        
        /// <summary>
        /// The list is read from the failure-list wrapper with ems-snmp-history-destroy-iter-info
        /// items; if the wrapper is absent, the array stays null.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("ems-snmp-history-destroy-iter-info")]
        public EmsSnmpHistoryDestroyIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Holds the raw next-tag text, or null if the reply omits it.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [XmlElement("num-failed")]
        public Nullable<long> NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        [XmlElement("num-succeeded")]
        public Nullable<long> NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// Like FailureList, this is null rather than empty when success-list is absent.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("ems-snmp-history-destroy-iter-info")]
        public EmsSnmpHistoryDestroyIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
