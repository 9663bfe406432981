/*
 * Describes one request and its reply as XML element trees. StorageInitiatorPathResume holds four
 * inputs, and XmlSerializer maps each one to a child element of storage-initiator-path-resume. The
 * class is typed by StorageInitiatorPathResumeResult, which adds no members to ApiResult and maps
 * to a root named results.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageInitiator
{
	[XmlRoot("storage-initiator-path-resume")]
    public partial class StorageInitiatorPathResume: NaApi<StorageInitiatorPathResumeResult> {
        private string InitiatorField;
        /// <summary>
        /// LunNumber is an int?, so lun-number text outside the Int32 range, such as 4294967295,
        /// makes deserialization fail instead of wrapping.
        /// </summary>
        private int? LunNumberField;
        private string NodeField;
        private string TargetWwpnField;
        [XmlElement("initiator")]
        public string Initiator {
            get {
                return this.InitiatorField;
            }
            set {
                this.InitiatorField = value;
            }
        }
        
        [XmlElement("lun-number")]
        public int? LunNumber {
            get {
                return this.LunNumberField;
            }
            set {
                this.LunNumberField = value;
            }
        }
        
        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [XmlElement("target-wwpn")]
        public string TargetWwpn {
            get {
                return this.TargetWwpnField;
            }
            set {
                this.TargetWwpnField = value;
            }
        }
    }

	[XmlRoot("results")]
    public partial class StorageInitiatorPathResumeResult : ApiResult {
    }
}
