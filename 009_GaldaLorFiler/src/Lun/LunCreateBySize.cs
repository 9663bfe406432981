using System;
using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.Lun {
    using System = global::System;
    /// <summary>
    /// Creates a LUN of the given size (in bytes) and without reserved space.
    /// </summary>
    [XmlRoot("lun-create-by-size")]
    public partial class LunCreateBySize : NaApi<LunCreateBySizeResult> {
        
        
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
        
        /// <summary>
        /// A plain string checked only by the server. Omitting it gives solaris.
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
        
        /// <summary>
        /// Prefix stream size in bytes, held as a decimal so large 64-bit unsigned values fit.
        /// </summary>
        private System.Nullable<decimal> PrefixSizeField;
        
        /// <summary>
        /// Prefix stream size (in bytes) of the LUN.
        /// </summary>
        [XmlElement("prefix-size")]
        public System.Nullable<decimal> PrefixSize {
            get {
                return this.PrefixSizeField;
            }
            set {
                this.PrefixSizeField = value;
                // Setting any value, null included, sets PrefixSizeSpecified, so <prefix-size> is
                // written from then on.
                this.PrefixSizeSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool PrefixSizeSpecified {
            // While false, <prefix-size> is skipped when the request is serialized.
            get;
            set;
        }

        /// <summary>
        /// LUN size in bytes. Until it is assigned, SizeSpecified stays false and &lt;size&gt; is
        /// not sent at all.
        /// </summary>
        private System.Nullable<decimal> SizeField;
        
        /// <summary>
        /// Size (in bytes) of the LUN.
        /// </summary>
        [XmlElement("size")]
        public System.Nullable<decimal> Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
                // The flag is set here, so clearing SizeSpecified is the only way to drop <size>
                // after an assignment.
                this.SizeSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SizeSpecified {
            get;
            set;
        }

        private System.Nullable<bool> SpaceAllocationEnabledField;
        
        /// <summary>
        /// If &lt;is-space-allocation-enabled&gt; is specified as &quot;true&quot;
        /// or not specified, then the LUN blocks will be preallocated/reserved.
        /// In the case of multiprotocol-type as &quot;solaris&quot;, if
        /// &lt;is-space-allocation-enabled&gt; is specified then
        /// &lt;is-space-allocation-enabled&gt; specified as &quot;true&quot; is
        /// recommended.
        /// </summary>
        [XmlElement("space-allocation-enabled")]
        public System.Nullable<bool> SpaceAllocationEnabled {
            get {
                return this.SpaceAllocationEnabledField;
            }
            set {
                // If this is left unset, the element is absent and the server preallocates blocks.
                // For a solaris multiprotocol type, sending true is recommended.
                this.SpaceAllocationEnabledField = value;
                this.SpaceAllocationEnabledSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SpaceAllocationEnabledSpecified {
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
                // If this is left unset, the server takes the default from the volume guarantee:
                // false for a guarantee of none, true otherwise.
                this.SpaceReservationEnabledField = value;
                this.SpaceReservationEnabledSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SpaceReservationEnabledSpecified {
            // Read by name by XmlSerializer. [XmlIgnore] keeps the flag itself off the wire.
            get;
            set;
        }
    }
}
