/*
 * Request for lun-set-space-reservation-info, sending the LUN path and an optional enable flag;
 * its reply is the empty LunSetSpaceReservationInfoResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-set-space-reservation-info")]
    public partial class LunSetSpaceReservationInfo : NaApi<LunSetSpaceReservationInfoResult>
    {
        /// <summary>
        /// Has no Specified companion, so whether enable is sent depends on this nullable value
        /// alone.
        /// </summary>
        private bool? EnableField;
        /// <summary>
        /// Path is dropped from the request when null.
        /// </summary>
        private string PathField;
        [XmlElement("enable")]
        public bool? Enable
        {
            get
            {
                return EnableField;
            }
            set
            {
                EnableField = value;
            }
        }

        /// <summary>
        /// <para>Path of LUN to modify.</para>
        /// 
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                return PathField;
            }
            set
            {
                PathField = value;
            }
        }
    }
}
