using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Quota {
    /// <summary>
    /// Deletes one or more quota policies.
    /// </summary>
    [XmlRoot("quota-policy-delete-iter")]
    public partial class QuotaPolicyDeleteIter: GaldaLor.NaApi<QuotaPolicyDeleteIterResult> {
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Quota.QuotaPolicyInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// Tells the server to continue on failure when processing
        /// multiple requests
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            // Matters when Query matches several policies. MaxFailureCount bounds how many
            // failures are tolerated.
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }

        /// <summary>
        /// Provides the maximum number of failures to process for multiple
        /// requests. Not specifying any value will result in the API
        /// continuing on failure no matter how many failures are present.
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            // Unassigned means no cap. Any assignment, 0 included, raises
            // MaxFailureCountSpecified.
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }

        /// <summary>
        /// The maximum number of records to return in this call.
        /// Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Default is 20 per call. When more policies match, repeat the call with Tag.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// A quota policy query.
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Vserver.Quota.QuotaPolicyInfo Query {
            // Filled members select which quota policies are deleted. Null leaves query out of the
            // request.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        /// <summary>
        /// Set to true to return a list of failed operations.
        /// The default setting is true.
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            // Default is true. Assign false to keep FailureList out of the reply.
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }

        /// <summary>
        /// Set to true to return a list of successful operations. The default
        /// setting is true.
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            // Default is true. Assign false to keep SuccessList out of the reply.
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }

        /// <summary>
        /// Tag from a previous call to be used in the next call to get the
        /// next set of records. The tag is opaque on the client side and must
        /// not be modified. If not specified, the calls will return records
        /// starting at the beginning of all objects on the system. If a tag
        /// is specified, the call will return the next set of records up to
        /// the limit of max-records.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Pass the previous NextTag unchanged. Null starts at the first object.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
