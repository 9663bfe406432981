namespace GaldaLor.Filer.Perf
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///When called, this will end the iterator context.
    ///<para>
    ///Errno	Description
    ///8003	The encountered iterator tag is not definedor no longer valid.
    ///8015	Iteration was not ended by the client and has expired.
    ///</para>
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class PerfObjectGetInstancesIterEndResult: ApiResult
    {
    }
}
