namespace GaldaLor.Filer.Vserver.Nfs
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Checks if the specified access type permission is granted for
    /// a host on given path in the Vserver namespace.</para>
    /// </summary>
    [XmlRoot("results")]
    public class NfsExportfsCheckPermissionResult : ApiResult
    {
        /// <summary>
        /// <para>[Required member of 'Results'] Indicates whether
        /// the host with the specified IP address has requested permissions on the
        /// given path.</para>
        /// </summary>
        [XmlElement("is-permissible")]
        public bool? IsPermissible { get; set; }
    }
}
