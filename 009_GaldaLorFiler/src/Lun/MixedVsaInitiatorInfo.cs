/*
 * Data record deserialized from a mixed-vsa-initiator-info element, pairing one initiator name
 * with two initiator group names and two VSA flags. Each suffixed element name maps one to one
 * onto the property with the same suffix. Nothing links or validates the two groups against each
 * other; values are kept exactly as received.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("mixed-vsa-initiator-info", Namespace = "")]
    public partial class MixedVsaInitiatorInfo : NaSerializable
    {
        private string InitiatorGroupName1Field;
        private string InitiatorGroupName2Field;
        private string InitiatorNameField;
        /// <summary>
        /// Nullable with no Specified companion, so an absent is-vsa-enabled-1 element leaves null
        /// rather than false, and callers can tell an unreported flag from a false one.
        /// </summary>
        private bool? IsVsaEnabled1Field;
        private bool? IsVsaEnabled2Field;
        [XmlElement("initiator-group-name-1", Namespace = "")]
        public string InitiatorGroupName1
        {
            get { return InitiatorGroupName1Field; }
            set { InitiatorGroupName1Field = value;  }
        }
        [XmlElement("initiator-group-name-2", Namespace = "")]
        public string InitiatorGroupName2
        {
            get { return InitiatorGroupName2Field; }
            set { InitiatorGroupName2Field = value;  }
        }
        [XmlElement("initiator-name", Namespace = "")]
        public string InitiatorName
        {
            get { return InitiatorNameField; }
            set { InitiatorNameField = value;  }
        }
        [XmlElement("is-vsa-enabled-1", Namespace = "")]
        public bool? IsVsaEnabled1
        {
            get { return IsVsaEnabled1Field; }
            set { IsVsaEnabled1Field = value;  }
        }
        [XmlElement("is-vsa-enabled-2", Namespace = "")]
        public bool? IsVsaEnabled2
        {
            get { return IsVsaEnabled2Field; }
            set { IsVsaEnabled2Field = value;  }
        }
    }
}
