namespace GaldaLor.Filer.Vserver.NameMapping
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Destroy a UNIX user object that was explicity created via
    /// name-map-unix-user-create.</para>
    /// </summary>
    [XmlRoot("name-mapping-unix-user-destroy")]
    public class NameMappingUnixUserDestroy : NaApi<NameMappingUnixUserDestroyResult>
    {
        /// <summary>
        /// <para>[Required member of 'Input']
        /// The name of the UNIX user to destroy. This user must
        /// have been created by name-map-unix-user-create for
        /// name-map-unix-user-destroy to succeed. Any calls passing
        /// names of users that do not exist will return an error.
        /// Passing in names with wildard symbols will also return
        /// an error.</para>
        /// </summary>
        [XmlElement("user-name")]
        public string UserName { get; set; }
    }
}
