using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Snapmirror {
    /// <summary>
    /// <b>New Interfaces since 9.0:</b><br>
    /// <li><a href="#snapmirror-resume">snapmirror-resume"</a></li><br><br>
    /// <b>Deprecated Interfaces since 9.1:</b><br>
    /// <li><a href="#snapmirror-resume">snapmirror-resume"</a></li><br><br>
    /// <b>Deprecated Reason:</b><br>
    /// Renamed to 'snapmirror-resume'
    /// </summary>
    [XmlRoot("snapmirror-resume-iter")]
    public partial class SnapmirrorResumeIter: GaldaLor.NaApi<SnapmirrorResumeIterResult> {
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// Tells the server to continue on failure when processing multiple requests
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            // Matters when Query matches several relationships. MaxFailureCount bounds how many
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
        /// Provides the maximum number of failures to process for multiple requests.  Not specifying
        /// any value will result in the API continuing on failure no matter how many failures are
        /// present.
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            // Unassigned means no failure limit. Any assignment, 0 included, raises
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
        /// The maximum number of SnapMirror info operations for which to process.
        /// If no value is specified, the default is 20.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Batch size per call, default 20. Resume the remaining relationships with Tag.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// Upto 7-tuple fields of SnapMirror that uniquely identifies a SnapMirror for both sync and async modes.
        /// When -use-regex option set to true, regular expression patterns are used to filter the SnapMirror records
        /// If there is one or more files specified in the query and the async option is set to true 
        /// then those SnapMirrors that have a matching relationship type and are also active will get their transfer
        /// metadata erased and scanner restarted.
        /// Note: All input regular expressions must follow "Perl Compatible Regular Expression" standard.
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo Query {
            // Filled members select relationships. With use-regex they are PCRE patterns, so
            // literal dots or brackets in names need escaping.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        /// <summary>
        /// Set to true to return a list of failed SnapMirror updates.
        /// The default setting is 'true' unless specified otherwise.
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            // Server default is true, so assign false to keep FailureList out of large replies.
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }

        /// <summary>
        /// Set to true to return a list of succeeded SnapMirror updates.
        /// The default setting is 'true' unless specified otherwise.
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            // Likewise, assign false to keep SuccessList out of the reply.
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
        /// next set fo records.  The tag is opaque on the client side and must
        /// not be modified.  If not specified, the calls will return records starting
        /// at the beginning of the set of SnapMirrors.  If a tag is specified, the
        /// call will return the next set of records up to the limit of max-records.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Pass the previous NextTag unchanged. Null starts at the first SnapMirror.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
