/*
 * Serializable record of one expander phy, holding expander-phy, the attached device type, the
 * state and expander-phy-wwn. The phy number is a nullable int with no Specified flag. The three
 * strings are dropped from output when null.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageAdapter
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "expander-phy-state-info")]
    [Serializable]
    public class ExpanderPhyStateInfo : GaldaLor.NaSerializable
    {
        [XmlElement("expander-phy")]
        public int? ExpanderPhy { get; set; }

        [XmlElement("expander-phy-attached-device-type")]
        public string ExpanderPhyAttachedDeviceType { get; set; }

        [XmlElement("expander-phy-state")]
        public string ExpanderPhyState { get; set; }

        [XmlElement("expander-phy-wwn")]
        public string ExpanderPhyWwn { get; set; }
    }
}
