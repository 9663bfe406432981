namespace GaldaLor.Filer.Portset
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Remove a port from an existing portset.
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class PortsetRemoveResult: ApiResult
    {
    }
}
