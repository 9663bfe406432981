using System;
using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.Lun {
    using System = global::System;
    /// <summary>
    /// Creates a LUN from a file, while the file is in use.
    /// </summary>
    [XmlRoot("lun-create-from-file")]
    public partial class LunCreateFromFile : NaApi<LunCreateFromFileResult> {
        
        
        /// <summary>
        /// The server stores the comment as plain text and un-escapes HTML-escaped characters
        /// before storing it.
        /// </summary>
        private string CommentField;
        
        /// <summary>
        /// User provide comments about the LUN. These comments are only visible
        /// to the end-users. They are stored in plain text in the on-disk
        /// metadata. Any characters that are HTML-escaped are un-escaped for
        /// storage. Note: Special characters specific to XML must be escaped
        /// using XML rules.
        /// </summary>
        [XmlElement("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        private string FileNameField;
        
        /// <summary>
        /// File name to create a LUN from. File being appended to must be online.
        /// </summary>
        [XmlElement("file-name")]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        /// <summary>
        /// A free string, not an enum. Nothing here checks it against the listed OS names. When it
        /// is omitted the server uses solaris.
        /// </summary>
        private string OstypeField;
        
        /// <summary>
        /// Names of the supported operating systems: {0} aix   - AIX operating
        /// environment {0} hpux  - HP-UX operating environment {0} hyper_v -
        /// Hyper-V {0} linux  - Linux(R) operating environment {0} netware -
        /// Netware(R) operating environment {0} openvms - OpenCYNOTEC operating
        /// environment {0} solaris - Solaris(R) operating environment {0} vmware
        /// - VMware(R) ESX server {0} windows - Microsoft(R) Windows(R) operating
        /// environment Default value is solaris.
        /// </summary>
        [XmlElement("ostype")]
        public string Ostype {
            get {
                return this.OstypeField;
            }
            set {
                this.OstypeField = value;
            }
        }
        
        /// <summary>
        /// Relative or absolute path for the new LUN.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// Path (relative or absolute) name of the LUN to be created. Note:
        /// Special characters specific to XML must be escaped using XML rules.
        /// </summary>
        [XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        private System.Nullable<bool> SpaceAllocationEnabledField;
        
        /// <summary>
        /// If &lt;is-space-allocation-enabled&gt; is specified as &quot;true&quot;
        /// or not specified, then the LUN blocks will be preallocated/reserved.
        /// In the case of multiprotocol-type as &quot;solaris&quot;, if
        /// &lt;is-space-allocated&gt; is specified then
        /// &lt;is-space-allocated&gt; specified as &quot;true&quot; is
        /// recommended.
        /// </summary>
        [XmlElement("space-allocation-enabled")]
        public System.Nullable<bool> SpaceAllocationEnabled {
            get {
                return this.SpaceAllocationEnabledField;
            }
            set {
                // Any assignment marks <space-allocation-enabled> for output. If it is never set,
                // the element is absent and the server preallocates blocks, just as for true.
                this.SpaceAllocationEnabledField = value;
                this.SpaceAllocationEnabledSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SpaceAllocationEnabledSpecified {
            // Clear this flag to drop the element again after a value has been assigned.
            get;
            set;
        }

        private System.Nullable<bool> SpaceReservationEnabledField;
        
        /// <summary>
        /// If &lt;is-space-reservation-enabled&gt; is specified as
        /// &quot;true&quot;, then space is reserved for this LUN in the
        /// containing volume. If specified as &quot;false&quot;, sufficent space
        /// must be preallocated in the containing volume to guarantee the write
        /// of the LUN. Default is determined by the volume &quot;guarantee&quot;
        /// attribute; if the volume guarantee is &quot;none&quot;, the
        /// &lt;is-space-reservation-enabled&gt; default is &quot;false&quot;;
        /// otherwise, the default is &quot;true&quot;.
        /// </summary>
        [XmlElement("space-reservation-enabled")]
        public System.Nullable<bool> SpaceReservationEnabled {
            get {
                return this.SpaceReservationEnabledField;
            }
            set {
                // If this is never set, <space-reservation-enabled> is not sent and the volume
                // guarantee decides the default: false when the guarantee is none, true otherwise.
                this.SpaceReservationEnabledField = value;
                this.SpaceReservationEnabledSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SpaceReservationEnabledSpecified {
            // XmlSerializer reads this flag by name, and [XmlIgnore] keeps it out of the request
            // body.
            get;
            set;
        }
    }
}
