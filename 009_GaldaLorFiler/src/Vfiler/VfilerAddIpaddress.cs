namespace GaldaLor.Filer.Vfiler {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("vfiler-add-ipaddress")]
    public partial class VfilerAddIpaddress : NaApi<VfilerAddIpaddressResult> {
        private string IpaddressField;
        private string VfilerField;
        
        /// <summary>
        /// Both values are plain strings. This setter passes the address text through as given,
        /// with no parsing or validation.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ipaddress")]
        public string Ipaddress {
            get {
                return this.IpaddressField;
            }
            set {
                this.IpaddressField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vfiler")]
        public string Vfiler {
            get {
                return this.VfilerField;
            }
            set {
                this.VfilerField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class VfilerAddIpaddressResult : ApiResult {
    }
}
