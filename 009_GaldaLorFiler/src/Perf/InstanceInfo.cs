using System.Xml.Serialization;

namespace GaldaLor.Filer.Perf {
    [XmlRoot("instance-info")]
    public partial class InstanceInfo : NaSerializable {
        private string NameField;
        /// <summary>
        /// Wraps a single name element and is null when the reply omits it.
        /// </summary>
        [XmlElement("name")]
        public string Name {
            get {
                return NameField;
            }
            set {
                NameField = value;
            }
        }
    }
}
