/*
 * Serializable record holding a volume's QoS policy group name as a single string element.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRoot("volume-qos-attributes")]
    public class VolumeQosAttributes : NaSerializable
    {
        [XmlElement("policy-group-name")]
        public String PolicyGroupName { get; set; }

    }
}
