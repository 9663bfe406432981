/*
 * Describes one initiator named in an ALUA setting mismatch: the initiator's name, its initiator
 * group name and whether ALUA is enabled.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("alua-setting-mismatch-initiator-info")]
    public partial class AluaSettingMismatchInitiatorInfo : NaSerializable
    {
        /// <summary>
        /// AluaIsEnabled has no Specified flag. Null means the element was absent, which is not the
        /// same as false.
        /// </summary>
        private Nullable<bool> AluaIsEnabledField;
        private string InitiatorGroupNameField;
        private string InitiatorNameField;
        [XmlElement("alua-is-enabled")]
        public Nullable<bool> AluaIsEnabled
        {
            get { return this.AluaIsEnabledField; }
            set { this.AluaIsEnabledField = value; }
        }

        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName
        {
            get { return this.InitiatorGroupNameField; }
            set { this.InitiatorGroupNameField = value; }
        }

        [XmlElement("initiator-name")]
        public string InitiatorName
        {
            get { return this.InitiatorNameField; }
            set { this.InitiatorNameField = value; }
        }
    }
}
