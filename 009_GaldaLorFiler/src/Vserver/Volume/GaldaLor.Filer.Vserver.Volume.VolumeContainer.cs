namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Determine the aggregate UUID where the volume resides. This API is
    /// applicable to Cluster-Mode only.
    /// </summary>
    [XmlRoot("volume-container")]
    public partial class VolumeContainer : NaApi<VolumeContainerResult>
    {
        
        /// <summary>
        /// <para>
        /// The name of the volume.
        /// </para>
        /// <para>
        /// The name of the volume can be a qualified volume name with the
        /// Vserver set to the owning Vserver of the volume or it can be an
        /// unqualified volume name in which case the Vserver of the owning
        /// volume will be inferred from the context. If the context is not
        /// set, the request will be rejected.
        /// </para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // An unqualified name needs a Vserver context on the connection; without one, the
            // request is rejected. A qualified name carries the owning Vserver itself. This call
            // is for Cluster-Mode only.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
        protected string VolumeField;
    }
}
