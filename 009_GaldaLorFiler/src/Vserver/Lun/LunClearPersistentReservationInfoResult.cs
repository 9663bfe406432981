namespace GaldaLor.Filer.Vserver.Lun
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Manually clears SCSI 3 persistent reservation information for
    /// the given LUN.</para>
    /// </summary>
    [XmlRoot("results")]
    public class LunClearPersistentReservationInfoResult : ApiResult
    {
    }
}
