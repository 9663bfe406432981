/*
 * Defines a request that adds an address to a vfiler, with two string elements. It is paired
 * through NaApi with a reply type that adds no members.
 */
namespace GaldaLor.Filer.Vfiler {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("vfiler-add-ipaddress")]
    public partial class VfilerAddIpaddress : NaApi<VfilerAddIpaddressResult> {
        /// <summary>
        /// The address is sent as text. Nothing here checks that it is well formed.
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
    /// The reply declares nothing beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VfilerAddIpaddressResult : ApiResult {
    }
}
