namespace GaldaLor.Filer.Igroup
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Remove an initiator group from access to LUNs.
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class IgroupRemoveResult: ApiResult
    {
    }
}
