namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///List iSCSI Targer Port Groups.
    ///</summary>
    
    [XmlRoot("iscsi-tpgroup-list-info")]
    public partial class IscsiTpgroupListInfo: NaApi<IscsiTpgroupListInfoResult>
    {
        private long? TpgroupTagField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TpgroupTagSpecified;
        /// <summary>
        ///When set this API will only retrieve information for the single iscsi tpgroup association to the specified tag.
        ///</summary>
        
        [XmlElement("tpgroup-tag")]
        public long? TpgroupTag
        {
            get { return TpgroupTagField; }
            set
            {
                TpgroupTagField = value;
                // Assigning the tag marks it specified, which narrows the result to one tpgroup.
                // Leave it unassigned to list all of them.
                TpgroupTagSpecified = true;
            }
        }
    }
}
