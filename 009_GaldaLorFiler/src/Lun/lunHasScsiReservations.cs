/*
 * Sends the lun-has-scsi-reservations request with the LUN path and reads back a single
 * is-reservation-held flag. The path is written unchanged, and a null path leaves the element out
 * of the request.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("lun-has-scsi-reservations", Namespace="", IsNullable=false)]
    public partial class LunHasScsiReservations : NaApi<LunHasScsiReservationsResult> {
        private string PathField;
        [global::System.Xml.Serialization.XmlElement("path", typeof(string))]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunHasScsiReservationsResult : ApiResult {
        /// <summary>
        /// Nullable, so null means the reply had no is-reservation-held element, which is not the
        /// same as false; check HasValue before branching on it.
        /// </summary>
        private bool? IsReservationHeldField;
        [System.Xml.Serialization.XmlElement("is-reservation-held")]
        public bool? IsReservationHeld
        {
            get { return IsReservationHeldField; }
            set { IsReservationHeldField = value; }
        }
    }
}
