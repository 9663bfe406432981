/*
 * Serializable record of one storage array port, holding array-id, array-name, wwnn and wwpn.
 * array-id is a nullable decimal with no Specified flag, and null strings are omitted.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageArray
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "storage-array-port")]
    [Serializable]
    public class StorageArrayPort : GaldaLor.NaSerializable
    {
        [XmlElement("array-id")]
        public decimal? ArrayId { get; set; }

        [XmlElement("array-name")]
        public string ArrayName { get; set; }

        [XmlElement("wwnn")]
        public string Wwnn { get; set; }

        [XmlElement("wwpn")]
        public string Wwpn { get; set; }
    }
}
