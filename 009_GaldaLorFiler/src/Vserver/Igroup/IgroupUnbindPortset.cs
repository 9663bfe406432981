namespace GaldaLor.Filer.Vserver.Igroup
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <para>Unbinds the specified initiator group from a portset.</para>
    /// </summary>
    [XmlRoot("igroup-unbind-portset")]
    public class IgroupUnbindPortset : NaApi<IgroupUnbindPortsetResult>
    {

        /// <summary>
        /// <para>[Required member of 'Input'] Name of the initiator group
        /// whose portset binding is to be removed.</para>
        /// </summary>
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName { get; set; }
    }
}
