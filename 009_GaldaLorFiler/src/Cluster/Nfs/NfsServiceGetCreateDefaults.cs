namespace GaldaLor.Filer.Cluster.Nfs {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Returns a list of default NFS settings to the caller. These
    /// settings are appropriate for creating a new NFS service
    /// for a Vserver but may not be the same as the default
    /// values for the attributes if they had been omitted when
    /// calling "nfs-service-create".  Since the nfs-service-get-iter
    /// API does not return Vservers with NFS disabled, this API
    /// can be used in conjunction with the nfs-service-create
    /// API to discover the default settings for NFS while the service
    /// is turned off (disabled).  The input to this API is necessary so
    /// that this information can be returned properly depending on NFS
    /// version support.  All of this information is guaranteed to be
    /// returned by the nfs-service-create API but attributes that
    /// are omitted in an nfs-service-create call will get their default
    /// settings which may be different than what is appropriate for a
    /// caller to specify for these attributes when using that API already.
    /// </summary>
    [XmlRoot("nfs-service-get-create-defaults")]
    public partial class NfsServiceGetCreateDefaults : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Nfs.NfsServiceGetCreateDefaultsResult> {
        private GaldaLor.Filer.Cluster.Nfs.NfsInfo AttributesField;
        /// <summary>
        /// Information about an NFS server.
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.Nfs.NfsInfo Attributes {
            // Required as input because the returned defaults depend on which NFS versions these
            // attributes support. The results suit nfs-service-create and may differ from the
            // values filled in for omitted attributes.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
