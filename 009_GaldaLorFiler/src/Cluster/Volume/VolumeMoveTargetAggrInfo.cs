/*
 * Carries a volume-move-target-aggr-info element giving an aggregate name, its available size and
 * a storage type string, with each string omitted while null.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-move-target-aggr-info")]
    public partial class VolumeMoveTargetAggrInfo : global::GaldaLor.NaSerializable
    {
        private string AggrNameField;
        /// <summary>
        /// AvailableSize is a plain decimal with no Specified flag, so it is always written and
        /// reads as 0 when the reply omits it; a 0 therefore does not prove the element was sent.
        /// </summary>
        private decimal AvailableSizeField;
        private string StorageTypeField;
        [global::System.Xml.Serialization.XmlElementAttribute("aggr-name")]
        public string AggrName {
            get {
                return this.AggrNameField;
            }
            set {
                this.AggrNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("available-size")]
        public decimal AvailableSize {
            get {
                return this.AvailableSizeField;
            }
            set {
                this.AvailableSizeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("storage-type")]
        public string StorageType {
            get {
                return this.StorageTypeField;
            }
            set {
                this.StorageTypeField = value;
            }
        }
    }
}
