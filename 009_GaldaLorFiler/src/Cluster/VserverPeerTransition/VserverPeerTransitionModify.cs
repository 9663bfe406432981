namespace GaldaLor.Filer.Cluster.VserverPeerTransition {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Modify Vserver peer transition setting of specified XDP Vserver.
    /// </summary>
    [XmlRootAttribute("vserver-peer-transition-modify")]
    public partial class VserverPeerTransitionModify : GaldaLor.NaApi<VserverPeerTransitionModifyResult> {
        private string[] LocalLifsField;
        private string LocalVserverField;
        private string MultiPathAddressField;
        private string SrcFilerNameField;
        #region properties
        /// <summary>
        /// Set of local LIFs that correspond to multi-path-address.  Used for data transfers.<br />Usually this set is exactly the same as the multi-path-address, but could differ<br />if some local LIFs are unavailable.  This is a required parameter for 8.2.1.
        /// </summary>
        [XmlArrayAttribute("local-lifs")]
        [XmlArrayItemAttribute("lif-name")]
        public string[] LocalLifs {
            // Serialized as a local-lifs element with one lif-name per entry. It usually mirrors
            // MultiPathAddress, but the two are set separately and nothing here keeps them in
            // step.
            get { return this.LocalLifsField; }
            set { this.LocalLifsField = value; }
        }
        
        /// <summary>
        /// Local vserver name that will be transitioned.
        /// </summary>
        [XmlElementAttribute("local-vserver")]
        public string LocalVserver {
            get { return this.LocalVserverField; }
            set { this.LocalVserverField = value; }
        }
        
        /// <summary>
        /// Comma separated list of IP addresses for the source vserver that can<br />be used for data transfers.  If a single host address is supplied, that address will<br />be used.  If multiple host addresses are supplied, they will be used in round-robin fashion<br />at the granularity of a relationship for all relationships between the local-vserver and<br />the source filer.
        /// </summary>
        [XmlElementAttribute("multi-path-address")]
        public string MultiPathAddress {
            // One string, not an array, so several addresses are joined with commas. With one
            // address, that address is used; with several, relationships are spread across them
            // round-robin.
            get { return this.MultiPathAddressField; }
            set { this.MultiPathAddressField = value; }
        }
        
        /// <summary>
        /// Name of the source filer for the peer transition.  Jobs for this vserver can only come<br />from the source filer whose name is specified here.  If fqdn is remote host name,<br />then fqdn is used in iteration of create job RPCs across remote host addresses.<br />All addresses in the remote address list must resolve to the same fqdn.
        /// </summary>
        [XmlElementAttribute("src-filer-name")]
        public string SrcFilerName {
            // Every address in MultiPathAddress must resolve to this name, and jobs are accepted
            // only from it.
            get { return this.SrcFilerNameField; }
            set { this.SrcFilerNameField = value; }
        }
        #endregion properties
    }
}
