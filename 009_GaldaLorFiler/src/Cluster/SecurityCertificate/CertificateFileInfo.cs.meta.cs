/*
 * Describes one certificate file record as XML under <certificate-file-info>. It has ten string
 * properties plus a nullable Exists value, and each is a direct wrapper over a private field with
 * no validation. Exists is the only property with a Specified companion, so its presence in the
 * output is governed by a flag rather than by being null.
 */
namespace GaldaLor.Filer.Cluster.SecurityCertificate {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("certificate-file-info")]
    public partial class CertificateFileInfo : GaldaLor.NaSerializable {
        private string CertificateAuthorityField;
        private string CommonNameField;
        private bool? ExistsField;
        /// <summary>
        /// XmlIgnore hides this flag from the XML. XmlSerializer uses it to decide whether
        /// &lt;exists&gt; is written, and sets it when that element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExistsSpecified;
        private string FileField;
        private string NodeNameField;
        private string PathField;
        private string ProtocolField;
        private string SerialNumberField;
        private string SubtypeField;
        private string TypeField;
        private string VserverField;
        
        /// <summary>
        /// Maps to &lt;certificate-authority&gt;. Like the other string properties, null leaves the
        /// element out on write, and a missing element leaves null on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("certificate-authority")]
        public string CertificateAuthority {
            get {
                return CertificateAuthorityField;
            }
            set {
                CertificateAuthorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("common-name")]
        public string CommonName {
            get {
                return CommonNameField;
            }
            set {
                CommonNameField = value;
            }
        }
        
        /// <summary>
        /// Nullable, so an unread or unset value is null rather than false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("exists")]
        public bool? Exists {
            get {
                return ExistsField;
            }
            set {
                ExistsField = value;
                // Raised on any assignment, null included, so the element counts as present after
                // every set.
                ExistsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file")]
        public string File {
            get {
                return FileField;
            }
            set {
                FileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return NodeNameField;
            }
            set {
                NodeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return PathField;
            }
            set {
                PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public string Protocol {
            get {
                return ProtocolField;
            }
            set {
                ProtocolField = value;
            }
        }
        
        /// <summary>
        /// The serial number is kept as text, so its digits are not parsed or normalised.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return SerialNumberField;
            }
            set {
                SerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subtype")]
        public string Subtype {
            get {
                return SubtypeField;
            }
            set {
                SubtypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return TypeField;
            }
            set {
                TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }
}
