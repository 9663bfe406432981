/*
 * Maps the file-retention-info element to properties for XmlSerializer. The element holds a path
 * name, a numeric retention time with its text form, a wraparound flag, an error object and a type
 * string. Only the wraparound flag and the numeric time carry Specified flags, which their setters
 * raise.
 */
namespace GaldaLor.Filer.Snaplock {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("file-retention-info")]
    public partial class FileRetentionInfo : NaSerializable {
        /// <summary>
        /// This string is stored as text and kept apart from RetentionTime. Neither value is
        /// computed from the other here.
        /// </summary>
        private string FormattedRetentionTimeField;
        private global::System.Nullable<bool> IsWraparoundField;
        /// <summary>
        /// XmlSerializer writes is-wraparound only while this flag is true. The setter raises it,
        /// even when the value assigned is null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsWraparoundSpecified;
        private string PathnameField;
        /// <summary>
        /// Nullable decimal keeps the numeric retention time exact for large values. It stays null
        /// until the element is read or assigned.
        /// </summary>
        private global::System.Nullable<decimal> RetentionTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetentionTimeSpecified;
        /// <summary>
        /// This is a nested object of its own type. It is null when the element is absent, and
        /// XmlSerializer fills it from the snaplock-error child.
        /// </summary>
        private SnaplockError SnaplockErrorField;
        private string SnaplockTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("formatted-retention-time")]
        public string FormattedRetentionTime {
            get {
                return this.FormattedRetentionTimeField;
            }
            set {
                this.FormattedRetentionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-wraparound")]
        public System.Nullable<bool> IsWraparound {
            get {
                return this.IsWraparoundField;
            }
            set {
                this.IsWraparoundField = value;
                this.IsWraparoundSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pathname")]
        public string Pathname {
            get {
                return this.PathnameField;
            }
            set {
                this.PathnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("retention-time")]
        public System.Nullable<decimal> RetentionTime {
            get {
                return this.RetentionTimeField;
            }
            set {
                this.RetentionTimeField = value;
                // Assigning RetentionTime does not update FormattedRetentionTime, so a caller that
                // changes one must keep the other in step.
                this.RetentionTimeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snaplock-error")]
        public SnaplockError SnaplockError {
            get {
                return this.SnaplockErrorField;
            }
            set {
                this.SnaplockErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snaplock-type")]
        public string SnaplockType {
            get {
                return this.SnaplockTypeField;
            }
            set {
                this.SnaplockTypeField = value;
            }
        }
    }
}
