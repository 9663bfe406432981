namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Clear an existing iSCSI target node alias.
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class IscsiTargetAliasClearAliasResult: ApiResult
    {
    }
}
