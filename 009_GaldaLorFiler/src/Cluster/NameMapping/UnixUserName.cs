/*
 * Wraps a single user-name string in a unix-user-name element.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.NameMapping {
[XmlRoot("unix-user-name")]
public class UnixUserName: NaSerializable {
[XmlElement("user-name")]
public string UserName {
    get; set; }
}
}
