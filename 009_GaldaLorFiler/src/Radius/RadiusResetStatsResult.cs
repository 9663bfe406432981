namespace GaldaLor.Filer.Radius
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///The RadiusResetStats API resets radius statistics.
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class RadiusResetStatsResult: ApiResult
    {
    }
}
