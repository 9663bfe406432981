namespace GaldaLor.Filer.Radius
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///The RadiusResetStats API resets radius statistics.
    ///</summary>
    
    [XmlRoot("radius-reset-stats")]
    public  class RadiusResetStats: NaApi<RadiusResetStatsResult>
    {
    }
}
