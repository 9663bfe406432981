namespace GaldaLor.Filer.Vserver.VserverPeerTransition
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets information about Vserver peer relation transition status between
    /// the source filer and the local filer. This API is available in Data
    /// ONTAP 8.3 and later for operation in Cluster-Mode.
    /// </summary>
    [XmlRoot("vserver-peer-transition-get")]
    public partial class VserverPeerTransitionGet : NaApi<VserverPeerTransitionGetResult>
    {
        
        /// <summary>
        /// <para>
        /// If specified, the API will return the attributes of the specified
        /// fields alone. Peer transition is available for Cluster-Mode
        /// only.
        /// </para>
        /// <para>
        /// The -desired-attributes parameter must
        /// not be used with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public VserverPeerTransitionInfo DesiredAttributes
        {
            // Works as a field mask: the attributes filled in on this object select which fields
            // come back. This call is for Cluster-Mode only.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        protected VserverPeerTransitionInfo DesiredAttributesField;
        
        /// <summary>
        /// <para>
        /// The name of the local Vserver created on the local filer(destination) to
        /// create a Vserver peer for transition.
        /// </para>
        /// <para>
        /// If specified, the API will return the Vserver peer transition
        /// status for the specified Vserver in transition. Peer transition
        /// is available for Cluster-Mode only.
        /// </para>
        /// <para>
        /// The -local-vserver local-vserver must not
        /// be used with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("local-vserver")]
        public string LocalVserver
        {
            // Restricts the returned status to one local Vserver, the transition destination. A
            // null value omits the element and applies no such restriction.
            get { return LocalVserverField; }
            set { LocalVserverField = value; }
        }
        protected string LocalVserverField;
        
        /// <summary>
        /// src-filer-name of type VserverPeerTransitionRemoteNameType.
        /// </summary>
        [XmlElement("src-filer-name")]
        public string SrcFilerName
        {
            // Names the source filer whose relation to the local filer is queried. It is a plain
            // string, so nothing here checks its form.
            get { return SrcFilerNameField; }
            set { SrcFilerNameField = value; }
        }
        protected string SrcFilerNameField;
    }
}
