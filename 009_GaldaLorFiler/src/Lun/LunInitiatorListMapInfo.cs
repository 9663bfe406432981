/*
 * Request listing LUN maps for one initiator, given as a string. The reply arrives as
 * LunInitiatorListMapInfoResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-initiator-list-map-info")]
    public partial class LunInitiatorListMapInfo : NaApi<LunInitiatorListMapInfoResult>
    {
        private string InitiatorField;
        [XmlElement("initiator")]
        public string Initiator
        {
            get { return this.InitiatorField; }
            set { this.InitiatorField = value; }
        }
    }
}
