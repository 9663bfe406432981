namespace GaldaLor.Filer.Vserver.Nfs
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Checks if the specified access type permission is granted for
    /// a host on a given path in the Vserver namespace.</para>
    /// </summary>
    [XmlRoot("nfs-exportfs-check-permission")]
    public class NfsExportfsCheckPermission : NaApi<NfsExportfsCheckPermissionResult>
    {
        /// <summary>
        /// <para>[Required member of 'Input'] IP address for which
        /// permission is to be checked.</para>
        /// </summary>
        [XmlElement("host")]
        public string Host { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'Input'] Path for both UNIX(UTF8 encoded)
        /// and CIFS namespaces.</para>
        /// </summary>
        [XmlElement("pathname")]
        public string Pathname { get; set; }
        
        /// <summary>
        /// <para>[Required member of 'Input'] Access type is either
        /// <code>creation</code> or <code>list</code> or
        /// <code>list-for-create</code> or <code>deletion</code> or
        /// <code>write-data-extension</code> etc. Possible values are default,
        /// creation, list, list-for-create, deletion, write-data-extension,
        /// write-attribute-extension, read-data-execute, read-createmodes,
        /// dir-write-createmodes, dir-read-createmodes, dir-write-change-ownership,
        /// metadata-changed</para>
        /// </summary>
        [XmlElement("permission")]
        public string Permission { get; set; }
    }
}
