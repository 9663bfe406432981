namespace GaldaLor.Filer.Radius
{
    using System.Xml.Serialization;
 

    /// <summary>
    ///The RadiusResetStats API resets radius statistics.
    ///</summary>
    
    [XmlRoot("radius-reset-stats")]
    public  class RadiusResetStats: NaApi<RadiusResetStatsResult>
    {
    }
}
