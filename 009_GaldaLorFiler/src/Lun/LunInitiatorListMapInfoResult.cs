/*
 * Reply carrying lun-map-info entries inside a lun-maps wrapper. An absent wrapper leaves LunMaps
 * null, not empty.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public partial class LunInitiatorListMapInfoResult : ApiResult
    {
        private LunMapInfo[] LunMapsField;
        [XmlArrayItemAttribute("lun-map-info")]
        [XmlArray("lun-maps")]
        public LunMapInfo[] LunMaps
        {
            get { return this.LunMapsField; }
            set { this.LunMapsField = value; }
        }
    }
}
