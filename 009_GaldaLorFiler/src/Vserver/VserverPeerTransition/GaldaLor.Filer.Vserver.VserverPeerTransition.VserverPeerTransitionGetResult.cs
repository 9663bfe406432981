namespace GaldaLor.Filer.Vserver.VserverPeerTransition
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets information about Vserver peer relation transition status between
    /// the source filer and the local filer. This API is available in Data
    /// ONTAP 8.3 and later for operation in Cluster-Mode.
    /// </summary>
    [XmlRoot("results")]
    public partial class VserverPeerTransitionGetResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// This element contains the requested Vserver peer transition
        /// attributes.
        /// </para>
        /// </summary>
        [XmlElement("attributes")]
        public VserverPeerTransitionInfo Attributes
        {
            // Carries only the fields that were asked for through DesiredAttributes. Null when the
            // reply has no attributes element.
            get { return AttributesField; }
            set { AttributesField = value; }
        }
        protected VserverPeerTransitionInfo AttributesField;
    }
}
