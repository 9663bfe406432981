/*
 * Request serialized as storage-array-update, carrying array-name and seven more string elements.
 * Null strings are left out, so only the fields a caller assigns reach the XML. Replies map to
 * StorageArrayUpdateResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageArray
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "storage-array-update")]
    [Serializable]
    public class StorageArrayUpdate :
        GaldaLor.NaApi<GaldaLor.Filer.StorageArray.StorageArrayUpdateResult>
    {
        [XmlElement("array-name")]
        public string ArrayName { get; set; }

        [XmlElement("firmware")]
        public string Firmware { get; set; }

        [XmlElement("model")]
        public string Model { get; set; }

        [XmlElement("network-address")]
        public string NetworkAddress { get; set; }

        [XmlElement("new-array-name")]
        public string NewArrayName { get; set; }

        /// <summary>
        /// Options is a single string here, not a structured type, so it is passed through exactly
        /// as given.
        /// </summary>
        [XmlElement("options")]
        public string Options { get; set; }

        [XmlElement("prefix")]
        public string Prefix { get; set; }

        [XmlElement("vendor")]
        public string Vendor { get; set; }
    }
}
