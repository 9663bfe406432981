/*
 * Serializable wrapper holding a single adapter-name string inside an adapter-name-elem element;
 * the child is omitted when null.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageAdapter
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "adapter-name-elem")]
    [Serializable]
    public class AdapterNameElem : GaldaLor.NaSerializable
    {
        [XmlElement("adapter-name")]
        public string AdapterName { get; set; }
    }
}
