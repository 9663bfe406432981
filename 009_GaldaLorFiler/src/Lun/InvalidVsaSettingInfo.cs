/*
 * Holds an initiator group's name and OS type with a nullable is-vsa-enabled flag. The flag stays
 * null when that element is absent from the XML.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
  [XmlRoot("invalid-vsa-setting-info")]
  public class InvalidVsaSettingInfo : NaSerializable
  {
    [XmlElement("initiator-group-name")]
    public string InitiatorGroupName { get; set; }
    [XmlElement("initiator-group-os-type")]
    public string InitiatorGroupOsType { get; set; }
    [XmlElement("is-vsa-enabled")]
    public bool?  IsVsaEnabled { get; set; }
  }
}
