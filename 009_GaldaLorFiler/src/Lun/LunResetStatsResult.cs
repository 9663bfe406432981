namespace GaldaLor.Filer.Lun
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///ReSet LUN statistics.
    /// <para>Element List: </para>
    /// </summary>
    
    [XmlRoot("results")]
    public  class LunResetStatsResult: ApiResult
    {
    }
}
