namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///List iSCSI Targer Port Groups.
    /// <para>Element List: <list type="bullet">
    /// <item>IscsiTpgroupListEntryInfo[] iscsi-tpgroup-list-entries</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class IscsiTpgroupListInfoResult: ApiResult
    {
        private IscsiTpgroupListEntryInfo[] IscsiTpgroupListEntriesField;
        /// <summary>
        ///List of Target Port Group entries in Data ONTAP.
        ///</summary>
        
        [XmlArray("iscsi-tpgroup-list-entries")]
        [XmlArrayItem("iscsi-tpgroup-list-entry-info")]
        public IscsiTpgroupListEntryInfo[] IscsiTpgroupListEntries
        {
            // There is one entry per target port group, read from iscsi-tpgroup-list-entry-info
            // children. The array may be null when no entries element came back.
            get { return IscsiTpgroupListEntriesField; }
            set { IscsiTpgroupListEntriesField = value; }
        }
    }
}
