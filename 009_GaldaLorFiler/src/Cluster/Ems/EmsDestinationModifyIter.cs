/*
 * Maps the ems-destination-modify-iter request and its results reply to classes the XmlSerializer
 * reads and writes, using the element names given in the attributes. The request class derives
 * from NaApi closed over the result class, which ties each request to the type its reply is read
 * into. The result class derives from ApiResult. Both classes only carry data: each property reads
 * or writes a private backing field. The setters of nullable value-type properties also raise a
 * matching Specified flag, and reference-type properties are written only when they are not null.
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
    /// particular ZAPI is issued against "ems-destination". Evaluate the various properties 
    /// of this ZAPI to define the input, while upon execution the ZAPI itself will emit the 
    /// desired output.
    /// </summary>
    [XmlRoot("ems-destination-modify-iter")]
    public partial class EmsDestinationModifyIter : NaApi<EmsDestinationModifyIterResult>
    {
        /// <summary>
        /// XmlSerializer pairs each of these XmlIgnore flags with the property whose name matches
        /// the flag minus Specified, and writes that element only while the flag is true; the flag
        /// is never written itself. A new instance starts with every flag false, so options that
        /// were never assigned are left out of the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        
        
        /// <summary>
        /// Attributes and Query both use EmsDestinationInfo, so one type shapes both the attributes
        /// element and the query element.
        /// </summary>
        private EmsDestinationInfo AttributesField;
        
        /// <summary>
        /// Nullable so that an unset option can be told apart from an explicit false or 0.
        /// </summary>
        private Nullable<bool> ContinueOnFailureField;
        
        private Nullable<long> MaxFailureCountField;
        
        private Nullable<long> MaxRecordsField;
        
        private EmsDestinationInfo QueryField;
        
        private Nullable<bool> ReturnFailureListField;
        
        private Nullable<bool> ReturnSuccessListField;
        
        private string TagField;
        
        /// <summary>
        /// Has no Specified flag: a null value simply omits the attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public EmsDestinationInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
        
        /// <summary>
        /// Any assignment, including null, sets ContinueOnFailureSpecified to true; to drop the
        /// element again after assigning it, clear the flag directly.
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
        /// Same pattern as ContinueOnFailure: for example, assigning 5 writes max-failure-count
        /// with the value 5 and sets its flag.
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
        /// A null Query leaves the query element out of the request entirely.
        /// </summary>
        [XmlElement("query")]
        public EmsDestinationInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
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
        /// Plain string with no flag; null omits the tag element.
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
    public partial class EmsDestinationModifyIterResult : ApiResult
    {
        /// <summary>
        /// While a reply is read, the property setters raise these flags for the counts that appear
        /// in it, so a false flag means the count was absent rather than 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        
        
        /// <summary>
        /// Both lists hold EmsDestinationModifyIterInfo entries read from wrapper elements whose
        /// items are named ems-destination-modify-iter-info.
        /// </summary>
        private EmsDestinationModifyIterInfo[] FailureListField;
        
        private string NextTagField;
        
        private Nullable<long> NumFailedField;
        
        private Nullable<long> NumSucceededField;
        
        private EmsDestinationModifyIterInfo[] SuccessListField;
        
        /// <summary>
        /// If the reply has no failure-list element this stays null rather than becoming an empty
        /// array, so callers should null-check it.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("ems-destination-modify-iter-info")]
        public EmsDestinationModifyIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Holds the next-tag text exactly as received; it is null when the element is absent.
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
        /// Like FailureList, this is null when success-list is missing from the reply.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("ems-destination-modify-iter-info")]
        public EmsDestinationModifyIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
