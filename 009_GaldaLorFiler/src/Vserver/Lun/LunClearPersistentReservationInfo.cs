namespace GaldaLor.Filer.Vserver.Lun
{
    using global::System.Xml.Serialization;


    /// <summary>
    /// <para>Manually clears SCSI 3 persistent reservation information for
    /// the given LUN.</para>
    /// </summary>
    [XmlRoot("lun-clear-persistent-reservation-info")]
    public class LunClearPersistentReservationInfo : NaApi<LunClearPersistentReservationInfoResult>
    {
        /// <summary>
        /// <para>[Required member of 'Input'] The LUN path.</para>
        /// </summary>
        [XmlElement("path")]
        public string Path { get; set; }
    }
}
