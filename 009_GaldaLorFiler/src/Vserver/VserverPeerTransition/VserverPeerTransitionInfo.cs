namespace GaldaLor.Filer.Vserver.VserverPeerTransition {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Vserver-peer-transition information
    /// </summary>
    [XmlRoot("vserver-peer-transition-info")]
    public class VserverPeerTransitionInfo : NaSerializable {
        /// <summary>
        /// **The list of LIFs to use for the peer-vserver
        /// configuration.**
        /// 
        /// </summary>
        private string[] localLifs;

        /// <summary>
        /// LIF names go in as lif-name items under local-lifs. A null array omits the list.
        /// </summary>
        [XmlArrayItem("lif-name")]
        [XmlArray("local-lifs")]
        public string[] LocalLifs {
            get {
                return this.localLifs;
            }
            set {
                this.localLifs = value;
            }
        }

        /// <summary>
        /// **The name of the local vserver that will have its
        /// local-peer-vserver configured.**
        /// 
        /// </summary>
        private string localVserver;

        /// <summary>
        /// Names the local vserver whose local-peer-vserver is configured.
        /// </summary>
        [XmlElement("local-vserver")]
        public string LocalVserver {
            get {
                return this.localVserver;
            }
            set {
                this.localVserver = value;
            }
        }

        /// <summary>
        /// **IP address to give as peeraddress.   Only valid
        /// when secondary-vserver option is set.**
        /// 
        /// </summary>
        private string multiPathAddress;

        /// <summary>
        /// Valid only when the secondary-vserver option is set. This type does not enforce that
        /// pairing.
        /// </summary>
        [XmlElement("multi-path-address")]
        public string MultiPathAddress {
            get {
                return this.multiPathAddress;
            }
            set {
                this.multiPathAddress = value;
            }
        }

        /// <summary>
        /// **The name of the filer to use for
        /// peer-src-filer.**
        /// 
        /// </summary>
        private string srcFilerName;

        /// <summary>
        /// The filer name given as peer-src-filer. Null omits the element.
        /// </summary>
        [XmlElement("src-filer-name")]
        public string SrcFilerName {
            get {
                return this.srcFilerName;
            }
            set {
                this.srcFilerName = value;
            }
        }
    }
}
