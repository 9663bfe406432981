namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Retrieves a list of iSCSI statistics.
    ///</summary>
    
    [XmlRoot("iscsi-stats-list-info")]
    public  class IscsiStatsListInfo: NaApi<IscsiStatsListInfoResult>
    {
    }
}
