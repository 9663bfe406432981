namespace GaldaLor.Filer.Vserver.Portset
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Creates a new portset.	There is a limit to the
    /// number of portsets that can be created for each vserver. The total number
    /// of portsets that can be created across a cluster is also limited. See
    /// portset modify for information on adding portintegererfaces to a
    /// portset. See igroup bind for information on binding a portset to
    /// an initiator group.	</para>
    /// </summary>
    [XmlRoot("portset-create")]
    public class PortsetCreate : NaApi<PortsetCreateResult>
    {

        /// <summary>
        /// <para>Name of the portset to create. A portset name must not contain
        /// spaces and it must start with a letter or underscore. The portset
        /// name can contain the characters a through z, A through Z, 0
        /// through 9, \"_\" , and \"-\" in any combination.</para>
        /// </summary>
        [XmlElement("portset-name")]
        public string PortsetName { get; set; }
        
        /// <summary>
        /// <para>Type of the portset to create. A portset can be either \"iscsi\"
        /// or\"fcp\".A portset can contain portintegererfaces of type \"iscsi\" only or
        /// \"fcp\" only. The portset type will be determined by the type of
        /// portintegererfaces that it will contain. Possible values: "iscsi", "fcp"</para>
        /// </summary>
        [XmlElement("portset-type")]
        public string PortsetType { get; set; }
    }
}
