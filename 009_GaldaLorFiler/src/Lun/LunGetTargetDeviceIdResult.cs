/*
 * Reply of lun-get-target-device-id, exposing the target-device-id element of the results as a
 * string.
 */
using GaldaLor.Filer.Lun;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public partial class LunGetTargetDeviceIdResult : ApiResult
    {
        /// <summary>
        /// Null when the element is absent, so callers need to test for null before using it as an
        /// id.
        /// </summary>
        private string TargetDeviceIdField;
        /// <summary>
        /// <para>If found, mapped iSCSI target id, otherwise
        /// none.</para>
        ///
        /// </summary>
        [XmlElement("target-device-id")]
        public string TargetDeviceId
        {
            get
            {
                return TargetDeviceIdField;
            }
            set
            {
                TargetDeviceIdField = value;
            }
        }
    }
}
