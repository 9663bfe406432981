namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieves a list of target iSCSPortal groups.
    /// <para>Element List: <list type="bullet">
    /// <item>IscsiPortalListEntryInfo[] iscsi-portal-list-entries</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class IscsiPortalListInfoResult: ApiResult
    {
        private IscsiPortalListEntryInfo[] IscsiPortalListEntriesField;
        /// <summary>
        ///>List of portal entries in Data ONTAP.
        ///</summary>
        
        [XmlArray("iscsi-portal-list-entries")]
        [XmlArrayItem("iscsi-portal-list-entry-info")]
        public IscsiPortalListEntryInfo[] IscsiPortalListEntries
        {
            // Each portal entry comes from an iscsi-portal-list-entry-info child. The array may be
            // null when the reply has no entries element.
            get { return IscsiPortalListEntriesField; }
            set { IscsiPortalListEntriesField = value; }
        }
    }
}
