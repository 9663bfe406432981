/*
 * Request for the security-certificate-delete call. The fields that identify a certificate are
 * written as children of that root, and the NaApi type argument names
 * SecurityCertificateDeleteResult as the reply type. All fields are strings except
 * IsSystemInternalCertificate, a nullable bool whose Specified flag governs whether it is sent.
 */
namespace GaldaLor.Filer.Cluster.SecurityCertificate {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("security-certificate-delete")]
    public partial class SecurityCertificateDelete : GaldaLor.NaApi<GaldaLor.Filer.Cluster.SecurityCertificate.SecurityCertificateDeleteResult> {
        private string CertificateAuthorityField;
        private string CommonNameField;
        private bool? IsSystemInternalCertificateField;
        /// <summary>
        /// Marked XmlIgnore, so it is not sent as an element. XmlSerializer reads it by name to
        /// decide whether &lt;is-system-internal-certificate&gt; appears in the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSystemInternalCertificateSpecified;
        private string SerialNumberField;
        private string SubtypeField;
        private string TypeField;
        private string VserverField;
        /// <summary>
        /// Parameterless constructor that XmlSerializer needs to build the object.
        /// </summary>
        public SecurityCertificateDelete() {
        }
        
        /// <summary>
        /// Null string properties are left out of the request entirely, so only the identifying
        /// fields a caller sets are sent.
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
        
        [System.Xml.Serialization.XmlElementAttribute("is-system-internal-certificate")]
        public bool? IsSystemInternalCertificate {
            get {
                return IsSystemInternalCertificateField;
            }
            set {
                IsSystemInternalCertificateField = value;
                // Raised even when null is assigned, so any set marks the element as present.
                IsSystemInternalCertificateSpecified = true;
            }
        }
        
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
