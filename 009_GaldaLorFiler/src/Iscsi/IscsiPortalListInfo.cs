namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieves a list of target iSCSPortal groups.
    ///</summary>
    
    [XmlRoot("iscsi-portal-list-info")]
    public  class IscsiPortalListInfo: NaApi<IscsiPortalListInfoResult>
    {
    }
}
