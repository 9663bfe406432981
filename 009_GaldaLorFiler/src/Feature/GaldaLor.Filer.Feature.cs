/*
 * Holds one record of three strings, feature name, notes and status, which XmlSerializer reads
 * from or writes to a "managed-feature-status-info" element. It derives from NaSerializable rather
 * than NaApi<T> and has no paired result class.
 */
namespace GaldaLor.Filer.Feature {
    [global::System.Xml.Serialization.XmlRootAttribute("managed-feature-status-info")]
    public partial class ManagedFeatureStatusInfo : global::GaldaLor.NaSerializable {
        private string FeatureNameField;
        private string NotesField;
        private string StatusField;
        [global::System.Xml.Serialization.XmlElementAttribute("feature-name")]
        public string FeatureName {
            get {
                return this.FeatureNameField;
            }
            set {
                this.FeatureNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("notes")]
        public string Notes {
            get {
                return this.NotesField;
            }
            set {
                this.NotesField = value;
            }
        }

        /// <summary>
        /// Status is kept as plain text; no set of values is checked here, and a missing element
        /// leaves it null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
}
