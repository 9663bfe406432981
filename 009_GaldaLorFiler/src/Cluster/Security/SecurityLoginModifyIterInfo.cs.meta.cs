/*
 * Pairs a SecurityLoginAccountInfo key under <security-key> with an optional numeric error code
 * and an error message, all bound to a <security-login-modify-iter-info> root.
 */
namespace GaldaLor.Filer.Cluster.Security {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("security-login-modify-iter-info")]
    public partial class SecurityLoginModifyIterInfo : GaldaLor.NaSerializable {
        private long? ErrorCodeField;
        /// <summary>
        /// XmlIgnore keeps the flag out of the XML. XmlSerializer consults it to emit
        /// &lt;error-code&gt; only when true, and raises it on read when the element is present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo SecurityKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode {
            get {
                return ErrorCodeField;
            }
            set {
                ErrorCodeField = value;
                // Set even when null is assigned, so a null code still counts as specified.
                ErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return ErrorMessageField;
            }
            set {
                ErrorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("security-key")]
        public GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo SecurityKey {
            get {
                return SecurityKeyField;
            }
            set {
                SecurityKeyField = value;
            }
        }
    }
}
