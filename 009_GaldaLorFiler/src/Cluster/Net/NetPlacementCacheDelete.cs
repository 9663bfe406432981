namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///&lt;/results&gt;
    ///
    /// Esta API elimina una entrada en la caché de ubicación de red.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("net-placement-cache-delete")]
    public partial class NetPlacementCacheDelete : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPlacementCacheDeleteResult> {
        private string AddressField;
        private global::System.Nullable<long> NetmaskLengthField;
        private string NodeField;
        private string PortField;
        private string VserverField;
        
        /// <summary>
        /// IP address.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("address")]
        public string Address {
            // The address is sent as raw text. This class does not parse it or check its format.
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        /// <summary>
        /// Network prefix length.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("netmask-length")]
        public System.Nullable<long> NetmaskLength {
            get {
                return this.NetmaskLengthField;
            }
            set {
                this.NetmaskLengthField = value;
            }
        }
        
        /// <summary>
        /// Name of the node containing the interface.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            // Node, Port and Vserver give the interface's location. Address and NetmaskLength give
            // its address.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Name of the port containing the interface.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public string Port {
            get {
                return this.PortField;
            }
            set {
                this.PortField = value;
            }
        }
        
        /// <summary>
        /// Vserver in which the interface resides.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class NetPlacementCacheDeleteResult : GaldaLor.ApiResult {
    }
}
