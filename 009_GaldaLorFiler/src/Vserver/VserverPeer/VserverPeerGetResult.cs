namespace GaldaLor.Filer.Vserver.VserverPeer {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for VserverPeerGet.
    /// </summary>
    [XmlRoot("results")]
    public class VserverPeerGetResult : ApiResult {
        /// <summary>
        /// Desired attributes for the vserver peer being returned.
        /// 
        /// </summary>
        private VserverPeerInfo attributes;

        /// <summary>
        /// Same type as the request's DesiredAttributes. Null when the response carries no
        /// attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public VserverPeerInfo Attributes {
            get {
                return this.attributes;
            }
            set {
                this.attributes = value;
            }
        }
    }
}
