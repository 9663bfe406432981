using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-get-target-device-id")]
    public partial class LunGetTargetDeviceId : NaApi<LunGetTargetDeviceIdResult>
    {
        private string LunSerialIdField;
        /// <summary>
        /// <para>Serial id (from metafile) of the LUN to look for.</para>
        /// </summary>
        [XmlElement("lun-serial-id")]
        public string LunSerialId
        {
            // The LUN is looked up by its serial id rather than by its path.
            get
            {
                return LunSerialIdField;
            }
            set
            {
                LunSerialIdField = value;
            }
        }
    }
}
