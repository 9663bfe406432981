using System.Xml.Serialization;

namespace GaldaLor.Filer.Qtree {
    [XmlRoot("qtree-rename")]
    public partial class QtreeRename : NaApi<QtreeRenameResult> {
        private string NewQtreeNameField;
        private string QtreeField;
        /// <summary>
        /// Nothing here checks either name. A null value is left out of the request rather than
        /// sent empty.
        /// </summary>
        [XmlElement("new-qtree-name")]
        public string NewQtreeName {
            get {
                return NewQtreeNameField;
            }
            set {
                NewQtreeNameField = value;
            }
        }
        [XmlElement("qtree")]
        public string Qtree {
            get {
                return QtreeField;
            }
            set {
                QtreeField = value;
            }
        }
    }

    [XmlRoot("results")]
    public class QtreeRenameResult : ApiResult {
    }
}
