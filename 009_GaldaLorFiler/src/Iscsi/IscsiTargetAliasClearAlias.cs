namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Clear an existing iSCSI target node alias.
    ///</summary>
    
    [XmlRoot("iscsi-target-alias-clear-alias")]
    public  class IscsiTargetAliasClearAlias: NaApi<IscsiTargetAliasClearAliasResult>
    {
    }
}
