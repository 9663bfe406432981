/*
 * Reads the results of disk-sanown-filer-list-info. Each disk-sanown-filer-detail-info child
 * inside the disk-sanown-filer-details wrapper becomes one array entry. The array is null if the
 * wrapper is absent.
 */
namespace GaldaLor.Filer.Disk {
    using System = global::System;
    using GaldaLor.Filer.Disk;
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class DiskSanownFilerListInfoResult : ApiResult {
	 private GaldaLor.Filer.Disk.DiskSanownFilerDetailInfo[] DiskSanownFilerDetailsField;

	 [System.Xml.Serialization.XmlArrayAttribute("disk-sanown-filer-details")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("disk-sanown-filer-detail-info")]
        public GaldaLor.Filer.Disk.DiskSanownFilerDetailInfo[] DiskSanownFilerDetails {
            get {
              return this.DiskSanownFilerDetailsField;
            }
            set {
              this.DiskSanownFilerDetailsField = value;
            }
        }  }
}
