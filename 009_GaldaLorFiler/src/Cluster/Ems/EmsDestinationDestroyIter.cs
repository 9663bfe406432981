/*
 * Describes the ems-destination-destroy-iter request and its results reply for XmlSerializer. The
 * request selects destinations through an EmsDestinationInfo query and carries optional flags and
 * caps, each paired with a Specified flag that its setter raises. The reply reports per-item
 * outcomes as two EmsDestinationDestroyIterInfo arrays, plus counts and a next tag. Apart from the
 * flag updates in the setters, no logic runs here.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems {

    [XmlRoot("ems-destination-destroy-iter")]
    public partial class EmsDestinationDestroyIter : NaApi<EmsDestinationDestroyIterResult> {
        /// <summary>
        /// Five optional request values share one pattern: a nullable backing field plus an
        /// XmlIgnore Specified flag that decides whether the element is written. On a newly built
        /// request all five flags are false, so none of these elements is sent until its property
        /// is assigned.
        /// </summary>
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Query and Tag have no Specified flag; as reference types they are left out of the XML
        /// only while null.
        /// </summary>
        private EmsDestinationInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;

        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            // Any assignment here, even null, sets the flag. To drop the element after setting it,
            // reset ContinueOnFailureSpecified to false.
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }

        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }

        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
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

        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }

        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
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

    [XmlRoot("results")]
    public partial class EmsDestinationDestroyIterResult : ApiResult {
        private EmsDestinationDestroyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        /// <summary>
        /// On read, a present num-failed or num-succeeded element runs its setter and so raises the
        /// flag. When the element is absent, the flag stays false and the value stays null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private EmsDestinationDestroyIterInfo[] SuccessListField;

        /// <summary>
        /// Both lists use the same item name, so only the wrapper, failure-list or success-list,
        /// separates them. Three failed items read as a failure-list element with three
        /// ems-destination-destroy-iter-info children, giving a three-element array.
        /// </summary>
        [XmlArrayItem("ems-destination-destroy-iter-info")]
        [XmlArray("failure-list")]
        public EmsDestinationDestroyIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }

        /// <summary>
        /// next-tag is a plain string here and is not tied to the request's tag property by any
        /// code in this class.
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
        public long? NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }

        [XmlElement("num-succeeded")]
        public long? NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }

        [XmlArrayItem("ems-destination-destroy-iter-info")]
        [XmlArray("success-list")]
        public EmsDestinationDestroyIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
