/*
 * Request for cifs-share-list-iter-start with an optional share-name filter. A null ShareName
 * omits the element, and the reply is CifsShareListIterStartResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
    [XmlRoot("cifs-share-list-iter-start")]
    public partial class CifsShareListIterStart : NaApi<CifsShareListIterStartResult> {
        private string ShareNameField;
        [XmlElement("share-name")]
        public string ShareName {
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
    }
}
