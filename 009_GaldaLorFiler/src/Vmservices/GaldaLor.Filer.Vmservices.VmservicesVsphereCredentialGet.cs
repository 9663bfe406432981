/*
 * Defines a request with no inputs and its reply, for fetching the stored vSphere server and
 * username. The request serializes as an empty vmservices-vsphere-credential-get element. The
 * result, rooted at results, exposes the server and username elements as two strings.
 */
namespace GaldaLor.Filer.Vmservices {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Returns the VSC-configured vSphereServerIP and username.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("vmservices-vsphere-credential-get")]
    public partial class VmservicesVsphereCredentialGet : GaldaLor.NaApi<GaldaLor.Filer.Vmservices.VmservicesVsphereCredentialGetResult> {
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class VmservicesVsphereCredentialGetResult : GaldaLor.ApiResult {
        private string ServerField;
        private string UsernameField;
        
        
        /// <summary>
        /// Both values are plain text as received. Server is not parsed as an address, and this
        /// result carries no password field.
        /// </summary>
        [System.Xml.Serialization.XmlElement("server")]
        public string Server {
            get {
                return this.ServerField;
            }
            set {
                this.ServerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("username")]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                this.UsernameField = value;
            }
        }
    }
}
