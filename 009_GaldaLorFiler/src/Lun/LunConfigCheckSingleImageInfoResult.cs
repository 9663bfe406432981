/*
 * Reply reporting conflicting initiators and conflicting maps as two wrapped arrays, plus one
 * invalid-nodename-settings object.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public partial class LunConfigCheckSingleImageInfoResult : ApiResult
    {
        private ConflictingInitiatorInfo[] ConflictingInitiatorsField;
        private ConflictingMapInfo[] ConflictingMapsField;
        /// <summary>
        /// Unlike the two arrays, InvalidNodenameSettings maps one element straight to one object,
        /// with no wrapper or item name. If the element is absent, the property stays null.
        /// </summary>
        private InvalidNodenameSettingInfo InvalidNodenameSettingsField;
        [XmlArrayItemAttribute("conflicting-initiator-info")]
        [XmlArray("conflicting-initiators")]
        public ConflictingInitiatorInfo[] ConflictingInitiators
        {
            get { return this.ConflictingInitiatorsField; }
            set { this.ConflictingInitiatorsField = value; }
        }

        [XmlArrayItemAttribute("conflicting-map-info")]
        [XmlArray("conflicting-maps")]
        public ConflictingMapInfo[] ConflictingMaps
        {
            get { return this.ConflictingMapsField; }
            set { this.ConflictingMapsField = value; }
        }

        [XmlElementAttribute("invalid-nodename-settings")]
        public InvalidNodenameSettingInfo InvalidNodenameSettings
        {
            get { return this.InvalidNodenameSettingsField; }
            set { this.InvalidNodenameSettingsField = value; }
        }
    }
}
