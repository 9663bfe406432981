/*
 * Request types for three vfiler calls, each paired with a reply class that adds no members to
 * GaldaLor.ApiResult. VfilerRemoveIpaddress names a vfiler and one address. VfilerDrConfigure
 * gathers its inputs into one request: two server address lists, address entries, a host-name
 * pair, plain and encrypted authentication blocks, a remote vfiler location and three boolean
 * switches. VfilerDrActivate reuses the VfilerLocation type under the same remote-vfiler-location
 * element name, so one location object can be assigned to both requests.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vfiler {
    using System = global::System;
    using global::System.Xml.Serialization;
    using global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("vfiler-remove-ipaddress")]
    public partial class VfilerRemoveIpaddress : GaldaLor.NaApi<VfilerRemoveIpaddressResult> {
        
        /// <summary>
        /// The address and the vfiler name are plain strings; the address is not parsed or
        /// validated here.
        /// </summary>
        private string IpaddressField;
        
        private string VfilerField;

        [System.Xml.Serialization.XmlElementAttribute("ipaddress")]
        public string Ipaddress {
            get {
                return this.IpaddressField;
            }
            set {
                this.IpaddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vfiler")]
        public string Vfiler {
            get {
                return this.VfilerField;
            }
            set {
                this.VfilerField = value;
            }
        }
    }
    
    /// <summary>
    /// Adds no members, so this class gives the reply no typed data.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VfilerRemoveIpaddressResult : GaldaLor.ApiResult {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("vfiler-dr-configure")]
    public partial class VfilerDrConfigure : GaldaLor.NaApi<VfilerDrConfigureResult> {
        
        /// <summary>
        /// Each string becomes an ip-address child inside DNS-server-ipaddrs; XML names are
        /// case-sensitive, so the upper-case prefix must stay as written.
        /// </summary>
        private string[] DNSServerIpaddrsField;
        
        /// <summary>
        /// Uses the same ip-address item name as the DNS list, so only the wrapper element tells
        /// the two lists apart.
        /// </summary>
        private string[] NISServerIpaddrsField;
        
        /// <summary>
        /// Nested alternate-src-dst element; omitted when null.
        /// </summary>
        private HostnamePair AlternateSrcDstField;
        
        /// <summary>
        /// One ipaddr-info child per entry inside ipaddrs, in array order.
        /// </summary>
        private IpaddrInfo[] IpaddrsField;
        
        /// <summary>
        /// Nullable like the two switches below, but no Specified field accompanies it and its
        /// setter raises none.
        /// </summary>
        private Nullable<bool> IsSynchronousField;
        
        /// <summary>
        /// Plain and encrypted authentication go in separate elements; this class enforces no rule
        /// about setting one, both or neither.
        /// </summary>
        private AuthenticationInfo RemoteAuthenticationInfoField;
        
        private EncryptedAuthenticationInfo RemoteEncryptedAuthenticationInfoField;
        
        /// <summary>
        /// Nested remote-vfiler-location element whose content comes from VfilerLocation.
        /// </summary>
        private VfilerLocation RemoteVfilerLocationField;
        
        private Nullable<bool> SnapmirrorNotInitializeField;
        
        /// <summary>
        /// Raised by the SnapmirrorNotInitialize setter on every assignment, null included, and
        /// never cleared.
        /// </summary>
        private bool SnapmirrorNotInitializeSpecified;
        
        private Nullable<bool> UseSecureCommandChannelField;
        
        /// <summary>
        /// Same rule as SnapmirrorNotInitializeSpecified, driven by the UseSecureCommandChannel
        /// setter.
        /// </summary>
        private bool UseSecureCommandChannelSpecified;

        [System.Xml.Serialization.XmlArrayItemAttribute("ip-address")]
        [System.Xml.Serialization.XmlArrayAttribute("DNS-server-ipaddrs")]
        public string[] DNSServerIpaddrs {
            get {
                return this.DNSServerIpaddrsField;
            }
            set {
                this.DNSServerIpaddrsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ip-address")]
        [System.Xml.Serialization.XmlArrayAttribute("NIS-server-ipaddrs")]
        public string[] NISServerIpaddrs {
            get {
                return this.NISServerIpaddrsField;
            }
            set {
                this.NISServerIpaddrsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alternate-src-dst")]
        public HostnamePair AlternateSrcDst {
            get {
                return this.AlternateSrcDstField;
            }
            set {
                this.AlternateSrcDstField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("ipaddrs")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ipaddr-info")]
        public IpaddrInfo[] Ipaddrs {
            get {
                return this.IpaddrsField;
            }
            set {
                this.IpaddrsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-synchronous")]
        public bool? IsSynchronous {
            get {
                return this.IsSynchronousField;
            }
            set {
                this.IsSynchronousField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remote-authentication-info")]
        public AuthenticationInfo RemoteAuthenticationInfo {
            get {
                return this.RemoteAuthenticationInfoField;
            }
            set {
                this.RemoteAuthenticationInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remote-encrypted-authentication-info")]
        public EncryptedAuthenticationInfo RemoteEncryptedAuthenticationInfo {
            get {
                return this.RemoteEncryptedAuthenticationInfoField;
            }
            set {
                this.RemoteEncryptedAuthenticationInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remote-vfiler-location")]
        public VfilerLocation RemoteVfilerLocation {
            get {
                return this.RemoteVfilerLocationField;
            }
            set {
                this.RemoteVfilerLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snapmirror-not-initialize")]
        public bool? SnapmirrorNotInitialize {
            get {
                return this.SnapmirrorNotInitializeField;
            }
            set {
                this.SnapmirrorNotInitializeField = value;
                this.SnapmirrorNotInitializeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("use-secure-command-channel")]
        public bool? UseSecureCommandChannel {
            get {
                return this.UseSecureCommandChannelField;
            }
            set {
                this.UseSecureCommandChannelField = value;
                this.UseSecureCommandChannelSpecified = true;
            }
        }
    }
    
    /// <summary>
    /// Declares nothing of its own beyond GaldaLor.ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VfilerDrConfigureResult : GaldaLor.ApiResult {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("vfiler-dr-activate")]
    public partial class VfilerDrActivate : GaldaLor.NaApi<VfilerDrActivateResult> {
        
        /// <summary>
        /// Same type and element name as RemoteVfilerLocation in VfilerDrConfigure, so the same
        /// object serializes the same way in both requests.
        /// </summary>
        private VfilerLocation RemoteVfilerLocationField;

        [System.Xml.Serialization.XmlElementAttribute("remote-vfiler-location")]
        public VfilerLocation RemoteVfilerLocation {
            get {
                return this.RemoteVfilerLocationField;
            }
            set {
                this.RemoteVfilerLocationField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VfilerDrActivateResult : GaldaLor.ApiResult {
    }
}

#pragma warning restore 1591
