/*
 * Defines the system-image-update request, with SystemImageUpdateResult, an empty results element,
 * as its reply type through NaApi's argument. Five optional switches are nullable bools, each
 * paired with a Specified flag that its setter raises. Node, package, rename-package and replace
 * are plain strings left out of the XML while null. Nothing here checks that the strings and
 * switches fit together.
 */
namespace GaldaLor.Filer.Cluster.System
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("system-image-update")]
    public partial class SystemImageUpdate : global::GaldaLor.NaApi<SystemImageUpdateResult>
    {
        private global::System.Nullable<bool> IgnoreCompatibilityField;
        /// <summary>
        /// Each Specified flag is hidden from the XML and decides whether its paired element is
        /// written; setting the property to any value, including null, sets the flag, so to drop a
        /// switch again the flag must be reset to false directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreCompatibilitySpecified;
        private global::System.Nullable<bool> IgnoreOfflineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreOfflineSpecified;
        /// <summary>
        /// Node, package and the two replace-related strings have no flags: a null reference is
        /// omitted from the XML, and one whose element is missing stays null after reading.
        /// </summary>
        private string NodeField;
        private string PackageField;
        private string RenamePackageField;
        private string ReplaceField;
        private global::System.Nullable<bool> ReplacePackageField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReplacePackageSpecified;
        private global::System.Nullable<bool> SetdefaultField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SetdefaultSpecified;
        private global::System.Nullable<bool> ValidateOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ValidateOnlySpecified;
        [global::System.Xml.Serialization.XmlElementAttribute("ignore-compatibility")]
        public global::System.Nullable<bool> IgnoreCompatibility {
            get {
                return this.IgnoreCompatibilityField;
            }
            set {
                this.IgnoreCompatibilityField = value;
                // The flag is raised in the setter rather than left to the caller, so every
                // assignment, not only one made by the serializer, marks the switch as given.
                this.IgnoreCompatibilitySpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("ignore-offline")]
        public global::System.Nullable<bool> IgnoreOffline {
            get {
                return this.IgnoreOfflineField;
            }
            set {
                this.IgnoreOfflineField = value;
                this.IgnoreOfflineSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("package")]
        public string Package {
            get {
                return this.PackageField;
            }
            set {
                this.PackageField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("rename-package")]
        public string RenamePackage {
            get {
                return this.RenamePackageField;
            }
            set {
                this.RenamePackageField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("replace")]
        public string Replace {
            get {
                return this.ReplaceField;
            }
            set {
                this.ReplaceField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("replace-package")]
        public global::System.Nullable<bool> ReplacePackage {
            get {
                return this.ReplacePackageField;
            }
            set {
                this.ReplacePackageField = value;
                this.ReplacePackageSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("setdefault")]
        public global::System.Nullable<bool> Setdefault {
            get {
                return this.SetdefaultField;
            }
            set {
                this.SetdefaultField = value;
                this.SetdefaultSpecified = true;
            }
        }
        
        /// <summary>
        /// Like the other switches, ValidateOnly is sent only once assigned; a fresh request that
        /// never touches it carries no validate-only element at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("validate-only")]
        public global::System.Nullable<bool> ValidateOnly {
            get {
                return this.ValidateOnlyField;
            }
            set {
                this.ValidateOnlyField = value;
                this.ValidateOnlySpecified = true;
            }
        }
    }
}
