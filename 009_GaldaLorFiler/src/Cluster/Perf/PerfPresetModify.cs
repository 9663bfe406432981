/*
 * Builds a <perf-preset-modify> request that names a preset and carries optional changes to it.
 * String fields are written only when non-null. The two value-type fields are written only when
 * their Specified flags are set.
 */
namespace GaldaLor.Filer.Cluster.Perf {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("perf-preset-modify")]
    public partial class PerfPresetModify : GaldaLor.NaApi<PerfPresetModifyResult> {
        private string CommentField;
        private global::System.Nullable<int> ExpirationLengthField;
        /// <summary>
        /// Stays false until ExpirationLength is assigned, so a new request omits
        /// &lt;expiration-length&gt; rather than sending a default of zero.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationLengthSpecified;
        private global::System.Nullable<bool> IsArchiveEnabledField;
        /// <summary>
        /// Paired with IsArchiveEnabled the same way. Set it back to false to drop
        /// &lt;is-archive-enabled&gt; from a request that reuses this object.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsArchiveEnabledSpecified;
        private string NewNameField;
        private string PresetField;
        private string PrivilegeField;
        
        [System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        /// <summary>
        /// A value of 30 is written as &lt;expiration-length&gt;30&lt;/expiration-length&gt;. Being
        /// an int, it holds only whole numbers from -2,147,483,648 to 2,147,483,647.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("expiration-length")]
        public System.Nullable<int> ExpirationLength {
            get {
                return this.ExpirationLengthField;
            }
            set {
                this.ExpirationLengthField = value;
                this.ExpirationLengthSpecified = true;
            }
        }
        
        /// <summary>
        /// Written as the XML boolean text true or false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-archive-enabled")]
        public System.Nullable<bool> IsArchiveEnabled {
            get {
                return this.IsArchiveEnabledField;
            }
            set {
                this.IsArchiveEnabledField = value;
                this.IsArchiveEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// A null value keeps &lt;new-name&gt; out of the request entirely.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("new-name")]
        public string NewName {
            get {
                return this.NewNameField;
            }
            set {
                this.NewNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("preset")]
        public string Preset {
            get {
                return this.PresetField;
            }
            set {
                this.PresetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privilege")]
        public string Privilege {
            get {
                return this.PrivilegeField;
            }
            set {
                this.PrivilegeField = value;
            }
        }
    }
}
