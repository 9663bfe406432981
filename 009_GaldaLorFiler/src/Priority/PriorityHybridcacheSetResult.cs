namespace GaldaLor.Filer.Priority
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Set the hybrid cache mode for the specified volume. 
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class PriorityHybridcacheSetResult: ApiResult
    {
    }
}
