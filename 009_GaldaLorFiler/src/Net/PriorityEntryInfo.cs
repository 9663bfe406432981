using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    [XmlRoot("priority-entry-info")]
    public partial class PriorityEntryInfo : NaSerializable {
        private int? PriorityField;
        /// <summary>
        /// Priority as int?. It is null when absent, which is distinct from priority 0.
        /// </summary>
        [XmlElement("priority")]
        public int? Priority {
            get {
                return PriorityField;
            }
            set {
                PriorityField = value;
            }
        }
    }
}
