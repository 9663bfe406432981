using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    [XmlRoot("net-dcb-entry-info")]
    public partial class NetDcbEntryInfo : NaSerializable {
        private InterfaceDcbEntryInfo[] InterfaceDcbEntriesField;
        private string InterfaceNameField;
        /// <summary>
        /// Per-interface entries sit under interface-dcb-entries. An absent wrapper leaves the
        /// array null, and an empty one gives an empty array.
        /// </summary>
        [XmlArray("interface-dcb-entries")]
        [XmlArrayItem("interface-dcb-entry-info")]
        public InterfaceDcbEntryInfo[] InterfaceDcbEntries {
            get {
                return InterfaceDcbEntriesField;
            }
            set {
                InterfaceDcbEntriesField = value;
            }
        }
        [XmlElement("interface-name")]
        public string InterfaceName {
            get {
                return InterfaceNameField;
            }
            set {
                InterfaceNameField = value;
            }
        }
    }
}
