/*
 * Request naming a LUN by Path, whose reply returns its persistent reservations as an array of
 * PersistentReservationInfo.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Lun {
    [XmlRoot("lun-get-persistent-reservation-info")]
    public class LunGetPersistentReservationInfo: NaApi<LunGetPersistentReservationInfoResult> {
        [XmlElement("path")]
        public string Path { get; set; }
    }

    [XmlRoot("results")]
    public class LunGetPersistentReservationInfoResult: ApiResult {
        /// <summary>
        /// The array is wrapped in persistent-reservation, one persistent-reservation-info child
        /// per entry; when the reply lacks the wrapper the array stays null.
        /// </summary>
        [XmlArrayItem("persistent-reservation-info", Type = typeof (PersistentReservationInfo))]
        [XmlArray("persistent-reservation")]
        public PersistentReservationInfo[] PersistentReservation { get; set; }
    }
}
