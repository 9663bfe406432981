/*
 * Wraps a single owner string in a snapshot-owner element; the value is written verbatim and left
 * out when null, with no check against the values its summary lists.
 */
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapshot {
    [XmlRoot("snapshot-owner")]
    public partial class SnapshotOwner : NaSerializable
    {
        private string OwnerField;
        /// <summary>
        /// ONTAPI OR CLUSTER-MGMT
        /// </summary>
        [XmlElement("owner")]
        
        
        public string Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
            }
        }
    }
}
