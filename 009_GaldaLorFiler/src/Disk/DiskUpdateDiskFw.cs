namespace GaldaLor.Filer.Disk {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// The disk-update-disk-fw api allows update of operational firmware
    /// on selected disks.
    /// 
    /// </summary>
    [XmlRoot("disk-update-disk-fw")]
    public class DiskUpdateDiskFw : NaApi<DiskUpdateDiskFwResult> {
        private string[] diskList;

        /// <summary>
        /// Disk names go inside disk-list as disk-name items. A null array omits the list entirely,
        /// while an empty array sends an empty list.
        /// </summary>
        [XmlArrayItem("disk-name")]
        [XmlArray("disk-list")]
        public string[] DiskList {
            get {
                return this.diskList;
            }
            set {
                this.diskList = value;
            }
        }
    }
}
