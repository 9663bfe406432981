/*
 * Pairs a vserver and a volume with a list of character-mapping strings, shaped for XmlSerializer
 * under a cifs-character-mapping root.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Cifs {
    using System = global::System;
    [XmlRoot("cifs-character-mapping")]
    public partial class CifsCharacterMapping : NaSerializable{
        private string[] MappingField;
        private string VolumeField;
        private string VserverField;

        /// <summary>
        /// The list serializes as a mapping wrapper with one string child per entry. A null array
        /// leaves the wrapper out, while an empty one writes it with no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("mapping")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] Mapping {
            get {
                return this.MappingField;
            }
            set {
                // The array reference is stored as given, so later changes to the caller's array
                // show here.
                this.MappingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
