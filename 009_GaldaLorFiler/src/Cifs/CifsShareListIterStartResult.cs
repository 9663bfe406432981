/*
 * Reply to cifs-share-list-iter-start, holding a record count and a tag string.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
    [XmlRoot("results")]
    public partial class CifsShareListIterStartResult : ApiResult {
        private long? RecordsField;
        /// <summary>
        /// Tag is kept as an opaque string; Records is a nullable long with no Specified flag.
        /// </summary>
        private string TagField;
        [XmlElement("records")]
        public long? Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }

        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
